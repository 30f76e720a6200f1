/*
 * Builds request messages for a device and passes them to RunWorkAsync. Each Send_ method first
 * sets the request tag, replaces TranPrms.reqMem and TranPrms.rspMem with new Members objects, and
 * points TranPrms.rtbTranResult at rtbDisplay. It then checks its inputs and fills reqMem. A
 * failed check shows a MessageBox and returns a negative code without calling RunWorkAsync;
 * otherwise the method returns whatever RunWorkAsync returns. Several senders also check the
 * shared g_nDocumentStatus field, so their outcome depends on the state that earlier work left
 * there. FormatPaymentType later reads the last request's PaymentType together with the response's
 * InternalErrNum.
 */
using System;
using PCPOSOKC;
using System.Windows;
using System.Windows.Forms;

namespace BRIMEBEX
{
    public partial class BRIMEBEX
    {
        //SET GROUP//
        private int Send_SetGroup_ToDevice(string GroupNo, string DepartmentId, string GroupName)
        {
            // TranPrms is reset before any validation. A request rejected below has therefore
            // already replaced the previous reqMem and rspMem, and code that reads them afterwards
            // sees the new Members objects rather than the last transaction's.
            TranPrms.ReqTag = Tags.msgREQ_SetGroup;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            // GroupNo is required. A null argument throws on .Length here instead of returning a
            // code.
            if (GroupNo.Length == 0)
            {
                int ret = -10;
                // Returns -10 without calling RunWorkAsync. Other senders reuse -10 for their own
                // first failed field, so a code only has meaning together with the method that
                // returned it.
                MessageBox.Show("Group No cannot be passed blank!");
                return ret;
            }
            // Left-pads with zeros to six characters, so "42" becomes "000042". PadLeft never
            // truncates, so a seven-character input stays seven characters.
            TranPrms.reqMem.GroupNo = GroupNo.PadLeft(6, '0'); 

            //Department Id: Max Byte: 2//
            TranPrms.reqMem.DepartmentId = DepartmentId;

            // A blank group name returns -11 after GroupNo has already been stored in the new
            // reqMem.
            if (GroupName.Length == 0)
            {
                int ret = -11;
                MessageBox.Show("The group name field cannot be blank");
                return ret;
            }

            //Group Name: Max 36 Byte//
            if (GroupName.Length > 0)
            {
                // The group name is stored as the hex form of its UTF-8 bytes, not as plain text.
                // A character such as "ç" contributes two bytes, so the byte count can exceed the
                // character count.
                System.Text.UTF8Encoding utf = new System.Text.UTF8Encoding();
                byte[] utf8bytes = utf.GetBytes(GroupName);
                TranPrms.reqMem.GroupName = Utils.ByteArrayToHexString(utf8bytes, utf8bytes.Length);
            }
            return RunWorkAsync();
        }

        //PRINTING REPORT//
        private int Send_PrintReport_ToDevice(string ReportType, string ZNum, string ReceiptNum, string AcquirerId, string StartDate,
        string EndDate, string StartTime, string EndTime, string StartZNo, string EndZNo, string StartRNo, string EndRNo, string StartPLUNo, string EndPLUNo)
        {
            // Every filter argument is optional. An empty string leaves the matching reqMem field
            // unassigned, so the request carries only the filters the caller filled in. ReportType
            // is the one value always assigned, and only after the PLU range check passes.
            TranPrms.ReqTag = Tags.msgREQ_PrintReport;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            //Z Num : Max Byte : 4//
            if (ZNum.Length > 0)
            {
                // ZNum, ReceiptNum, AcquirerId and the date and time bounds are copied as given.
                // Only the Z, receipt and PLU range bounds below are zero-padded.
                TranPrms.reqMem.ZNum = ZNum;
            }

            //Receipt Num : Max Byte : 6//
            if (ReceiptNum.Length > 0)
            {
                TranPrms.reqMem.ReceiptNum = ReceiptNum;
            }

            //Acquirer Id : Max Byte : 2//
            if (AcquirerId.Length > 0)
            {
                TranPrms.reqMem.AcquirerId = AcquirerId;
            }

            //Start Date : Byte : 8//
            if (StartDate.Length > 0)
            {
                TranPrms.reqMem.StartDate = StartDate;
            }

            //End Date : Byte : 8//
            if (EndDate.Length > 0)
            {
                TranPrms.reqMem.EndDate = EndDate;
            }

            //Start Time : Byte: 6//
            if (StartTime.Length > 0)
            {
                TranPrms.reqMem.StartTime = StartTime;
            }

            //End Time : Byte : 6//
            if (EndTime.Length > 0)
            {
                TranPrms.reqMem.EndTime = EndTime;
            }

            //Start Z Num : Byte : 4//
            if (StartZNo.Length > 0)
            {
                // The width comes from FIELD_WIDTH.Z. As with every PadLeft here, a longer input
                // is kept whole rather than cut.
                TranPrms.reqMem.StartZNo = StartZNo.PadLeft((int)FIELD_WIDTH.Z, '0');
            }

            //End Z Num : Byte : 4//
            if (EndZNo.Length > 0)
            {
                TranPrms.reqMem.EndZNo = EndZNo.PadLeft((int)FIELD_WIDTH.Z, '0');
            }

            //Start Receipt Num : Byte : 6//
            if (StartRNo.Length > 0)
            {
                // Receipt range bounds use FIELD_WIDTH.R, a separate width from the Z bounds.
                TranPrms.reqMem.StartRNo = StartRNo.PadLeft((int)FIELD_WIDTH.R, '0');
            }

            //End Receipt Num : Byte : 6//
            if (EndRNo.Length > 0)
            {
                TranPrms.reqMem.EndRNo = EndRNo.PadLeft((int)FIELD_WIDTH.R, '0');
            }

            //Start PLU No: Byte: 6//
            if (StartPLUNo.Length > 0)
            {
                // PLU bounds are padded before the numeric range check below parses them back.
                TranPrms.reqMem.StartPLUNo = StartPLUNo.PadLeft((int)FIELD_WIDTH.PLU, '0');
            }

            //End PLU No: Byte: 6//
            if (EndPLUNo.Length > 0)
            {
                TranPrms.reqMem.EndPLUNo = EndPLUNo.PadLeft((int)FIELD_WIDTH.PLU, '0');
            }
			
			// Parses the padded PLU bounds back to integers, so leading zeros do not matter:
			// "000123" gives 123. If either bound is above DATA_LEN.MAX_PLU_NUM, the whole request
			// is rejected with -10. Non-digit text makes Convert.ToInt32 throw FormatException
			// instead of returning a code.
			if(Convert.ToInt32(TranPrms.reqMem.StartPLUNo) > (int)DATA_LEN.MAX_PLU_NUM || Convert.ToInt32(TranPrms.reqMem.EndPLUNo) > (int)DATA_LEN.MAX_PLU_NUM)
			{
                int ret = -10;
                MessageBox.Show("PLU No can be greater than 100,000!");
                return ret;
			}

            // ReportType is stored unchecked, and only after every filter has been accepted.
            TranPrms.reqMem.ReportType = ReportType;
            return RunWorkAsync();
        }

