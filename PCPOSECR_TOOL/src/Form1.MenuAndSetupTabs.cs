/*
 * Lays out and wires part of the main form. It covers the two Z summary report pages and the sales
 * report page for the financial memory, a bank slip copy page, a Z report copy page, the top menu
 * strip with its nested report menus, and setup pages for header lines, daily totals, free
 * printing, exchange, VAT rates, receipt inquiry, power off or restart, and PLU setting. The work
 * is all property assignment: parent and child links are built with Controls.Add and
 * DropDownItems.AddRange, and Click and KeyPress handlers declared on Form1 are subscribed, so
 * what a button or menu item does is decided entirely by those handlers. Every control touched
 * here is a field of Form1 and must already hold an instance before InitializeMenuAndSetupTabs
 * runs, because each statement dereferences one of them. Running the method a second time would
 * subscribe every handler again, so each click would fire twice, and it would append the combo box
 * entries a second time.
 */
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace PCPOSECR_TOOL
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect is the state it leaves on the
        /// controls, so the order inside only matters where a parent must receive its children and
        /// where a handler must be subscribed once.
        /// </summary>
        private void InitializeMenuAndSetupTabs()
        {
            // Custom makes the picker draw its value with the pattern held in CustomFormat; no
            // pattern is assigned in this method, so what the end picker shows depends entirely on
            // whatever CustomFormat holds when it is drawn.
            dtpFMReport_ZSummry_D2.Format = DateTimePickerFormat.Custom;
            // The end picker sits 63 pixels below the start picker (y 98 against 35), and both use
            // x 157 so their left edges line up; the END label at y 103 is 5 pixels lower than the
            // picker so the two texts share a baseline.
            dtpFMReport_ZSummry_D2.Location = new System.Drawing.Point(157, 98);
            dtpFMReport_ZSummry_D2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            dtpFMReport_ZSummry_D2.Name = "dtpFMReport_ZSummry_D2";
            dtpFMReport_ZSummry_D2.Size = new System.Drawing.Size(177, 20);
            // TabIndex 22 follows the start picker's 21, so Tab moves from the beginning date to
            // the end date; the labels take 23 and 24, but labels never receive focus, so they do
            // not interrupt that order.
            dtpFMReport_ZSummry_D2.TabIndex = 22;
            // label56
            label56.AutoSize = true;
            // With AutoSize on, the label resizes itself to its text and font, so the 33 by 13
            // size written below is replaced at runtime; to move the caption, change Location
            // rather than Size.
            label56.ForeColor = SystemColors.MenuText;
            label56.ImeMode = ImeMode.NoControl;
            label56.Location = new System.Drawing.Point(59, 103);
            label56.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label56.Name = "label56";
            label56.Size = new System.Drawing.Size(33, 13);
            label56.TabIndex = 24;
            label56.Text = "END";
            // dtpFMReport_ZSummry_D1
            dtpFMReport_ZSummry_D1.Format = DateTimePickerFormat.Custom;
            // Start picker, placed 5 pixels above its BEGINNING label (35 against 40), the same
            // offset the END pair uses.
            dtpFMReport_ZSummry_D1.Location = new System.Drawing.Point(157, 35);
            dtpFMReport_ZSummry_D1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            dtpFMReport_ZSummry_D1.Name = "dtpFMReport_ZSummry_D1";
            dtpFMReport_ZSummry_D1.Size = new System.Drawing.Size(177, 20);
            dtpFMReport_ZSummry_D1.TabIndex = 21;
            // label57
            label57.AutoSize = true;
            // Same colour, margin and font handling as the END label, so the two captions read as
            // one pair beside the two pickers.
            label57.ForeColor = SystemColors.MenuText;
            label57.ImeMode = ImeMode.NoControl;
            label57.Location = new System.Drawing.Point(59, 40);
            label57.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label57.Name = "label57";
            label57.Size = new System.Drawing.Size(76, 13);
            label57.TabIndex = 23;
            label57.Text = "BEGINNING";
            // tpFMReport_ZSummry_ZZ
            tpFMReport_ZSummry_ZZ.BackColor = Color.Silver;
            // These five controls are the page's whole content: two Z number fields, their two
            // captions and one PRINT button; none of them overlap, so the add order affects only
            // z-order and not what is seen.
            tpFMReport_ZSummry_ZZ.Controls.Add(txtFMReport_ZSummry_Z2);
            tpFMReport_ZSummry_ZZ.Controls.Add(btnFMReport_ZSummry_ZZ);
            tpFMReport_ZSummry_ZZ.Controls.Add(label58);
            tpFMReport_ZSummry_ZZ.Controls.Add(label59);
            tpFMReport_ZSummry_ZZ.Controls.Add(txtFMReport_ZSummry_Z1);
            // The TabControl that owns a page sets its bounds to its own display area, so this
            // location and the 502 by 202 size are design values; each of the four report pages
            // built in this method uses the same pair.
            tpFMReport_ZSummry_ZZ.Location = new System.Drawing.Point(4, 22);
            tpFMReport_ZSummry_ZZ.Name = "tpFMReport_ZSummry_ZZ";
            tpFMReport_ZSummry_ZZ.Padding = new System.Windows.Forms.Padding(3);
            tpFMReport_ZSummry_ZZ.Size = new System.Drawing.Size(502, 202);
            tpFMReport_ZSummry_ZZ.TabIndex = 17;
            // This caption is the text shown on the page's tab header.
            tpFMReport_ZSummry_ZZ.Text = "FM Z SUMMARY BETWEEN TWO Z NO";
            // txtFMReport_ZSummry_Z2
            txtFMReport_ZSummry_Z2.Location = new System.Drawing.Point(190, 83);
            txtFMReport_ZSummry_Z2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            // MaxLength 4 caps what a user can type at four characters, for example 9999 as
            // digits; it does not limit text assigned from code, so a value set programmatically
            // can be longer.
            txtFMReport_ZSummry_Z2.MaxLength = 4;
            txtFMReport_ZSummry_Z2.Name = "txtFMReport_ZSummry_Z2";
            txtFMReport_ZSummry_Z2.Size = new System.Drawing.Size(222, 20);
            txtFMReport_ZSummry_Z2.TabIndex = 25;
            // KeyPress fires for each typed character before it reaches the box, and a handler
            // that sets e.Handled stops that character; the end field has its own handler rather
            // than sharing the start field's.
            txtFMReport_ZSummry_Z2.KeyPress += TxtFMReport_ZSummry_Z2_KeyPress;
            // btnFMReport_ZSummry_ZZ
            btnFMReport_ZSummry_ZZ.ForeColor = SystemColors.MenuText;
            btnFMReport_ZSummry_ZZ.ImeMode = ImeMode.NoControl;
            btnFMReport_ZSummry_ZZ.Location = new System.Drawing.Point(311, 120);
            btnFMReport_ZSummry_ZZ.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            btnFMReport_ZSummry_ZZ.Name = "btnFMReport_ZSummry_ZZ";
            btnFMReport_ZSummry_ZZ.Size = new System.Drawing.Size(100, 43);
            // TabIndex 24 sits between the start field's 20 and the end field's 25, so pressing
            // Tab in the start field moves focus to PRINT before it reaches the end field.
            btnFMReport_ZSummry_ZZ.TabIndex = 24;
            btnFMReport_ZSummry_ZZ.Text = "PRINT";
            btnFMReport_ZSummry_ZZ.UseVisualStyleBackColor = true;
            // Subscribed once here; adding the same handler again anywhere would make a single
            // click run the Z summary print twice.
            btnFMReport_ZSummry_ZZ.Click += BtnFMReport_ZSummry_ZZ_Click;
            // label58
            label58.AutoSize = true;
            label58.ForeColor = SystemColors.MenuText;
            label58.ImeMode = ImeMode.NoControl;
            // ZNO END caption at y 87, 4 pixels below the top of the end field it describes, and
            // at x 91, left of the fields' x 190.
            label58.Location = new System.Drawing.Point(91, 87);
            label58.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label58.Name = "label58";
            label58.Size = new System.Drawing.Size(63, 13);
            label58.TabIndex = 23;
            label58.Text = "ZNO END";
            // label59
            label59.AutoSize = true;
            label59.ForeColor = SystemColors.MenuText;
            label59.ImeMode = ImeMode.NoControl;
            // ZNO START caption, kept 8 pixels below its field's top (39 against 31) and in the
            // same x 91 column as the end caption.
            label59.Location = new System.Drawing.Point(91, 39);
            label59.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label59.Name = "label59";
            label59.Size = new System.Drawing.Size(78, 13);
            label59.TabIndex = 22;
            label59.Text = "ZNO START";
            // txtFMReport_ZSummry_Z1
            txtFMReport_ZSummry_Z1.Location = new System.Drawing.Point(190, 31);
            txtFMReport_ZSummry_Z1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            txtFMReport_ZSummry_Z1.MaxLength = 4;
            txtFMReport_ZSummry_Z1.Name = "txtFMReport_ZSummry_Z1";
            txtFMReport_ZSummry_Z1.Size = new System.Drawing.Size(222, 20);
            txtFMReport_ZSummry_Z1.TabIndex = 20;
            // Separate KeyPress handler for the start field, subscribed once like the end field's.
            txtFMReport_ZSummry_Z1.KeyPress += TxtFMReport_ZSummry_Z1_KeyPress;
            // tpFMReport_Sale
            tpFMReport_Sale.BackColor = Color.Silver;
            // The sales report page holds just three controls: one PRINT button, one ZNO caption
            // and one Z number field.
            tpFMReport_Sale.Controls.Add(btnFMReport_Sale);
            tpFMReport_Sale.Controls.Add(label61);
            tpFMReport_Sale.Controls.Add(txtFMReport_Sale);
            tpFMReport_Sale.Location = new System.Drawing.Point(4, 22);
            tpFMReport_Sale.Name = "tpFMReport_Sale";
            tpFMReport_Sale.Padding = new System.Windows.Forms.Padding(3);
            tpFMReport_Sale.Size = new System.Drawing.Size(502, 202);
            tpFMReport_Sale.TabIndex = 18;
            tpFMReport_Sale.Text = "FM SALES REPORT";
            // btnFMReport_Sale
            btnFMReport_Sale.ForeColor = SystemColors.MenuText;
            btnFMReport_Sale.ImeMode = ImeMode.NoControl;
            // Same position and size as the Z summary PRINT button, so PRINT stays on the same
            // spot when the user switches between these two tabs.
            btnFMReport_Sale.Location = new System.Drawing.Point(311, 120);
            btnFMReport_Sale.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            btnFMReport_Sale.Name = "btnFMReport_Sale";
            btnFMReport_Sale.Size = new System.Drawing.Size(100, 43);
            // TabIndex 29 is higher than the field's 25, so focus reaches the Z number before the
            // button; the caption's 27 has no effect because labels are skipped.
            btnFMReport_Sale.TabIndex = 29;
            btnFMReport_Sale.Text = "PRINT";
            btnFMReport_Sale.UseVisualStyleBackColor = true;
            btnFMReport_Sale.Click += BtnFMReport_Sale_Click;
            // label61
            label61.AutoSize = true;
            label61.ForeColor = SystemColors.MenuText;
            label61.ImeMode = ImeMode.NoControl;
            label61.Location = new System.Drawing.Point(91, 39);
            label61.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label61.Name = "label61";
            label61.Size = new System.Drawing.Size(33, 13);
            label61.TabIndex = 27;
            label61.Text = "ZNO";
            // txtFMReport_Sale
            txtFMReport_Sale.Location = new System.Drawing.Point(190, 31);
            txtFMReport_Sale.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            // Same four character limit as the Z summary fields, for example a Z number up to
            // 9999.
            txtFMReport_Sale.MaxLength = 4;
            txtFMReport_Sale.Name = "txtFMReport_Sale";
            txtFMReport_Sale.Size = new System.Drawing.Size(222, 20);
            txtFMReport_Sale.TabIndex = 25;
            // Own KeyPress handler, so any filtering of typed characters on this field is decided
            // by TxtFMReport_Sale_KeyPress alone.
            txtFMReport_Sale.KeyPress += TxtFMReport_Sale_KeyPress;
            // tpBankSlipCopy
            tpBankSlipCopy.BackColor = Color.LightGray;
            // Eleven children: a slip type combo, four text fields (Z number, the field captioned
            // PLU NO, EKÜ number, acquirer ID), a caption for each of those five inputs and one
            // PRINT button.
            tpBankSlipCopy.Controls.Add(txtSlipCopy_AcquirerID);
            tpBankSlipCopy.Controls.Add(label174);
            tpBankSlipCopy.Controls.Add(cmbPrintReportSlipType);
            tpBankSlipCopy.Controls.Add(label171);
            tpBankSlipCopy.Controls.Add(txtSlipCopy_EkuNo);
            tpBankSlipCopy.Controls.Add(lblSlipCopyEkuNo);
            tpBankSlipCopy.Controls.Add(txtSlipCopy_FisNo);
            tpBankSlipCopy.Controls.Add(lblSlipCopyRNo);
            tpBankSlipCopy.Controls.Add(txtSlipCopy_ZNo);
            tpBankSlipCopy.Controls.Add(lblSlipCopyZNo);
            tpBankSlipCopy.Controls.Add(btnBankSlipCopy);
            tpBankSlipCopy.Location = new System.Drawing.Point(4, 22);
            tpBankSlipCopy.Name = "tpBankSlipCopy";
            tpBankSlipCopy.Padding = new System.Windows.Forms.Padding(3);
            tpBankSlipCopy.Size = new System.Drawing.Size(502, 202);
            tpBankSlipCopy.TabIndex = 19;
            tpBankSlipCopy.Text = "BANK ADDITIONAL COPY";
            // txtSlipCopy_AcquirerID
            txtSlipCopy_AcquirerID.Location = new System.Drawing.Point(365, 76);
            // Capped at four characters; no KeyPress handler is attached to any text box on this
            // page, so what may be typed is limited only by MaxLength.
            txtSlipCopy_AcquirerID.MaxLength = 4;
            txtSlipCopy_AcquirerID.Name = "txtSlipCopy_AcquirerID";
            txtSlipCopy_AcquirerID.Size = new System.Drawing.Size(121, 20);
            txtSlipCopy_AcquirerID.TabIndex = 44;
            // label174
            label174.AutoSize = true;
            label174.ImeMode = ImeMode.NoControl;
            label174.Location = new System.Drawing.Point(258, 79);
            label174.Name = "label174";
            label174.Size = new System.Drawing.Size(92, 13);
            label174.TabIndex = 43;
            label174.Text = "ACQUİRER ID ";
            // cmbPrintReportSlipType
            cmbPrintReportSlipType.FormattingEnabled = true;
            // At x 113 and 373 wide it ends at x 486, the same right edge as the 121 wide fields
            // and button starting at x 365.
            cmbPrintReportSlipType.Location = new System.Drawing.Point(113, 8);
            cmbPrintReportSlipType.Name = "cmbPrintReportSlipType";
            cmbPrintReportSlipType.Size = new System.Drawing.Size(373, 21);
            cmbPrintReportSlipType.TabIndex = 38;
            // Two separate handlers: SelectedIndexChanged runs whenever the selection changes,
            // whether by the user or by code, and Click runs on a mouse click on the control
            // regardless of any selection.
            cmbPrintReportSlipType.SelectedIndexChanged += CmbPrintReportSlipType_SelectedIndexChanged;
            cmbPrintReportSlipType.Click += CmbPrintReportSlipType_Click;
            // label171
            label171.AutoSize = true;
            label171.ImeMode = ImeMode.NoControl;
            label171.Location = new System.Drawing.Point(6, 16);
            label171.Name = "label171";
            label171.Size = new System.Drawing.Size(70, 13);
            label171.TabIndex = 37;
            label171.Text = "SLIP TYPE";
            // txtSlipCopy_EkuNo
            txtSlipCopy_EkuNo.Location = new System.Drawing.Point(114, 76);
            txtSlipCopy_EkuNo.Name = "txtSlipCopy_EkuNo";
            txtSlipCopy_EkuNo.Size = new System.Drawing.Size(121, 20);
            txtSlipCopy_EkuNo.TabIndex = 36;
            // lblSlipCopyEkuNo
            lblSlipCopyEkuNo.AutoSize = true;
            lblSlipCopyEkuNo.ImeMode = ImeMode.NoControl;
            lblSlipCopyEkuNo.Location = new System.Drawing.Point(24, 83);
            lblSlipCopyEkuNo.Name = "lblSlipCopyEkuNo";
            lblSlipCopyEkuNo.Size = new System.Drawing.Size(58, 13);
            lblSlipCopyEkuNo.TabIndex = 35;
            lblSlipCopyEkuNo.Text = "EKÜ NO ";
            // txtSlipCopy_FisNo
            txtSlipCopy_FisNo.Location = new System.Drawing.Point(365, 41);
            // Up to six characters, for example 999999, as the value for the field captioned PLU
            // NO; note the control is named FisNo but shown to the user as PLU NO.
            txtSlipCopy_FisNo.MaxLength = 6;
            txtSlipCopy_FisNo.Name = "txtSlipCopy_FisNo";
            txtSlipCopy_FisNo.Size = new System.Drawing.Size(121, 20);
            txtSlipCopy_FisNo.TabIndex = 34;
            // lblSlipCopyRNo
            lblSlipCopyRNo.AutoSize = true;
            lblSlipCopyRNo.ImeMode = ImeMode.NoControl;
            lblSlipCopyRNo.Location = new System.Drawing.Point(275, 49);
            lblSlipCopyRNo.Name = "lblSlipCopyRNo";
            lblSlipCopyRNo.Size = new System.Drawing.Size(53, 13);
            lblSlipCopyRNo.TabIndex = 33;
            lblSlipCopyRNo.Text = "PLU NO";
            // txtSlipCopy_ZNo
            txtSlipCopy_ZNo.Location = new System.Drawing.Point(114, 41);
            // Four character limit, matching the Z number fields on the financial memory pages.
            txtSlipCopy_ZNo.MaxLength = 4;
            txtSlipCopy_ZNo.Name = "txtSlipCopy_ZNo";
            txtSlipCopy_ZNo.Size = new System.Drawing.Size(121, 20);
            txtSlipCopy_ZNo.TabIndex = 32;
            // lblSlipCopyZNo
            lblSlipCopyZNo.AutoSize = true;
            lblSlipCopyZNo.ImeMode = ImeMode.NoControl;
            lblSlipCopyZNo.Location = new System.Drawing.Point(24, 44);
            lblSlipCopyZNo.Name = "lblSlipCopyZNo";
            lblSlipCopyZNo.Size = new System.Drawing.Size(37, 13);
            lblSlipCopyZNo.TabIndex = 31;
            lblSlipCopyZNo.Text = "Z NO";
            // btnBankSlipCopy
            btnBankSlipCopy.ForeColor = SystemColors.MenuText;
            btnBankSlipCopy.ImeMode = ImeMode.NoControl;
            // Placed at y 145, below the acquirer row that ends at y 96, and 121 wide to match the
            // right column of fields.
            btnBankSlipCopy.Location = new System.Drawing.Point(365, 145);
            btnBankSlipCopy.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            btnBankSlipCopy.Name = "btnBankSlipCopy";
            btnBankSlipCopy.Size = new System.Drawing.Size(121, 43);
            btnBankSlipCopy.TabIndex = 30;
            btnBankSlipCopy.Text = "PRINT";
            btnBankSlipCopy.UseVisualStyleBackColor = true;
            // The single action on this page; whatever is printed depends on how
            // BtnBankSlipCopy_Click reads the fields above.
            btnBankSlipCopy.Click += BtnBankSlipCopy_Click;
            // tpReportCopy
            tpReportCopy.BackColor = Color.LightGray;
            // Three children only; unlike the other report pages no Padding is set on this page.
            tpReportCopy.Controls.Add(lblZReportCopyZNo);
            tpReportCopy.Controls.Add(txtZReportCopy_ZNo);
            tpReportCopy.Controls.Add(btnZReport_Copy);
            tpReportCopy.Location = new System.Drawing.Point(4, 22);
            tpReportCopy.Name = "tpReportCopy";
            tpReportCopy.Size = new System.Drawing.Size(502, 202);
            tpReportCopy.TabIndex = 20;
            tpReportCopy.Text = "Report Copy";
            // lblZReportCopyZNo
            lblZReportCopyZNo.AutoSize = true;
            lblZReportCopyZNo.ForeColor = SystemColors.MenuText;
            lblZReportCopyZNo.ImeMode = ImeMode.NoControl;
            lblZReportCopyZNo.Location = new System.Drawing.Point(60, 38);
            lblZReportCopyZNo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblZReportCopyZNo.Name = "lblZReportCopyZNo";
            lblZReportCopyZNo.Size = new System.Drawing.Size(37, 13);
            lblZReportCopyZNo.TabIndex = 72;
            // Caption at y 38, 6 pixels below the top of the field it labels.
            lblZReportCopyZNo.Text = "Z NO";
            // txtZReportCopy_ZNo
            txtZReportCopy_ZNo.Location = new System.Drawing.Point(191, 32);
            txtZReportCopy_ZNo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            // Four character limit; no KeyPress handler is attached, unlike the Z number fields on
            // the financial memory pages.
            txtZReportCopy_ZNo.MaxLength = 4;
            txtZReportCopy_ZNo.Name = "txtZReportCopy_ZNo";
            txtZReportCopy_ZNo.Size = new System.Drawing.Size(142, 20);
            txtZReportCopy_ZNo.TabIndex = 71;
            // btnZReport_Copy
            btnZReport_Copy.ForeColor = SystemColors.MenuText;
            btnZReport_Copy.ImeMode = ImeMode.NoControl;
            // The button's x 328 plus its width 100 ends at 428, beyond the field's right edge at
            // 333 (191 plus 142).
            btnZReport_Copy.Location = new System.Drawing.Point(328, 113);
            btnZReport_Copy.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            btnZReport_Copy.Name = "btnZReport_Copy";
            btnZReport_Copy.Size = new System.Drawing.Size(100, 43);
            btnZReport_Copy.TabIndex = 70;
            btnZReport_Copy.Text = "PRINT";
            btnZReport_Copy.UseVisualStyleBackColor = true;
            btnZReport_Copy.Click += BtnZReport_Copy_Click;
            // menuStrip1
            menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            // The array order is the left to right order of the top level menus: X, Z, EJ,
            // financial memory, then audit.
            menuStrip1.Items.AddRange(new ToolStripItem[] { tsX, tsZ, tsEJReport, tsFMReport, tsAuditReport });
            // Flow lets items wrap onto a new row: the design widths 92, 91, 97 and 233 add to 513
            // and fit in the 537 wide strip, but adding the audit item's 120 gives 633, so the
            // audit menu drops to a second row.
            menuStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Padding = new System.Windows.Forms.Padding(2, 2, 0, 2);
            // The 51 pixel height leaves room for two rows of roughly 24 pixels plus the 2 pixel
            // top and bottom padding, which the wrapped audit menu needs; the 537 width equals the
            // width of the setup pages.
            menuStrip1.Size = new System.Drawing.Size(537, 51);
            menuStrip1.TabIndex = 60;
            menuStrip1.Text = "menuStrip1";
            // tsX
            tsX.DropDownItems.AddRange(new ToolStripItem[] { tsXDaily, tsXPLUSale });
            // Top level captions are bold 10.8 point; the drop-down entries get no font in this
            // method.
            tsX.Font = new System.Drawing.Font("Segoe UI", 10.8F, System.Drawing.FontStyle.Bold);
            tsX.Name = "tsX";
            tsX.Size = new System.Drawing.Size(92, 24);
            tsX.Text = "X REPORT";
            // tsXDaily
            tsXDaily.Name = "tsXDaily";
            tsXDaily.Size = new System.Drawing.Size(243, 24);
            tsXDaily.Text = "X DAILY SALES REPORT";
            // Leaf entries are the only items with Click handlers, so a click on a parent that
            // opens a drop-down runs nothing of its own.
            tsXDaily.Click += TsXDaily_Click;
            // tsXPLUSale
            tsXPLUSale.Name = "tsXPLUSale";
            tsXPLUSale.Size = new System.Drawing.Size(243, 24);
            tsXPLUSale.Text = "X PLU SALES REPORT";
            tsXPLUSale.Click += TsXPLUSale_Click;
            // tsZ
            tsZ.DropDownItems.AddRange(new ToolStripItem[] { tsZDaily, tsZPLU, tsZReportCopy });
            tsZ.Font = new System.Drawing.Font("Segoe UI", 10.8F, System.Drawing.FontStyle.Bold);
            tsZ.Name = "tsZ";
            tsZ.Size = new System.Drawing.Size(91, 24);
            tsZ.Text = "Z REPORT";
            // tsZDaily
            tsZDaily.Name = "tsZDaily";
            tsZDaily.Size = new System.Drawing.Size(242, 24);
            tsZDaily.Text = "Z DAILY SALES REPORT";
            tsZDaily.Click += TsZDaily_Click;
            // tsZPLU
            tsZPLU.Name = "tsZPLU";
            tsZPLU.Size = new System.Drawing.Size(242, 24);
            tsZPLU.Text = "Z PLU SALES REPORT";
            tsZPLU.Click += TsZPLU_Click;
            // tsZReportCopy
            tsZReportCopy.Name = "tsZReportCopy";
            tsZReportCopy.Size = new System.Drawing.Size(242, 24);
            tsZReportCopy.Text = "PRINT COPY Z";
            // Separate handler for the Z copy entry; the Report Copy page holds the Z number field
            // and button that a copy needs.
            tsZReportCopy.Click += TsZReportCopy_Click;
            // tsEJReport
            tsEJReport.DropDownItems.AddRange(new ToolStripItem[] { tsEJDetail, tsEJZDetail, tsEJRDetail, tsEJRCopy });
            tsEJReport.Font = new System.Drawing.Font("Segoe UI", 10.8F, System.Drawing.FontStyle.Bold);
            tsEJReport.Name = "tsEJReport";
            tsEJReport.Size = new System.Drawing.Size(97, 24);
            tsEJReport.Text = "EJ REPORT";
            // tsEJDetail
            tsEJDetail.Name = "tsEJDetail";
            tsEJDetail.Size = new System.Drawing.Size(216, 24);
            tsEJDetail.Text = "EJ DETAIL REPORT";
            tsEJDetail.Click += TsEJDetail_Click;
            // tsEJZDetail
            tsEJZDetail.Name = "tsEJZDetail";
            tsEJZDetail.Size = new System.Drawing.Size(216, 24);
            tsEJZDetail.Text = "EJ Z REPORT";
            tsEJZDetail.Click += TsEJZDetail_Click;
            // tsEJRDetail
            tsEJRDetail.DropDownItems.AddRange(new ToolStripItem[] { tsEJDetail_DT, tsEJDetail_ZR });
            tsEJRDetail.Name = "tsEJRDetail";
            tsEJRDetail.Size = new System.Drawing.Size(216, 24);
            tsEJRDetail.Text = "EJ RECEIPT REPORT";
            // tsEJDetail_DT
            tsEJDetail_DT.Name = "tsEJDetail_DT";
            tsEJDetail_DT.Size = new System.Drawing.Size(167, 24);
            tsEJDetail_DT.Text = "DATE / TIME";
            // The caption DATE / TIME appears on three different leaves; they are distinct objects
            // with distinct handlers, so the handler, not the caption, tells which branch the user
            // picked.
            tsEJDetail_DT.Click += TsEJDetail_DT_Click;
            // tsEJDetail_ZR
            tsEJDetail_ZR.Name = "tsEJDetail_ZR";
            tsEJDetail_ZR.Size = new System.Drawing.Size(167, 24);
            tsEJDetail_ZR.Text = "Z NO / R NO";
            tsEJDetail_ZR.Click += TsEJDetail_ZR_Click;
            // tsEJRCopy
            tsEJRCopy.DropDownItems.AddRange(new ToolStripItem[] { tsEJRCopy_Single, tsEJRCopy_Periodic });
            tsEJRCopy.Name = "tsEJRCopy";
            tsEJRCopy.Size = new System.Drawing.Size(216, 24);
            tsEJRCopy.Text = "EJ RECEIPT COPY";

            // tsEJRCopy_Single
            tsEJRCopy_Single.DropDownItems.AddRange(new ToolStripItem[] { tsEJRCopy_Single_DT, tsEJRCopy_Single_DTR, tsEJRCopy_Single_ZR });
            tsEJRCopy_Single.Name = "tsEJRCopy_Single";
            tsEJRCopy_Single.Size = new System.Drawing.Size(234, 24);
            tsEJRCopy_Single.Text = "SINGLE RECEIPT COPY";
            // tsEJRCopy_Single_DT
            tsEJRCopy_Single_DT.Name = "tsEJRCopy_Single_DT";
            tsEJRCopy_Single_DT.Size = new System.Drawing.Size(219, 24);
            tsEJRCopy_Single_DT.Text = "DATE / TIME";
            tsEJRCopy_Single_DT.Click += TsEJRCopy_Single_DT_Click;
            // tsEJRCopy_Single_DTR
            tsEJRCopy_Single_DTR.Name = "tsEJRCopy_Single_DTR";
            tsEJRCopy_Single_DTR.Size = new System.Drawing.Size(219, 24);
            tsEJRCopy_Single_DTR.Text = "DATE / TIME / R NO";
            // Middle option combines date, time and receipt number; its handler is separate from
            // both neighbours.
            tsEJRCopy_Single_DTR.Click += TsEJRCopy_Single_DTR_Click;
            // tsEJRCopy_Single_ZR
            tsEJRCopy_Single_ZR.Name = "tsEJRCopy_Single_ZR";
            tsEJRCopy_Single_ZR.Size = new System.Drawing.Size(219, 24);
            tsEJRCopy_Single_ZR.Text = "Z NO / R NO";
            tsEJRCopy_Single_ZR.Click += TsEJRCopy_Single_ZR_Click;

            // tsEJRCopy_Periodic
            tsEJRCopy_Periodic.DropDownItems.AddRange(new ToolStripItem[] { tsEJRCopy_Periodic_DT, tsEJRCopy_Periodic_ZR, tsEJRCopy_Periodic_ZT });
            tsEJRCopy_Periodic.Name = "tsEJRCopy_Periodic";
            tsEJRCopy_Periodic.Size = new System.Drawing.Size(234, 24);
            tsEJRCopy_Periodic.Text = "BATCH RECEIPT COPY";
            // tsEJRCopy_Periodic_DT
            tsEJRCopy_Periodic_DT.Name = "tsEJRCopy_Periodic_DT";
            tsEJRCopy_Periodic_DT.Size = new System.Drawing.Size(167, 24);
            tsEJRCopy_Periodic_DT.Text = "DATE / TIME";
            tsEJRCopy_Periodic_DT.Click += TsEJRCopy_Periodic_DT_Click;
            // tsEJRCopy_Periodic_ZR
            tsEJRCopy_Periodic_ZR.Name = "tsEJRCopy_Periodic_ZR";
            tsEJRCopy_Periodic_ZR.Size = new System.Drawing.Size(167, 24);
            tsEJRCopy_Periodic_ZR.Text = "Z NO / R NO";
            tsEJRCopy_Periodic_ZR.Click += TsEJRCopy_Periodic_ZR_Click;
            // tsEJRCopy_Periodic_ZT
            tsEJRCopy_Periodic_ZT.Name = "tsEJRCopy_Periodic_ZT";
            tsEJRCopy_Periodic_ZT.Size = new System.Drawing.Size(167, 24);
            tsEJRCopy_Periodic_ZT.Text = "Z NO / TIME";
            // The Z number and time option exists only under batch copies, not under single
            // copies.
            tsEJRCopy_Periodic_ZT.Click += TsEJRCopy_Periodic_ZT_Click;


            // tsFMReport
            tsFMReport.DropDownItems.AddRange(new ToolStripItem[] { tsFMReport_ZDetail, tsFMReport_ZSummary });
            tsFMReport.Font = new System.Drawing.Font("Segoe UI", 10.8F, System.Drawing.FontStyle.Bold);
            tsFMReport.Name = "tsFMReport";
            // At 233 pixels this is the widest top level item, which is what pushes the audit menu
            // onto the second row.
            tsFMReport.Size = new System.Drawing.Size(233, 24);
            tsFMReport.Text = "FINANCIAL MEMORY REPORT";
            // tsFMReport_ZDetail
            tsFMReport_ZDetail.DropDownItems.AddRange(new ToolStripItem[] { tsFMReport_ZDetail_DD, tsFMReport_ZDetail_ZZ });
            tsFMReport_ZDetail.Name = "tsFMReport_ZDetail";
            tsFMReport_ZDetail.Size = new System.Drawing.Size(229, 24);
            tsFMReport_ZDetail.Text = "Z DETAIL REPORT";
            // tsFMReport_ZDetail_DD
            tsFMReport_ZDetail_DD.Name = "tsFMReport_ZDetail_DD";
            tsFMReport_ZDetail_DD.Size = new System.Drawing.Size(237, 24);
            tsFMReport_ZDetail_DD.Text = "BETWEEN TWO DATES";
            tsFMReport_ZDetail_DD.Click += TsFMReport_ZDetail_DD_Click;
            // tsFMReport_ZDetail_ZZ
            tsFMReport_ZDetail_ZZ.Name = "tsFMReport_ZDetail_ZZ";
            tsFMReport_ZDetail_ZZ.Size = new System.Drawing.Size(237, 24);
            tsFMReport_ZDetail_ZZ.Text = "BETWEEN TWO Z NOS";
            tsFMReport_ZDetail_ZZ.Click += TsFMReport_ZDetail_ZZ_Click;
            // tsFMReport_ZSummary
            tsFMReport_ZSummary.DropDownItems.AddRange(new ToolStripItem[] { tsFMReport_ZSummary_DD, tsFMReport_ZSummary_ZZ });
            tsFMReport_ZSummary.Name = "tsFMReport_ZSummary";
            tsFMReport_ZSummary.Size = new System.Drawing.Size(229, 24);
            tsFMReport_ZSummary.Text = "Z SUMMARY REPORT";
            // tsFMReport_ZSummary_DD
            tsFMReport_ZSummary_DD.Name = "tsFMReport_ZSummary_DD";
            tsFMReport_ZSummary_DD.Size = new System.Drawing.Size(237, 24);
            tsFMReport_ZSummary_DD.Text = "BETWEEN TWO DATES";
            tsFMReport_ZSummary_DD.Click += TsFMReport_ZSummary_DD_Click;
            // tsFMReport_ZSummary_ZZ
            tsFMReport_ZSummary_ZZ.Name = "tsFMReport_ZSummary_ZZ";
            tsFMReport_ZSummary_ZZ.Size = new System.Drawing.Size(237, 24);
            tsFMReport_ZSummary_ZZ.Text = "BETWEEN TWO ZNOS";
            tsFMReport_ZSummary_ZZ.Click += TsFMReport_ZSummary_ZZ_Click;
            // tsAuditReport
            tsAuditReport.DropDownItems.AddRange(new ToolStripItem[] { tsAuditMyReport });
            // The audit caption uses 10.5 point, giving a slightly smaller caption than the 10.8
            // point of the other top level items, with the unit and character set stated
            // explicitly; its height is 23 rather than 24.
            tsAuditReport.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            tsAuditReport.Name = "tsAuditReport";
            tsAuditReport.Size = new System.Drawing.Size(120, 23);
            tsAuditReport.Text = "AUDIT REPORT";
            // tsAuditMyReport
            tsAuditMyReport.Name = "tsAuditMyReport";
            tsAuditMyReport.Size = new System.Drawing.Size(177, 24);
            tsAuditMyReport.Text = "AUDIT REPORT";
            tsAuditMyReport.Click += TsAuditMyReport_Click;
            // SetHeadertabPage6
            SetHeadertabPage6.Controls.Add(cbLine7);
            SetHeadertabPage6.Controls.Add(cbLine6);
            SetHeadertabPage6.Controls.Add(cbLine5);
            SetHeadertabPage6.Controls.Add(cbLine4);
            SetHeadertabPage6.Controls.Add(cbLine3);
            SetHeadertabPage6.Controls.Add(cbLine2);
            SetHeadertabPage6.Controls.Add(cbLine1);
            SetHeadertabPage6.Controls.Add(cbLine0);
            SetHeadertabPage6.Controls.Add(label68);
            SetHeadertabPage6.Controls.Add(txtHeaderLine7);
            SetHeadertabPage6.Controls.Add(label67);
            SetHeadertabPage6.Controls.Add(txtHeaderLine6);
            SetHeadertabPage6.Controls.Add(label66);
            SetHeadertabPage6.Controls.Add(txtHeaderLine5);
            SetHeadertabPage6.Controls.Add(label65);
            SetHeadertabPage6.Controls.Add(txtHeaderLine4);
            SetHeadertabPage6.Controls.Add(label64);
            SetHeadertabPage6.Controls.Add(txtHeaderLine3);
            SetHeadertabPage6.Controls.Add(label63);
            SetHeadertabPage6.Controls.Add(txtHeaderLine2);
            SetHeadertabPage6.Controls.Add(label62);
            SetHeadertabPage6.Controls.Add(txtHeaderLine1);
            SetHeadertabPage6.Controls.Add(label60);
            SetHeadertabPage6.Controls.Add(txtHeaderLine0);
            SetHeadertabPage6.Controls.Add(btnSetHeader);
            // Each setup page in this method uses this location and a 537 by 631 size, so they all
            // occupy the same area of their TabControl.
            SetHeadertabPage6.Location = new System.Drawing.Point(4, 94);
            SetHeadertabPage6.Name = "SetHeadertabPage6";
            SetHeadertabPage6.Size = new System.Drawing.Size(537, 631);
            SetHeadertabPage6.TabIndex = 5;
            SetHeadertabPage6.Text = "Set Header";
            // The visual style background is used here instead of a fixed BackColor, unlike the
            // Silver and LightGray report pages.
            SetHeadertabPage6.UseVisualStyleBackColor = true;
            // cbLine7
            cbLine7.AutoSize = true;
            cbLine7.ImeMode = ImeMode.NoControl;
            // The checkboxes start at x 445, six pixels right of where the text boxes end (87 plus
            // 352 gives 439).
            cbLine7.Location = new System.Drawing.Point(445, 238);
            cbLine7.Name = "cbLine7";
            cbLine7.Size = new System.Drawing.Size(63, 17);
            cbLine7.TabIndex = 107;
            // Every header checkbox carries the same caption; Checked is not set in this method,
            // so each starts unchecked.
            cbLine7.Text = "EMPTY";
            cbLine7.UseVisualStyleBackColor = true;
            // cbLine6
            cbLine6.AutoSize = true;
            cbLine6.ImeMode = ImeMode.NoControl;
            cbLine6.Location = new System.Drawing.Point(445, 207);
            cbLine6.Name = "cbLine6";
            cbLine6.Size = new System.Drawing.Size(63, 17);
            cbLine6.TabIndex = 106;
            cbLine6.Text = "EMPTY";
            cbLine6.UseVisualStyleBackColor = true;
            // cbLine5
            cbLine5.AutoSize = true;
            cbLine5.ImeMode = ImeMode.NoControl;
            cbLine5.Location = new System.Drawing.Point(445, 177);
            cbLine5.Name = "cbLine5";
            cbLine5.Size = new System.Drawing.Size(63, 17);
            cbLine5.TabIndex = 105;
            cbLine5.Text = "EMPTY";
            cbLine5.UseVisualStyleBackColor = true;
            // cbLine4
            cbLine4.AutoSize = true;
            cbLine4.ImeMode = ImeMode.NoControl;
            cbLine4.Location = new System.Drawing.Point(445, 144);
            cbLine4.Name = "cbLine4";
            cbLine4.Size = new System.Drawing.Size(63, 17);
            cbLine4.TabIndex = 104;
            cbLine4.Text = "EMPTY";
            cbLine4.UseVisualStyleBackColor = true;
            // cbLine3
            cbLine3.AutoSize = true;
            cbLine3.ImeMode = ImeMode.NoControl;
            cbLine3.Location = new System.Drawing.Point(445, 116);
            cbLine3.Name = "cbLine3";
            cbLine3.Size = new System.Drawing.Size(63, 17);
            cbLine3.TabIndex = 103;
            cbLine3.Text = "EMPTY";
            cbLine3.UseVisualStyleBackColor = true;
            // cbLine2
            cbLine2.AutoSize = true;
            cbLine2.ImeMode = ImeMode.NoControl;
            cbLine2.Location = new System.Drawing.Point(445, 86);
            cbLine2.Name = "cbLine2";
            cbLine2.Size = new System.Drawing.Size(63, 17);
            cbLine2.TabIndex = 102;
            cbLine2.Text = "EMPTY";
            cbLine2.UseVisualStyleBackColor = true;
            // cbLine1
            cbLine1.AutoSize = true;
            cbLine1.ImeMode = ImeMode.NoControl;
            cbLine1.Location = new System.Drawing.Point(445, 53);
            cbLine1.Name = "cbLine1";
            cbLine1.Size = new System.Drawing.Size(63, 17);
            cbLine1.TabIndex = 101;
            cbLine1.Text = "EMPTY";
            cbLine1.UseVisualStyleBackColor = true;
            // cbLine0
            cbLine0.AutoSize = true;
            cbLine0.ImeMode = ImeMode.NoControl;
            cbLine0.Location = new System.Drawing.Point(445, 25);
            cbLine0.Name = "cbLine0";
            cbLine0.Size = new System.Drawing.Size(63, 17);
            // TabIndex 84 lies between the Set Header button's 83 and the first text box's 85,
            // which makes this the only checkbox reached before the text boxes.
            cbLine0.TabIndex = 84;
            cbLine0.Text = "EMPTY";
            cbLine0.UseVisualStyleBackColor = true;
            // label68
            label68.AutoSize = true;
            // Bold 7.8 point, the caption font used by every LINE label on this page.
            label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label68.ImeMode = ImeMode.NoControl;
            label68.Location = new System.Drawing.Point(14, 238);
            label68.Name = "label68";
            label68.Size = new System.Drawing.Size(46, 13);
            label68.TabIndex = 100;
            label68.Text = "LINE 8";
            // txtHeaderLine7
            txtHeaderLine7.BackColor = SystemColors.Info;
            txtHeaderLine7.Location = new System.Drawing.Point(87, 233);
            // Each of the eight header boxes shares this 29 character limit, so a header line can
            // hold at most 29 typed characters.
            txtHeaderLine7.MaxLength = 29;
            txtHeaderLine7.Name = "txtHeaderLine7";
            txtHeaderLine7.Size = new System.Drawing.Size(352, 20);
            txtHeaderLine7.TabIndex = 99;
            // label67
            label67.AutoSize = true;
            label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label67.ImeMode = ImeMode.NoControl;
            label67.Location = new System.Drawing.Point(14, 208);
            label67.Name = "label67";
            label67.Size = new System.Drawing.Size(46, 13);
            label67.TabIndex = 98;
            label67.Text = "LINE 7";
            // txtHeaderLine6
            txtHeaderLine6.BackColor = SystemColors.Info;
            txtHeaderLine6.Location = new System.Drawing.Point(87, 203);
            txtHeaderLine6.MaxLength = 29;
            txtHeaderLine6.Name = "txtHeaderLine6";
            txtHeaderLine6.Size = new System.Drawing.Size(352, 20);
            txtHeaderLine6.TabIndex = 97;
            // label66
            label66.AutoSize = true;
            label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label66.ImeMode = ImeMode.NoControl;
            label66.Location = new System.Drawing.Point(14, 178);
            label66.Name = "label66";
            label66.Size = new System.Drawing.Size(46, 13);
            label66.TabIndex = 96;
            label66.Text = "LINE 6";
            // txtHeaderLine5
            txtHeaderLine5.BackColor = SystemColors.Info;
            txtHeaderLine5.Location = new System.Drawing.Point(87, 172);
            txtHeaderLine5.MaxLength = 29;
            txtHeaderLine5.Name = "txtHeaderLine5";
            txtHeaderLine5.Size = new System.Drawing.Size(352, 20);
            txtHeaderLine5.TabIndex = 95;
            // label65
            label65.AutoSize = true;
            label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label65.ImeMode = ImeMode.NoControl;
            label65.Location = new System.Drawing.Point(14, 147);
            label65.Name = "label65";
            label65.Size = new System.Drawing.Size(46, 13);
            label65.TabIndex = 94;
            label65.Text = "LINE 5";
            // txtHeaderLine4
            txtHeaderLine4.BackColor = SystemColors.Info;
            txtHeaderLine4.Location = new System.Drawing.Point(87, 142);
            txtHeaderLine4.MaxLength = 29;
            txtHeaderLine4.Name = "txtHeaderLine4";
            txtHeaderLine4.Size = new System.Drawing.Size(352, 20);
            txtHeaderLine4.TabIndex = 93;
            // label64
            label64.AutoSize = true;
            label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label64.ImeMode = ImeMode.NoControl;
            label64.Location = new System.Drawing.Point(14, 117);
            label64.Name = "label64";
            label64.Size = new System.Drawing.Size(46, 13);
            label64.TabIndex = 92;
            label64.Text = "LINE 4";
            // txtHeaderLine3
            txtHeaderLine3.BackColor = SystemColors.Info;
            txtHeaderLine3.Location = new System.Drawing.Point(87, 112);
            txtHeaderLine3.MaxLength = 29;
            txtHeaderLine3.Name = "txtHeaderLine3";
            txtHeaderLine3.Size = new System.Drawing.Size(352, 20);
            txtHeaderLine3.TabIndex = 91;
            // label63
            label63.AutoSize = true;
            label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label63.ImeMode = ImeMode.NoControl;
            label63.Location = new System.Drawing.Point(14, 87);
            label63.Name = "label63";
            label63.Size = new System.Drawing.Size(46, 13);
            label63.TabIndex = 90;
            label63.Text = "LINE 3";
            // txtHeaderLine2
            txtHeaderLine2.BackColor = SystemColors.Info;
            txtHeaderLine2.Location = new System.Drawing.Point(87, 81);
            txtHeaderLine2.MaxLength = 29;
            txtHeaderLine2.Name = "txtHeaderLine2";
            txtHeaderLine2.Size = new System.Drawing.Size(352, 20);
            txtHeaderLine2.TabIndex = 89;
            // label62
            label62.AutoSize = true;
            label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label62.ImeMode = ImeMode.NoControl;
            label62.Location = new System.Drawing.Point(14, 56);
            label62.Name = "label62";
            label62.Size = new System.Drawing.Size(46, 13);
            label62.TabIndex = 88;
            label62.Text = "LINE 2";
            // txtHeaderLine1
            txtHeaderLine1.BackColor = SystemColors.Info;
            txtHeaderLine1.Location = new System.Drawing.Point(87, 51);
            txtHeaderLine1.MaxLength = 29;
            txtHeaderLine1.Name = "txtHeaderLine1";
            txtHeaderLine1.Size = new System.Drawing.Size(352, 20);
            txtHeaderLine1.TabIndex = 87;
            // label60
            label60.AutoSize = true;
            label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label60.ImeMode = ImeMode.NoControl;
            label60.Location = new System.Drawing.Point(14, 26);
            label60.Name = "label60";
            label60.Size = new System.Drawing.Size(46, 13);
            label60.TabIndex = 86;
            label60.Text = "LINE 1";
            // txtHeaderLine0
            txtHeaderLine0.BackColor = SystemColors.Info;
            // The rows run at y 21, 51, 81, 112, 142, 172, 203 and 233, about 30 pixels apart, and
            // each caption sits about 5 pixels below its box's top.
            txtHeaderLine0.Location = new System.Drawing.Point(87, 21);
            txtHeaderLine0.MaxLength = 29;
            txtHeaderLine0.Name = "txtHeaderLine0";
            txtHeaderLine0.Size = new System.Drawing.Size(352, 20);
            txtHeaderLine0.TabIndex = 85;
            // btnSetHeader
            btnSetHeader.ImeMode = ImeMode.NoControl;
            // The button's top at y 289 leaves a 36 pixel gap below the last text box, which ends
            // at 253 (233 plus 20).
            btnSetHeader.Location = new System.Drawing.Point(150, 289);
            btnSetHeader.Name = "btnSetHeader";
            btnSetHeader.Size = new System.Drawing.Size(270, 98);
            btnSetHeader.TabIndex = 83;
            btnSetHeader.Text = "Set Header";
            btnSetHeader.UseVisualStyleBackColor = true;
            // One handler serves all eight rows; whatever it sends to the device comes from the
            // text boxes and EMPTY checkboxes above.
            btnSetHeader.Click += BtnSetHeader_Click;
            // DailyTotalstabPage11
            DailyTotalstabPage11.Controls.Add(btnDailyTotals);
            DailyTotalstabPage11.Location = new System.Drawing.Point(4, 94);
            DailyTotalstabPage11.Name = "DailyTotalstabPage11";
            DailyTotalstabPage11.Size = new System.Drawing.Size(537, 631);
            DailyTotalstabPage11.TabIndex = 10;
            DailyTotalstabPage11.Text = "Daily Totals";
            DailyTotalstabPage11.UseVisualStyleBackColor = true;
            // btnDailyTotals
            btnDailyTotals.ImeMode = ImeMode.NoControl;
            // The position (150, 196) is shared by the Daily Totals, Get Exchange, Get VAT Rates,
            // Receipt Inquiry and Power Off buttons, so the main action stays in one place across
            // those tabs.
            btnDailyTotals.Location = new System.Drawing.Point(150, 196);
            btnDailyTotals.Name = "btnDailyTotals";
            btnDailyTotals.Size = new System.Drawing.Size(270, 98);
            btnDailyTotals.TabIndex = 54;
            btnDailyTotals.Text = "Daily Totals";
            btnDailyTotals.UseVisualStyleBackColor = true;
            btnDailyTotals.Click += BtnDailyTotals_Click;
            // FreePrinttabPage12
            FreePrinttabPage12.Controls.Add(cmbFreePrint_Duzen);
            FreePrinttabPage12.Controls.Add(cmbFreePrint_Format);
            FreePrinttabPage12.Controls.Add(label97);
            FreePrinttabPage12.Controls.Add(label98);
            FreePrinttabPage12.Controls.Add(btnFreePrintClearBatch);
            FreePrinttabPage12.Controls.Add(btnFreePrintDoBatchTran);
            FreePrinttabPage12.Controls.Add(btnFreePrintAddBatch);
            FreePrinttabPage12.Controls.Add(lstFreeTextBatch);
            FreePrinttabPage12.Controls.Add(label78);
            FreePrinttabPage12.Controls.Add(txtFreePrintMsg);
            FreePrinttabPage12.Controls.Add(btnFreePrint);
            FreePrinttabPage12.Location = new System.Drawing.Point(4, 94);
            FreePrinttabPage12.Name = "FreePrinttabPage12";
            FreePrinttabPage12.Size = new System.Drawing.Size(537, 631);
            FreePrinttabPage12.TabIndex = 11;
            FreePrinttabPage12.Text = "Free Print";
            FreePrinttabPage12.UseVisualStyleBackColor = true;
            // cmbFreePrint_Duzen

            cmbFreePrint_Duzen.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFreePrint_Duzen.FormattingEnabled = true;
            // Each entry starts with a two digit code before the dash, and here index i matches
            // code i+1, for example index 2 is 03, centered.
            cmbFreePrint_Duzen.Items.AddRange(new object[] { "01 - Left Aligned", "02 - Right Aligned", "03 - Centered Aligned" });
            cmbFreePrint_Duzen.Location = new System.Drawing.Point(168, 39);
            cmbFreePrint_Duzen.Name = "cmbFreePrint_Duzen";
            cmbFreePrint_Duzen.Size = new System.Drawing.Size(342, 21);
            cmbFreePrint_Duzen.TabIndex = 116;
            // cmbFreePrint_Format

            cmbFreePrint_Format.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFreePrint_Format.FormattingEnabled = true;
            // The codes are not contiguous: index 0 to 4 carry 01 to 05, but index 5 carries 10
            // and index 6 carries 20, so the index plus one equals the code only for the first
            // five entries.
            cmbFreePrint_Format.Items.AddRange(new object[] { "01 - PRN_FONT_14", "02 - PRN_FONT_16", "03 - PRN_FONT_21", "04 - PRN_FONT_24", "05 - PRN_FONT_28", "10 - PRN_QR_Code", "20 - Printer Skip Line" });
            // The format combo sits above the alignment combo (y 9 against 39); both start at x
            // 168 and are 342 wide, ending at x 510.
            cmbFreePrint_Format.Location = new System.Drawing.Point(168, 9);
            cmbFreePrint_Format.Name = "cmbFreePrint_Format";
            cmbFreePrint_Format.Size = new System.Drawing.Size(342, 21);
            cmbFreePrint_Format.TabIndex = 115;
            // label97
            label97.AutoSize = true;
            label97.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label97.ImeMode = ImeMode.NoControl;
            label97.Location = new System.Drawing.Point(14, 47);
            label97.Name = "label97";
            label97.Size = new System.Drawing.Size(76, 13);
            label97.TabIndex = 114;
            // Caption for the alignment combo at y 39, placed 8 pixels lower so the text lines up
            // with it.
            label97.Text = "TEXTALIGN";
            // label98
            label98.AutoSize = true;
            label98.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label98.ImeMode = ImeMode.NoControl;
            label98.Location = new System.Drawing.Point(14, 16);
            label98.Name = "label98";
            label98.Size = new System.Drawing.Size(58, 13);
            label98.TabIndex = 113;
            label98.Text = "FORMAT";
            // btnFreePrintClearBatch
            btnFreePrintClearBatch.ImeMode = ImeMode.NoControl;
            // The three batch buttons share y 495, 19 pixels below the list's bottom at 476 (169
            // plus 307); Clear ends at x 525, the same right edge as the list (10 plus 515).
            btnFreePrintClearBatch.Location = new System.Drawing.Point(427, 495);
            btnFreePrintClearBatch.Name = "btnFreePrintClearBatch";
            btnFreePrintClearBatch.Size = new System.Drawing.Size(98, 46);
            btnFreePrintClearBatch.TabIndex = 112;
            btnFreePrintClearBatch.Text = "CLEAR BATCH";
            btnFreePrintClearBatch.UseVisualStyleBackColor = true;
            // Clear, Do Batch and Add Batch each have their own handler; the list between them is
            // only set up here, so its rows come from those handlers.
            btnFreePrintClearBatch.Click += BtnFreePrintClearBatch_Click;
            // btnFreePrintDoBatchTran
            btnFreePrintDoBatchTran.ImeMode = ImeMode.NoControl;
            // Do Batch sits at x 195, between Add Batch at x 9 and Clear at x 427.
            btnFreePrintDoBatchTran.Location = new System.Drawing.Point(195, 495);
            btnFreePrintDoBatchTran.Name = "btnFreePrintDoBatchTran";
            btnFreePrintDoBatchTran.Size = new System.Drawing.Size(98, 46);
            btnFreePrintDoBatchTran.TabIndex = 111;
            btnFreePrintDoBatchTran.Text = "DO BATCH TRAN";
            btnFreePrintDoBatchTran.UseVisualStyleBackColor = true;
            btnFreePrintDoBatchTran.Click += BtnFreePrintDoBatchTran_Click;
            // btnFreePrintAddBatch
            btnFreePrintAddBatch.ImeMode = ImeMode.NoControl;
            btnFreePrintAddBatch.Location = new System.Drawing.Point(9, 495);
            btnFreePrintAddBatch.Name = "btnFreePrintAddBatch";
            btnFreePrintAddBatch.Size = new System.Drawing.Size(98, 46);
            btnFreePrintAddBatch.TabIndex = 110;
            btnFreePrintAddBatch.Text = "ADD BATCH";
            btnFreePrintAddBatch.UseVisualStyleBackColor = true;
            btnFreePrintAddBatch.Click += BtnFreePrintAddBatch_Click;
            // lstFreeTextBatch
            lstFreeTextBatch.BackColor = Color.LightGray;
            // The three column widths 35, 80 and 400 add up to 515, exactly the list's width.
            lstFreeTextBatch.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3 });
            lstFreeTextBatch.GridLines = true;
            // HideSelection off keeps the selected row highlighted after focus moves away, for
            // example when the user clicks one of the batch buttons.
            lstFreeTextBatch.HideSelection = false;
            lstFreeTextBatch.Location = new System.Drawing.Point(10, 169);
            // At most one row can be selected at a time.
            lstFreeTextBatch.MultiSelect = false;
            lstFreeTextBatch.Name = "lstFreeTextBatch";
            lstFreeTextBatch.Size = new System.Drawing.Size(515, 307);
            lstFreeTextBatch.TabIndex = 109;
            lstFreeTextBatch.UseCompatibleStateImageBehavior = false;
            // Details view is what shows the columns and grid lines; other views would not display
            // them.
            lstFreeTextBatch.View = View.Details;
            // columnHeader1
            columnHeader1.Text = "NO";
            columnHeader1.Width = 35;
            // columnHeader2
            columnHeader2.Text = "PROCESSTYPE";
            columnHeader2.Width = 80;
            // columnHeader3
            columnHeader3.Text = "FREETEXT";
            columnHeader3.Width = 400;
            // label78
            label78.AutoSize = true;
            label78.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label78.ImeMode = ImeMode.NoControl;
            label78.Location = new System.Drawing.Point(14, 73);
            label78.Name = "label78";
            label78.Size = new System.Drawing.Size(102, 13);
            label78.TabIndex = 108;
            label78.Text = "FREE MESSAGE";
            // txtFreePrintMsg
            txtFreePrintMsg.Location = new System.Drawing.Point(168, 70);
            // Up to 100 typed characters for the free message, far more than the 29 allowed for a
            // header line.
            txtFreePrintMsg.MaxLength = 100;
            txtFreePrintMsg.Name = "txtFreePrintMsg";
            txtFreePrintMsg.Size = new System.Drawing.Size(342, 20);
            txtFreePrintMsg.TabIndex = 107;
            // btnFreePrint
            btnFreePrint.ImeMode = ImeMode.NoControl;
            // The 270 by 51 Free Print button sits between the message box (y 70) and the batch
            // list (y 169).
            btnFreePrint.Location = new System.Drawing.Point(157, 106);
            btnFreePrint.Name = "btnFreePrint";
            btnFreePrint.Size = new System.Drawing.Size(270, 51);
            btnFreePrint.TabIndex = 106;
            btnFreePrint.Text = "Free Print";
            btnFreePrint.UseVisualStyleBackColor = true;
            btnFreePrint.Click += BtnFreePrint_Click;
            // GetExchangetabPage13
            GetExchangetabPage13.Controls.Add(btnGetExchange);
            GetExchangetabPage13.Location = new System.Drawing.Point(4, 94);
            GetExchangetabPage13.Name = "GetExchangetabPage13";
            GetExchangetabPage13.Size = new System.Drawing.Size(537, 631);
            GetExchangetabPage13.TabIndex = 12;
            GetExchangetabPage13.Text = "Get Exchange";
            GetExchangetabPage13.UseVisualStyleBackColor = true;
            // btnGetExchange
            btnGetExchange.ImeMode = ImeMode.NoControl;
            btnGetExchange.Location = new System.Drawing.Point(150, 196);
            btnGetExchange.Name = "btnGetExchange";
            btnGetExchange.Size = new System.Drawing.Size(270, 98);
            // Shares TabIndex 51 with the VAT rates button; TabIndex only orders controls inside
            // the same parent, and the two sit on different pages, so they do not interfere.
            btnGetExchange.TabIndex = 51;
            btnGetExchange.Text = "Get Exchange";
            btnGetExchange.UseVisualStyleBackColor = true;
            btnGetExchange.Click += BtnGetExchange_Click;
            // GetVATRatestabPage14
            GetVATRatestabPage14.Controls.Add(btnGetVatRates);
            GetVATRatestabPage14.Location = new System.Drawing.Point(4, 94);
            GetVATRatestabPage14.Name = "GetVATRatestabPage14";
            GetVATRatestabPage14.Size = new System.Drawing.Size(537, 631);
            GetVATRatestabPage14.TabIndex = 13;
            GetVATRatestabPage14.Text = "Get VAT Rates";
            GetVATRatestabPage14.UseVisualStyleBackColor = true;
            // btnGetVatRates
            btnGetVatRates.ImeMode = ImeMode.NoControl;
            btnGetVatRates.Location = new System.Drawing.Point(150, 196);
            btnGetVatRates.Name = "btnGetVatRates";
            btnGetVatRates.Size = new System.Drawing.Size(270, 98);
            // Same size, position and TabIndex as the exchange button, on its own page.
            btnGetVatRates.TabIndex = 51;
            btnGetVatRates.Text = "Get Vat Rates";
            btnGetVatRates.UseVisualStyleBackColor = true;
            btnGetVatRates.Click += BtnGetVatRates_Click;
            // ReceiptInquirytabPage15
            ReceiptInquirytabPage15.Controls.Add(label81);
            ReceiptInquirytabPage15.Controls.Add(label82);
            ReceiptInquirytabPage15.Controls.Add(txtReceiptInqZ);
            ReceiptInquirytabPage15.Controls.Add(txtReceiptInqR);
            ReceiptInquirytabPage15.Controls.Add(btnReceiptInq);
            ReceiptInquirytabPage15.Location = new System.Drawing.Point(4, 94);
            ReceiptInquirytabPage15.Name = "ReceiptInquirytabPage15";
            ReceiptInquirytabPage15.Size = new System.Drawing.Size(537, 631);
            ReceiptInquirytabPage15.TabIndex = 14;
            ReceiptInquirytabPage15.Text = "Receipt Inquiry";
            ReceiptInquirytabPage15.UseVisualStyleBackColor = true;
            // label81
            label81.AutoSize = true;
            label81.ForeColor = SystemColors.MenuText;
            label81.ImeMode = ImeMode.NoControl;
            label81.Location = new System.Drawing.Point(147, 81);
            label81.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label81.Name = "label81";
            label81.Size = new System.Drawing.Size(33, 13);
            label81.TabIndex = 71;
            label81.Text = "Z NO";
            // label82
            label82.AutoSize = true;
            label82.ForeColor = SystemColors.MenuText;
            label82.ImeMode = ImeMode.NoControl;
            label82.Location = new System.Drawing.Point(147, 126);
            label82.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label82.Name = "label82";
            label82.Size = new System.Drawing.Size(34, 13);
            label82.TabIndex = 72;
            label82.Text = "R NO";
            // txtReceiptInqZ
            txtReceiptInqZ.Location = new System.Drawing.Point(278, 76);
            txtReceiptInqZ.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            // Four characters for the Z number, for example 9999, the same limit as the other Z
            // fields.
            txtReceiptInqZ.MaxLength = 4;
            txtReceiptInqZ.Name = "txtReceiptInqZ";
            txtReceiptInqZ.Size = new System.Drawing.Size(142, 20);
            txtReceiptInqZ.TabIndex = 69;
            txtReceiptInqZ.KeyPress += TxtReceiptInqZ_KeyPress;
            // txtReceiptInqR
            txtReceiptInqR.Location = new System.Drawing.Point(278, 120);
            txtReceiptInqR.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            // Six characters for the receipt number, for example 999999, two more than the Z
            // number field allows.
            txtReceiptInqR.MaxLength = 6;
            txtReceiptInqR.Name = "txtReceiptInqR";
            txtReceiptInqR.Size = new System.Drawing.Size(142, 20);
            txtReceiptInqR.TabIndex = 70;
            // Each field has its own KeyPress handler, so the Z and R fields can be filtered
            // differently.
            txtReceiptInqR.KeyPress += TxtReceiptInqR_KeyPress;
            // btnReceiptInq
            btnReceiptInq.ImeMode = ImeMode.NoControl;
            // The button's top at y 196 lies below the receipt field, which ends at y 140 (120
            // plus 20).
            btnReceiptInq.Location = new System.Drawing.Point(150, 196);
            btnReceiptInq.Name = "btnReceiptInq";
            btnReceiptInq.Size = new System.Drawing.Size(270, 98);
            btnReceiptInq.TabIndex = 68;
            btnReceiptInq.Text = "Receipt Inquiry";
            btnReceiptInq.UseVisualStyleBackColor = true;
            btnReceiptInq.Click += BtnReceiptInq_Click;
            // PowerOffRestarttabPage16
            PowerOffRestarttabPage16.Controls.Add(btnPowerOFF);
            PowerOffRestarttabPage16.Controls.Add(btnRestartEcrApp);
            PowerOffRestarttabPage16.Location = new System.Drawing.Point(4, 94);
            PowerOffRestarttabPage16.Name = "PowerOffRestarttabPage16";
            PowerOffRestarttabPage16.Size = new System.Drawing.Size(537, 631);
            PowerOffRestarttabPage16.TabIndex = 15;
            PowerOffRestarttabPage16.Text = "PowerOff / Restart";
            PowerOffRestarttabPage16.UseVisualStyleBackColor = true;
            // btnPowerOFF
            btnPowerOFF.ImeMode = ImeMode.NoControl;
            btnPowerOFF.Location = new System.Drawing.Point(150, 196);
            btnPowerOFF.Name = "btnPowerOFF";
            btnPowerOFF.Size = new System.Drawing.Size(270, 98);
            btnPowerOFF.TabIndex = 109;
            btnPowerOFF.Text = "Power Off";
            btnPowerOFF.UseVisualStyleBackColor = true;
            btnPowerOFF.Click += BtnPowerOFF_Click;
            // btnRestartEcrApp
            btnRestartEcrApp.ImeMode = ImeMode.NoControl;
            // Restart sits 145 pixels below Power Off (341 against 196), leaving a 47 pixel gap
            // between the two 98 pixel tall buttons.
            btnRestartEcrApp.Location = new System.Drawing.Point(150, 341);
            btnRestartEcrApp.Name = "btnRestartEcrApp";
            btnRestartEcrApp.Size = new System.Drawing.Size(270, 98);
            // TabIndex 108 is below Power Off's 109, so Tab reaches Restart first even though it
            // sits lower on the page.
            btnRestartEcrApp.TabIndex = 108;
            btnRestartEcrApp.Text = "Restart";
            btnRestartEcrApp.UseVisualStyleBackColor = true;
            btnRestartEcrApp.Click += BtnRestartEcrApp_Click;
            // SetPlutabPage17
            SetPlutabPage17.Controls.Add(chckBoxPrintPLUSlip);
            SetPlutabPage17.Controls.Add(label141);
            SetPlutabPage17.Controls.Add(txtSetPLUStockPiece);
            SetPlutabPage17.Controls.Add(cmbStockControl);
            SetPlutabPage17.Controls.Add(label140);
            SetPlutabPage17.Controls.Add(label139);
            SetPlutabPage17.Controls.Add(txtSetPLUGroupNo);
            SetPlutabPage17.Controls.Add(label138);
            SetPlutabPage17.Controls.Add(txtPluNo);
            SetPlutabPage17.Controls.Add(label135);
            SetPlutabPage17.Controls.Add(txtSetPLUAmount);
            SetPlutabPage17.Controls.Add(label137);
            SetPlutabPage17.Controls.Add(txtSetPluItemName);
            SetPlutabPage17.Controls.Add(label119);
            SetPlutabPage17.Controls.Add(txtSetPLUBarcode);
            SetPlutabPage17.Controls.Add(btnSetPLU);
            SetPlutabPage17.Location = new System.Drawing.Point(4, 94);
            SetPlutabPage17.Name = "SetPlutabPage17";
            SetPlutabPage17.Size = new System.Drawing.Size(537, 631);
            SetPlutabPage17.TabIndex = 16;
            SetPlutabPage17.Text = "Set Plu";
            SetPlutabPage17.UseVisualStyleBackColor = true;
            // chckBoxPrintPLUSlip
            chckBoxPrintPLUSlip.AutoSize = true;
            chckBoxPrintPLUSlip.ImeMode = ImeMode.NoControl;
            chckBoxPrintPLUSlip.Location = new System.Drawing.Point(236, 283);
            chckBoxPrintPLUSlip.Name = "chckBoxPrintPLUSlip";
            chckBoxPrintPLUSlip.Size = new System.Drawing.Size(109, 17);
            chckBoxPrintPLUSlip.TabIndex = 112;
            chckBoxPrintPLUSlip.Text = "PRINT PLU SLIP";
            chckBoxPrintPLUSlip.UseVisualStyleBackColor = true;
            // label141
            label141.AutoSize = true;
            label141.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label141.ImeMode = ImeMode.NoControl;
            label141.Location = new System.Drawing.Point(104, 243);
            label141.Name = "label141";
            label141.Size = new System.Drawing.Size(88, 13);
            label141.TabIndex = 111;
            label141.Text = "STOCK PIECE";
            // txtSetPLUStockPiece
            txtSetPLUStockPiece.Location = new System.Drawing.Point(236, 239);
            // Stock piece accepts up to 12 characters, the same limit as the amount field.
            txtSetPLUStockPiece.MaxLength = 12;
            txtSetPLUStockPiece.Name = "txtSetPLUStockPiece";
            txtSetPLUStockPiece.Size = new System.Drawing.Size(219, 20);
            txtSetPLUStockPiece.TabIndex = 110;
            // Own KeyPress handler, like the amount, group and PLU number fields.
            txtSetPLUStockPiece.KeyPress += TxtSetPLUStockPiece_KeyPress;
            // cmbStockControl

            cmbStockControl.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStockControl.FormattingEnabled = true;
            // Here the index equals the leading code: index 0 is 0, passive, and index 1 is 1,
            // active.
            cmbStockControl.Items.AddRange(new object[] { "0 - PASSIVE", "1 - ACTIVE" });
            cmbStockControl.Location = new System.Drawing.Point(236, 207);
            cmbStockControl.Name = "cmbStockControl";
            cmbStockControl.Size = new System.Drawing.Size(219, 21);
            cmbStockControl.TabIndex = 109;
            // label140
            label140.AutoSize = true;
            label140.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label140.ImeMode = ImeMode.NoControl;
            label140.Location = new System.Drawing.Point(104, 210);
            label140.Name = "label140";
            label140.Size = new System.Drawing.Size(115, 13);
            label140.TabIndex = 108;
            label140.Text = "STOCK  CONTROL";
            // label139
            label139.AutoSize = true;
            label139.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label139.ImeMode = ImeMode.NoControl;
            label139.Location = new System.Drawing.Point(104, 180);
            label139.Name = "label139";
            label139.Size = new System.Drawing.Size(73, 13);
            label139.TabIndex = 107;
            label139.Text = "GROUP NO";
            // txtSetPLUGroupNo
            txtSetPLUGroupNo.Location = new System.Drawing.Point(236, 174);
            // Group number accepts up to six characters.
            txtSetPLUGroupNo.MaxLength = 6;
            txtSetPLUGroupNo.Name = "txtSetPLUGroupNo";
            txtSetPLUGroupNo.Size = new System.Drawing.Size(219, 20);
            txtSetPLUGroupNo.TabIndex = 106;
            txtSetPLUGroupNo.KeyPress += TxtSetPLUGroupNo_KeyPress;
            // label138
            label138.AutoSize = true;
            label138.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label138.ImeMode = ImeMode.NoControl;
            label138.Location = new System.Drawing.Point(104, 61);
            label138.Name = "label138";
            label138.Size = new System.Drawing.Size(53, 13);
            label138.TabIndex = 105;
            label138.Text = "PLU NO";
            // txtPluNo
            txtPluNo.Location = new System.Drawing.Point(236, 55);
            // Six characters, the same limit as the PLU NO field on the bank slip page.
            txtPluNo.MaxLength = 6;
            txtPluNo.Name = "txtPluNo";
            txtPluNo.Size = new System.Drawing.Size(219, 20);
            // The tab order does not follow the layout: item name 100, amount 102, PLU number 104,
            // group 106, stock control 109, stock piece 110, checkbox 112, whereas top to bottom
            // the rows are PLU number (y 55), barcode, amount, item name, then the rest.
            txtPluNo.TabIndex = 104;
            txtPluNo.KeyPress += TxtPluNo_KeyPress;
            // label135
            label135.AutoSize = true;
            label135.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label135.ImeMode = ImeMode.NoControl;
            label135.Location = new System.Drawing.Point(104, 119);
            label135.Name = "label135";
            label135.Size = new System.Drawing.Size(60, 13);
            label135.TabIndex = 103;
            label135.Text = "AMOUNT";
            // txtSetPLUAmount
            txtSetPLUAmount.Location = new System.Drawing.Point(236, 116);
            // Amount accepts up to 12 characters.
            txtSetPLUAmount.MaxLength = 12;
            txtSetPLUAmount.Name = "txtSetPLUAmount";
            txtSetPLUAmount.Size = new System.Drawing.Size(219, 20);
            txtSetPLUAmount.TabIndex = 102;
            // The KeyPress handler runs before each character is inserted, so any rule for which
            // characters count as part of an amount lives in TxtSetPLUAmount_KeyPress.
            txtSetPLUAmount.KeyPress += TxtSetPLUAmount_KeyPress;
            // label137
            label137.AutoSize = true;
            label137.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label137.ImeMode = ImeMode.NoControl;
            label137.Location = new System.Drawing.Point(104, 150);
            label137.Name = "label137";
            label137.Size = new System.Drawing.Size(76, 13);
            label137.TabIndex = 101;
            label137.Text = "ITEM NAME";
            // txtSetPluItemName
            txtSetPluItemName.Location = new System.Drawing.Point(236, 146);
            // Item name is capped at 20 characters and has no KeyPress handler, so any characters
            // may be typed.
            txtSetPluItemName.MaxLength = 20;
            txtSetPluItemName.Name = "txtSetPluItemName";
            txtSetPluItemName.Size = new System.Drawing.Size(219, 20);
            txtSetPluItemName.TabIndex = 100;
            // label119
            label119.AutoSize = true;
            label119.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            label119.ImeMode = ImeMode.NoControl;
            // The BARCODE caption at y 89 falls between the PLU NO row at y 61 and the AMOUNT row
            // at y 119.
            label119.Location = new System.Drawing.Point(104, 89);
            label119.Name = "label119";
            label119.Size = new System.Drawing.Size(66, 13);
            label119.TabIndex = 99;
            label119.Text = "BARCODE";
        }
    }
}
