// Stand-in for the fiscal cash register (a device): a plain console program, not a rebuilt
// register. It answers each command of the link (stubs/PCPOSOKC, wire format in Frame.cs) with
// the matching reply tag, taking the reply fields from the request or from its small state: the
// open document, Z and receipt numbers, the cashier, the journal of closed receipts, and what
// the Set commands stored. Its fixed lists (VAT rates, banks, meal apps) are its settings.
//   mono EcrDevice.exe --port N      listens on 127.0.0.1:N (0 picks a free port)
//   mono EcrDevice.exe --serial PATH serves a tty path
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PCPOSOKC;

namespace EcrDevice
{
    public static class Program
    {
        private static readonly Encoding Text = Encoding.GetEncoding(28599);
        private static readonly Register register = new Register();

        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "--port")
            {
                var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
                listener.Start();
                Console.WriteLine("EcrDevice listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => { using (client) Serve(client.GetStream(), client.GetStream()); }) { IsBackground = true }.Start();
                }
            }
            if (args.Length == 2 && args[0] == "--serial")
            {
                Console.WriteLine("EcrDevice serving " + args[1]);
                using (var input = new FileStream(args[1], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
                using (var output = new FileStream(args[1], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
                    Serve(input, output);
                return 0;
            }
            Console.Error.WriteLine("usage: EcrDevice.exe --port N | --serial PATH");
            return 2;
        }

        private static void Serve(Stream input, Stream output)
        {
            var reader = new StreamReader(input, Encoding.ASCII);
            string line;
            try
            {
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length == 0)
                        continue;
                    string tag;
                    Dictionary<string, string> request = Frame.Decode(line, Text, out tag);
                    Console.WriteLine("REQ " + Describe(tag, request));
                    Dictionary<string, string> reply;
                    lock (register)
                        reply = register.Handle(tag.Replace("msgREQ_", ""), request);
                    string replyTag = tag.Replace("msgREQ_", "msgRSP_");
                    Console.WriteLine("RSP " + Describe(replyTag, reply));
                    byte[] bytes = Encoding.ASCII.GetBytes(Frame.Encode(replyTag, reply, Text));
                    output.Write(bytes, 0, bytes.Length);
                    output.Flush();
                }
            }
            catch (IOException ex)
            {
                Console.WriteLine("link closed: " + ex.Message);
            }
        }

        private static string Describe(string tag, Dictionary<string, string> fields)
        {
            return tag + string.Concat(fields.Select(f => " " + f.Key + "=" + f.Value.Replace("\n", "\\n").Replace("\r", "\\r")));
        }
    }

    /// <summary>
    /// The register's state and its answer to each command. Amounts are kuruş; a quantity has
    /// three decimals and a rate two.
    /// </summary>
    public class Register
    {
        private const string FiscalId = "ST00000001", EcrSerial = "ECRSN0000001", AppVersion = "1.0.0";
        private const string VatRates = "00000001000800100018002000000000";
        private const string BankList = "0001 BANK ONE\n0002 BANK TWO\n0003 BANK THREE\n";
        private const string MealAppList = "MEAL APP LIST\nMEAL CARD ONE\nMEAL CARD TWO\n";

        private class Line
        {
            public string Text;
            public long Amount;
            public bool IsSale;
            public bool Voided;
        }

        private class Document
        {
            public string Type;
            public int ReceiptNum;
            public long Due = -1;
            public long Paid;
            public bool AllVoided;
            public DateTime Opened = DateTime.Now;
            public readonly List<Line> Lines = new List<Line>();
            public readonly List<string> Payments = new List<string>();
        }

        private class Receipt
        {
            public int ZNum, ReceiptNum;
            public string Date, Text;
        }

