/*
 * Turns the device response held in TranPrms.rspMem into a short status string and a
 * document-state number, and wraps the serial and TCP/IP connect-and-echo calls. FormatReturnCode
 * builds ReturnStatus from a two-character command prefix plus an error number in hex, and prefers
 * the internal error number over the DF6F error code. ProcessReturnValue calls it first, then
 * moves g_nDocumentStatus according to which response arrived and whether it succeeded, and lets a
 * positive transaction status override that. The two echo wrappers run the matching send call,
 * then copy each non-empty response field into the caller's echo parameters.
 */
using PCPOSOKC;
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace BRIMEBEX
{
    public partial class BRIMEBEX
    {
        /// <summary>
        /// FormatReturnCode
        /// </summary>
        public void FormatReturnCode(Tags nTag)
        {
            // Every path below assigns ReturnStatus, so this reset matters when a later
            // Convert.ToInt32 throws on non-numeric text: ReturnStatus is then left empty instead
            // of keeping the previous call's value.
            ReturnStatus = "";

            // The internal error number takes precedence: when it is present, the DF6F error code
            // is never looked at because of the return below. A value of "0" still enters this
            // branch, so a successful DoTran response is formatted as "2400".
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
            {
                // An empty prefix means the tag had no mapping; the length test after the switch
                // relies on this.
                string messageBase = "";

                // Each command, request or response tag alike, maps to a two-character prefix so
                // the caller can tell which command a status belongs to. Several commands share a
                // prefix: echo and GetReceiptTot both use "11", AccountEnd and AccountInfo both use
                // "47". Such statuses cannot be told apart by prefix alone.
                switch (nTag)
                {
                    case Tags.msgREQ_GMP3Echo:
                    case Tags.msgRSP_GMP3Echo:
                        messageBase = "11";
                        break;
                    case Tags.msgREQ_GMP3Pair:
                    case Tags.msgRSP_GMP3Pair:
                        messageBase = "10";
                        break;
                    case Tags.msgREQ_Ping:
                    case Tags.msgRSP_Ping:
                        messageBase = "12";
                        break;
                    case Tags.msgREQ_SetHeader:
                    case Tags.msgRSP_SetHeader:
                        messageBase = "13";
                        break;
                    case Tags.msgREQ_OpenDocument:
                    case Tags.msgRSP_OpenDocument:
                        messageBase = "22";
                        break;
                    case Tags.msgREQ_CloseDocument:
                    case Tags.msgRSP_CloseDocument:
                        messageBase = "27";
                        break;
                    case Tags.msgREQ_DoTran:
                    case Tags.msgRSP_DoTran:
                        messageBase = "24";
                        break;
                    case Tags.msgREQ_GetReceiptTot:
                    case Tags.msgRSP_GetReceiptTot:
                        messageBase = "11";
                        break;
                    case Tags.msgREQ_DoPayment:
                    case Tags.msgRSP_DoPayment:
                        messageBase = "26";
                        break;
                    case Tags.msgREQ_InfoInquiry:
                    case Tags.msgRSP_InfoInquiry:
                        messageBase = "14";
                        break;
                    case Tags.msgREQ_SavePayment:
                    case Tags.msgRSP_SavePayment:
                        messageBase = "15";
                        break;
                    case Tags.msgREQ_FreePrint:
                    case Tags.msgRSP_FreePrint:
                        messageBase = "16";
                        break;
                    case Tags.msgREQ_PrintReport:
                    case Tags.msgRSP_PrintReport:
                        messageBase = "17";
                        break;
                    case Tags.msgREQ_GetExchange:
                    case Tags.msgRSP_GetExchange:
                        messageBase = "18";
                        break;
                    case Tags.msgREQ_SetExchange:
                    case Tags.msgRSP_SetExchange:
                        messageBase = "19";
                        break;
                    case Tags.msgREQ_GetVatRates:
                    case Tags.msgRSP_GetVatRates:
                        messageBase = "20";
                        break;
                    case Tags.msgREQ_ReceiptInq:
                    case Tags.msgRSP_ReceiptInq:
                        messageBase = "32";
                        break;
                    case Tags.msgREQ_CashierLogin:
                    case Tags.msgRSP_CashierLogin:
                        messageBase = "21";
                        break;
                    case Tags.msgREQ_ChangeEcrMode:
                    case Tags.msgRSP_ChangeEcrMode:
                        messageBase = "33";
                        break;
                    case Tags.msgREQ_EcrConfig:
                    case Tags.msgRSP_EcrConfig:
                        messageBase = "34";
                        break;
                    case Tags.msgREQ_RestartApp:
                    case Tags.msgRSP_RestartApp:
                        messageBase = "35";
                        break;
                    case Tags.msgREQ_SetPaperStatus:
                    case Tags.msgRSP_SetPaperStatus:
                        messageBase = "36";
                        break;
                    case Tags.msgREQ_OpenDrawer:
                    case Tags.msgRSP_OpenDrawer:
                        messageBase = "37";
                        break;
                    case Tags.msgREQ_GetDrawerStat:
                    case Tags.msgRSP_GetDrawerStat:
                        messageBase = "38";
                        break;
                    case Tags.msgREQ_SetPLU:
                    case Tags.msgRSP_SetPLU:
                        messageBase = "39";
                        break;
                    case Tags.msgREQ_BatchTran:
                    case Tags.msgRSP_BatchTran:
                        messageBase = "25";
                        break;
                    case Tags.msgREQ_GetBankList:
                    case Tags.msgRSP_GetBankList:
                        messageBase = "40";
                        break;
                    case Tags.msgREQ_GetDepList:
                    case Tags.msgRSP_GetDepList:
                        messageBase = "41";
                        break;
                    case Tags.msgREQ_SetDepList:
                    case Tags.msgRSP_SetDepList:
                        messageBase = "42";
                        break;
                    case Tags.msgREQ_GetPLUList:
                    case Tags.msgRSP_GetPLUList:
                        messageBase = "43";
                        break;
                    case Tags.msgREQ_SetGroup:
                    case Tags.msgRSP_SetGroup:
                        messageBase = "44";
                        break;
                    case Tags.msgREQ_PowerOFF:
                    case Tags.msgRSP_PowerOFF:
                        messageBase = "45";
                        break;
                    case Tags.msgREQ_GetUniqueId:
                    case Tags.msgRSP_GetUniqueId:
                        messageBase = "46";
                        break;
                    case Tags.msgREQ_AccountEnd:
                    case Tags.msgRSP_AccountEnd:
                        messageBase = "47";
                        break;
                    case Tags.msgREQ_AccountInfo:
                    case Tags.msgRSP_AccountInfo:
                        messageBase = "47";
                        break;
                    case Tags.msgREQ_CardInfo:
                    case Tags.msgRSP_CardInfo:
                        messageBase = "48";
                        break;
                    case Tags.msgREQ_GetDailyTotals:
                    case Tags.msgRSP_GetDailyTotals:
                        messageBase = "49";
                        break;
                    case Tags.msgREQ_CarPark:
                    case Tags.msgRSP_CarPark:
                        messageBase = "50";
                        break;
                    case Tags.msgREQ_CashierLogout:
                    case Tags.msgRSP_CashierLogout:
                        messageBase = "31";
                        break;
                    case Tags.msgREQ_GetMealAppList:
                    case Tags.msgRSP_GetMealAppList:
                        messageBase = "23";
                        break;
                    case Tags.msgREQ_Drawer:
                    case Tags.msgRSP_Drawer:
                        messageBase = "51";
                        break;
                    case Tags.msgREQ_NonTaxItem:
                    case Tags.msgRSP_NonTaxItem:
                        messageBase = "52";
                        break;
                    case Tags.msgREQ_MultiCmd_Tran:
                    case Tags.msgRSP_MultiCmd_Tran:
                        messageBase = "28";
                        break;
                    // Tags outside this list leave messageBase empty, so their status falls back
                    // to the "00" prefix below.
                    default:
                        break;
                }

                // "{0:X2}" writes the decimal error number as at least two uppercase hex digits.
                // For example, "10" becomes 10 and then "0A", so a DoTran error reads "240A".
                // Values above 255 give three or more digits, e.g. 300 becomes "12C", and the
                // status grows past four characters. Text that is not a plain decimal integer,
                // such as "0A", makes Convert.ToInt32 throw a FormatException.
                if (messageBase.Length > 0)
                    ReturnStatus = messageBase + string.Format("{0:X2}", Convert.ToInt32(TranPrms.rspMem.InternalErrNum));
                else
                    ReturnStatus = "00" + string.Format("{0:X2}", Convert.ToInt32(TranPrms.rspMem.InternalErrNum));

                // Returning here keeps the DF6F error code from overwriting the status built from
                // the internal error number.
                return;
            }

            // The DF6F error code is used only when there is no internal error number. If neither
            // field has a value, ReturnStatus becomes the fixed "0067".
            if (TranPrms.rspMem.groupDF6F.ErrRespCode != null && TranPrms.rspMem.groupDF6F.ErrRespCode != "")
            {
                // Only echo and pair keep their own prefix on this path. Every other tag gets
                // "00", so ErrRespCode "3" on a DoTran response gives "0003" and not "2403".
                switch (nTag)
                {
                    case PCPOSOKC.Tags.msgREQ_GMP3Echo:
                    case PCPOSOKC.Tags.msgRSP_GMP3Echo:
                        ReturnStatus = "11" + string.Format("{0:X2}", Convert.ToInt32(TranPrms.rspMem.groupDF6F.ErrRespCode));
                        break;
                    case PCPOSOKC.Tags.msgREQ_GMP3Pair:
                    case PCPOSOKC.Tags.msgRSP_GMP3Pair:
                        ReturnStatus = "10" + string.Format("{0:X2}", Convert.ToInt32(TranPrms.rspMem.groupDF6F.ErrRespCode));
                        break;
                    default:
                        ReturnStatus = "00" + string.Format("{0:X2}", Convert.ToInt32(TranPrms.rspMem.groupDF6F.ErrRespCode)); ;
                        break;
                }
            }
            else
                ReturnStatus = "0067"; 

        }

        /// <summary>
        /// ProcessReturnValue
        /// </summary>
        public void ProcessReturnValue(TranParams TranPrms)
        {
            // FormatReturnCode reads the instance's TranPrms field, while everything after this
            // line reads the TranPrms parameter. If a caller passes a different TranParams object,
            // ReturnStatus and g_nDocumentStatus are therefore taken from different responses.
            FormatReturnCode(TranPrms.rspMem.ResponsedTag);

            // Each branch changes g_nDocumentStatus only when the response shows success, meaning
            // InternalErrNum parses to zero. A missing or non-zero error number leaves the state
            // as it was, apart from the TranStatus override at the end.
            if (TranPrms.rspMem.ResponsedTag == Tags.msgRSP_OpenDocument || TranPrms.rspMem.ResponsedTag == Tags.msgRSP_MultiCmd_Tran)
            {
                // The response must carry a DocumentType, but the value used for the mapping is
                // read from the request. reqMem.DocumentType must therefore hold at least two
                // characters, or Substring throws (ArgumentOutOfRangeException, or
                // NullReferenceException when it is null).
                if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != ""
                    && Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0
                    && TranPrms.rspMem.DocumentType != null && TranPrms.rspMem.DocumentType != ""
                    && TranPrms.rspMem.DocumentType.Length > 0)
                {
                    // The first two characters of the requested document type pick the state: "04"
                    // gives 6, "07" gives 7, "05", "06" or "08" give 8, and anything else, for
                    // example "01", gives 3.
                    if (TranPrms.reqMem.DocumentType.Substring(0, 2) == "04")
                        g_nDocumentStatus = 6;
                    else if (TranPrms.reqMem.DocumentType.Substring(0, 2) == "07")
                        g_nDocumentStatus = 7;
                    else if(TranPrms.reqMem.DocumentType.Substring(0, 2) == "05" ||
                        TranPrms.reqMem.DocumentType.Substring(0, 2) == "06" ||
                        TranPrms.reqMem.DocumentType.Substring(0, 2) == "08"
                        )
                        g_nDocumentStatus = 8;
                    else
                        g_nDocumentStatus = 3;
                }
            }
            else if (TranPrms.rspMem.ResponsedTag == Tags.msgRSP_DoTran
                || TranPrms.rspMem.ResponsedTag == Tags.msgRSP_BatchTran
                || TranPrms.rspMem.ResponsedTag == Tags.msgRSP_MultiCmd_Tran)
            {
                // State 2 is set only when the request's ProcessType begins with "AA"; any other
                // process type leaves the state unchanged. As above, the request field must have
                // at least two characters for Substring.
                if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != ""
                    && Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0
                    && TranPrms.rspMem.ProcessType != null && TranPrms.rspMem.ProcessType != ""
                    && TranPrms.rspMem.ProcessType.Length > 0
                    && TranPrms.reqMem.ProcessType.Substring(0, 2) == "AA")
                    g_nDocumentStatus = 2;
            }
            else if (TranPrms.rspMem.ResponsedTag == Tags.msgRSP_DoPayment
                || TranPrms.rspMem.ResponsedTag == Tags.msgRSP_MultiCmd_Tran)
            {
                // This branch acts only when the payment response carries a RemainAmount; without
                // one, the state is not touched here.
                if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != ""
                    && Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0
                    && TranPrms.rspMem.RemainAmount != null && TranPrms.rspMem.RemainAmount != "")
                {
                    // Spaces, commas and dots are removed, not interpreted, before parsing, so the
                    // number is counted in the smallest unit shown. For example, "1.234,50"
                    // becomes "123450", which is 123450 and above zero, giving 9 (still owed).
                    // "0,00" becomes "000", which is 0 and gives 4. A negative value such as "-5"
                    // also gives 4. A stripped value above int.MaxValue throws an
                    // OverflowException.
                    if (Convert.ToInt32(TranPrms.rspMem.RemainAmount.Replace(" ", "").Replace(",", "").Replace(".", "")) > 0)
                        g_nDocumentStatus = 9;
                    else
                        g_nDocumentStatus = 4;
                }
            }
            else if (TranPrms.rspMem.ResponsedTag == Tags.msgRSP_CloseDocument
                || TranPrms.rspMem.ResponsedTag == Tags.msgRSP_MultiCmd_Tran)
            {
                // Closing uses the same success test and the same RemainAmount requirement as the
                // payment branch.
                if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != ""
                    && Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0
                    && TranPrms.rspMem.RemainAmount != null && TranPrms.rspMem.RemainAmount != "")
                {
                    // The amount is stripped the same way, but the test is reversed: exactly zero
                    // gives 1, and anything else gives 9, including a negative amount. For
                    // example, "0.00" gives 1, and "12,50" becomes 1250 and gives 9.
                    if (Convert.ToInt32(TranPrms.rspMem.RemainAmount.Replace(" ", "").Replace(",", "").Replace(".", "")) == 0)
                        g_nDocumentStatus = 1;
                    else
                        g_nDocumentStatus = 9;
                }
            }

            // This runs after the branches for every response tag, including tags none of them
            // handle. A positive TranStatus replaces whatever was set above: "5" sets the state to
            // 5. "0" or a negative value leaves it unchanged, and non-numeric text throws a
            // FormatException.
            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
            {
                int iStat = Convert.ToInt32(TranPrms.rspMem.TranStatus);
                if (iStat > 0)
                    g_nDocumentStatus = iStat;
            }

        }

        /// <summary>
        /// Serial-port variant. The three strings go straight to the send call, and its return
        /// value is passed back unchanged. The response fields are copied only after that call
        /// returns, from what it left in TranPrms.rspMem.
        /// </summary>
        public int quadanex_OpenSerialPortAndGMP3Echo_ToDevice(string strPort, string strIp, string strServerPort, ref EchoRspParams echoRspPrms)
        {
            // This wrapper does not call FormatReturnCode or ProcessReturnValue, so ReturnStatus
            // and g_nDocumentStatus are not updated by it.
            int ret = Send_OpenSerialPortAndGMP3Echo_ToDevice(strPort, strIp, strServerPort);

            // Each field is copied only when it is non-null and non-empty. A field absent from
            // this response keeps whatever the caller's echoRspPrms already held, so an object
            // reused across calls can show values from an earlier echo.
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                echoRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                echoRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // The DF02 group fields follow the same non-empty copy rule, one field at a time.
            if (TranPrms.rspMem.groupDF02.TermSerial != null && TranPrms.rspMem.groupDF02.TermSerial != "")
                echoRspPrms.groupDF02.TermSerial = TranPrms.rspMem.groupDF02.TermSerial;
            if (TranPrms.rspMem.groupDF02.TraceNo != null && TranPrms.rspMem.groupDF02.TraceNo != "")
                echoRspPrms.groupDF02.TraceNo = TranPrms.rspMem.groupDF02.TraceNo;
            if (TranPrms.rspMem.groupDF02.TranDate != null && TranPrms.rspMem.groupDF02.TranDate != "")
                echoRspPrms.groupDF02.TranDate = TranPrms.rspMem.groupDF02.TranDate;
            if (TranPrms.rspMem.groupDF02.TranTime != null && TranPrms.rspMem.groupDF02.TranTime != "")
                echoRspPrms.groupDF02.TranTime = TranPrms.rspMem.groupDF02.TranTime;

            // The DF41 group fields are copied under the same rule; an empty field on the response
            // side never clears the caller's value.
            if (TranPrms.rspMem.groupDF41.ExtDevVendorName != null && TranPrms.rspMem.groupDF41.ExtDevVendorName != "")
                echoRspPrms.groupDF41.ExtDevVendorName = TranPrms.rspMem.groupDF41.ExtDevVendorName;
            if (TranPrms.rspMem.groupDF41.ExtDevModel != null && TranPrms.rspMem.groupDF41.ExtDevModel != "")
                echoRspPrms.groupDF41.ExtDevModel = TranPrms.rspMem.groupDF41.ExtDevModel;
            if (TranPrms.rspMem.groupDF41.ExtDevSerial != null && TranPrms.rspMem.groupDF41.ExtDevSerial != "")
                echoRspPrms.groupDF41.ExtDevSerial = TranPrms.rspMem.groupDF41.ExtDevSerial;
            if (TranPrms.rspMem.groupDF41.EcrVendorName != null && TranPrms.rspMem.groupDF41.EcrVendorName != "")
                echoRspPrms.groupDF41.EcrVendorName = TranPrms.rspMem.groupDF41.EcrVendorName;
            if (TranPrms.rspMem.groupDF41.EcrModel != null && TranPrms.rspMem.groupDF41.EcrModel != "")
                echoRspPrms.groupDF41.EcrModel = TranPrms.rspMem.groupDF41.EcrModel;
            if (TranPrms.rspMem.groupDF41.EcrSerial != null && TranPrms.rspMem.groupDF41.EcrSerial != "")
                echoRspPrms.groupDF41.EcrSerial = TranPrms.rspMem.groupDF41.EcrSerial;
            if (TranPrms.rspMem.groupDF41.EcrRandomNumReq != null && TranPrms.rspMem.groupDF41.EcrRandomNumReq != "")
                echoRspPrms.groupDF41.EcrRandomNumReq = TranPrms.rspMem.groupDF41.EcrRandomNumReq;
            if (TranPrms.rspMem.groupDF41.EcrRandomNumRsp != null && TranPrms.rspMem.groupDF41.EcrRandomNumRsp != "")
                echoRspPrms.groupDF41.EcrRandomNumRsp = TranPrms.rspMem.groupDF41.EcrRandomNumRsp;
            if (TranPrms.rspMem.groupDF41.EncryptedMsg != null && TranPrms.rspMem.groupDF41.EncryptedMsg != "")
                echoRspPrms.groupDF41.EncryptedMsg = TranPrms.rspMem.groupDF41.EncryptedMsg;
            if (TranPrms.rspMem.groupDF41.EncryptedUnique != null && TranPrms.rspMem.groupDF41.EncryptedUnique != "")
                echoRspPrms.groupDF41.EncryptedUnique = TranPrms.rspMem.groupDF41.EncryptedUnique;

            // The DF6F group fields are copied under the same rule. ErrRespCode is also the value
            // FormatReturnCode falls back on when there is no internal error number.
            if (TranPrms.rspMem.groupDF6F.ErrRespCode != null && TranPrms.rspMem.groupDF6F.ErrRespCode != "")
                echoRspPrms.groupDF6F.ErrRespCode = TranPrms.rspMem.groupDF6F.ErrRespCode;
            if (TranPrms.rspMem.groupDF6F.status != null && TranPrms.rspMem.groupDF6F.status != "")
                echoRspPrms.groupDF6F.status = TranPrms.rspMem.groupDF6F.status;
            if (TranPrms.rspMem.groupDF6F.keyInvalidationCnt != null && TranPrms.rspMem.groupDF6F.keyInvalidationCnt != "")
                echoRspPrms.groupDF6F.keyInvalidationCnt = TranPrms.rspMem.groupDF6F.keyInvalidationCnt;
            if (TranPrms.rspMem.groupDF6F.CryptgrmA != null && TranPrms.rspMem.groupDF6F.CryptgrmA != "")
                echoRspPrms.groupDF6F.CryptgrmA = TranPrms.rspMem.groupDF6F.CryptgrmA;
            if (TranPrms.rspMem.groupDF6F.CryptgrmB != null && TranPrms.rspMem.groupDF6F.CryptgrmB != "")
                echoRspPrms.groupDF6F.CryptgrmB = TranPrms.rspMem.groupDF6F.CryptgrmB;
            if (TranPrms.rspMem.groupDF6F.VendorPrivateField != null && TranPrms.rspMem.groupDF6F.VendorPrivateField != "")
                echoRspPrms.groupDF6F.VendorPrivateField = TranPrms.rspMem.groupDF6F.VendorPrivateField;
            if (TranPrms.rspMem.groupDF6F.ExtDevIndex != null && TranPrms.rspMem.groupDF6F.ExtDevIndex != "")
                echoRspPrms.groupDF6F.ExtDevIndex = TranPrms.rspMem.groupDF6F.ExtDevIndex;
            if (TranPrms.rspMem.groupDF6F.OkcSign != null && TranPrms.rspMem.groupDF6F.OkcSign != "")
                echoRspPrms.groupDF6F.OkcSign = TranPrms.rspMem.groupDF6F.OkcSign;
            if (TranPrms.rspMem.groupDF6F.VersionInfo != null && TranPrms.rspMem.groupDF6F.VersionInfo != "")
                echoRspPrms.groupDF6F.VersionInfo = TranPrms.rspMem.groupDF6F.VersionInfo;
            if (TranPrms.rspMem.groupDF6F.DHPrime != null && TranPrms.rspMem.groupDF6F.DHPrime != "")
                echoRspPrms.groupDF6F.DHPrime = TranPrms.rspMem.groupDF6F.DHPrime;
            if (TranPrms.rspMem.groupDF6F.DHGenerator != null && TranPrms.rspMem.groupDF6F.DHGenerator != "")
                echoRspPrms.groupDF6F.DHGenerator = TranPrms.rspMem.groupDF6F.DHGenerator;
            if (TranPrms.rspMem.groupDF6F.Kcv != null && TranPrms.rspMem.groupDF6F.Kcv != "")
                echoRspPrms.groupDF6F.Kcv = TranPrms.rspMem.groupDF6F.Kcv;
            if (TranPrms.rspMem.groupDF6F.HMACVerifyVal != null && TranPrms.rspMem.groupDF6F.HMACVerifyVal != "")
                echoRspPrms.groupDF6F.HMACVerifyVal = TranPrms.rspMem.groupDF6F.HMACVerifyVal;
            if (TranPrms.rspMem.groupDF6F.OkcCert != null && TranPrms.rspMem.groupDF6F.OkcCert != "")
                echoRspPrms.groupDF6F.OkcCert = TranPrms.rspMem.groupDF6F.OkcCert;

            // The result is the send call's return value, whatever was or was not copied above.
            return ret;
        }

        /// <summary>
        /// Forwards directly to Send_CloseComm and returns its result unchanged; no response fields
        /// are copied.
        /// </summary>
        public int quadanex_CloseComm()
        {
            return Send_CloseComm();
        }

        /// <summary>
        /// TCP/IP variant. It copies the same fields in the same order as the serial variant, so
        /// the two must be kept in step when a field is added to EchoRspParams.
        /// </summary>
        public int quadanex_OpenTcpIpAndGMP3Echo_ToDevice(string strPort, string strIp, string strServerPort, ref EchoRspParams echoRspPrms)
        {
            // The three strings are passed unchanged to the TCP/IP send call, which runs before
            // any field is read from TranPrms.rspMem.
            int ret = Send_OpenTcpIpAndGMP3Echo_ToDevice(strPort, strIp, strServerPort);

            // Same non-empty copy rule as the serial variant: missing response fields leave the
            // caller's existing values in place.
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                echoRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;
            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                echoRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            if (TranPrms.rspMem.groupDF02.TermSerial != null && TranPrms.rspMem.groupDF02.TermSerial != "")
                echoRspPrms.groupDF02.TermSerial = TranPrms.rspMem.groupDF02.TermSerial;
            if (TranPrms.rspMem.groupDF02.TraceNo != null && TranPrms.rspMem.groupDF02.TraceNo != "")
                echoRspPrms.groupDF02.TraceNo = TranPrms.rspMem.groupDF02.TraceNo;
            if (TranPrms.rspMem.groupDF02.TranDate != null && TranPrms.rspMem.groupDF02.TranDate != "")
                echoRspPrms.groupDF02.TranDate = TranPrms.rspMem.groupDF02.TranDate;
            if (TranPrms.rspMem.groupDF02.TranTime != null && TranPrms.rspMem.groupDF02.TranTime != "")
                echoRspPrms.groupDF02.TranTime = TranPrms.rspMem.groupDF02.TranTime;

            if (TranPrms.rspMem.groupDF41.ExtDevVendorName != null && TranPrms.rspMem.groupDF41.ExtDevVendorName != "")
                echoRspPrms.groupDF41.ExtDevVendorName = TranPrms.rspMem.groupDF41.ExtDevVendorName;
            if (TranPrms.rspMem.groupDF41.ExtDevModel != null && TranPrms.rspMem.groupDF41.ExtDevModel != "")
                echoRspPrms.groupDF41.ExtDevModel = TranPrms.rspMem.groupDF41.ExtDevModel;
            if (TranPrms.rspMem.groupDF41.ExtDevSerial != null && TranPrms.rspMem.groupDF41.ExtDevSerial != "")
                echoRspPrms.groupDF41.ExtDevSerial = TranPrms.rspMem.groupDF41.ExtDevSerial;
            if (TranPrms.rspMem.groupDF41.EcrVendorName != null && TranPrms.rspMem.groupDF41.EcrVendorName != "")
                echoRspPrms.groupDF41.EcrVendorName = TranPrms.rspMem.groupDF41.EcrVendorName;
            if (TranPrms.rspMem.groupDF41.EcrModel != null && TranPrms.rspMem.groupDF41.EcrModel != "")
                echoRspPrms.groupDF41.EcrModel = TranPrms.rspMem.groupDF41.EcrModel;
            if (TranPrms.rspMem.groupDF41.EcrSerial != null && TranPrms.rspMem.groupDF41.EcrSerial != "")
                echoRspPrms.groupDF41.EcrSerial = TranPrms.rspMem.groupDF41.EcrSerial;
            if (TranPrms.rspMem.groupDF41.EcrRandomNumReq != null && TranPrms.rspMem.groupDF41.EcrRandomNumReq != "")
                echoRspPrms.groupDF41.EcrRandomNumReq = TranPrms.rspMem.groupDF41.EcrRandomNumReq;
            if (TranPrms.rspMem.groupDF41.EcrRandomNumRsp != null && TranPrms.rspMem.groupDF41.EcrRandomNumRsp != "")
                echoRspPrms.groupDF41.EcrRandomNumRsp = TranPrms.rspMem.groupDF41.EcrRandomNumRsp;
            if (TranPrms.rspMem.groupDF41.EncryptedMsg != null && TranPrms.rspMem.groupDF41.EncryptedMsg != "")
                echoRspPrms.groupDF41.EncryptedMsg = TranPrms.rspMem.groupDF41.EncryptedMsg;
            if (TranPrms.rspMem.groupDF41.EncryptedUnique != null && TranPrms.rspMem.groupDF41.EncryptedUnique != "")
                echoRspPrms.groupDF41.EncryptedUnique = TranPrms.rspMem.groupDF41.EncryptedUnique;

            if (TranPrms.rspMem.groupDF6F.ErrRespCode != null && TranPrms.rspMem.groupDF6F.ErrRespCode != "")
                echoRspPrms.groupDF6F.ErrRespCode = TranPrms.rspMem.groupDF6F.ErrRespCode;
            if (TranPrms.rspMem.groupDF6F.status != null && TranPrms.rspMem.groupDF6F.status != "")
                echoRspPrms.groupDF6F.status = TranPrms.rspMem.groupDF6F.status;
            if (TranPrms.rspMem.groupDF6F.keyInvalidationCnt != null && TranPrms.rspMem.groupDF6F.keyInvalidationCnt != "")
                echoRspPrms.groupDF6F.keyInvalidationCnt = TranPrms.rspMem.groupDF6F.keyInvalidationCnt;
            if (TranPrms.rspMem.groupDF6F.CryptgrmA != null && TranPrms.rspMem.groupDF6F.CryptgrmA != "")
                echoRspPrms.groupDF6F.CryptgrmA = TranPrms.rspMem.groupDF6F.CryptgrmA;
            if (TranPrms.rspMem.groupDF6F.CryptgrmB != null && TranPrms.rspMem.groupDF6F.CryptgrmB != "")
                echoRspPrms.groupDF6F.CryptgrmB = TranPrms.rspMem.groupDF6F.CryptgrmB;
            if (TranPrms.rspMem.groupDF6F.VendorPrivateField != null && TranPrms.rspMem.groupDF6F.VendorPrivateField != "")
                echoRspPrms.groupDF6F.VendorPrivateField = TranPrms.rspMem.groupDF6F.VendorPrivateField;
            if (TranPrms.rspMem.groupDF6F.ExtDevIndex != null && TranPrms.rspMem.groupDF6F.ExtDevIndex != "")
                echoRspPrms.groupDF6F.ExtDevIndex = TranPrms.rspMem.groupDF6F.ExtDevIndex;
            if (TranPrms.rspMem.groupDF6F.OkcSign != null && TranPrms.rspMem.groupDF6F.OkcSign != "")
                echoRspPrms.groupDF6F.OkcSign = TranPrms.rspMem.groupDF6F.OkcSign;
            if (TranPrms.rspMem.groupDF6F.VersionInfo != null && TranPrms.rspMem.groupDF6F.VersionInfo != "")
                echoRspPrms.groupDF6F.VersionInfo = TranPrms.rspMem.groupDF6F.VersionInfo;
            if (TranPrms.rspMem.groupDF6F.DHPrime != null && TranPrms.rspMem.groupDF6F.DHPrime != "")
                echoRspPrms.groupDF6F.DHPrime = TranPrms.rspMem.groupDF6F.DHPrime;
            if (TranPrms.rspMem.groupDF6F.DHGenerator != null && TranPrms.rspMem.groupDF6F.DHGenerator != "")
                echoRspPrms.groupDF6F.DHGenerator = TranPrms.rspMem.groupDF6F.DHGenerator;
            if (TranPrms.rspMem.groupDF6F.Kcv != null && TranPrms.rspMem.groupDF6F.Kcv != "")
                echoRspPrms.groupDF6F.Kcv = TranPrms.rspMem.groupDF6F.Kcv;
            if (TranPrms.rspMem.groupDF6F.HMACVerifyVal != null && TranPrms.rspMem.groupDF6F.HMACVerifyVal != "")
                echoRspPrms.groupDF6F.HMACVerifyVal = TranPrms.rspMem.groupDF6F.HMACVerifyVal;
            if (TranPrms.rspMem.groupDF6F.OkcCert != null && TranPrms.rspMem.groupDF6F.OkcCert != "")
                echoRspPrms.groupDF6F.OkcCert = TranPrms.rspMem.groupDF6F.OkcCert;

            // The send call's return value is passed back unchanged, as in the serial variant.
            return ret;
        }
    }
}
