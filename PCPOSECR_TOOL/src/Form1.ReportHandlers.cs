/*
 * Builds report-print requests from the form's input controls, sends each one to a device through
 * the paygo object, and writes the reply into the rtbDisplay box. Every button handler follows the
 * same path: create a fresh request and response pair, set each field it doesn't use to "", fill
 * the report type and its range fields from text boxes or date pickers, check that the required
 * boxes are not empty, call quadanex_PrintReport_ToDevice, and read the command tag and response
 * fields for display only after that call returns. Handlers whose inputs come only from date
 * pickers, or that need no input, send without any check. The KeyPress handlers at the end filter
 * which characters can be typed into the numeric boxes.
 */
using System;
using System.Windows.Forms;
using static BRIMEBEX.BRIMEBEX;

namespace PCPOSECR_TOOL
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Asks for a report over a range bounded by start and end Z numbers and start and end
        /// receipt numbers. All four boxes must be non-empty, or the click does nothing and nothing
        /// is shown.
        /// </summary>
        private void BtnPeriodicZR_Click(object sender, EventArgs e)
        {
            // A new request and response pair is built on every click, so no value from an earlier
            // click can carry over into this one.
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            // Each report handler in this class sets all fourteen request fields, even the ones it
            // leaves empty, so none is left at whatever the class initialises it to.
            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            // "{0:x3}" writes the number as lowercase hexadecimal, padded to at least three
            // digits. 0x342002 already has six hex digits, so it becomes "342002" with no padding;
            // only values below 0x100 would gain leading zeros.
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x342002);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            // The box text goes in exactly as typed. Nothing here trims it or parses it as a
            // number, so the device receives the raw string.
            PrintReportReqPrms.StartZNo = txtPeriodicZR_RCpyStartZ.Text;
            PrintReportReqPrms.EndZNo = txtPeriodicZR_RCpyFinishZ.Text;
            PrintReportReqPrms.StartRNo = txtPeriodicZR_RCpyStartR.Text;
            PrintReportReqPrms.EndRNo = txtPeriodicZR_RCpyFinishR.Text;
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            // Only Length is tested, so a box holding just spaces passes. When any box is empty
            // the method returns silently, with no call and no message.
            if (PrintReportReqPrms.StartZNo.Length > 0 && PrintReportReqPrms.StartRNo.Length > 0 && PrintReportReqPrms.EndZNo.Length > 0 && PrintReportReqPrms.EndRNo.Length > 0)
            {
                // The response goes by ref, so the call fills or replaces it. The display lines
                // below must stay after this call, or they would show an empty response.
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                // The command name is read from paygo's own TranPrms state, not from the response
                // object, so it reflects whatever exchange paygo last stored there.
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                // The error number goes through DisplayRespCode, while the other fields go through
                // DisplayMember. Note that TranStatus is shown under the label "DocumentStatus".
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Asks for a report at one date and time plus one receipt number. Only the receipt box is
        /// checked, because a DateTimePicker always holds a value.
        /// </summary>
        private void BtnSingleDTR_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x341003);
            // "yyMMdd" gives six digits: a two-digit year, month and day, each zero-padded. Only
            // the date part of this picker is used.
            PrintReportReqPrms.StartDate = dtpSingleDTR_RCpyStartD.Value.ToString("yyMMdd");
            PrintReportReqPrms.EndDate = "";
            // "HHmmss" is a 24-hour clock, so 2:05:09 PM becomes "140509". Only the time part of
            // this picker is used, so the date picker and the time picker each supply half of the
            // moment.
            PrintReportReqPrms.StartTime = dtpSingleDTR_RCpyStartT.Value.ToString("HHmmss");
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = txtSingleDTR_RCpyStartR.Text;
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            // The end fields stay "", so the request names a single receipt rather than a range.
            if (PrintReportReqPrms.StartRNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Asks for a report on one Z number and one receipt number. Both boxes are required, and
        /// the end fields stay empty.
        /// </summary>
        private void BtnSingleZR_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x341002);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = txtSingleZR_RCpyStartZ.Text;
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = txtSingleZR_RCpyStartR.Text;
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            // If either box is empty, nothing is sent and nothing is displayed.
            if (PrintReportReqPrms.StartZNo.Length > 0 && PrintReportReqPrms.StartRNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Asks for a report at a single date and time taken only from two pickers. There is no
        /// emptiness check, so every click sends a request.
        /// </summary>
        private void BtnSingleDT_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x341001);
            // Same six-digit date layout as the other date fields; no end date or time is sent.
            PrintReportReqPrms.StartDate = dtpSingleDT_RCpyStartD.Value.ToString("yyMMdd");
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = dtpSingleDT_RCpyStartT.Value.ToString("HHmmss");
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
        }

        /// <summary>
        /// Asks for a report over a Z-number range combined with a start and end time. Dates are
        /// left empty, and only the two Z boxes are checked.
        /// </summary>
        private void BtnPeriodicZT_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x342004);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            // The two times are sent as picked. Nothing here compares them, so whatever order they
            // are in reaches the device unchanged.
            PrintReportReqPrms.StartTime = dtpPeriodicZT_RCpyStartT.Value.ToString("HHmmss");
            PrintReportReqPrms.EndTime = dtpPeriodicZT_RCpyFinishT.Value.ToString("HHmmss");
            PrintReportReqPrms.StartZNo = txtPeriodicZT_RCpyStartZ.Text;
            PrintReportReqPrms.EndZNo = txtPeriodicZT_RCpyFinishZ.Text;
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            // The time pickers always hold a value, so the Z boxes are the only inputs that can
            // block the request.
            if (PrintReportReqPrms.StartZNo.Length > 0 && PrintReportReqPrms.EndZNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Asks for a report over a full date-and-time range read from four pickers. There is no
        /// check, so the request is always sent.
        /// </summary>
        private void BtnRDetailDT_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x330001);
            // Start date and start time come from separate pickers, and so do the end date and end
            // time. Each pair joins into one bound only on the device side, as two fields.
            PrintReportReqPrms.StartDate = dtpReceiptDetailDT_StartD.Value.ToString("yyMMdd");
            PrintReportReqPrms.EndDate = dtpReceiptDetailDT_FinishD.Value.ToString("yyMMdd");
            PrintReportReqPrms.StartTime = dtpReceiptDetailDT_StartT.Value.ToString("HHmmss");
            PrintReportReqPrms.EndTime = dtpReceiptDetailDT_FinishT.Value.ToString("HHmmss");
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
        }

        /// <summary>
        /// Asks for a report over a Z-number range and a receipt-number range. All four boxes must
        /// be non-empty before anything is sent.
        /// </summary>
        private void BtnRDetailZR_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x330002);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = txtReceiptDetailZR_StartZ.Text;
            PrintReportReqPrms.EndZNo = txtReceiptDetailZR_FinishZ.Text;
            PrintReportReqPrms.StartRNo = txtReceiptDetailZR_StartR.Text;
            PrintReportReqPrms.EndRNo = txtReceiptDetailZR_FinishR.Text;
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            // The same four-box rule as the periodic Z report above, only tested in a different
            // order; the outcome is the same.
            if (PrintReportReqPrms.StartZNo.Length > 0 && PrintReportReqPrms.EndZNo.Length > 0 && PrintReportReqPrms.StartRNo.Length > 0 && PrintReportReqPrms.EndRNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Asks for a report over a range of PLU numbers from two boxes. Every other field except
        /// the report type stays empty, and both boxes are required.
        /// </summary>
        private void BtnXPLUSale_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x100010);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = txtXPLUSaleP1.Text;
            PrintReportReqPrms.EndPLUNo = txtXPLUSaleP2.Text;

            // With an empty PLU box the click returns without sending and without any output.
            if (PrintReportReqPrms.StartPLUNo.Length > 0 && PrintReportReqPrms.EndPLUNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Same shape as the handler above, with its own report type and its own pair of PLU boxes.
        /// </summary>
        private void BtnXPLUPgm_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x100020);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = txtXPLUPgmP1.Text;
            PrintReportReqPrms.EndPLUNo = txtXPLUPgmP2.Text;

            // Both PLU boxes must be non-empty, or the request is not sent.
            if (PrintReportReqPrms.StartPLUNo.Length > 0 && PrintReportReqPrms.EndPLUNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Another PLU-range request with a different report type and boxes. The same two-box
        /// requirement applies.
        /// </summary>
        private void BtnZPLUSale_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            // 0x200010 formats to "200010". The "{0:x3}" width never shortens a longer number.
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x200010);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = txtZPLUSaleP1.Text;
            PrintReportReqPrms.EndPLUNo = txtZPLUSaleP2.Text;

            if (PrintReportReqPrms.StartPLUNo.Length > 0 && PrintReportReqPrms.EndPLUNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Asks for a report over a date range from two pickers, with times left empty. It is
        /// always sent, since pickers cannot be empty.
        /// </summary>
        private void BtnFMReport_ZDetail_DD_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x400101);
            // Only the date parts are sent. Any time shown in these pickers is dropped by the
            // "yyMMdd" format.
            PrintReportReqPrms.StartDate = dtpFMReport_ZDetail_D1.Value.ToString("yyMMdd");
            PrintReportReqPrms.EndDate = dtpFMReport_ZDetail_D2.Value.ToString("yyMMdd");
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
        }

        /// <summary>
        /// Asks for the same kind of request by Z-number range instead of dates. Both Z boxes are
        /// required.
        /// </summary>
        private void BtnFMReport_ZDetail_ZZ_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x400105);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            // The two box values go in as typed. Nothing checks that the start is below the end.
            PrintReportReqPrms.StartZNo = txtFMReport_ZDetail_Z1.Text;
            PrintReportReqPrms.EndZNo = txtFMReport_ZDetail_Z2.Text;
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

                if (PrintReportReqPrms.StartZNo.Length > 0 && PrintReportReqPrms.EndZNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Date-range request from two pickers with its own report type. It is always sent.
        /// </summary>
        private void BtnFMReport_ZSummry_DD_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x400201);
            PrintReportReqPrms.StartDate = dtpFMReport_ZSummry_D1.Value.ToString("yyMMdd");
            PrintReportReqPrms.EndDate = dtpFMReport_ZSummry_D2.Value.ToString("yyMMdd");
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
        }

        /// <summary>
        /// Z-range request with its own report type. It is sent only when both boxes are filled.
        /// </summary>
        private void BtnFMReport_ZSummry_ZZ_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x400205);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = txtFMReport_ZSummry_Z1.Text;
            PrintReportReqPrms.EndZNo = txtFMReport_ZSummry_Z2.Text;
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            if (PrintReportReqPrms.StartZNo.Length > 0 && PrintReportReqPrms.EndZNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Asks for a report on a single Z number, placed in StartZNo with EndZNo left empty. It is
        /// sent only if the box is non-empty.
        /// </summary>
        private void BtnFMReport_Sale_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x400305);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = txtFMReport_Sale.Text;
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            if (PrintReportReqPrms.StartZNo.Length > 0)
            {
                paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
                DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
                DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
                DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
                DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
            }
        }

        /// <summary>
        /// Chooses one of four slip report types from the combo box's selected item. For items "1"
        /// to "3", the Z number, receipt number, EkuNo box, acquirer id and combo text must all be
        /// non-empty. For item "5", only the acquirer id is needed. Any other item, or a failed
        /// check, leaves ReportType empty, so nothing is sent.
        /// </summary>
        private void BtnBankSlipCopy_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            // Unlike the other handlers, this one fills AcquirerId, ZNum and ReceiptNum from boxes
            // and starts with ReportType empty. Only the switch below can set ReportType.
            PrintReportReqPrms.AcquirerId = txtSlipCopy_AcquirerID.Text;
            PrintReportReqPrms.ZNum = txtSlipCopy_ZNo.Text;
            PrintReportReqPrms.ReceiptNum = txtSlipCopy_FisNo.Text;
            PrintReportReqPrms.ReportType = "";
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            // This value only takes part in the non-empty check for items "1" to "3".
            string EkuNo = txtSlipCopy_EkuNo.Text;
            // The item's Value drives the choice of report type, while the displayed Text is read
            // separately, only to test that it is not empty.
            ComboboxItem item = (ComboboxItem)cmbPrintReportSlipType.Items[cmbPrintReportSlipType.SelectedIndex];
            string address = item.Value;
            string dispVal = cmbPrintReportSlipType.Text;

            // Example: an item with Value "2" and all five values filled sets "700001". An item
            // with Value "5" and an acquirer id sets "700003", whatever the other boxes hold.
            switch (address)
            {
                case "1":
                case "2":
                case "3":
                    if (PrintReportReqPrms.ZNum.Length > 0 && PrintReportReqPrms.ReceiptNum.Length > 0 && EkuNo.Length > 0 && PrintReportReqPrms.AcquirerId.Length > 0 && dispVal.Length > 0)
                    {
                        // The inner switch tests the same value the outer case just matched, so
                        // exactly one of the three types is set here.
                        switch (item.Value)
                        {
                            case "1":
                                PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x700000);
                                break;
                            case "2":
                                PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x700001);
                                break;
                            case "3":
                                PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x700002);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case "5":
                    // Item "5" needs only the acquirer id. Z number, receipt number and EkuNo may
                    // be empty.
                    if (PrintReportReqPrms.AcquirerId.Length > 0)
                    {
                        switch (item.Value)
                        {
                            case "5":
                                PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x700003);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }

            // Without a report type (a required box left empty, or another slip type) nothing is
            // sent.
            if (PrintReportReqPrms.ReportType.Length == 0)
                return;
            // At this point ReportType is known to be non-empty, because of the early return
            // above.
            paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
        }

        /// <summary>
        /// Asks for a copy report for one Z number, which goes in ZNum rather than StartZNo. There
        /// is no emptiness check, so an empty box sends ZNum "".
        /// </summary>
        private void BtnZReport_Copy_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = txtZReportCopy_ZNo.Text;
            PrintReportReqPrms.ReceiptNum = "";
            // The report type is fixed; only the Z number varies between clicks.
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x200020);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
        }

        /// <summary>
        /// Sends a request with only the report type set and no input from any control, so every
        /// click sends the identical request.
        /// </summary>
        private void TsAuditMyReport_Click(object sender, EventArgs e)
        {
            PrintReportReqParams PrintReportReqPrms = new PrintReportReqParams();
            PrintReportRspParams PrintReportRspPrms = new PrintReportRspParams();

            PrintReportReqPrms.AcquirerId = "";
            PrintReportReqPrms.ZNum = "";
            PrintReportReqPrms.ReceiptNum = "";
            PrintReportReqPrms.ReportType = string.Format("{0:x3}", 0x500001);
            PrintReportReqPrms.StartDate = "";
            PrintReportReqPrms.EndDate = "";
            PrintReportReqPrms.StartTime = "";
            PrintReportReqPrms.EndTime = "";
            PrintReportReqPrms.StartZNo = "";
            PrintReportReqPrms.EndZNo = "";
            PrintReportReqPrms.StartRNo = "";
            PrintReportReqPrms.EndRNo = "";
            PrintReportReqPrms.StartPLUNo = "";
            PrintReportReqPrms.EndPLUNo = "";

            // The reply is displayed the same way as for every other report.
            paygo.quadanex_PrintReport_ToDevice(PrintReportReqPrms, ref PrintReportRspPrms);
            DisplayCommandName(rtbDisplay, paygo.TranPrms.rspMem.ResponsedTag);
            DisplayRespCode(rtbDisplay, "InternalErrNum", PrintReportRspPrms.InternalErrNum);
            DisplayMember(rtbDisplay, "DocumentStatus", PrintReportRspPrms.TranStatus);
            DisplayMember(rtbDisplay, "ReportSoftCopy", PrintReportRspPrms.ReportSoftCopy);
        }

        /// <summary>
        /// Blocks a typed key by setting Handled when it is not a digit, not a control character
        /// (such as Backspace), and not punctuation. Char.IsPunctuation accepts '.', ',', '-' and
        /// '/', but not '+' or '$', which count as symbols.
        /// </summary>
        private void txtRcptBeginCommision_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char.IsDigit accepts any Unicode decimal digit, not only '0' to '9'.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }        

        /// <summary>
        /// Stricter than the other filters: punctuation is not allowed, so only digits and control
        /// keys get through; '.' and ',' are blocked.
        /// </summary>
        private void txtRcptBegin_Amount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same rule as the first filter: digits, control keys and punctuation are allowed, and
        /// everything else is dropped.
        /// </summary>
        private void txtVkn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same digit, control and punctuation rule.
        /// </summary>
        private void txtTckn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same rule, so letters cannot be typed here; only digits and punctuation can.
        /// </summary>
        private void TxtCashierPwd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same rule as above, for the start Z box of the periodic Z report. Only typed keys are
        /// filtered.
        /// </summary>
        private void TxtPeriodicZR_RCpyStartZ_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same rule, for the matching end Z box.
        /// </summary>
        private void TxtPeriodicZR_RCpyFinishZ_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same rule, for the start receipt box.
        /// </summary>
        private void TxtPeriodicZR_RCpyStartR_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same rule, for the end receipt box.
        /// </summary>
        private void TxtPeriodicZR_RCpyFinishR_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same rule, for the receipt box of the single date-time report.
        /// </summary>
        private void TxtSingleDTR_RCpyStartR_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same rule, for the Z box of the single Z report.
        /// </summary>
        private void TxtSingleZR_RCpyStartZ_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Same rule, for the receipt box of the single Z report.
        /// </summary>
        private void TxtSingleZR_RCpyStartR_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && !Char.IsPunctuation(e.KeyChar))
                e.Handled = true;
        }
    }
}