        private int zNum = 1, receiptNum, traceNo;
        private string cashier = "", ecrMode = "02";
        private long drawer, dayTotal, dayCash, dayOther;
        private int dayReceipts, dayCancelled;
        private Document doc;
        private string[] header = { "ECR DEVICE STAND-IN" };
        private readonly List<Receipt> journal = new List<Receipt>();
        private readonly Dictionary<int, string> zReports = new Dictionary<int, string>();
        private readonly SortedDictionary<int, string[]> departments = new SortedDictionary<int, string[]>();
        private readonly SortedDictionary<int, string[]> plus = new SortedDictionary<int, string[]>();
        private readonly SortedDictionary<int, string[]> groups = new SortedDictionary<int, string[]>();
        private readonly SortedDictionary<string, string[]> exchange = new SortedDictionary<string, string[]> { { "00", new[] { "TL", "0000010000" } } };

        public Register()
        {
            for (int i = 1; i <= 8; i++)
                departments[i] = new[] { "DEPARTMENT " + i, "5", "0", "0" };
        }

        private class Refused : Exception
        {
            public readonly int Code;
            public Refused(int code) { Code = code; }
        }

        public Dictionary<string, string> Handle(string command, Dictionary<string, string> q)
        {
            var r = new Dictionary<string, string>();
            try
            {
                Answer(command, q, r);
                r["InternalErrNum"] = "0";
            }
            catch (Refused refused)
            {
                r.Clear();
                r["InternalErrNum"] = refused.Code.ToString();
            }
            catch (FormatException)
            {
                r.Clear();
                r["InternalErrNum"] = "2";
            }
            r["TranStatus"] = Status().ToString();
            return r;
        }

        // The document state in the tool's own codes: 1 idle, 2 all voided, 3 sale, 4 paid,
        // 6 meal card, 7 car park, 8 collection, 9 partly paid.
        private int Status()
        {
            if (doc == null)
                return 1;
            if (doc.AllVoided)
                return 2;
            if (doc.Paid > 0)
                return Remain() > 0 ? 9 : 4;
            switch (doc.Type)
            {
                case "04": return 6;
                case "07": return 7;
                case "05": case "06": case "08": return 8;
                default: return 3;
            }
        }

