/*
 * Each public method sends one device command through the matching Send_ method and then copies
 * the reply from the shared TranPrms.rspMem holder into the response object the caller passes by
 * ref. The copy always reads TranPrms.rspMem after the send call returns, so it sees whatever
 * state that call left there. A field is copied only when its source string is neither null nor
 * empty, so any value already on the caller's object is left in place when the reply has nothing
 * for it. The integer from the Send_ call is returned unchanged, and the copy runs whether that
 * result signals success or failure. Because all methods share the one TranPrms.rspMem, the calls
 * are meant to be made one after another, with the copy finishing before the next send starts.
 */
using System;
using PCPOSOKC;

namespace BRIMEBEX
{
    public partial class BRIMEBEX
    {
        /// <summary>
        /// Echo elektron cihaz üzerinden het erp sistemi baglanti islemlerini yapar.
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_GMP3Echo_ToDevice(ref EchoRspParams echoRspPrms)
        {
            // The send result is kept here and returned only at the end. Every copy below runs
            // whatever its value is, so a caller can still read InternalErrNum or TranStatus when
            // the command did not succeed.
            int iRet = Send_GMP3Echo_ToDevice();

            // The null-or-empty guard keeps the caller's value when the reply left the field
            // blank. For example, if the caller set InternalErrNum beforehand and
            // rspMem.InternalErrNum is "", the caller's value stays as it was.
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                echoRspPrms.InternalErrNum=TranPrms.rspMem.InternalErrNum;

            // TranStatus is copied under the same rule, so an empty status in the reply does not
            // clear a status the caller already holds.
            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                echoRspPrms.TranStatus=TranPrms.rspMem.TranStatus;

            // The groupDF02 copies read and write members of nested objects. Both
            // TranPrms.rspMem.groupDF02 and echoRspPrms.groupDF02 must be non-null, or the member
            // access throws NullReferenceException.
            if (TranPrms.rspMem.groupDF02.TermSerial != null && TranPrms.rspMem.groupDF02.TermSerial != "")
                echoRspPrms.groupDF02.TermSerial = TranPrms.rspMem.groupDF02.TermSerial;
            // TraceNo, TranDate and TranTime are copied as raw strings. No parsing or format check
            // is done here, so the caller gets exactly the text held in rspMem.
            if (TranPrms.rspMem.groupDF02.TraceNo != null && TranPrms.rspMem.groupDF02.TraceNo != "")
                echoRspPrms.groupDF02.TraceNo = TranPrms.rspMem.groupDF02.TraceNo;
            if (TranPrms.rspMem.groupDF02.TranDate != null && TranPrms.rspMem.groupDF02.TranDate != "")
                echoRspPrms.groupDF02.TranDate = TranPrms.rspMem.groupDF02.TranDate;
            if (TranPrms.rspMem.groupDF02.TranTime != null && TranPrms.rspMem.groupDF02.TranTime != "")
                echoRspPrms.groupDF02.TranTime = TranPrms.rspMem.groupDF02.TranTime;


            // The groupDF41 block copies the device and ECR identity fields, the random numbers
            // and the encrypted values one by one. Each copy stands alone, so a reply that fills
            // only some of them updates only those.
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
            // The request and response random numbers are copied as separate fields. Neither is
            // compared or checked against the other here.
            if (TranPrms.rspMem.groupDF41.EcrRandomNumReq != null && TranPrms.rspMem.groupDF41.EcrRandomNumReq != "")
                echoRspPrms.groupDF41.EcrRandomNumReq = TranPrms.rspMem.groupDF41.EcrRandomNumReq;
            if (TranPrms.rspMem.groupDF41.EcrRandomNumRsp != null && TranPrms.rspMem.groupDF41.EcrRandomNumRsp != "")
                echoRspPrms.groupDF41.EcrRandomNumRsp = TranPrms.rspMem.groupDF41.EcrRandomNumRsp;
            if (TranPrms.rspMem.groupDF41.EncryptedMsg != null && TranPrms.rspMem.groupDF41.EncryptedMsg != "")
                echoRspPrms.groupDF41.EncryptedMsg = TranPrms.rspMem.groupDF41.EncryptedMsg;
            if (TranPrms.rspMem.groupDF41.EncryptedUnique != null && TranPrms.rspMem.groupDF41.EncryptedUnique != "")
                echoRspPrms.groupDF41.EncryptedUnique = TranPrms.rspMem.groupDF41.EncryptedUnique;

            // The groupDF6F block copies the status, cryptogram, key and certificate strings. Like
            // the other groups, it needs both groupDF6F objects to be non-null.
            if (TranPrms.rspMem.groupDF6F.ErrRespCode != null && TranPrms.rspMem.groupDF6F.ErrRespCode != "")
                echoRspPrms.groupDF6F.ErrRespCode = TranPrms.rspMem.groupDF6F.ErrRespCode;
            if (TranPrms.rspMem.groupDF6F.status != null && TranPrms.rspMem.groupDF6F.status != "")
                echoRspPrms.groupDF6F.status = TranPrms.rspMem.groupDF6F.status;
            // keyInvalidationCnt is a string on both sides and is copied without conversion to a
            // number.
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
            // DHPrime, DHGenerator, Kcv and HMACVerifyVal are handed over as strings. No
            // cryptographic check happens in this method.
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

            // The value returned is the one from Send_GMP3Echo_ToDevice. Nothing copied above
            // changes it.
            return iRet;
        }

