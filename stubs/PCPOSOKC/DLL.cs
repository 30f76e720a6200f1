// Replacement for the device link library (outside code): a real TCP or serial link to the
// register. Each command goes out as one line (see Frame) and its reply is read back into the
// reply Members. Messages are sent in clear; the encrypted-message switch is only kept.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace PCPOSOKC
{
    public static class DLL
    {
        internal const int ERR_OPEN = 1001, ERR_NOT_CONNECTED = 1002, ERR_LINK_LOST = 1003, ERR_TIMEOUT = 1004, ERR_BAD_REPLY = 1005;

        // Requests go out in the device's ISO-8859-9; replies come back one character per byte,
        // as a native library hands them over (Utils.StringToISO_8859_9Str reads them).
        private static readonly Encoding RequestText = Encoding.GetEncoding(28599);
        private static readonly Encoding ReplyBytes = Encoding.GetEncoding(28591);
        private static readonly string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PCPOSOKC.cfg");
        private static readonly object logLock = new object();

        private static Link current;
        private static bool logOn;
        private static string logDir = AppDomain.CurrentDomain.BaseDirectory;
        private static bool encryptedMsg;
        private static string extDevVendor, extDevModel, extDevVersion;

        /// <summary>
        /// One open link: the streams, the thread that reads reply lines, and the lines read.
        /// </summary>
        private class Link
        {
            public TcpClient Tcp;
            public Stream Input, Output;
            public readonly BlockingCollection<string> Replies = new BlockingCollection<string>();
            public volatile bool Closing;
            public Thread Reader;

            // A serial path is polled, so the reader can stop before its stream is closed and
            // does not take the next link's bytes from the same device.
            public bool WaitReadable(int ms)
            {
                if (Tcp != null)
                    return Tcp.Client.Poll(ms * 1000, SelectMode.SelectRead);
                var fds = new[] { new PollFd { fd = (int)((FileStream)Input).SafeFileHandle.DangerousGetHandle(), events = 1 } };
                return poll(fds, 1, ms) > 0;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

        public static int OpenComm(COMMTYPE commType, CommMedia media, int nWaitTimeOut)
        {
            return OpenCommEx(commType, media.strSerialPort, media.strServerAddr, media.iServerPort, nWaitTimeOut);
        }

        /// <summary>
        /// Opens a TCP link to the server address and port, or a serial link on the port path,
        /// in place of any link already open. nWaitTimeOut is in seconds.
        /// </summary>
        public static int OpenCommEx(COMMTYPE commType, string strSerialPort, string strServerAddr, int iServerPort, int nWaitTimeOut)
        {
            CloseComm();
            var link = new Link();
            try
            {
                if (commType == COMMTYPE.TCPIP)
                {
                    link.Tcp = new TcpClient();
                    if (!link.Tcp.ConnectAsync(strServerAddr, iServerPort).Wait(nWaitTimeOut * 1000))
                        throw new TimeoutException("connect timed out");
                    link.Input = link.Output = link.Tcp.GetStream();
                }
                else
                {
                    link.Input = new FileStream(strSerialPort, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                    link.Output = new FileStream(strSerialPort, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
                }
            }
            catch (Exception ex)
            {
                Log("OPEN " + commType + " failed: " + ex.GetBaseException().Message);
                Close(link);
                return ERR_OPEN;
            }
            link.Reader = new Thread(() => ReadReplies(link)) { IsBackground = true };
            link.Reader.Start();
            current = link;
            Log("OPEN " + commType + " " + (commType == COMMTYPE.TCPIP ? strServerAddr + ":" + iServerPort : strSerialPort));
            return 0;
        }

        public static void CloseComm()
        {
            Link link = current;
            current = null;
            if (link == null)
                return;
            Close(link);
            Log("CLOSE");
        }

        private static void Close(Link link)
        {
            link.Closing = true;
            if (link.Reader != null)
                link.Reader.Join(1000);
            if (link.Tcp != null)
                link.Tcp.Close();
            link.Input?.Dispose();
            link.Output?.Dispose();
        }

        private static void ReadReplies(Link link)
        {
            var line = new StringBuilder();
            var buffer = new byte[4096];
            try
            {
                while (!link.Closing)
                {
                    if (!link.WaitReadable(100))
                        continue;
                    int n = link.Input.Read(buffer, 0, buffer.Length);
                    if (n <= 0)
                        break;
                    for (int i = 0; i < n; i++)
                    {
                        if (buffer[i] != '\n')
                            line.Append((char)buffer[i]);
                        else
                        {
                            link.Replies.Add(line.ToString());
                            line.Clear();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            link.Replies.CompleteAdding();
        }

        public static bool isValidCommunicator()
        {
            Link link = current;
            return link != null && !link.Replies.IsAddingCompleted;
        }

        public static int SendCmdToDevice(Tags Tag, ref Members reqMembers, ref Members respMembers)
        {
            return SendCmdToDeviceCustomTimeout(Tag, ref reqMembers, ref respMembers, 30000);
        }

        /// <summary>
        /// Sends one command and waits nWaitTime ms for its reply. Without a reply the reply tag
        /// is still set, with no error number, which the callers show as a timeout.
        /// </summary>
        public static int SendCmdToDeviceCustomTimeout(Tags Tag, ref Members reqMembers, ref Members respMembers, int nWaitTime)
        {
            Link link = current;
            if (link == null || link.Replies.IsAddingCompleted)
                return ERR_NOT_CONNECTED;

            Dictionary<string, string> fields = ToFields(reqMembers);
            if ((Tag == Tags.msgREQ_GMP3Echo || Tag == Tags.msgREQ_GMP3Pair) && extDevVendor != null)
            {
                fields["groupDF41.ExtDevVendorName"] = extDevVendor;
                fields["groupDF41.ExtDevModel"] = extDevModel;
                fields["groupDF6F.VersionInfo"] = extDevVersion;
            }
            string frame = Frame.Encode(Tag.ToString(), fields, RequestText);
            string reply;
            lock (link)
            {
                // A reply that came after its command timed out is not this command's.
                while (link.Replies.TryTake(out reply))
                {
                }
                try
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(frame);
                    link.Output.Write(bytes, 0, bytes.Length);
                    link.Output.Flush();
                }
                catch (Exception ex)
                {
                    Log("SEND " + Tag + " failed: " + ex.Message);
                    CloseComm();
                    return ERR_LINK_LOST;
                }
                Log("REQ " + Describe(Tag.ToString(), fields));
                if (!link.Replies.TryTake(out reply, nWaitTime))
                {
                    respMembers.ResponsedTag = (Tags)Enum.Parse(typeof(Tags), Tag.ToString().Replace("msgREQ_", "msgRSP_"));
                    Log("RSP " + Tag + ": no reply");
                    return link.Replies.IsAddingCompleted ? ERR_LINK_LOST : ERR_TIMEOUT;
                }
            }
            string replyTag;
            Dictionary<string, string> replyFields = Frame.Decode(reply, ReplyBytes, out replyTag);
            Tags tag;
            if (!Enum.TryParse(replyTag, out tag))
                return ERR_BAD_REPLY;
            Log("RSP " + Describe(replyTag, replyFields));
            FromFields(replyFields, respMembers);
            respMembers.ResponsedTag = tag;
            return 0;
        }

        // Every field that is set, the DF groups' ones named "groupDF02.TermSerial" and so on.
        private static Dictionary<string, string> ToFields(Members members)
        {
            var fields = new Dictionary<string, string>();
            foreach (FieldInfo field in typeof(Members).GetFields())
            {
                object value = field.GetValue(members);
                if (field.FieldType == typeof(string) && value != null)
                    fields[field.Name] = (string)value;
                else if (field.Name.StartsWith("group"))
                    foreach (FieldInfo member in field.FieldType.GetFields())
                        if (member.GetValue(value) != null)
                            fields[field.Name + "." + member.Name] = (string)member.GetValue(value);
            }
            return fields;
        }

        private static void FromFields(Dictionary<string, string> fields, Members members)
        {
            foreach (var pair in fields)
            {
                string[] name = pair.Key.Split('.');
                FieldInfo field = typeof(Members).GetField(name[0]);
                if (field == null)
                    continue;
                if (name.Length == 1)
                    field.SetValue(members, pair.Value);
                else
                {
                    object group = field.GetValue(members);
                    field.FieldType.GetField(name[1])?.SetValue(group, pair.Value);
                    field.SetValue(members, group);
                }
            }
        }

        private static string Describe(string tag, Dictionary<string, string> fields)
        {
            return tag + string.Concat(fields.Select(f => " " + f.Key + "=" + f.Value.Replace("\n", "\\n").Replace("\r", "\\r")));
        }

        public static void SetLogStatus(bool EnableStat, string strLogPath)
        {
            logOn = EnableStat;
            logDir = string.IsNullOrEmpty(strLogPath) ? AppDomain.CurrentDomain.BaseDirectory : strLogPath;
        }

        public static bool GetLogStatus()
        {
            return logOn;
        }

        private static void Log(string text)
        {
            if (!logOn)
                return;
            lock (logLock)
            {
                try
                {
                    File.AppendAllText(Path.Combine(logDir, "PCPOSOKC_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss.fff ") + text + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }

        public static void SetEncryptedMsgStatus(bool isEnc)
        {
            encryptedMsg = isEnc;
        }

        public static bool GetEncryptedMsgStatus()
        {
            return encryptedMsg;
        }

        /// <summary>
        /// The external device's vendor, model and version, sent with each echo and pairing.
        /// </summary>
        public static int SetDeviceInfo(string strExtDevVendor, string strExtDevModel, string strVersion)
        {
            extDevVendor = strExtDevVendor;
            extDevModel = strExtDevModel;
            extDevVersion = strVersion;
            return 0;
        }

        /// <summary>
        /// Keeps the connection settings in PCPOSOKC.cfg beside the program.
        /// </summary>
        public static int SetCommunicateConfig(COMMTYPE commType, string strSerialPort, string strServerAddr, int iServerPort)
        {
            File.WriteAllLines(ConfigPath, new[] { "CommType=" + (int)commType, "SerialPort=" + strSerialPort, "ServerAddr=" + strServerAddr, "ServerPort=" + iServerPort });
            return 0;
        }

        /// <summary>
        /// Reads the saved settings into the arguments. The two buffers receive ANSI strings of up
        /// to 31 characters, empty ones when nothing was saved; then it returns -1.
        /// </summary>
        public static int GetCommunicateConfig(ref int commType, IntPtr strSerialPort, IntPtr strServerAddr, ref int iServerPort)
        {
            string serialPort = "", serverAddr = "";
            int ret = -1;
            if (File.Exists(ConfigPath))
            {
                Dictionary<string, string> config = File.ReadAllLines(ConfigPath).Where(l => l.Contains("="))
                    .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
                commType = Convert.ToInt32(config["CommType"]);
                serialPort = config["SerialPort"];
                serverAddr = config["ServerAddr"];
                iServerPort = Convert.ToInt32(config["ServerPort"]);
                ret = 0;
            }
            WriteAnsi(strSerialPort, serialPort);
            WriteAnsi(strServerAddr, serverAddr);
            return ret;
        }

        private static void WriteAnsi(IntPtr buffer, string text)
        {
            byte[] bytes = RequestText.GetBytes(text.Length > 31 ? text.Substring(0, 31) : text);
            Marshal.Copy(bytes, 0, buffer, bytes.Length);
            Marshal.WriteByte(buffer, bytes.Length, 0);
        }
    }
}