        private void Answer(string command, Dictionary<string, string> q, Dictionary<string, string> r)
        {
            DateTime now = DateTime.Now;
            switch (command)
            {
                case "GMP3Echo":
                case "GMP3Pair":
                    r["groupDF02.TermSerial"] = EcrSerial;
                    r["groupDF02.TraceNo"] = (++traceNo).ToString("D6");
                    r["groupDF02.TranDate"] = now.ToString("yyMMdd");
                    r["groupDF02.TranTime"] = now.ToString("HHmmss");
                    r["groupDF41.EcrVendorName"] = "STAND-IN";
                    r["groupDF41.EcrModel"] = "ECRDEVICE";
                    r["groupDF41.EcrSerial"] = EcrSerial;
                    r["groupDF41.ExtDevVendorName"] = Get(q, "groupDF41.ExtDevVendorName");
                    r["groupDF41.ExtDevModel"] = Get(q, "groupDF41.ExtDevModel");
                    r["groupDF6F.VersionInfo"] = AppVersion;
                    r["groupDF6F.status"] = "0";
                    r["groupDF6F.ErrRespCode"] = "0";
                    if (command == "GMP3Pair")
                    {
                        r["groupDF6F.ExtDevIndex"] = "01";
                        r["groupDF6F.keyInvalidationCnt"] = "0";
                        r["groupDF41.EcrRandomNumRsp"] = Guid.NewGuid().ToString("N").ToUpper();
                    }
                    break;
                case "Ping":
                    r["AppVersion"] = AppVersion;
                    r["TranDate"] = now.ToString("yyMMdd");
                    r["TranTime"] = now.ToString("HHmmss");
                    r["ZNum"] = zNum.ToString("D4");
                    r["ReceiptNum"] = receiptNum.ToString("D6");
                    r["EJNum"] = "0001";
                    r["Amount"] = (doc == null ? 0 : Total()).ToString("D12");
                    r["FiscalId"] = FiscalId;
                    r["CashierId"] = cashier;
                    r["EcrMode"] = ecrMode;
                    r["EcrLocation"] = int.Parse(ecrMode).ToString();
                    break;
                case "CashierLogin":
                    cashier = Get(q, "CashierId");
                    break;
                case "CashierLogout":
                    cashier = "";
                    break;
                case "ChangeEcrMode":
                    ecrMode = Number(q, "EcrMode").ToString("D2");
                    break;
                case "SetHeader":
                    header = Utf8(Get(q, "HeaderText")).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Substring(1)).ToArray();
                    break;
                case "OpenDocument":
                    Open(q, r, now);
                    break;
                case "DoTran":
                    RequireDocument();
                    AddLine(Get(q, "ProcessType"), q);
                    r["ProcessType"] = Get(q, "ProcessType");
                    ItemsReply(r);
                    break;
                case "BatchTran":
                    Batch(q, r);
                    break;
                case "NonTaxItem":
                    RequireDocument();
                    q["UnitPrice"] = Need(q, "Amount");
                    Need(q, "NonTaxId");
                    AddLine("AB", q);
                    break;
                case "DoPayment":
                    Pay(q, r);
                    break;
                case "GetReceiptTot":
                    RequireDocument();
                    r["ReceiptNum"] = doc.ReceiptNum.ToString("D6");
                    r["Amount"] = Total().ToString("D12");
                    r["RemainAmount"] = Remain().ToString("D12");
                    r["ReportSoftCopy"] = ReceiptText(doc, "");
                    break;
                case "CloseDocument":
                    Close(q, r);
                    break;
                case "MultiCmd_Tran":
                    Open(q, r, now);
                    Batch(q, r);
                    Pay(q, r);
                    if (Remain() == 0)
                        Close(q, r);
                    break;
                case "CarPark":
                    RequireDocument();
                    if (doc.Type != "07")
                        throw new Refused(5);
                    doc.Lines.Add(new Line { Text = "PARKING " + Need(q, "PlateNO"), Amount = Money(q, "Amount"), IsSale = true });
                    Pay(q, r);
                    Close(new Dictionary<string, string>(), r);
                    break;
                case "FreePrint":
                    string text = FreeText(Get(q, "FreeText"));
                    if (doc != null)
                        doc.Lines.Add(new Line { Text = text });
                    else
                        Console.WriteLine("PRINT " + text);
                    break;
                case "Drawer":
                    long amount = Money(q, "Amount");
                    if (Get(q, "DrawerStatus") == "02" && amount > drawer)
                        throw new Refused(2);
                    drawer += Get(q, "DrawerStatus") == "02" ? -amount : amount;
                    r["DrawerTotalAmount"] = drawer.ToString("D12");
                    break;
                case "GetDailyTotals":
                    r["DailyTotals"] = DailyTotals();
                    break;
                case "PrintReport":
                    r["ReportSoftCopy"] = Report(q);
                    break;
                case "ReceiptInq":
                    Receipt receipt = journal.FirstOrDefault(j => j.ZNum == Number(q, "ZNum") && j.ReceiptNum == Number(q, "ReceiptNum"));
                    if (receipt == null)
                        throw new Refused(7);
                    r["ReportSoftCopy"] = receipt.Text;
                    break;
                case "GetVatRates":
                    r["VatRates"] = VatRates;
                    break;
                case "GetExchange":
                    r["CurrTable"] = string.Concat(exchange.Select(e => e.Key + " " + e.Value[0] + " " + e.Value[1] + "\n"));
                    break;
                case "SetExchange":
                    exchange[Need(q, "CurrencyIndex")] = new[] { Need(q, "CurrencyName"), Need(q, "ExcRate") };
                    break;
                case "GetBankList":
                    r["SentBankData"] = BankList;
                    break;
                case "GetMealAppList":
                    r["MealAppList"] = MealAppList;
                    break;
                case "SetPLU":
                    plus[Number(q, "PLUNo")] = new[] { Need(q, "Barcode"), Utf8(Need(q, "ItemName")), Money(q, "Amount").ToString(), Need(q, "GroupNo"), Get(q, "StockControl"), Get(q, "StockPiece") };
                    break;
                case "GetPLUList":
                    r["DepartmentInfo"] = string.Concat(plus.Where(p => p.Key >= Number(q, "StartPLUNo") && p.Key <= Number(q, "EndPLUNo"))
                        .Select(p => p.Key.ToString("D6") + " " + p.Value[0] + " " + p.Value[1] + " " + Show(long.Parse(p.Value[2])) + " GROUP " + p.Value[3] + "\n"));
                    break;
                case "SetDepList":
                    departments[Number(q, "DepartmentId")] = new[] { Utf8(Need(q, "ItemName")), Get(q, "VatGroup"), Money(q, "Amount").ToString(), Money(q, "DepLimitAmount").ToString() };
                    break;
                case "GetDepList":
                    r["DepartmentInfo"] = string.Concat(departments.Select(d => d.Key.ToString("D2") + " " + d.Value[0] + " VAT " + d.Value[1] + " " + Show(long.Parse(d.Value[2])) + " LIMIT " + Show(long.Parse(d.Value[3])) + "\n"))
                        + string.Concat(groups.Select(g => "GROUP " + g.Key.ToString("D6") + " " + g.Value[1] + " DEP " + g.Value[0] + "\n"));
                    break;
                case "SetGroup":
                    groups[Number(q, "GroupNo")] = new[] { Get(q, "DepartmentId"), Utf8(Need(q, "GroupName")) };
                    break;
                case "PowerOFF":
                case "RestartApp":
                    Console.WriteLine(command + " requested");
                    break;
                default:
                    throw new Refused(1);
            }
        }

