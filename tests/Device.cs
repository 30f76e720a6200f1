using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly Process process;
        private readonly List<string> lines = new List<string>();
        public readonly string Port;

        public Device(string mode = "--port", string arg = "0")
        {
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "EcrDevice.exe") + "\" " + mode + " " + arg)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            string first = process.StandardOutput.ReadLine();
            Port = first.Substring(first.LastIndexOf(':') + 1);
            new Thread(() =>
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                    lock (lines)
                        lines.Add(line);
            }) { IsBackground = true }.Start();
        }

        /// <summary>The requests received so far, as "REQ tag Name=value ..." lines.</summary>
        public string[] Requests
        {
            get
            {
                Thread.Sleep(200);
                lock (lines)
                    return lines.Where(l => l.StartsWith("REQ ")).ToArray();
            }
        }

        public string Last(string tag)
        {
            return Requests.Last(l => l.StartsWith("REQ msgREQ_" + tag + " ") || l == "REQ msgREQ_" + tag);
        }

        private bool disposed;

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
    }

    /// <summary>
    /// Two joined pseudo-terminals made by socat: the program opens one end as its serial port,
    /// the device stand-in serves the other.
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly Process socat;
        public string AppEnd { get { return dir + "/app"; } }
        public string DeviceEnd { get { return dir + "/device"; } }

        public PtyPair()
        {
            Directory.CreateDirectory(dir);
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + AppEnd + " pty,raw,echo=0,link=" + DeviceEnd);
            for (int i = 0; i < 50 && !File.Exists(DeviceEnd); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            socat.Kill();
            socat.Dispose();
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// Closes the library's modal message boxes from another thread, keeping their texts.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private volatile bool stop;
        private readonly Thread thread;

        public Dialogs()
        {
            var closed = new HashSet<Form>();
            thread = new Thread(() =>
            {
                while (!stop)
                {
                    Thread.Sleep(100);
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form.GetType().Name.Contains("MessageBox") && closed.Add(form))
                        {
                            var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                            lock (Texts)
                                Texts.Add(field == null ? form.Text : (string)field.GetValue(form));
                            form.BeginInvoke((MethodInvoker)form.Close);
                        }
                }
            }) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            stop = true;
            thread.Join();
        }
    }
}
