/*
 * Bridges typed requests to a device library. Each `quadanex_*_ToDevice` method in the Send
 * Messages region unpacks a request object into positional arguments for the matching
 * `Send_*_ToDevice` call. It then reads the reply from the shared `TranPrms.rspMem` and copies
 * every non-empty field into the caller's `ref` response object. The integer from the send call is
 * returned unchanged. Several text fields pass through `Utils.StringToISO_8859_9Str` on the way,
 * while status and number fields are copied as they are. The External Function region forwards
 * each call straight to `DLL`, and `DisplayMember` writes one labelled value into a `RichTextBox`.
 */
using System;
using System.Windows.Forms;
using PCPOSOKC;

namespace BRIMEBEX
{
    public partial class BRIMEBEX
    {
        #region Send Messages

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_SetPLU_ToDevice(SetPLUReqParams setPLUReqPrms, ref CommonRspParams commonRspPrms)
        {
            // The eight request fields go to `Send_SetPLU_ToDevice` by position, so their order
            // must match that method's parameter list. `Ret` is passed back untouched, so callers
            // judge success by it and not by anything this method checks.
            int Ret = Send_SetPLU_ToDevice(setPLUReqPrms.Amount, setPLUReqPrms.PLUNo, setPLUReqPrms.Barcode, setPLUReqPrms.ItemName, setPLUReqPrms.GroupNo, setPLUReqPrms.StockControl, setPLUReqPrms.StockPiece, setPLUReqPrms.PrintPLUSlip);

            // Only a non-null, non-empty reply value is copied. If the reply has no
            // `InternalErrNum`, the caller's `commonRspPrms` keeps whatever it held before. A
            // response object reused across commands can therefore still show a value from an
            // earlier call.
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            // The result code is returned whether or not any reply field was copied; the copying
            // above never changes it.
            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_GetPLUList_ToDevice(string StartPLUNo, string EndPLUNo, ref GetDepListRspParams getDepListRspPrms)
        {
            // The start and end PLU numbers are forwarded as given, with no check here that either
            // is non-empty or that start comes before end.
            int Ret = Send_GetPLUList_ToDevice(StartPLUNo, EndPLUNo);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                getDepListRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                getDepListRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            // The PLU list reply is read from `rspMem.DepartmentInfo` and stored in the
            // `DepartmentInfo` field of a `GetDepListRspParams`. This is the same field that
            // `quadanex_GetDepList_ToDevice` fills, and it is converted by
            // `Utils.StringToISO_8859_9Str` first.
            if (TranPrms.rspMem.DepartmentInfo != null && TranPrms.rspMem.DepartmentInfo != "")
            {
                getDepListRspPrms.DepartmentInfo = Utils.StringToISO_8859_9Str(TranPrms.rspMem.DepartmentInfo);
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_SetDepList_ToDevice(SetDepartmentListReqParams setDepartmentListReqPrms, ref CommonRspParams commonRspPrms)
        {
            // Five values are sent in fixed order: amount, department id, VAT group, item name and
            // department limit amount. Only the two common status fields come back.
            int Ret = Send_SetDepList_ToDevice(setDepartmentListReqPrms.Amount, setDepartmentListReqPrms.DepartmentId, setDepartmentListReqPrms.VatGroup, setDepartmentListReqPrms.ItemName, setDepartmentListReqPrms.DepLimitAmount);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_GetDepList_ToDevice(ref GetDepListRspParams getDepListRspPrms)
        {
            // No request data is sent; the department answer arrives only through
            // `TranPrms.rspMem` after the send returns.
            int Ret = Send_GetDepList_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                getDepListRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                getDepListRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            if (TranPrms.rspMem.DepartmentInfo != null && TranPrms.rspMem.DepartmentInfo != "")
            {
                // Only the department text is converted by `Utils.StringToISO_8859_9Str`;
                // `InternalErrNum` and `TranStatus` above are copied without conversion.
                getDepListRspPrms.DepartmentInfo = Utils.StringToISO_8859_9Str(TranPrms.rspMem.DepartmentInfo);
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_SetGroup_ToDevice(SetGroupReqParams setGroupReqPrms, ref CommonRspParams commonRspPrms)
        {
            // Group number, department id and group name are forwarded in that order. The reply
            // handling is the same two-field copy used by the other set commands.
            int Ret = Send_SetGroup_ToDevice(setGroupReqPrms.GroupNo, setGroupReqPrms.DepartmentId, setGroupReqPrms.GroupName);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_PrintReport_ToDevice(PrintReportReqParams printReportReqPrms, ref PrintReportRspParams printReportRspPrms)
        {
            // Fourteen report values are sent positionally. They are the report type, Z number,
            // receipt number and acquirer id, then start/end pairs for date, time, Z number,
            // receipt number and PLU number.
            int Ret = Send_PrintReport_ToDevice(printReportReqPrms.ReportType, printReportReqPrms.ZNum, printReportReqPrms.ReceiptNum, printReportReqPrms.AcquirerId
                    , printReportReqPrms.StartDate, printReportReqPrms.EndDate, printReportReqPrms.StartTime, printReportReqPrms.EndTime
                    , printReportReqPrms.StartZNo, printReportReqPrms.EndZNo, printReportReqPrms.StartRNo, printReportReqPrms.EndRNo
                    , printReportReqPrms.StartPLUNo, printReportReqPrms.EndPLUNo);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                printReportRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                printReportRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            // A report soft copy is stored only when the device returned one, and it is converted
            // first. An empty value leaves the caller's previous `ReportSoftCopy` in place.
            if (TranPrms.rspMem.ReportSoftCopy != null && TranPrms.rspMem.ReportSoftCopy != "")
            {
                printReportRspPrms.ReportSoftCopy = Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReportSoftCopy);
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_RestartApp_ToDevice(ref CommonRspParams commonRspPrms)
        {
            // The restart command carries no arguments; its outcome is visible only through `Ret`
            // and the two status fields below.
            int Ret = Send_RestartApp_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_ChangeEcrMode_ToDevice(string EcrMode, ref CommonRspParams commonRspPrms)
        {
            // `EcrMode` is forwarded as a string exactly as received, with no validation here.
            int Ret = Send_ChangeEcrMode_ToDevice(EcrMode);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_CashierLogout_ToDevice(ref CommonRspParams commonRspPrms)
        {
            // The logout command carries no arguments and reports back through the same two common
            // fields.
            int Ret = Send_CashierLogout_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_GetBankList_ToDevice(ref GetBankListRspParams getBankListRspPrms)
        {
            int Ret = Send_GetBankList_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                getBankListRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                getBankListRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            if (TranPrms.rspMem.SentBankData != null && TranPrms.rspMem.SentBankData != "")
            {
                // `SentBankData` is copied raw, unlike the list and report texts elsewhere in this
                // file that go through `Utils.StringToISO_8859_9Str`.
                getBankListRspPrms.SentBankData = TranPrms.rspMem.SentBankData;
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_OpenDocument_ToDevice(OpenDocumentReqParams openDocumentReqPrms, ref OpenDocumentRspParams openDocumentRspPrms)
        {
            // Fifteen document fields are passed positionally. The same fifteen, in the same
            // order, are sent again by `quadanex_PrintReceipt_ToDevice`, so a change to one list
            // usually needs the same change to the other.
            int Ret = Send_OpenDocument_ToDevice(openDocumentReqPrms.Amount, openDocumentReqPrms.TranDate, openDocumentReqPrms.TranTime, openDocumentReqPrms.DocumentType
                    , openDocumentReqPrms.Vkn, openDocumentReqPrms.BillSerialNo, openDocumentReqPrms.DispatchNote_value, openDocumentReqPrms.OrderNo
                    , openDocumentReqPrms.IsLaterOn_value, openDocumentReqPrms.OwnerName, openDocumentReqPrms.MerchantNo, openDocumentReqPrms.IsTakeComm_value
                    , openDocumentReqPrms.Plate, openDocumentReqPrms.Title, openDocumentReqPrms.Commision);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                openDocumentRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                openDocumentRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            // The reply can carry transaction date, time, Z number and receipt number. Each is
            // copied independently, so a partial reply fills only the fields it contains.
            if (TranPrms.rspMem.TranDate != null && TranPrms.rspMem.TranDate != "")
            {
                openDocumentRspPrms.TranDate = TranPrms.rspMem.TranDate;
            }

            if (TranPrms.rspMem.TranTime != null && TranPrms.rspMem.TranTime != "")
            {
                openDocumentRspPrms.TranTime = TranPrms.rspMem.TranTime;
            }

            if (TranPrms.rspMem.ZNum != null && TranPrms.rspMem.ZNum != "")
            {
                openDocumentRspPrms.ZNum = TranPrms.rspMem.ZNum;
            }

            if (TranPrms.rspMem.ReceiptNum != null && TranPrms.rspMem.ReceiptNum != "")
            {
                openDocumentRspPrms.ReceiptNum = TranPrms.rspMem.ReceiptNum;
            }

            if (TranPrms.rspMem.ReceiptUniqueNumber != null && TranPrms.rspMem.ReceiptUniqueNumber != "")
            {
                // `ReceiptUniqueNumber` is the only field of this reply that is converted with
                // `Utils.StringToISO_8859_9Str` before it is stored.
                openDocumentRspPrms.ReceiptUniqueNumber = Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReceiptUniqueNumber);
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_GetReceiptTotal_ToDevice(ref GetReceiptTotalRspParams getReceiptTotalRspPrms)
        {
            // No request data is sent; the totals for the open receipt are read back from
            // `TranPrms.rspMem`.
            int Ret = Send_GetReceiptTotal_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                getReceiptTotalRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                getReceiptTotalRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            if (TranPrms.rspMem.ReceiptNum != null && TranPrms.rspMem.ReceiptNum != "")
            {
                getReceiptTotalRspPrms.ReceiptNum = TranPrms.rspMem.ReceiptNum;
            }

            // `Amount` and `RemainAmount` stay strings. Nothing here parses or checks them as
            // numbers.
            if (TranPrms.rspMem.Amount != null && TranPrms.rspMem.Amount != "")
            {
                getReceiptTotalRspPrms.Amount = TranPrms.rspMem.Amount;
            }

            if (TranPrms.rspMem.RemainAmount != null && TranPrms.rspMem.RemainAmount != "")
            {
                getReceiptTotalRspPrms.RemainAmount = TranPrms.rspMem.RemainAmount;
            }

            if (TranPrms.rspMem.ReportSoftCopy != null && TranPrms.rspMem.ReportSoftCopy != "")
            {
                getReceiptTotalRspPrms.ReportSoftCopy = Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReportSoftCopy);
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_PrintReceipt_ToDevice(PrintReceiptReqParams printReceiptReqPrms, ref PrintReceiptRspParams printReceiptRspPrms)
        {
            // Four request sub-objects are flattened into 25 positional arguments, in this order:
            // 15 open-document fields, 2 batch fields, 5 payment fields and 3 free-text fields. If
            // any sub-object is a reference type left null, this line throws
            // `NullReferenceException` before anything is sent.
            int Ret = Send_PrintReceipt_ToDevice(printReceiptReqPrms.openDocumentReqPrms.Amount, printReceiptReqPrms.openDocumentReqPrms.TranDate, printReceiptReqPrms.openDocumentReqPrms.TranTime, printReceiptReqPrms.openDocumentReqPrms.DocumentType
                    , printReceiptReqPrms.openDocumentReqPrms.Vkn, printReceiptReqPrms.openDocumentReqPrms.BillSerialNo, printReceiptReqPrms.openDocumentReqPrms.DispatchNote_value, printReceiptReqPrms.openDocumentReqPrms.OrderNo
                    , printReceiptReqPrms.openDocumentReqPrms.IsLaterOn_value, printReceiptReqPrms.openDocumentReqPrms.OwnerName, printReceiptReqPrms.openDocumentReqPrms.MerchantNo, printReceiptReqPrms.openDocumentReqPrms.IsTakeComm_value
                    , printReceiptReqPrms.openDocumentReqPrms.Plate, printReceiptReqPrms.openDocumentReqPrms.Title, printReceiptReqPrms.openDocumentReqPrms.Commision
                    , printReceiptReqPrms.doBatchTranReqPrms.BatchItemCnt, printReceiptReqPrms.doBatchTranReqPrms.strBatchTranItems
                    , printReceiptReqPrms.doPaymentReqPrms.PaymentType, printReceiptReqPrms.doPaymentReqPrms.Amount, printReceiptReqPrms.doPaymentReqPrms.CurrencyIndex, printReceiptReqPrms.doPaymentReqPrms.ExcRate, printReceiptReqPrms.doPaymentReqPrms.CurrencyFlag_value
                    , printReceiptReqPrms.freeTextReqPrms.FreeText_Format, printReceiptReqPrms.freeTextReqPrms.FreeText_Duzen, printReceiptReqPrms.freeTextReqPrms.FreeText_Msg);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                printReceiptRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                printReceiptRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            // This reply combines the open-document fields (date, time, Z and receipt numbers)
            // with payment results, each copied only when present.
            if (TranPrms.rspMem.TranDate != null && TranPrms.rspMem.TranDate != "")
            {
                printReceiptRspPrms.TranDate = TranPrms.rspMem.TranDate;
            }

            if (TranPrms.rspMem.TranTime != null && TranPrms.rspMem.TranTime != "")
            {
                printReceiptRspPrms.TranTime = TranPrms.rspMem.TranTime;
            }

            if (TranPrms.rspMem.ZNum != null && TranPrms.rspMem.ZNum != "")
            {
                printReceiptRspPrms.ZNum = TranPrms.rspMem.ZNum;
            }

            if (TranPrms.rspMem.ReceiptNum != null && TranPrms.rspMem.ReceiptNum != "")
            {
                printReceiptRspPrms.ReceiptNum = TranPrms.rspMem.ReceiptNum;
            }

            // The unique receipt number is converted like the open-document reply's.
            if (TranPrms.rspMem.ReceiptUniqueNumber != null && TranPrms.rspMem.ReceiptUniqueNumber != "")
            {
                printReceiptRspPrms.ReceiptUniqueNumber = Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReceiptUniqueNumber);
            }

            if (TranPrms.rspMem.Amount != null && TranPrms.rspMem.Amount != "")
            {
                printReceiptRspPrms.Amount = TranPrms.rspMem.Amount;
            }

            // `AcquirerId` appears among the reply fields copied by
            // `quadanex_PrintReceipt_ToDevice` but not in the other replies handled in this file.
            if (TranPrms.rspMem.AcquirerId != null && TranPrms.rspMem.AcquirerId != "")
            {
                printReceiptRspPrms.AcquirerId = TranPrms.rspMem.AcquirerId;
            }

            if (TranPrms.rspMem.RemainAmount != null && TranPrms.rspMem.RemainAmount != "")
            {
                printReceiptRspPrms.RemainAmount = TranPrms.rspMem.RemainAmount;
            }

            // `SoldItems` is converted before it is stored, the same way the batch transaction
            // replies treat it.
            if (TranPrms.rspMem.SoldItems != null && TranPrms.rspMem.SoldItems != "")
            {
                printReceiptRspPrms.SoldItems = Utils.StringToISO_8859_9Str(TranPrms.rspMem.SoldItems);
            }

            // `FormatPaymentType` runs after all copying and whatever `Ret` is. It receives the
            // response's `PaymentType` and `PaymentName` by reference, so it can set both in
            // place. This only compiles while they are fields, because C# cannot pass properties
            // by `ref`.
            FormatPaymentType(ref printReceiptRspPrms.PaymentType, ref printReceiptRspPrms.PaymentName);

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_CloseDocument_ToDevice(FreeTextReqParams freeTextReqPrms, ref CloseDocumentRspParams closeDocumentRspPrms)
        {
            // Closing takes only the three free-text values (format, layout and message), sent in
            // that order.
            int Ret = Send_CloseDocument_ToDevice(freeTextReqPrms.FreeText_Format, freeTextReqPrms.FreeText_Duzen, freeTextReqPrms.FreeText_Msg);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                closeDocumentRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                closeDocumentRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            // `RemainAmount` is the only reply value beyond the two status fields; when the device
            // omits it, the caller's earlier value remains.
            if (TranPrms.rspMem.RemainAmount != null && TranPrms.rspMem.RemainAmount != "")
            {
                closeDocumentRspPrms.RemainAmount = TranPrms.rspMem.RemainAmount;
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_DoBatchTran_ToDevice(DoBatchTranReqParams doBatchTranReqPrms, ref BatchTranRspParams batchTranRspPrms)
        {
            // The item count and the item string are sent separately. The count is not derived
            // from or checked against the string here.
            int Ret = Send_DoBatchTran_ToDevice(doBatchTranReqPrms.BatchItemCnt, doBatchTranReqPrms.strBatchTranItems);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                batchTranRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                batchTranRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            if (TranPrms.rspMem.ZNum != null && TranPrms.rspMem.ZNum != "")
            {
                batchTranRspPrms.ZNum = TranPrms.rspMem.ZNum;
            }

            if (TranPrms.rspMem.ReceiptNum != null && TranPrms.rspMem.ReceiptNum != "")
            {
                batchTranRspPrms.ReceiptNum = TranPrms.rspMem.ReceiptNum;
            }

            // `SoldItems` is converted with `Utils.StringToISO_8859_9Str`; `ZNum` and `ReceiptNum`
            // above are copied raw.
            if (TranPrms.rspMem.SoldItems != null && TranPrms.rspMem.SoldItems != "")
            {
                batchTranRspPrms.SoldItems = Utils.StringToISO_8859_9Str(TranPrms.rspMem.SoldItems);
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_GetMealAppList_ToDevice(ref GetMealAppListRspParams getMealAppListRspPrms)
        {
            // No request data is sent; the application list is read back and converted before
            // storage.
            int Ret = Send_GetMealAppList_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                getMealAppListRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                getMealAppListRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            if (TranPrms.rspMem.MealAppList != null && TranPrms.rspMem.MealAppList != "")
            {
                getMealAppListRspPrms.MealAppList = Utils.StringToISO_8859_9Str(TranPrms.rspMem.MealAppList);
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_Drawer_ToDevice(DrawerReqParams drawerReqPrms, ref DrawerRspParams drawerRspPrms)
        {
            // The amount and drawer status come first, followed by the three free-text values
            // taken from the nested `freeTextReqPrms`.
            int Ret = Send_Drawer_ToDevice(drawerReqPrms.Amount, drawerReqPrms.DrawerStatus, drawerReqPrms.freeTextReqPrms.FreeText_Format, drawerReqPrms.freeTextReqPrms.FreeText_Duzen, drawerReqPrms.freeTextReqPrms.FreeText_Msg);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                drawerRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                drawerRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            if (TranPrms.rspMem.DrawerTotalAmount != null && TranPrms.rspMem.DrawerTotalAmount != "")
            {
                // `DrawerTotalAmount` is copied as the device returned it, without conversion.
                drawerRspPrms.DrawerTotalAmount = TranPrms.rspMem.DrawerTotalAmount;
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_FreePrintDoBatchTran_ToDevice(DoBatchTranReqParams doBatchTranReqPrms, ref BatchTranRspParams batchTranRspPrms)
        {
            // Takes the same inputs and fills the same reply fields as
            // `quadanex_DoBatchTran_ToDevice`; the only difference is which send method is called.
            int Ret = Send_FreePrintDoBatchTran_ToDevice(doBatchTranReqPrms.BatchItemCnt, doBatchTranReqPrms.strBatchTranItems);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                batchTranRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                batchTranRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            if (TranPrms.rspMem.ZNum != null && TranPrms.rspMem.ZNum != "")
            {
                batchTranRspPrms.ZNum = TranPrms.rspMem.ZNum;
            }

            if (TranPrms.rspMem.ReceiptNum != null && TranPrms.rspMem.ReceiptNum != "")
            {
                batchTranRspPrms.ReceiptNum = TranPrms.rspMem.ReceiptNum;
            }

            if (TranPrms.rspMem.SoldItems != null && TranPrms.rspMem.SoldItems != "")
            {
                batchTranRspPrms.SoldItems = Utils.StringToISO_8859_9Str(TranPrms.rspMem.SoldItems);
            }

            return Ret;
        }


        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_NonTaxItem_ToDevice(NonTaxItemReqParams nonTaxItemReqPrms, ref CommonRspParams commonRspPrms)
        {
            // Amount, non-tax id, item name and `Tckn_value` are forwarded in that order, and only
            // the common status fields come back.
            int Ret = Send_NonTaxItem_ToDevice(nonTaxItemReqPrms.Amount, nonTaxItemReqPrms.NonTaxId, nonTaxItemReqPrms.ItemName, nonTaxItemReqPrms.Tckn_value);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            return Ret;
        }

        /*--------------------------------------------------------------------------------------------------*/

        public int quadanex_SetExchange_ToDevice(SetExchangeReqParams setExchangeReqPrms, ref CommonRspParams commonRspPrms)
        {
            // Arguments go as name, rate, index, which differs from the payment request, where
            // `CurrencyIndex` comes before `ExcRate`. Keep each call's own order when editing.
            int Ret = Send_SetExchange_ToDevice(setExchangeReqPrms.CurrencyName, setExchangeReqPrms.ExcRate, setExchangeReqPrms.CurrencyIndex);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            }

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;
            }

            return Ret;
        }

        #endregion


        #region External Function

        /*--------------------------------------------------------------------------------------------------*/
        public int quadanex_OpenCommEx_ToDevice(COMMTYPE commType, string strSerialPort, string strServerAddr, string strServerPort, int nWaitTimeOut = 60)
        {
            // The port string is converted before the DLL is reached. `null` becomes 0,
            // non-numeric text throws `FormatException`, and a value outside the `Int32` range
            // throws `OverflowException`. `nWaitTimeOut` defaults to 60 and is forwarded
            // unchanged.
            return DLL.OpenCommEx(commType, strSerialPort, strServerAddr, Convert.ToInt32(strServerPort), nWaitTimeOut);
        }

        /*--------------------------------------------------------------------------------------------------*/
        public bool quadanex_GetEncryptedMsgStatus()
        {
            // Returns the DLL's current encryption flag; `quadanex_SetEncryptedMsgStatus` below
            // changes it.
            return DLL.GetEncryptedMsgStatus();
        }

        /*--------------------------------------------------------------------------------------------------*/
        public bool quadanex_GetLogStatus()
        {
            // Returns the DLL's current logging flag; `quadanex_SetLogStatus` below changes it.
            return DLL.GetLogStatus();
        }

        /*--------------------------------------------------------------------------------------------------*/
        public int quadanex_SetDeviceInfo(string strExtDevVendor, string strExtDevModel, string strVersion)
        {
            // Vendor, model and version strings are forwarded unchanged, and the DLL's result code
            // is returned as is.
            return DLL.SetDeviceInfo(strExtDevVendor, strExtDevModel, strVersion);
        }

        /*--------------------------------------------------------------------------------------------------*/
        public void quadanex_SetEncryptedMsgStatus(bool isEnc)
        {
            // Sets the flag that `quadanex_GetEncryptedMsgStatus` reads back; nothing is returned
            // to confirm the change.
            DLL.SetEncryptedMsgStatus(isEnc);
        }

        /*--------------------------------------------------------------------------------------------------*/
        public void quadanex_SetLogStatus(bool EnableStat, string strLogPath = "")
        {
            // `strLogPath` defaults to an empty string and is passed on unchanged together with
            // the enable flag.
            DLL.SetLogStatus(EnableStat, strLogPath);
        }

        /*--------------------------------------------------------------------------------------------------*/
        public int quadanex_SendCmdToDevice(Tags Tag, ref Members reqMembers, ref Members respMembers)
        {
            // A generic command path. The caller fills `reqMembers` and the DLL writes
            // `respMembers` through `ref`. Unlike the typed wrappers above, nothing is read from
            // `TranPrms.rspMem` here.
            return DLL.SendCmdToDevice(Tag, ref reqMembers, ref respMembers);
        }

        /*--------------------------------------------------------------------------------------------------*/
        public int quadanex_SendCmdToDeviceCustomTimeout(Tags Tag, ref Members reqMembers, ref Members respMembers, int nWaitTime = 30000)
        {
            // Same as `quadanex_SendCmdToDevice`, but with an explicit wait value that defaults to
            // 30000 and is forwarded unchanged.
            return DLL.SendCmdToDeviceCustomTimeout(Tag, ref reqMembers, ref respMembers, nWaitTime);
        }

        /*--------------------------------------------------------------------------------------------------*/
        public bool quadanex_isValidCommunicator()
        {
            // Returns the DLL's answer directly; no state in this class is updated by the check.
            return DLL.isValidCommunicator();
        }

        /*--------------------------------------------------------------------------------------------------*/
        public int quadanex_SetCommunicateConfig(int commType, string strSerialPort, string strServerAddr, int iServerPort)
        {
            // The integer is cast to `COMMTYPE` as is. C# allows a cast of any int value to an
            // enum, so the value reaches the DLL whether or not it names a defined member.
            return DLL.SetCommunicateConfig((COMMTYPE)commType, strSerialPort, strServerAddr, iServerPort);
        }

        /*--------------------------------------------------------------------------------------------------*/
        public int quadanex_GetCommunicateConfig(ref int commType, IntPtr strSerialPort, IntPtr strServerAddr, ref int iServerPort)
        {
            // The connection type and port come back through `ref` ints. Serial port and server
            // address are written into caller-supplied `IntPtr` buffers, so the caller owns that
            // memory and must allocate it before the call.
            return DLL.GetCommunicateConfig(ref commType, strSerialPort, strServerAddr, ref iServerPort);
        }

        /// <summary>
        /// Appends one `label: value` line. For example, with `strExplain` "Z no" and `strMember`
        /// "12", `{0,-20}` left-aligns the label in 20 characters and `ToUpper` gives "Z NO" plus
        /// 16 spaces. Then ": 12" and a newline are added.
        /// </summary>
        public void DisplayMember(RichTextBox rtb, string strExplain, string strMember)
        {
            // Null or empty values are skipped entirely, so unset reply fields add no line to the
            // box.
            if (strMember != null && strMember != "")
            {
                rtb.AppendText(string.Format("{0,-20}", strExplain).ToUpper() + ": " + strMember + "\n");
                // Called after each append, so every displayed member also moves the box's scroll
                // position.
                rtb.ScrollToCaret();
            }
        }
    }
    #endregion
}