        /// <summary>
        /// Gmp3 pair elektron cihaz üzerinden het erp sistemi baglanti islemlerini yapar.
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_GMP3Pair_ToDevice(ref EchoRspParams echoRspPrms)
        {
            // Pair uses the same EchoRspParams type and the same field-by-field copy as the echo
            // method; only the send call is different. If a field is added to one copy list, the
            // other list has to be edited by hand to match.
            int iRet = Send_GMP3Pair_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                echoRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                echoRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // The groupDF02 copies again need non-null nested objects on both the rspMem side and
            // the caller side.
            if (TranPrms.rspMem.groupDF02.TermSerial != null && TranPrms.rspMem.groupDF02.TermSerial != "")
                echoRspPrms.groupDF02.TermSerial = TranPrms.rspMem.groupDF02.TermSerial;
            if (TranPrms.rspMem.groupDF02.TraceNo != null && TranPrms.rspMem.groupDF02.TraceNo != "")
                echoRspPrms.groupDF02.TraceNo = TranPrms.rspMem.groupDF02.TraceNo;
            if (TranPrms.rspMem.groupDF02.TranDate != null && TranPrms.rspMem.groupDF02.TranDate != "")
                echoRspPrms.groupDF02.TranDate = TranPrms.rspMem.groupDF02.TranDate;
            if (TranPrms.rspMem.groupDF02.TranTime != null && TranPrms.rspMem.groupDF02.TranTime != "")
                echoRspPrms.groupDF02.TranTime = TranPrms.rspMem.groupDF02.TranTime;


            // The groupDF41 copies match the echo method one for one, under the same null-or-empty
            // rule.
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

            // The groupDF6F copies also match the echo method, so both commands fill the caller's
            // object in the same way.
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

            // The value returned is the result of Send_GMP3Pair_ToDevice.
            return iRet;
        }