        //RESTART APP//
        private int Send_RestartApp_ToDevice()
        {
            // Has no parameters and no validation. No reqMem fields beyond the tag are set before
            // sending.
            TranPrms.ReqTag = Tags.msgREQ_RestartApp;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }

        //CHANGE ECR MODE//
        private int Send_ChangeEcrMode_ToDevice(string EcrMode)
        {
            TranPrms.ReqTag = Tags.msgREQ_ChangeEcrMode;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            // Keeps only the first two characters, so "01 Something" sends "01". Input shorter
            // than two characters makes Substring throw ArgumentOutOfRangeException. This runs
            // before the status check, so such input throws even when the status would have
            // rejected the call.
            TranPrms.reqMem.EcrMode = EcrMode.Substring(0, 2);

            // Rejects the mode change with -42 while g_nDocumentStatus is 2. The cashier logout
            // and batch transaction senders reject the same status with the same code.
            if (g_nDocumentStatus == 2)
            {
                int ret = -42;
                MessageBox.Show("All items have voided.");
                return ret;
            }
            return RunWorkAsync();
        }

        //CASHIER LOG OUT//
        private int Send_CashierLogout_ToDevice()
        {
            TranPrms.ReqTag = Tags.msgREQ_CashierLogout;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            // Applies the same status-2 gate as the ECR mode change; there are no other inputs to
            // check.
            if (g_nDocumentStatus == 2)
            {
                int ret = -42;
                MessageBox.Show("All items have voided.");
                return ret;
            }
            return RunWorkAsync();
        }

        //GET BANK LIST FROM TERMINAL//
        private int Send_GetBankList_ToDevice()
        {
            // There are no inputs to check. The method only resets TranPrms, sets the tag and
            // calls RunWorkAsync.
            TranPrms.ReqTag = Tags.msgREQ_GetBankList;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }

