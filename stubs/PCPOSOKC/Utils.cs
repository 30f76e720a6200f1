// Replacement for the device link library: its text helpers.
using System.Text;

namespace PCPOSOKC
{
    public static class Utils
    {
        public static string ByteArrayToHexString(byte[] bytes, int length)
        {
            var hex = new StringBuilder(length * 2);
            for (int i = 0; i < length; i++)
                hex.Append(bytes[i].ToString("X2"));
            return hex.ToString();
        }

        /// <summary>
        /// The link hands reply text over one character per byte; this reads those bytes as the
        /// device's ISO-8859-9 text, so "þ" (0xFE) becomes "ş".
        /// </summary>
        public static string StringToISO_8859_9Str(string str)
        {
            return Encoding.GetEncoding(28599).GetString(Encoding.GetEncoding(28591).GetBytes(str));
        }

        /// <summary>
        /// Explains an error number: the device's own (below 100), the tool's 302, and the link's
        /// (1001 and up).
        /// </summary>
        public static string GetErrExplain(int nErrNum)
        {
            switch (nErrNum)
            {
                case 0: return "Success";
                case 1: return "Unknown command";
                case 2: return "Missing or invalid field";
                case 3: return "A document is already open";
                case 4: return "No document is open";
                case 5: return "Not allowed in this document";
                case 7: return "Record not found";
                case 302: return "The batch list is empty";
                case DLL.ERR_OPEN: return "The port or the server could not be opened";
                case DLL.ERR_NOT_CONNECTED: return "The link is not open";
                case DLL.ERR_LINK_LOST: return "The link was lost";
                case DLL.ERR_TIMEOUT: return "No reply from the device in time";
                case DLL.ERR_BAD_REPLY: return "The device's reply could not be read";
                default: return "Unknown error";
            }
        }
    }
}
