/*
 * Form event handlers that drive a cash register device through the shared paygo object. Each
 * command handler reads its inputs from form controls, creates a new response object and calls one
 * paygo ..._ToDevice method, which fills that object through a ref argument. It then prints the
 * command name from paygo.TranPrms.rspMem.ResponsedTag and chosen reply fields into rtbDisplay
 * with DisplayCommandName, DisplayRespCode and DisplayMember. That printing must come after the
 * device call so it shows that call's reply. Report menu handlers either send a print-report
 * request with a fixed report type, or replace the pages of TabReports with the one page that
 * holds that report's inputs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using BRIMEBEX;

namespace PCPOSECR_TOOL
{
    using static BRIMEBEX.BRIMEBEX;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Sends an echo command and prints the reply fields with Display_GMP3Echo_Members.
        /// </summary>
        void BtnEcho_Click(object sender, EventArgs e)
        {
            EchoRspParams Member;

            Member = new EchoRspParams();
            // The reply fields the device returned are copied into Member through the ref
            // argument.
            paygo.quadanex_GMP3Echo_ToDevice(ref Member);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);


            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            Display_GMP3Echo_Members(rtbDisplay, Member);
        }

        /// <summary>
        /// Sends the pairing command. Its reply is read into the same EchoRspParams type as the
        /// echo and printed by the same echo display routine, so both buttons show the same set of
        /// fields.
        /// </summary>
        void BtnPair_Click(object sender, EventArgs e)
        {
            EchoRspParams Member;

            Member = new EchoRspParams();
            paygo.quadanex_GMP3Pair_ToDevice(ref Member);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);


            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            Display_GMP3Echo_Members(rtbDisplay, Member);
        }

        /// <summary>
        /// Sends a ping and prints the status values the device returns in PingRspParams.
        /// </summary>
        void ButtonPing_Click(object sender, EventArgs e)
        {
            PingRspParams Member;

            Member = new PingRspParams();
            paygo.quadanex_Ping_ToDevice(ref Member);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            // InternalErrNum is printed with DisplayRespCode, as in every command handler here,
            // while the other reply fields go through DisplayMember.
            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            // The TranStatus field is shown under the label DocumentStatus, and every handler
            // below uses that same label for TranStatus.
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
            DisplayMember(rtbDisplay, "AppVersion", Member.AppVersion);
            DisplayMember(rtbDisplay, "TranDate", Member.TranDate);
            DisplayMember(rtbDisplay, "TranTime", Member.TranTime);
            DisplayMember(rtbDisplay, "ZNum", Member.ZNum);
            DisplayMember(rtbDisplay, "ReceiptNum", Member.ReceiptNum);
            DisplayMember(rtbDisplay, "EJNum", Member.EJNum);
            DisplayMember(rtbDisplay, "Amount", Member.Amount);
            DisplayMember(rtbDisplay, "FiscalId", Member.FiscalId);
            DisplayMember(rtbDisplay, "CashierId", Member.CashierId);
            DisplayMember(rtbDisplay, "EcrMode", Member.EcrMode);
            DisplayMember(rtbDisplay, "EcrLocation", Member.EcrLocation);
        }

        /// <summary>
        /// Logs a cashier in with the index text from the combo box and the password text, both
        /// passed as typed with no trimming or checks in this method.
        /// </summary>
        void ButtonCashierLogin_Click(object sender, EventArgs e)
        {
            string CashierIdx = cmbCashierLogin_CashierIdx.Text;
            string Pwd = txtCashierPwd.Text;
            CommonRspParams Member;

            Member = new CommonRspParams();
            paygo.quadanex_CashierLogin_ToDevice(CashierIdx, Pwd, ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
        }

        /// <summary>
        /// Builds the receipt header from eight text boxes and eight empty-line check boxes, then
        /// sends it in one SetHeader command.
        /// </summary>
        void BtnSetHeader_Click(object sender, EventArgs e)
        {
            string headerString = "";
            List<TextBox> lines = new List<TextBox>();
            List<CheckBox> empties = new List<CheckBox>();
            // The empties and lines lists are paired by position: check box k belongs to header
            // line k, for k from 0 to 7, so both lists must keep the same order and length.
            empties.Add(cbLine0);
            empties.Add(cbLine1);
            empties.Add(cbLine2);
            empties.Add(cbLine3);
            empties.Add(cbLine4);
            empties.Add(cbLine5);
            empties.Add(cbLine6);
            empties.Add(cbLine7);
            lines.Add(txtHeaderLine0);
            lines.Add(txtHeaderLine1);
            lines.Add(txtHeaderLine2);
            lines.Add(txtHeaderLine3);
            lines.Add(txtHeaderLine4);
            lines.Add(txtHeaderLine5);
            lines.Add(txtHeaderLine6);
            lines.Add(txtHeaderLine7);

            // A checked box sets its line to a single space, so the length test below counts the
            // line as present and sends it as a blank line. The space is written into the text box
            // itself, so it stays visible after the click.
            foreach (CheckBox empty in empties)
            {
                if (empty.Checked)
                {
                    lines[empties.IndexOf(empty)].Text = " ";
                }
            }

            int i = 0;
            foreach (var line in lines)
            {
                if (line.Text.Length > 0)
                {
                    headerString += '\n';
                    // IndexOf returns this text box's position in lines, which is its header line
                    // number because each entry is a different control.
                    headerString += lines.IndexOf(line);
                    headerString += line.Text;
                }
                i++;
            }

            CommonRspParams Member;

            Member = new CommonRspParams();
            paygo.quadanex_SetHeader_ToDevice(headerString, ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

             DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);

        }

        /// <summary>
        /// Returns a new string in which each character of the first array is replaced by the
        /// character at the same index of the second, applying the six replacements one after
        /// another with string.Replace. The caller's string is unchanged, and a null argument
        /// throws NullReferenceException at the first Replace.
        /// </summary>
        public static string TrCharReplace(string str)
        {
            //Change Turkish character:
            char[] charTurkish = { 'ð', 'þ', 'ý', 'Þ', 'Ý', 'Ð' };
            // And change to
            char[] charEnglish = { 'ğ', 'ş', 'ı', 'Ş', 'İ', 'Ğ' };

            // Both arrays must have the same length, because the loop bound comes from the first
            // array and indexes both.
            for (int i = 0; i < charTurkish.Length; i++)
                str = str.Replace(charTurkish[i], charEnglish[i]);
            return str;
        }

        /// <summary>
        /// Sends a car park sale with amount, payment type code and plate number, then prints the Z
        /// number, receipt number and amount returned.
        /// </summary>
        void BtnCarPark_Click(object sender, EventArgs e)
        {
            string Amount = txtCarPark_Amount.Text;
            // Only the first two characters of the payment type combo text are sent, so item texts
            // must start with a two-character code. Text shorter than two characters throws
            // ArgumentOutOfRangeException before any command is sent.
            string PaymentType = cmbCarPark_PaymentType.Text.Substring(0, 2);
            string PlateNO = txtCarPark_PlateNO.Text;
            CarParkRspParams Member;

            Member = new CarParkRspParams();
            paygo.quadanex_CarPark_ToDevice(Amount, PaymentType, PlateNO, ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
            DisplayMember(rtbDisplay, "ZNum", Member.ZNum);
            DisplayMember(rtbDisplay, "ReceiptNum", Member.ReceiptNum);
            DisplayMember(rtbDisplay, "Amount", Member.Amount);


        }

        /// <summary>
        /// Fills a sale request from the transaction controls, including the free-text message
        /// printed with it, sends it with DoTran, and shows the subtotal and sold items returned.
        /// </summary>
        void BtnDoTransaction_Click(object sender, EventArgs e)
        {
            DoTransReqParams Req;
            Req = new DoTransReqParams();

            DoTranRspParams Rsp;
            Rsp = new DoTranRspParams();
            // The nested free-text parameter object is created here because its fields are
            // assigned below; without it those assignments would throw NullReferenceException.
            Req.freeTextReqPrms = new FreeTextReqParams();

            // Every value is taken as raw control text, so empty boxes are sent as empty strings
            // and any parsing is left to paygo and the device.
            Req.Amount = txtDoTranAmount.Text;
            Req.ProcessType = cmbDoTranTranType.Text;
            Req.DepartmentId = cmbDoTranDepId.Text;
            Req.PLUID = txtDoTranPLUId.Text;
            Req.NonTaxId = txtDoTranNonTaxId.Text;
            Req.Quantity = txtDoTranQuantity.Text;
            Req.UnitPrice = txtUnitPrice.Text;
            Req.Barcode = txtDoTranBarcode.Text;
            Req.Rate = txtDoTranRate.Text;
            Req.ItemName = txtDoTranItemName.Text;
            Req.TranId = txtDoTranTranId.Text;
            Req.CollectionId = cmbCollection.Text;
            Req.freeTextReqPrms.FreeText_Format = cmbDoTrn_Format.Text;
            Req.freeTextReqPrms.FreeText_Duzen = cmbDoTrn_Duzen.Text;
            Req.freeTextReqPrms.FreeText_Msg = txtDoTrnRcptEndMsg.Text;

            paygo.quadanex_DoTran_ToDevice(Req, ref Rsp);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "ZNum", Rsp.ZNum);
            DisplayMember(rtbDisplay, "ReceiptNum", Rsp.ReceiptNum);
            DisplayMember(rtbDisplay, "SubTotalAmonut", Rsp.SubTotalAmonut);
            DisplayMember(rtbDisplay, "SoldItems", Rsp.SoldItems);

        }

        /// <summary>
        /// Sends a payment and shows the paid amount, remaining amount and the payment type and
        /// name the device reports.
        /// </summary>
        void BtnDoPayment_Click(object sender, EventArgs e)
        {
            DoPaymentReqParams Req;
            Req = new DoPaymentReqParams();

            DoPaymentRspParams Rsp;
            Rsp = new DoPaymentRspParams();

            Req.PaymentType = cmbDoPaymentPaymentType.Text;
            Req.Amount = txtDoPaymentAmount.Text;
            Req.CurrencyIndex = cmbDoPaymentCurrencyIndex.Text;
            Req.ExcRate = txtDoPymntExcRate.Text;
            Req.CurrencyFlag_value = "";
            // The currency flag sent is the Value of the selected ComboboxItem, not its display
            // text. With no selection, SelectedIndex is -1 and the indexer throws
            // ArgumentOutOfRangeException. An item of another type makes the cast throw
            // InvalidCastException.
            ComboboxItem _item = (ComboboxItem)cmbDoPaymentCurrencyFlag.Items[cmbDoPaymentCurrencyFlag.SelectedIndex];
            Req.CurrencyFlag_value = _item.Value;

            paygo.quadanex_DoPayment_ToDevice(Req, ref Rsp);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "ZNum", Rsp.ZNum);
            DisplayMember(rtbDisplay, "ReceiptNum", Rsp.ReceiptNum);
            DisplayMember(rtbDisplay, "Amount", Rsp.Amount);
            DisplayMember(rtbDisplay, "AcquirerId", Rsp.AcquirerId);
            DisplayMember(rtbDisplay, "RemainAmount", Rsp.RemainAmount);
            DisplayMember(rtbDisplay, "PaymentType", Rsp.PaymentType);
            DisplayMember(rtbDisplay, "PaymentName", Rsp.PaymentName);
        }

        /// <summary>
        /// Asks for the stored copy of one receipt, given by Z number and receipt number text, and
        /// prints it from ReportSoftCopy.
        /// </summary>
        void BtnReceiptInq_Click(object sender, EventArgs e)
        {
            string ZNo = txtReceiptInqZ.Text;
            string RNo = txtReceiptInqR.Text;
            ReceiptInqRspParams Member;

            Member = new ReceiptInqRspParams();
            paygo.quadanex_ReceiptInq_ToDevice(ZNo, RNo, ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", Member.ReportSoftCopy);
        }

        /// <summary>
        /// Reads the day's totals and prints them as the single DailyTotals string.
        /// </summary>
        void BtnDailyTotals_Click(object sender, EventArgs e)
        {
            GetDailyTotalsRspParams Member;

            Member = new GetDailyTotalsRspParams();
            paygo.quadanex_GetDailyTotals_ToDevice(ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
            DisplayMember(rtbDisplay, "DailyTotals", Member.DailyTotals);
        }

        /// <summary>
        /// Sends free text to print, with its format and layout values taken from the two combo
        /// boxes.
        /// </summary>
        void BtnFreePrint_Click(object sender, EventArgs e)
        {
            FreeTextReqParams Req;
            CommonRspParams Rsp;
            Req = new FreeTextReqParams();
            Rsp = new CommonRspParams();
            Req.FreeText_Format = cmbFreePrint_Format.Text;
            Req.FreeText_Duzen = cmbFreePrint_Duzen.Text;
            Req.FreeText_Msg = txtFreePrintMsg.Text;
            paygo.quadanex_FreePrint_ToDevice(Req, ref Rsp);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);

        }

        /// <summary>
        /// Reads the exchange-rate table and prints it as the single CurrTable string.
        /// </summary>
        void BtnGetExchange_Click(object sender, EventArgs e)
        {
            GetExchangeRspParams Member;

            Member = new GetExchangeRspParams();
            paygo.quadanex_GetExchange_ToDevice(ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
            DisplayMember(rtbDisplay, "CurrTable", Member.CurrTable);
        }

        /// <summary>
        /// Reads the VAT rates. Besides the status fields, it prints the rate string split into
        /// eight lines when the call succeeds.
        /// </summary>
        void BtnGetVatRates_Click(object sender, EventArgs e)
        {
            GetVatRatesRspParams Member;

            Member = new GetVatRatesRspParams();
            paygo.quadanex_GetVatRates_ToDevice(ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);

            // Rates are printed only when both strings are present and the error number converts
            // to 0. Convert.ToUInt32 throws FormatException if the error number text is not a
            // decimal number.
            if (Member.InternalErrNum != null && Member.VatRates != null)
                if (Convert.ToUInt32(Member.InternalErrNum) == 0)
                {
                    // When paygo.g_bAsync is set, the handler stops here and prints no rates.
                    if (paygo.g_bAsync == true)
                        return;

                    rtbDisplay.AppendText("======== VAT RATES ======== \n");
                    // VatRates holds eight 4-character decimal fields, and rate k (1 to 8) is the
                    // substring at offset 4 × (k − 1). Example: a string starting "00180008"
                    // prints VAT 1 as 18 and VAT 2 as 8, because the conversion drops leading
                    // zeros. A string shorter than 32 characters throws
                    // ArgumentOutOfRangeException part way, after the earlier rate lines have
                    // already been appended.
                    rtbDisplay.AppendText("VAT 1 RATE....: " + Convert.ToUInt32(Member.VatRates.Substring((4 * 0), 4)) + "\n");
                    rtbDisplay.AppendText("VAT 2 RATE....: " + Convert.ToUInt32(Member.VatRates.Substring((4 * 1), 4)) + "\n");
                    rtbDisplay.AppendText("VAT 3 RATE....: " + Convert.ToUInt32(Member.VatRates.Substring((4 * 2), 4)) + "\n");
                    rtbDisplay.AppendText("VAT 4 RATE....: " + Convert.ToUInt32(Member.VatRates.Substring((4 * 3), 4)) + "\n");
                    rtbDisplay.AppendText("VAT 5 RATE....: " + Convert.ToUInt32(Member.VatRates.Substring((4 * 4), 4)) + "\n");
                    rtbDisplay.AppendText("VAT 6 RATE....: " + Convert.ToUInt32(Member.VatRates.Substring((4 * 5), 4)) + "\n");
                    rtbDisplay.AppendText("VAT 7 RATE....: " + Convert.ToUInt32(Member.VatRates.Substring((4 * 6), 4)) + "\n");
                    rtbDisplay.AppendText("VAT 8 RATE....: " + Convert.ToUInt32(Member.VatRates.Substring((4 * 7), 4)) + "\n");
                }
        }

        /// <summary>
        /// Sends the power-off command and prints the status fields returned.
        /// </summary>
        void BtnPowerOFF_Click(object sender, EventArgs e)
        {
            CommonRspParams Member;

            Member = new CommonRspParams();
            paygo.quadanex_PowerOFF_ToDevice(ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
        }

        /// <summary>
        /// Stores one PLU record built from the form fields.
        /// </summary>
        void BtnSetPLU_Click(object sender, EventArgs e)
        {
            SetPLUReqParams Req;
            CommonRspParams Rsp;
            Req = new SetPLUReqParams();
            Rsp = new CommonRspParams();
            Req.Amount = txtSetPLUAmount.Text;
            Req.PLUNo = txtPluNo.Text;
            Req.Barcode = txtSetPLUBarcode.Text;
            Req.ItemName = txtSetPluItemName.Text;
            Req.GroupNo = txtSetPLUGroupNo.Text;
            Req.StockControl = cmbStockControl.Text;
            Req.StockPiece = txtSetPLUStockPiece.Text;
            // The print-slip option is sent as "1" when checked and "0" otherwise.
            Req.PrintPLUSlip = chckBoxPrintPLUSlip.Checked ? "1" : "0";
            paygo.quadanex_SetPLU_ToDevice(Req, ref Rsp);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
        }

        /// <summary>
        /// Requests the PLU records between the two PLU numbers typed in. The reply is read into
        /// GetDepListRspParams and printed from its DepartmentInfo field, the same type and field
        /// the department list uses.
        /// </summary>
        void BtnGetPLUList_Click(object sender, EventArgs e)
        {
            string PLU1 = txtGetPLUListPLU1.Text;
            string PLU2 = txtGetPLUListPLU2.Text;
            GetDepListRspParams Member;

            Member = new GetDepListRspParams();
            paygo.quadanex_GetPLUList_ToDevice(PLU1, PLU2, ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
            DisplayMember(rtbDisplay, "DepartmentInfo", Member.DepartmentInfo);
        }

        /// <summary>
        /// Stores one department record; its VAT group is the text of the department tax combo box.
        /// </summary>
        void BtnSetDepartment_Click(object sender, EventArgs e)
        {
            SetDepartmentListReqParams Req;
            CommonRspParams Rsp;
            Req = new SetDepartmentListReqParams();
            Rsp = new CommonRspParams();

            Req.Amount = txtSetDepUnitAmt.Text;
            Req.DepartmentId = cmbSetDepId.Text;
            Req.VatGroup = cmbSetDepTaxId.Text;
            Req.ItemName = txtSetDepName.Text;
            Req.DepLimitAmount = txtSetDepLimitAmt.Text;
            paygo.quadanex_SetDepList_ToDevice(Req, ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
        }

        /// <summary>
        /// Reads the department list and prints it as the single DepartmentInfo string.
        /// </summary>
        void BtnGetDepList_Click(object sender, EventArgs e)
        {
            GetDepListRspParams Member;

            Member = new GetDepListRspParams();
            paygo.quadanex_GetDepList_ToDevice(ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
            DisplayMember(rtbDisplay, "DepartmentInfo", Member.DepartmentInfo);
        }

        /// <summary>
        /// Stores a group record that ties a group number and name to a department.
        /// </summary>
        void BtnSetGroup_Click(object sender, EventArgs e)
        {
            SetGroupReqParams Req;
            CommonRspParams Rsp;
            Req = new SetGroupReqParams();
            Rsp = new CommonRspParams();
            Req.GroupNo = txtSetGroupNo.Text;
            Req.DepartmentId = cmbSetGroupDepId.Text;
            Req.GroupName = txtSetGroupName.Text;
            paygo.quadanex_SetGroup_ToDevice(Req, ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
        }


        /// <summary>
        /// Prints the department report of type DEPREPORT. Only ReportType is filled, and every
        /// other request field is an empty string.
        /// </summary>
        void TsXDaily_Click(object sender, EventArgs e)
        {
            PrintReportReqParams Req;
            PrintReportRspParams Rsp;
            Req = new PrintReportReqParams();
            Rsp = new PrintReportRspParams();

            Req.AcquirerId = "";
            Req.ZNum = "";
            Req.ReceiptNum = "";
            // The report type is sent as the enum value in lowercase hexadecimal, padded to three
            // digits; for example, a value of 26 would become "01a".
            Req.ReportType = string.Format("{0:x3}", (int)INQ_PRINT_REPORT_TYPE.DEPREPORT);
            Req.StartDate = "";
            Req.EndDate = "";
            Req.StartTime = "";
            Req.EndTime = "";
            Req.StartZNo = "";
            Req.EndZNo = "";
            Req.StartRNo = "";
            Req.EndRNo = "";
            Req.StartPLUNo = "";
            Req.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(Req, ref Rsp);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", Rsp.ReportSoftCopy);
        }

        /// <summary>
        /// Shows only the X PLU sale input page, by removing every page from TabReports and adding
        /// that one.
        /// </summary>
        void TsXPLUSale_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpXPLUSale);
        }

        /// <summary>
        /// Prints the report of type Z_DEPREPORT, built the same way as the DEPREPORT request with
        /// all other fields empty.
        /// </summary>
        void TsZDaily_Click(object sender, EventArgs e)
        {
            PrintReportReqParams Req;
            PrintReportRspParams Rsp;
            Req = new PrintReportReqParams();
            Rsp = new PrintReportRspParams();
            Req.AcquirerId = "";
            Req.ZNum = "";
            Req.ReceiptNum = "";
            Req.ReportType = string.Format("{0:x3}", (int)INQ_PRINT_REPORT_TYPE.Z_DEPREPORT);
            Req.StartDate = "";
            Req.EndDate = "";
            Req.StartTime = "";
            Req.EndTime = "";
            Req.StartZNo = "";
            Req.EndZNo = "";
            Req.StartRNo = "";
            Req.EndRNo = "";
            Req.StartPLUNo = "";
            Req.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(Req, ref Rsp);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", Rsp.ReportSoftCopy);
        }

        /// <summary>
        /// Shows only the Z PLU input page in TabReports.
        /// </summary>
        void TsZPLU_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpZPLUSale);
        }

        /// <summary>
        /// Shows only the report copy input page in TabReports.
        /// </summary>
        void TsZReportCopy_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpReportCopy);
        }

        /// <summary>
        /// Prints the report of type EJREPORT, with every field except ReportType left empty.
        /// </summary>
        void TsEJDetail_Click(object sender, EventArgs e)
        {
            PrintReportReqParams Req;
            PrintReportRspParams Rsp;
            Req = new PrintReportReqParams();
            Rsp = new PrintReportRspParams();

            Req.AcquirerId = "";
            Req.ZNum = "";
            Req.ReceiptNum = "";
            Req.ReportType = string.Format("{0:x3}", (int)INQ_PRINT_REPORT_TYPE.EJREPORT);
            Req.StartDate = "";
            Req.EndDate = "";
            Req.StartTime = "";
            Req.EndTime = "";
            Req.StartZNo = "";
            Req.EndZNo = "";
            Req.StartRNo = "";
            Req.EndRNo = "";
            Req.StartPLUNo = "";
            Req.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(Req, ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", Rsp.ReportSoftCopy);
        }

        /// <summary>
        /// Same request as the EJREPORT handler, but with type Z_EJREPORT.
        /// </summary>
        void TsEJZDetail_Click(object sender, EventArgs e)
        {
            PrintReportReqParams Req;
            PrintReportRspParams Rsp;
            Req = new PrintReportReqParams();
            Rsp = new PrintReportRspParams();
            Req.AcquirerId = "";
            Req.ZNum = "";
            Req.ReceiptNum = "";
            Req.ReportType = string.Format("{0:x3}", (int)INQ_PRINT_REPORT_TYPE.Z_EJREPORT);
            Req.StartDate = "";
            Req.EndDate = "";
            Req.StartTime = "";
            Req.EndTime = "";
            Req.StartZNo = "";
            Req.EndZNo = "";
            Req.StartRNo = "";
            Req.EndRNo = "";
            Req.StartPLUNo = "";
            Req.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(Req, ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", Rsp.ReportSoftCopy);
        }

        /// <summary>
        /// This and each menu handler after it, up to the financial memory ones, clears TabReports
        /// and adds one page, so exactly one input page is visible after the click.
        /// </summary>
        void TsEJDetail_DT_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpRDetailDT);
        }

        /// <summary>
        /// Shows only the detail page selected by Z and receipt numbers.
        /// </summary>
        void TsEJDetail_ZR_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpRDetailZR);
        }

        /// <summary>
        /// Shows only the single receipt copy page selected by date and time.
        /// </summary>
        void TsEJRCopy_Single_DT_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpSingleDT);
        }

        void TsEJRCopy_Single_DTR_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpSingleDTR);
        }

        /// <summary>
        /// Shows only the single receipt copy page selected by Z and receipt numbers.
        /// </summary>
        void TsEJRCopy_Single_ZR_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpSingleZR);
        }

        /// <summary>
        /// Shows only the periodic copy page selected by date and time.
        /// </summary>
        void TsEJRCopy_Periodic_DT_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpPeriodicDT);
        }

        void TsEJRCopy_Periodic_ZR_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpPeriodicZR);
        }

        void TsEJRCopy_Periodic_ZT_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpPeriodicZT);
        }

        /// <summary>
        /// Shows only the financial memory Z detail page selected by dates.
        /// </summary>
        void TsFMReport_ZDetail_DD_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpFMReport_ZDetail_DD);
        }

        void TsFMReport_ZDetail_ZZ_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpFMReport_ZDetail_ZZ);
        }

        /// <summary>
        /// Shows only the financial memory Z summary page selected by dates; its tab page field
        /// name is spelled tpFMReport_ZSummry_DD.
        /// </summary>
        void TsFMReport_ZSummary_DD_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpFMReport_ZSummry_DD);
        }

        void TsFMReport_ZSummary_ZZ_Click(object sender, EventArgs e)
        {
            TabReports.TabPages.Clear();
            TabReports.TabPages.Add(tpFMReport_ZSummry_ZZ);
        }

        /// <summary>
        /// Prints a periodic report between two points in time. For each end it uses the date from
        /// one picker and the time from another.
        /// </summary>
        void BtnPeriodicDT_Click(object sender, EventArgs e)
        {
            PrintReportReqParams Req;
            PrintReportRspParams Rsp;
            Req = new PrintReportReqParams();
            Rsp = new PrintReportRspParams();

            Req.AcquirerId = "";
            Req.ZNum = "";
            Req.ReceiptNum = "";
            Req.ReportType = string.Format("{0:x3}", (int)INQ_PRINT_REPORT_TYPE.PERIOD_DT_DAILYSUBTOTALREPORT);
            // Dates are sent as yyMMdd, two digits each for year, month and day. Times are sent as
            // HHmmss on a 24-hour clock, so 2:30:05 PM becomes "143005". The Z and receipt number
            // ranges stay empty for this date-based report.
            Req.StartDate = dtpPeriodicDT_RCpyStartD.Value.ToString("yyMMdd");
            Req.EndDate = dtpPeriodicDT_RCpyFinishD.Value.ToString("yyMMdd");
            Req.StartTime = dtpPeriodicDT_RCpyStartT.Value.ToString("HHmmss");
            Req.EndTime = dtpPeriodicDT_RCpyFinishT.Value.ToString("HHmmss");
            Req.StartZNo = "";
            Req.EndZNo = "";
            Req.StartRNo = "";
            Req.EndRNo = "";
            Req.StartPLUNo = "";
            Req.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(Req, ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", Rsp.ReportSoftCopy);
        }

        /// <summary>
        /// Logs the current cashier out and prints the status fields returned.
        /// </summary>
        void ButtonCashierLogout_Click(object sender, EventArgs e)
        {
            CommonRspParams Member;

            Member = new CommonRspParams();
            paygo.quadanex_CashierLogout_ToDevice(ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
        }

        /// <summary>
        /// Switches the register to the mode chosen in cmbEcrMode and prints the status fields
        /// returned.
        /// </summary>
        void ButtonChangeECRMode_Click(object sender, EventArgs e)
        {
            CommonRspParams Member;

            Member = new CommonRspParams();
            // The library sends the first two characters of the selected mode.
            paygo.quadanex_ChangeEcrMode_ToDevice(cmbEcrMode.Text, ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
        }

        /// <summary>
        /// Reads the bank list and prints it as the single SentBankData string.
        /// </summary>
        void ButtonGetBankList_Click(object sender, EventArgs e)
        {
            GetBankListRspParams Member;

            Member = new GetBankListRspParams();
            paygo.quadanex_GetBankList_ToDevice(ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
            DisplayMember(rtbDisplay, "SentBankData", Member.SentBankData);
        }

        /// <summary>
        /// Reads the current receipt's number, amount, remaining amount and stored copy, and prints
        /// each one.
        /// </summary>
        void ButtonGetDocumentTotal_Click(object sender, EventArgs e)
        {
            GetReceiptTotalRspParams Member;

            Member = new GetReceiptTotalRspParams();
            paygo.quadanex_GetReceiptTotal_ToDevice(ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
            DisplayMember(rtbDisplay, "ReceiptNum", Member.ReceiptNum);
            DisplayMember(rtbDisplay, "Amount", Member.Amount);
            DisplayMember(rtbDisplay, "RemainAmount", Member.RemainAmount);
            DisplayMember(rtbDisplay, "ReportSoftCopy", Member.ReportSoftCopy);
        }

        /// <summary>
        /// Restarts the application on the register and prints the status fields returned.
        /// </summary>
        void BtnRestartEcrApp_Click(object sender, EventArgs e)
        {
            CommonRspParams Member;

            Member = new CommonRspParams();
            paygo.quadanex_RestartApp_ToDevice(ref Member);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Member.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Member.TranStatus);
        }
    }
}
