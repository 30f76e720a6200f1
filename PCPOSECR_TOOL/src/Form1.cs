/*
 * Declares part of the Form1 window class: control fields for its tabs, menus and batch lists, and
 * a small HTTP server that listens only on the loopback name and address. StartAPIServer creates
 * an HttpListener, starts it, raises the isServerRunning flag and hands request handling to
 * HandleHttpRequests on a background thread. It then reports success or failure in rtbDisplay.
 * StopAPIServer undoes this in reverse order: it lowers the flag, stops and closes the listener,
 * waits briefly for the worker thread and then forces it down. The listener, the worker thread and
 * the flag are shared by the two methods, so StopAPIServer acts only on whatever the most recent
 * StartAPIServer call stored.
 */
using System;
using System.Management;
using System.Windows.Forms;
using BRIMEBEX;

namespace PCPOSECR_TOOL
{
    #region FORM CLASS
    public partial class Form1 : Form
    {
        /// <summary>
        /// Public array that stays null until something assigns it, so code that indexes or
        /// enumerates it must handle null.
        /// </summary>
        public string[] ConfigCurrencies;
        
        #region SHARED FUNCTIONS

        #region Enum for Serial Port and Ip Transmission Control
        /// <summary>
        /// Holds the selected transport as a TransmissionType value; as an enum field it starts at
        /// the enum's zero value until it is assigned.
        /// </summary>
        private TransmissionType _transType;
        #endregion

        #region For Http Server to control other software
        

        // Class-level fields
        private System.Net.HttpListener httpListener;
        /// <summary>
        /// StartAPIServer replaces both this thread and httpListener on every call, and
        /// StopAPIServer uses them to shut down. An earlier listener and thread whose references
        /// have been overwritten are no longer reachable through these fields.
        /// </summary>
        private System.Threading.Thread httpThread;

        // HTTP API Server başlat
        public void StartAPIServer(int port = 8080)
        {
            // Any exception from creating, configuring or starting the listener goes to the catch
            // below, for example when the port cannot be bound. The caller then gets only a line
            // in rtbDisplay and no exception.
            try
            {
                // A new listener is created on every call, so calling StartAPIServer twice without
                // StopAPIServer in between leaves httpListener pointing only at the second one.
                httpListener = new System.Net.HttpListener();
                // Both host forms are registered because HttpListener matches an incoming
                // request's host against its prefixes, so a client using the numeric loopback
                // address would not match a localhost-only prefix. With the default port 8080,
                // both prefixes end in :8080/.
                httpListener.Prefixes.Add($"http://localhost:{port}/");
                httpListener.Prefixes.Add($"http://127.0.0.1:{port}/");

                // Start must succeed before the flag is raised and the thread is created. If it
                // throws, isServerRunning keeps its previous value and no worker thread is
                // started.
                httpListener.Start();
                // The flag is set only after the listener is listening, so anything that reads it
                // as true can rely on Start having completed.
                isServerRunning = true;

                // HandleHttpRequests runs on its own thread rather than the UI thread, so anything
                // it waits on does not freeze the form.
                httpThread = new System.Threading.Thread(HandleHttpRequests);
                // As a background thread it does not keep the process alive once the application's
                // foreground threads have ended.
                httpThread.IsBackground = true;
                httpThread.Start();

                // The message shows only the localhost prefix, although the numeric loopback
                // prefix on the same port is also registered.
                rtbDisplay.AppendText($"✅ API Server başlatıldı: http://localhost:{port}/\n");
                rtbDisplay.ScrollToCaret(); ;
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; the stack trace and the exception type are
                // dropped.
                rtbDisplay.AppendText($"❌ API Server hatası: {ex.Message}\n");
                rtbDisplay.ScrollToCaret(); ;
            }
        }

