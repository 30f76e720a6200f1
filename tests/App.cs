using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PCPOSECR_TOOL;

namespace EcrTests
{
    /// <summary>
    /// The program started as Program.Main starts it, on a thread of its own, with its API on
    /// localhost:8080. A test reaches the form's controls and handlers as the API routes do.
    /// </summary>
    public sealed class App : IDisposable
    {
        public static readonly string ConfigPath = Path.Combine(Device.Dir, "PCPOSOKC.cfg");
        public Form1 Form { get; private set; }
        private readonly Thread thread;

        public App()
        {
            MethodInfo main = typeof(Form1).Assembly.GetType("PCPOSECR_TOOL.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            thread = new Thread(() => main.Invoke(null, null)) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            for (int i = 0; i < 200 && (Form = Application.OpenForms.OfType<Form1>().SingleOrDefault()) == null; i++)
                Thread.Sleep(100);
            for (int i = 0; i < 200 && !Log.Contains("API Server: http://localhost:8080/ - AKTIF"); i++)
                Thread.Sleep(100);
        }

        public string Log
        {
            get { return !Form.IsHandleCreated ? "" : (string)Form.Invoke((Func<string>)(() => Get<RichTextBox>("rtbDisplay").Text)); }
        }

        /// <summary>A control or field of the form, by its name.</summary>
        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        /// <summary>Runs code on the form's thread, as the API routes do.</summary>
        public void Run(Action action)
        {
            Form.Invoke(action);
        }

        /// <summary>Presses a handler of the form, such as "BtnEcho_Click", on the form's thread.</summary>
        public void Press(string handler)
        {
            Run(() => typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { null, null }));
        }

        /// <summary>Sets a control's text, as a user types it or picks it from a list.</summary>
        public void Set(string control, string text)
        {
            Run(() => Get<Control>(control).Text = text);
        }

        public static string Http(string path, string body = null)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return body == null ? client.DownloadString("http://localhost:8080" + path) : client.UploadString("http://localhost:8080" + path, body);
        }

        public void Dispose()
        {
            Run(Form.Close);
            thread.Join(10000);
        }
    }

    /// <summary>
    /// The program and a device stand-in for one test; the settings a test saves are removed.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected readonly Device device = new Device();
        protected readonly App app;

        protected AppTest()
        {
            File.Delete(App.ConfigPath);
            app = new App();
        }

        public void Dispose()
        {
            app.Dispose();
            device.Dispose();
            File.Delete(App.ConfigPath);
        }

        protected int DocumentStatus
        {
            get { return app.Get<BRIMEBEX.BRIMEBEX>("paygo").g_nDocumentStatus; }
        }
    }
}