        //OPEN DOCUMENT//
        private int Send_OpenDocument_ToDevice(string Amount, string TranDate, string TranTime, string DocumentType, string Vkn,
        string BillSerialNo, string DispatchNote_value, string OrderNo, string IsLaterOn_value, string OwnerName, string MerchantNo, string IsTakeComm_value,
        string Plate, string Title, string Commision)
        {
            // Opening is allowed only when g_nDocumentStatus is 1 or 5; any other status returns
            // -2. DocumentType then decides which of the remaining arguments are required: serial
            // and order numbers, VKN, amount, title, plate, and for type "06" owner, merchant and
            // commission. The first missing field stops the method with its own code, from -10 to
            // -22.
            TranPrms.ReqTag = Tags.msgREQ_OpenDocument;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            // The first two characters select the document type, e.g. "05 ..." gives "05". Shorter
            // input throws here, before the status check below.
            TranPrms.reqMem.DocumentType = DocumentType.Substring(0, 2);
			
            if ((g_nDocumentStatus != 1) && (g_nDocumentStatus != 5))
            {
                int ret = -2;
                MessageBox.Show("Open document has been opened, please finish the work.");
                // The status check comes before any field validation, so in a blocked status no
                // field errors are reported.
                return ret;
            }


            //Is Later On: Byte : 02 to be passed in hex format//
            switch (IsLaterOn_value)
            {
                case "0":
                    TranPrms.reqMem.IsLaterOn = "00";
                    break;

                case "1":
                    TranPrms.reqMem.IsLaterOn = "01";
                    break;
            }
            //Value of Document Type = 01 or 02 or 03//

            if (TranPrms.reqMem.DocumentType == "01" || TranPrms.reqMem.DocumentType == "02" || TranPrms.reqMem.DocumentType == "03")
            {
                // For types "01", "02" and "03", serial and order numbers are required only when
                // IsLaterOn_value is "0". With any other value both stay unassigned even if
                // supplied.
                if (IsLaterOn_value == "0")
                {
                    if (BillSerialNo.Length == 0)
                    {
                        int ret = -10;
                        MessageBox.Show("Serial No fields cannot be empty!");
                        return ret;
                    }
                    // The serial number is checked before the order number here, so when both are
                    // blank the result is -10.
                    if (OrderNo.Length == 0)
                    {
                        int ret = -11;
                        MessageBox.Show("Order No fields cannot be empty!");
                        return ret;
                    }

                    //Order No: Byte: 6//
                    TranPrms.reqMem.OrderNo = OrderNo;

                    //BillSerialNo: Byte:10//
                    if (BillSerialNo.Length > 0)
                    {
                        // A serial number of one to six characters returns -12. Seven or more
                        // characters are stored as given, with no upper bound or padding.
                        if (BillSerialNo.Length < 7)
                        {
                            int ret = -12;
                            MessageBox.Show("The bill serial No field must be at least 7 characters!");
                            return ret;
                        }
                        TranPrms.reqMem.BillSerialNo = BillSerialNo;
                    }
                }
            }

            else if (TranPrms.reqMem.DocumentType == "06" || TranPrms.reqMem.DocumentType == "08")
            {
                // Types "06" and "08" need order and serial numbers whatever IsLaterOn is. Here
                // the order number is checked first, and failures use -13 to -15, distinct from
                // the -10 to -12 of the branch above.
                if (OrderNo.Length == 0)
                {
                    int ret = -13;
                    MessageBox.Show("Order No fields cannot be empty!");
                    return ret;
                }
                if (BillSerialNo.Length == 0)
                {
                    int ret = -14;
                    MessageBox.Show("Serial No fields cannot be empty!");
                    return ret;
                }

                //Order No: Byte: 6//
                TranPrms.reqMem.OrderNo = OrderNo;

                //BillSerialNo: Byte:10//
                if (BillSerialNo.Length > 0)
                {
                    if (BillSerialNo.Length < 7)
                    {
                        int ret = -15;
                        MessageBox.Show("The bill serial No field must be at least 7 characters!");
                        return ret;
                    }
                    TranPrms.reqMem.BillSerialNo = BillSerialNo;
                }
            }

            // Mapped the same way as IsLaterOn. A value other than "0" or "1" leaves DispatchNote
            // unassigned.
            switch (DispatchNote_value) //Dispatch Note: Byte : 02//
            {
                case "0":
                    TranPrms.reqMem.DispatchNote = "00";
                    break;

                case "1":
                    TranPrms.reqMem.DispatchNote = "01";
                    break;
            }

            //Is Take Comm: Byte:02//
            switch (IsTakeComm_value)
            {
                // Stored here for every document type; the type "06" block below applies the same
                // mapping again.
                case "0":
                    TranPrms.reqMem.IsTakeComm = "00";
                    break;

                case "1":
                    TranPrms.reqMem.IsTakeComm = "01";
                    break;
            }


            //Value of Document Type = 01 or 02 or 03 or 05 or 08//
            if (TranPrms.reqMem.DocumentType == "01" || TranPrms.reqMem.DocumentType == "02" ||
                TranPrms.reqMem.DocumentType == "03" || TranPrms.reqMem.DocumentType == "05" || TranPrms.reqMem.DocumentType == "08")
            {

                //Vkn No: Byte: 11//
                if (Vkn.Length == 0)
                {
                    // VKN is required for types 01, 02, 03, 05 and 08 and is copied as given.
                    int ret = -16;
                    MessageBox.Show("VKN fields cannot be empty!");
                    return ret;
                }
                if (Vkn.Length > 0)
                {
                    TranPrms.reqMem.Vkn = Vkn;
                }
            }
			
            //Value of Document Type = 05 or 06 or 08//
            if (TranPrms.reqMem.DocumentType == "05" || TranPrms.reqMem.DocumentType == "06" || TranPrms.reqMem.DocumentType == "08")
            {
                //Amount: Byte : 12//
                if (Amount.Length == 0)
                {
                    // Amount is required and copied unchanged for types 05, 06 and 08. For other
                    // types the Amount argument is ignored.
                    int ret = -17;
                    MessageBox.Show("The amount field cannot be empty");
                    return ret;
                }
                TranPrms.reqMem.Amount = Amount;
            }

            //Value of Document Type = 05 or 08//
            if (TranPrms.reqMem.DocumentType == "05" || TranPrms.reqMem.DocumentType == "08")
            {
                //Title: Byte:40//
                if (Title.Length == 0)
                {
                    int ret = -18;
                    MessageBox.Show("The title field cannot be empty!");
                    return ret;
                }
                if (Title.Length > 0)
                {
                    // Like the group name, the title is stored as hex of its UTF-8 bytes.
                    System.Text.UTF8Encoding utf = new System.Text.UTF8Encoding();
                    byte[] utf8bytes = utf.GetBytes(Title);
                    TranPrms.reqMem.Title = Utils.ByteArrayToHexString(utf8bytes, utf8bytes.Length);
                }
            }

            //Value of Document Type = 07//
            if (TranPrms.reqMem.DocumentType == "07")
            {
                // Only type "07" uses the plate, and a blank plate returns -19.
                if (Plate.Length == 0)
                {
                    int ret = -19;
                    MessageBox.Show("The license plate field is not idle!");
                    return ret;
                }
                TranPrms.reqMem.Plate = Plate;
            }

            //Value of Document Type = 06 or 07 or 08//
            if (TranPrms.reqMem.DocumentType == "06" || TranPrms.reqMem.DocumentType == "07" || TranPrms.reqMem.DocumentType == "08")
            {
                // For types 06, 07 and 08, date and time are assigned as given without any check,
                // including empty strings.
                TranPrms.reqMem.TranDate = TranDate;
                TranPrms.reqMem.TranTime = TranTime;
            }

            //Value of Document Type = 06//
            if (TranPrms.reqMem.DocumentType == "06")
            {

                //Owner Name: Byte: 9//
                if (OwnerName.Length == 0)
                {
                    int ret = -20;
                    MessageBox.Show("Owner name fields cannot be empty!");
                    return ret;
                }

                // The owner name is stored as given, not hex-encoded.
                TranPrms.reqMem.OwnerName = OwnerName;

                //Merchant Number: Byte : 10//
                if (MerchantNo.Length == 0)
                {
                    int ret = -21;
                    MessageBox.Show("Merchant No fields cannot be empty!");
                    return ret;
                }
                // The merchant number is copied unchanged after the blank check.
                TranPrms.reqMem.MerchantNo = MerchantNo;

                //Is Take Comm: Byte : 02//
                switch (IsTakeComm_value)
                {
                    case "0":
                        TranPrms.reqMem.IsTakeComm = "00";
                        break;

                    case "1":
                        TranPrms.reqMem.IsTakeComm = "01";
                        break;
                }

                //Value of Is Take Comm == 1//
                if (IsTakeComm_value == "1")
                {

                    //Commision: Byte : 9 (Case Id : 02)//
                    if (Commision.Length == 0)
                    {
                        int ret = -22;
                        MessageBox.Show("The commision field is blank!");
                        return ret;
                    }
                }
                // Commision is assigned for every type "06" request, even when IsTakeComm_value is
                // not "1" or the string is empty. It is required (-22) only when IsTakeComm_value
                // is "1".
                TranPrms.reqMem.Commision = Commision;
            }
            return RunWorkAsync();
        }