        // HTTP API Server durdur
        public void StopAPIServer()
        {
            try
            {
                // The flag is cleared before the listener is stopped, so code that checks
                // isServerRunning already sees false by the time the listener goes away.
                isServerRunning = false;
                // The null-conditional calls let StopAPIServer run without throwing even when
                // StartAPIServer was never called or failed before it created the listener.
                httpListener?.Stop();
                // Stop comes before Close, so the listener stops taking requests before its
                // resources are released.
                httpListener?.Close();

                // Thread'in düzgün kapanmasını bekle
                if (httpThread != null && httpThread.IsAlive)
                {
                    // Join returns as soon as the thread ends, or after at most 1000 ms. Its
                    // return value is ignored; IsAlive is checked again on the next line instead.
                    httpThread.Join(1000); // Max 1 saniye bekle
                    if (httpThread.IsAlive)
                    {
                        // Abort is reached only when the worker is still running after the
                        // one-second wait. Any exception it raises goes to the empty catch below,
                        // and the stop message is then not written.
                        httpThread.Abort(); // Zorla kapat
                    }
                }

                // This line runs only when every earlier step finished without throwing, so seeing
                // the message means the listener was stopped and the thread wait ended.
                rtbDisplay.AppendText("API Server durduruldu\n");
                rtbDisplay.ScrollToCaret();
            }
            catch (Exception)
            {
                // Sessizce hata yutma - uygulama kapatılırken sorun yaşamamak için
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Public string that stays null until assigned; code building a path from it must check
        /// for null first.
        /// </summary>
        public string g_nLogFile;

        /// <summary>
        /// Icon shown in the Windows notification area; a NotifyIcon is visible only while its
        /// Visible property is true.
        /// </summary>
        private NotifyIcon trayIcon;
        /// <summary>
        /// Shared output log of the window. Both API server methods append one line and then call
        /// ScrollToCaret so the newest text stays in view.
        /// </summary>
        private RichTextBox rtbDisplay;
        /// <summary>
        /// Main tab control. The TabPage fields declared next are plain references, and which pages
        /// it actually shows depends on what is added to its TabPages collection.
        /// </summary>
        private TabControl tabControl1;
        private TabPage CommunicationtabPage1;
        private TabPage GMP3EchotabPage2;
        private TabPage PingtabPage3;
        private TabPage CashierLogintabPage4;
        private TabPage PrintReporttabPage5;
        private TabPage SetHeadertabPage6;
        private TabPage OpenDocumenttabPage7;
        private TabPage CarParktabPage8;
        private TabPage DoTransactiontabPage9;
        private TabPage DoPaymenttabPage10;
        private TabPage DailyTotalstabPage11;
        private TabPage FreePrinttabPage12;
        private TabPage GetExchangetabPage13;
        private TabPage GetVATRatestabPage14;
        private TabPage ReceiptInquirytabPage15;
        private TabPage PowerOffRestarttabPage16;
        private TabPage SetPlutabPage17;
        private TabPage GetPlutabPage18;
        private TabPage SetDepartmenttabPage19;
        private TabPage GetDepartmenttabPage20;
        private TabPage SetGrouptabPage21;
        private Button Clear_Button;
        private GroupBox groupBox2;
        private Button btnDisconnect;
        private Button btnConnect;
        private Label label118;
        /// <summary>
        /// This and rdoIp are RadioButton controls; radio buttons that share a parent container
        /// clear each other when one is checked.
        /// </summary>
        private RadioButton rdoSerialPort;
        private Button cmbRefreshPorts;
        private Label label117;
        private Button btnClose;
        private Button btnOpen;
        private Label Label1;
        /// <summary>
        /// Its Text or SelectedItem is a string, so a port chosen here arrives as text and not as a
        /// number.
        /// </summary>
        private ComboBox cboPort;
        private TextBox txtServerPort;
        private RadioButton rdoIp;
        private Button btnEcho;
        private TabPage GMP3PairingtabPage1;
        private Button btnPair;
        private Button buttonPing;
        private ComboBox cmbCashierLogin_CashierIdx;
        private Label label2;
        private Label label3;
        private Button buttonCashierLogin;
        /// <summary>
        /// TextBox Text is a plain string, so a password typed here is held in memory as ordinary
        /// text.
        /// </summary>
        private TextBox txtCashierPwd;
        /// <summary>
        /// The ToolStripMenuItem fields after this are only references; their nesting under the
        /// menu depends on how items are added to each DropDownItems collection.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsX;
        private ToolStripMenuItem tsXDaily;
        private ToolStripMenuItem tsXPLUSale;
        private ToolStripMenuItem tsZ;
        private ToolStripMenuItem tsZDaily;
        private ToolStripMenuItem tsZPLU;
        private ToolStripMenuItem tsZReportCopy;
        private ToolStripMenuItem tsEJReport;
        private ToolStripMenuItem tsEJDetail;
        private ToolStripMenuItem tsEJZDetail;
        private ToolStripMenuItem tsEJRDetail;
        private ToolStripMenuItem tsEJDetail_DT;
        private ToolStripMenuItem tsEJDetail_ZR;
        private ToolStripMenuItem tsEJRCopy;
        private ToolStripMenuItem tsEJRCopy_Single;
        private ToolStripMenuItem tsEJRCopy_Single_DT;
        private ToolStripMenuItem tsEJRCopy_Single_DTR;
        private ToolStripMenuItem tsEJRCopy_Single_ZR;
        private ToolStripMenuItem tsEJRCopy_Periodic;
        private ToolStripMenuItem tsEJRCopy_Periodic_DT;
        private ToolStripMenuItem tsEJRCopy_Periodic_ZR;
        private ToolStripMenuItem tsEJRCopy_Periodic_ZT;
        private ToolStripMenuItem tsFMReport;
        private ToolStripMenuItem tsFMReport_ZDetail;
        private ToolStripMenuItem tsFMReport_ZDetail_DD;
        private ToolStripMenuItem tsFMReport_ZDetail_ZZ;
        private ToolStripMenuItem tsFMReport_ZSummary;
        private ToolStripMenuItem tsFMReport_ZSummary_DD;
        private ToolStripMenuItem tsFMReport_ZSummary_ZZ;
        private GroupBox grbReceiptSearch;
        /// <summary>
        /// Report tab control. Each of its pages declares its own pickers, text boxes and button,
        /// so two pages never share an input field.
        /// </summary>
        private TabControl TabReports;
        private TabPage tpPeriodicDT;
        private Label label152;
        private ComboBox cmbPeriodicDT_ReceiptType;
        private Label label32;
        private Label label31;
        /// <summary>
        /// Date and time are chosen in separate DateTimePicker controls. Each Value is a full
        /// DateTime, so combining a pair means taking the Date of the date picker and the TimeOfDay
        /// of the time picker.
        /// </summary>
        private DateTimePicker dtpPeriodicDT_RCpyFinishT;
        private DateTimePicker dtpPeriodicDT_RCpyStartT;
        private Label label22;
        private Label label21;
        private Button btnPeriodicDT;
        private DateTimePicker dtpPeriodicDT_RCpyFinishD;
        private Label label6;
        private DateTimePicker dtpPeriodicDT_RCpyStartD;
        private Label label5;
        private TabPage tpPeriodicZR;
        private Label label153;
        private ComboBox cmbPeriodicZR_ReceiptType;
        private Label label34;
        private Label label33;
        private Button btnPeriodicZR;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        /// <summary>
        /// These range bounds are TextBox controls, so the numbers typed in them arrive as strings
        /// and can be empty or non-numeric.
        /// </summary>
        private TextBox txtPeriodicZR_RCpyStartZ;
        private TextBox txtPeriodicZR_RCpyFinishR;
        private TextBox txtPeriodicZR_RCpyStartR;
        private TextBox txtPeriodicZR_RCpyFinishZ;
        private TabPage tpSingleDTR;
        private DateTimePicker dtpSingleDTR_RCpyStartT;
        private Label label23;
        private Button btnSingleDTR;
        private Label label11;
        private Label label12;
        private DateTimePicker dtpSingleDTR_RCpyStartD;
        private TextBox txtSingleDTR_RCpyStartR;
        private TabPage tpSingleZR;
        private Button btnSingleZR;
        private Label label13;
        private Label label14;
        private TextBox txtSingleZR_RCpyStartR;
        private TextBox txtSingleZR_RCpyStartZ;
        private TabPage tpSingleDT;
        private DateTimePicker dtpSingleDT_RCpyStartT;
        private Label label24;
        private Button btnSingleDT;
        private Label label15;
        private DateTimePicker dtpSingleDT_RCpyStartD;
        private TabPage tpPeriodicZT;
        private Label label155;
        private ComboBox cmbPeriodicZT_ReceiptType;
        private Label label36;
        private Label label35;
        private DateTimePicker dtpPeriodicZT_RCpyFinishT;
        private TextBox txtPeriodicZT_RCpyFinishZ;
        private TextBox txtPeriodicZT_RCpyStartZ;
        private Label label26;
        private Label label25;
        private Button btnPeriodicZT;
        private Label label16;
        private Label label17;
        private DateTimePicker dtpPeriodicZT_RCpyStartT;
        private TabPage tpRDetailDT;
        private Label label38;
        private Label label37;
        private DateTimePicker dtpReceiptDetailDT_FinishT;
        private DateTimePicker dtpReceiptDetailDT_StartT;
        private Label label28;
        private Label label27;
        private Label label18;
        private Label label19;
        private Button btnRDetailDT;
        private DateTimePicker dtpReceiptDetailDT_FinishD;
        private DateTimePicker dtpReceiptDetailDT_StartD;
        private TabPage tpRDetailZR;
        private Label label30;
        private Label label29;
        private Label label20;
        private Label label39;
        private TextBox txtReceiptDetailZR_FinishR;
        private TextBox txtReceiptDetailZR_FinishZ;
        private TextBox txtReceiptDetailZR_StartR;
        private TextBox txtReceiptDetailZR_StartZ;
        private Label label40;
        private Label label41;
        private Button btnRDetailZR;
        private TabPage tpXPLUSale;
        private Button btnXPLUSale;
        private Label label42;
        private Label label43;
        private TextBox txtXPLUSaleP2;
        private TextBox txtXPLUSaleP1;
        private TabPage tpXPLUPgm;
        private Button btnXPLUPgm;
        private Label label44;
        private Label label45;
        private TextBox txtXPLUPgmP2;
        private TextBox txtXPLUPgmP1;
        private TabPage tpZPLUSale;
        private Button btnZPLUSale;
        private Label label46;
        private Label label47;
        private TextBox txtZPLUSaleP2;
        private TextBox txtZPLUSaleP1;
        private TabPage tpFMReport_ZDetail_DD;
        private Label label49;
        private Label label51;
        private Button btnFMReport_ZDetail_DD;
        private DateTimePicker dtpFMReport_ZDetail_D2;
        private Label label52;
        private DateTimePicker dtpFMReport_ZDetail_D1;
        private Label label53;
        private TabPage tpFMReport_ZDetail_ZZ;
        private TextBox txtFMReport_ZDetail_Z2;
        private Button btnFMReport_ZDetail_ZZ;
        private Label label48;
        private Label label50;
        private TextBox txtFMReport_ZDetail_Z1;
        private TabPage tpFMReport_ZSummry_DD;
        private Label label54;
        private Label label55;
        private Button btnFMReport_ZSummry_DD;
        private DateTimePicker dtpFMReport_ZSummry_D2;
        private Label label56;
        private DateTimePicker dtpFMReport_ZSummry_D1;
        private Label label57;
        private TabPage tpFMReport_ZSummry_ZZ;
        private TextBox txtFMReport_ZSummry_Z2;
        private Button btnFMReport_ZSummry_ZZ;
        private Label label58;
        private Label label59;
        private TextBox txtFMReport_ZSummry_Z1;
        private TabPage tpFMReport_Sale;
        private Button btnFMReport_Sale;
        private Label label61;
        private TextBox txtFMReport_Sale;
        private TabPage tpBankSlipCopy;
        private TextBox txtSlipCopy_AcquirerID;
        private Label label174;
        private ComboBox cmbPrintReportSlipType;
        private Label label171;
        private TextBox txtSlipCopy_EkuNo;
        private Label lblSlipCopyEkuNo;
        private TextBox txtSlipCopy_FisNo;
        private Label lblSlipCopyRNo;
        private TextBox txtSlipCopy_ZNo;
        private Label lblSlipCopyZNo;
        private Button btnBankSlipCopy;
        private TabPage tpReportCopy;
        private Label lblZReportCopyZNo;
        private TextBox txtZReportCopy_ZNo;
        private Button btnZReport_Copy;
        /// <summary>
        /// There are eight check boxes and eight header text boxes, numbered 0 to 7, so each index
        /// pairs one check box with one text box of the same number.
        /// </summary>
        private CheckBox cbLine7;
        private CheckBox cbLine6;
        private CheckBox cbLine5;
        private CheckBox cbLine4;
        private CheckBox cbLine3;
        private CheckBox cbLine2;
        private CheckBox cbLine1;
        private CheckBox cbLine0;
        private Label label68;
        private TextBox txtHeaderLine7;
        private Label label67;
        private TextBox txtHeaderLine6;
        private Label label66;
        private TextBox txtHeaderLine5;
        private Label label65;
        private TextBox txtHeaderLine4;
        private Label label64;
        private TextBox txtHeaderLine3;
        private Label label63;
        private TextBox txtHeaderLine2;
        private Label label62;
        private TextBox txtHeaderLine1;
        private Label label60;
        private TextBox txtHeaderLine0;
        private Button btnSetHeader;
        private Label label115;
        private TextBox txtRcptBeginCommision;
        private Label label77;
        private DateTimePicker dtpReceiptBeginTime;
        private Label label76;
        private DateTimePicker dtpReceiptBeginDate;
        private Label label112;
        private TextBox txtRcptBegin_Amount;
        private TextBox txtRcptBegin_Title;
        private Label label111;
        private TextBox txtRcptBegin_Plate;
        private Label label110;
        /// <summary>
        /// ComboBox SelectedIndex is -1 when nothing is selected, so code that maps the selection
        /// to a value must handle that case.
        /// </summary>
        private ComboBox cmbRcptBegin_DocType;
        private Label label72;
        private TextBox txtBillSerialNo;
        private Label label71;
        private TextBox txtVkn;
        private Label label69;
        private Button btnOpenDocument;
        private ComboBox cmbCarPark_PaymentType;
        private TextBox txtCarPark_Amount;
        private Label label105;
        private Label label106;
        private Label label75;
        private TextBox txtCarPark_PlateNO;
        private Button btnCarPark;
        private GroupBox grpDoTrnFreeText;
        private TextBox txtDoTrnRcptEndMsg;
        private Label label145;
        private Label label133;
        private ComboBox cmbCollection;
        private ComboBox cmbDoTranDepId;
        private ComboBox cmbDoTranTranType;
        private Label label86;
        private TextBox txtDoTranBarcode;
        private Label label85;
        private TextBox txtDoTranQuantity;
        private Label label83;
        private Label label84;
        private Button btnDoTransaction;
        private Label label90;
        private TextBox txtDoTranAmount;
        private Label label116;
        private TextBox txtDoPymntExcRate;
        private Label label99;
        private Button btnDoPayment;
        private TextBox txtDoPaymentAmount;
        private Label label93;
        private ComboBox cmbDoPaymentPaymentType;
        private Button btnDailyTotals;
        private Label label78;
        private TextBox txtFreePrintMsg;
        private Button btnFreePrint;
        private Button btnGetExchange;
        private Button btnGetVatRates;
        private Label label81;
        private Label label82;
        private TextBox txtReceiptInqZ;
        private TextBox txtReceiptInqR;
        private Button btnReceiptInq;
        private Button btnPowerOFF;
        private Button btnRestartEcrApp;
        private CheckBox chckBoxPrintPLUSlip;
        private Label label141;
        private TextBox txtSetPLUStockPiece;
        private ComboBox cmbStockControl;
        private Label label140;
        private Label label139;
        private TextBox txtSetPLUGroupNo;
        private Label label138;
        private TextBox txtPluNo;
        private Label label135;
        private TextBox txtSetPLUAmount;
        private Label label137;
        private TextBox txtSetPluItemName;
        private Label label119;
        private TextBox txtSetPLUBarcode;
        private Button btnSetPLU;
        private Button btnGetDepList;
        private TextBox txtSetDepUnitAmt;
        private Label label148;
        private TextBox txtSetDepLimitAmt;
        private Label label147;
        private TextBox txtSetDepName;
        private Label label146;
        private Label label154;
        private ComboBox cmbSetDepId;
        private Label label157;
        private Button btnSetDepartment;
        private ComboBox cmbSetDepTaxId;
        private Label label150;
        private Label label151;
        private Button btnGetPLUList;
        private TextBox txtGetPLUListPLU2;
        private TextBox txtGetPLUListPLU1;
        private TextBox txtSetGroupName;
        private Label label169;
        private Label label168;
        private ComboBox cmbSetGroupDepId;
        private Label label167;
        private TextBox txtSetGroupNo;
        private Button btnSetGroup;
        /// <summary>
        /// A BindingSource sits between a data source and bound controls; controls bound through it
        /// show nothing until its DataSource is set.
        /// </summary>
        private BindingSource membersBindingSource;
        private TextBox IpTxtBox;
        private Label label74;
        private Label label73;
        private TextBox txtMerchantNo;
        private TextBox txtOwnerName;
        private Label label4;
        private TextBox txtOrderNo;
        private ComboBox cmbDispatchNote;
        private ComboBox cmbIsTakeComm;
        private Label label87;
        private ComboBox cmbIsLaterOn;
        private Label label80;
        private Label label79;
        private Label label88;
        private TabPage ChangeECRModetabPage22;
        private ComboBox cmbEcrMode;
        private Label label89;
        private Button buttonChangeECRMode;
        private TabPage CashierLogouttabPage23;
        private Button buttonCashierLogout;
        private TabPage GetDocumentTotaltabPage24;
        private Button buttonGetDocumentTotal;
        private TabPage GetBankListtabPage25;
        private Button buttonGetBankList;
        private TabPage CloseDocumenttabPage26;
        private Label label91;
        private TextBox txtCloseDocumentData;
        private Button buttonCloseDocument;
        private Label label92;
        private TextBox txtDoTranRate;
        private Label label94;
        private TextBox txtDoTranTranId;
        private Label label156;
        private TextBox txtUnitPrice;
        private Label label95;
        private TextBox txtDoTranNonTaxId;
        private Label label96;
        private TextBox txtDoTranItemName;
        private TextBox txtDoTranPLUId;
        private Button btnClearBatch;
        private Button btnDoBatchTran;
        private Button btnAddBatch;
        /// <summary>
        /// Its columns are the ColumnHeader fields below. A row's SubItems follow column order, so
        /// reading a value by index depends on the order in which the columns were added.
        /// </summary>
        private ListView lstBatch;
        private ColumnHeader ClmNo;
        private ColumnHeader clmProcType;
        private ColumnHeader clmDepId;
        private ColumnHeader clmCollId;
        private ColumnHeader clmQtty;
        private ColumnHeader clmUnitPrice;
        private ColumnHeader clmBarcode;
        private ColumnHeader clmRate;
        private ColumnHeader clmItemName;
        private ColumnHeader clmAmount;
        private ColumnHeader clmTranID;
        private ColumnHeader clmFreetext;
        private ColumnHeader clmPLUID;
        private ColumnHeader clmNONTAXID;
        private TabPage GetMealApptabPage27;
        private Button buttonGetMealAppList;
        private TabPage DrawerPage26;
        private Button btnDrawerTake;
        private Button btnDrawerSave;
        private TextBox txtDrawerAmount;
        private Label label70;
        private Button btnFreePrintClearBatch;
        private Button btnFreePrintDoBatchTran;
        private Button btnFreePrintAddBatch;
        /// <summary>
        /// This second list has three columns, one for each of the three ColumnHeader fields below.
        /// Rows added to it need one sub-item per column to fill every column.
        /// </summary>
        private ListView lstFreeTextBatch;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label label144;
        private ComboBox cmbDoTrn_Duzen;
        private ComboBox cmbDoTrn_Format;
        private Label label143;
        private ComboBox cmbCloseDocument_Duzen;
        private ComboBox cmbCloseDocument_Format;
        private Label label100;
        private Label label101;
        private ComboBox cmbFreePrint_Duzen;
        private ComboBox cmbFreePrint_Format;
        private Label label97;
        private Label label98;
        private TabPage NonTaxItemPage28;
        private Button buttonNonTaxItem;
        private Label label107;
        private TextBox TxtNonTaxItemName;
        private Label label104;
        private TextBox TxtNonTaxId;
        private ComboBox cmbNonTaxItemTckn;
        private Label label102;
        private Label label103;
        private TextBox txtNonTaxItem_Amount;
        private GroupBox groupBox3;
        private Label label114;
        private TextBox txtDrawerData;
        private ComboBox cmbDrawer_Duzen;
        private Label label120;
        private ComboBox cmbDrawer_Format;
        private Label label121;
        private GroupBox groupBox1;
        private Label label108;
        private TextBox textBox1;
        private ComboBox comboBox1;
        private Label label109;
        private ComboBox comboBox2;
        private Label label113;
        /// <summary>
        /// Two further combo boxes take part in payment input; like the other selection lists, each
        /// reports SelectedIndex -1 until an item is chosen.
        /// </summary>
        private ComboBox cmbDoPaymentCurrencyIndex;
        private Label label123;
        private ComboBox cmbDoPaymentCurrencyFlag;
        private Label label122;
        private TabPage SetExchangetabPage29;
        private ComboBox cmbSetExchangeCurrencyIndex;
        private Label label126;
        private Label label125;
        private TextBox txtSetExchangeExcRate;
        private Button btnSetExchange;
        private Label label124;
        private TextBox txtSetExchangeCurrencyName;
        private ToolStripMenuItem tsAuditReport;
        private ToolStripMenuItem tsAuditMyReport;
        /// <summary>
        /// Last control field of this class part. Like every control field above it, it is private
        /// and null until it is assigned.
        /// </summary>
        private Button buttonPrintReceipt;
    }
    #endregion
}
