/*
 * Turns the form's inputs into request objects for the paygo device calls and writes each response
 * into rtbDisplay. Sale lines are first collected as rows in lstBatch, and free-text lines in
 * lstFreeTextBatch, each with its columns in a fixed order. The send handlers then walk those rows
 * and flatten them into one labelled text block with a matching item count. That block is sent
 * alone as a batch, or inside the print-receipt request together with the open-document, payment
 * and free-text fields. Combo change handlers switch boxes on and off through EnableFields so that
 * only the fields a chosen type sends stay editable, and the KeyPress handlers limit boxes to
 * digits, some with punctuation. DisplayRespCode and DisplayMember write response fields and print
 * nothing while paygo.g_bAsync is true.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;

using BRIMEBEX;
using PCPOSOKC;
using static BRIMEBEX.BRIMEBEX;

namespace PCPOSECR_TOOL
{
    public partial class Form1 : Form
    {

        /* -------------------------------------------------------------------------- */
        /* Event Handling */
        /* -------------------------------------------------------------------------- */

        private void ButtonPrintReceipt_Click(object sender, EventArgs e)
        {
            // Collects the flattened batch text. Each row adds fourteen "Label:value\n" lines
            // followed by "\r", and after the loop the whole block ends with two more "\n".
            string strBatchTranItem = "";

            //BatchTran
            int nItemNum = 0;
            // An empty sale list stops here with error 302 and its explanation from
            // PCPOSOKC.Utils, before any request is built or sent to the device.
            if (lstBatch.Items.Count < 1)
            {
                // Boş liste hatası
                rtbDisplay.AppendText("E302" + " - " + PCPOSOKC.Utils.GetErrExplain(302) + "\n");
                rtbDisplay.ScrollToCaret();
                return;
            }
            // The count is capped at DATA_LEN.MAX_BATCHITEM, so rows past the cap are neither
            // written nor counted. BtnAddBatch_Click refuses any row that would go past the same
            // limit.
            if (lstBatch.Items.Count > (int)DATA_LEN.MAX_BATCHITEM)
                nItemNum = (int)DATA_LEN.MAX_BATCHITEM;
            else
                nItemNum = lstBatch.Items.Count;

            // SubItems are read by position: 0 row number, 1 process type, 2 department, 3 PLU, 4
            // non-tax id, 5 collection, 6 quantity, 7 unit price, 8 barcode, 9 rate, 10 item name,
            // 11 amount, 12 transaction id, 13 free text. This is the order in which
            // BtnAddBatch_Click writes them, and changing one side alone moves every label onto
            // the wrong value.
            for (int nCnt = 0; nCnt < nItemNum; nCnt++)
            {
                strBatchTranItem += ("No:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[0].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("ProType:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[1].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("DepId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[2].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("PLUId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[3].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("NONTAXId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[4].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("CollId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[5].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Quantity:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[6].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("UnitPrice:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[7].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Barcode:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[8].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Rate:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[9].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("ItemName:");
                // The item name is the only column converted here: its UTF-8 bytes go out as hex,
                // so letters outside ASCII travel as plain hex digits. Every other column is sent
                // as stored in the row.
                var utf8_converter = new UTF8Encoding();
                var item_name_bytes = utf8_converter.GetBytes(lstBatch.Items[nCnt].SubItems[10].Text);
                strBatchTranItem += (PCPOSOKC.Utils.ByteArrayToHexString(item_name_bytes, item_name_bytes.Length));
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Amount:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[11].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("TranId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[12].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("FreeText:");
                // The free-text column was already hex-encoded when the row was added, so it is
                // copied unchanged.
                if (lstBatch.Items[nCnt].SubItems[13].Text.Length > 0)
                {
                    strBatchTranItem += (lstBatch.Items[nCnt].SubItems[13].Text);
                }
                strBatchTranItem += ("\n");
                // The carriage return closes each row. With two rows the block reads row one, \r,
                // row two, \r, then the closing \n\n.
                strBatchTranItem += ("\r");

            }
            if (nItemNum > 0)
            {
                // These two line feeds after the last row's \r end the whole block.
                strBatchTranItem += ("\n");
                strBatchTranItem += ("\n");
            }

            // The receipt request bundles four parts: the open-document fields from
            // OpenDocumentReqFields, the batch built above, one payment, and a closing free text
            // taken from the Close Document controls.
            PrintReceiptReqParams Req = new PrintReceiptReqParams();
            PrintReceiptRspParams Rsp = new PrintReceiptRspParams();
            Req.openDocumentReqPrms = OpenDocumentReqFields();
            Req.doBatchTranReqPrms = new DoBatchTranReqParams();
            Req.doPaymentReqPrms = new DoPaymentReqParams();
            Req.freeTextReqPrms = new FreeTextReqParams();


            // BatchItemCnt and the text both come from nItemNum, so the count always matches the
            // number of rows written.
            Req.doBatchTranReqPrms.BatchItemCnt = nItemNum;
            Req.doBatchTranReqPrms.strBatchTranItems = strBatchTranItem;

            ComboboxItem item;

            //DoPayment
            Req.doPaymentReqPrms.PaymentType = cmbDoPaymentPaymentType.Text;
            Req.doPaymentReqPrms.CurrencyIndex = cmbDoPaymentCurrencyIndex.Text;	//\"01\"-TL, \"02\"-Other
            Req.doPaymentReqPrms.ExcRate = txtDoPymntExcRate.Text;
            Req.doPaymentReqPrms.CurrencyFlag_value = "";
            Req.doPaymentReqPrms.Amount = txtDoPaymentAmount.Text;
            // The indexer needs a selection. With none, SelectedIndex is -1 and Items[-1] throws
            // before anything is sent. The combo holds ComboboxItem entries, and it is their
            // Value, not their Text, that is sent.
            item = (ComboboxItem)cmbDoPaymentCurrencyFlag.Items[cmbDoPaymentCurrencyFlag.SelectedIndex];
            Req.doPaymentReqPrms.CurrencyFlag_value = item.Value;

            //FreeText
            Req.freeTextReqPrms.FreeText_Format = cmbCloseDocument_Format.Text;
            Req.freeTextReqPrms.FreeText_Duzen = cmbCloseDocument_Duzen.Text;
            Req.freeTextReqPrms.FreeText_Msg = txtCloseDocumentData.Text;

            // Rsp is passed by ref and read only after the call returns. Every Display call below
            // skips fields that the response left null or empty.
            paygo.quadanex_PrintReceipt_ToDevice(Req, ref Rsp);


            //OpenDocument
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            // The error number comes first, then the open-document fields, the payment fields and
            // the sold items, all from the one response.
            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "TranDate", Rsp.TranDate);
            DisplayMember(rtbDisplay, "TranTime", Rsp.TranTime);
            DisplayMember(rtbDisplay, "ZNum", Rsp.ZNum);
            DisplayMember(rtbDisplay, "ReceiptNum", Rsp.ReceiptNum);
            DisplayMember(rtbDisplay, "ReceiptUniqueNumber", Rsp.ReceiptUniqueNumber);
            DisplayMember(rtbDisplay, "Amount", Rsp.Amount);
            DisplayMember(rtbDisplay, "AcquirerId", Rsp.AcquirerId);

            //DoPayment
            DisplayMember(rtbDisplay, "RemainAmount", Rsp.RemainAmount);
            DisplayMember(rtbDisplay, "PaymentType", Rsp.PaymentType);
            DisplayMember(rtbDisplay, "PaymentName", Rsp.PaymentName);
            //DoTran --> DoBatchTran
            DisplayMember(rtbDisplay, "SoldItems", Rsp.SoldItems);
        }

        /// <summary>
        /// The open-document fields as the Open Document tab holds them. The receipt command and
        /// the open-document command send the same fields.
        /// </summary>
        private OpenDocumentReqParams OpenDocumentReqFields()
        {
            OpenDocumentReqParams openDocumentReqPrms = new OpenDocumentReqParams();
            // Boxes that the chosen document type disables were emptied by EnableFields, so they
            // go out as empty strings rather than as values left over from another type.
            openDocumentReqPrms.Amount = txtRcptBegin_Amount.Text;

            // Date and time are sent as six-digit strings: two-digit year, month and day, then
            // 24-hour hour, minute and second. A picker always holds a value, even when disabled,
            // so these two fields are never empty.
            openDocumentReqPrms.TranDate = dtpReceiptBeginDate.Value.ToString("yyMMdd");
            openDocumentReqPrms.TranTime = dtpReceiptBeginTime.Value.ToString("HHmmss");
            // DocumentType is the full combo text. The change handlers below read only its first
            // two characters as the type code.
            openDocumentReqPrms.DocumentType = cmbRcptBegin_DocType.Text;

            openDocumentReqPrms.Vkn = txtVkn.Text;

            openDocumentReqPrms.BillSerialNo = txtBillSerialNo.Text;
            ComboboxItem item;
            // These three lookups by SelectedIndex each need a selection, even in combos that are
            // disabled for the chosen document type, or the indexer throws. Each sends the
            // ComboboxItem's Value.
            item = (ComboboxItem)cmbDispatchNote.Items[cmbDispatchNote.SelectedIndex];
            openDocumentReqPrms.DispatchNote_value = item.Value;
            openDocumentReqPrms.OrderNo = txtOrderNo.Text;
            item = (ComboboxItem)cmbIsLaterOn.Items[cmbIsLaterOn.SelectedIndex];
            openDocumentReqPrms.IsLaterOn_value = item.Value;

            openDocumentReqPrms.OwnerName = txtOwnerName.Text;
            openDocumentReqPrms.MerchantNo = txtMerchantNo.Text;
            item = (ComboboxItem)cmbIsTakeComm.Items[cmbIsTakeComm.SelectedIndex];
            openDocumentReqPrms.IsTakeComm_value = item.Value;

            openDocumentReqPrms.Plate = txtRcptBegin_Plate.Text;
            openDocumentReqPrms.Title = txtRcptBegin_Title.Text;
            openDocumentReqPrms.Commision = txtRcptBeginCommision.Text;
            return openDocumentReqPrms;
        }

        private void BtnOpenDocument_Click(object sender, EventArgs e)
        {
            // Sends only the open-document fields. The response is shown with document status,
            // date, time, and Z, receipt and unique numbers; fields the device leaves empty print
            // nothing.
            OpenDocumentRspParams Rsp = new OpenDocumentRspParams();

            paygo.quadanex_OpenDocument_ToDevice(OpenDocumentReqFields(), ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "TranDate", Rsp.TranDate);
            DisplayMember(rtbDisplay, "TranTime", Rsp.TranTime);
            DisplayMember(rtbDisplay, "ZNum", Rsp.ZNum);
            DisplayMember(rtbDisplay, "ReceiptNum", Rsp.ReceiptNum);
            DisplayMember(rtbDisplay, "ReceiptUniqueNumber", Rsp.ReceiptUniqueNumber);
        }

        //Close Document
        private void ButtonCloseDocument_Click(object sender, EventArgs e)
        {
            // Pauses for one second before sending while messages are still handled, so the window
            // keeps responding. Other handlers, including a second click on this button, can run
            // during the pause.
            Delay(1000);


            //FreeText
            FreeTextReqParams Req = new FreeTextReqParams();
            Req.FreeText_Format = cmbCloseDocument_Format.Text;
            Req.FreeText_Duzen = cmbCloseDocument_Duzen.Text;
            Req.FreeText_Msg = txtCloseDocumentData.Text;

            CloseDocumentRspParams Rsp = new CloseDocumentRspParams();

            paygo.quadanex_CloseDocument_ToDevice(Req, ref Rsp);

            //CloseDocument
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            // Only the error number, document status and remaining amount are shown after closing.
            DisplayMember(rtbDisplay, "RemainAmount", Rsp.RemainAmount);
        }

        /// <summary>
        /// Waits the given milliseconds while the form keeps handling its messages.
        /// </summary>
        private void Delay(int ms)
        {
            // The end time is fixed before the loop. Each pass handles pending messages and then
            // sleeps 10 ms, so the wait can run past the end by about one pass. With ms of 0 or
            // less the loop body never runs.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /* -------------------------------------------------------------------------- */

        private void TxtCarPark_Amount_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }

        //DoTran
        private void TxtUnitPrice_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }


        /// <summary>
        /// Setting Handled drops the key. Char.IsControl lets Backspace and other control keys
        /// through, so the box can still be edited.
        /// </summary>
        private void TxtDoTranPLUId_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }

        //DoPayment

        private void TxtDoPymntExcRate_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }

        /// <summary>
        /// No row is added while paygo.g_nDocumentStatus is 8 or 7. This handler, like every early
        /// return below, exits without a message.
        /// </summary>
        private void BtnAddBatch_Click(object sender, EventArgs e) { if (paygo.g_nDocumentStatus == 8) { return; } if (paygo.g_nDocumentStatus == 7) { return; }

            // Each optional field starts null and stays null when its input is empty or is not
            // used by the chosen type. It goes into the list row that way.
            BatchTranItem batchTranItem = new BatchTranItem();

            batchTranItem.Quantity = null;
            batchTranItem.UnitPrice = null;
            batchTranItem.Barcode = null;
            batchTranItem.Rate = null;
            batchTranItem.ItemName = null;
            batchTranItem.Amount = null;
            batchTranItem.TranId = null;
            batchTranItem.FreeText = null;

            // The type code is the first two characters of the combo text, for example "A3" from
            // an entry that starts with "A3". Substring throws if the text is shorter than two
            // characters.
            batchTranItem.ProcessType = cmbDoTranTranType.Text.Substring(0, 2);

            // Type "AA" adds nothing.
            if (batchTranItem.ProcessType == "AA")
            {
                return;
            }
            // Every type other than A1 fills the sale fields below. A1 builds only the free-text
            // column.
            if (batchTranItem.ProcessType != "A1")
            {


                // A department of "--" means none and is stored as null. The collection code is
                // kept whatever its first two characters are.
                batchTranItem.DepartId = cmbDoTranDepId.Text.Substring(0, 2);
                if (batchTranItem.DepartId == "--") batchTranItem.DepartId = null;

                batchTranItem.CollId = cmbCollection.Text.Substring(0, 2);


                if (txtDoTranPLUId.Text.Length > 0)
                {
                    // PadLeft only widens: "7" becomes "0007", while input longer than four digits
                    // is kept whole.
                    batchTranItem.PLUId = txtDoTranPLUId.Text.PadLeft(4, '0');
                }

                if (txtDoTranNonTaxId.Text.Length > 0)
                {
                    // The non-tax id is widened to four digits in the same way, so "12" becomes
                    // "0012".
                    batchTranItem.NONTAXId = txtDoTranNonTaxId.Text.PadLeft(4, '0');
                }


                if (txtDoTranQuantity.Text.Length > 0)
                {
                    // Quantity is widened to eight digits, for example "25" to "00000025".
                    batchTranItem.Quantity = txtDoTranQuantity.Text.PadLeft(8, '0');
                }

                if (txtUnitPrice.Text.Length > 0)
                {
                    // Unit price and amount are widened to the width from FIELD_WIDTH.AMOUNT. As
                    // with the other fields, longer input is not cut.
                    batchTranItem.UnitPrice = txtUnitPrice.Text.PadLeft((int)FIELD_WIDTH.AMOUNT, '0');
                }


                if (txtDoTranBarcode.Text.Length > 0)
                {
                    // A barcode must have exactly 13 characters, or the whole row is dropped
                    // without a message. The PadLeft after this check therefore never adds zeros.
                    if (txtDoTranBarcode.Text.Length != 13) return;
                    batchTranItem.Barcode = txtDoTranBarcode.Text.PadLeft(13, '0');
                }



                // Type A4 needs an amount, and types A5 and A6 need a rate. A missing value drops
                // the row silently.
                if (batchTranItem.ProcessType == "A4")
                {
                    if (txtDoTranAmount.Text.Length == 0)
                        return;
                }
                if (batchTranItem.ProcessType == "A5" || batchTranItem.ProcessType == "A6")
                {
                    if (txtDoTranRate.Text.Length == 0)
                        return;
                }

                // A typed rate is stored for any non-A1 type, not only A5 and A6. Its box is
                // disabled and emptied for the other types, so it is normally blank there.
                if (txtDoTranRate.Text.Length > 0)
                {
                    // Rate is widened to four digits, for example "5" to "0005".
                    batchTranItem.Rate = txtDoTranRate.Text.PadLeft(4, '0');
                }

                if (txtDoTranItemName.Text.Length > 0)
                {
                    // The item name is stored as typed. Hex encoding happens only when a batch
                    // text is built from the row.
                    batchTranItem.ItemName = txtDoTranItemName.Text;
                }
                if (txtDoTranAmount.Text.Length > 0)
                {
                    // A typed amount is stored for any type; "150", for instance, is widened with
                    // leading zeros to the FIELD_WIDTH.AMOUNT width.
                    batchTranItem.Amount = txtDoTranAmount.Text.PadLeft((int)FIELD_WIDTH.AMOUNT, '0');
                }


                // The transaction id is widened to two digits, so "3" becomes "03".
                if (txtDoTranTranId.Text.Length > 0) batchTranItem.TranId = txtDoTranTranId.Text.PadLeft(2, '0');
            }
            else // A1 Free Text
            {
                // The free-text field is the two-character format code, then the two-character
                // layout code, then the UTF-8 byte length as two lowercase hex digits, then the
                // UTF-8 bytes in hex. For example, "Çay" gives a length of "04".
                batchTranItem.FreeText = cmbDoTrn_Format.Text.Substring(0, 2) + cmbDoTrn_Duzen.Text.Substring(0, 2) + String.Format("{0:x2}", Encoding.UTF8.GetByteCount(txtDoTrnRcptEndMsg.Text));
                // With an empty message the field ends at the length "00" and no hex follows it.
                if (txtDoTrnRcptEndMsg.Text.Length > 0)
                {
                    var utf8_converter = new UTF8Encoding();
                    var free_text_bytes = utf8_converter.GetBytes(txtDoTrnRcptEndMsg.Text);
                    batchTranItem.FreeText += (PCPOSOKC.Utils.ByteArrayToHexString(free_text_bytes, free_text_bytes.Length));
                }
            }
            // The limit is checked only after every field is built, so a full list drops the new
            // row without a message.
            if (lstBatch.Items.Count + 1 > (int)DATA_LEN.MAX_BATCHITEM)
            {
                return;
            }

            // Fourteen columns in the order the batch builders read SubItems 0 to 13. Column 0 is
            // the next row number, counting from 1.
            String[] li = new String[14] { (lstBatch.Items.Count + 1).ToString(), batchTranItem.ProcessType, batchTranItem.DepartId, batchTranItem.PLUId, batchTranItem.NONTAXId, batchTranItem.CollId, batchTranItem.Quantity, batchTranItem.UnitPrice, batchTranItem.Barcode, batchTranItem.Rate, batchTranItem.ItemName, batchTranItem.Amount, batchTranItem.TranId, batchTranItem.FreeText };

            lstBatch.Items.Add(new ListViewItem(li));

        }
        private void BtnDoBatchTran_Click(object sender, EventArgs e)
        {
            // Builds the same text block as ButtonPrintReceipt_Click from the same lstBatch
            // columns, but sends it alone as a batch command without the open-document or payment
            // parts.
            string strBatchTranItem = "";
            

           

            int nItemNum = 0;

            // An empty list reports error 302 and sends nothing.
            if (lstBatch.Items.Count < 1)
            {
                // Boş liste hatası
                rtbDisplay.AppendText("E302" + " - " + PCPOSOKC.Utils.GetErrExplain(302) + "\n");
                rtbDisplay.ScrollToCaret();
                return;
            }

            // Counts above DATA_LEN.MAX_BATCHITEM are capped, so any extra rows are neither
            // written nor counted.
            if (lstBatch.Items.Count > (int)DATA_LEN.MAX_BATCHITEM)
                nItemNum = (int)DATA_LEN.MAX_BATCHITEM;
            else
                nItemNum = lstBatch.Items.Count;

            for (int nCnt = 0; nCnt < nItemNum; nCnt++)
            {
                strBatchTranItem += ("No:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[0].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("ProType:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[1].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("DepId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[2].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("PLUId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[3].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("NONTAXId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[4].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("CollId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[5].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Quantity:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[6].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("UnitPrice:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[7].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Barcode:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[8].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Rate:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[9].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("ItemName:");
                // The item name goes out as hex of its UTF-8 bytes. Every other column is written
                // as stored in the row.
                var utf8_converter = new UTF8Encoding();
                var item_name_bytes = utf8_converter.GetBytes(lstBatch.Items[nCnt].SubItems[10].Text);
                strBatchTranItem += (PCPOSOKC.Utils.ByteArrayToHexString(item_name_bytes, item_name_bytes.Length));
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Amount:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[11].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("TranId:");
                strBatchTranItem += (lstBatch.Items[nCnt].SubItems[12].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("FreeText:");
                if (lstBatch.Items[nCnt].SubItems[13].Text.Length > 0)
                {
                    strBatchTranItem += (lstBatch.Items[nCnt].SubItems[13].Text);
                }
                strBatchTranItem += ("\n");
                // A \r closes each row, and two more \n after the loop close the block, exactly as
                // in ButtonPrintReceipt_Click.
                strBatchTranItem += ("\r");

            }

            if (nItemNum > 0)
            {
                strBatchTranItem += ("\n");
                strBatchTranItem += ("\n");
            }

            DoBatchTranReqParams Req = new DoBatchTranReqParams();
            BatchTranRspParams Rsp = new BatchTranRspParams();
            // The count and the text both come from nItemNum, so BatchItemCnt always matches the
            // rows written.
            Req.BatchItemCnt = nItemNum;
            Req.strBatchTranItems = strBatchTranItem;
            paygo.quadanex_DoBatchTran_ToDevice(Req, ref Rsp);
            // The response shows document status, Z and receipt numbers and sold items. Empty
            // fields print nothing.
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "ZNum", Rsp.ZNum);
            DisplayMember(rtbDisplay, "ReceiptNum", Rsp.ReceiptNum);
            DisplayMember(rtbDisplay, "SoldItems", Rsp.SoldItems);

        }



        private void BtnClearBatch_Click(object sender, EventArgs e)
        {

            // Clears the sale rows. Row numbers come from the list count, so the next added row is
            // numbered 1 again.
            lstBatch.Items.Clear();
        }

        private void Clear_Button_Click(object sender, EventArgs e)
        {
            // Clears only the output box; the batch lists and all inputs keep their contents.
            rtbDisplay.Clear();
        }

        /* -------------------------------------------------------------------------- */
        //GetMealAppList
        private void ButtonGetMealAppList_Click(object sender, EventArgs e)
        {


            GetMealAppListRspParams Rsp = new GetMealAppListRspParams();

            // Takes no request parameters. The response carries the list as one string, which is
            // split on \n below.
            paygo.quadanex_GetMealAppList_ToDevice(ref Rsp);

            //GetMealAppList
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "MealAppList", Rsp.MealAppList);

            // The payment type list is rebuilt only when InternalErrNum is present and parses as
            // 0. Convert.ToInt32 throws on a value that is not a number.
            if ((Rsp.InternalErrNum != null) && (Rsp.InternalErrNum != ""))
            {
                if (Convert.ToInt32(Rsp.InternalErrNum) == 0)
                {
                    // The raw list is appended after its labelled line, with no newline or scroll
                    // added.
                    if ((Rsp.MealAppList != null)
                        && (Rsp.MealAppList != ""))
                        rtbDisplay.AppendText(Rsp.MealAppList);
                    string strT = Rsp.MealAppList ?? "";
                    // Regex.Split on "\n" splits at each line feed, as a plain string split would;
                    // IgnoreCase has no effect on this pattern.
                    string[] Separators = System.Text.RegularExpressions.Regex.Split(strT, "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    // The combo is reset to the seven fixed payment types before the device
                    // entries are added, so repeated clicks do not duplicate entries.
                    cmbDoPaymentPaymentType.Items.Clear();
                    cmbDoPaymentPaymentType.Items.Add("01 - Cash");
                    cmbDoPaymentPaymentType.Items.Add("02 - Credit card");
                    cmbDoPaymentPaymentType.Items.Add("03 - Gift");
                    cmbDoPaymentPaymentType.Items.Add("04 - Transfer");
                    cmbDoPaymentPaymentType.Items.Add("05 - Social");
                    cmbDoPaymentPaymentType.Items.Add("06 - Cheque");
                    cmbDoPaymentPaymentType.Items.Add("07 - Open Account");

                    // With no \n in the list, Split gives one entry and no device types are added.
                    if (Separators.Length > 1)
                    {
                        // Entry 0 is skipped, and entry i gets code i + 7. For "X\nA\n\nB" the
                        // entries are X, A, empty and B, giving "08 - A" and "10 - B", because the
                        // empty entry uses up code 09 without adding a line.
                        for (int i = 1; i < Separators.Length; i++)
                        {
                            if (Separators[i].Length > 0)
                            {
                                // {0:d2} pads to at least two digits. Codes therefore start at 08
                                // and reach three digits only at 100.
                                String strT0 = String.Format("{0:d2} - ", i + 7);
                                cmbDoPaymentPaymentType.Items.Add(strT0 + Separators[i].ToString());
                            }
                        }
                    }
                    // Selecting index 0 leaves "01 - Cash" chosen after every rebuild.
                    cmbDoPaymentPaymentType.SelectedIndex = 0;
                }
            }

        }
        //Drawer
        private void TxtDrawerAmount_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }

        private void BtnDrawerSave_Click(object sender, EventArgs e)
        {


            DrawerReqParams Req = new DrawerReqParams();
            DrawerRspParams Rsp = new DrawerRspParams();

            // The free-text part must be created before its three fields are set below.
            Req.freeTextReqPrms = new FreeTextReqParams();

            Req.Amount = txtDrawerAmount.Text;

            // DrawerStatus "01" is the only difference from BtnDrawerTake_Click, which sends "02"
            // with the same amount and free-text controls.
            Req.DrawerStatus = "01";

            Req.freeTextReqPrms.FreeText_Format = cmbDrawer_Format.Text;
            Req.freeTextReqPrms.FreeText_Duzen = cmbDrawer_Duzen.Text;
            Req.freeTextReqPrms.FreeText_Msg = txtDrawerData.Text;

            paygo.quadanex_Drawer_ToDevice(Req, ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);


            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            // The response shows document status and the drawer total.
            DisplayMember(rtbDisplay, "DrawerTotalAmount", Rsp.DrawerTotalAmount);


        }
        private void BtnDrawerTake_Click(object sender, EventArgs e)
        {


            DrawerReqParams Req = new DrawerReqParams();
            DrawerRspParams Rsp = new DrawerRspParams();

            Req.freeTextReqPrms = new FreeTextReqParams();
            Req.Amount = txtDrawerAmount.Text;

            // "02" here against "01" in BtnDrawerSave_Click; everything else is built the same
            // way.
            Req.DrawerStatus = "02";

            Req.freeTextReqPrms.FreeText_Format = cmbDrawer_Format.Text;
            Req.freeTextReqPrms.FreeText_Duzen = cmbDrawer_Duzen.Text;
            Req.freeTextReqPrms.FreeText_Msg = txtDrawerData.Text;

            paygo.quadanex_Drawer_ToDevice(Req, ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);


            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "DrawerTotalAmount", Rsp.DrawerTotalAmount);


        }


        private void CmbIsLaterOn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only for document types 01, 02 and 03, the types for which
            // CmbRcptBegin_DocType_SelectedIndexChanged enables cmbIsLaterOn. For any other type a
            // change does nothing.
            String strT = cmbRcptBegin_DocType.Text.Substring(0, 2);

            if (strT == "01" || strT == "02" || strT == "03")
            {
                switch (cmbIsLaterOn.Text)
                {
                    // "Yes" empties and disables serial number and order number. It also empties
                    // the amount, plate, title, commission, owner and merchant boxes but leaves
                    // their enabled state as it was.
                    case "Yes":
                        txtOrderNo.Text = "";
                        txtBillSerialNo.Text = "";
                        txtBillSerialNo.Enabled = false;
                        txtOrderNo.Enabled = false;
                        txtRcptBegin_Amount.Text = "";
                        txtRcptBegin_Plate.Text = "";
                        txtRcptBegin_Title.Text = "";
                        txtRcptBeginCommision.Text = "";
                        txtOwnerName.Text = "";
                        txtMerchantNo.Text = "";
                        break;
                    // "No" only enables serial and order number again; it does not bring back what
                    // "Yes" cleared.
                    case "No":
                        txtBillSerialNo.Enabled = true;
                        txtOrderNo.Enabled = true;
                        break;
                    // Any other text behaves like "No".
                    default:   //value is some bad value
                        txtBillSerialNo.Enabled = true;
                        txtOrderNo.Enabled = true;
                        break;
                }// switch-case ends here

            }// if ends here

        }

        private void CmbIsTakeComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only for document type 06, the one type for which cmbIsTakeComm is enabled.
            String strT = cmbRcptBegin_DocType.Text.Substring(0, 2);
            if (strT == "06")
            {
                switch (cmbIsTakeComm.Text)
                {
                    case "Yes":
                        txtRcptBeginCommision.Enabled = true;
                        txtRcptBegin_Amount.Enabled = true;
                        break;
                    // "No" disables and empties the commission box. It empties the amount too but
                    // leaves it enabled, so an amount can still be typed.
                    case "No":
                        txtRcptBeginCommision.Enabled = false;
                        txtRcptBeginCommision.Text = "";
                        txtRcptBegin_Amount.Enabled = true;
                        txtRcptBegin_Amount.Text = "";
                        break;
                    // Any text other than "Yes" or "No" enables both boxes and clears nothing.
                    default:   //value is some bad value
                        txtRcptBeginCommision.Enabled = true;
                        txtRcptBegin_Amount.Enabled = true;
                        break;
                }// switch-case ends here

            }// if ends here

        }

        /// <summary>
        /// Enables the fields the chosen process type sends and clears the others, as the
        /// library reads them for that type.
        /// </summary>
        private void CmbDoTranTranType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Worked case: A3 enables department, collection, PLU, barcode, quantity, unit price,
            // item name and amount and disables the rest, while AB enables the non-tax id in place
            // of PLU, barcode, department and collection. AA, or any code not named here, disables
            // every field. Each call sets both states, so no box stays editable from the previous
            // type.
            String strT = cmbDoTranTranType.Text.Substring(0, 2);
            bool sale = strT == "A2" || strT == "A3" || strT == "AB";
            EnableFields(new Control[] { cmbDoTranDepId, cmbCollection }, strT == "A2" || strT == "A3");
            EnableFields(new Control[] { txtDoTranPLUId, txtDoTranBarcode }, strT == "A3");
            EnableFields(new Control[] { txtDoTranNonTaxId }, strT == "AB");
            EnableFields(new Control[] { txtDoTranQuantity, txtUnitPrice, txtDoTranItemName }, sale);
            EnableFields(new Control[] { txtDoTranAmount }, sale || strT == "A4");
            EnableFields(new Control[] { txtDoTranRate }, strT == "A5" || strT == "A6");
            EnableFields(new Control[] { txtDoTranTranId }, strT == "A9");
            EnableFields(new Control[] { txtDoTrnRcptEndMsg, cmbDoTrn_Format, cmbDoTrn_Duzen }, strT == "A1");
        }

        /// <summary>
        /// Enables the fields the chosen document type sends, following the library's checks for
        /// that type, and clears the others.
        /// </summary>
        private void CmbRcptBegin_DocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Worked case: 06 enables serial and order number, amount, date and time, owner,
            // merchant, take-commission and commission, and disables VKN, title, plate and
            // later-on. Types 01 to 03 enable only VKN, serial number, order number and later-on.
            // Disabled combos and pickers keep their values, which OpenDocumentReqFields still
            // sends.
            String strT = cmbRcptBegin_DocType.Text.Substring(0, 2);
            bool invoice = strT == "01" || strT == "02" || strT == "03";
            EnableFields(new Control[] { txtVkn }, invoice || strT == "05" || strT == "08");
            EnableFields(new Control[] { txtBillSerialNo, txtOrderNo }, invoice || strT == "06" || strT == "08");
            EnableFields(new Control[] { cmbIsLaterOn }, invoice);
            EnableFields(new Control[] { txtRcptBegin_Amount }, strT == "05" || strT == "06" || strT == "08");
            EnableFields(new Control[] { txtRcptBegin_Title }, strT == "05" || strT == "08");
            EnableFields(new Control[] { txtRcptBegin_Plate }, strT == "07");
            EnableFields(new Control[] { dtpReceiptBeginDate, dtpReceiptBeginTime }, strT == "06" || strT == "07" || strT == "08");
            EnableFields(new Control[] { txtOwnerName, txtMerchantNo, cmbIsTakeComm, txtRcptBeginCommision }, strT == "06");
        }

        /// <summary>
        /// Only TextBox controls are emptied when disabled. Combos and date pickers keep their
        /// selection, and enabling a box never restores text that was cleared earlier.
        /// </summary>
        private void EnableFields(Control[] fields, bool enabled)
        {
            foreach (Control field in fields)
            {
                field.Enabled = enabled;
                if (!enabled && field is TextBox)
                    field.Text = "";
            }
        }

        /// <summary>
        /// Fills the slip types the first time the list is opened. Types 1 to 3 copy one slip,
        /// type 5 the acquirer's end-of-day slip.
        /// </summary>
        private void CmbPrintReportSlipType_Click(object sender, EventArgs e)
        {
            // Fills only once. After the first open the item count is above zero, so later clicks
            // return at once.
            if (cmbPrintReportSlipType.Items.Count > 0)
                return;
            //ComboBox'ın Text ve Value'lu ifadelerine göre bilgi atanmıştır.
            cmbPrintReportSlipType.DisplayMember = "Text";
            cmbPrintReportSlipType.ValueMember = "Value";
            cmbPrintReportSlipType.Items.Add(new ComboboxItem { Text = "1 - SALE SLIP", Value = "1" });
            cmbPrintReportSlipType.Items.Add(new ComboboxItem { Text = "2 - VOID SLIP", Value = "2" });
            cmbPrintReportSlipType.Items.Add(new ComboboxItem { Text = "3 - REFUND SLIP", Value = "3" });
            cmbPrintReportSlipType.Items.Add(new ComboboxItem { Text = "5 - END OF DAY SLIP", Value = "5" });
            // Setting SelectedIndex raises SelectedIndexChanged, so the slip-number boxes are set
            // for the first entry right away.
            cmbPrintReportSlipType.SelectedIndex = 0;
        }

        /// <summary>
        /// The end-of-day slip (5) takes only the acquirer id; the single-slip types also take
        /// the Z, receipt and EJ numbers.
        /// </summary>
        private void CmbPrintReportSlipType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is cast to ComboboxItem, so the list must hold only ComboboxItem
            // entries. Choosing 5 empties the three boxes through EnableFields, so going back to a
            // single-slip type starts them blank.
            ComboboxItem item = (ComboboxItem)cmbPrintReportSlipType.SelectedItem;
            EnableFields(new Control[] { txtSlipCopy_ZNo, txtSlipCopy_FisNo, txtSlipCopy_EkuNo }, item.Value != "5");
        }
        private void BtnFreePrintAddBatch_Click(object sender, EventArgs e)
        {
            BatchTranItem batchTranItem = new BatchTranItem();

            batchTranItem.Quantity = null;
            batchTranItem.UnitPrice = null;
            batchTranItem.Barcode = null;
            batchTranItem.Rate = null;
            batchTranItem.ItemName = null;
            batchTranItem.Amount = null;
            batchTranItem.TranId = null;
            batchTranItem.FreeText = null;

            // Every row added here is type A1. Unlike BtnAddBatch_Click, this handler does not
            // check the document status.
            batchTranItem.ProcessType = "A1";


            // Uses the same layout as the A1 branch of BtnAddBatch_Click. x2 pads the length to at
            // least two hex digits, so a 300-byte message gives the length "12c".
            batchTranItem.FreeText = cmbFreePrint_Format.Text.Substring(0, 2) + cmbFreePrint_Duzen.Text.Substring(0, 2) + String.Format("{0:x2}", Encoding.UTF8.GetByteCount(txtFreePrintMsg.Text));
            if (txtFreePrintMsg.Text.Length > 0)
            {
                var utf8_converter = new UTF8Encoding();
                var free_text_bytes = utf8_converter.GetBytes(txtFreePrintMsg.Text);
                batchTranItem.FreeText += (PCPOSOKC.Utils.ByteArrayToHexString(free_text_bytes, free_text_bytes.Length));
            }
            // A full list drops the row without a message.
            if (lstFreeTextBatch.Items.Count + 1 > (int)DATA_LEN.MAX_BATCHITEM)
            {
                return;
            }

            // Three columns: the row number counting from 1, the type, and the free text.
            // BtnFreePrintDoBatchTran_Click reads SubItems 0 to 2 in that order.
            String[] li = new String[3] { (lstFreeTextBatch.Items.Count + 1).ToString(), batchTranItem.ProcessType, batchTranItem.FreeText };
            lstFreeTextBatch.Items.Add(new ListViewItem(li));

        }



        private void BtnFreePrintDoBatchTran_Click(object sender, EventArgs e)
        {
            string strBatchTranItem = "";
            // The sale fields of each row are read from this array rather than from the list,
            // which holds only number, type and free text.
            BatchTranItem[] batchTranItems = new BatchTranItem[(int)DATA_LEN.MAX_BATCHITEM];

            // An empty list returns without the error 302 message that the sale batch handlers
            // print.
            if (lstFreeTextBatch.Items.Count < 1)
            {
                return;
            }
            int nItemNum = 0;
            if (lstFreeTextBatch.Items.Count > (int)DATA_LEN.MAX_BATCHITEM)
                nItemNum = (int)DATA_LEN.MAX_BATCHITEM;
            else
                nItemNum = lstFreeTextBatch.Items.Count;

            // Writes the same fourteen labels in the same order as the sale batch, so both
            // commands send one row layout.
            for (int nCnt = 0; nCnt < nItemNum; nCnt++)
            {
                strBatchTranItem += ("No:");
                strBatchTranItem += (lstFreeTextBatch.Items[nCnt].SubItems[0].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("ProType:");
                strBatchTranItem += (lstFreeTextBatch.Items[nCnt].SubItems[1].Text);
                strBatchTranItem += ("\n");
                strBatchTranItem += ("DepId:");
                // ?? writes an empty value after the label wherever the entry's field is null.
                strBatchTranItem += (batchTranItems[nCnt].DepartId ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("PLUId:");
                strBatchTranItem += (batchTranItems[nCnt].PLUId ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("NONTAXId:");
                strBatchTranItem += (batchTranItems[nCnt].NONTAXId ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("CollId:");
                strBatchTranItem += (batchTranItems[nCnt].CollId ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Quantity:");
                strBatchTranItem += (batchTranItems[nCnt].Quantity ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("UnitPrice:");
                strBatchTranItem += (batchTranItems[nCnt].UnitPrice ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Barcode:");
                strBatchTranItem += (batchTranItems[nCnt].Barcode ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Rate:");
                strBatchTranItem += (batchTranItems[nCnt].Rate ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("ItemName:");
                strBatchTranItem += (batchTranItems[nCnt].ItemName ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("Amount:");
                strBatchTranItem += (batchTranItems[nCnt].Amount ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("TranId:");
                strBatchTranItem += (batchTranItems[nCnt].TranId ?? "");
                strBatchTranItem += ("\n");
                strBatchTranItem += ("FreeText:");
                // The free text comes from column 2 and was already hex-encoded when the row was
                // added.
                if (lstFreeTextBatch.Items[nCnt].SubItems[2].Text.Length > 0)
                {
                    strBatchTranItem += (lstFreeTextBatch.Items[nCnt].SubItems[2].Text);
                }
                strBatchTranItem += ("\n");
                strBatchTranItem += ("\r");

            }
            if (nItemNum > 0)
            {
                strBatchTranItem += ("\n");
                strBatchTranItem += ("\n");
            }
            DoBatchTranReqParams Req = new DoBatchTranReqParams();
            BatchTranRspParams Rsp = new BatchTranRspParams();

            Req.BatchItemCnt = nItemNum;
            Req.strBatchTranItems = strBatchTranItem;
            // Sent through the free-print batch call. The response fields shown match those of
            // BtnDoBatchTran_Click.
            paygo.quadanex_FreePrintDoBatchTran_ToDevice(Req, ref Rsp);



            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
            DisplayMember(rtbDisplay, "ZNum", Rsp.ZNum);
            DisplayMember(rtbDisplay, "ReceiptNum", Rsp.ReceiptNum);
            DisplayMember(rtbDisplay, "SoldItems", Rsp.SoldItems);

        }



        private void BtnFreePrintClearBatch_Click(object sender, EventArgs e)
        {
            // Clears only the free-text rows, so numbering restarts at 1.
            lstFreeTextBatch.Items.Clear();
        }
       

        private void CmbNonTaxItemTckn_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
            private void TxtNonTaxItem_Amount_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        /// <summary>
        /// The non-tax id box also accepts punctuation that Char.IsPunctuation counts, such as '.'
        /// or '-'. Symbols such as '+' are still dropped.
        /// </summary>
        private void XtNonTaxId_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }

        private void ButtonNonTaxItem_Click(object sender, EventArgs e)
        {
            NonTaxItemReqParams Req = new NonTaxItemReqParams();
            CommonRspParams Rsp = new CommonRspParams();

            Req.Amount = txtNonTaxItem_Amount.Text;
            // NonTaxId is sent as typed, not widened to four digits as the non-tax id in a batch
            // row is.
            Req.NonTaxId = TxtNonTaxId.Text;
            Req.ItemName = TxtNonTaxItemName.Text;


            ComboboxItem item;
            // cmbNonTaxItemTckn needs a selection, or the indexer throws at SelectedIndex -1. The
            // item's Value is sent.
            item = (ComboboxItem)cmbNonTaxItemTckn.Items[cmbNonTaxItemTckn.SelectedIndex];
            Req.Tckn_value = item.Value;



            paygo.quadanex_NonTaxItem_ToDevice(Req, ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            // Only the error number and document status are shown for this command.
            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
        }

        //Set Exchange
        private void BtnSetExchange_Click(object sender, EventArgs e)
        {


            SetExchangeReqParams Req = new SetExchangeReqParams();
            CommonRspParams Rsp = new CommonRspParams();

            // All three fields are sent as typed. CurrencyIndex is the full text of the combo.
            Req.CurrencyName = txtSetExchangeCurrencyName.Text;
            Req.ExcRate = txtSetExchangeExcRate.Text;
            Req.CurrencyIndex = cmbSetExchangeCurrencyIndex.Text;

            paygo.quadanex_SetExchange_ToDevice(Req, ref Rsp);

            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);

            DisplayRespCode(rtbDisplay, "InternalErrNum", Rsp.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", Rsp.TranStatus);
        }
        /// <summary>
        /// The exchange rate box takes digits only, so no decimal separator can be typed into it.
        /// </summary>
        private void TxtSetExchangeExcRate_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }

        //Amounts, prices, quantities and ids: digits only
        private void TxtDoPaymentAmount_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtDoTranAmount_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        /// <summary>
        /// The barcode box takes digits only, and BtnAddBatch_Click also needs exactly 13 of them.
        /// </summary>
        private void TxtDoTranBarcode_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtDoTranNonTaxId_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        /// <summary>
        /// The quantity box takes digits only; the batch row widens the value to eight digits.
        /// </summary>
        private void TxtDoTranQuantity_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtDoTranRate_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtDoTranTranId_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtPluNo_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtSetPLUAmount_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtSetPLUGroupNo_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtSetPLUStockPiece_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtSetDepUnitAmt_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtSetDepLimitAmt_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }
        private void TxtSetGroupNo_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true; }

        //Z, receipt and PLU numbers of the inquiries and reports: digits and punctuation, as the other report boxes
        private void TxtReceiptInqZ_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtReceiptInqR_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtGetPLUListPLU1_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtGetPLUListPLU2_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtXPLUSaleP1_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtXPLUSaleP2_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtXPLUPgmP1_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtXPLUPgmP2_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtZPLUSaleP1_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtZPLUSaleP2_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtPeriodicZT_RCpyStartZ_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtPeriodicZT_RCpyFinishZ_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtReceiptDetailZR_StartZ_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtReceiptDetailZR_StartR_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtReceiptDetailZR_FinishZ_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtReceiptDetailZR_FinishR_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtFMReport_ZDetail_Z1_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtFMReport_ZDetail_Z2_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtFMReport_ZSummry_Z1_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtFMReport_ZSummry_Z2_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }
        private void TxtFMReport_Sale_KeyPress(object sender, KeyPressEventArgs e) { if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar)) e.Handled = true; }

        /* -------------------------------------------------------------------------- */
        /* ~Event~ Handling */
        /* -------------------------------------------------------------------------- */

        /* -------------------------------------------------------------------------- */
        /* Display Functions */
        /* -------------------------------------------------------------------------- */
        public void DisplayMember(RichTextBox rtb, string strExplain, string strMember)
        {
            // Prints nothing while paygo.g_bAsync is true, and nothing for a null or empty value.
            if (paygo.g_bAsync == true)
                return;
            if ((strMember != null) && (strMember != ""))
            {
                // The label is left-aligned in 20 characters and uppercased. "ZNum" with value
                // "12" prints "ZNUM", sixteen spaces, then ": 12". Labels longer than 20
                // characters are not cut.
                rtb.AppendText(string.Format("{0,-20}", strExplain).ToUpper() + ": " + strMember + "\n");
                rtb.ScrollToCaret();
            }
        }


        public void DisplayRespCode(RichTextBox rtb, string strExplain, string strMember)
        {
            // Uses the same async guard as DisplayMember, so while g_bAsync is true not even the
            // timeout line is printed.
            if (paygo.g_bAsync == true)
                return;
            if ((strMember != null) && (strMember != ""))
            {
                // The first line shows paygo.ReturnStatus under the given label, not strMember
                // itself. The second converts strMember to an int for GetErrExplain, so an error
                // number that is not numeric throws here.
                DisplayMember(rtb, strExplain, paygo.ReturnStatus);
                DisplayMember(rtb, strExplain + " Expl.", PCPOSOKC.Utils.GetErrExplain(Convert.ToInt32(strMember)));
                rtb.AppendText("-------------------------------------- \n");

            }
            else
            {
                // With no error number, something is printed only when the response tag, cast to
                // int, is 11 or more. Below that, nothing at all is printed.
                if ((int)paygo.TranPrms.rspMem.ResponsedTag >= 11)
                {
                    rtb.AppendText("-------------------------------------- \n");
                    // The extra \n in the value leaves a blank line after the message, because
                    // DisplayMember adds its own line feed.
                    DisplayMember(rtb, "ErrRespCode Expl.", "The operation timed out" + "\n");
                }
            }

        }

        /* -------------------------------------------------------------------------- */
        /* ~Display~ Functions */
        /* -------------------------------------------------------------------------- */


    }
}
