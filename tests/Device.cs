/*
 * Starts the device program EcrDevice.exe under mono and keeps its output, and adds three more
 * helpers for tests: a TCP listener that answers every line with one fixed reply, a socat pair of
 * pseudo-terminals for a serial link, and a watcher that closes message boxes and keeps their
 * texts. Device reads its port from the first output line, and a background thread appends every
 * later line under a lock that Requests also takes. The assembly attribute runs all tests one at a
 * time, so the fixed API port 8080, the shared settings file and the forms of one test never meet
 * those of another.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EcrTests
{
    /// <summary>
    /// The device stand-in, started as the README starts it, on a free loopback port. Its
    /// "REQ ..." lines show what it received.
    /// </summary>
    public sealed class Device : IDisposable
    {
        /// <summary>
        /// App.ConfigPath and the EcrDevice.exe path are both built from this directory, so the
        /// program and the device program run from the test output folder.
        /// </summary>
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly Process process;
        /// <summary>
        /// Every output line after the first. The reader thread writes it while a test reads it
        /// through Requests, so both take the lock on the list.
        /// </summary>
        private readonly List<string> lines = new List<string>();
        /// <summary>
        /// Kept as a string because tests paste it straight into text boxes, JSON bodies and
        /// library calls.
        /// </summary>
        public readonly string Port;

        /// <summary>
        /// With the defaults the device program gets "--port 0"; ProgramTests passes "--serial" and
        /// a pseudo-terminal path to serve a serial link instead.
        /// </summary>
        public Device(string mode = "--port", string arg = "0")
        {
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "EcrDevice.exe") + "\" " + mode + " " + arg)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            StreamReader output = process.StandardOutput;
            // ReadLine blocks until the device program prints its first line, so the constructor
            // returns only once the port is known.
            string first = output.ReadLine();
            // Takes the text after the last colon: a first line ending in ":41234" gives "41234".
            // A line with no colon is kept whole.
            Port = first.Substring(first.LastIndexOf(':') + 1);
            // Runs in the background so it never keeps the test process alive; ReadLine returns
            // null and ends the loop once the process is killed and its output closes.
            new Thread(() =>
            {
                try
                {
                    string line;
                    while ((line = output.ReadLine()) != null)
                        lock (lines)
                            lines.Add(line);
                }
                catch (ObjectDisposedException)
                {
                    // Disposed while its output was read.
                }
                catch (IOException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>The requests received so far, as "REQ tag Name=value ..." lines.</summary>
        public string[] Requests
        {
            get
            {
                // Output arrives on another thread, so the pause gives the device program time to
                // print the request line for a command that has just been sent.
                Thread.Sleep(200);
                lock (lines)
                    return lines.Where(l => l.StartsWith("REQ ")).ToArray();
            }
        }

        public string Last(string tag)
        {
            // Matches the tag exactly, either followed by a space or alone, so "DoTran" never
            // matches a line of a longer tag. Last throws InvalidOperationException when no such
            // request came in, which fails the test.
            return Requests.Last(l => l.StartsWith("REQ msgREQ_" + tag + " ") || l == "REQ msgREQ_" + tag);
        }

        private bool disposed;

        public void Dispose()
        {
            // Dispose can run twice: LibraryTests kills the device in the middle of a test and
            // disposes it again when the test ends.
            if (disposed)
                return;
            disposed = true;
            // Kill is skipped once the process has exited, because Process.Kill throws on an
            // exited process.
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
    }

    /// <summary>
    /// A device that answers every request with one fixed reply line, for replies the stand-in
    /// never gives. Fields are "Name=HEX" as on the link: "InternalErrNum=" is an empty error
    /// number, "InternalErrNum=30" is "0".
    /// </summary>
    public sealed class FixedReplyDevice : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly string Port;

        public FixedReplyDevice(string reply)
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            // The reply bytes are built once, with the newline that ends a line on the link, and
            // every connection thread shares them.
            byte[] line = Encoding.ASCII.GetBytes(reply + "\n");
            new Thread(() =>
            {
                try
                {
                    // Accepts until Dispose stops the listener. AcceptTcpClient then throws a
                    // SocketException, and the catch below ends the thread.
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        // One thread per connection, so a second connect, such as a reconnect
                        // after CloseComm, is served even while an earlier connection stays open.
                        new Thread(() =>
                        {
                            try
                            {
                                // Writes the same reply once for each line read. The loop ends
                                // when the program closes its side; a reset connection ends it
                                // through IOException.
                                using (client)
                                using (var reader = new StreamReader(client.GetStream()))
                                    while (reader.ReadLine() != null)
                                        client.GetStream().Write(line, 0, line.Length);
                            }
                            catch (IOException)
                            {
                            }
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // Only the listener stops; connections already accepted go on answering until the
            // program closes them.
            listener.Stop();
        }
    }

    /// <summary>
    /// Two joined pseudo-terminals made by socat: the program opens one end as its serial port,
    /// the device stand-in serves the other.
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        /// <summary>
        /// A fresh folder for each pair, so the two link paths never collide with links left by
        /// another run.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly Process socat;
        public string AppEnd { get { return dir + "/app"; } }
        public string DeviceEnd { get { return dir + "/device"; } }

        public PtyPair()
        {
            Directory.CreateDirectory(dir);
            // raw,echo=0 passes bytes through unchanged and sends nothing back, and each link=
            // puts a symlink to one end at the given path.
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + AppEnd + " pty,raw,echo=0,link=" + DeviceEnd);
            // Waits at most 5 seconds, 50 rounds of 100 ms, for the device link to appear, and
            // goes on whether it appears or not.
            for (int i = 0; i < 50 && !File.Exists(DeviceEnd); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            socat.Kill();
            socat.Dispose();
            // Deletes recursively, which removes the two links together with the folder.
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// Closes the library's modal message boxes from another thread, keeping their texts.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// volatile so that the polling loop sees the flag that Dispose sets on another thread.
        /// </summary>
        private volatile bool stop;
        private readonly Thread thread;

        public Dialogs()
        {
            // Close is only posted, so a form may still be open on the next poll; the set makes
            // each form's text get added once.
            var closed = new HashSet<Form>();
            thread = new Thread(() =>
            {
                while (!stop)
                {
                    Thread.Sleep(100);
                    // Takes a snapshot, because forms open and close on other threads while the
                    // loop walks the list.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form.GetType().Name.Contains("MessageBox") && closed.Add(form))
                        {
                            // If the box type has a private msgbox_text field, its value is kept;
                            // otherwise the form's title is kept.
                            var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                            lock (Texts)
                                Texts.Add(field == null ? form.Text : (string)field.GetValue(form));
                            // Close is posted to the box's own thread. The modal loop of that
                            // thread keeps pumping, so the box closes while the caller that opened
                            // it is still blocked.
                            form.BeginInvoke((MethodInvoker)form.Close);
                        }
                }
            }) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            stop = true;
            // Join waits for the current poll to finish, so no text is added after Dispose
            // returns.
            thread.Join();
        }
    }
}