        /// <summary>
        /// Ping elektron cihaz üzerinden erp sistem baglanti islemlerini yapar
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_Ping_ToDevice(ref PingRspParams PingRspPrms)
        {
            // The starting -1 is replaced by the send result on the next statement before anything
            // reads it.
            int iRet = -1;

            // Ping takes no arguments. The reply fields are read from the top level of rspMem
            // rather than from nested groups.
            iRet = Send_Ping_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                PingRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                PingRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // AppVersion, date, time and the counters are copied as strings without any
            // conversion, each under the same null-or-empty guard.
            if (TranPrms.rspMem.AppVersion != null && TranPrms.rspMem.AppVersion != "")
                PingRspPrms.AppVersion = TranPrms.rspMem.AppVersion;
            if (TranPrms.rspMem.TranDate != null && TranPrms.rspMem.TranDate != "")
                PingRspPrms.TranDate = TranPrms.rspMem.TranDate;
            if (TranPrms.rspMem.TranTime != null && TranPrms.rspMem.TranTime != "")
                PingRspPrms.TranTime = TranPrms.rspMem.TranTime;
            if (TranPrms.rspMem.ZNum != null && TranPrms.rspMem.ZNum != "")
                PingRspPrms.ZNum = TranPrms.rspMem.ZNum;
            if (TranPrms.rspMem.ReceiptNum != null && TranPrms.rspMem.ReceiptNum != "")
                PingRspPrms.ReceiptNum = TranPrms.rspMem.ReceiptNum;
            if (TranPrms.rspMem.EJNum != null && TranPrms.rspMem.EJNum != "")
                PingRspPrms.EJNum = TranPrms.rspMem.EJNum;
            // Amount is passed on as text, so it reaches the caller in the same form it has in
            // rspMem.
            if (TranPrms.rspMem.Amount != null && TranPrms.rspMem.Amount != "")
                PingRspPrms.Amount = TranPrms.rspMem.Amount;
            if (TranPrms.rspMem.FiscalId != null && TranPrms.rspMem.FiscalId != "")
                PingRspPrms.FiscalId = TranPrms.rspMem.FiscalId;
            if (TranPrms.rspMem.CashierId != null && TranPrms.rspMem.CashierId != "")
                PingRspPrms.CashierId = TranPrms.rspMem.CashierId;
            if (TranPrms.rspMem.EcrMode != null && TranPrms.rspMem.EcrMode != "")
                PingRspPrms.EcrMode = TranPrms.rspMem.EcrMode;
            // EcrLocation is the only field in this file that is turned from a code into text
            // instead of being copied.
            if (TranPrms.rspMem.EcrLocation != null && TranPrms.rspMem.EcrLocation != "")
            {
                // Convert.ToInt32 parses the string. Text that is not numeric throws
                // FormatException, and a number too large for Int32 throws OverflowException; both
                // escape this method. For example, "3" or "03" both parse to 3 and give "Admin".
                switch (Convert.ToInt32(TranPrms.rspMem.EcrLocation))
                {
                    // Only the codes 1 to 6 are mapped. Any other number, such as "0" or "7",
                    // matches no case, so PingRspPrms.EcrLocation keeps whatever value it had
                    // before.
                    case 1:
                        PingRspPrms.EcrLocation = "Closed";
                        break;
                    case 2:
                        PingRspPrms.EcrLocation = "Sale";
                        break;
                    case 3:
                        PingRspPrms.EcrLocation = "Admin";
                        break;
                    case 4:
                        PingRspPrms.EcrLocation = "Service Mode";
                        break;
                    case 5:
                        PingRspPrms.EcrLocation = "Setttings";
                        break;
                    case 6:
                        PingRspPrms.EcrLocation = "Report";
                        break;
                }
            }
            // The caller gets the Send_Ping_ToDevice result, even when the EcrLocation mapping
            // matched no case.
            return iRet;
        }

        /// <summary>
        /// CashierLogin elektron cihaz üzerinden kasiyer girisi yapar.
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir</returns>
        public int quadanex_CashierLogin_ToDevice(string CashierId, string CashierPwd, ref CommonRspParams commonRspPrms)
        {
            // The cashier id and password are passed to the send call exactly as given. No check
            // for null or empty values is done in this method.
            int iRet = Send_CashierLogin_ToDevice(CashierId, CashierPwd);

            // Only the two common fields are copied for this command, because CommonRspParams
            // carries no other reply data.
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            return iRet;
        }


