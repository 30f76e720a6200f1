using System.IO;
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
                Assert.Throws<System.Net.WebException>(() => App.Http("/status"));

                // The next start reads the saved settings, connects and echoes.
                using (var app = new App())
                {
                    Assert.Equal(2, device.Requests.Length);
                    Assert.Contains("ECRSN0000001", app.Log);
                }
            }
            File.Delete(App.ConfigPath);
        }
    }
}
