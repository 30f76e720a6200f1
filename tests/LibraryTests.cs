/*
 * Drives BRIMEBEX directly, built with false as the program uses it in sync mode, against a new
 * device process for each test; xUnit makes a new instance per test, and Dispose closes the link
 * and kills the process. Connect opens TCP with the echo exchange, and most tests start from it.
 * The tests check the returned codes, ReturnStatus and g_nDocumentStatus through a whole receipt,
 * refusals made before anything is sent, a refusal from the device, failed and dropped links, and
 * async mode on an STA thread that pumps its own messages.
 */
using System;
using PCPOSOKC;
using Xunit;
using static BRIMEBEX.BRIMEBEX;

namespace EcrTests
{
    /// <summary>
    /// The library as the program uses it (sync mode) against the device stand-in.
    /// </summary>
    public class LibraryTests : IDisposable
    {
        private readonly Device device = new Device();
        private readonly BRIMEBEX.BRIMEBEX paygo = new BRIMEBEX.BRIMEBEX(false);

        private int Connect()
        {
            var echo = new EchoRspParams();
            int ret = paygo.quadanex_OpenTcpIpAndGMP3Echo_ToDevice("", "127.0.0.1", device.Port, ref echo);
            Assert.Equal("ECRSN0000001", echo.groupDF02.TermSerial);
            return ret;
        }

        public void Dispose()
        {
            // The library closes its side of the link before the device process is killed.
            paygo.quadanex_CloseComm();
            device.Dispose();
        }

        [Fact]
        public void ConnectsOverTcpWithEchoAndPings()
        {
            paygo.quadanex_SetDeviceInfo("VENDOR", "MODEL", "001009");
            Assert.Equal(0, Connect());
            Assert.Contains("Connected To Remote Server at", paygo.rtbDisplay.Text);
            Assert.Equal("1100", paygo.ReturnStatus);
            // Status 1 is the idle state after connecting; the receipt test below moves it to 3 on
            // open and to 4 once fully paid, and close brings it back to 1.
            Assert.Equal(1, paygo.g_nDocumentStatus);
            Assert.Contains("groupDF41.ExtDevVendorName=VENDOR", device.Last("GMP3Echo"));

            var ping = new PingRspParams();
            Assert.Equal(0, paygo.quadanex_Ping_ToDevice(ref ping));
            Assert.Equal("1200", paygo.ReturnStatus);
            Assert.Equal("ST00000001", ping.FiscalId);
            Assert.Equal("Sale", ping.EcrLocation);
        }

        [Fact]
        public void OneReceiptOpensSellsPaysAndCloses()
        {
            Connect();
            var open = new OpenDocumentRspParams();
            paygo.quadanex_OpenDocument_ToDevice(new OpenDocumentReqParams { DocumentType = "00 - Fiscal Receipt", Amount = "", Vkn = "", BillSerialNo = "", OrderNo = "", DispatchNote_value = "1", IsLaterOn_value = "1", IsTakeComm_value = "1", OwnerName = "", MerchantNo = "", Plate = "", Title = "", Commision = "", TranDate = "", TranTime = "" }, ref open);
            // The status and the document state are compared as one array, so a failure shows both
            // values.
            Assert.Equal(new[] { "2200", "3" }, new[] { paygo.ReturnStatus, paygo.g_nDocumentStatus.ToString() });
            Assert.Equal("000001", open.ReceiptNum);

            var item = new DoTranRspParams();
            // UnitPrice 1550 times Quantity 2000 gives the 3100 subtotal checked below, so the
            // price is read in hundredths and the quantity in thousandths: 15.50 × 2.000 = 31.00.
            paygo.quadanex_DoTran_ToDevice(new DoTransReqParams { ProcessType = "A2 - Department Sale", DepartmentId = "01", UnitPrice = "1550", Quantity = "2000", Amount = "", PLUID = "", NonTaxId = "", Barcode = "", Rate = "", ItemName = "Çay", TranId = "", CollectionId = "00", freeTextReqPrms = new FreeTextReqParams { FreeText_Format = "01", FreeText_Duzen = "01", FreeText_Msg = "" } }, ref item);
            Assert.Equal(new[] { "2400", "3" }, new[] { paygo.ReturnStatus, paygo.g_nDocumentStatus.ToString() });
            Assert.Equal("000000003100", item.SubTotalAmonut);
            Assert.Contains("Çay", item.SoldItems);

            var payment = new DoPaymentRspParams();
            // Paying exactly the 3100 subtotal in cash leaves a zero remainder, which moves the
            // state to 4 and lets the close go through.
            paygo.quadanex_DoPayment_ToDevice(new DoPaymentReqParams { PaymentType = "01 - Cash", Amount = "3100", CurrencyIndex = "00", ExcRate = "", CurrencyFlag_value = "0" }, ref payment);
            Assert.Equal(new[] { "2600", "4" }, new[] { paygo.ReturnStatus, paygo.g_nDocumentStatus.ToString() });
            Assert.Equal(new[] { "000000000000", "Cash" }, new[] { payment.RemainAmount, payment.PaymentName });

            var close = new CloseDocumentRspParams();
            paygo.quadanex_CloseDocument_ToDevice(new FreeTextReqParams { FreeText_Format = "01", FreeText_Duzen = "01", FreeText_Msg = "Thanks" }, ref close);
            Assert.Equal(new[] { "2700", "1" }, new[] { paygo.ReturnStatus, paygo.g_nDocumentStatus.ToString() });
        }