        /// <summary>
        /// SetHeader elektron cihaz üzerinden belirlenen header burclarini bastirir , yeni satir icin (0x0A) kemnanti kullanilir.
        /// </summary>
        /// <param name="strHeaderText">Header burclarmdan olusan string val satir karakteri (0x0A) ile ayrilir.</param>
        public int quadanex_SetHeader_ToDevice(string strHeaderText, ref CommonRspParams commonRspPrms)
        {
            // The header text goes to the send call unchanged, so any 0x0A line separators have to
            // be in the string already.
            int iRet = Send_SetHeader_ToDevice(strHeaderText);

            // The reply is copied into a CommonRspParams, the same shared type used by the login,
            // free print and power-off methods.
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            return iRet;
        }


        /// <summary>
        /// Adisyon fis islemi yapar..
        /// </summary>
        /// <param name="Amount">Odeme tutari</param>
        /// <param name="PaymentType">0 :Bilinmiyor, 1:Nakit, 2:Cek, 3:Visa, 4:MasterCard, 5:AMEX, 6:Diners, 7:Tokens</param>
        /// <param name="PlateNO">Plaka Numarasi</param>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_CarPark_ToDevice(string Amount, string PaymentType, string PlateNO, ref CarParkRspParams carParkRspPrms)
        {
            // Amount, PaymentType and PlateNO are passed through as strings. This method does not
            // check that PaymentType is one of the listed codes.
            int iRet = Send_CarPark_ToDevice(Amount, PaymentType, PlateNO);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                carParkRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                carParkRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // ZNum, ReceiptNum and Amount are copied from the reply as given. Amount here is what
            // rspMem holds after the send, not the Amount argument passed in.
            if (TranPrms.rspMem.ZNum != null && TranPrms.rspMem.ZNum != "")
                carParkRspPrms.ZNum = TranPrms.rspMem.ZNum;
            if (TranPrms.rspMem.ReceiptNum != null && TranPrms.rspMem.ReceiptNum != "")
                carParkRspPrms.ReceiptNum = TranPrms.rspMem.ReceiptNum;
            if (TranPrms.rspMem.Amount != null && TranPrms.rspMem.Amount != "")
                carParkRspPrms.Amount = TranPrms.rspMem.Amount;

            return iRet;
        }


        /// <summary>
        /// DoTransaction elektron cihaz üzerinden malal satisi islemini yapar.
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_DoTran_ToDevice(DoTransReqParams doTransReqPrms, ref DoTranRspParams doTranRspPrms)
        {
            // The request object is flattened into positional arguments, so the order here must
            // match the parameter order of Send_DoTran_ToDevice. The nested
            // doTransReqPrms.freeTextReqPrms must be non-null, because three of its fields are
            // read.
            int iRet = Send_DoTran_ToDevice(doTransReqPrms.Amount, doTransReqPrms.ProcessType, doTransReqPrms.DepartmentId, doTransReqPrms.PLUID,
                                            doTransReqPrms.NonTaxId, doTransReqPrms.Quantity, doTransReqPrms.UnitPrice, doTransReqPrms.Barcode,
                                            doTransReqPrms.Rate, doTransReqPrms.ItemName, doTransReqPrms.TranId, doTransReqPrms.CollectionId,
                                            doTransReqPrms.freeTextReqPrms.FreeText_Format, doTransReqPrms.freeTextReqPrms.FreeText_Duzen, doTransReqPrms.freeTextReqPrms.FreeText_Msg);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                doTranRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                doTranRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // ZNum, ReceiptNum and SubTotalAmonut are copied as raw strings under the
            // null-or-empty guard.
            if (TranPrms.rspMem.ZNum != null && TranPrms.rspMem.ZNum != "")
                doTranRspPrms.ZNum = TranPrms.rspMem.ZNum;
            if (TranPrms.rspMem.ReceiptNum != null && TranPrms.rspMem.ReceiptNum != "")
                doTranRspPrms.ReceiptNum = TranPrms.rspMem.ReceiptNum;
            if (TranPrms.rspMem.SubTotalAmonut != null && TranPrms.rspMem.SubTotalAmonut != "")
                doTranRspPrms.SubTotalAmonut = TranPrms.rspMem.SubTotalAmonut;
            // SoldItems is first passed through Utils.StringToISO_8859_9Str, unlike the plain
            // copies above. The caller therefore gets that helper's result rather than the raw
            // reply string.
            if (TranPrms.rspMem.SoldItems != null && TranPrms.rspMem.SoldItems != "")
                doTranRspPrms.SoldItems = Utils.StringToISO_8859_9Str(TranPrms.rspMem.SoldItems);

            return iRet;
        }