        private void RequireDocument()
        {
            if (doc == null)
                throw new Refused(4);
        }

        private void Open(Dictionary<string, string> q, Dictionary<string, string> r, DateTime now)
        {
            if (doc != null)
                throw new Refused(3);
            doc = new Document { Type = Need(q, "DocumentType"), ReceiptNum = ++receiptNum };
            if (Get(q, "Amount").Length > 0 && (doc.Type == "05" || doc.Type == "06" || doc.Type == "08"))
                doc.Due = Money(q, "Amount");
            r["DocumentType"] = doc.Type;
            r["TranDate"] = now.ToString("yyMMdd");
            r["TranTime"] = now.ToString("HHmmss");
            r["ZNum"] = zNum.ToString("D4");
            r["ReceiptNum"] = doc.ReceiptNum.ToString("D6");
            r["ReceiptUniqueNumber"] = FiscalId + zNum.ToString("D4") + doc.ReceiptNum.ToString("D6");
        }

        // The items of a batch: records closed by "\r", each a block of "Key:value" lines.
        private void Batch(Dictionary<string, string> q, Dictionary<string, string> r)
        {
            var names = new Dictionary<string, string> { { "ProType", "ProcessType" }, { "DepId", "DepartmentId" }, { "PLUId", "PLUID" }, { "NONTAXId", "NonTaxId" }, { "CollId", "CollectionId" } };
            string[] records = Get(q, "BatchItemsDetail").Split('\r').Where(s => s.Contains(':')).ToArray();
            if (records.Length == 0 || records.Length.ToString() != Get(q, "BatchItemsCount"))
                throw new Refused(2);
            foreach (string record in records)
            {
                var item = record.Split('\n').Where(l => l.Contains(':')).ToDictionary(l => { string key = l.Substring(0, l.IndexOf(':')); return names.ContainsKey(key) ? names[key] : key; }, l => l.Substring(l.IndexOf(':') + 1));
                if (doc == null && Get(item, "ProcessType") != "A1")
                    throw new Refused(4);
                if (doc == null)
                    Console.WriteLine("PRINT " + FreeText(Get(item, "FreeText")));
                else
                    AddLine(Get(item, "ProcessType"), item);
            }
            if (doc != null)
                ItemsReply(r);
        }