        //GET RECEIPT TOTAL VALUE//
        private int Send_GetReceiptTotal_ToDevice()
        {
            // Queries the receipt total. It is refused with -41 when g_nDocumentStatus is 1 and
            // -45 when it is 5, the same two gates used when closing a document and for a batch
            // transaction.
            TranPrms.ReqTag = Tags.msgREQ_GetReceiptTot;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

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
            return RunWorkAsync();
        }

        //PRINT RECEIPT//
        private int Send_PrintReceipt_ToDevice(string Amount, string TranDate, string TranTime, string DocumentType, string Vkn,
        string BillSerialNo, string DispatchNote_value, string OrderNo, string IsLaterOn_value, string OwnerName, string MerchantNo,
        string IsTakeComm_value, string Plate, string Title, string Commision, int BatchItemCnt, string strBatchTranItems, string PaymentType,
        string pmAmount, string CurrencyIndex, string ExcRate, string CurrencyFlag_value, string FreeText_Format, string FreeText_Duzen, string FreeText_Msg)
        {
            // Uses the multi-command tag to put the open-document fields, batch items, one payment
            // and free text into one reqMem. Unlike Send_OpenDocument_ToDevice, it does not
            // require g_nDocumentStatus to be 1 or 5. Its status checks come after the document
            // checks and depend on the payment type.
            TranPrms.ReqTag = Tags.msgREQ_MultiCmd_Tran;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            // Shorter than two characters throws here, before any validation runs.
            TranPrms.reqMem.DocumentType = DocumentType.Substring(0, 2);//Document Type: Byte:02//

            //Is Later On: Byte : 02//
            switch (IsLaterOn_value)
            {
                case "0":
                    TranPrms.reqMem.IsLaterOn = "00";
                    break;

                case "1":
                    TranPrms.reqMem.IsLaterOn = "01";
                    break;
            }
            //Value of Document Type = 01 or 02 or 03//
            if (TranPrms.reqMem.DocumentType == "01" || TranPrms.reqMem.DocumentType == "02" || TranPrms.reqMem.DocumentType == "03")
            {
                // Follows the open-document rule: only "0" makes serial and order numbers
                // mandatory for types 01 to 03.
                if (IsLaterOn_value == "0")
                {
                    if (BillSerialNo.Length == 0)
                    {
                        int ret = -10;
                        MessageBox.Show("Serial No fields cannot be empty!");
                        return ret;
                    }
                    if (OrderNo.Length == 0)
                    {
                        int ret = -11;
                        MessageBox.Show("Order No fields cannot be empty!");
                        return ret;
                    }

                    //Order No: Byte: 6//
                    TranPrms.reqMem.OrderNo = OrderNo;

                    //BillSerialNo: Byte:10//
                    if (BillSerialNo.Length > 0)
                    {
                        if (BillSerialNo.Length < 7)
                        {
                            int ret = -12;
                            MessageBox.Show("The bill serial No field must be at least 7 characters!");
                            return ret;
                        }
                        TranPrms.reqMem.BillSerialNo = BillSerialNo;
                    }
                }
            }
            else if (TranPrms.reqMem.DocumentType == "06" || TranPrms.reqMem.DocumentType == "08")
            {
                // Types "06" and "08" again use -13 to -15, checking the order number before the
                // serial number.
                if (OrderNo.Length == 0)
                {
                    int ret = -13;
                    MessageBox.Show("Order No fields cannot be empty!");
                    return ret;
                }
                if (BillSerialNo.Length == 0)
                {
                    int ret = -14;
                    MessageBox.Show("Serial No fields cannot be empty!");
                    return ret;
                }

                //Order No: Byte: 6//
                TranPrms.reqMem.OrderNo = OrderNo;

                //BillSerialNo: Byte:10//
                if (BillSerialNo.Length > 0)
                {
                    if (BillSerialNo.Length < 7)
                    {
                        int ret = -15;
                        MessageBox.Show("The bill serial No field must be at least 7 characters!");
                        return ret;
                    }
                    TranPrms.reqMem.BillSerialNo = BillSerialNo;
                }
            }

            switch (DispatchNote_value) //Dispatch Note: Byte : 02//
            {
                case "0":
                    TranPrms.reqMem.DispatchNote = "00";
                    break;

                case "1":
                    TranPrms.reqMem.DispatchNote = "01";
                    break;
            }

            //Is Take Comm: Byte:02//
            switch (IsTakeComm_value)
            {
                case "0":
                    TranPrms.reqMem.IsTakeComm = "00";
                    break;

                case "1":
                    TranPrms.reqMem.IsTakeComm = "01";
                    break;
            }


            //Value of Document Type = 01 or 02 or 03 or 05 or 08//
            if (TranPrms.reqMem.DocumentType == "01" || TranPrms.reqMem.DocumentType == "02" ||
                TranPrms.reqMem.DocumentType == "03" || TranPrms.reqMem.DocumentType == "05" || TranPrms.reqMem.DocumentType == "08")
            {

                //Vkn No: Byte: 11//
                if (Vkn.Length == 0)
                {
                    // The VKN rule matches the open-document request, including code -16.
                    int ret = -16;
                    MessageBox.Show("VKN fields cannot be empty!");
                    return ret;
                }
                if (Vkn.Length > 0)
                {
                    TranPrms.reqMem.Vkn = Vkn;
                }
            }

            //Value of Document Type = 05 or 06 or 08//
            if (TranPrms.reqMem.DocumentType == "05" || TranPrms.reqMem.DocumentType == "06" || TranPrms.reqMem.DocumentType == "08")
            {
                //Amount: Byte : 12//
                if (Amount.Length == 0)
                {
                    int ret = -17;
                    MessageBox.Show("The amount field cannot be empty");
                    return ret;
                }
                // This document amount is assigned here, but the payment amount replaces it
                // further down.
                TranPrms.reqMem.Amount = Amount;
            }

            //Value of Document Type = 05 or 08//
            if (TranPrms.reqMem.DocumentType == "05" || TranPrms.reqMem.DocumentType == "08")
            {
                //Title: Byte:40//
                if (Title.Length == 0)
                {
                    int ret = -18;
                    MessageBox.Show("The title field cannot be empty!");
                    return ret;
                }
                if (Title.Length > 0)
                {
                    // The title is hex-encoded from UTF-8 bytes, as in the open-document request.
                    System.Text.UTF8Encoding utf = new System.Text.UTF8Encoding();
                    byte[] utf8bytes = utf.GetBytes(Title);
                    TranPrms.reqMem.Title = Utils.ByteArrayToHexString(utf8bytes, utf8bytes.Length);
                }
            }

            //Value of Document Type = 07//
            if (TranPrms.reqMem.DocumentType == "07")
            {
                if (Plate.Length == 0)
                {
                    int ret = -19;
                    MessageBox.Show("The license plate field is not idle!");
                    return ret;
                }
                TranPrms.reqMem.Plate = Plate;
            }

            //Value of Document Type = 06 or 07 or 08//
            if (TranPrms.reqMem.DocumentType == "06" || TranPrms.reqMem.DocumentType == "07" || TranPrms.reqMem.DocumentType == "08")
            {
                // Copies date and time unchecked, the same as the open-document request.
                TranPrms.reqMem.TranDate = TranDate;
                TranPrms.reqMem.TranTime = TranTime;
            }

            //Value of Document Type = 06//
            if (TranPrms.reqMem.DocumentType == "06")
            {

                //Owner Name: Byte: 9//
                if (OwnerName.Length == 0)
                {
                    int ret = -20;
                    MessageBox.Show("Owner name fields cannot be empty!");
                    return ret;
                }

                TranPrms.reqMem.OwnerName = OwnerName;

                //Merchant Number: Byte : 10//
                if (MerchantNo.Length == 0)
                {
                    int ret = -21;
                    MessageBox.Show("Merchant No fields cannot be empty!");
                    return ret;
                }
                TranPrms.reqMem.MerchantNo = MerchantNo;

                //Is Take Comm: Byte : 02//
                switch (IsTakeComm_value)
                {
                    case "0":
                        TranPrms.reqMem.IsTakeComm = "00";
                        break;

                    case "1":
                        TranPrms.reqMem.IsTakeComm = "01";
                        break;
                }

                //Value of Is Take Comm == 1//
                if (IsTakeComm_value == "1")
                {

                    //Commision: Byte : 9 (Case Id : 02)//
                    if (Commision.Length == 0)
                    {
                        int ret = -22;
                        MessageBox.Show("The commision field is blank!");
                        return ret;
                    }
                }
                // As in the open-document request, Commision is stored for every type "06"
                // document.
                TranPrms.reqMem.Commision = Commision;
            }

            // BatchItemCnt is written with plain ToString, so 5 becomes "5" with no zero padding.
            // strBatchTranItems is passed through unchanged.
            TranPrms.reqMem.BatchItemsCount = BatchItemCnt.ToString();//BachItem Conunt: Byte: 2//
            TranPrms.reqMem.BatchItemsDetail = strBatchTranItems;//BatchItemsDetail//

            int nPaymentType = 0;
            // The stored and parsed payment types both come from the first two characters: "03
            // Meal" stores "03" and parses to 3. Non-digit text makes Convert.ToInt32 throw
            // FormatException.
            TranPrms.reqMem.PaymentType = PaymentType.Substring(0, 2);
            nPaymentType = Convert.ToInt32(PaymentType.Substring(0, 2));


            // These status checks run only after all document fields were validated and stored.
            // Status 8 refuses payment types above 2 (-48), status 6 refuses types 7 and below
            // (-46), and status 7 refuses every payment (-47). For example, status 6 with type
            // "08" passes, while type "03" returns -46.
            if(g_nDocumentStatus == 8 && nPaymentType > 2)
            {
                int ret = -48;
                MessageBox.Show("Now In Paying");
                return ret;
            }

            if (g_nDocumentStatus == 6 && nPaymentType <= 7)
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

            // The exchange rate is optional and zero-padded to ten characters: "12345" becomes
            // "0000012345".
            if (ExcRate.Length > 0)
            {
                TranPrms.reqMem.ExcRate = ExcRate.PadLeft(10, '0');
            }

            // pmAmount is the only required payment field. CurrencyFlag, CurrencyIndex and ExcRate
            // may be left out.
            if (pmAmount.Length == 0)
            {
                int ret = -23;
                MessageBox.Show("Amount field is empty impassable");
                return ret;
            }

            // Only "0" and "1" are mapped; other values leave CurrencyFlag unassigned.
            switch (CurrencyFlag_value)
            {
                case "0":
                    TranPrms.reqMem.CurrencyFlag = "00";
                    break;

                case "1":
                    TranPrms.reqMem.CurrencyFlag = "01";
                    break;
            }

            // As with the other two-character fields, a one-character index makes Substring throw.
            if (CurrencyIndex.Length > 0)
            {
                TranPrms.reqMem.CurrencyIndex = CurrencyIndex.Substring(0, 2);
            }

            // reqMem.Amount ends up holding pmAmount. For types 05, 06 and 08 this replaces the
            // document Amount stored above, although that Amount still had to be non-empty to get
            // here.
            TranPrms.reqMem.Amount = pmAmount;

            // FreeText is built as two characters of format, two characters of layout, then the
            // message length as two lowercase hex digits, followed by the message as hex. For
            // example, a message "AB" gives format + layout + "02" + the hex of its UTF-8 bytes.
            // The length counts those UTF-8 bytes. It takes two hex digits only while the length
            // is under 256.
            TranPrms.reqMem.FreeText = FreeText_Format.Substring(0, 2) + FreeText_Duzen.Substring(0, 2) + string.Format("{0:x2}", System.Text.Encoding.UTF8.GetByteCount(FreeText_Msg));
            // The hex payload is appended only for a non-empty message. An empty message leaves
            // just format, layout and "00".
            if (FreeText_Msg.Length > 0)
            {
                System.Text.UTF8Encoding utf = new System.Text.UTF8Encoding();
                byte[] utf8bytes = utf.GetBytes(FreeText_Msg);
                TranPrms.reqMem.FreeText += Utils.ByteArrayToHexString(utf8bytes, utf8bytes.Length);
            }
            return RunWorkAsync();
        }