        /// <summary>
        /// coklu odeme islemleri
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_DoPayment_ToDevice(DoPaymentReqParams doPaymentReqPrms, ref DoPaymentRspParams doPaymentRspPrms)
        {
            // The payment request fields are passed in this fixed order: type, amount, currency
            // index, exchange rate and currency flag.
            int iRet = Send_DoPayment_ToDevice(doPaymentReqPrms.PaymentType, doPaymentReqPrms.Amount, doPaymentReqPrms.CurrencyIndex, doPaymentReqPrms.ExcRate, doPaymentReqPrms.CurrencyFlag_value);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                doPaymentRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                doPaymentRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            if (TranPrms.rspMem.ZNum != null && TranPrms.rspMem.ZNum != "")
                doPaymentRspPrms.ZNum = TranPrms.rspMem.ZNum;
            if (TranPrms.rspMem.ReceiptNum != null && TranPrms.rspMem.ReceiptNum != "")
                doPaymentRspPrms.ReceiptNum = TranPrms.rspMem.ReceiptNum;
            if (TranPrms.rspMem.Amount != null && TranPrms.rspMem.Amount != "")
                doPaymentRspPrms.Amount = TranPrms.rspMem.Amount;
            // AcquirerId is copied from the reply just like the other payment fields.
            if (TranPrms.rspMem.AcquirerId != null && TranPrms.rspMem.AcquirerId != "")
                doPaymentRspPrms.AcquirerId = TranPrms.rspMem.AcquirerId;

            // RemainAmount is copied only when present. If the reply leaves it empty, a value the
            // caller set before the call stays unchanged.
            if (TranPrms.rspMem.RemainAmount != null && TranPrms.rspMem.RemainAmount != "")
                doPaymentRspPrms.RemainAmount = TranPrms.rspMem.RemainAmount;


            // FormatPaymentType runs every time, after the copies and whatever iRet is. It gets
            // PaymentType and PaymentName by ref, so it can rewrite both on the caller's object.
            // Taking them by ref means they must be fields, not properties.
            FormatPaymentType(ref doPaymentRspPrms.PaymentType, ref doPaymentRspPrms.PaymentName);

            return iRet;
        }


        /// <summary>
        /// GetDailyTotals elektron cihaz üzerinden gune kadar olan malal satis ozet bilgileri raporunu edinir.
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_GetDailyTotals_ToDevice(ref GetDailyTotalsRspParams getDailyTotalsRspPrms)
        {
            // The daily totals request sends no arguments; all its data comes back through rspMem.
            int iRet = Send_GetDailyTotals_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                getDailyTotalsRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                getDailyTotalsRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // DailyTotals is passed through Utils.StringToISO_8859_9Str before it is stored, the
            // same as SoldItems in the sale method.
            if (TranPrms.rspMem.DailyTotals != null && TranPrms.rspMem.DailyTotals != "")
                getDailyTotalsRspPrms.DailyTotals = Utils.StringToISO_8859_9Str(TranPrms.rspMem.DailyTotals);

            return iRet;
        }

        /// <summary>
        /// FreePrint elektron cihaz üzerinden belirlenen metinleri bastirir.Serbest yaziciyi basim islemi icin kullanilir.
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_FreePrint_ToDevice(FreeTextReqParams freeTextReqPrms, ref CommonRspParams commonRspPrms)
        {
            // The three free-text fields are passed in format, layout and message order.
            // freeTextReqPrms itself must be non-null.
            int iRet = Send_FreePrint_ToDevice(freeTextReqPrms.FreeText_Format, freeTextReqPrms.FreeText_Duzen, freeTextReqPrms.FreeText_Msg);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            return iRet;
        }


