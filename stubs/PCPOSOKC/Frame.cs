// Replacement for the device link library: the wire format of the link. The device stand-in
// (stubs/EcrDevice) compiles this same file, so both ends read and write one format.
using System;
using System.Collections.Generic;
using System.Text;

namespace PCPOSOKC
{
    /// <summary>
    /// A message is one line: the tag name, then a tab and "Name=HEX" for each field, where HEX is
    /// the field's bytes in the sender's encoding. The hex form keeps the line breaks inside
    /// fields (batch items, report texts) off the wire.
    /// </summary>
    internal static class Frame
    {
        public static string Encode(string tag, IDictionary<string, string> fields, Encoding encoding)
        {
            var line = new StringBuilder(tag);
            foreach (var field in fields)
            {
                line.Append('\t').Append(field.Key).Append('=');
                foreach (byte b in encoding.GetBytes(field.Value))
                    line.Append(b.ToString("X2"));
            }
            return line.Append('\n').ToString();
        }

        public static Dictionary<string, string> Decode(string line, Encoding encoding, out string tag)
        {
            var fields = new Dictionary<string, string>();
            string[] parts = line.TrimEnd('\r', '\n').Split('\t');
            tag = parts[0];
            for (int i = 1; i < parts.Length; i++)
            {
                int eq = parts[i].IndexOf('=');
                string hex = parts[i].Substring(eq + 1);
                var bytes = new byte[hex.Length / 2];
                for (int j = 0; j < bytes.Length; j++)
                    bytes[j] = Convert.ToByte(hex.Substring(2 * j, 2), 16);
                fields[parts[i].Substring(0, eq)] = encoding.GetString(bytes);
            }
            return fields;
        }
    }
}
