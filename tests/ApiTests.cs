/*
 * Drives the program's HTTP routes through App.Http, which sends a GET when given only a path and
 * a POST with a JSON body when given one. Each result is checked three ways: the JSON reply text,
 * the program's log (app.Log), and the request lines the device recorded as "REQ msgREQ_Tag
 * Name=Value" (device.Requests, device.Last). Dialogs gathers the message texts shown while it is
 * in scope. Every test that reaches the register calls Connect first.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace EcrTests
{
    /// <summary>
    /// Each route of the API, called over HTTP on the running program, against the device
    /// stand-in on a free port.
    /// </summary>
    public class ApiTests : AppTest
    {
        /// <summary>
        /// Connects over TCP to the device's port on the loopback address; serverPort goes as a
        /// JSON string.
        /// </summary>
        private string Connect()
        {
            return App.Http("/connect", "{\"type\":\"tcp\",\"ip\":\"127.0.0.1\",\"serverPort\":\"" + device.Port + "\"}");
        }

        [Fact]
        public void StatusAndUnknownRoutes()
        {
            Assert.Contains("\"server\":\"running\"", App.Http("/"));
            Assert.Contains("\"server\":\"running\"", App.Http("/status"));
            // An unknown route's error names the HTTP method and the path, so the GET and the POST
            // give different texts.
            Assert.Equal("{\"error\":\"GET endpoint bulunamadı: /nothing\"}", App.Http("/nothing"));
            Assert.Equal("{\"error\":\"POST endpoint bulunamadı: /nothing\"}", App.Http("/nothing", "{}"));
        }

        [Fact]
        public void ConnectsOverTcpPingsAndDisconnects()
        {
            // A successful connect replies with statusCode 1100, and the text the device returned
            // on connecting shows up in the program's log.
            Assert.Contains("\"statusCode\":\"1100\"", Connect());
            Assert.Contains("ECRSN0000001", app.Log);

            Assert.Contains("\"statusCode\":\"1200\"", App.Http("/ping"));
            Assert.Contains("ST00000001", app.Log);

            App.Http("/disconnect");
            using (var dialogs = new Dialogs())
            {
                // After the disconnect, the ping is refused with a dialog instead of being sent,
                // so the device counts just the one earlier ping.
                App.Http("/ping");
                Assert.Contains("The communication is disconnected. Please reconnect the serial port or TCP/IP.", dialogs.Texts);
            }
            Assert.Single(device.Requests, l => l.StartsWith("REQ msgREQ_Ping"));
        }

        [Fact]
        public void ConnectsOverSerial()
        {
            // The serial link runs over a pseudo-terminal pair: a second device serves one end,
            // and the program opens the other end's path as its serial port.
            using (var pty = new PtyPair())
            using (var serialDevice = new Device("--serial", pty.DeviceEnd))
            {
                Assert.Contains("\"statusCode\":\"1100\"", App.Http("/connect", "{\"type\":\"serial\",\"port\":\"" + pty.AppEnd + "\"}"));
                Assert.Contains("ECRSN0000001", app.Log);
                Assert.Contains("\"statusCode\":\"1200\"", App.Http("/ping"));
                // The ping is counted on the serial device, which shows it went over the serial
                // link and not over TCP.
                Assert.Single(serialDevice.Requests, l => l.StartsWith("REQ msgREQ_Ping"));
                App.Http("/disconnect");
            }
        }

        [Fact]
        public void CashierLogsInAndOut()
        {
            Connect();
            Assert.Contains("\"statusCode\":\"2100\"", App.Http("/cashier/login", "{\"cashierId\":\"02\",\"password\":\"1234\"}"));
            Assert.Contains("CashierId=02", device.Last("CashierLogin"));
            Assert.Contains("CashierPwd=1234", device.Last("CashierLogin"));

            using (var dialogs = new Dialogs())
            {
                // An empty password is refused by the program with a dialog, so only the first
                // login reaches the device.
                App.Http("/cashier/login", "{\"cashierId\":\"03\",\"password\":\"\"}");
                Assert.Contains("The request field cannot be empty!", dialogs.Texts);
            }
            Assert.Single(device.Requests, l => l.StartsWith("REQ msgREQ_CashierLogin"));

            App.Http("/cashier/logout");
            device.Last("CashierLogout");
        }

        [Fact]
        public void SaleOfOneItemIsPaidAndClosed()
        {
            Connect();
            string reply = App.Http("/sale", "{\"amount\":\"15.50\",\"itemName\":\"Çay\",\"paymentType\":\"01\",\"department\":\"02\"}");
            // "15.50" becomes 1550 in minor units, which is sent zero-padded to twelve digits as
            // both UnitPrice and the payment Amount.
            Assert.Contains("\"totalAmount\":1550", reply);
            Assert.Contains("\"statusCode\":\"2700\"", reply);
            Assert.Contains("DepartmentId=02", device.Last("DoTran"));
            Assert.Contains("UnitPrice=000000001550", device.Last("DoTran"));
            Assert.Contains("Amount=000000001550", device.Last("DoPayment"));
            Assert.Equal(1, DocumentStatus);
        }

        [Fact]
        public void SaleOfAnItemListIsBatchedAndPaidByCard()
        {
            Connect();
            string reply = App.Http("/sale", "{\"items\":[{\"name\":\"Su\",\"amount\":\"5.00\",\"quantity\":\"2\"},{\"amount\":\"7.25\",\"quantity\":\"1\",\"department\":\"03\"}],\"paymentType\":\"02\"}");
            Assert.Contains("\"itemCount\":2", reply);
            // 5.00 × 2 + 7.25 × 1 = 17.25, so the total is 1725 and the batch carries two items.
            Assert.Contains("\"totalAmount\":1725", reply);
            Assert.Contains("BatchItemsCount=2", device.Last("BatchTran"));
            // An item's department goes inside BatchItemsDetail as "DepId:", not as a separate
            // field.
            Assert.Contains("DepId:03", device.Last("BatchTran"));
            Assert.Contains("PaymentType=02", device.Last("DoPayment"));
            Assert.Contains("Amount=000000001725", device.Last("DoPayment"));
            Assert.Equal(1, DocumentStatus);

            // The register has no department 09, so it refuses the batch: the sale ends unpaid.
            reply = App.Http("/sale", "{\"items\":[{\"name\":\"Su\",\"amount\":\"5\"},{\"name\":\"Çay\",\"amount\":\"3\",\"department\":\"09\"}],\"paymentType\":\"01\"}");
            Assert.Contains("\"success\":false", reply);
            // Only the first sale sent a payment, so the refused batch sent none.
            Assert.Single(device.Requests, l => l.StartsWith("REQ msgREQ_DoPayment"));
        }

        [Fact]
        public void SaleLeftOpenIsPaidAndClosedLater()
        {
            Connect();
            // Payment type 00 leaves the sale open with statusCode 2400, and no payment is sent.
            Assert.Contains("\"statusCode\":\"2400\"", App.Http("/sale", "{\"amount\":\"20\",\"itemName\":\"Kahve\",\"paymentType\":\"00\"}"));
            Assert.DoesNotContain(device.Requests, l => l.StartsWith("REQ msgREQ_DoPayment"));
            Assert.Equal(3, DocumentStatus);

            // A comma decimal separator is accepted, and the reply gives the amount back with a
            // point.
            string paid = App.Http("/payment", "{\"amount\":\"20,00\",\"paymentType\":\"01\"}");
            Assert.Contains("\"statusCode\":\"2600\"", paid);
            Assert.Contains("\"amount\":20.00,", paid);
            Assert.Contains("000000000000", app.Log);
            Assert.Equal(4, DocumentStatus);

            Assert.Contains("\"statusCode\":\"2700\"", App.Http("/close", "{\"message\":\"Bye\"}"));
            Assert.Equal(1, DocumentStatus);
        }

        [Fact]
        public void ReportsReachTheDevice()
        {
            Connect();
            App.Http("/xreport");
            Assert.Contains("ReportType=100000", device.Last("PrintReport"));
            Assert.Contains("REPORT 100000", app.Log);

            App.Http("/zreport");
            Assert.Contains("ReportType=200000", device.Last("PrintReport"));
            App.Http("/ping");
            Assert.Contains("ZNUM                : 0002", app.Log);

            // A browser's page of another site is refused before the register is reached; a
            // page of this machine is answered.
            using (var browser = new WebClient())
            {
                browser.Headers["Origin"] = "http://example.com";
                // A browser page from another site gets 403 Forbidden; the program listens on
                // fixed port 8080 here.
                var refused = Assert.Throws<WebException>(() => browser.DownloadString("http://localhost:8080/zreport"));
                Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)refused.Response).StatusCode);
                browser.Headers["Origin"] = "http://localhost:3000";
                browser.DownloadString("http://localhost:8080/xreport");
                // A page from this machine is answered, with its own origin echoed back in the
                // CORS header.
                Assert.Equal("http://localhost:3000", browser.ResponseHeaders["Access-Control-Allow-Origin"]);
            }
            // Three reports reach the device: the X report, the Z report and the browser's X
            // report; the refused Z report never does.
            Assert.Equal(3, device.Requests.Count(l => l.StartsWith("REQ msgREQ_PrintReport")));
        }
    }
}