        //CLOSE DOCUMENT//
        private int Send_CloseDocument_ToDevice(string FreeText_Format, string FreeText_Duzen, string FreeText_Msg)
        {
            // Closing sends only the status checks' approval and the free text; no amount or
            // document fields are set.
            TranPrms.ReqTag = Tags.msgREQ_CloseDocument;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            // Closing is refused with -41 for status 1, -45 for status 5 and -49 for status 9. The
            // status 9 message asks for the remaining amount to be paid first.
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

            if (g_nDocumentStatus == 9)
            {
                int ret = -49;
                MessageBox.Show("There is still remain amount, you have to pay the total amount before sending close document!");
                return ret;
            }

            // Uses the same FreeText layout as the receipt and drawer requests: format(2) +
            // layout(2) + UTF-8 byte length as two hex digits + UTF-8 hex. Substring(0, 2) throws
            // when the format or layout string is shorter than two characters.
            TranPrms.reqMem.FreeText = FreeText_Format.Substring(0, 2) + FreeText_Duzen.Substring(0, 2) + string.Format("{0:x2}", System.Text.Encoding.UTF8.GetByteCount(FreeText_Msg));
            // The empty-message rule matches the receipt: with no text the field ends in "00" and
            // carries no payload.
            if (FreeText_Msg.Length > 0)
            {
                System.Text.UTF8Encoding utf = new System.Text.UTF8Encoding();
                byte[] utf8bytes = utf.GetBytes(FreeText_Msg);
                TranPrms.reqMem.FreeText += Utils.ByteArrayToHexString(utf8bytes, utf8bytes.Length);
            }
            return RunWorkAsync();
        }

