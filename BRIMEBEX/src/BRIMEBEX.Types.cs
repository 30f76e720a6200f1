/*
 * Declares the data the BRIMEBEX class passes around for device commands: one holder per request
 * kind and one holder per reply kind, with every value kept as a string. All reply holders derive
 * from CommonRspParams, so any reply can be read for InternalErrNum and TranStatus through that
 * base type. Larger requests are built from smaller ones. PrintReceiptReqParams bundles an
 * open-document, a batch, a payment and a free-text request, and DoTransReqParams and
 * DrawerReqParams each carry a FreeTextReqParams. TranParams ties a command's tag to its request
 * and reply fields.
 */
using System.Windows.Forms;
using PCPOSOKC;

namespace BRIMEBEX
{
    public enum TransmissionType
    {
        Text,
        Hex
    }

    public enum MessageType
    {
        Incoming,
        Outgoing,
        Normal,
        Warning,
        Error,

        /// <summary>
        /// Each colour takes the value of the status member in the same position, so Blue equals
        /// Incoming, Green equals Outgoing, Black equals Normal, Orange equals Warning and Red
        /// equals Error. The two names of one value compare equal, a switch cannot have a case for
        /// both, and ToString on such a value may return either name.
        /// </summary>
        Blue = 0,
        Green = 1,
        Black = 2,
        Orange = 3,
        Red = 4,
    }

    public partial class BRIMEBEX
    {
        /// <summary>
        /// Keeps two device calls from running at the same time.
        /// </summary>
        private readonly object lockObj = new object();

        /// <summary>
        /// The command being sent: its tag, the request and reply fields, and the box the reply is
        /// written to in async mode.
        /// </summary>
        public struct TranParams
        {
            /// <summary>
            /// TranParams is a struct, so assigning or passing it copies its fields. rtbTranResult
            /// holds a reference, so every copy still writes to the same RichTextBox.
            /// </summary>
            public Tags ReqTag;
            public Members reqMem;
            public Members rspMem;
            public RichTextBox rtbTranResult;
        }

        /// <summary>
        /// Report codes, sent as hex text: the first digit names the report family (1 X, 2 Z,
        /// 3 electronic journal), like the codes the report handlers write out themselves.
        /// </summary>
        public enum INQ_PRINT_REPORT_TYPE
        {
            /// <summary>
            /// Each value here is six hex digits long, so its hex text is always six characters,
            /// for example "100000" for DEPREPORT. In decimal the int value is much larger than
            /// 100000.
            /// </summary>
            DEPREPORT = 0x100000,
            Z_DEPREPORT = 0x200000,
            EJREPORT = 0x310000,
            Z_EJREPORT = 0x320000,
            PERIOD_DT_DAILYSUBTOTALREPORT = 0x342001,
        }

        /// <summary>
        /// Every field in these request holders is a string, amounts and counts included, and
        /// nothing here checks or converts them. A field that is never set stays null.
        /// </summary>
        public class FreeTextReqParams
        {
            public string FreeText_Format;
            public string FreeText_Duzen;
            public string FreeText_Msg;
        }

        public class DoTransReqParams
        {
            public string Amount;
            public string ProcessType;
            public string DepartmentId;
            public string PLUID;
            public string NonTaxId;
            public string Quantity;
            public string UnitPrice;
            public string Barcode;
            public string Rate;
            public string ItemName;
            public string TranId;
            public string CollectionId;
            /// <summary>
            /// This is a reference to a separate holder: it is null until assigned, and one
            /// instance can be shared with other requests.
            /// </summary>
            public FreeTextReqParams freeTextReqPrms;
        }

        public class DoPaymentReqParams
        {
            public string PaymentType;
            public string Amount;
            public string CurrencyIndex;
            public string ExcRate;
            public string CurrencyFlag_value;
        }

        public class SetPLUReqParams
        {
            public string Amount;
            public string PLUNo;
            public string Barcode;
            public string ItemName;
            public string GroupNo;
            public string StockControl;
            public string StockPiece;
            public string PrintPLUSlip;
        }

        public class SetDepartmentListReqParams
        {
            public string Amount;
            public string DepartmentId;
            public string VatGroup;
            public string ItemName;
            public string DepLimitAmount;
        }

        public class SetGroupReqParams
        {
            public string GroupNo;
            public string DepartmentId;
            public string GroupName;
        }

        public class PrintReportReqParams
        {
            public string ReportType;
            public string ZNum;
            public string ReceiptNum;
            public string AcquirerId;
            public string StartDate;
            public string EndDate;
            public string StartTime;
            public string EndTime;
            public string StartZNo;
            public string EndZNo;
            public string StartRNo;
            public string EndRNo;
            public string StartPLUNo;
            public string EndPLUNo;
        }

        public class OpenDocumentReqParams
        {
            public string Amount;
            public string TranDate;
            public string TranTime;
            public string DocumentType;
            public string Vkn;
            public string BillSerialNo;
            public string DispatchNote_value;
            public string OrderNo;
            public string IsLaterOn_value;
            public string OwnerName;
            public string MerchantNo;
            public string IsTakeComm_value;
            public string Plate;
            public string Title;
            public string Commision;
        }