        [Fact]
        public void ReplyIsShownWholeInTheCallersBox()
        {
            // A pairing reply with an empty error number.
            var reply = new TranParams { ReqTag = Tags.msgREQ_GMP3Pair, reqMem = new Members(), rspMem = new Members { ResponsedTag = Tags.msgRSP_GMP3Pair, InternalErrNum = "" }, rtbTranResult = new System.Windows.Forms.RichTextBox() };
            // The reply is written into the TranParams' own rtbTranResult, not into
            // paygo.rtbDisplay; an empty InternalErrNum must not stop it.
            paygo.DisplayAllTagMembers(reply);
            Assert.StartsWith("COMMAND             : Pairing", reply.rtbTranResult.Text);
            Assert.DoesNotContain("Pairing", paygo.rtbDisplay.Text);
        }

        [Fact]
        public void PaymentWhileIdleIsRefusedWithoutSending()
        {
            Connect();
            var payment = new DoPaymentRspParams();
            using (var dialogs = new Dialogs())
            {
                // Right after connecting the state is 1, so the payment is refused with -41 and a
                // message box, which Dialogs closes and keeps.
                Assert.Equal(-41, paygo.quadanex_DoPayment_ToDevice(new DoPaymentReqParams { PaymentType = "01", Amount = "100", CurrencyIndex = "", ExcRate = "", CurrencyFlag_value = "0" }, ref payment));
                Assert.Contains("Please open the financial document first!", dialogs.Texts);
            }
            Assert.DoesNotContain(device.Requests, l => l.StartsWith("REQ msgREQ_DoPayment"));
        }

        [Fact]
        public void DeviceRefusalReachesReturnStatus()
        {
            Connect();
            var inquiry = new ReceiptInqRspParams();
            // The call itself returns 0; the device's refusal shows only in InternalErrNum and
            // ReturnStatus.
            Assert.Equal(0, paygo.quadanex_ReceiptInq_ToDevice("9", "1", ref inquiry));
            Assert.Equal("7", inquiry.InternalErrNum);
            Assert.Equal("3207", paygo.ReturnStatus);
            // The arguments are padded before sending: Z "9" goes as ZNum=0009 and receipt "1" as
            // ReceiptNum=000001.
            Assert.Contains("ZNum=0009", device.Last("ReceiptInq"));
            Assert.Contains("ReceiptNum=000001", device.Last("ReceiptInq"));
        }

        [Fact]
        public void FailedOpenAndDeadLinkAreRefused()
        {
            var echo = new EchoRspParams();
            // Starting and stopping a listener yields a port that was free a moment ago and now
            // has nothing on it, so the connect is refused with -3.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            string closedPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            Assert.Equal(-3, paygo.quadanex_OpenTcpIpAndGMP3Echo_ToDevice("", "127.0.0.1", closedPort, ref echo));
            Assert.Contains("Unable To Connected Remote Server Return Code : -3", paygo.rtbDisplay.Text);
            Assert.False(paygo.quadanex_isValidCommunicator());

            Assert.Equal(0, Connect());
            // Killing the device drops the link; the library finds out on its own, and the wait
            // allows it about 5 seconds.
            device.Dispose();
            Assert.True(WaitFor(() => !paygo.quadanex_isValidCommunicator()));
            var ping = new PingRspParams();
            using (var dialogs = new Dialogs())
            {
                Assert.Equal(-3, paygo.quadanex_Ping_ToDevice(ref ping));
                Assert.Contains("The communication is disconnected. Please reconnect the serial port or TCP/IP.", dialogs.Texts);
            }
        }

