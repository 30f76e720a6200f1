/*
 * Turns a parsed device reply held in TranPrms.rspMem into labelled text lines appended to
 * TranPrms.rtbTranResult, with one Display_..._Members method per reply kind; every one of them
 * returns 0. Most values go through DisplayMember with a label, while long text blocks such as
 * sold items, reports, currency tables and totals are appended directly under an upper-cased label
 * after passing through Utils.StringToISO_8859_9Str. Several methods also move the shared field
 * g_nDocumentStatus along a document's life: opening sets 3, 6, 7 or 8 from the request's
 * DocumentType prefix, an AA sale sets 2, a payment sets 4 or 9 from the remaining amount, and
 * closing sets 1 or 9. These updates run only when InternalErrNum is present and parses to zero,
 * so a failed reply leaves the previous status in place; Display_GMP3Pair_Members also copies any
 * positive TranStatus into the field.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using PCPOSOKC;

namespace BRIMEBEX
{
    public partial class BRIMEBEX
    {
        /// <summary>
        /// Shows the DF6F, DF02 and DF41 groups of the reply, preceded by error information: the
        /// raw internal error number, then its explanation or a timeout notice, then the DF6F error
        /// explanation, each section closed by a dashed rule.
        /// </summary>
        private int Display_GMP3Pair_Members(TranParams TranPrms)
        {
            // The raw number appears only when ErrRespCode is null; an empty ErrRespCode also
            // suppresses it, even though the DF6F explanation block further down skips empty
            // codes.
            if (TranPrms.rspMem.groupDF6F.ErrRespCode == null && TranPrms.rspMem.InternalErrNum != "") // Do not print internal errors for DO_ERRDISPLAY in DF6F
            {
                // Convert.ToInt32 on a null string returns 0, so a reply with no internal error
                // number prints as 0 [0x00]; an empty one prints nothing. For example "12" prints
                // as 12 [0x0C].
                DisplayMember(TranPrms.rtbTranResult, "InternalErrNum", TranPrms.rspMem.InternalErrNum + " " + string.Format("[0x{0:X2}]", Convert.ToInt32(TranPrms.rspMem.InternalErrNum)));
            }
            // Any non-empty number, including "0", gets an explanation from Utils.GetErrExplain,
            // and this branch takes precedence over the timeout notice below.
            if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null))
            {
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "InternalErrNum Exp.").ToUpper() + ": " + Utils.GetErrExplain(Convert.ToInt32(TranPrms.rspMem.InternalErrNum)) + "\n");
                TranPrms.rtbTranResult.AppendText("-------------------------------------- \n");
            }
            else if ((int)TranPrms.rspMem.ResponsedTag >= 11)
            {
                // Reached only when there is no internal error number; a reply whose ResponsedTag
                // has a numeric value of 11 or more is then reported as a timeout, with a newline
                // appended to the text handed to DisplayMember.
                TranPrms.rtbTranResult.AppendText("-------------------------------------- \n");
                DisplayMember(TranPrms.rtbTranResult, "ErrRespCode Expl.", "The operation timed out" + "\n");
            }

            // Independent of the blocks above, so a reply can show both the internal error
            // explanation and the DF6F one.
            if ((TranPrms.rspMem.groupDF6F.ErrRespCode != "") && (TranPrms.rspMem.groupDF6F.ErrRespCode != null)) // DO_ERRDISPLAY Group
            {
                // ErrRespCode must be a decimal integer string here; Convert.ToInt32 throws
                // FormatException on anything else.
                DisplayMember(TranPrms.rtbTranResult, "ErrRespCode Expl.",  Utils.GetErrExplain(Convert.ToInt32(TranPrms.rspMem.groupDF6F.ErrRespCode))  + "\n");
                TranPrms.rtbTranResult.AppendText("-------------------------------------- \n");
            }

            // The remaining DF6F, DF02 and DF41 fields are passed to DisplayMember in this fixed
            // order whether or not the reply filled them in; the order here is the order on
            // screen.
            DisplayMember(TranPrms.rtbTranResult, "VersionInfo", TranPrms.rspMem.groupDF6F.VersionInfo);

            DisplayMember(TranPrms.rtbTranResult, "ExtDevIndex", TranPrms.rspMem.groupDF6F.ExtDevIndex);
            DisplayMember(TranPrms.rtbTranResult, "keyInvalidationCnt", TranPrms.rspMem.groupDF6F.keyInvalidationCnt);

            DisplayMember(TranPrms.rtbTranResult, "status", TranPrms.rspMem.groupDF6F.status);

            DisplayMember(TranPrms.rtbTranResult, "TermSerial", TranPrms.rspMem.groupDF02.TermSerial);
            DisplayMember(TranPrms.rtbTranResult, "TraceNo", TranPrms.rspMem.groupDF02.TraceNo);
            DisplayMember(TranPrms.rtbTranResult, "TranDate", TranPrms.rspMem.groupDF02.TranDate);
            DisplayMember(TranPrms.rtbTranResult, "TranTime", TranPrms.rspMem.groupDF02.TranTime);
            DisplayMember(TranPrms.rtbTranResult, "EcrModel", TranPrms.rspMem.groupDF41.EcrModel);
            DisplayMember(TranPrms.rtbTranResult, "EcrRandomNumReq", TranPrms.rspMem.groupDF41.EcrRandomNumReq);
            DisplayMember(TranPrms.rtbTranResult, "EcrRandomNumRsp", TranPrms.rspMem.groupDF41.EcrRandomNumRsp);
            DisplayMember(TranPrms.rtbTranResult, "EncryptedMsg", TranPrms.rspMem.groupDF41.EncryptedMsg);
            DisplayMember(TranPrms.rtbTranResult, "EncryptedUnique", TranPrms.rspMem.groupDF41.EncryptedUnique);

            DisplayMember(TranPrms.rtbTranResult, "EcrSerial", TranPrms.rspMem.groupDF41.EcrSerial);
            DisplayMember(TranPrms.rtbTranResult, "EcrVendorName", TranPrms.rspMem.groupDF41.EcrVendorName);
            DisplayMember(TranPrms.rtbTranResult, "ExtDevModel", TranPrms.rspMem.groupDF41.ExtDevModel);
            DisplayMember(TranPrms.rtbTranResult, "ExtDevSerial", TranPrms.rspMem.groupDF41.ExtDevSerial);
            DisplayMember(TranPrms.rtbTranResult, "ExtDevVendorName", TranPrms.rspMem.groupDF41.ExtDevVendorName);

            // Key-exchange, certificate and signature fields are handed to DisplayMember
            // unchanged, without the ISO-8859-9 conversion that text blocks elsewhere receive.
            DisplayMember(TranPrms.rtbTranResult, "CryptgrmA", TranPrms.rspMem.groupDF6F.CryptgrmA);
            DisplayMember(TranPrms.rtbTranResult, "CryptgrmB", TranPrms.rspMem.groupDF6F.CryptgrmB);
            DisplayMember(TranPrms.rtbTranResult, "DHGenerator", TranPrms.rspMem.groupDF6F.DHGenerator);
            DisplayMember(TranPrms.rtbTranResult, "DHPrime", TranPrms.rspMem.groupDF6F.DHPrime);
            DisplayMember(TranPrms.rtbTranResult, "HMACVerifyVal", TranPrms.rspMem.groupDF6F.HMACVerifyVal);
            DisplayMember(TranPrms.rtbTranResult, "OkcCert", TranPrms.rspMem.groupDF6F.OkcCert);
            DisplayMember(TranPrms.rtbTranResult, "OkcSign", TranPrms.rspMem.groupDF6F.OkcSign);
            DisplayMember(TranPrms.rtbTranResult, "VendorPrivateField", TranPrms.rspMem.groupDF6F.VendorPrivateField);



            // Unlike the other methods here, the reply's own status number is copied into
            // g_nDocumentStatus. Only values above zero are taken: "3" sets 3, while "0" or a
            // negative value leaves the previous status untouched. Non-numeric text makes
            // Convert.ToInt32 throw FormatException.
            if ((TranPrms.rspMem.TranStatus != "") && (TranPrms.rspMem.TranStatus != null))
            {
                DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);
                int dStatus = System.Convert.ToInt32(TranPrms.rspMem.TranStatus);
                if (dStatus > 0)
                {
                    g_nDocumentStatus = dStatus;
                }
            }

            // The leading newline in the label puts a blank line before the Kcv entry, separating
            // it from the fields above.
            DisplayMember(TranPrms.rtbTranResult, "\nKenc Kcv", TranPrms.rspMem.groupDF6F.Kcv);

            return 0;
        }
        /// <summary>
        /// Heartbeat replies produce no output and change no state.
        /// </summary>
        private int Display_HeartBeat_Members(TranParams TranPrms)
        {
            return 0;
        }

        /// <summary>
        /// Ping reply: version, date and time, counters, fiscal and cashier ids, mode and status,
        /// then the location as a name.
        /// </summary>
        private int Display_Ping_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "AppVersion", TranPrms.rspMem.AppVersion);
            DisplayMember(TranPrms.rtbTranResult, "TranDate", TranPrms.rspMem.TranDate);
            DisplayMember(TranPrms.rtbTranResult, "TranTime", TranPrms.rspMem.TranTime);
            DisplayMember(TranPrms.rtbTranResult, "ZNum", TranPrms.rspMem.ZNum);
            DisplayMember(TranPrms.rtbTranResult, "ReceiptNum", TranPrms.rspMem.ReceiptNum);
            DisplayMember(TranPrms.rtbTranResult, "EJNum", TranPrms.rspMem.EJNum);
            DisplayMember(TranPrms.rtbTranResult, "Amount", TranPrms.rspMem.Amount);
            DisplayMember(TranPrms.rtbTranResult, "FiscalId", TranPrms.rspMem.FiscalId);
            DisplayMember(TranPrms.rtbTranResult, "CashierId", TranPrms.rspMem.CashierId);
            DisplayMember(TranPrms.rtbTranResult, "EcrMode", TranPrms.rspMem.EcrMode);

            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if ((TranPrms.rspMem.EcrLocation != "") && (TranPrms.rspMem.EcrLocation != null))
            {
                // EcrLocation is parsed as a decimal code: 1 to 6 map to the names below, for
                // example "2" shows Sale; any other number prints nothing, and non-numeric text
                // makes Convert.ToInt32 throw FormatException.
                switch (System.Convert.ToInt32(TranPrms.rspMem.EcrLocation))
                {
                    case 1:
                        DisplayMember(TranPrms.rtbTranResult, "EcrLocation", "Closed");
                        break;

                    case 2:
                        DisplayMember(TranPrms.rtbTranResult, "EcrLocation", "Sale");
                        break;
                    case 3:
                        DisplayMember(TranPrms.rtbTranResult, "EcrLocation", "Admin");
                        break;
                    case 4:
                        DisplayMember(TranPrms.rtbTranResult, "EcrLocation", "Service Mode");
                        break;
                    case 5:
                        DisplayMember(TranPrms.rtbTranResult, "EcrLocation", "Setttings");
                        break;
                    case 6:
                        DisplayMember(TranPrms.rtbTranResult, "EcrLocation", "Report");
                        break;

                }

            }


            return 0;
        }
        /// <summary>
        /// Only the document status is shown; the shared g_nDocumentStatus is not touched.
        /// </summary>
        private int Display_SetHeader_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        /// <summary>
        /// Handles replies from a single step (DO_TRAN, open, payment, close) or from a combined
        /// multi-command transaction; ResponsedTag decides which status updates run, while the
        /// common fields are printed for every tag.
        /// </summary>
        private int Display_MultiCmd_Tran_Members(TranParams TranPrms)
        {
            // AA -> [DO_TRAN]SALE
            if (TranPrms.rspMem.ResponsedTag == Tags.msgRSP_DoTran)
            {
                
                // DO_TRAN

                //----------------------------------------------
                if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null) &&
                (Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0) && (TranPrms.rspMem.ProcessType != "")
                    && (TranPrms.rspMem.ProcessType != null) && (TranPrms.rspMem.ProcessType.Length > 0) && (TranPrms.reqMem.ProcessType.Substring(0, 2) == "AA"))
                {
                    // Set only after a successful reply (InternalErrNum present and zero) whose
                    // response carries a ProcessType; the AA test reads the request's ProcessType,
                    // which needs at least two characters for Substring.
                    g_nDocumentStatus = 2;
                }
            }

            // Printed for every tag this method handles, whether or not the reply filled the
            // fields.
            DisplayMember(TranPrms.rtbTranResult, "TranDate", TranPrms.rspMem.TranDate);
            DisplayMember(TranPrms.rtbTranResult, "TranTime", TranPrms.rspMem.TranTime);
            DisplayMember(TranPrms.rtbTranResult, "ZNum", TranPrms.rspMem.ZNum);
            DisplayMember(TranPrms.rtbTranResult, "ReceiptNum", TranPrms.rspMem.ReceiptNum);
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);
            DisplayMember(TranPrms.rtbTranResult, "AcquirerId", TranPrms.rspMem.AcquirerId);
            DisplayMember(TranPrms.rtbTranResult, "Amount", TranPrms.rspMem.Amount);
            DisplayMember(TranPrms.rtbTranResult, "RemainAmount", TranPrms.rspMem.RemainAmount);
            DisplayMember(TranPrms.rtbTranResult, "SubTotalAmonut", TranPrms.rspMem.SubTotalAmonut);

            if ((TranPrms.rspMem.ReceiptUniqueNumber != "") && (TranPrms.rspMem.ReceiptUniqueNumber != null))
            {
                // Printed only when present; the value goes through Utils.StringToISO_8859_9Str
                // first, as the other free-text fields do.
                DisplayMember(TranPrms.rtbTranResult, "ReceiptUniqueNumber", Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReceiptUniqueNumber));
            }
            // Print Sales Items 

            if (TranPrms.rspMem.ResponsedTag == Tags.msgRSP_OpenDocument)
            {
                // Open Document

                if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null) &&
                    (Convert.ToInt32(TranPrms.rspMem.InternalErrNum)) == 0 && (TranPrms.rspMem.DocumentType != "")
                        && (TranPrms.rspMem.DocumentType != null) && (TranPrms.rspMem.DocumentType.Length > 0)) 
                {
                    // <DocumentStatus>2</DocumentStatus> -> Sale Doc opened
                    // <DocumentStatus>6</DocumentStatus> -> Invoice Doc opened ( hash code : 04)
                    // <DocumentStatus>7</DocumentStatus> -> MultiplSale Doc opened ( hash code : 07)
                    // <DocumentStatus>8</DocumentStatus> -> CloseBill, PostpaidBill, PrepaidBill Doc opened (hash code 05, 06, 08)

                    if (TranPrms.reqMem.DocumentType.Substring(0, 2) == "04")
                    {
                        // The prefix comes from the request's DocumentType, not the response's;
                        // the response's value only has to be non-empty for this block to run.
                        g_nDocumentStatus = 6;
                    }
                    else if (TranPrms.reqMem.DocumentType.Substring(0, 2) == "07")
                    {
                        g_nDocumentStatus = 7;
                    }
                    else if ((TranPrms.reqMem.DocumentType.Substring(0, 2) == "05") || (TranPrms.reqMem.DocumentType.Substring(0, 2) == "06") || (TranPrms.reqMem.DocumentType.Substring(0, 2) == "08"))
                    {
                        g_nDocumentStatus = 8;
                    }
                    else 
                    {
                        // Any other two-character prefix, for example "01", falls back to 3.
                        g_nDocumentStatus = 3;
                    }
                }
            }
            

            if (TranPrms.rspMem.SoldItems != "" && TranPrms.rspMem.SoldItems != null)
            {
                // The label is left-aligned in 20 characters and then upper-cased, so "SoldItems"
                // becomes SOLDITEMS followed by eleven spaces and ": ", with the item list
                // starting on the next line.
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "SoldItems").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.SoldItems) + "\n");
            }

            // DoPayment - CloseDocument

            //------------------------------------------
            if (TranPrms.rspMem.ResponsedTag == Tags.msgRSP_DoPayment || TranPrms.rspMem.ResponsedTag == Tags.msgRSP_MultiCmd_Tran)
            {
                // DO_PAYMENT

                if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null) && (Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0)
                    && (TranPrms.rspMem.RemainAmount != "") && (TranPrms.rspMem.RemainAmount != null))
                {
                    // Spaces, commas and dots are stripped before parsing, so "1.250,00" becomes
                    // "125000" and gives 9, while "0,00" becomes "000", parses to 0 and gives 4.
                    // The remaining digits must still fit in an int or Convert.ToInt32 throws
                    // OverflowException.
                    if (Convert.ToInt32(TranPrms.rspMem.RemainAmount.Replace(" ", "").Replace(",", "").Replace(".", "")) > 0)   // Remain Amount is left
                    {
                        g_nDocumentStatus = 9;	 // there is remain amount , Pay amount again. 
                    }
                    else // Remain Amount == 0 
                    {
                        g_nDocumentStatus = 4;   // Paid Amount is enough 	
                    }
                }
            }

            //------------------------------------------
            if (TranPrms.rspMem.ResponsedTag == Tags.msgRSP_CloseDocument || TranPrms.rspMem.ResponsedTag == Tags.msgRSP_MultiCmd_Tran)
            {
                // A multi-command reply matches both this block and the payment block above, which
                // runs first; this one then overwrites its 4 with 1 when nothing remains, or
                // repeats 9 and prints the reminder, so the close result is what stays.
                if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null) && (Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0)
                    && (TranPrms.rspMem.RemainAmount != "") && (TranPrms.rspMem.RemainAmount != null)) 
                {
                    if (Convert.ToInt32(TranPrms.rspMem.RemainAmount.Replace(" ", "").Replace(",", "").Replace(".", "")) == 0)
                    {
                        g_nDocumentStatus = 1;   // Close the doc
                    }
                    else  // Remain Amount is left
                    {
                        g_nDocumentStatus = 9;   // there is remain amount , Pay amount and then Close Document again. 
                        TranPrms.rtbTranResult.AppendText("\nThere is still remain amount, you have to pay the total amount before sending close document\n");
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Open-document reply: prints the header fields, then on success sets g_nDocumentStatus
        /// from the requested document type the same way the open branch of
        /// Display_MultiCmd_Tran_Members does, but without checking ResponsedTag.
        /// </summary>
        private int Display_OpenDocument_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "TranDate", TranPrms.rspMem.TranDate);
            DisplayMember(TranPrms.rtbTranResult, "TranTime", TranPrms.rspMem.TranTime);
            DisplayMember(TranPrms.rtbTranResult, "ZNum", TranPrms.rspMem.ZNum);
            DisplayMember(TranPrms.rtbTranResult, "ReceiptNum", TranPrms.rspMem.ReceiptNum);
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if ((TranPrms.rspMem.ReceiptUniqueNumber != "") && (TranPrms.rspMem.ReceiptUniqueNumber != null))
            {
                DisplayMember(TranPrms.rtbTranResult, "ReceiptUniqueNumber", Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReceiptUniqueNumber));
            }

            // Runs only when InternalErrNum parses to zero and the response names a document type;
            // a failed open leaves the previous status, and the request's DocumentType must have
            // at least two characters.
            if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null) &&
                (Convert.ToInt32(TranPrms.rspMem.InternalErrNum)) == 0 && (TranPrms.rspMem.DocumentType != "")
                    && (TranPrms.rspMem.DocumentType != null) && (TranPrms.rspMem.DocumentType.Length > 0))
            {
                // <DocumentStatus>6</DocumentStatus> -> Invoice Doc opened ( hash code : 04)
                // <DocumentStatus>7</DocumentStatus> -> MultiplSale Doc opened ( hash code : 07)
                // <DocumentStatus>8</DocumentStatus> -> CloseBill, PostpaidBill, PrepaidBill Doc opened (hash code 05, 06, 08)

                if (TranPrms.reqMem.DocumentType.Substring(0, 2) == "04")
                {
                    g_nDocumentStatus = 6;
                }
                else if (TranPrms.reqMem.DocumentType.Substring(0, 2) == "07")
                {
                    g_nDocumentStatus = 7;
                }
                else if ((TranPrms.reqMem.DocumentType.Substring(0, 2) == "05") || (TranPrms.reqMem.DocumentType.Substring(0, 2) == "06") || (TranPrms.reqMem.DocumentType.Substring(0, 2) == "08"))
                {
                    g_nDocumentStatus = 8;
                }
                else
                {  
                    // Other prefixes fall back to 3, as in Display_MultiCmd_Tran_Members.
                    g_nDocumentStatus = 3;
                }
            }


            return 0;
        }

        /// <summary>
        /// Close-document reply: shows what is left to pay and the status, then decides whether the
        /// document counts as closed.
        /// </summary>
        private int Display_CloseDocument_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "RemainAmount", TranPrms.rspMem.RemainAmount);
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null) && (Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0)
                && (TranPrms.rspMem.RemainAmount != "") && (TranPrms.rspMem.RemainAmount != null))
            {
                // Separators are removed before parsing: "0.00" gives 0 and closes the document
                // (1), while "12,50" gives 1250 and leaves it awaiting payment (9) with a reminder
                // in the output.
                if (Convert.ToInt32(TranPrms.rspMem.RemainAmount.Replace(" ", "").Replace(",", "").Replace(".", "")) == 0)
                {
                    g_nDocumentStatus = 1;   // Close the doc
                }
                else  // Remain Amount is left
                {
                    g_nDocumentStatus = 9;   // there is remain amount , Pay amount and then Close Document again. 
                    TranPrms.rtbTranResult.AppendText("\nThere is still remain amount, you have to pay the total amount before sending close document\n");
                }
            }

            return 0;
        }

       


        /// <summary>
        /// DO_TRAN reply: counters, status, subtotal and the sold item list; a successful AA
        /// request moves the status to 2.
        /// </summary>
        private int Display_DoTran_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "ZNum", TranPrms.rspMem.ZNum);
            DisplayMember(TranPrms.rtbTranResult, "ReceiptNum", TranPrms.rspMem.ReceiptNum);
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);
            DisplayMember(TranPrms.rtbTranResult, "SubTotalAmonut", TranPrms.rspMem.SubTotalAmonut);

            if (TranPrms.rspMem.SoldItems != "" && TranPrms.rspMem.SoldItems != null)
            {
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "SoldItems").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.SoldItems) + "\n");
            }

            //----------------------------------------------
            if ((TranPrms.rspMem.InternalErrNum != "")  && (TranPrms.rspMem.InternalErrNum != null)  && 
                (Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0)  && (TranPrms.rspMem.ProcessType != "")  
                    && (TranPrms.rspMem.ProcessType != null) && (TranPrms.rspMem.ProcessType.Length > 0) && (TranPrms.reqMem.ProcessType.Substring(0, 2) == "AA"))
            {
                // Same rule as the DO_TRAN branch of Display_MultiCmd_Tran_Members: success, a
                // non-empty response ProcessType and a request ProcessType beginning with AA.
                g_nDocumentStatus = 2;
            }

            return 0;
        }

        /// <summary>
        /// Receipt totals reply; the soft copy of the report, when present, is appended as a text
        /// block below the totals.
        /// </summary>
        private int Display_GetReceiptTot_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "ReceiptNum", TranPrms.rspMem.ReceiptNum);
            DisplayMember(TranPrms.rtbTranResult, "Amount", TranPrms.rspMem.Amount);
            DisplayMember(TranPrms.rtbTranResult, "RemainAmount", TranPrms.rspMem.RemainAmount);
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if (TranPrms.rspMem.ReportSoftCopy != "" && TranPrms.rspMem.ReportSoftCopy != null)
            {
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "ReportSoftCopy").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReportSoftCopy) + "\n");
            }

            return 0;
        }

       


        /// <summary>
        /// Payment reply; on success the remaining amount chooses between another payment (9) and a
        /// fully paid document (4).
        /// </summary>
        private int Display_DoPayment_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "ZNum", TranPrms.rspMem.ZNum);
            DisplayMember(TranPrms.rtbTranResult, "ReceiptNum", TranPrms.rspMem.ReceiptNum);
            DisplayMember(TranPrms.rtbTranResult, "Amount", TranPrms.rspMem.Amount);
            DisplayMember(TranPrms.rtbTranResult, "AcquirerId", TranPrms.rspMem.AcquirerId);
            DisplayMember(TranPrms.rtbTranResult, "RemainAmount", TranPrms.rspMem.RemainAmount);
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

           

                if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null) && (Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0)
                    && (TranPrms.rspMem.RemainAmount != "") && (TranPrms.rspMem.RemainAmount != null))
                {
                    // For example "5,00" becomes "500", which is above zero and gives 9, while "0"
                    // gives 4. A negative remainder such as "-1,00" becomes -100 and also gives 4,
                    // since only values above zero count as outstanding.
                    if (Convert.ToInt32(TranPrms.rspMem.RemainAmount.Replace(" ", "").Replace(",", "").Replace(".", "")) > 0)   // Remain Amount is bigger than zero
                    {
                        g_nDocumentStatus = 9;	 // there is remain amount , Pay amount again. 
                    }
                    else // Remain Amount == 0 
                    {
                        g_nDocumentStatus = 4;   // Paid Amount is enough 	
                    }
                }
            
            return 0;
        }
        /// <summary>
        /// Free-print reply carries only the status; no document state changes.
        /// </summary>
        private int Display_FreePrint_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }
        /// <summary>
        /// Report reply: status, then the report's soft copy as a text block when one was returned.
        /// </summary>
        private int Display_PrintReport_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if (TranPrms.rspMem.ReportSoftCopy != "" && TranPrms.rspMem.ReportSoftCopy != null)
            {
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "ReportSoftCopy").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReportSoftCopy) + "\n");
            }

            return 0;
        }

        /// <summary>
        /// Exchange-rate reply: the CurrTable text is appended under its own upper-cased label
        /// line, with the table starting on the next line.
        /// </summary>
        private int Display_GetExchange_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if (TranPrms.rspMem.CurrTable != "" && TranPrms.rspMem.CurrTable != null)
            {
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "CurrTable").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.CurrTable) + "\n");
            }

            return 0;
        }

       

       

        /// <summary>
        /// VAT rate reply: prints eight rates read from fixed four-character slices of VatRates,
        /// but only for a GetVatRates request whose reply carries error number zero.
        /// </summary>
        private int Display_GetVatRates_Members(TranParams TranPrms)
        {
            if (TranPrms.ReqTag == Tags.msgREQ_GetVatRates)
            {
                // Convert.ToUInt32 turns a null number into 0, so a reply without InternalErrNum
                // is treated as successful; an empty string throws FormatException instead.
                if (Convert.ToUInt32(TranPrms.rspMem.InternalErrNum) == (UInt32)(0))
                {
                    TranPrms.rtbTranResult.AppendText("======== VAT RATES ======== \n");
                    // Slices start at 0, 4, 8 up to 28, so VatRates needs at least 32 characters.
                    // Each slice is parsed as a number, which drops leading zeros: "0018" prints
                    // 18.
                    TranPrms.rtbTranResult.AppendText("VAT 1 RATE....: " + Convert.ToUInt32(TranPrms.rspMem.VatRates.Substring(0, 4)).ToString() + "\n");
                    TranPrms.rtbTranResult.AppendText("VAT 2 RATE....: " + Convert.ToUInt32(TranPrms.rspMem.VatRates.Substring(4, 4)).ToString() + "\n");
                    TranPrms.rtbTranResult.AppendText("VAT 3 RATE....: " + Convert.ToUInt32(TranPrms.rspMem.VatRates.Substring(8, 4)).ToString() + "\n");
                    TranPrms.rtbTranResult.AppendText("VAT 4 RATE....: " + Convert.ToUInt32(TranPrms.rspMem.VatRates.Substring(12, 4)).ToString() + "\n");
                    TranPrms.rtbTranResult.AppendText("VAT 5 RATE....: " + Convert.ToUInt32(TranPrms.rspMem.VatRates.Substring(16, 4)).ToString() + "\n");
                    TranPrms.rtbTranResult.AppendText("VAT 6 RATE....: " + Convert.ToUInt32(TranPrms.rspMem.VatRates.Substring(20, 4)).ToString() + "\n");
                    TranPrms.rtbTranResult.AppendText("VAT 7 RATE....: " + Convert.ToUInt32(TranPrms.rspMem.VatRates.Substring(24, 4)).ToString() + "\n");
                    TranPrms.rtbTranResult.AppendText("VAT 8 RATE....: " + Convert.ToUInt32(TranPrms.rspMem.VatRates.Substring(28, 4)).ToString() + "\n");
                }
            }

            return 0;
        }

        /// <summary>
        /// Receipt inquiry reply shows the status and any soft copy, in the same form as
        /// Display_PrintReport_Members.
        /// </summary>
        private int Display_ReceiptInq_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if (TranPrms.rspMem.ReportSoftCopy != "" && TranPrms.rspMem.ReportSoftCopy != null)
            {
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "ReportSoftCopy").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.ReportSoftCopy) + "\n");
            }

            return 0;
        }

        /// <summary>
        /// Cashier login reply shows only the status.
        /// </summary>
        private int Display_CashierLogin_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_ChangeEcrMode_Members(TranParams TranPrms)
        {

            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);


            return 0;
        }

        /// <summary>
        /// Restart reply shows only the status; g_nDocumentStatus keeps whatever value it had.
        /// </summary>
        private int Display_RestartApp_Members(TranParams TranPrms)
        {

            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);


            return 0;
        }


        private int Display_SetPLU_Members(TranParams TranPrms)
        {

            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);


            return 0;
        }

        /// <summary>
        /// Batch transaction reply: same output and AA rule as Display_DoTran_Members, except that
        /// the subtotal is not shown.
        /// </summary>
        private int Display_BatchTran_Members(TranParams TranPrms)
        {


            DisplayMember(TranPrms.rtbTranResult, "ZNum", TranPrms.rspMem.ZNum);
            DisplayMember(TranPrms.rtbTranResult, "ReceiptNum", TranPrms.rspMem.ReceiptNum);
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if (TranPrms.rspMem.SoldItems != "" && TranPrms.rspMem.SoldItems != null)
            {
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "SoldItems").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.SoldItems) + "\n");
            }

            //----------------------------------------------
            if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null) &&
                (Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0) && (TranPrms.rspMem.ProcessType != "")
                    && (TranPrms.rspMem.ProcessType != null) && (TranPrms.rspMem.ProcessType.Length > 0) && (TranPrms.reqMem.ProcessType.Substring(0, 2) == "AA"))
            {
                // Sale in progress after a successful AA request; the request's ProcessType must
                // have at least two characters.
                g_nDocumentStatus = 2;
            }

            return 0;
        }


        private int Display_GetBankList_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);
            // The bank data is passed to DisplayMember as is, without the ISO-8859-9 conversion
            // that the block fields get.
            DisplayMember(TranPrms.rtbTranResult, "SentBankData", TranPrms.rspMem.SentBankData);
            return 0;
        }


        private int Display_GetDepList_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);


            if (TranPrms.rspMem.DepartmentInfo != "" && TranPrms.rspMem.DepartmentInfo != null)
            {
                // The department list arrives as one text block and is shown under its own
                // upper-cased label.
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "DepartmentInfo").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.DepartmentInfo) + "\n");
            }

            return 0;
        }

        private int Display_SetDepList_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);


            return 0;
        }

        private int Display_GetPLUList_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);


            if (TranPrms.rspMem.DepartmentInfo != "" && TranPrms.rspMem.DepartmentInfo != null)
            {
                // The PLU list reply is shown from the DepartmentInfo field under the
                // DepartmentInfo label, exactly as Display_GetDepList_Members does.
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "DepartmentInfo").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.DepartmentInfo) + "\n");
            }

            return 0;
        }


        private int Display_SetGroup_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);


            return 0;
        }

        private int Display_PowerOFF_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);


            return 0;
        }


        private int Display_GetDailyTotals_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if (TranPrms.rspMem.DailyTotals != "" && TranPrms.rspMem.DailyTotals != null)
            {
                // Daily totals are appended as a block only when the reply returned them.
                TranPrms.rtbTranResult.AppendText(string.Format("{0,-20}", "DailyTotals").ToUpper() + ": \n" + Utils.StringToISO_8859_9Str(TranPrms.rspMem.DailyTotals) + "\n");
            }

            return 0;
        }

        /// <summary>
        /// Car park reply: counters, amount and status; no document state is changed.
        /// </summary>
        private int Display_CarPark_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "ZNum", TranPrms.rspMem.ZNum);
            DisplayMember(TranPrms.rtbTranResult, "ReceiptNum", TranPrms.rspMem.ReceiptNum);
            DisplayMember(TranPrms.rtbTranResult, "Amount", TranPrms.rspMem.Amount);
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_CashierLogout_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);


            return 0;
        }

        /// <summary>
        /// Meal application list reply: after the status, the list text is appended only for a
        /// GetMealAppList tag with InternalErrNum present and zero.
        /// </summary>
        private int Display_GetMealAppList_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            if (TranPrms.rspMem.ResponsedTag == Tags.msgRSP_GetMealAppList)
            {


                if ((TranPrms.rspMem.InternalErrNum != "") && (TranPrms.rspMem.InternalErrNum != null) &&
                    (Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0))
                {
                    if (TranPrms.rspMem.MealAppList != "" && TranPrms.rspMem.MealAppList != null)
                    {
                        // Appended after conversion with no label and no added newline, so the
                        // list's own line breaks shape the output.
                        TranPrms.rtbTranResult.AppendText(Utils.StringToISO_8859_9Str(TranPrms.rspMem.MealAppList));
                    }

                    string[] sMealAppLines = System.Text.RegularExpressions.Regex.Split(Utils.StringToISO_8859_9Str(TranPrms.rspMem.MealAppList), "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                }
            }


            return 0;
        }

        private int Display_SetExchange_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_EcrConfig_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_SetPaperStatus_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_OpenDrawer_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_GetDrawerStat_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_GetUniqueId_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_AccountEnd_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_AccountInfo_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        private int Display_CardInfo_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }

        /// <summary>
        /// Drawer reply: the status, then the drawer total through DisplayMember.
        /// </summary>
        private int Display_Drawer_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);
            DisplayMember(TranPrms.rtbTranResult, "DrawerTotalAmount", TranPrms.rspMem.DrawerTotalAmount);

            return 0;
        }

        /// <summary>
        /// Non-tax item reply shows only the status.
        /// </summary>
        private int Display_NonTaxItem_Members(TranParams TranPrms)
        {
            DisplayMember(TranPrms.rtbTranResult, "DocumentStatus", TranPrms.rspMem.TranStatus);

            return 0;
        }
    }
}