        private void AddLine(string type, Dictionary<string, string> q)
        {
            List<Line> sales = doc.Lines.Where(l => l.IsSale && !l.Voided).ToList();
            long subtotal = sales.Sum(l => l.Amount);
            switch (type)
            {
                case "A1":
                    doc.Lines.Add(new Line { Text = FreeText(Get(q, "FreeText")) });
                    return;
                case "A2":
                case "A3":
                case "AB":
                    string name = Utf8(Get(q, "ItemName"));
                    long price = Get(q, "UnitPrice").Length > 0 ? Money(q, "UnitPrice") : Get(q, "Amount").Length > 0 ? Money(q, "Amount") : 0;
                    string[] plu = type != "A3" ? null : plus.Where(p => (Get(q, "PLUID").Length > 0 && p.Key == Number(q, "PLUID")) || (Get(q, "Barcode").Length > 0 && p.Value[0] == Get(q, "Barcode"))).Select(p => p.Value).FirstOrDefault();
                    if (type == "AB")
                        name = name.Length > 0 ? name : "NON TAX " + Need(q, "NonTaxId");
                    else if (plu != null)
                    {
                        name = name.Length > 0 ? name : plu[1];
                        price = price > 0 ? price : long.Parse(plu[2]);
                    }
                    else if (type == "A3" && Get(q, "DepartmentId").Length == 0)
                        throw new Refused(7);
                    else
                    {
                        string[] department;
                        if (!departments.TryGetValue(Number(q, "DepartmentId"), out department))
                            throw new Refused(7);
                        name = name.Length > 0 ? name : department[0];
                        price = price > 0 ? price : long.Parse(department[2]);
                    }
                    long quantity = Get(q, "Quantity").Length > 0 ? Money(q, "Quantity") : 1000;
                    if (price <= 0 || quantity <= 0)
                        throw new Refused(2);
                    doc.Lines.Add(new Line { Text = name + " " + quantity / 1000m + " x " + Show(price), Amount = (price * quantity + 500) / 1000, IsSale = true });
                    return;
                case "A4":
                    doc.Lines.Add(new Line { Text = "DISCOUNT", Amount = -Money(q, "Amount"), IsSale = true });
                    return;
                case "A5":
                case "A6":
                    long rate = Money(q, "Rate");
                    doc.Lines.Add(new Line { Text = (type == "A5" ? "DISCOUNT %" : "INCREMENT %") + rate / 100m, Amount = (type == "A5" ? -1 : 1) * subtotal * rate / 10000, IsSale = true });
                    return;
                case "A7":
                    doc.Lines.Add(new Line { Text = "SUBTOTAL " + Show(subtotal) });
                    return;
                case "A8":
                case "A9":
                    Line line = type == "A8" ? sales.LastOrDefault() : Number(q, "TranId") <= sales.Count && Number(q, "TranId") > 0 ? sales[Number(q, "TranId") - 1] : null;
                    if (line == null)
                        throw new Refused(7);
                    line.Voided = true;
                    return;
                case "AA":
                    doc.Lines.ForEach(l => l.Voided = true);
                    doc.AllVoided = true;
                    return;
                default:
                    throw new Refused(2);
            }
        }

        private void ItemsReply(Dictionary<string, string> r)
        {
            r["ZNum"] = zNum.ToString("D4");
            r["ReceiptNum"] = doc.ReceiptNum.ToString("D6");
            r["SubTotalAmonut"] = Total().ToString("D12");
            r["SoldItems"] = SoldItems(doc);
        }