        public class DoBatchTranReqParams
        {
            /// <summary>
            /// BatchItemCnt is an int kept apart from the item text. Nothing here ties it to how
            /// many items strBatchTranItems holds, so whoever fills this holder must set both
            /// consistently.
            /// </summary>
            public int BatchItemCnt;
            public string strBatchTranItems;
        }

        public class PrintReceiptReqParams
        {
            /// <summary>
            /// Each part is a reference to a separate request holder, not a copy. Changing a shared
            /// instance after assigning it here also changes this request, and unset parts are
            /// null.
            /// </summary>
            public OpenDocumentReqParams openDocumentReqPrms;
            public DoBatchTranReqParams doBatchTranReqPrms;
            public DoPaymentReqParams doPaymentReqPrms;
            public FreeTextReqParams freeTextReqPrms;
        }

        public class DrawerReqParams
        {
            public string Amount;
            public string DrawerStatus;
            public FreeTextReqParams freeTextReqPrms;
        }

        public class NonTaxItemReqParams
        {
            public string Amount;
            public string NonTaxId;
            public string ItemName;
            public string Tckn_value;
        }

        public class SetExchangeReqParams
        {
            public string CurrencyName;
            public string ExcRate;
            public string CurrencyIndex;
        }

        /// <summary>
        /// The two fields every reply carries; each reply type below adds its own.
        /// </summary>
        public class CommonRspParams
        {
            /// <summary>
            /// Both are plain strings; turning them into numbers is left to the code that reads
            /// them.
            /// </summary>
            public string InternalErrNum;
            public string TranStatus;
        }

        public class EchoRspParams : CommonRspParams
        {
            /// <summary>
            /// The three group holders use the GrupDF02, GrupDF41 and GrupDF6F types from the
            /// imported namespace. This class only puts them alongside the common reply fields.
            /// </summary>
            public GrupDF02 groupDF02;
            public GrupDF41 groupDF41;
            public GrupDF6F groupDF6F;
        }

        public class PingRspParams : CommonRspParams
        {
            public string AppVersion;
            public string TranDate;
            public string TranTime;
            public string ZNum;
            public string ReceiptNum;
            public string EJNum;
            public string Amount;
            public string FiscalId;
            public string CashierId;
            public string EcrMode;
            public string EcrLocation;
        }

        public class CarParkRspParams : CommonRspParams
        {
            public string ZNum;
            public string ReceiptNum;
            public string Amount;
        }

        public class DoTranRspParams : CommonRspParams
        {
            public string ZNum;
            public string ReceiptNum;
            public string SubTotalAmonut;
            public string SoldItems;
        }

        public class DoPaymentRspParams : CommonRspParams
        {
            public string ZNum;
            public string ReceiptNum;
            public string Amount;
            public string AcquirerId;
            public string RemainAmount;
            public string PaymentType;
            public string PaymentName;
        }

        public class GetDailyTotalsRspParams : CommonRspParams
        {
            public string DailyTotals;
        }

        public class GetExchangeRspParams : CommonRspParams
        {
            public string CurrTable;
        }

        public class GetVatRatesRspParams : CommonRspParams
        {
            public string VatRates;
        }

        public class ReceiptInqRspParams : CommonRspParams
        {
            public string ReportSoftCopy;
        }

        public class GetDepListRspParams : CommonRspParams
        {
            public string DepartmentInfo;
        }

        public class PrintReportRspParams : CommonRspParams
        {
            public string ReportSoftCopy;
        }

        public class GetBankListRspParams : CommonRspParams
        {
            public string SentBankData;
        }

        public class OpenDocumentRspParams : CommonRspParams
        {
            public string TranDate;
            public string TranTime;
            public string ZNum;
            public string ReceiptNum;
            public string ReceiptUniqueNumber;
        }

        public class GetReceiptTotalRspParams : CommonRspParams
        {
            public string ReceiptNum;
            public string Amount;
            public string RemainAmount;
            public string ReportSoftCopy;
        }

        /// <summary>
        /// Deriving from DoPaymentRspParams rather than CommonRspParams gives a receipt reply all
        /// the payment reply fields (ZNum, ReceiptNum, Amount, AcquirerId, RemainAmount,
        /// PaymentType, PaymentName) plus the four below. It also lets code that takes a
        /// DoPaymentRspParams accept a PrintReceiptRspParams.
        /// </summary>
        public class PrintReceiptRspParams : DoPaymentRspParams
        {
            public string TranDate;
            public string TranTime;
            public string ReceiptUniqueNumber;
            public string SoldItems;
        }

        public class CloseDocumentRspParams : CommonRspParams
        {
            public string RemainAmount;
        }

        public class BatchTranRspParams : CommonRspParams
        {
            /// <summary>
            /// Holds the same receipt fields as DoTranRspParams, except SubTotalAmonut.
            /// </summary>
            public string ZNum;
            public string ReceiptNum;
            public string SoldItems;
        }

        public class GetMealAppListRspParams : CommonRspParams
        {
            public string MealAppList;
        }

        public class DrawerRspParams : CommonRspParams
        {
            public string DrawerTotalAmount;
        }
    }
}