        //DO BATCH PAYMENT TRANSACTION//
        private int Send_DoBatchTran_ToDevice(int BatchItemCnt, string strBatchTranItems)
        {
            // Refuses statuses 1, 5, 2, 8 and 7 with the codes the other senders use for them. Any
            // other status sends the items.
            TranPrms.ReqTag = Tags.msgREQ_BatchTran;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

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

            // Uses the same unpadded count format as the receipt request.
            TranPrms.reqMem.BatchItemsCount = BatchItemCnt.ToString();//BacthItem Conunt: Byte: 2//
            TranPrms.reqMem.BatchItemsDetail = strBatchTranItems;//BatchItemsDetail//

            return RunWorkAsync();
        }

        //GET MEAL APP LIST FROM TERMINAL//
        private int Send_GetMealAppList_ToDevice()
        {
            // There are no inputs to check. The method only resets TranPrms, sets the tag and
            // calls RunWorkAsync.
            TranPrms.ReqTag = Tags.msgREQ_GetMealAppList;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;
            return RunWorkAsync();
        }

        //DRAWER//
        private int Send_Drawer_ToDevice(string Amount, string DrawerStatus, string FreeText_Format, string FreeText_Duzen, string FreeText_Msg)
        {
            // Needs only Amount. DrawerStatus is stored unchecked, and the free text follows the
            // shared layout.
            TranPrms.ReqTag = Tags.msgREQ_Drawer;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            if (Amount.Length == 0)
            {
                int ret = -10;
                MessageBox.Show("The amount field cannot be empty");
                return ret;
            }

            if (Amount.Length > 0)
            {
                // Zero-padded to the width in FIELD_WIDTH.AMOUNT. The open-document, receipt and
                // non-tax senders copy their amounts without padding.
                TranPrms.reqMem.Amount = Amount.PadLeft((int)FIELD_WIDTH.AMOUNT, '0');
            }

            TranPrms.reqMem.DrawerStatus = DrawerStatus;

            // Format and layout strings must each be at least two characters or Substring throws.
            // The length prefix counts UTF-8 bytes, so "çay" counts 4 and gives "04".
            TranPrms.reqMem.FreeText = FreeText_Format.Substring(0, 2) + FreeText_Duzen.Substring(0, 2) + string.Format("{0:x2}", System.Text.Encoding.UTF8.GetByteCount(FreeText_Msg));
            if (FreeText_Msg.Length > 0)
            {
                System.Text.UTF8Encoding utf = new System.Text.UTF8Encoding();
                byte[] utf8bytes = utf.GetBytes(FreeText_Msg);
                TranPrms.reqMem.FreeText += Utils.ByteArrayToHexString(utf8bytes, utf8bytes.Length);
            }
            return RunWorkAsync();
        }

