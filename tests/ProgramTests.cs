/*
 * Starts the whole program through App and checks what it does as a process: the API answers and
 * the link settings are saved on close and used on the next start; the tray icon and minimizing
 * show and hide the window under a window manager; and device-change messages for its serial port
 * close and reopen a link that runs over a socat pair to the device program. Each test deletes the
 * settings file before and after, so a start never connects with settings left by another test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EcrTests
{
    public class ProgramTests
    {
        [Fact]
        public void StartsServesStatusAndSavesTheConnectionOnClose()
        {
            File.Delete(App.ConfigPath);
            using (var device = new Device())
            {
                using (var app = new App())
                {
                    Assert.Contains("\"server\":\"running\"", App.Http("/status"));
                    Assert.Contains("API Server başlatıldı", app.Log);
                    App.Http("/connect", "{\"type\":\"tcp\",\"ip\":\"127.0.0.1\",\"serverPort\":\"" + device.Port + "\"}");
                }
                Assert.Equal(new[] { "CommType=2", "SerialPort=", "ServerAddr=127.0.0.1", "ServerPort=" + device.Port }, File.ReadAllLines(App.ConfigPath));
                // With the program closed the API port is no longer listening, so the request
                // fails with a WebException.
                Assert.Throws<System.Net.WebException>(() => App.Http("/status"));

                // The next start reads the saved settings, connects and echoes.
                using (var app = new App())
                {
                    // Two requests: the echo from /connect in the first run and the echo made by
                    // the second start from the saved settings.
                    Assert.Equal(2, device.Requests.Length);
                    Assert.Contains("ECRSN0000001", app.Log);
                }
            }
            File.Delete(App.ConfigPath);
        }

        [Fact]
        public void TrayIconRestoresTheWindowAndMinimizingPutsItBack()
        {
            File.Delete(App.ConfigPath);
            // A window manager, so that the window can be minimized.
            using (Process wm = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardError = true }))
            {
                // Gives openbox a second to start before the form is shown.
                Thread.Sleep(1000);
                using (var app = new App())
                {
                    // Reads Visible, ShowInTaskbar and a normal window state on the form's thread.
                    Func<bool[]> window = () => (bool[])app.Form.Invoke((Func<bool[]>)(() => new[] { app.Form.Visible, app.Form.ShowInTaskbar, app.Form.WindowState == FormWindowState.Normal }));
                    Assert.Equal(new[] { false, false }, window().Take(2));
                    var tray = app.Get<NotifyIcon>("trayIcon");
                    Assert.True(tray.Visible);

                    // Calls the NotifyIcon's protected OnDoubleClick, which raises DoubleClick as
                    // a user's double-click on the tray icon does.
                    app.Run(() => typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tray, new object[] { EventArgs.Empty }));
                    Assert.Equal(new[] { true, true, true }, window());

                    app.Run(() => app.Form.WindowState = FormWindowState.Minimized);
                    // The form hides itself after minimizing, not at once, so this polls up to 3
                    // seconds.
                    for (int i = 0; i < 30 && window()[0]; i++)
                        Thread.Sleep(100);
                    Assert.Equal(new[] { false, false }, window().Take(2));
                    Assert.DoesNotContain("API Server hatası", app.Log);
                    Assert.Contains("\"server\":\"running\"", App.Http("/status"));
                }
                wm.Kill();
            }
        }

        [Fact]
        public void DeviceChangeMessagesForTheSerialPortCloseAndReopenTheLink()
        {
            File.Delete(App.ConfigPath);
            using (var pty = new PtyPair())
            using (var device = new Device("--serial", pty.DeviceEnd))
            using (var app = new App())
            {
                App.Http("/connect", "{\"type\":\"serial\",\"port\":\"" + pty.AppEnd + "\"}");
                var paygo = app.Get<BRIMEBEX.BRIMEBEX>("paygo");

                // A removal (0x8004) for another port leaves the link open; a removal for the
                // program's own port closes it, and an arrival (0x8000) reopens it with a fresh
                // echo, hence two echo requests with the one from /connect.
                DeviceChange(app, 0x8004, "/dev/ttyOTHER");
                Assert.True(paygo.quadanex_isValidCommunicator());
                DeviceChange(app, 0x8004, pty.AppEnd);
                Assert.False(paygo.quadanex_isValidCommunicator());
                DeviceChange(app, 0x8000, pty.AppEnd);
                Assert.True(paygo.quadanex_isValidCommunicator());
                Assert.Equal(2, device.Requests.Count(l => l.StartsWith("REQ msgREQ_GMP3Echo")));
            }
            File.Delete(App.ConfigPath);
        }

        // WM_DEVICECHANGE as Windows sends it for a port: the event in wParam, and in lParam a
        // DEV_BROADCAST_PORT (size, device type 3, reserved, then the port name in UTF-16).
        private static void DeviceChange(App app, int deviceEvent, string port)
        {
            // The name ends with a UTF-16 NUL: "/dev/ttyOTHER" is 13 characters plus NUL, 28
            // bytes, so the block and its size field are 12 + 28 = 40.
            byte[] name = System.Text.Encoding.Unicode.GetBytes(port + "\0");
            IntPtr broadcast = System.Runtime.InteropServices.Marshal.AllocHGlobal(12 + name.Length);
            System.Runtime.InteropServices.Marshal.WriteInt32(broadcast, 0, 12 + name.Length);
            System.Runtime.InteropServices.Marshal.WriteInt32(broadcast, 4, 3);
            System.Runtime.InteropServices.Marshal.WriteInt32(broadcast, 8, 0);
            System.Runtime.InteropServices.Marshal.Copy(name, 0, broadcast + 12, name.Length);
            // Form.WndProc is called on the form's thread as a delivered message would be; Invoke
            // waits for it, so the block is freed only after it has been read.
            app.Run(() => typeof(Form).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(app.Form, new object[] { Message.Create(app.Form.Handle, 0x0219, (IntPtr)deviceEvent, broadcast) }));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(broadcast);
        }
    }
}
