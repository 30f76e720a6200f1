/*
 * Drives a fiscal device through the PCPOSOKC DLL. Each Send_ method checks its text inputs,
 * writes a request tag and fields into the shared TranPrms, and hands off to RunWorkAsync. In sync
 * mode RunWorkAsync sends the command under lockObj on the calling thread. In async mode it checks
 * the link and the report guard, then passes TranPrms to a BackgroundWorker: DoWork sends the
 * command, and the completed handler takes back the result, displays it, processes it, and may
 * chain a meal-app list request after a successful open document. State shared across calls is
 * TranPrms, the busy flag g_nCmdProcessing, g_nDocumentStatus (which decides which commands are
 * refused) and g_nIsGetMealApp. A command reaches the device only when DLL.isValidCommunicator
 * reports true, and local refusals come back as negative int codes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Text;
using System.Net.NetworkInformation;
using PCPOSOKC;

namespace BRIMEBEX
{
    public partial class BRIMEBEX
    {
        /// <summary>
        /// Created only when the instance is built in async mode; in sync mode RunWorkAsync returns
        /// through RunWorkSync before it would touch this field.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// RunWorkSync and DoWork both skip the send while this is nonzero, and set it to 1 just
        /// before SendCmdToDevice. The check is made before lockObj is taken, so the lock, not this
        /// flag, is what keeps two sends from overlapping.
        /// </summary>
        public int g_nCmdProcessing = 0; //0: None, 1:Do Command
        /// <summary>
        /// The completed handler chains the meal-app list request after an open document only while
        /// this is 0; both connect methods and Send_CloseComm reset it to 0.
        /// </summary>
        public int g_nIsGetMealApp = 0;
        public CancellationTokenSource g_tempCancleToken;
        public Thread g_tempThread;
        public CancellationTokenSource g_cancleToken;
        public Thread g_Thread;
        /// <summary>
        /// Indexed by the numeric value of MessageType in DisplayData, so the colour order must
        /// follow that enum's values; a value of 5 or more throws IndexOutOfRangeException.
        /// </summary>
        private Color[] MessageColor = { Color.Blue, Color.Green, Color.Black, Color.Orange, Color.Red };
        /// <summary>
        /// The Send_ methods read this to refuse commands before sending. Car park, item and
        /// payment requests are refused at 1 (-41) and at 5 (-45), item and payment requests also
        /// at 2 (-42), and a report print is allowed only at 1 or 5. The serial connect, TCP/IP
        /// connect and disconnect paths all set it to 5.
        /// </summary>
        public int g_nDocumentStatus = 1; //1:idle, 2:voided, 3:after closed, 4: after balance, 5: fiscalization, 6:meal card 7:car park, 8:PayMent
        private TransmissionType _transType;
        /// <summary>
        /// Every Send_ method points TranPrms.rtbTranResult at this box, and the chained meal-app
        /// request writes its separator into it, so it is the result target of every request built
        /// here.
        /// </summary>
        public RichTextBox rtbDisplay = new RichTextBox();
        /// <summary>
        /// Each Send_ method sets ReqTag and gives this carrier fresh reqMem and rspMem objects, so
        /// no field of the previous command is sent again; in async mode the completed handler
        /// takes the worker's result back into this field.
        /// </summary>
        public TranParams TranPrms = new TranParams { reqMem = new Members(), rspMem = new Members() };

        private string _protype;
        private string _fiyat;
        private string _miktar;
        private string _urunAdi;
        private string _departman;
        private string _odeme_tipi;
        public bool g_bAsync = true;
        public string ReturnStatus = "";

        /// <summary>
        /// With bAsync false no worker is created, and every command runs through RunWorkSync on
        /// the calling thread, which returns only after SendCmdToDevice and ProcessReturnValue have
        /// returned.
        /// </summary>
        public BRIMEBEX(bool bAsync)
        {
            g_bAsync = bAsync;
            if (g_bAsync)
            {
                this.backgroundWorker1 = new BackgroundWorker();
                this.backgroundWorker1.DoWork += new DoWorkEventHandler(DoWork);
                this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
                this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(ProgressChanged);
                this.backgroundWorker1.WorkerReportsProgress = true;
            }
        }
        /// <summary>
        /// Only keeps the six strings as given; no trimming, checks or conversion happen here.
        /// </summary>
        public void SetValues(string protype, string fiyat, string miktar, string urunAdi, string departman, string odeme_tipi)
        {
            this._protype = protype;
            this._fiyat = fiyat;
            this._miktar = miktar;
            this._urunAdi = urunAdi;
            this._departman = departman;
            this._odeme_tipi = odeme_tipi;

        }
        /// <summary>
        /// Writes a connection message into rtbDisplay in the colour of its type. It runs on the
        /// caller's thread, before any command of the connection is sent.
        /// </summary>
        [STAThread]
        public void DisplayData(MessageType type, String msg)
        {
            // Clearing the selected text drops any current selection, so the bold font and colour
            // set next become the formatting at the caret for the appended text.
            rtbDisplay.SelectedText = string.Empty;
            rtbDisplay.SelectionFont = new Font(rtbDisplay.SelectionFont, FontStyle.Bold);
            rtbDisplay.SelectionColor = MessageColor[(int)type];
            rtbDisplay.AppendText(msg);
            rtbDisplay.ScrollToCaret();
        }

        /// <summary>
        /// Starts the worker only when it is idle; a call while it is busy does nothing and gives
        /// no error or return value to show it.
        /// </summary>
        public void StartBackgroundWork()
        {
            if (this.backgroundWorker1.IsBusy != true)
                this.backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Returns -1 when the busy flag is already set (nothing is sent), -2 when the report guard
        /// refuses, -3 when the link is down, and otherwise whatever SendCmdToDevice returns, after
        /// ProcessReturnValue has seen the reply.
        /// </summary>
        private int RunWorkSync()
        {
            int ret = -1;

            if (g_nCmdProcessing == 0)
            {
                lock (lockObj)
                {
                    
                    // The link is checked inside the lock, so the check and the send below happen
                    // under the same lock.
                    if (DLL.isValidCommunicator() == true)
                    {
                        // Report guard: with ReqTag PrintReport and g_nDocumentStatus 3, the user
                        // is told to finish the open transaction and -2 is returned without
                        // sending; at status 1 or 5 the report goes through.
                        if (TranPrms.ReqTag == Tags.msgREQ_PrintReport && g_nDocumentStatus != 1 && g_nDocumentStatus != 5)
                        {
                            ret = -2;
                            MessageBox.Show("You have pending transactions, please complete the transaction first!");
                            return ret;
                        }
                        g_nCmdProcessing = 1;
                        // reqMem and rspMem are passed by ref, so the DLL may fill in or replace
                        // the response fields that ProcessReturnValue then reads.
                        ret = DLL.SendCmdToDevice(TranPrms.ReqTag, ref TranPrms.reqMem, ref TranPrms.rspMem);

                        ProcessReturnValue(TranPrms);
                        g_nCmdProcessing = 0;
                    }
                    else
                    {
                        ret =  -3;
                        MessageBox.Show("The communication is disconnected. Please reconnect the serial port or TCP/IP.");
                        return ret;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns -4 when the worker is still busy, and -2 or -3 from the same guards as the sync
        /// path. When the worker is started it still returns -1, so the device's own result shows
        /// up only in the completed handler. Example: an echo on an open, idle link starts the
        /// worker and returns -1.
        /// </summary>
        private int RunWorkAsync()
        {
            int ret = -1;
            if (g_bAsync == false)
            {
                return RunWorkSync();
            }
            if (this.backgroundWorker1.IsBusy == true)
            {
                ret = -4;
                return ret;
            }
            // The link and report checks run only for a ReqTag whose numeric value is 1 or more; a
            // lower tag goes straight to the worker, where DoWork still checks the link before
            // sending.
            if ((int)TranPrms.ReqTag >= 1)
            {
                if (DLL.isValidCommunicator() == true)
                {
                    if (TranPrms.ReqTag == Tags.msgREQ_PrintReport && g_nDocumentStatus != 1 && g_nDocumentStatus != 5)
                    {
                        ret = -2;
                        MessageBox.Show("You have pending transactions, please complete the transaction first!");
                        return ret;
                    }
                    // Sets the font of the request's result box on the calling thread before the
                    // worker starts; rtbTranResult must already be set, which each Send_ method
                    // here does before calling in.
                    TranPrms.rtbTranResult.Font = new System.Drawing.Font("Courier New", 9, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    ret = -3;
                    MessageBox.Show("The communication is disconnected. Please reconnect the serial port or TCP/IP.");
                    return ret;
                }
            }

            // The IsBusy check above keeps RunWorkerAsync from being called on a running worker,
            // which would throw InvalidOperationException.
            this.backgroundWorker1.RunWorkerAsync(TranPrms);
            return ret;
        }

        /// <summary>
        /// Runs on the worker thread. It sets the in-progress flag but never clears it; the
        /// completed handler does that. A command is dropped silently if another is still running
        /// or the link is down. It sends the command handed to the worker, not TranPrms, which a
        /// command refused meanwhile (-4) has already replaced, and hands it on to the completed
        /// handler.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            TranParams sentPrms = (TranParams)e.Argument;
            if (g_nCmdProcessing == 0)
            {
                lock (lockObj)
                {
                    if (DLL.isValidCommunicator() == true)
                    {
                        g_nCmdProcessing = 1;
                        DLL.SendCmdToDevice(sentPrms.ReqTag, ref sentPrms.reqMem, ref sentPrms.rspMem);
                    }
                }
            }
            // The result is set whether or not a command was sent, so the completed handler still
            // displays and processes the request when DoWork skipped it.
            e.Result = sentPrms;
        }

        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// BackgroundWorker raises this on the synchronization context it was started from, so when
        /// it is started from a WinForms UI thread the display and ProcessReturnValue run on that
        /// thread. e.Result is read only when there is no error, because reading it after DoWork
        /// threw raises an exception; in that case TranPrms stays as it was and is still displayed
        /// and processed.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
                TranPrms = (TranParams)e.Result;
            DisplayAllTagMembers(TranPrms);

            ProcessReturnValue(TranPrms);

            // Follow-up check for a payment whose reply came back tagged as an info inquiry: it
            // applies only when PaymentType parses to 2 and the process type is none of "30", "50"
            // or "80". Convert.ToInt32 throws if PaymentType is not numeric; an empty error number
            // reads as 0.
            if (TranPrms.ReqTag == Tags.msgREQ_DoPayment && TranPrms.rspMem.ResponsedTag == Tags.msgREQ_InfoInquiry && Convert.ToInt32(TranPrms.reqMem.PaymentType) == 2
                && (TranPrms.reqMem.ProcessType != "30")
                && (TranPrms.reqMem.ProcessType != "50")
                && (TranPrms.reqMem.ProcessType != "80")
                )
            {
                int.TryParse(TranPrms.rspMem.InternalErrNum, out int tmpInternalErrorNum);

            }
            if (TranPrms.ReqTag == Tags.msgRSP_InfoInquiry)
            {
                uint tmpRspTimeout = Convert.ToUInt32(TranPrms.reqMem.InternalErrNum);
            }

            // Example: an InternalErrNum of "0" or "000" converts to 0 and chains the request; ""
            // or null skips the chain; "12" skips it; and a non-numeric value makes
            // Convert.ToInt32 throw here.
            if (TranPrms.ReqTag == Tags.msgREQ_OpenDocument && TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "" && Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0 && g_nIsGetMealApp == 0)//open document
            {
                // The open-document request is overwritten in place, so ProcessReturnValue above
                // is the last code to see it.
                TranPrms.ReqTag = Tags.msgREQ_GetMealAppList;
                TranPrms.reqMem = new Members();
                TranPrms.rspMem = new Members();
                TranPrms.rtbTranResult = rtbDisplay;
                // The dashed line separates the chained request's output from the open document's
                // output in the same box.
                TranPrms.rtbTranResult.AppendText("-------------------------------------- \n");
                // Inside the completed handler the worker no longer counts as busy, so the chained
                // request starts; the open document's busy flag is cleared first, or the worker
                // would skip the send.
                g_nCmdProcessing = 0;
                RunWorkAsync();
            }

            g_nCmdProcessing = 0;
            backgroundWorker1.Dispose();
        }

        /// <summary>
        /// Connects over a serial port and queues an echo. DLL logging is switched on first.
        /// g_nDocumentStatus becomes 5 and g_nIsGetMealApp becomes 0 before the port is opened, so
        /// they take these values even when opening fails.
        /// </summary>
        private int Send_OpenSerialPortAndGMP3Echo_ToDevice(string strPort, string strIp, string strServerPort)
        {
            int ret = -1;
            g_nDocumentStatus = 5;
            g_nIsGetMealApp = 0;


            DLL.SetLogStatus(true, "");
            String dateStr = DateTime.Now.ToShortDateString();
            CommMedia mediaArg = new CommMedia();
            mediaArg.strSerialPort = strPort;
            mediaArg.strServerAddr = strIp;
            // The server port plays no part in an RS232 link; an empty or non-numeric one is 0.
            int.TryParse(strServerPort, out mediaArg.iServerPort);

            // Any nonzero return from OpenComm counts as failure; the DLL's own code is replaced
            // by -3 before it is shown and returned.
            ret = DLL.OpenComm(COMMTYPE.RS232, mediaArg, 60);
            if (ret != 0)
            {
                ret = -3;
                DisplayData(MessageType.Error, "Port Open Error Return Code : " + ret.ToString() + "\n");
                return ret;
            }

            DisplayData(MessageType.Normal, strPort + " Port Opened at " + DateTime.Now + " Return Code : " + ret.ToString() + "\n");

            TranPrms.ReqTag = Tags.msgREQ_GMP3Echo;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            // Waits 100 ms on the calling thread between opening the port and queuing the echo.
            Thread.Sleep(100);
            // In async mode the echo gives -1 when the worker starts and -4 when it is busy; the
            // reply itself arrives in the completed handler.
            ret = RunWorkAsync();
            return ret;
        }
        /// <summary>
        /// Disconnect
        /// </summary>
        /// <returns></returns>
        private int Send_CloseComm()
        {
            // Always returns 0, whatever the close did; the status goes back to 5 and the meal-app
            // flag to 0, as on connect.
            int ret = 0;
            DLL.CloseComm();
            g_nDocumentStatus = 5;
            g_nIsGetMealApp = 0;
            DisplayData(MessageType.Normal, "Disconnected at " + DateTime.Now + "\n");
            return ret;
        }

        /// <summary>
        /// Connect Tcpip
        /// </summary>
        /// <param name="strPort"></param>
        /// <param name="strIp"></param>
        /// <param name="strServerPort"></param>
        /// <returns></returns>
        private int Send_OpenTcpIpAndGMP3Echo_ToDevice(string strPort, string strIp, string strServerPort)
        {
            // Connects over TCP/IP and queues an echo, with the same status and meal-app resets as
            // the serial path; any existing link is closed before the new one is opened.
            int ret = -1;
            g_nDocumentStatus = 5;
            g_nIsGetMealApp = 0;



            CommMedia mediaArg = new CommMedia();
            mediaArg.strSerialPort = "";
            mediaArg.strServerAddr = strIp;
            // Unlike the serial path, the server port is parsed with Convert.ToInt32, so an empty
            // or non-numeric port throws FormatException here, before any link is closed or
            // opened.
            mediaArg.iServerPort = Convert.ToInt32(strServerPort);
            try
            {
                DLL.CloseComm();
                ret = DLL.OpenComm(COMMTYPE.TCPIP, mediaArg, 60);
            }
            catch (Exception)
            {

            }

            // An exception from CloseComm or OpenComm is swallowed above and leaves ret at -1, so
            // it lands here and is reported as -3 like any nonzero open result.
            if (ret != 0)
            {
                ret = -3;
                DisplayData(MessageType.Error, "Unable To Connected Remote Server Return Code : " + ret.ToString() + "\n");
                return ret;
            }
            DisplayData(MessageType.Normal, "Connected To Remote Server at " + DateTime.Now + "\n");
            TranPrms.ReqTag = Tags.msgREQ_GMP3Echo;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            ret = RunWorkAsync();
            return ret;
        }
        /// <summary>
        /// GMP3ECHO
        /// </summary>
        /// <returns></returns>
        private int Send_GMP3Echo_ToDevice()
        {
            // Needs no request fields and no document status; only the tag and fresh members go
            // out.
            TranPrms.ReqTag = Tags.msgREQ_GMP3Echo;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            return RunWorkAsync(); ;
        }
        /// <summary>
        /// Gmp3Pair
        /// </summary>
        /// <returns></returns>
        private int Send_GMP3Pair_ToDevice()
        {
            //[Support]open log
            DLL.SetLogStatus(true, "");
            TranPrms.ReqTag = Tags.msgREQ_GMP3Pair;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }

        private int Send_Ping_ToDevice()
        {
            // Ping carries no request fields and is not checked against the document status.
            TranPrms.ReqTag = Tags.msgREQ_Ping;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }
        /// <summary>
        /// 1. Login Button
        /// </summary>
        /// <param name="CashierId"></param>
        /// <param name="CashierPwd"></param>
        /// <returns></returns>
        private int Send_CashierLogin_ToDevice(string CashierId, string CashierPwd)
        {
            // Only the password is checked; an empty CashierId is sent as it is. The check runs
            // before TranPrms is touched, so a refused login leaves the previous request in place.
            if (CashierPwd.Length == 0)
            {
                int ret = -10;
                MessageBox.Show("The request field cannot be empty!");
                return ret;
            }
            TranPrms.ReqTag = Tags.msgREQ_CashierLogin;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            TranPrms.reqMem.CashierId = CashierId;
            TranPrms.reqMem.CashierPwd = CashierPwd;
            return RunWorkAsync();
        }

        /// <summary>
        /// 2. Header set Button
        /// </summary>
        /// <param name="strHeaderText"></param>
        /// <returns></returns>
        private int Send_SetHeader_ToDevice(string strHeaderText)
        {
            TranPrms.ReqTag = Tags.msgREQ_SetHeader;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            // An empty header skips both the encoding and the length check, so the request goes
            // out with HeaderText unset.
            if (strHeaderText.Length > 0)
            {
                byte[] byteArrayMessage = new UTF8Encoding().GetBytes(strHeaderText);
                TranPrms.reqMem.HeaderText = Utils.ByteArrayToHexString(byteArrayMessage, byteArrayMessage.Length);
                // The limit applies to the hex form, not to the typed text. On refusal TranPrms
                // already holds the SetHeader tag and the rejected HeaderText, but nothing is
                // sent.
                if (TranPrms.reqMem.HeaderText.Length > 351)
                {
                    int ret = -10;
                    MessageBox.Show("The total length of the header text exceeds the limit.");
                    return ret;
                }
            }
            return RunWorkAsync();
        }
        /// <summary>
        ///3. Car Park Button
        /// </summary>
        /// <param name="Amount"></param>
        /// <param name="PaymentType"></param>
        /// <param name="PlateNO"></param>
        /// <returns></returns>
        private int Send_CarPark_ToDevice(string Amount, string PaymentType, string PlateNO)
        {
            // The status checks run before the field checks and before TranPrms changes, so a
            // refusal leaves the previous request intact. Status 1 gives -41 and status 5 gives
            // -45; other statuses, including 2, 7 and 8, pass.
            if (g_nDocumentStatus == 1)
            {
                int ret = -41;
                MessageBox.Show("Please open the financial document first!");
                return ret;
            }
            if (g_nDocumentStatus == 5)
            {
                int ret = -45;
                MessageBox.Show("Please check the document status first!");
                return ret;
            }

            if (Amount.Length == 0 || PaymentType.Length == 0 || PlateNO.Length == 0)
            {
                int ret = -10;
                MessageBox.Show("The request field cannot be empty!");
                return ret;
            }
            TranPrms.ReqTag = Tags.msgREQ_CarPark;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            TranPrms.reqMem.Amount = Amount;
            // Only the first two characters are sent: an input such as "03 Cash" gives "03", and a
            // one-character input throws ArgumentOutOfRangeException.
            TranPrms.reqMem.PaymentType = PaymentType.Substring(0, 2);
            TranPrms.reqMem.PlateNO = PlateNO;

            return RunWorkAsync();
        }

        /// <summary>
        ///4. Do Trans Button
        /// </summary>
        /// <param name="Amount"></param>
        /// <param name="ProcessType"></param>
        /// <param name="DepartmentId"></param>
        /// <param name="PLUID"></param>
        /// <param name="NonTaxId"></param>
        /// <param name="Quantity"></param>
        /// <param name="UnitPrice"></param>
        /// <param name="Barcode"></param>
        /// <param name="Rate"></param>
        /// <param name="ItemName"></param>
        /// <param name="TranId"></param>
        /// <param name="CollectionId"></param>
        /// <param name="FreeText_Format"></param>
        /// <param name="FreeText_Duzen"></param>
        /// <param name="FreeText_Msg"></param>
        /// <returns></returns>
        private int Send_DoTran_ToDevice(string Amount, string ProcessType, string DepartmentId, string PLUID, string NonTaxId, string Quantity, string UnitPrice, string Barcode, string Rate, string ItemName, string TranId, string CollectionId, string FreeText_Format, string FreeText_Duzen, string FreeText_Msg)
        {
            // The tag and fresh members are set before any check, so after a refusal TranPrms
            // holds the DoTran tag with only the fields filled in so far.
            TranPrms.ReqTag = Tags.msgREQ_DoTran;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            // Status checks run in this order: 1 gives -41, 5 gives -45, 8 gives -48 and 7 gives
            // -47. Status 2 is checked only after the process type is taken, and gives -42.
            if (g_nDocumentStatus == 1)
            {
                int ret = -41;
                MessageBox.Show("Please open the financial document first!");
                return ret;
            }
            if (g_nDocumentStatus == 5)
            {
                int ret = -45;
                MessageBox.Show("Please check the document status first!");
                return ret;
            }
            if (g_nDocumentStatus == 8)
            {
                int ret = -48;
                MessageBox.Show("Now In Paying");
                return ret;
            }
            if (g_nDocumentStatus == 7)
            {
                int ret = -47;
                MessageBox.Show("Now In Car Park Document");
                return ret;
            }

            if (ProcessType.Length > 0)
                TranPrms.reqMem.ProcessType = ProcessType.Substring(0, 2);

            if (g_nDocumentStatus == 2)
            {
                int ret = -42;
                MessageBox.Show("All items have voided.");
                return ret;
            }
            // For a PLU sale (A3), "--" in DepartmentId counts as no department, so with no PLU ID
            // and no barcode the request is refused with -10.
            if ((TranPrms.reqMem.ProcessType == "A3") && (DepartmentId == "--") && (PLUID.Length == 0) && (Barcode.Length == 0))
            {
                int ret = -10;
                MessageBox.Show("At least 1 of the Department ID, PLU ID or Barcode fields must be filled in the PLU Sale process!");
                return ret;
            }
            // "--" is sent as an empty department; any other non-empty value is cut to its first
            // two characters.
            if (DepartmentId == "--")
            {
                TranPrms.reqMem.DepartmentId = "";
            }
            else if (DepartmentId.Length > 0)
                TranPrms.reqMem.DepartmentId = DepartmentId.Substring(0, 2);

            // PLU IDs are left-padded to four digits, so "7" becomes "0007"; longer IDs pass
            // through unchanged.
            if (PLUID.Length > 0)
                TranPrms.reqMem.PLUID = PLUID.PadLeft(4, '0');

            // An AB request must carry a NonTaxId, which is then padded to four digits like the
            // PLU ID.
            if (TranPrms.reqMem.ProcessType == "AB" && NonTaxId.Length == 0)
            {
                int ret = -11;
                MessageBox.Show("In the non-tax transaction, the NON TAX ID must be filled!");
                return ret;
            }
            if (NonTaxId.Length > 0)
                TranPrms.reqMem.NonTaxId = NonTaxId.PadLeft(4, '0');


            if (CollectionId.Length > 0)
                TranPrms.reqMem.CollectionId = CollectionId.Substring(0, 2);

            // A4 needs an amount (-12), and A5 or A6 need a rate (-13); they are checked in that
            // order.
            if (TranPrms.reqMem.ProcessType == "A4" && Amount.Length == 0)
            {
                int ret = -12;
                MessageBox.Show("In the amount discount transaction, the amount must be filled!");
                return ret;
            }

            if ((TranPrms.reqMem.ProcessType == "A5" || TranPrms.reqMem.ProcessType == "A6") && Rate.Length == 0)
            {
                int ret = -13;
                MessageBox.Show("In the discount and increase transaction, the increase rate must be filled!");
                return ret;
            }

            if ((TranPrms.reqMem.ProcessType == "A4" || TranPrms.reqMem.ProcessType == "A5" || TranPrms.reqMem.ProcessType == "A6") && Amount.Length == 0 && Rate.Length == 0)
            {
                int ret = -14;
                MessageBox.Show("At least 1 of the discount rate and amount fields must be filled in the rebate process!");
                return ret;
            }
            if (TranPrms.reqMem.ProcessType == "A5" || TranPrms.reqMem.ProcessType == "A6")
            {
                // The rate is parsed as a whole number and compared with
                // DATA_LEN.MAX_DISCOUNT_RATE; a non-numeric rate throws FormatException here.
                if (Convert.ToInt32(Rate) > (int)DATA_LEN.MAX_DISCOUNT_RATE)
                {
                    int ret = -15;
                    MessageBox.Show("MAK. DISCOUNT RATE SHOULD BE LESS THAN 100% (010000)!");
                    return ret;
                }
            }

            if (Amount.Length > 0)
                TranPrms.reqMem.Amount = Amount;

            // The rate is padded to six digits and the quantity to eight: a rate of "5" becomes
            // "000005", and a quantity of "2" becomes "00000002".
            if (Rate.Length > 0)
                TranPrms.reqMem.Rate = Rate.PadLeft(6, '0');

            if (Quantity.Length > 0)
                TranPrms.reqMem.Quantity = Quantity.PadLeft(8, '0');


            // Any barcode given must be exactly 13 characters; shorter or longer ones are refused
            // with -16 and nothing is sent.
            if (Barcode.Length > 0)
            {
                //[Support]Check Barcode length
                if (Barcode.Length != 13)
                {
                    int ret = -16;
                    MessageBox.Show("Barcode length does not equal 13. Please input again.");
                    return ret;
                }
                TranPrms.reqMem.Barcode = Barcode;
            }

            // The unit price is sent only for A2, A3 and AB, left-padded to FIELD_WIDTH.AMOUNT;
            // for other types it is dropped.
            if (TranPrms.reqMem.ProcessType == "A2" || TranPrms.reqMem.ProcessType == "A3" || TranPrms.reqMem.ProcessType == "AB")
            {
                if (UnitPrice.Length > 0)
                    TranPrms.reqMem.UnitPrice = UnitPrice.PadLeft((int)FIELD_WIDTH.AMOUNT, '0');
            }
            // A cancellation (A9) needs a TranId. For every type, a given TranId is padded to two
            // digits, so "5" becomes "05".
            if (TranPrms.reqMem.ProcessType == "A9")
            {
                if (TranId.Length == 0)
                {
                    int ret = -17;
                    MessageBox.Show("TranId cannot be empty in cancellation");
                    return ret;
                }
                TranPrms.reqMem.TranId = TranId.PadLeft(2, '0');
            }
            if (TranId.Length > 0)
                TranPrms.reqMem.TranId = TranId.PadLeft(2, '0');


            // Item names travel as the hex of their UTF-8 bytes, so letters outside ASCII take
            // more than one byte each.
            if (ItemName.Length > 0)
            {
                byte[] byteArrayMessage = new UTF8Encoding().GetBytes(ItemName);
                TranPrms.reqMem.ItemName = Utils.ByteArrayToHexString(byteArrayMessage, byteArrayMessage.Length);
            }

            // Free text is built only for A1; the format and layout inputs need at least two
            // characters each, or Substring throws.
            if (TranPrms.reqMem.ProcessType == "A1")
            {
                // The free-text field is laid out as a two-character format code, a two-character
                // layout code, a two-digit hex length, and then the UTF-8 hex of the message. The
                // length counts the UTF-8 bytes, so "Hi" gives "02" and "Çay" gives "04". Messages
                // over 255 bytes produce three hex digits.
                TranPrms.reqMem.FreeText = FreeText_Format.Substring(0, 2)
                    + FreeText_Duzen.Substring(0, 2)
                    + string.Format("{0:x2}", Encoding.UTF8.GetByteCount(FreeText_Msg));
                if (FreeText_Msg.Length > 0)
                {
                    byte[] byteArrayMessage = new UTF8Encoding().GetBytes(FreeText_Msg);
                    TranPrms.reqMem.FreeText = TranPrms.reqMem.FreeText + Utils.ByteArrayToHexString(byteArrayMessage, byteArrayMessage.Length);
                }
            }

            return RunWorkAsync();
        }

        /// <summary>
        ///5. Make Pay Button
        /// </summary>
        /// <param name="PaymentType"></param>
        /// <param name="Amount"></param>
        /// <param name="CurrencyIndex"></param>
        /// <param name="ExcRate"></param>
        /// <param name="CurrencyFlag_value"></param>
        /// <returns></returns>
        private int Send_DoPayment_ToDevice(
           string PaymentType,
           string Amount,
           string CurrencyIndex,
           string ExcRate,
           string CurrencyFlag_value)
        {
            // As in DoTran, the tag and fresh members are set before the checks, so a refused
            // payment still leaves them in TranPrms.
            TranPrms.ReqTag = Tags.msgREQ_DoPayment;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            int TmpPaymentType = 0;
            if (g_nDocumentStatus == 1)
            {
                int ret = -41;
                MessageBox.Show("Please open the financial document first!");
                return ret;
            }
            if (g_nDocumentStatus == 5)
            {
                int ret = -45;
                MessageBox.Show("Please check the document status first!");
                return ret;
            }
            if (g_nDocumentStatus == 2)
            {
                int ret = -42;
                MessageBox.Show("All items have voided.");
                return ret;
            }
            TranPrms.reqMem.PaymentType = PaymentType.Substring(0, 2);
            // The two-character prefix is parsed as a number, which throws FormatException if it
            // is not digits. Example: during a payment (status 8), type "02" passes and "05" gets
            // -48; in a meal card document (status 6), only types 08 and above pass and lower ones
            // get -46.
            TmpPaymentType = Convert.ToInt32(PaymentType.Substring(0, 2));
            if (g_nDocumentStatus == 8 && TmpPaymentType > 2)
            {
                int ret = -48;
                MessageBox.Show("Now In Paying");
                return ret;
            }
            if (g_nDocumentStatus == 6 && TmpPaymentType <= 7)
            {
                int ret = -46;
                MessageBox.Show("Now in Meal Card Document,please select meal card app payment type");
                return ret;
            }
            if (g_nDocumentStatus == 7)
            {
                int ret = -47;
                MessageBox.Show("Now In Car Park Document");
                return ret;
            }
            // The exchange rate is padded to ten digits. It is stored before the amount check, so
            // an empty amount still returns -10 with the rate already set.
            if (ExcRate.Length > 0)
                TranPrms.reqMem.ExcRate = ExcRate.PadLeft(10, '0');

            if (Amount.Length == 0)
            {
                int ret = -10;
                MessageBox.Show("Amount field is empty impassable");
                return ret;
            }
            // Only "0" and "1" map to a flag, sent as "00" and "01"; any other value, and null,
            // leaves CurrencyFlag unset.
            if (CurrencyFlag_value != null)
            {
                switch (CurrencyFlag_value)
                {
                    case "0":
                        TranPrms.reqMem.CurrencyFlag = "00";
                        break;
                    case "1":
                        TranPrms.reqMem.CurrencyFlag = "01";
                        break;
                }
            }

            // The currency index is cut to its first two characters; a one-character index throws.
            if (CurrencyIndex.Length > 0)
                TranPrms.reqMem.CurrencyIndex = CurrencyIndex.Substring(0, 2);

            TranPrms.reqMem.Amount = Amount;
            return RunWorkAsync();
        }

        /// <summary>
        ///6. Day Time List 
        /// </summary>
        /// <returns></returns>
        private int Send_GetDailyTotals_ToDevice()
        {
            // Needs no request fields and no document status.
            TranPrms.ReqTag = Tags.msgREQ_GetDailyTotals;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }

        /// <summary>
        ///7. Free Print
        /// </summary>
        /// <param name="FreeText_Format"></param>
        /// <param name="FreeText_Duzen"></param>
        /// <param name="FreeText_Msg"></param>
        /// <returns></returns>
        private int Send_FreePrint_ToDevice(string FreeText_Format, string FreeText_Duzen, string FreeText_Msg)
        {
            TranPrms.ReqTag = Tags.msgREQ_FreePrint;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            // Built the same way as the A1 free text in Send_DoTran_ToDevice, but without any
            // document-status check.
            TranPrms.reqMem.FreeText = FreeText_Format.Substring(0, 2)
                + FreeText_Duzen.Substring(0, 2)
                + string.Format("{0:x2}", Encoding.UTF8.GetByteCount(FreeText_Msg));
            if (FreeText_Msg.Length > 0)
            {
                byte[] byteArrayMessage = new UTF8Encoding().GetBytes(FreeText_Msg);
                TranPrms.reqMem.FreeText = TranPrms.reqMem.FreeText + Utils.ByteArrayToHexString(byteArrayMessage, byteArrayMessage.Length);
            }

            return RunWorkAsync();
        }

        /// <summary>
        /// 8.Exchange Button
        /// </summary>
        /// <returns></returns>
        private int Send_GetExchange_ToDevice()
        {
            TranPrms.ReqTag = Tags.msgREQ_GetExchange;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }

        /// <summary>
        /// 9. VAT Button
        /// </summary>
        /// <returns></returns>
        private int Send_GetVatRates_ToDevice()
        {
            TranPrms.ReqTag = Tags.msgREQ_GetVatRates;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }

        /// <summary>
        /// 12. Receipt Button
        /// </summary>
        /// <param name="ZNum"></param>
        /// <param name="ReceiptNum"></param>
        /// <returns></returns>
        private int Send_ReceiptInq_ToDevice(string ZNum, string ReceiptNum)
        {
            // Both numbers are required and are checked before TranPrms changes. They are then
            // zero-padded to FIELD_WIDTH.Z and FIELD_WIDTH.R, so a short number such as "3" gains
            // leading zeros.
            if (ZNum.Length == 0 || ReceiptNum.Length == 0)
            {
                int ret = -10;
                MessageBox.Show("The request field cannot be empty!");
                return ret;
            }

            TranPrms.ReqTag = Tags.msgREQ_ReceiptInq;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            TranPrms.reqMem.ZNum = ZNum.PadLeft((int)FIELD_WIDTH.Z, '0');
            TranPrms.reqMem.ReceiptNum = ReceiptNum.PadLeft((int)FIELD_WIDTH.R, '0');
            return RunWorkAsync();
        }

        /// <summary>
        /// 13. Power OFF
        /// </summary>
        /// <returns></returns>
        private int Send_PowerOFF_ToDevice()
        {
            // Sent with no fields and no status check, like the other plain requests.
            TranPrms.ReqTag = Tags.msgREQ_PowerOFF;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }

        /// <summary>
        /// 14. PLU Register Button
        /// </summary>
        /// <param name="Amount"></param>
        /// <param name="PLUNo"></param>
        /// <param name="Barcode"></param>
        /// <param name="ItemName"></param>
        /// <param name="GroupNo"></param>
        /// <param name="StockControl"></param>
        /// <param name="StockPiece"></param>
        /// <param name="PrintPLUSlip"></param>
        /// <returns></returns>
        private int Send_SetPLU_ToDevice(string Amount, string PLUNo, string Barcode, string ItemName,
            string GroupNo, string StockControl, string StockPiece, string PrintPLUSlip)
        {
            // rtbTranResult is set only after every check has passed, near the end; until then it
            // keeps the box of the previous request.
            TranPrms.ReqTag = Tags.msgREQ_SetPLU;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();

            if (PLUNo.Length == 0)
            {
                int ret = -10;
                MessageBox.Show("PLU NO is empty!");
                return ret;
            }
            TranPrms.reqMem.PLUNo = PLUNo.PadLeft((int)FIELD_WIDTH.PLU, '0');

            // The padded PLU number is parsed back to a number for the range check, so a
            // non-numeric one throws FormatException; a number above DATA_LEN.MAX_PLU_NUM is
            // refused with -11.
            if (Convert.ToInt32(TranPrms.reqMem.PLUNo) > (int)DATA_LEN.MAX_PLU_NUM)
            {
                int ret = -11;
                MessageBox.Show("PLU No can be greater than 100,000!");
                return ret;
            }

            // Unlike DoTran, a barcode is mandatory here (-12), and it must be exactly 13
            // characters (-13).
            if (Barcode.Length == 0)
            {
                int ret = -12;
                MessageBox.Show("Barcode No blank!");
                return ret;
            }

            if (Barcode.Length > 0)
            {
                //[Support]Check Barcode length
                if (Barcode.Length != 13)
                {
                    int ret = -13;
                    MessageBox.Show("Barcode length does not equal 13. Please input again.");
                    return ret;
                }
                TranPrms.reqMem.Barcode = Barcode;
            }

            // Refusal codes follow the field order: amount -14, item name -15, group -16.
            if (Amount.Length == 0)
            {
                int ret = -14;
                MessageBox.Show("The amount field cannot be empty");
                return ret;
            }
            TranPrms.reqMem.Amount = Amount;
            if (ItemName.Length == 0)
            {
                int ret = -15;
                MessageBox.Show("Item name cannot be passed blank!");
                return ret;
            }
            if (ItemName.Length > 0)
            {
                byte[] byteArrayMessage = new UTF8Encoding().GetBytes(ItemName);
                TranPrms.reqMem.ItemName = Utils.ByteArrayToHexString(byteArrayMessage, byteArrayMessage.Length);
            }
            if (GroupNo.Length == 0)
            {
                int ret = -16;
                MessageBox.Show("Group No cannot be passed blank!");
                return ret;
            }
            TranPrms.reqMem.GroupNo = GroupNo.PadLeft(6, '0');
            // Only the first character of StockControl is used, and an empty value throws. A value
            // of "1" requires a stock piece count, padded to twelve digits; a missing count reuses
            // code -16. Any other value sends twelve zeros.
            TranPrms.reqMem.StockControl = StockControl.Substring(0, 1);
            if (TranPrms.reqMem.StockControl == "1")
            {
                if (StockPiece.Length == 0)
                {
                    int ret = -16;
                    MessageBox.Show("Stock piece cannot be passed blank!");
                    return ret;
                }
                TranPrms.reqMem.StockPiece = StockPiece.PadLeft(12, '0');
            }
            else
            {
                TranPrms.reqMem.StockPiece = "000000000000";
            }

            TranPrms.rtbTranResult = rtbDisplay;
            // PrintPLUSlip is sent as given, without padding or checks.
            TranPrms.reqMem.PrintPLUSlip = PrintPLUSlip;
            return RunWorkAsync();
        }

        /// <summary>
        /// 15. PLU List Button
        /// </summary>
        /// <param name="StartPLUNo"></param>
        /// <param name="EndPLUNo"></param>
        /// <returns></returns>
        private int Send_GetPLUList_ToDevice(string StartPLUNo, string EndPLUNo)
        {
            // Returns -1 without sending when either bound is empty, -10 when either padded bound
            // is above DATA_LEN.MAX_PLU_NUM, and otherwise the RunWorkAsync result.
            int ret = -1;
            TranPrms.ReqTag = Tags.msgREQ_GetPLUList;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            TranPrms.reqMem.PLUFlag = "0";

            if (StartPLUNo.Length > 0 && EndPLUNo.Length > 0)
            {
                // Both bounds are padded to FIELD_WIDTH.PLU and parsed back for the range check,
                // so a non-numeric bound throws FormatException.
                TranPrms.reqMem.StartPLUNo = StartPLUNo.PadLeft((int)FIELD_WIDTH.PLU, '0');
                TranPrms.reqMem.EndPLUNo = EndPLUNo.PadLeft((int)FIELD_WIDTH.PLU, '0');
                if (Convert.ToInt32(TranPrms.reqMem.StartPLUNo) > (int)DATA_LEN.MAX_PLU_NUM || Convert.ToInt32(TranPrms.reqMem.EndPLUNo) > (int)DATA_LEN.MAX_PLU_NUM)
                {
                    ret = -10;
                    MessageBox.Show("PLU No can be greater than 100,000!");
                    return ret;
                }
                ret = RunWorkAsync();
            }
            else
            {
                MessageBox.Show("The request field cannot be empty!");
            }
            return ret;
        }

        /// <summary>
        /// 16. Department register Button
        /// </summary>
        /// <param name="Amount"></param>
        /// <param name="DepartmentId"></param>
        /// <param name="VatGroup"></param>
        /// <param name="ItemName"></param>
        /// <param name="DepLimitAmount"></param>
        /// <returns></returns>
        private int Send_SetDepList_ToDevice(string Amount, string DepartmentId, string VatGroup, string ItemName, string DepLimitAmount)
        {
            TranPrms.ReqTag = Tags.msgREQ_SetDepList;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            // DepartmentId and VatGroup are copied as given, with no padding or emptiness check,
            // unlike the name, amount and limit below.
            TranPrms.reqMem.DepartmentId = DepartmentId;
            TranPrms.reqMem.VatGroup = VatGroup;

            // Refusal codes are: empty name -10, empty amount -11, empty limit -12. Each refusal
            // leaves TranPrms partly filled but unsent.
            if (ItemName.Length == 0)
            {
                int ret = -10;
                MessageBox.Show("Department name field cannot be passed blank");
                return ret;
            }
            if (ItemName.Length > 0)
            {
                byte[] byteArrayMessage = new UTF8Encoding().GetBytes(ItemName);
                TranPrms.reqMem.ItemName = Utils.ByteArrayToHexString(byteArrayMessage, byteArrayMessage.Length);
            }

            if (Amount.Length == 0)
            {
                int ret = -11;
                MessageBox.Show("The amount field cannot be empty");
                return ret;
            }
            TranPrms.reqMem.Amount = Amount;

            if (DepLimitAmount.Length == 0)
            {
                int ret = -12;
                MessageBox.Show("The limited amount field cannot be empty");
                return ret;
            }
            TranPrms.reqMem.DepLimitAmount = DepLimitAmount;
            return RunWorkAsync();
        }

        /// <summary>
        /// 17. Department List Button
        /// </summary>
        /// <returns></returns>
        private int Send_GetDepList_ToDevice()
        {
            // Needs no request fields and no document status.
            TranPrms.ReqTag = Tags.msgREQ_GetDepList;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }
    }
}
