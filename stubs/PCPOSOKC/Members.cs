// Replacement for the device link library: the fields of a request or a reply.
namespace PCPOSOKC
{
    /// <summary>
    /// One command's fields. A field left null is not sent; a reply fills only the fields the
    /// device returned.
    /// </summary>
    public class Members
    {
        public Tags ResponsedTag;
        public GrupDF02 groupDF02;
        public GrupDF41 groupDF41;
        public GrupDF6F groupDF6F;

        public string AcquirerId;
        public string Amount;
        public string AppVersion;
        public string Barcode;
        public string BatchItemsCount;
        public string BatchItemsDetail;
        public string BillSerialNo;
        public string CashierId;
        public string CashierPwd;
        public string CollectionId;
        public string Commision;
        public string CurrTable;
        public string CurrencyFlag;
        public string CurrencyIndex;
        public string CurrencyName;
        public string DailyTotals;
        public string DepLimitAmount;
        public string DepartmentId;
        public string DepartmentInfo;
        public string DispatchNote;
        public string DocumentType;
        public string DrawerStatus;
        public string DrawerTotalAmount;
        public string EJNum;
        public string EcrLocation;
        public string EcrMode;
        public string EndDate;
        public string EndPLUNo;
        public string EndRNo;
        public string EndTime;
        public string EndZNo;
        public string ExcRate;
        public string FiscalId;
        public string FreeText;
        public string GroupName;
        public string GroupNo;
        public string HeaderText;
        public string InternalErrNum;
        public string IsLaterOn;
        public string IsTakeComm;
        public string ItemName;
        public string MealAppList;
        public string MerchantNo;
        public string NonTaxId;
        public string OrderNo;
        public string OwnerName;
        public string PLUFlag;
        public string PLUID;
        public string PLUNo;
        public string PaymentType;
        public string Plate;
        public string PlateNO;
        public string PrintPLUSlip;
        public string ProcessType;
        public string Quantity;
        public string Rate;
        public string ReceiptNum;
        public string ReceiptUniqueNumber;
        public string RemainAmount;
        public string ReportSoftCopy;
        public string ReportType;
        public string SentBankData;
        public string SoldItems;
        public string StartDate;
        public string StartPLUNo;
        public string StartRNo;
        public string StartTime;
        public string StartZNo;
        public string StockControl;
        public string StockPiece;
        public string SubTotalAmonut;
        public string Tckn;
        public string Title;
        public string TranDate;
        public string TranId;
        public string TranStatus;
        public string TranTime;
        public string UnitPrice;
        public string VatGroup;
        public string VatRates;
        public string Vkn;
        public string ZNum;
    }
}