        private void Pay(Dictionary<string, string> q, Dictionary<string, string> r)
        {
            RequireDocument();
            if (doc.AllVoided || (doc.Type == "07" && doc.Lines.Count == 0))
                throw new Refused(5);
            long amount = Money(q, "Amount");
            if (Get(q, "CurrencyFlag") == "01" && Get(q, "ExcRate").Length > 0)
                amount = amount * Money(q, "ExcRate") / 10000;
            string type = Need(q, "PaymentType");
            string[] names = { "CASH", "CREDIT CARD", "GIFT", "TRANSFER", "SOCIAL", "CHEQUE", "OPEN ACCOUNT" };
            int n = Number(q, "PaymentType");
            string name = n >= 1 && n <= 7 ? names[n - 1] : MealAppList.Split('\n').ElementAtOrDefault(n - 7) ?? "PAYMENT " + type;
            doc.Paid += amount;
            doc.Payments.Add(name + " " + Show(amount));
            if (n == 1)
                dayCash += amount;
            else
                dayOther += amount;
            r["ZNum"] = zNum.ToString("D4");
            r["ReceiptNum"] = doc.ReceiptNum.ToString("D6");
            r["Amount"] = amount.ToString("D12");
            r["AcquirerId"] = n == 2 ? "0001" : "";
            r["RemainAmount"] = Remain().ToString("D12");
        }

        private void Close(Dictionary<string, string> q, Dictionary<string, string> r)
        {
            RequireDocument();
            r["RemainAmount"] = Remain().ToString("D12");
            if (Remain() > 0 && !doc.AllVoided)
                return;
            string footer = Get(q, "FreeText").Length > 0 ? FreeText(q["FreeText"]) : "";
            journal.Add(new Receipt { ZNum = zNum, ReceiptNum = doc.ReceiptNum, Date = doc.Opened.ToString("yyMMdd"), Text = ReceiptText(doc, footer) });
            if (doc.AllVoided)
                dayCancelled++;
            else
            {
                dayReceipts++;
                dayTotal += Total();
            }
            r["SoldItems"] = SoldItems(doc);
            doc = null;
        }

        private long Total()
        {
            return doc.Due >= 0 ? doc.Due : doc.Lines.Where(l => l.IsSale && !l.Voided).Sum(l => l.Amount);
        }

        private long Remain()
        {
            return Math.Max(0, Total() - doc.Paid);
        }

        private static string SoldItems(Document d)
        {
            return string.Concat(d.Lines.Where(l => l.IsSale && !l.Voided).Select((l, i) => (i + 1).ToString("D2") + " " + l.Text + " = " + Show(l.Amount) + "\n"));
        }

        private string ReceiptText(Document d, string footer)
        {
            var text = new StringBuilder();
            foreach (string line in header)
                text.Append(line).Append('\n');
            text.Append("Z NO " + zNum.ToString("D4") + "  RECEIPT NO " + d.ReceiptNum.ToString("D6") + "  " + d.Opened.ToString("dd.MM.yyyy HH:mm") + "\n");
            foreach (Line line in d.Lines)
                text.Append(line.Voided ? "VOID " : "").Append(line.Text).Append(line.IsSale ? " = " + Show(line.Amount) : "").Append('\n');
            text.Append("TOTAL " + Show(d.Due >= 0 ? d.Due : d.Lines.Where(l => l.IsSale && !l.Voided).Sum(l => l.Amount)) + "\n");
            foreach (string payment in d.Payments)
                text.Append(payment).Append('\n');
            if (d.AllVoided)
                text.Append("CANCELLED\n");
            return text.Append(footer.Length > 0 ? footer + "\n" : "").ToString();
        }

        private string DailyTotals()
        {
            return "Z NO " + zNum.ToString("D4") + "\nRECEIPTS " + dayReceipts + "\nCANCELLED " + dayCancelled + "\nTOTAL " + Show(dayTotal)
                + "\nCASH " + Show(dayCash) + "\nOTHER " + Show(dayOther) + "\nDRAWER " + Show(drawer) + "\n";
        }