        //FREE BATCH PRINT TRANSACTION//
        private int Send_FreePrintDoBatchTran_ToDevice(int BatchItemCnt, string strBatchTranItems)
        {
            // Uses the same msgREQ_BatchTran tag as Send_DoBatchTran_ToDevice and fills the same
            // two fields. It applies none of that method's g_nDocumentStatus checks, so it sends
            // in any status.
            TranPrms.ReqTag = Tags.msgREQ_BatchTran;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            TranPrms.reqMem.BatchItemsCount = BatchItemCnt.ToString();//BacthItem Conunt: Byte: 2//
            TranPrms.reqMem.BatchItemsDetail = strBatchTranItems;//BatchItemsDetail//
            return RunWorkAsync();
        }

        //NON TAX ITEM//
        private int Send_NonTaxItem_ToDevice(string Amount, string NonTaxId, string ItemName, string Tckn_value)
        {
            // All three required fields are checked before any is stored, so a rejected call
            // leaves none of them set in the new reqMem.
            TranPrms.ReqTag = Tags.msgREQ_NonTaxItem;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            if (Amount.Length == 0)
            {
                int ret = -10;
                MessageBox.Show("The amount must be filled!");
                return ret;
            }
            if (NonTaxId.Length == 0)
            {
                int ret = -11;
                MessageBox.Show("The NON TAX ID must be filled!");
                return ret;
            }
            if (ItemName.Length == 0)
            {
                int ret = -12;
                MessageBox.Show("The Item Name must be filled!");
                return ret;
            }

            if (Amount.Length > 0)
            {
                TranPrms.reqMem.Amount = Amount;
            }

            if (NonTaxId.Length > 0)
            {
                // NonTaxId is zero-padded to four characters: "7" becomes "0007".
                TranPrms.reqMem.NonTaxId = NonTaxId.PadLeft(4, '0');
            }

            if (ItemName.Length > 0)
            {
                // ItemName is stored as hex of its UTF-8 bytes, like group names and titles.
                System.Text.UTF8Encoding utf = new System.Text.UTF8Encoding();
                byte[] utf8bytes = utf.GetBytes(ItemName);
                TranPrms.reqMem.ItemName = Utils.ByteArrayToHexString(utf8bytes, utf8bytes.Length);
            }

            // The Tckn flag follows the "0"/"1" to "00"/"01" mapping; other values leave it
            // unassigned.
            switch (Tckn_value)
            {
                case "0":
                    TranPrms.reqMem.Tckn = "00";
                    break;

                case "1":
                    TranPrms.reqMem.Tckn = "01";
                    break;
            }
            return RunWorkAsync();
        }

