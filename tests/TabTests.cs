/*
 * Runs each command of the program's tabs and menus on the running program, built anew for each
 * test by AppTest with the settings file removed. The constructor connects through the connection
 * tab, so every test starts on a live link. Controls are set and handlers pressed on the form's
 * thread as a user does, then the test checks the request lines the device program received
 * (device.Last), the text written to rtbDisplay (app.Log) and the document state of the form's
 * paygo field. Refused presses are wrapped in Dialogs to catch the message box, and are followed
 * by a check that no request was sent.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EcrTests
{
    /// <summary>
    /// The commands behind the hidden tabs, each through its own handler on the running program,
    /// with the controls set as a user sets them, against the device stand-in.
    /// </summary>
    public class TabTests : AppTest
    {
        public TabTests()
        {
            // Fills the IP and port boxes and presses Connect, as a user does on the connection
            // tab.
            app.Set("IpTxtBox", "127.0.0.1");
            app.Set("txtServerPort", device.Port);
            app.Press("BtnConnect_Click");
        }

        private void Select(string combo, int index)
        {
            // Setting SelectedIndex fires the combo's selection handlers as a user's pick does,
            // whereas Set only writes the text.
            app.Run(() => app.Get<ComboBox>(combo).SelectedIndex = index);
        }

        private void OpenReceipt()
        {
            // Index 0 of the document types opens a receipt; the state check makes every test that
            // relies on an open receipt fail here if the open did not go through.
            Select("cmbRcptBegin_DocType", 0);
            app.Press("BtnOpenDocument_Click");
            Assert.Equal(3, DocumentStatus);
        }

        [Fact]
        public void EchoPairingAndPing()
        {
            app.Press("BtnEcho_Click");
            Assert.Contains("TERMSERIAL          : ECRSN0000001", app.Log);
            // The echo carries the program's own vendor fields, which the device program logs in
            // the request.
            Assert.Contains("ExtDevVendorName=NewLand", device.Last("GMP3Echo"));
            Assert.Contains("ERRRESPCODE EXPL.   : Success", app.Log);
            // No "timed out" text in the log means each reply came in within the wait.
            Assert.DoesNotContain("timed out", app.Log);

            app.Press("BtnPair_Click");
            Assert.Contains("COMMAND             : Pairing", app.Log);
            Assert.Contains("EXTDEVINDEX         : 01", app.Log);

            app.Press("ButtonPing_Click");
            Assert.Contains("FISCALID            : ST00000001", app.Log);
            Assert.Contains("ECRLOCATION         : Sale", app.Log);
        }

        [Fact]
        public void CashierAndHeader()
        {
            // The cashier index is typed as text, and the password is sent unchanged as
            // CashierPwd; the ping after login then reports cashier 02.
            app.Set("cmbCashierLogin_CashierIdx", "02");
            app.Set("txtCashierPwd", "4321");
            app.Press("ButtonCashierLogin_Click");
            Assert.Contains("CashierPwd=4321", device.Last("CashierLogin"));
            app.Press("ButtonPing_Click");
            Assert.Contains("CASHIERID           : 02", app.Log);
            app.Press("ButtonCashierLogout_Click");
            Assert.Contains("COMMAND             : Cashier Logout", app.Log);

            app.Set("txtHeaderLine0", new string('X', 175));
            using (var dialogs = new Dialogs())
            {
                app.Press("BtnSetHeader_Click");
                Assert.Contains("The total length of the header text exceeds the limit.", dialogs.Texts);
            }
            Assert.Empty(device.Requests.Where(l => l.StartsWith("REQ msgREQ_SetHeader")));

            app.Set("txtHeaderLine0", "MY SHOP");
            app.Run(() => app.Get<CheckBox>("cbLine1").Checked = true);
            app.Press("BtnSetHeader_Click");
            // "\n0MY SHOP\n1 " as UTF-8 hex
            Assert.Contains("HeaderText=0A304D592053484F500A3120", device.Last("SetHeader"));
            // The header set above is printed on the receipt that is opened next, so it appears in
            // the document total output.
            OpenReceipt();
            app.Press("ButtonGetDocumentTotal_Click");
            Assert.Contains("MY SHOP", app.Log);
        }

        [Fact]
        public void ReceiptOpenedSoldPaidAndClosedByItsTabs()
        {
            OpenReceipt();
            Assert.Contains("RECEIPTNUM          : 000001", app.Log);

            // Sale type at index 1 and department at index 2; the 2000 quantity and the 750 price
            // give 7.50 × 2.000 = 15.00, the 1500 subtotal checked below.
            Select("cmbDoTranTranType", 1);
            Select("cmbDoTranDepId", 2);
            app.Set("txtDoTranQuantity", "2000");
            app.Set("txtUnitPrice", "750");
            app.Set("txtDoTranItemName", "Şeker");
            app.Press("BtnDoTransaction_Click");
            Assert.Contains("SUBTOTALAMONUT      : 000000001500", app.Log);
            Assert.Contains("Şeker", app.Log);

            app.Press("ButtonGetDocumentTotal_Click");
            Assert.Contains("REMAINAMOUNT        : 000000001500", app.Log);

            // Paying 1000 of 1500 leaves 500; the state goes to 9 while an amount remains, and to
            // 4 once the rest is paid.
            app.Set("txtDoPaymentAmount", "1000");
            app.Press("BtnDoPayment_Click");
            Assert.Equal(9, DocumentStatus);
            Assert.Contains("REMAINAMOUNT        : 000000000500", app.Log);

            using (var dialogs = new Dialogs())
            {
                // Closing with 500 still due is refused with a message box.
                app.Press("ButtonCloseDocument_Click");
                Assert.Contains("There is still remain amount, you have to pay the total amount before sending close document!", dialogs.Texts);
            }

            // Payment type index 1 is shown as Credit Card; it pays the remaining 500, so the
            // state reaches 4 and the close below can go through.
            Select("cmbDoPaymentPaymentType", 1);
            app.Set("txtDoPaymentAmount", "500");
            app.Press("BtnDoPayment_Click");
            Assert.Contains("PAYMENTNAME         : Credit Card", app.Log);
            Assert.Equal(4, DocumentStatus);

            app.Set("txtCloseDocumentData", "Güle güle");
            app.Press("ButtonCloseDocument_Click");
            Assert.Equal(1, DocumentStatus);

            // Z 1, receipt 1 is the receipt just closed; its copy shows the closing text and the
            // card payment of 5.00.
            app.Set("txtReceiptInqZ", "1");
            app.Set("txtReceiptInqR", "1");
            app.Press("BtnReceiptInq_Click");
            Assert.Contains("Güle güle", app.Log);
            Assert.Contains("CREDIT CARD 5.00", app.Log);
        }

        [Fact]
        public void EachProcessTypeSendsItsOwnFields()
        {
            // PLU 12 is defined at 12.50 before the receipt opens, so the A3 row can sell it by
            // number.
            app.Set("txtPluNo", "12");
            app.Set("txtSetPLUBarcode", "8690000000012");
            app.Set("txtSetPluItemName", "Süt");
            app.Set("txtSetPLUAmount", "1250");
            app.Set("txtSetPLUGroupNo", "1");
            app.Press("BtnSetPLU_Click");
            OpenReceipt();

            // Type, the box it fills, the value, what the device must receive, and a field left
            // from an earlier type that it must not receive.
            var types = new[]
            {
                new[] { "A1", "txtDoTrnRcptEndMsg", "Hello", "FreeText=01010548656C6C6F", "UnitPrice=" },
                new[] { "A2", "txtUnitPrice", "400", "UnitPrice=000000000400", "FreeText=" },
                new[] { "A3", "txtDoTranPLUId", "12", "PLUID=0012", "Rate=" },
                new[] { "A4", "txtDoTranAmount", "100", "Amount=100", "PLUID=" },
                new[] { "A5", "txtDoTranRate", "1000", "Rate=001000", "Amount=" },
                new[] { "A6", "txtDoTranRate", "500", "Rate=000500", "Amount=" },
                new[] { "A7", null, null, "ProcessType=A7", "Rate=" },
                new[] { "A8", null, null, "ProcessType=A8", "Rate=" },
                new[] { "A9", "txtDoTranTranId", "1", "TranId=01", "Rate=" },
                new[] { "AB", "txtDoTranNonTaxId", "3", "NonTaxId=0003", "TranId=" },
            };
            int[] comboIndex = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 10 };
            for (int i = 0; i < types.Length; i++)
            {
                Select("cmbDoTranTranType", comboIndex[i]);
                if (types[i][1] != null)
                    app.Set(types[i][1], types[i][2]);
                // A3 clears the price box so the PLU's own price is used, and AB needs a price of
                // 300; both boxes keep what an earlier row left in them.
                if (types[i][0] == "A3" || types[i][0] == "AB")
                    app.Set("txtUnitPrice", types[i][0] == "AB" ? "300" : "");
                app.Press("BtnDoTransaction_Click");
                string sent = device.Last("DoTran");
                Assert.Contains("ProcessType=" + types[i][0], sent);
                Assert.Contains(types[i][3], sent);
                // Boxes filled for earlier rows stay filled, so this checks that each type sends
                // only its own fields.
                Assert.DoesNotContain(types[i][4], sent);
                Assert.Contains("INTERNALERRNUM      : 2400", app.Log);
            }
            // 4.00 and the PLU's 12.50, less 1.00 and 10%, plus 5%; A8 took back the increment
            // and A9 the first line; the non-tax 3.00 came last.
            Assert.Contains("Süt 1 x 12.50", app.Log);
            // In figures: 400 + 1250 = 1650, less 100 is 1550, less 10% is 1395, after the
            // increment is taken back still 1395, less the 400 line is 995, plus 300 is 1295.
            Assert.Contains("SUBTOTALAMONUT      : 000000001295", app.Log);

            // The type at index 9 takes the receipt to state 2, from which the close returns it to
            // 1.
            Select("cmbDoTranTranType", 9);
            app.Press("BtnDoTransaction_Click");
            Assert.Equal(2, DocumentStatus);
            app.Press("ButtonCloseDocument_Click");
            Assert.Equal(1, DocumentStatus);
        }

        /// <summary>
        /// Adds a sale line to the batch list without sending it; only BtnDoBatchTran sends the
        /// list.
        /// </summary>
        private void AddBatchItem(string name, string price)
        {
            Select("cmbDoTranTranType", 1);
            app.Set("txtDoTranItemName", name);
            app.Set("txtUnitPrice", price);
            app.Press("BtnAddBatch_Click");
        }

        [Fact]
        public void BatchListIsAddedClearedAndSent()
        {
            OpenReceipt();
            app.Press("BtnDoBatchTran_Click");
            // Sending an empty list gives the E302 text in the log.
            Assert.Contains("E302 - The batch list is empty", app.Log);

            // Elma is cleared before the other two are added, so the request counts 2 items,
            // neither of them Elma, with prices padded to 12 digits.
            AddBatchItem("Elma", "100");
            app.Press("BtnClearBatch_Click");
            AddBatchItem("Armut", "250");
            AddBatchItem("Kiraz", "300");
            app.Press("BtnDoBatchTran_Click");
            Assert.Contains("BatchItemsCount=2", device.Last("BatchTran"));
            Assert.Contains("UnitPrice:000000000250", device.Last("BatchTran"));
            Assert.DoesNotContain("Elma", app.Log);
            Assert.Contains("02 Kiraz 1 x 3.00 = 3.00", app.Log);

            // Type index 0 adds a free-text line to the batch, sent as a FreeText entry holding
            // the text's UTF-8 bytes in hex, two bytes for Ç.
            Select("cmbDoTranTranType", 0);
            app.Set("txtDoTrnRcptEndMsg", "Çay");
            app.Press("BtnAddBatch_Click");
            app.Press("BtnDoBatchTran_Click");
            Assert.Contains("FreeText:010104C3876179", device.Last("BatchTran"));
        }

        [Fact]
        public void ReceiptPrintedInOneCommand()
        {
            // No receipt is opened first: one MultiCmd_Tran request carries the open, the batch, a
            // cash payment of the full 450 and the close, so the state is back to 1.
            AddBatchItem("Portakal", "450");
            app.Set("txtDoPaymentAmount", "450");
            app.Set("txtCloseDocumentData", "Teşekkürler");
            app.Press("ButtonPrintReceipt_Click");
            string sent = device.Last("MultiCmd_Tran");
            Assert.Contains("DocumentType=00", sent);
            Assert.Contains("BatchItemsCount=1", sent);
            Assert.Contains("PaymentType=01", sent);
            // The closing message's length counts its 13 UTF-8 bytes.
            Assert.Contains("0d5465C59F656B6BC3BC726C6572", sent);
            Assert.Contains("COMMAND             : Print Receipt", app.Log);
            Assert.Contains("RECEIPTUNIQUENUMBER : ST000000010001000001", app.Log);
            Assert.Contains("AMOUNT              : 000000000450", app.Log);
            Assert.Contains("REMAINAMOUNT        : 000000000000", app.Log);
            Assert.Equal(1, DocumentStatus);
        }

        [Fact]
        public void CarParkDocument()
        {
            // Document type index 7 opens state 7 and sends the plate with the open request.
            Select("cmbRcptBegin_DocType", 7);
            app.Set("txtRcptBegin_Plate", "34ABC123");
            app.Press("BtnOpenDocument_Click");
            Assert.Equal(7, DocumentStatus);
            Assert.Contains("Plate=34ABC123", device.Last("OpenDocument"));

            app.Set("txtCarPark_Amount", "2500");
            Select("cmbCarPark_PaymentType", 1);
            app.Set("txtCarPark_PlateNO", "34ABC123");
            // Payment type index 1 goes as PaymentType=02; the car-park command also closes the
            // document, so the state returns to 1.
            app.Press("BtnCarPark_Click");
            Assert.Contains("PaymentType=02", device.Last("CarPark"));
            Assert.Contains("AMOUNT              : 000000002500", app.Log);
            Assert.Equal(1, DocumentStatus);
        }

        [Fact]
        public void DrawerInAndOut()
        {
            // Putting 1000 in goes as DrawerStatus=01 and taking 400 out as 02, leaving the 600
            // total in the reply.
            app.Set("txtDrawerAmount", "1000");
            app.Press("BtnDrawerSave_Click");
            Assert.Contains("DrawerStatus=01", device.Last("Drawer"));
            app.Set("txtDrawerAmount", "400");
            app.Press("BtnDrawerTake_Click");
            Assert.Contains("DrawerStatus=02", device.Last("Drawer"));
            Assert.Contains("DRAWERTOTALAMOUNT   : 000000000600", app.Log);
        }

        [Fact]
        public void FreePrintAndFreePrintBatch()
        {
            app.Set("txtFreePrintMsg", "Merhaba");
            app.Press("BtnFreePrint_Click");
            Assert.Contains("FreeText=0101074D657268616261", device.Last("FreePrint"));
            Assert.Contains("COMMAND             : Free Print", app.Log);

            // The line added from the earlier Merhaba text is cleared, so the batch holds only the
            // two lines added next, both sent as A1 free-text entries.
            app.Press("BtnFreePrintAddBatch_Click");
            app.Press("BtnFreePrintClearBatch_Click");
            app.Set("txtFreePrintMsg", "Satir 1");
            app.Press("BtnFreePrintAddBatch_Click");
            app.Set("txtFreePrintMsg", "Satir 2");
            app.Press("BtnFreePrintAddBatch_Click");
            app.Press("BtnFreePrintDoBatchTran_Click");
            string sent = device.Last("BatchTran");
            Assert.Contains("BatchItemsCount=2", sent);
            Assert.Contains("ProType:A1", sent);
            Assert.Contains("INTERNALERRNUM      : 2500", app.Log);
        }

        [Fact]
        public void NonTaxItemOnAnOpenReceipt()
        {
            // The non-tax item on an open receipt sends its id padded to 0007; the document total
            // then shows its 5000.
            OpenReceipt();
            app.Set("txtNonTaxItem_Amount", "5000");
            app.Set("TxtNonTaxId", "7");
            app.Set("TxtNonTaxItemName", "Bağış");
            app.Press("ButtonNonTaxItem_Click");
            Assert.Contains("NonTaxId=0007", device.Last("NonTaxItem"));
            Assert.Contains("Tckn=01", device.Last("NonTaxItem"));
            app.Press("ButtonGetDocumentTotal_Click");
            Assert.Contains("AMOUNT              : 000000005000", app.Log);
        }

        [Fact]
        public void RegisterInformationAndSettings()
        {
            app.Press("BtnDailyTotals_Click");
            Assert.Contains("Z NO 0001", app.Log);
            app.Press("BtnGetVatRates_Click");
            Assert.Contains("VAT 5 RATE....: 18", app.Log);
            app.Press("ButtonGetBankList_Click");
            Assert.Contains("BANK TWO", app.Log);
            app.Press("ButtonGetMealAppList_Click");
            // Reading the meal app list adds its entries to the payment type combo, after the
            // fixed types.
            Assert.Contains("08 - MEAL CARD ONE", app.Get<ComboBox>("cmbDoPaymentPaymentType").Items.Cast<object>().Select(i => i.ToString()));

            // Mode index 1 goes as EcrMode=03, and the next ping reports the Admin location.
            Select("cmbEcrMode", 1);
            app.Press("ButtonChangeECRMode_Click");
            Assert.Contains("EcrMode=03", device.Last("ChangeEcrMode"));
            app.Press("ButtonPing_Click");
            Assert.Contains("ECRLOCATION         : Admin", app.Log);

            using (var dialogs = new Dialogs())
            {
                app.Press("BtnReceiptInq_Click");
                Assert.Contains("The request field cannot be empty!", dialogs.Texts);
            }
            Assert.Empty(device.Requests.Where(l => l.StartsWith("REQ msgREQ_ReceiptInq")));

            app.Press("BtnPowerOFF_Click");
            Assert.Contains("COMMAND             : Power Off", app.Log);
            app.Press("BtnRestartEcrApp_Click");
            Assert.Contains("COMMAND             : Restart App", app.Log);

            // A register with no meal apps: the seven fixed payment types stay.
            using (var odd = new FixedReplyDevice("msgRSP_GetMealAppList\tInternalErrNum=30\tTranStatus=31"))
            {
                // Reconnects to the fixed-reply listener through the same tab; every later command
                // gets the same meal-list reply.
                app.Set("txtServerPort", odd.Port);
                app.Press("BtnConnect_Click");
                app.Press("ButtonGetMealAppList_Click");
                // The list is rebuilt from the reply, so the entry 08 added earlier is gone and
                // the last item is 07.
                Assert.Equal("07 - Open Account", app.Get<ComboBox>("cmbDoPaymentPaymentType").Items.Cast<object>().Last().ToString());
            }
        }

        [Fact]
        public void ExchangeRateIsSetAndRead()
        {
            // Currency index 0 shows as 01 in the reading, and the 345000 rate is padded to 10
            // digits.
            Select("cmbSetExchangeCurrencyIndex", 0);
            app.Set("txtSetExchangeCurrencyName", "USD");
            app.Set("txtSetExchangeExcRate", "345000");
            app.Press("BtnSetExchange_Click");
            Assert.Contains("ExcRate=0000345000", device.Last("SetExchange"));
            app.Press("BtnGetExchange_Click");
            Assert.Contains("01 USD 0000345000", app.Log);
        }

        [Fact]
        public void PluDepartmentAndGroupAreSetAndListed()
        {
            app.Set("txtPluNo", "7");
            app.Set("txtSetPLUBarcode", "869000000007");
            app.Set("txtSetPluItemName", "Peynir");
            app.Set("txtSetPLUAmount", "9900");
            app.Set("txtSetPLUGroupNo", "3");
            using (var dialogs = new Dialogs())
            {
                // A 12-digit barcode is refused with a message box and no SetPLU request; the
                // 13-digit one after it is accepted.
                app.Press("BtnSetPLU_Click");
                Assert.Contains("Barcode length does not equal 13. Please input again.", dialogs.Texts);
            }
            Assert.Empty(device.Requests.Where(l => l.StartsWith("REQ msgREQ_SetPLU")));
            app.Set("txtSetPLUBarcode", "8690000000007");
            app.Press("BtnSetPLU_Click");
            app.Set("txtGetPLUListPLU1", "1");
            app.Set("txtGetPLUListPLU2", "10");
            app.Press("BtnGetPLUList_Click");
            // In the listing 9900 shows as 99.00, and group 3 is padded to 6 digits.
            Assert.Contains("000007 8690000000007 Peynir 99.00 GROUP 000003", app.Log);

            // Department index 4 is department 05; the unit amount 1500 lists as 15.00, the limit
            // 100000 as 1000.00, and group 3 is tied to department 5.
            Select("cmbSetDepId", 4);
            app.Set("txtSetDepName", "Şarküteri");
            app.Set("txtSetDepUnitAmt", "1500");
            app.Set("txtSetDepLimitAmt", "100000");
            app.Press("BtnSetDepartment_Click");
            Select("cmbSetGroupDepId", 4);
            app.Set("txtSetGroupNo", "3");
            app.Set("txtSetGroupName", "Peynirler");
            app.Press("BtnSetGroup_Click");
            Assert.Contains("GroupNo=000003", device.Last("SetGroup"));
            app.Press("BtnGetDepList_Click");
            Assert.Contains("05 Şarküteri VAT 1 15.00 LIMIT 1000.00", app.Log);
            Assert.Contains("GROUP 000003 Peynirler DEP 5", app.Log);
        }

        /// <summary>
        /// A report menu item: the tab page it opens (if any), the boxes set there, the button
        /// pressed, and what the device must receive.
        /// </summary>
        private void Report(string menu, string page, string[] boxes, string button, string type, string sentField)
        {
            // Menu items without a page send the report as soon as they are pressed. For the
            // others the reports tab must then hold exactly that one page; its boxes are filled
            // from name, value pairs and its button is pressed.
            app.Press(menu);
            if (page != null)
            {
                Assert.Equal(new[] { page }, app.Get<TabControl>("TabReports").TabPages.Cast<TabPage>().Select(p => p.Name));
                // The boxes array is read in pairs, so it needs an even length; a date page passes
                // an empty array and sends its own dates.
                for (int i = 0; i < boxes.Length; i += 2)
                    app.Set(boxes[i], boxes[i + 1]);
                app.Press(button);
            }
            string sent = device.Last("PrintReport");
            Assert.Contains("ReportType=" + type, sent);
            Assert.Contains(sentField, sent);
            // The device's reply echoes the report type, and the program logs it.
            Assert.Contains("REPORT " + type, app.Log);
        }

        [Fact]
        public void XAndZReportsOfTheMenu()
        {
            Report("TsXDaily_Click", null, null, null, "100000", "ReportType");
            Report("TsXPLUSale_Click", "tpXPLUSale", new[] { "txtXPLUSaleP1", "1", "txtXPLUSaleP2", "20" }, "BtnXPLUSale_Click", "100010", "EndPLUNo=000020");
            Report("TsZPLU_Click", "tpZPLUSale", new[] { "txtZPLUSaleP1", "2", "txtZPLUSaleP2", "9" }, "BtnZPLUSale_Click", "200010", "StartPLUNo=000002");
            Report("TsZDaily_Click", null, null, null, "200000", "ReportType");
            Report("TsZReportCopy_Click", "tpReportCopy", new[] { "txtZReportCopy_ZNo", "1" }, "BtnZReport_Copy_Click", "200020", "ZNum=1");
            Report("TsAuditMyReport_Click", null, null, null, "500001", "ReportType");

            // A PLU number of 100001 is refused with a message box, so six PrintReport requests
            // remain, one for each Report call above.
            app.Press("TsXPLUSale_Click");
            app.Set("txtXPLUSaleP2", "100001");
            using (var dialogs = new Dialogs())
            {
                app.Press("BtnXPLUSale_Click");
                Assert.Contains("PLU No can be greater than 100,000!", dialogs.Texts);
            }
            Assert.Equal(6, device.Requests.Count(l => l.StartsWith("REQ msgREQ_PrintReport")));
        }

        [Fact]
        public void JournalReportsOfTheMenu()
        {
            // The date pages are left as they are, and the dates they send are checked against
            // today in yyMMdd form.
            string today = DateTime.Now.ToString("yyMMdd");
            Report("TsEJDetail_Click", null, null, null, "310000", "ReportType");
            Report("TsEJZDetail_Click", null, null, null, "320000", "ReportType");
            Report("TsEJDetail_DT_Click", "tpRDetailDT", new string[0], "BtnRDetailDT_Click", "330001", "StartDate=" + today);
            // Receipt numbers are padded to 6 digits and Z numbers to 4, as in EndRNo=000005 and
            // StartZNo=0001.
            Report("TsEJDetail_ZR_Click", "tpRDetailZR", new[] { "txtReceiptDetailZR_StartZ", "1", "txtReceiptDetailZR_StartR", "1", "txtReceiptDetailZR_FinishZ", "1", "txtReceiptDetailZR_FinishR", "5" }, "BtnRDetailZR_Click", "330002", "EndRNo=000005");
            Report("TsEJRCopy_Single_DT_Click", "tpSingleDT", new string[0], "BtnSingleDT_Click", "341001", "StartDate=" + today);
            Report("TsEJRCopy_Single_DTR_Click", "tpSingleDTR", new[] { "txtSingleDTR_RCpyStartR", "3" }, "BtnSingleDTR_Click", "341003", "StartRNo=000003");
            Report("TsEJRCopy_Single_ZR_Click", "tpSingleZR", new[] { "txtSingleZR_RCpyStartZ", "1", "txtSingleZR_RCpyStartR", "2" }, "BtnSingleZR_Click", "341002", "StartZNo=0001");
            Report("TsEJRCopy_Periodic_DT_Click", "tpPeriodicDT", new string[0], "BtnPeriodicDT_Click", "342001", "EndDate=" + today);
            Report("TsEJRCopy_Periodic_ZR_Click", "tpPeriodicZR", new[] { "txtPeriodicZR_RCpyStartZ", "1", "txtPeriodicZR_RCpyStartR", "1", "txtPeriodicZR_RCpyFinishZ", "2", "txtPeriodicZR_RCpyFinishR", "9" }, "BtnPeriodicZR_Click", "342002", "EndZNo=0002");
            Report("TsEJRCopy_Periodic_ZT_Click", "tpPeriodicZT", new[] { "txtPeriodicZT_RCpyStartZ", "1", "txtPeriodicZT_RCpyFinishZ", "3" }, "BtnPeriodicZT_Click", "342004", "EndZNo=0003");
        }

        [Fact]
        public void FinancialMemoryReportsOfTheMenu()
        {
            Report("TsFMReport_ZDetail_DD_Click", "tpFMReport_ZDetail_DD", new string[0], "BtnFMReport_ZDetail_DD_Click", "400101", "StartDate");
            Report("TsFMReport_ZDetail_ZZ_Click", "tpFMReport_ZDetail_ZZ", new[] { "txtFMReport_ZDetail_Z1", "1", "txtFMReport_ZDetail_Z2", "4" }, "BtnFMReport_ZDetail_ZZ_Click", "400105", "EndZNo=0004");
            Report("TsFMReport_ZSummary_DD_Click", "tpFMReport_ZSummry_DD", new string[0], "BtnFMReport_ZSummry_DD_Click", "400201", "EndDate");
            Report("TsFMReport_ZSummary_ZZ_Click", "tpFMReport_ZSummry_ZZ", new[] { "txtFMReport_ZSummry_Z1", "2", "txtFMReport_ZSummry_Z2", "3" }, "BtnFMReport_ZSummry_ZZ_Click", "400205", "StartZNo=0002");

            // A slip copy goes only with its boxes filled.
            app.Press("CmbPrintReportSlipType_Click");
            // With its four boxes empty the slip copy sends nothing, so the count stays at the
            // four reports above; once all four are filled it goes as type 700000.
            app.Press("BtnBankSlipCopy_Click");
            Assert.Equal(4, device.Requests.Count(l => l.StartsWith("REQ msgREQ_PrintReport")));
            foreach (string box in new[] { "txtSlipCopy_ZNo", "txtSlipCopy_FisNo", "txtSlipCopy_EkuNo", "txtSlipCopy_AcquirerID" })
                app.Set(box, "1");
            app.Press("BtnBankSlipCopy_Click");
            Assert.Contains("ReportType=700000", device.Last("PrintReport"));

            OpenReceipt();
            using (var dialogs = new Dialogs())
            {
                // With a receipt open, the X report is refused with a message box, so the count
                // stays at 5: the four reports and the slip copy.
                app.Press("TsXDaily_Click");
                Assert.Contains("You have pending transactions, please complete the transaction first!", dialogs.Texts);
            }
            Assert.Equal(5, device.Requests.Count(l => l.StartsWith("REQ msgREQ_PrintReport")));
        }
    }
}
