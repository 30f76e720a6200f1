/*
 * Runs the main window as a tray-resident log view that drives a fiscal device through the
 * long-lived paygo library object. On load it hides every control except rtbDisplay, reads the
 * saved link settings from the library, reconnects over serial or TCP/IP with an echo, and starts
 * an HTTP API server on port 8080. Device plug and unplug messages reach SerialNotify_OnNotify
 * through WndProc, which reopens or closes the serial link only while serial mode is selected. The
 * public API_* methods run the form's own button and menu handlers on the UI thread in a fixed
 * order: open receipt, add items, pay, close. Closing the window saves the link settings before
 * the link and the API server are shut down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PCPOSOKC;
using System.IO;
using System.IO.Ports;
using System.Globalization;
using BRIMEBEX;
using System.Management;
using System.Text.RegularExpressions;

namespace PCPOSECR_TOOL
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Receives every window message through WndProc and raises OnNotify, which Form1_Load
        /// wires to SerialNotify_OnNotify; it is disposed in Form1_FormClosing.
        /// </summary>
        SerialNotify serialNtf = new SerialNotify();
        /// <summary>
        /// Indexed by the numeric value of a MessageType in DisplayData, so only types whose value
        /// falls from 0 to 4 have a colour.
        /// </summary>
        private Color[] MessageColor = new Color[] { Color.Blue, Color.Green, Color.Black, Color.Orange, Color.Red };
        private bool isServerRunning = false;
        /// <summary>
        /// A single BRIMEBEX instance is kept for the life of the form. Both display methods read
        /// its g_bAsync flag before writing anything.
        /// </summary>
        private BRIMEBEX.BRIMEBEX paygo = new BRIMEBEX.BRIMEBEX(false);

        /// <summary>
        /// Plain wrapper over _transType; LoadValues sets it to Hex at start-up.
        /// </summary>
        public TransmissionType CurrentTransmissionType
        {
            get { return _transType; }
            set { _transType = value; }
        }

        /// <summary>
        /// Sets the device info on paygo before Form1_Load runs, so it is already in place when
        /// Form1_Load makes its first connection attempt.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // Registers this window for USB device notifications once Load fires, so the matching
            // messages later arrive in WndProc.
            this.Load += (s,e) => { 
                OnDeviceChange.RegisterUsbDeviceNotification(this.Handle);
            };
            paygo.quadanex_SetDeviceInfo("NewLand", "EXTDEVICEDLL", "001009");
        }

        /// <summary>
        /// Each message goes to serialNtf first, so device arrivals and removals are seen, and then
        /// to the base class for normal handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            serialNtf.DeviceChange(this, m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// Raises Load once, as Windows does. Mono raises it again each time the window handle is
        /// recreated, and setting ShowInTaskbar recreates it.
        /// </summary>
        private bool loaded;
        protected override void OnLoad(EventArgs e)
        {
            // Once the flag is set, later calls return before base.OnLoad, so no Load handler,
            // including the USB registration and Form1_Load, runs a second time.
            if (loaded)
                return;
            loaded = true;
            base.OnLoad(e);
        }

        /// <summary>
        /// Builds the log-only window and tray icon, fills the hidden controls with defaults, reads
        /// the saved link settings, tries one connection, and starts the API server. The steps
        /// depend on order: LoadValues must run before the saved settings overwrite the radio
        /// buttons and port boxes, and those boxes must be filled before the connection attempt
        /// reads them.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Pencere boyutunu ayarla
            this.Size = new System.Drawing.Size(600, 400);
            this.StartPosition = FormStartPosition.CenterScreen;
            
            // Pencere başlığı
            this.Text = "ECR API Server - Loglar";
            
            // Minimize butonunu göster
            this.MinimizeBox = true;
            this.MaximizeBox = false;
            
            // Tray icon ekle
            trayIcon = new NotifyIcon();
            // Double-clicking the tray icon is the only shown way back from the hidden state that
            // both the start-up code and the Resize handler leave the window in.
            trayIcon.Icon = SystemIcons.Application;
            trayIcon.Text = "ECR API Server";
            trayIcon.Visible = true;
            trayIcon.DoubleClick += (s, e2) => { 
                this.Show(); 
                this.WindowState = FormWindowState.Normal; 
                this.ShowInTaskbar = true;
            };
            
            // Form'u başlangıçta minimize olarak göster. The taskbar flag goes first: under Mono,
            // changing it on a minimized window that is still being created never returns.
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Minimized;
            this.Hide();
            
            // Minimize edildiğinde tray'e gitsin
            this.Resize += (s, e2) => {
                // Minimizing hides the window and removes it from the taskbar, so it then lives
                // only in the tray.
                if (this.WindowState == FormWindowState.Minimized) {
                    this.Hide();
                    this.ShowInTaskbar = false;
                }
            };
            
            // Form elemanlarını gizle (sadece loglar kalsın)
            foreach (Control c in this.Controls)
            {
                // The other controls stay alive and keep their values; the API methods still set
                // and read them while they are invisible.
                if (c != rtbDisplay) // rtbDisplay hariç
                {
                    c.Visible = false;
                }
            }
            
            // rtbDisplay'i form boyutuna yay
            this.rtbDisplay.Visible = true;
            // Fills the client area less a 10-pixel margin on each side; the four-way anchor keeps
            // that margin when the window is resized.
            this.rtbDisplay.Size = new System.Drawing.Size(this.ClientSize.Width - 20, this.ClientSize.Height - 20);
            this.rtbDisplay.Location = new System.Drawing.Point(10, 10);
            this.rtbDisplay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtbDisplay.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.rtbDisplay.ReadOnly = true;
            this.rtbDisplay.Font = new Font("Consolas", 9f);
            this.rtbDisplay.BackColor = Color.Black;
            this.rtbDisplay.ForeColor = Color.Lime;
            
            // Serial port notification ekle
            serialNtf.OnNotify += new EventHandler<DeviceNotifyEvent>(SerialNotify_OnNotify);

            // Logging in the library is switched on before any device call, including the
            // connection attempt made further down.
            paygo.quadanex_SetLogStatus(true, "");
            // Sets the defaults, including serial mode, which the saved communication type then
            // overrides when it is 1 or 2.
            LoadValues();

            Cmbbox_DispatchNote_Load();
            Cmbbox_IsLaterOn_Load();
            Cmbbox_IsTakeComm_Load();
            Cmbbox_Tckn_Load();
            Cmbbox_CurrencyFlag_Load();

            // Builds the daily log path used by SerialNotify_OnNotify: the application folder,
            // then Log, the eight-digit year-month-day and .txt, so each day gets its own file.
            g_nLogFile = System.AppDomain.CurrentDomain.BaseDirectory;
            String sNow = System.DateTime.Now.ToString("yyyyMMdd");
            g_nLogFile += "Log";
            g_nLogFile += sNow;
            g_nLogFile += ".txt";

            int ret = 0;
            int nCommType = 1;
            int nPortOrTimeout = 0;
            string nPortOrIp = "";
            string sServerPort = "";

            // Preset before the call; the library receives it by reference and may replace it, and
            // whatever value is left is shown in the server port box.
            nPortOrTimeout = 41200;

            nPortOrIp = "";
            sServerPort = "";

            // Unmanaged 100-byte buffers for the two strings the library writes; they are read as
            // ANSI text and freed right after, so no pointer outlives this method.
            IntPtr pNPortOrIp = Marshal.AllocHGlobal(100);
            IntPtr pSServerPort = Marshal.AllocHGlobal(100);

            paygo.quadanex_GetCommunicateConfig(ref nCommType, pNPortOrIp, pSServerPort, ref nPortOrTimeout);

            nPortOrIp = Marshal.PtrToStringAnsi(pNPortOrIp);
            sServerPort = Marshal.PtrToStringAnsi(pSServerPort);
            Marshal.FreeHGlobal(pNPortOrIp);
            Marshal.FreeHGlobal(pSServerPort);

            // Type 1 selects serial and 2 selects TCP/IP; any other value leaves the serial choice
            // made by LoadValues.
            if (nCommType == 1)
            {
                rdoSerialPort.Checked = true;
                rdoIp.Checked = false;
            }
            else if (nCommType == 2)
            {
                rdoSerialPort.Checked = false;
                rdoIp.Checked = true;
            }

            // The first returned string goes to the serial port box and the second to the IP box.
            cboPort.Text = nPortOrIp;
            IpTxtBox.Text = sServerPort;
            txtServerPort.Text = String.Format("{0}", nPortOrTimeout);

            string sIpAdrr = IpTxtBox.Text;
            string sPort = txtServerPort.Text;
            string sRs232 = cboPort.Text;
            // In async mode the library writes to the same log box the form uses.
            if (paygo.g_bAsync == true)
            {
                paygo.rtbDisplay = rtbDisplay;
            }

            // A connection is tried only with a serial port name, or with both an IP and a port;
            // otherwise the form starts with no open link.
            if (sRs232.Length > 0 || (sIpAdrr.Length > 0 && sPort.Length > 0))
            {
                // The radio buttons, just set from the saved type, decide the link; the result
                // code is kept in ret but not examined.
                if (rdoSerialPort.Checked == true && rdoIp.Checked == false)
                {
                    BRIMEBEX.BRIMEBEX.EchoRspParams rspParams = new BRIMEBEX.BRIMEBEX.EchoRspParams();
                    ret = paygo.quadanex_OpenSerialPortAndGMP3Echo_ToDevice(
                        sRs232,
                        sIpAdrr,
                        sPort,
                        ref rspParams);
                    // Records the open port name on SerialNotify, the same way every other serial
                    // open in the form does.
                    SerialNotify.m_PortName = sRs232;
                    //Response tag'ini alıyoruz.
                    DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                    Display_GMP3Echo_Members(rtbDisplay, rspParams);
                }
                else if (rdoSerialPort.Checked == false && rdoIp.Checked == true)
                {
                    BRIMEBEX.BRIMEBEX.EchoRspParams rspParams = new BRIMEBEX.BRIMEBEX.EchoRspParams();
                    ret = paygo.quadanex_OpenTcpIpAndGMP3Echo_ToDevice(
                        sRs232,
                        sIpAdrr,
                        sPort,
                        ref rspParams);
                    //Response tag'ini alıyoruz.
                    DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                    Display_GMP3Echo_Members(rtbDisplay, rspParams);
                }
            }
            
            // API Server'ı başlat
            try
            {
                // A failure to start the server is written to the log box and does not stop the
                // form from loading.
                StartAPIServer(8080);
                rtbDisplay.AppendText("API Server: http://localhost:8080/ - AKTIF\n");
                rtbDisplay.AppendText(new string('-', 50) + "\n");
                rtbDisplay.ScrollToCaret();
            }
            catch (Exception apiEx)
            {
                rtbDisplay.AppendText("HATA: " + apiEx.Message + "\n");
                rtbDisplay.ScrollToCaret();
            }
        }
        
        /// <summary>
        /// Reacts to device arrival and removal while serial mode is selected: an arrival reopens
        /// the saved port with an echo and shows the reply, and a removal closes the link. In
        /// TCP/IP mode both events are ignored. Each step is written to the console and the daily
        /// log file, and any exception, including a failed log write, is swallowed.
        /// </summary>
        private void SerialNotify_OnNotify(object sender, DeviceNotifyEvent e)
        {
            try {
                switch (e.eventType)
                {
                    case EventType.ADD:
                        // Reads the port, IP and server port from the hidden boxes again, so the
                        // reconnection uses whatever values they hold at that moment.
                        if (rdoSerialPort.Checked == true && rdoIp.Checked == false)
                        {
                            Console.WriteLine("ADD 0");
                            System.IO.File.AppendAllText(g_nLogFile, "ADD 0" + Environment.NewLine);
                            Console.WriteLine("ADD 1");
                            System.IO.File.AppendAllText(g_nLogFile, "ADD 1" + Environment.NewLine);
                            string sIpAdrr = IpTxtBox.Text;
                            string sPort = txtServerPort.Text;
                            string sRs232 = cboPort.Text;
                            BRIMEBEX.BRIMEBEX.EchoRspParams rspParams = new BRIMEBEX.BRIMEBEX.EchoRspParams();
                            int ret = paygo.quadanex_OpenSerialPortAndGMP3Echo_ToDevice(
                                sRs232,
                                sIpAdrr,
                                sPort,
                                ref rspParams);
                            SerialNotify.m_PortName = sRs232;
                            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                            Display_GMP3Echo_Members(rtbDisplay, rspParams);
                            Console.WriteLine("ADD THEN ECHO");
                            System.IO.File.AppendAllText(g_nLogFile, "ADD THEN ECHO" + Environment.NewLine);
                        }
                        break;
                    case EventType.REMOVE:
                        // Removal closes the link whichever device was unplugged, since the event
                        // is not checked against the open port name.
                        if (rdoSerialPort.Checked == true && rdoIp.Checked == false)
                        {
                            Console.WriteLine("REMOVE 1");
                            System.IO.File.AppendAllText(g_nLogFile, "REMOVE 1" + Environment.NewLine);
                            paygo.quadanex_CloseComm();
                        }
                        break;
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Refills the given ComboBox with the port names the system reports. A new SerialPort's
        /// default port name is selected if it is in the list; otherwise the first port is
        /// selected, and an empty list leaves nothing selected.
        /// </summary>
        public void SetPortNameValues(object obj)
        {
            SerialPort sp = new SerialPort();
            ((ComboBox)obj).Items.Clear();
            foreach (string s in SerialPort.GetPortNames()) ((ComboBox)obj).Items.Add(s);
            // The SerialPort is created only to read the library's default PortName for this
            // comparison.
            if (((ComboBox)obj).Items.Contains(sp.PortName))
                ((ComboBox)obj).Text = sp.PortName;
            else if (((ComboBox)obj).Items.Count > 0)
            { 
                ((ComboBox)obj).SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Puts every hidden input of the form into a known starting state. Each SelectedIndex
        /// needs the designer to have filled that list, or the assignment throws.
        /// </summary>
        private void LoadValues() 
        {
            SetPortNameValues(cboPort);

            // Serial mode is the default until Form1_Load applies the saved communication type.
            rdoSerialPort.Checked = true;
            CurrentTransmissionType = TransmissionType.Hex;

            #region Cashier
            cmbCashierLogin_CashierIdx.SelectedIndex = 0;
            #endregion

            #region RcptBegin
            cmbRcptBegin_DocType.SelectedIndex = 0;
            #endregion

            #region DoTransaction
            cmbDoTranTranType.SelectedIndex = 0;
            // Index 1 rather than 0, so this list needs at least two entries; API_FullSale falls
            // back to the same index when a department is not found.
            cmbDoTranDepId.SelectedIndex = 1;
            cmbCollection.SelectedIndex = 0;
            #endregion

            #region Payment
            cmbDoPaymentPaymentType.SelectedIndex = 0;
            cmbDoPaymentCurrencyIndex.SelectedIndex = 0;
            #endregion

            #region SetCurrencyExchange
            cmbSetExchangeCurrencyIndex.SelectedIndex = 0;
            #endregion

            #region

            cmbStockControl.SelectedIndex = 0;

            #endregion 

            #region Print TextData
            cmbDoTrn_Duzen.SelectedIndex = 0;
            cmbDoTrn_Format.SelectedIndex = 0;
            cmbFreePrint_Format.SelectedIndex = 0;
            cmbFreePrint_Duzen.SelectedIndex = 0;
            cmbCloseDocument_Format.SelectedIndex = 0;
            cmbCloseDocument_Duzen.SelectedIndex = 0;
            cmbDrawer_Format.SelectedIndex = 0;
            cmbDrawer_Duzen.SelectedIndex = 0;

            #endregion

            #region DepSet / DepRead
            cmbSetDepId.SelectedIndex = 0;
            cmbSetDepTaxId.SelectedIndex = 0;
            #endregion

            #region PeriodicReports

            cmbPeriodicDT_ReceiptType.SelectedIndex = 0;

            cmbPeriodicZR_ReceiptType.SelectedIndex = 0;

            cmbPeriodicZT_ReceiptType.SelectedIndex = 0;

            #endregion

            cmbSetGroupDepId.SelectedIndex = 0;
            // Removes every report tab from the window.
            TabReports.TabPages.Clear();
        }

        /// <summary>
        /// Fills a Yes/No list whose items carry Text for display and Value 1 or 0, with Yes
        /// selected; the next three methods do the same for their lists.
        /// </summary>
        private void Cmbbox_DispatchNote_Load()
        {
            //ComboBox'ın Text ve Value'lu ifadelerine göre bilgi atanmıştır.
            cmbDispatchNote.Items.Clear();
            cmbDispatchNote.DisplayMember = "Text";
            cmbDispatchNote.ValueMember = "Value";
            cmbDispatchNote.Items.Add(new ComboboxItem { Text = "Yes", Value = "1" });
            cmbDispatchNote.Items.Add(new ComboboxItem { Text = "No", Value = "0" });
            cmbDispatchNote.SelectedIndex = 0;
        }

        private void Cmbbox_IsLaterOn_Load()
        {
            //ComboBox'ın Text ve Value'lu ifadelerine göre bilgi atanmıştır.
            cmbIsLaterOn.Items.Clear();
            cmbIsLaterOn.DisplayMember = "Text";
            cmbIsLaterOn.ValueMember = "Value";
            cmbIsLaterOn.Items.Add(new ComboboxItem { Text = "Yes", Value = "1" });
            cmbIsLaterOn.Items.Add(new ComboboxItem { Text = "No", Value = "0" });
            cmbIsLaterOn.SelectedIndex = 0;
        }

        private void Cmbbox_IsTakeComm_Load()
        {
            //ComboBox'ın Text ve Value'lu ifadelerine göre bilgi atanmıştır.
            cmbIsTakeComm.Items.Clear();
            cmbIsTakeComm.DisplayMember = "Text";
            cmbIsTakeComm.ValueMember = "Value";
            cmbIsTakeComm.Items.Add(new ComboboxItem { Text = "Yes", Value = "1" });
            cmbIsTakeComm.Items.Add(new ComboboxItem { Text = "No", Value = "0" });
            cmbIsTakeComm.SelectedIndex = 0;
        }

        private void Cmbbox_Tckn_Load()
        {
            //ComboBox'ın Text ve Value'lu ifadelerine göre bilgi atanmıştır.
            cmbNonTaxItemTckn.Items.Clear();
            cmbNonTaxItemTckn.DisplayMember = "Text";
            cmbNonTaxItemTckn.ValueMember = "Value";
            cmbNonTaxItemTckn.Items.Add(new ComboboxItem { Text = "Yes", Value = "1" });
            cmbNonTaxItemTckn.Items.Add(new ComboboxItem { Text = "No", Value = "0" });
            cmbNonTaxItemTckn.SelectedIndex = 0;
        }

        /// <summary>
        /// Items are added in the opposite order to the other Yes/No lists, so index 0, the
        /// default, is No here.
        /// </summary>
        private void Cmbbox_CurrencyFlag_Load()
        {
            //ComboBox'ın Text ve Value'lu ifadelerine göre bilgi atanmıştır.
            cmbDoPaymentCurrencyFlag.Items.Clear();
            cmbDoPaymentCurrencyFlag.DisplayMember = "Text";
            cmbDoPaymentCurrencyFlag.ValueMember = "Value";
            cmbDoPaymentCurrencyFlag.Items.Add(new ComboboxItem { Text = "No", Value = "0" });
            cmbDoPaymentCurrencyFlag.Items.Add(new ComboboxItem { Text = "Yes", Value = "1" });
            cmbDoPaymentCurrencyFlag.SelectedIndex = 0;
        }

        [STAThread]
        public void DisplayData(MessageType type, string msg)
        {
            // Invoke runs the update on the UI thread and waits for it, so this method can be
            // called from any thread.
            this.rtbDisplay.Invoke(new EventHandler(delegate
            {
                rtbDisplay.SelectedText = string.Empty;
                rtbDisplay.SelectionFont = new Font(rtbDisplay.SelectionFont, FontStyle.Bold);
                // The selection font and colour are set before the text is appended, so the
                // message takes the bold style and its type's colour.
                rtbDisplay.SelectionColor = MessageColor[(int)type];
                rtbDisplay.AppendText(msg);
                rtbDisplay.ScrollToCaret();
            }));
        }

        /// <summary>
        /// Saves the current link settings to the library first, then closes the link, stops the
        /// API server and releases the notification helper.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            string sIpAdrr = IpTxtBox.Text;
            string sPort = txtServerPort.Text;
            string sRs232 = cboPort.Text;
            COMMTYPE commType = COMMTYPE.TCPIP;
            // Serial is saved only when the serial button alone is checked; every other
            // combination is saved as TCP/IP.
            if (rdoSerialPort.Checked == true && rdoIp.Checked == false)
                commType = COMMTYPE.RS232;
            else if (rdoSerialPort.Checked == false && rdoIp.Checked == true)
                commType = COMMTYPE.TCPIP;
            // An empty or non-numeric server port is saved as 0, so closing still goes on.
            int.TryParse(sPort, out int nServerPort);
            // The saved fields match those read back in Form1_Load: the serial port name, the IP
            // and the numeric port.
            paygo.quadanex_SetCommunicateConfig((int)commType, sRs232, sIpAdrr, nServerPort);
            paygo.quadanex_CloseComm();
            // An error while stopping the server is ignored, so the notification helper is still
            // disposed.
            try
            {
                StopAPIServer();
            }
            catch (Exception)
            {
            }
            serialNtf.Dispose();
        }

        private void CmbRefreshPorts_Click(object sender, EventArgs e)
        {
            SetPortNameValues(cboPort);
        }

        /// <summary>
        /// Switches the form to serial mode and opens the chosen port with an echo. The button is
        /// disabled for the duration, and the call's result code is not examined.
        /// </summary>
        private void BtnOpen_Click(object sender, EventArgs e)
        {
            btnOpen.Enabled = false;
            rdoSerialPort.Checked = true;
            rdoIp.Checked = false;
            string sIpAdrr = IpTxtBox.Text;
            string sPort = txtServerPort.Text;
            string sRs232 = cboPort.Text;
            BRIMEBEX.BRIMEBEX.EchoRspParams rspParams = new BRIMEBEX.BRIMEBEX.EchoRspParams();
            // The IP and port are passed as well, although this call opens the serial link.
            paygo.quadanex_OpenSerialPortAndGMP3Echo_ToDevice(
                sRs232,
                sIpAdrr,
                sPort,
                ref rspParams);
            SerialNotify.m_PortName = sRs232;
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            Display_GMP3Echo_Members(rtbDisplay, rspParams);
            btnOpen.Enabled = true;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            btnOpen.Enabled = true;
            paygo.quadanex_CloseComm();
        }

        /// <summary>
        /// Trims the text and accepts exactly four dot-separated numbers from 0 to 255, with up to
        /// three digits each, so leading zeros are allowed. A part above 255, a fifth part or an
        /// empty string is rejected.
        /// </summary>
        private bool isIp(string ip)
        {
            if (string.IsNullOrEmpty(ip))
            {
                return false;
            }
            ip = ip.Trim();
            string pattern = @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$";
            return Regex.IsMatch(ip, pattern);
        }

        private void IpTxtBox_Click(object sender, EventArgs e)
        {
            IpTxtBox.SelectAll();
        }

        /// <summary>
        /// Shows the address in red while it is not a valid IPv4 address.
        /// </summary>
        private void IpTxtBox_KeyUp(object sender, KeyEventArgs e)
        {
            IpTxtBox.ForeColor = isIp(IpTxtBox.Text) ? SystemColors.WindowText : Color.Red;
        }

        /// <summary>
        /// The TCP/IP twin of BtnOpen_Click: switches the form to IP mode, connects with an echo
        /// and shows the reply.
        /// </summary>
        private void BtnConnect_Click(object sender, EventArgs e)
        {
            btnConnect.Enabled = false;
            rdoSerialPort.Checked = false;
            rdoIp.Checked = true;
            string sIpAdrr = IpTxtBox.Text;
            string sPort = txtServerPort.Text;
            string sRs232 = cboPort.Text;
            BRIMEBEX.BRIMEBEX.EchoRspParams rspParams = new BRIMEBEX.BRIMEBEX.EchoRspParams();
            paygo.quadanex_OpenTcpIpAndGMP3Echo_ToDevice(
                sRs232,
                sIpAdrr,
                sPort,
                ref rspParams);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            Display_GMP3Echo_Members(rtbDisplay, rspParams);
            btnConnect.Enabled = true;
        }

        private void BtnDisconnect_Click(object sender, EventArgs e)
        {
            btnConnect.Enabled = true;
            paygo.quadanex_CloseComm();
        }

        /// <summary>
        /// API - Full sale (add items + payment) for ERP simulator
        /// Liste sayısına göre: 1 ürün = normal satış, 2+ ürün = batch transaction
        /// </summary>
        public string API_FullSale(List<SaleItem> items, string paymentType = "01")
        {
            try
            {
                int totalAmount = 0;
                // A single item goes through the form's own transaction handler; two or more go to
                // the device in one batch call. An empty list also takes the single-item path,
                // where indexing item 0 throws after the receipt has been opened, and the catch
                // returns a failure result.
                bool isMultipleItems = items.Count > 1;

                // Each Invoke blocks until its UI work is done, so the steps run in order. An
                // exception thrown inside a delegate reaches the outer catch, which turns it into
                // a failure result.
                this.Invoke((MethodInvoker)delegate {
                    if (isMultipleItems)
                    {
                        rtbDisplay.AppendText("=== ÇOK ÜRÜNLİ SATIŞ BAŞLADI (HIZLI) ===\n");
                        rtbDisplay.AppendText($"Toplam Ürün: {items.Count}\n");
                    }
                    else
                    {
                        rtbDisplay.AppendText("=== TEK ÜRÜN SATIŞ ===\n");
                    }

                    // Calculate total
                    foreach (SaleItem item in items)
                    {
                        // Commas are turned into dots and parsed with the invariant culture, so
                        // "12,50" and "12.50" both mean 12.5. Text that does not parse throws
                        // here, before the receipt is opened.
                        decimal amount = decimal.Parse(item.Amount.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                        decimal qty = decimal.Parse(item.Quantity.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                        // Each line total is rounded to whole kuruş, with halves rounded away from
                        // zero. For example, "12,50" times "2" gives 25.00 and adds 2500. A line
                        // total of 0.125 becomes 12.5 kuruş and rounds to 13.
                        decimal itemTotal = amount * qty;
                        // Format: AAAAAAAAAAAACC (12 digit whole + 2 digit kurus) = Total in krs (100x)
                        int krsTotal = (int)Math.Round(itemTotal * 100, MidpointRounding.AwayFromZero);
                        totalAmount += krsTotal;
                        rtbDisplay.AppendText($"  - {item.Name}: {item.Amount} TL x{item.Quantity} = {itemTotal:F2} TL (Dep: {item.Department})\n");
                    }

                    decimal totalTL = (decimal)totalAmount / 100;
                    rtbDisplay.AppendText($"Genel Toplam: {totalTL:F2} TL (Kuruş: {totalAmount})\n");
                    rtbDisplay.ScrollToCaret();
                });
                
                // Step 1: ReceiptBegin
                this.Invoke((MethodInvoker)delegate {
                    // Clearing the VKN and amount boxes keeps values left from an earlier call out
                    // of the receipt-begin command.
                    rtbDisplay.AppendText("1. Belge açılıyor...\n");
                    cmbRcptBegin_DocType.SelectedIndex = 0; // Receipt
                    txtVkn.Text = "";
                    txtRcptBegin_Amount.Text = "";  // Amount
                    dtpReceiptBeginDate.Value = DateTime.Now;
                    dtpReceiptBeginTime.Value = DateTime.Now;
                    BtnOpenDocument_Click(null, null);
                    rtbDisplay.ScrollToCaret();
                });
                // Pauses the calling thread for 200 ms before adding items; the next gaps are 300
                // ms before payment and 200 ms before closing.
                System.Threading.Thread.Sleep(200);

                if (isMultipleItems)
                {
                    // Step 2: ÇOK ÜRÜNLÜ - BatchTran ile
                    string strBatchTranItems = "";
                    
                    // Builds one text block per item, made of Key:value lines numbered from 1 and
                    // ending in a carriage return. Fields left empty are still sent as a key with
                    // no value.
                    for (int i = 0; i < items.Count; i++)
                    {
                        SaleItem item = items[i];
                        int itemNo = i + 1;
                        
                        // A missing department becomes "01", the same default the single-item path
                        // uses.
                        string departmentParam = string.IsNullOrEmpty(item.Department) ? "01" : item.Department;
                        decimal quantity = decimal.Parse(item.Quantity.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                        decimal price = decimal.Parse(item.Amount.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                        
                        strBatchTranItems += $"No:{itemNo}\n";
                        strBatchTranItems += "ProType:A2\n";
                        strBatchTranItems += "DepId:" + departmentParam + "\n";
                        strBatchTranItems += "PLUId:\n";  // Boş bırak
                        strBatchTranItems += "NONTAXId:\n";  // Boş bırak
                        strBatchTranItems += "CollId:00\n";
                        // Quantity is sent in thousandths, cut toward zero and zero-padded to
                        // eight digits. For example, 1.5 becomes 00001500, and 1.2345 gives
                        // 1234.5, which is cut to 01234.
                        strBatchTranItems += "Quantity:" + ((int)(quantity * 1000)).ToString().PadLeft(8, '0') + "\n";
                        // The unit price is sent in kuruş, rounded like the totals and padded to
                        // FIELD_WIDTH.AMOUNT digits. For example, 12.50 becomes 1250 with leading
                        // zeros.
                        strBatchTranItems += "UnitPrice:" + ((int)(Math.Round(price * 100, MidpointRounding.AwayFromZero))).ToString().PadLeft((int)FIELD_WIDTH.AMOUNT, '0') + "\n";
                        strBatchTranItems += "Barcode:\n";  // Boş bırak
                        strBatchTranItems += "Rate:\n";  // Boş bırak
                        
                        // ItemName - UTF8 ile çevrilmiş byte dizisini HEX string olarak gönder
                        UTF8Encoding utf8_converter = new UTF8Encoding();
                        byte[] item_name_bytes = utf8_converter.GetBytes(item.Name);
                        // The name is sent as the hexadecimal form of its UTF-8 bytes, so Turkish
                        // letters go through as multi-byte sequences.
                        strBatchTranItems += "ItemName:" + PCPOSOKC.Utils.ByteArrayToHexString(item_name_bytes, item_name_bytes.Length) + "\n";
                        strBatchTranItems += "Amount:\n";
                        strBatchTranItems += "TranId:\n";
                        strBatchTranItems += "FreeText:\n";
                        strBatchTranItems += "\r";  // VIRTUAL delimiter  
                    }

                    // Add extra newlines to signal end of items
                    if (items.Count > 0)
                    {
                        // Two newlines after the last item block end the whole list.
                        strBatchTranItems += "\n\n";
                    }

                    this.Invoke((MethodInvoker)delegate {
                        rtbDisplay.AppendText($"2. Batch Transaction yapılıyor - {items.Count} ürün tek seferde...\n");
                        
                        BRIMEBEX.BRIMEBEX.DoBatchTranReqParams batchParams = new BRIMEBEX.BRIMEBEX.DoBatchTranReqParams();
                        BRIMEBEX.BRIMEBEX.BatchTranRspParams batchRsp = new BRIMEBEX.BRIMEBEX.BatchTranRspParams();
                        
                        // The count must match the number of blocks built above.
                        batchParams.BatchItemCnt = items.Count;
                        batchParams.strBatchTranItems = strBatchTranItems;
                        
                        // Only InternalErrNum in the batch response decides success; the returned
                        // code is not checked.
                        int ret = paygo.quadanex_DoBatchTran_ToDevice(batchParams, ref batchRsp);
                        // A batch the device did not take ends the sale here, before any payment.
                        if (batchRsp.InternalErrNum != "0")
                            throw new Exception("Batch Transaction yapılamadı: " + paygo.ReturnStatus);

                        rtbDisplay.AppendText("✅ Tüm ürünler tek seferde işlendi!\n");
                        rtbDisplay.ScrollToCaret();
                    });
                }
                else
                {
                    // Step 2: TEK ÜRÜN - Normal A2 transaction

                    SaleItem singleItem = items[0]; // Tek ürün
                    // Reuses the form's transaction screen: selects the A2 type and the
                    // department, fills the item fields and presses the transaction button in
                    // code, exactly as a user would.
                    string targetDep = string.IsNullOrEmpty(singleItem.Department) ? "01" : singleItem.Department;

                    // If no type entry starts with "A2", the type selection is left as it was.
                    this.Invoke((MethodInvoker)delegate {
                        rtbDisplay.AppendText("2. A2 Transaction yapılıyor...\n");

                        // A2 seçimi
                        for (int j = 0; j < cmbDoTranTranType.Items.Count; j++)
                        {
                            string item = cmbDoTranTranType.Items[j].ToString();
                            if (item.StartsWith("A2"))
                            {
                                cmbDoTranTranType.SelectedIndex = j;
                                rtbDisplay.AppendText("A2 seçildi: " + cmbDoTranTranType.Text + "\n");
                                break;
                            }
                        }

                        // Dep seçimi
                        bool found = false;
                        // Matches by prefix of the display text, so a department like "01" selects
                        // the first entry whose text starts with "01".
                        for (int j = 0; j < cmbDoTranDepId.Items.Count; j++)
                        {
                            string item = cmbDoTranDepId.Items[j].ToString();
                            if (item.StartsWith(targetDep))
                            {
                                cmbDoTranDepId.SelectedIndex = j;
                                found = true;
                                rtbDisplay.AppendText("Departman seçildi: " + cmbDoTranDepId.Text + "\n");
                                break;
                            }
                        }

                        // An unknown department falls back to index 1, the same default LoadValues
                        // sets, when the list has more than one entry.
                        if (!found)
                        {
                            rtbDisplay.AppendText("UYARI: Departman " + targetDep + " bulunamadı, varsayılan seçiliyor\n");
                            if (cmbDoTranDepId.Items.Count > 1)
                                cmbDoTranDepId.SelectedIndex = 1;
                        }

                        // Collection seçimi
                        if (cmbCollection.Items.Count > 0)
                            cmbCollection.SelectedIndex = 0;

                        // Ürün bilgilerini ayarla
                        txtDoTranItemName.Text = singleItem.Name;
                        // Same encodings as the batch path: thousandths padded to eight digits,
                        // and kuruş padded to FIELD_WIDTH.AMOUNT.
                        txtDoTranQuantity.Text = ((int)(decimal.Parse(singleItem.Quantity.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) * 1000)).ToString().PadLeft(8, '0');
                        txtUnitPrice.Text = ((int)(Math.Round(decimal.Parse(singleItem.Amount.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) * 100, MidpointRounding.AwayFromZero))).ToString().PadLeft((int)FIELD_WIDTH.AMOUNT, '0');
                        // Every other transaction field is cleared, so values left from an earlier
                        // sale or manual entry are not sent.
                        txtDoTranAmount.Text = "";
                        txtDoTranPLUId.Text = "";
                        txtDoTranNonTaxId.Text = "";
                        txtDoTranBarcode.Text = "";
                        txtDoTranRate.Text = "";
                        txtDoTranTranId.Text = "";
                        txtDoTrnRcptEndMsg.Text = "";

                        BtnDoTransaction_Click(null, null);
                        // Success is read from the library's last response after the click handler
                        // returns; a non-zero code aborts the sale before payment.
                        if (paygo.TranPrms.rspMem.InternalErrNum != "0")
                            throw new Exception("A2 Transaction yapılamadı: " + paygo.ReturnStatus);
                        rtbDisplay.AppendText("✅ Tek ürün işlendi!\n");
                        rtbDisplay.ScrollToCaret();
                    });
                }

                // Ödeme bypass sistemi
                System.Threading.Thread.Sleep(300);

                // Check if payment should be performed
                if (paymentType != "00")
                {
                    // Cash/Card payment - perform payment
                    this.Invoke((MethodInvoker)delegate {
                        // Pays the whole receipt total in kuruş, padded to FIELD_WIDTH.AMOUNT
                        // digits. For example, 2500 is sent as 25.00 TL.
                        string amount = totalAmount.ToString().PadLeft((int)FIELD_WIDTH.AMOUNT, '0');
                        rtbDisplay.AppendText($"3. Payment yapılıyor: {totalAmount} TL → {amount}\n");
                        
                        // Set Payment values
                        txtDoPaymentAmount.Text = amount;
                        
                        // Set Payment Type correctly
                        if (paymentType == "01")
                            cmbDoPaymentPaymentType.SelectedIndex = 0; // Cash - first index
                        else if (paymentType == "02") 
                            cmbDoPaymentPaymentType.SelectedIndex = 1; // Card - second index
                            
                        // Code "01" selects the first payment type and "02" the second; any other
                        // code except "00" keeps the current selection. The currency and flag
                        // lists are reset to index 0.
                        cmbDoPaymentCurrencyIndex.SelectedIndex = 0;
                        cmbDoPaymentCurrencyFlag.SelectedIndex = 0;
                        txtDoPymntExcRate.Text = "";

                        rtbDisplay.AppendText("Payment Type: " + cmbDoPaymentPaymentType.Text + "\n");
                        rtbDisplay.ScrollToCaret();

                        // The payment result is not checked; the sequence goes on to close the
                        // document in any case.
                        BtnDoPayment_Click(null, null);

                    });
                    // With "00", payment and closing are both skipped and the receipt stays open
                    // for payment on the device.
                    System.Threading.Thread.Sleep(200);

                    // Step 4: CloseDocument
                    this.Invoke((MethodInvoker)delegate {
                        // Closes the document with the first format and layout and a fixed closing
                        // text.
                        rtbDisplay.AppendText("4. Belge kapatılıyor...\n");
                        cmbCloseDocument_Format.SelectedIndex = 0;
                        cmbCloseDocument_Duzen.SelectedIndex = 0;
                        txtCloseDocumentData.Text = "Teşekkür ederiz";
                        ButtonCloseDocument_Click(null, null);
                        rtbDisplay.AppendText("=== SATIŞ TAMAMLANDI ===\n");
                        rtbDisplay.ScrollToCaret();
                    });
                }
                else
                {
                    // Ödeme bypass - cihaz kendi ödeme sistemini kullanacak
                    this.Invoke((MethodInvoker)delegate {
                        rtbDisplay.AppendText("3. Ödeme atlandı - Cihazdan yapılacak\n");
                        rtbDisplay.AppendText("=== ÜRÜNLER EKLENDİ - ÖDEME CİHAZDAN YAPILACAK ===\n");
                        rtbDisplay.ScrollToCaret();
                    });
                }

                // API Sonucu
                string successMessage = (paymentType == "00") ? "Ürünler eklendi, ödeme cihazdan yapılacak" : 
                                      isMultipleItems ? "Çoklu satış tamamlandı" : "Tek ürün satış tamamlandı";
                
                // Builds the JSON reply by hand; totalAmount is in kuruş, and statusCode is the
                // library's last status after all steps.
                return $"{{\"success\":true,\"message\":\"{successMessage}\",\"itemCount\":{items.Count},\"totalAmount\":{totalAmount},\"paymentType\":\"{paymentType}\",\"statusCode\":\"{paygo.ReturnStatus}\"}}";
            }
            catch (Exception ex)
            {
                // Only the exception message is returned; steps already sent to the device are not
                // undone.
                return $"{{\"success\":false,\"message\":\"SATIŞ HATA: {ex.Message}\"}}";
            }
        }

        /// <summary>
        /// API - Full sale (auto sequence) for ERP simulator - Single item backwards compatibility
        /// </summary>
        public string API_FullSale(string amount, string itemName, string paymentType = "01", string department = "01")
        {
            // Convert single params to list format
            List<SaleItem> items = new List<SaleItem>
            {
                new SaleItem { Name = itemName, Amount = amount, Quantity = "1", Department = department }
            };
            
            // Quantity is fixed at "1", so the total equals the parsed amount.
            return API_FullSale(items, paymentType);
        }

        /// <summary>
        /// API - Test detailed A2 transaction with specific values
        /// </summary>
        public string API_TestDetailedSale()
        {
            try
            {
                // Logs the first three entries, at most, of the type and department lists, then
                // runs one transaction with fixed test values. Success is reported whenever no
                // exception escapes; the device result is not examined.
                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText("=== DETAYLI TEST ===\n");
                    
                    // ComboBox'ların içeriklerini göster
                    rtbDisplay.AppendText("ComboBox İçerikleri:\n");
                    rtbDisplay.AppendText($"TranType Count: {cmbDoTranTranType.Items.Count}\n");
                    for (int i = 0; i < Math.Min(3, cmbDoTranTranType.Items.Count); i++)
                    {
                        rtbDisplay.AppendText($"  [{i}]: {cmbDoTranTranType.Items[i]}\n");
                    }
                    
                    rtbDisplay.AppendText($"DepId Count: {cmbDoTranDepId.Items.Count}\n");
                    for (int i = 0; i < Math.Min(3, cmbDoTranDepId.Items.Count); i++)
                    {
                        rtbDisplay.AppendText($"  [{i}]: {cmbDoTranDepId.Items[i]}\n");
                    }
                    
                    // Seçimleri ayarla
                    cmbDoTranTranType.SelectedIndex = 0;
                    // Uses fixed indexes instead of searching by text, so the transaction type is
                    // whichever entry comes first in that list.
                    cmbDoTranDepId.SelectedIndex = 1;
                    cmbCollection.SelectedIndex = 0;
                    
                    rtbDisplay.AppendText("Seçimler:\n");
                    rtbDisplay.AppendText($"ProcessType: '{cmbDoTranTranType.Text}'\n");
                    rtbDisplay.AppendText($"Department: '{cmbDoTranDepId.Text}'\n");
                    rtbDisplay.AppendText($"Collection: '{cmbCollection.Text}'\n");
                    
                    // Test değerleri
                    txtDoTranAmount.Text = "1500";
                    txtDoTranItemName.Text = "TEST ÜRÜN";
                    txtDoTranQuantity.Text = "1";
                    
                    rtbDisplay.AppendText("Değerler ayarlandı, işlem yapılıyor...\n");
                    rtbDisplay.ScrollToCaret();

                    // Direkt transaction yap
                    BtnDoTransaction_Click(null, null);
                });

                return "{\"success\":true,\"message\":\"Detaylı test tamamlandı\"}";
            }
            catch (Exception ex)
            {
                return "{\"success\":false,\"message\":\"" + ex.Message + "\"}";
            }
        }

        /// <summary>
        /// API - Z Raporu yazdır
        /// </summary>
        public string API_ZReport()
        {
            try
            {
                // Runs the Z report menu handler on the UI thread and reports success when it
                // returns without an exception.
                this.Invoke((MethodInvoker)delegate {
                    TsZDaily_Click(null, null);
                });

                return "{\"success\":true,\"message\":\"Z Raporu yazdırıldı\"}";
            }
            catch (Exception ex)
            {
                return "{\"success\":false,\"message\":\"" + ex.Message + "\"}";
            }
        }

        /// <summary>
        /// API - X Raporu yazdır
        /// </summary>
        public string API_XReport()
        {
            try
            {
                // Same as API_ZReport, but for the X report menu handler.
                this.Invoke((MethodInvoker)delegate {
                    TsXDaily_Click(null, null);
                });

                return "{\"success\":true,\"message\":\"X Raporu yazdırıldı\"}";
            }
            catch (Exception ex)
            {
                return "{\"success\":false,\"message\":\"" + ex.Message + "\"}";
            }
        }
    }
}
