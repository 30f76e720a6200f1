/*
 * Writes readable text for request and response tags from PCPOSOKC.Tags into a RichTextBox. One
 * routine turns a tag into a single "COMMAND" heading line, and another lists the fields of an
 * echo reply one per line. Both stop at once while paygo.g_bAsync is set, so nothing is written in
 * that mode. The heading routine clears the box and resets its font, so it must run before the
 * field listing; run afterwards, it would erase the fields. Field lines go through DisplayMember
 * and DisplayRespCode, and the form's Dispose releases its components container.
 */
using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using BRIMEBEX;
using PCPOSOKC;
using System.Text.RegularExpressions;



namespace PCPOSECR_TOOL
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each request tag and its matching response tag share one case, so a request and its
        /// reply get the same heading. A tag that matches no case leaves the box cleared, in the
        /// new font, with no heading line at all.
        /// </summary>
        public void DisplayCommandName(System.Windows.Forms.RichTextBox rtb, PCPOSOKC.Tags nTag)
        {
            // In asynchronous mode the method returns before Clear, so the box keeps whatever it
            // showed before and the font is not changed.
            if (paygo.g_bAsync)
            {
                return;
            }
            // Clearing first means the heading is always the first line, and any field lines that
            // should follow have to be appended after this call.
            rtb.Clear();
            // A monospaced font keeps the 20-character padded labels of successive lines in one
            // column. A new Font object is created on every call.
            rtb.Font = new Font("Courier New", 9, FontStyle.Bold);

            switch (nTag)
            {
                case Tags.msgREQ_GMP3Echo:
                case Tags.msgRSP_GMP3Echo:
                    // The label is left-aligned in a 20-character field and then upper-cased.
                    // "Command" has 7 characters, so 13 spaces follow "COMMAND", and the whole
                    // line reads "COMMAND             : Echo" with the name starting at column 23.
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Echo\n");
                    // ScrollToCaret after each append moves the view to the end of the text just
                    // written.
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GMP3Pair:
                case Tags.msgRSP_GMP3Pair:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Pairing\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_Ping:
                case Tags.msgRSP_Ping:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Ping\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_SetHeader:
                case Tags.msgRSP_SetHeader:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Set Header\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_OpenDocument:
                case Tags.msgRSP_OpenDocument:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Open Document\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_CloseDocument:
                case Tags.msgRSP_CloseDocument:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Close Document\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_DoTran:
                case Tags.msgRSP_DoTran:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Do Transaction\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetReceiptTot:
                case Tags.msgRSP_GetReceiptTot:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get Receipt Total\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_DoPayment:
                case Tags.msgRSP_DoPayment:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Do Payment\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_InfoInquiry:
                case Tags.msgRSP_InfoInquiry:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Information Inquiry\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_SavePayment:
                case Tags.msgRSP_SavePayment:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Save Payment\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_FreePrint:
                case Tags.msgRSP_FreePrint:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Free Print\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_PrintReport:
                case Tags.msgRSP_PrintReport:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Print Report\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetExchange:
                case Tags.msgRSP_GetExchange:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get Exchange\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_SetExchange:
                case Tags.msgRSP_SetExchange:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Set Exchange\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetVatRates:
                case Tags.msgRSP_GetVatRates:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get Vat Rates\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_ReceiptInq:
                case Tags.msgRSP_ReceiptInq:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Receipt Inquiry\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_CashierLogin:
                case Tags.msgRSP_CashierLogin:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Cashier Login\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_ChangeEcrMode:
                case Tags.msgRSP_ChangeEcrMode:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Change Ecr Mode\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_EcrConfig:
                case Tags.msgRSP_EcrConfig:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Ecr Config\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_RestartApp:
                case Tags.msgRSP_RestartApp:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Restart App\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_SetPaperStatus:
                case Tags.msgRSP_SetPaperStatus:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Set Paper Status\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_OpenDrawer:
                case Tags.msgRSP_OpenDrawer:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Open Drawer\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetDrawerStat:
                case Tags.msgRSP_GetDrawerStat:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get Drawer Status\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_SetPLU:
                case Tags.msgRSP_SetPLU:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Set PLU\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_BatchTran:
                case Tags.msgRSP_BatchTran:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Batch Transaction\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetBankList:
                case Tags.msgRSP_GetBankList:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get Bank List\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetDepList:
                case Tags.msgRSP_GetDepList:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get Department List:\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_SetDepList:
                case Tags.msgRSP_SetDepList:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Set Department List\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetPLUList:
                case Tags.msgRSP_GetPLUList:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get PLU List\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_SetGroup:
                case Tags.msgRSP_SetGroup:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Set Group\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_PowerOFF:
                case Tags.msgRSP_PowerOFF:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Power Off\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetUniqueId:
                case Tags.msgRSP_GetUniqueId:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get Unique Id\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_AccountEnd:
                case Tags.msgRSP_AccountEnd:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Account End\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_AccountInfo:
                case Tags.msgRSP_AccountInfo:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Account Information\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_CardInfo:
                case Tags.msgRSP_CardInfo:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Card Information\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetDailyTotals:
                case Tags.msgRSP_GetDailyTotals:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get Daily Totals\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_CarPark:
                case Tags.msgRSP_CarPark:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Car Park\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_CashierLogout:
                case Tags.msgRSP_CashierLogout:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Cashier Logout\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_GetMealAppList:
                case Tags.msgRSP_GetMealAppList:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Get Meal App List\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_Drawer:
                case Tags.msgRSP_Drawer:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Drawer\n");
                    rtb.ScrollToCaret();
                    break;

                case Tags.msgREQ_NonTaxItem:
                case Tags.msgRSP_NonTaxItem:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Non Tax Item\n");
                    rtb.ScrollToCaret();
                    break;

                // The multi-command transaction tags are headed "Print Receipt" and not with a
                // name taken from the tag.
                case Tags.msgREQ_MultiCmd_Tran:
                case Tags.msgRSP_MultiCmd_Tran:
                    rtb.AppendText(string.Format("{0,-20}", "Command").ToUpper() + ": Print Receipt\n");
                    rtb.ScrollToCaret();
                    break;
            }
        }

        /// <summary>
        /// Returns -1 when asynchronous mode suppresses the listing and 0 after the fields are
        /// written. Fields appear in a fixed order: first the error values, then DF6F version and
        /// device data, DF02 terminal, trace, date and time, DF41 identity and encrypted values,
        /// the DF6F cryptographic values, the document status, and last the key check value.
        /// DisplayMember decides whether an absent field produces a line.
        /// </summary>
        private int Display_GMP3Echo_Members(System.Windows.Forms.RichTextBox rtb, BRIMEBEX.BRIMEBEX.EchoRspParams echoRspPrms)
        {
            // Same asynchronous check as the heading routine. The caller can tell this case apart
            // by the -1 result.
            if (paygo.g_bAsync)
            {
                return -1;
            }
            // The internal error number is considered only when the DF6F group carries no response
            // code. When a response code is present, the number is not shown at all.
            if (echoRspPrms.groupDF6F.ErrRespCode == null)
            {
                // The value is printed first as it is and then in hex with at least two digits.
                // For example, 12 shows as "12 [0x0C]", 255 as "255 [0xFF]" and 256 as "256
                // [0x100]". A reply without the number shows no line.
                if ((echoRspPrms.InternalErrNum != null) && (echoRspPrms.InternalErrNum != ""))
                {
                    // Convert.ToInt32 needs the string to be a decimal integer. Text such as "12a"
                    // makes it throw FormatException, which is not caught here.
                    DisplayMember(rtb, "InternalErrNum", echoRspPrms.InternalErrNum + " " + string.Format("[0x{0:X2}]", Convert.ToInt32(echoRspPrms.InternalErrNum)));
                }
            }

            // The response code goes through DisplayRespCode instead of DisplayMember. It is
            // passed on even when null, so that helper handles the missing case.
            DisplayRespCode(rtb, "ErrRespCode", echoRspPrms.groupDF6F.ErrRespCode);
            DisplayMember(rtb, "VersionInfo", echoRspPrms.groupDF6F.VersionInfo);
            DisplayMember(rtb, "ExtDevIndex", echoRspPrms.groupDF6F.ExtDevIndex);
            DisplayMember(rtb, "keyInvalidationCnt", echoRspPrms.groupDF6F.keyInvalidationCnt);
            DisplayMember(rtb, "status", echoRspPrms.groupDF6F.status);
            // From here on, the values come from the DF02 group: terminal serial, trace number,
            // and transaction date and time.
            DisplayMember(rtb, "TermSerial", echoRspPrms.groupDF02.TermSerial);
            DisplayMember(rtb, "TraceNo", echoRspPrms.groupDF02.TraceNo);
            DisplayMember(rtb, "TranDate", echoRspPrms.groupDF02.TranDate);
            DisplayMember(rtb, "TranTime", echoRspPrms.groupDF02.TranTime);
            // The values from the DF41 group cover the ECR and external device model, serial and
            // vendor, plus the random numbers and encrypted fields.
            DisplayMember(rtb, "EcrModel", echoRspPrms.groupDF41.EcrModel);
            DisplayMember(rtb, "EcrRandomNumReq", echoRspPrms.groupDF41.EcrRandomNumReq);
            DisplayMember(rtb, "EcrRandomNumRsp", echoRspPrms.groupDF41.EcrRandomNumRsp);
            DisplayMember(rtb, "EncryptedMsg", echoRspPrms.groupDF41.EncryptedMsg);
            DisplayMember(rtb, "EncryptedUnique", echoRspPrms.groupDF41.EncryptedUnique);
            DisplayMember(rtb, "EcrSerial", echoRspPrms.groupDF41.EcrSerial);
            DisplayMember(rtb, "EcrVendorName", echoRspPrms.groupDF41.EcrVendorName);
            DisplayMember(rtb, "ExtDevModel", echoRspPrms.groupDF41.ExtDevModel);
            DisplayMember(rtb, "ExtDevSerial", echoRspPrms.groupDF41.ExtDevSerial);
            DisplayMember(rtb, "ExtDevVendorName", echoRspPrms.groupDF41.ExtDevVendorName);
            // The remaining DF6F values come after the DF41 block, so the DF6F group is split
            // across two parts of the listing.
            DisplayMember(rtb, "CryptgrmA", echoRspPrms.groupDF6F.CryptgrmA);
            DisplayMember(rtb, "CryptgrmB", echoRspPrms.groupDF6F.CryptgrmB);
            DisplayMember(rtb, "DHGenerator", echoRspPrms.groupDF6F.DHGenerator);
            DisplayMember(rtb, "DHPrime", echoRspPrms.groupDF6F.DHPrime);
            DisplayMember(rtb, "HMACVerifyVal", echoRspPrms.groupDF6F.HMACVerifyVal);
            DisplayMember(rtb, "OkcCert", echoRspPrms.groupDF6F.OkcCert);
            DisplayMember(rtb, "OkcSign", echoRspPrms.groupDF6F.OkcSign);
            DisplayMember(rtb, "VendorPrivateField", echoRspPrms.groupDF6F.VendorPrivateField);
            // The label DocumentStatus is printed for the TranStatus value, so the name on screen
            // differs from the field name.
            DisplayMember(rtb, "DocumentStatus", echoRspPrms.TranStatus);
            // The label starts with a line break, which is passed to DisplayMember as part of the
            // name and sets the key check value apart from the lines above it.
            DisplayMember(rtb, "\nKenc Kcv", echoRspPrms.groupDF6F.Kcv);
            // Zero means the listing ran. It does not report whether any field held a value.
            return 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose. When disposing is
            // false, as on a finalizer call, they are left alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form clean-up runs in both cases and runs last, after the components
            // container.
            base.Dispose(disposing);
        }
    }
}
