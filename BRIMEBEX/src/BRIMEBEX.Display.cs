/*
 * Writes a readable log of a terminal command and its response into a RichTextBox.
 * DisplayAllTagMembers is the entry point. It picks the font, writes the command-name line through
 * DisplayCommandName, prints return-code and error lines, and then hands off to a per-command
 * Display_*_Members method chosen by the response tag. Both display methods and the per-command
 * methods read the same TranParams object, mainly its rspMem response groups and its rtbTranResult
 * box. A positive transaction status is copied into the shared g_nDocumentStatus field so that
 * later code can see the state of the open document.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;

namespace BRIMEBEX
{
    public partial class BRIMEBEX
    {
        /// <summary>
        /// Appends a single "COMMAND" line naming the command behind nTag. Each request tag and its
        /// response tag share one case label, so a request and its reply print the same name. The
        /// method only writes to rtb and does no other work, so it can be called at any point where
        /// a heading is wanted.
        /// </summary>
        public void DisplayCommandName(RichTextBox rtb, PCPOSOKC.Tags nTag)
        {
            // Command Name (Tag)
            switch (nTag)
            {
                //---------- general usage ----------
                case PCPOSOKC.Tags.msgREQ_GMP3Echo:
                // Each case builds the line the same way. "Command" is left-aligned in a
                // 20-character field and the whole padded string is upper-cased, which gives
                // "COMMAND" followed by 13 spaces, then ": Echo" and a newline.
                case PCPOSOKC.Tags.msgRSP_GMP3Echo:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Echo\n");
                    // After each append the box is scrolled to its caret, so the line just added
                    // stays in view as the log grows.
                    rtb.ScrollToCaret();
                    break;
                // Pairing shares the echo branch's layout. Only the trailing name changes, and
                // that holds for every case below.
                case PCPOSOKC.Tags.msgREQ_GMP3Pair:
                case PCPOSOKC.Tags.msgRSP_GMP3Pair:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Pairing\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_Ping:
                case PCPOSOKC.Tags.msgRSP_Ping:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Ping\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_SetHeader:
                case PCPOSOKC.Tags.msgRSP_SetHeader:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Set Header\n");
                    rtb.ScrollToCaret();
                    break;

                // Document-flow commands: opening and closing a document, adding transaction
                // lines, reading the receipt total and taking payment.
                case PCPOSOKC.Tags.msgREQ_OpenDocument:
                case PCPOSOKC.Tags.msgRSP_OpenDocument:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Open Document\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_CloseDocument:
                case PCPOSOKC.Tags.msgRSP_CloseDocument:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Close Document\n");
                    rtb.ScrollToCaret();
                    break;
                // Do Transaction is printed for both the request and the response tag, matching
                // how the member dispatcher in DisplayAllTagMembers groups them.
                case PCPOSOKC.Tags.msgREQ_DoTran:
                case PCPOSOKC.Tags.msgRSP_DoTran:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Do Transaction\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_GetReceiptTot:
                case PCPOSOKC.Tags.msgRSP_GetReceiptTot:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get Receipt Total\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_DoPayment:
                case PCPOSOKC.Tags.msgRSP_DoPayment:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Do Payment\n");
                    rtb.ScrollToCaret();
                    break;
                // Information Inquiry and Save Payment get a name line here, but
                // DisplayAllTagMembers has no case for them in its member switch. For these tags,
                // only the header and error lines are printed.
                case PCPOSOKC.Tags.msgREQ_InfoInquiry:
                case PCPOSOKC.Tags.msgRSP_InfoInquiry:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Information Inquiry\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_SavePayment:
                case PCPOSOKC.Tags.msgRSP_SavePayment:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Save Payment\n");
                    rtb.ScrollToCaret();
                    break;

                // Printing commands: free-form print and report print.
                case PCPOSOKC.Tags.msgREQ_FreePrint:
                case PCPOSOKC.Tags.msgRSP_FreePrint:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Free Print\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_PrintReport:
                case PCPOSOKC.Tags.msgRSP_PrintReport:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Print Report\n");
                    rtb.ScrollToCaret();
                    break;

                // Exchange and VAT rate queries, receipt inquiry, cashier login, mode change,
                // configuration and app restart each map to a fixed title string.
                case PCPOSOKC.Tags.msgREQ_GetExchange:
                case PCPOSOKC.Tags.msgRSP_GetExchange:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get Exchange\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_SetExchange:
                case PCPOSOKC.Tags.msgRSP_SetExchange:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Set Exchange\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_GetVatRates:
                case PCPOSOKC.Tags.msgRSP_GetVatRates:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get Vat Rates\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_ReceiptInq:
                case PCPOSOKC.Tags.msgRSP_ReceiptInq:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Receipt Inquiry\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_CashierLogin:
                case PCPOSOKC.Tags.msgRSP_CashierLogin:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Cashier Login\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_ChangeEcrMode:
                case PCPOSOKC.Tags.msgRSP_ChangeEcrMode:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Change Ecr Mode\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_EcrConfig:
                case PCPOSOKC.Tags.msgRSP_EcrConfig:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Ecr Config\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_RestartApp:
                case PCPOSOKC.Tags.msgRSP_RestartApp:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Restart App\n");
                    rtb.ScrollToCaret();
                    break;

                // Paper status, drawer control, PLU setup and batch transaction.
                case PCPOSOKC.Tags.msgREQ_SetPaperStatus:
                case PCPOSOKC.Tags.msgRSP_SetPaperStatus:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Set Paper Status\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_OpenDrawer:
                case PCPOSOKC.Tags.msgRSP_OpenDrawer:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Open Drawer\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_GetDrawerStat:
                case PCPOSOKC.Tags.msgRSP_GetDrawerStat:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get Drawer Status\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_SetPLU:
                case PCPOSOKC.Tags.msgRSP_SetPLU:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Set PLU\n");
                    rtb.ScrollToCaret();
                    break;
                // Batch Transaction is a separate tag pair from MultiCmd_Tran, which is handled
                // further down under a different title.
                case PCPOSOKC.Tags.msgREQ_BatchTran:
                case PCPOSOKC.Tags.msgRSP_BatchTran:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Batch Transaction\n");
                    rtb.ScrollToCaret();
                    break;

                // Bank list retrieval has a group of its own in both switches.
                case PCPOSOKC.Tags.msgREQ_GetBankList:
                case PCPOSOKC.Tags.msgRSP_GetBankList:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get Bank List\n");
                    rtb.ScrollToCaret();
                    break;

                // The department list title is written with a trailing colon before the newline.
                // The output therefore reads "Get Department List:" where other lines have no
                // colon.
                case PCPOSOKC.Tags.msgREQ_GetDepList:
                case PCPOSOKC.Tags.msgRSP_GetDepList:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get Department List:\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_SetDepList:
                case PCPOSOKC.Tags.msgRSP_SetDepList:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Set Department List\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_GetPLUList:
                case PCPOSOKC.Tags.msgRSP_GetPLUList:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get PLU List\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_SetGroup:
                case PCPOSOKC.Tags.msgRSP_SetGroup:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Set Group\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_PowerOFF:
                case PCPOSOKC.Tags.msgRSP_PowerOFF:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Power Off\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_GetUniqueId:
                case PCPOSOKC.Tags.msgRSP_GetUniqueId:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get Unique Id\n");
                    rtb.ScrollToCaret();
                    break;

                // Account, card, daily totals, car park and logout commands follow the same
                // two-label pattern.
                case PCPOSOKC.Tags.msgREQ_AccountEnd:
                case PCPOSOKC.Tags.msgRSP_AccountEnd:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Account End\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_AccountInfo:
                case PCPOSOKC.Tags.msgRSP_AccountInfo:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Account Information\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_CardInfo:
                case PCPOSOKC.Tags.msgRSP_CardInfo:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Card Information\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_GetDailyTotals:
                case PCPOSOKC.Tags.msgRSP_GetDailyTotals:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get Daily Totals\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_CarPark:
                case PCPOSOKC.Tags.msgRSP_CarPark:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Car Park\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_CashierLogout:
                case PCPOSOKC.Tags.msgRSP_CashierLogout:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Cashier Logout\n");
                    rtb.ScrollToCaret();
                    break;

                // For msgRSP_GetMealAppList, DisplayAllTagMembers skips clearing the box. This
                // header is then appended below whatever was already shown.
                case PCPOSOKC.Tags.msgREQ_GetMealAppList:
                case PCPOSOKC.Tags.msgRSP_GetMealAppList:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Get Meal App List\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_Drawer:
                case PCPOSOKC.Tags.msgRSP_Drawer:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Drawer\n");
                    rtb.ScrollToCaret();
                    break;
                case PCPOSOKC.Tags.msgREQ_NonTaxItem:
                case PCPOSOKC.Tags.msgRSP_NonTaxItem:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Non Tax Item\n");
                    rtb.ScrollToCaret();
                    break;

                // The title printed for the MultiCmd_Tran pair is "Print Receipt", not a form of
                // the tag name. Search for that text, not the tag, when tracing output.
                case PCPOSOKC.Tags.msgREQ_MultiCmd_Tran:
                case PCPOSOKC.Tags.msgRSP_MultiCmd_Tran:
                    rtb.AppendText(String.Format("{0,-20}", "Command").ToUpper() + ": Print Receipt\n");
                    rtb.ScrollToCaret();
                    break;
                // Any tag not listed appends nothing and does not scroll, so the log gets no
                // command line for it.
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the result box for one response. The order is clear, font, command name, return
        /// code, error number and explanation, then the per-command members, and last the document
        /// status update. FormatReturnCode runs before ReturnStatus is printed, so any change it
        /// makes to that member shows in the output. The Display_*_Members return values are
        /// ignored.
        /// </summary>
        public void DisplayAllTagMembers(TranParams TranPrms)
        {
            // Clear display
            if (TranPrms.rspMem.ResponsedTag != PCPOSOKC.Tags.msgRSP_GetMealAppList)
            {
                // Every tag except msgRSP_GetMealAppList starts from an empty box.
                // msgREQ_GetMealAppList still clears, because only the response tag is tested.
                TranPrms.rtbTranResult.Clear();
            }

            // Font selection
            TranPrms.rtbTranResult.Font = new Font("Courier New", 9, FontStyle.Bold);

            // Command Name (Tag)
            DisplayCommandName(TranPrms.rtbTranResult, TranPrms.rspMem.ResponsedTag);

            // Return Code
            FormatReturnCode(TranPrms.rspMem.ResponsedTag);

            // Display DF11 (InternalErrNum) if exist
            if (TranPrms.rspMem.groupDF6F.ErrRespCode == null && TranPrms.rspMem.InternalErrNum != "")
            {
                // Runs only when the DF6F group has no ErrRespCode and the error number is not
                // empty. Convert.ToInt32 of a null string gives 0, but a non-numeric string throws.
                // For example, "17" prints as "17 [0x11]".
                DisplayMember(TranPrms.rtbTranResult, "InternalErrNum", TranPrms.rspMem.InternalErrNum + " " + String.Format("[0x{0:X2}]", Convert.ToInt32(TranPrms.rspMem.InternalErrNum)));
            }
            // Prints the class member ReturnStatus under the "InternalErrNum" label. This runs
            // whatever the error-number check above decided.
            DisplayMember(TranPrms.rtbTranResult, "InternalErrNum", ReturnStatus);

            // The explanation branch needs a non-null, non-empty error number. A null value can
            // still reach the earlier DisplayMember call, since null is not equal to "", but it
            // fails here.
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                // GetErrExplain receives the parsed error number. A non-numeric InternalErrNum
                // makes Convert.ToInt32 throw before anything is appended. With "17", the lookup
                // gets 17.
                TranPrms.rtbTranResult.AppendText(String.Format("{0,-20}", "InternalErrNum Exp.").ToUpper() + ": " + PCPOSOKC.Utils.GetErrExplain(Convert.ToInt32(TranPrms.rspMem.InternalErrNum)) + "\n");
                // The dashed separator closes the error section so the member lines below are
                // visibly apart.
                TranPrms.rtbTranResult.AppendText("-------------------------------------- \n");
            }
            else if ((int)TranPrms.rspMem.ResponsedTag >= 11)
            {
                // Reached only when there is no error number and the tag's underlying integer is
                // 11 or more. A tag below 11 with no error number prints nothing in this section.
                TranPrms.rtbTranResult.AppendText("-------------------------------------- \n");
                // The newline at the end of the text gives a blank line after this entry, before
                // the per-command members.
                DisplayMember(TranPrms.rtbTranResult, "ErrRespCode Expl.", "The operation timed out\n");
            }

            // Dispatches to the member printer for the command. Request and response tags share a
            // printer. There is no default branch, so tags not listed print only the header and
            // error lines.
            switch (TranPrms.rspMem.ResponsedTag)
            {
                // Echo goes through Display_GMP3Echo_Members. That method repeats the error-number
                // and explanation logic already run above, so an echo result shows those lines
                // twice.
                case PCPOSOKC.Tags.msgREQ_GMP3Echo:
                case PCPOSOKC.Tags.msgRSP_GMP3Echo: Display_GMP3Echo_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_GMP3Pair:
                case PCPOSOKC.Tags.msgRSP_GMP3Pair: Display_GMP3Pair_Members(TranPrms); break;

                case PCPOSOKC.Tags.msgREQ_Ping:
                case PCPOSOKC.Tags.msgRSP_Ping: Display_Ping_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_SetHeader:
                case PCPOSOKC.Tags.msgRSP_SetHeader: Display_SetHeader_Members(TranPrms); break;

                // Document-flow tags each have a dedicated printer. The same TranParams is passed
                // along unchanged.
                case PCPOSOKC.Tags.msgREQ_OpenDocument:
                case PCPOSOKC.Tags.msgRSP_OpenDocument: Display_OpenDocument_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_CloseDocument:
                case PCPOSOKC.Tags.msgRSP_CloseDocument: Display_CloseDocument_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_DoTran:
                case PCPOSOKC.Tags.msgRSP_DoTran: Display_DoTran_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_GetReceiptTot:
                case PCPOSOKC.Tags.msgRSP_GetReceiptTot: Display_GetReceiptTot_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_DoPayment:
                case PCPOSOKC.Tags.msgRSP_DoPayment: Display_DoPayment_Members(TranPrms); break;

                case PCPOSOKC.Tags.msgREQ_FreePrint:
                case PCPOSOKC.Tags.msgRSP_FreePrint: Display_FreePrint_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_PrintReport:
                case PCPOSOKC.Tags.msgRSP_PrintReport: Display_PrintReport_Members(TranPrms); break;

                case PCPOSOKC.Tags.msgREQ_GetExchange:
                case PCPOSOKC.Tags.msgRSP_GetExchange: Display_GetExchange_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_SetExchange:
                case PCPOSOKC.Tags.msgRSP_SetExchange: Display_SetExchange_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_GetVatRates:
                case PCPOSOKC.Tags.msgRSP_GetVatRates: Display_GetVatRates_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_ReceiptInq:
                case PCPOSOKC.Tags.msgRSP_ReceiptInq: Display_ReceiptInq_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_CashierLogin:
                case PCPOSOKC.Tags.msgRSP_CashierLogin: Display_CashierLogin_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_ChangeEcrMode:
                case PCPOSOKC.Tags.msgRSP_ChangeEcrMode: Display_ChangeEcrMode_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_EcrConfig:
                case PCPOSOKC.Tags.msgRSP_EcrConfig: Display_EcrConfig_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_RestartApp:
                case PCPOSOKC.Tags.msgRSP_RestartApp: Display_RestartApp_Members(TranPrms); break;

                case PCPOSOKC.Tags.msgREQ_SetPaperStatus:
                case PCPOSOKC.Tags.msgRSP_SetPaperStatus: Display_SetPaperStatus_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_OpenDrawer:
                case PCPOSOKC.Tags.msgRSP_OpenDrawer: Display_OpenDrawer_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_GetDrawerStat:
                case PCPOSOKC.Tags.msgRSP_GetDrawerStat: Display_GetDrawerStat_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_SetPLU:
                case PCPOSOKC.Tags.msgRSP_SetPLU: Display_SetPLU_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_BatchTran:
                case PCPOSOKC.Tags.msgRSP_BatchTran: Display_BatchTran_Members(TranPrms); break;

                case PCPOSOKC.Tags.msgREQ_GetBankList:
                case PCPOSOKC.Tags.msgRSP_GetBankList: Display_GetBankList_Members(TranPrms); break;

                case PCPOSOKC.Tags.msgREQ_GetDepList:
                case PCPOSOKC.Tags.msgRSP_GetDepList: Display_GetDepList_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_SetDepList:
                case PCPOSOKC.Tags.msgRSP_SetDepList: Display_SetDepList_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_GetPLUList:
                case PCPOSOKC.Tags.msgRSP_GetPLUList: Display_GetPLUList_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_SetGroup:
                case PCPOSOKC.Tags.msgRSP_SetGroup: Display_SetGroup_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_PowerOFF:
                case PCPOSOKC.Tags.msgRSP_PowerOFF: Display_PowerOFF_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_GetUniqueId:
                case PCPOSOKC.Tags.msgRSP_GetUniqueId: Display_GetUniqueId_Members(TranPrms); break;

                case PCPOSOKC.Tags.msgREQ_AccountEnd:
                case PCPOSOKC.Tags.msgRSP_AccountEnd: Display_AccountEnd_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_AccountInfo:
                case PCPOSOKC.Tags.msgRSP_AccountInfo: Display_AccountInfo_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_CardInfo:
                case PCPOSOKC.Tags.msgRSP_CardInfo: Display_CardInfo_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_GetDailyTotals:
                case PCPOSOKC.Tags.msgRSP_GetDailyTotals: Display_GetDailyTotals_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_CarPark:
                case PCPOSOKC.Tags.msgRSP_CarPark: Display_CarPark_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_CashierLogout:
                case PCPOSOKC.Tags.msgRSP_CashierLogout: Display_CashierLogout_Members(TranPrms); break;

                // The meal app list printer appends to the box, which was not cleared for the
                // response tag. Successive responses build up in one view.
                case PCPOSOKC.Tags.msgREQ_GetMealAppList:
                case PCPOSOKC.Tags.msgRSP_GetMealAppList: Display_GetMealAppList_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_Drawer:
                case PCPOSOKC.Tags.msgRSP_Drawer: Display_Drawer_Members(TranPrms); break;
                case PCPOSOKC.Tags.msgREQ_NonTaxItem:
                case PCPOSOKC.Tags.msgRSP_NonTaxItem: Display_NonTaxItem_Members(TranPrms); break;
                // MultiCmd_Tran is the last case; its name line read "Print Receipt".
                case PCPOSOKC.Tags.msgREQ_MultiCmd_Tran:
                case PCPOSOKC.Tags.msgRSP_MultiCmd_Tran: Display_MultiCmd_Tran_Members(TranPrms); break;
            }
            // TranStatus is applied only when present. A null or empty string leaves
            // g_nDocumentStatus as it was.
            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                // Convert.ToInt32 throws on non-numeric text. "3" gives 3, and "0" or "-1" parse
                // but are not stored.
                int nTranStatus = Convert.ToInt32(TranPrms.rspMem.TranStatus);
                if (nTranStatus > 0)
                {
                    // Only positive statuses overwrite the shared field. A zero status cannot
                    // reset a document state recorded earlier. For echo responses,
                    // Display_GMP3Echo_Members has already stored the same value, so this second
                    // write changes nothing.
                    g_nDocumentStatus = nTranStatus;
                }
            }

            // Refresh forces the control to repaint at once, so all the text appended above is
            // shown before the caller continues.
            TranPrms.rtbTranResult.Refresh();

        }

        /// <summary>
        /// Prints the echo result. It covers error lines, version and status from group DF6F,
        /// terminal serial, trace number, date and time from group DF02, the document status, and
        /// the key check value. It always returns 0.
        /// </summary>
        private int Display_GMP3Echo_Members(TranParams TranPrms)
        {
            // Display DF11 (InternalErrNum) if exist
            if (TranPrms.rspMem.groupDF6F.ErrRespCode == null && TranPrms.rspMem.InternalErrNum != "")
            {
                // Same condition as in DisplayAllTagMembers. It runs only when DF6F carries no
                // ErrRespCode and the error number is not "", so a null error number prints as "0
                // [0x00]".
                DisplayMember(TranPrms.rtbTranResult, "InternalErrNum", TranPrms.rspMem.InternalErrNum + " " + String.Format("[0x{0:X2}]", Convert.ToInt32(TranPrms.rspMem.InternalErrNum)));
            }


            // When an error number is present, its explanation comes first. Otherwise, a tag value
            // of 11 or more triggers the timeout line.
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                // The label is padded to 20 characters and upper-cased, so it lines up with the
                // "COMMAND" header in the Courier New font.
                TranPrms.rtbTranResult.AppendText(String.Format("{0,-20}", "InternalErrNum Exp.").ToUpper() + ": " + PCPOSOKC.Utils.GetErrExplain(Convert.ToInt32(TranPrms.rspMem.InternalErrNum)) + "\n");
                TranPrms.rtbTranResult.AppendText("-------------------------------------- \n");
            }
            else if ((int)TranPrms.rspMem.ResponsedTag >= 11)
            {
                // This separator comes before the timeout text, while the branch above puts its
                // separator after the explanation.
                TranPrms.rtbTranResult.AppendText("-------------------------------------- \n");
                DisplayMember(TranPrms.rtbTranResult, "ErrRespCode Expl.", "The operation timed out\n");
            }            
            
            // An ErrRespCode in group DF6F is explained independently of InternalErrNum. A
            // response carrying both prints both explanations.
            if (TranPrms.rspMem.groupDF6F.ErrRespCode != null && TranPrms.rspMem.groupDF6F.ErrRespCode != "")
            {
                // The code is parsed as an integer for GetErrExplain, so non-numeric text throws
                // here. The added newline leaves a blank line before the separator.
                DisplayMember(TranPrms.rtbTranResult, "ErrRespCode Expl.", PCPOSOKC.Utils.GetErrExplain(Convert.ToInt32(TranPrms.rspMem.groupDF6F.ErrRespCode)) + "\n");
                TranPrms.rtbTranResult.AppendText("-------------------------------------- \n");
            }


            // Version and status come from group DF6F. Their labels are passed as written, in
            // mixed case.
            DisplayMember(TranPrms.rtbTranResult, "VersionInfo", TranPrms.rspMem.groupDF6F.VersionInfo);
            DisplayMember(TranPrms.rtbTranResult, "status", TranPrms.rspMem.groupDF6F.status);
            // Terminal serial, trace number, transaction date and time come from group DF02, in
            // that order. Any of these may be printed even when the error sections above fired.
            DisplayMember(TranPrms.rtbTranResult, "TermSerial", TranPrms.rspMem.groupDF02.TermSerial);
            DisplayMember(TranPrms.rtbTranResult, "TraceNo", TranPrms.rspMem.groupDF02.TraceNo);
            DisplayMember(TranPrms.rtbTranResult, "TranDate", TranPrms.rspMem.groupDF02.TranDate);
            DisplayMember(TranPrms.rtbTranResult, "TranTime", TranPrms.rspMem.groupDF02.TranTime);
            
            // Shows TranStatus as "DocumentStatus" and records it, with the same positive-only
            // rule DisplayAllTagMembers applies after the dispatch.
            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);
                // Parsing follows the same rule as in DisplayAllTagMembers. For example, "2"
                // becomes 2 and is stored, while text that is not a number throws.
                int nTranStatus = Convert.ToInt32(TranPrms.rspMem.TranStatus);
                if (nTranStatus > 0)
                {
                    g_nDocumentStatus = nTranStatus;
                }
            }

            // The label begins with a newline, so the key check value is set off from the lines
            // above by a break before its label.
            DisplayMember(TranPrms.rtbTranResult, "\nKenc Kcv", TranPrms.rspMem.groupDF6F.Kcv);

            // The result is fixed at 0, and the dispatcher in DisplayAllTagMembers discards it.
            return 0;
        }
    }
}