        /// <summary>
        /// GetExchange elektron cihaz üzerinden elektron cihaz da sistemde bulunan dovizleri byan satimlarin girilen dovizlere gore kuru ile degerlendirilmesi icin kullanilir.Elektron cihaz bir islem yapmadan once dikeylerin sistemde tanimli olup olmadigini kontrol amaciyla bir doviz raporu talebi gonderilmelidir.
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_GetExchange_ToDevice(ref GetExchangeRspParams getExchangeRspPrms)
        {
            // The exchange query sends no arguments and reads its table from rspMem.CurrTable.
            int iRet = Send_GetExchange_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                getExchangeRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                getExchangeRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // CurrTable goes through Utils.StringToISO_8859_9Str, so the caller gets the converted
            // string and not the raw reply.
            if (TranPrms.rspMem.CurrTable != null && TranPrms.rspMem.CurrTable != "")
                getExchangeRspPrms.CurrTable = Utils.StringToISO_8859_9Str(TranPrms.rspMem.CurrTable);

            return iRet;
        }


        /// <summary>
        /// GetVatRates elektron cihaz üzerinden mevcut Kdv oranlarini elektron cihazdan isteyerek erp sisteminize kayit edebilmenizi saglar. 
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_GetVatRates_ToDevice(ref GetVatRatesRspParams getVatRatesRspPrms)
        {
            // The VAT rate query also takes no arguments.
            int iRet = Send_GetVatRates_ToDevice();

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                getVatRatesRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                getVatRatesRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // VatRates is copied directly, without the Utils.StringToISO_8859_9Str step used for
            // the daily totals and currency table text.
            if (TranPrms.rspMem.VatRates != null && TranPrms.rspMem.VatRates != "")
                getVatRatesRspPrms.VatRates = TranPrms.rspMem.VatRates;

            return iRet;
        }


        /// <summary>
        /// ReceiptInq elektron cihaz üzerinden malal islemlerini hatirlayip fis raporunu taniyabiliyorsanz erp sistemlerf yazici nda bu komutlasiyla birlikte basim yaptirabilirsiniz. reportsoftcopy burcu dikkate almaniz gerekiyor
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_ReceiptInq_ToDevice(string ZNum, string ReceiptNum, ref ReceiptInqRspParams ReceiptInqRspPrms)
        {
            // ZNum and ReceiptNum pick out the receipt to query. They are passed as strings with
            // no format check here.
            int iRet = Send_ReceiptInq_ToDevice(ZNum, ReceiptNum);

            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                ReceiptInqRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                ReceiptInqRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // ReportSoftCopy is the only reply data field besides the status fields. It is
            // converted by Utils.StringToISO_8859_9Str before it is stored.
            if (TranPrms.rspMem.ReportSoftCopy != null && TranPrms.rspMem.ReportSoftCopy != "")
                ReceiptInqRspPrms.ReportSoftCopy = Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReportSoftCopy);

            return iRet;
        }

        /// <summary>
        /// PowerOff elektron cihaz üzerinden elektron cihazinizi kapatmak icin kullanabilirsiniz.
        /// </summary>
        /// <returns>0:Success,Diger Degerlere Ait tablo dkmande tanimlanmistir.</returns>
        public int quadanex_PowerOFF_ToDevice(ref CommonRspParams commonRspPrms)
        {
            // Power-off takes no arguments and reports back only through the two common fields.
            int iRet = Send_PowerOFF_ToDevice();

            // After power-off, only InternalErrNum and TranStatus are copied, following the same
            // null-or-empty rule as the other commands.
            if (TranPrms.rspMem.InternalErrNum != null && TranPrms.rspMem.InternalErrNum != "")
                commonRspPrms.InternalErrNum = TranPrms.rspMem.InternalErrNum;

            if (TranPrms.rspMem.TranStatus != null && TranPrms.rspMem.TranStatus != "")
                commonRspPrms.TranStatus = TranPrms.rspMem.TranStatus;

            // The result of Send_PowerOFF_ToDevice is returned as it is.
            return iRet;
        }
    }
}