        // The report code's first digit names the family: 1 X, 2 Z, 3 journal, 4 fiscal memory.
        private string Report(Dictionary<string, string> q)
        {
            if (doc != null)
                throw new Refused(3);
            string type = Need(q, "ReportType");
            var text = new StringBuilder("REPORT " + type + string.Concat(q.Where(f => f.Key != "ReportType").Select(f => " " + f.Key + "=" + f.Value)) + "\n");
            if (type == "100010" || type == "100020" || type == "200010")
                text.Append(string.Concat(plus.Where(p => q.ContainsKey("StartPLUNo") && p.Key >= Number(q, "StartPLUNo") && p.Key <= Number(q, "EndPLUNo")).Select(p => p.Key.ToString("D6") + " " + p.Value[1] + " " + Show(long.Parse(p.Value[2])) + "\n")));
            else if (type == "200020")
            {
                string copy;
                if (!zReports.TryGetValue(Number(q, "ZNum"), out copy))
                    throw new Refused(7);
                text.Append(copy);
            }
            else if (type[0] == '1' || type[0] == '2')
            {
                string totals = DailyTotals();
                text.Append(totals);
                if (type[0] == '2')
                {
                    zReports[zNum] = totals;
                    zNum++;
                    receiptNum = 0;
                    dayTotal = dayCash = dayOther = 0;
                    dayReceipts = dayCancelled = 0;
                }
            }
            else if (type[0] == '3')
                foreach (Receipt receipt in journal.Where(j => InRange(q, "ZNum", "StartZNo", "EndZNo", j.ZNum) && InRange(q, "ReceiptNum", "StartRNo", "EndRNo", j.ReceiptNum)
                    && (!q.ContainsKey("StartDate") || (string.Compare(j.Date, q["StartDate"]) >= 0 && string.Compare(j.Date, Get(q, "EndDate").Length > 0 ? q["EndDate"] : q["StartDate"]) <= 0))))
                    text.Append(receipt.Text).Append("----\n");
            else if (type[0] == '4')
                foreach (var z in zReports.Where(z => InRange(q, "ZNum", "StartZNo", "EndZNo", z.Key)))
                    text.Append(z.Value).Append("----\n");
            return text.ToString();
        }

        // A single number or a start-end range narrows the list; none given keeps everything.
        private static bool InRange(Dictionary<string, string> q, string single, string start, string end, int value)
        {
            if (q.ContainsKey(single))
                return value == Number(q, single);
            if (!q.ContainsKey(start))
                return true;
            return value >= Number(q, start) && value <= (q.ContainsKey(end) ? Number(q, end) : Number(q, start));
        }

        private static string Get(Dictionary<string, string> q, string name)
        {
            string value;
            return q.TryGetValue(name, out value) ? value : "";
        }

        private static string Need(Dictionary<string, string> q, string name)
        {
            string value = Get(q, name);
            if (value.Length == 0)
                throw new Refused(2);
            return value;
        }

        private static long Money(Dictionary<string, string> q, string name)
        {
            long value;
            if (!long.TryParse(Need(q, name), out value) || value < 0)
                throw new Refused(2);
            return value;
        }

        private static int Number(Dictionary<string, string> q, string name)
        {
            return (int)Money(q, name);
        }

        private static string Show(long amount)
        {
            return (amount / 100m).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        // Text fields travel as the hex of their UTF-8 bytes.
        private static string Utf8(string hex)
        {
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return Encoding.UTF8.GetString(bytes);
        }

        // Format (2), layout (2), length (2 hex), then the message as UTF-8 hex.
        private static string FreeText(string freeText)
        {
            if (freeText.Length < 6)
                throw new Refused(2);
            return Utf8(freeText.Substring(6));
        }
    }
}