        //SET EXCHANGE//
        private int Send_SetExchange_ToDevice(string CurrencyName, string ExcRate, string CurrencyIndex)
        {
            // The currency name and rate are required; the index is optional.
            TranPrms.ReqTag = Tags.msgREQ_SetExchange;
            TranPrms.reqMem = new Members();
            TranPrms.rspMem = new Members();
            TranPrms.rtbTranResult = rtbDisplay;

            if (CurrencyName.Length == 0)
            {
                int ret = -10;
                MessageBox.Show("Currency name cannot be passed blank!");
                return ret;
            }

            if (ExcRate.Length == 0)
            {
                int ret = -11;
                MessageBox.Show("Currency rate cannot be passed blank!");
                return ret;
            }

            if (CurrencyName.Length > 0)
            {
                // Unlike group names and titles, the currency name is stored as plain text, not
                // hex.
                TranPrms.reqMem.CurrencyName = CurrencyName;
            }

            if (ExcRate.Length > 0)
            {
                // Uses the same ten-character zero padding as the receipt's exchange rate.
                TranPrms.reqMem.ExcRate = ExcRate.PadLeft(10, '0');
            }

            if (CurrencyIndex.Length > 0)
            {
                TranPrms.reqMem.CurrencyIndex = CurrencyIndex.Substring(0, 2);
            }
            return RunWorkAsync();
        }

        //START OF FORMAT PAYMENT TYPE//
        public void FormatPaymentType(ref string strPaymentType, ref string strPaymentName)
        {
            // Both outputs are cleared first, so they stay empty when the guard below fails or the
            // payment type matches no case.
            strPaymentType = "";
            strPaymentName = "";

            // Requires a non-empty InternalErrNum in rspMem and a non-empty PaymentType in reqMem.
            // Every Send_ method replaces both objects with new Members, so call this before
            // another request is prepared, and only once rspMem holds InternalErrNum.
            if ((TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                && (TranPrms.reqMem.PaymentType != null && TranPrms.reqMem.PaymentType != ""))
            {
                strPaymentType = "";
                strPaymentName = "";

                // Parses the stored two-character type, so "08" gives 8. Types 1, 4, 5, 6 and 9
                // map to "100"/Cash, 2 to "108"/Credit Card, 3 and 8 to "102"/Meal Card, and 7 to
                // "120"/Open Account. Any other number matches no case, and non-numeric text
                // throws FormatException.
                switch (Convert.ToInt32(TranPrms.reqMem.PaymentType))
                {
                    case 1:
                        strPaymentType = "100";
                        strPaymentName = "Cash";
                        break;

                    case 2:
                        strPaymentType = "108";
                        strPaymentName = "Credit Card";
                        break;

                    case 3:
                        strPaymentType = "102";
                        strPaymentName = "Meal Card";
                        break;

                    case 4:
                        strPaymentType = "100";
                        strPaymentName = "Cash";
                        break;

                    case 5:
                        strPaymentType = "100";
                        strPaymentName = "Cash";
                        break;

                    case 6:
                        strPaymentType = "100";
                        strPaymentName = "Cash";
                        break;

                    case 7:
                        strPaymentType = "120";
                        strPaymentName = "Open Account";
                        break;

                    case 8:
                        strPaymentType = "102";
                        strPaymentName = "Meal Card";
                        break;

                    case 9:
                        strPaymentType = "100";
                        strPaymentName = "Cash";
                        break;
                }
            }
        }
    }
}