        [Fact]
        public void AsyncModeWritesEachReplyWhenTheWorkerCompletes()
        {
            // As on a form's thread: the worker's completion comes back through this thread's
            // message queue, which the waits pump. Mono sends every completion to one control
            // made on the first thread that used Windows Forms; a program has one such thread,
            // this test process many, so that control is made here.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo failure = null;
            var marshal = typeof(System.Windows.Forms.WindowsFormsSynchronizationContext).GetField("invoke_control", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            object previous = marshal.GetValue(null);
            var ui = new System.Threading.Thread(() =>
            {
                try
                {
                    var control = new System.Windows.Forms.Control();
                    control.CreateControl();
                    Assert.NotEqual(IntPtr.Zero, control.Handle);
                    marshal.SetValue(null, control);
                    System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
                    var async = new BRIMEBEX.BRIMEBEX(true);
                    var echo = new EchoRspParams();
                    // In async mode the call returns -1 at once; the reply reaches rtbDisplay only
                    // when the completion runs here, which WaitFor's DoEvents lets happen.
                    Assert.Equal(-1, async.quadanex_OpenTcpIpAndGMP3Echo_ToDevice("", "127.0.0.1", device.Port, ref echo));
                    Assert.True(WaitFor(() => async.rtbDisplay.Text.Contains("TERMSERIAL          : ECRSN0000001")), async.rtbDisplay.Text);
                    Assert.Equal(1, async.g_nDocumentStatus);

                    var ping = new PingRspParams();
                    Assert.Equal(-1, async.quadanex_Ping_ToDevice(ref ping));
                    // A command issued after the ping's reply came in, before its completion ran on
                    // this thread, is refused, and the ping's reply stays its own.
                    System.Threading.Thread.Sleep(500);
                    var vat = new GetVatRatesRspParams();
                    Assert.Equal(-4, async.quadanex_GetVatRates_ToDevice(ref vat));
                    // Pumping now runs the ping's completion, so its fiscal id and its status 1200
                    // appear, untouched by the refused command.
                    Assert.True(WaitFor(() => async.rtbDisplay.Text.Contains("FISCALID            : ST00000001")), async.rtbDisplay.Text);
                    Assert.Equal("1200", async.ReturnStatus);
                    async.quadanex_CloseComm();
                    Assert.Contains("Disconnected at", async.rtbDisplay.Text);

                    // A card payment answered as an info inquiry with an empty error number; the
                    // reply's document status 3 lets the payment go.
                    using (var odd = new FixedReplyDevice("msgREQ_InfoInquiry\tInternalErrNum=\tTranStatus=33"))
                    {
                        async.quadanex_OpenTcpIpAndGMP3Echo_ToDevice("", "127.0.0.1", odd.Port, ref echo);
                        // The first fixed reply, sent in answer to the echo, leaves the document
                        // state at 3, which the payment needs.
                        Assert.True(WaitFor(() => async.g_nDocumentStatus == 3));
                        // Cleared so that the wait below sees the payment's own result and not one
                        // left from the echo.
                        async.ReturnStatus = "";
                        var payment = new DoPaymentRspParams();
                        Assert.Equal(-1, async.quadanex_DoPayment_ToDevice(new DoPaymentReqParams { PaymentType = "02 - Credit Card", Amount = "100", CurrencyIndex = "", ExcRate = "", CurrencyFlag_value = "0" }, ref payment));
                        Assert.True(WaitFor(() => async.ReturnStatus != ""));
                        // The busy flag is back to 0 after the odd reply, so a following command
                        // would not be refused as busy.
                        Assert.Equal(0, async.g_nCmdProcessing);
                        async.quadanex_CloseComm();
                    }
                }
                catch (Exception ex)
                {
                    failure = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex);
                }
            });
            ui.SetApartmentState(System.Threading.ApartmentState.STA);
            ui.Start();
            ui.Join();
            marshal.SetValue(null, previous);
            failure?.Throw();
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Up to 50 rounds of DoEvents and 100 ms, about 5 seconds. DoEvents runs completions
            // posted to this thread's queue, and the condition is checked once more at the end so
            // a last-moment change still counts.
            for (int i = 0; i < 50 && !condition(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            return condition();
        }
    }
}
