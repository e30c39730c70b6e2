
/*
 * Implements IDialogManager for optimization reports by turning user prompts into typed answers.
 * Each public method passes the owner window, text from Resources.beeOptimizationDialogManager
 * getters, strings from Resources.frmEditData.DecodeString and fixed trailing values to
 * Resources.DataManager.ShowTaskDialog, then maps the integer it returns. A result of 100 or 101
 * selects a specific answer, and any other value falls back to a cancel or false result. The
 * methods keep no state between calls, so they can run in any order. Two static helpers each
 * forward one value to a chart or a book.
 */
using beeChart;
using static beeOptimizer.ResultAnalyzer;
using System.Windows.Forms;

namespace beeChart
{
    public partial class beeOptimizationDialogManager : IDialogManager
    {
        /// <summary>
        /// Returns true only when ShowTaskDialog yields 100, so 101 or any other value gives false.
        /// The string array here holds two entries, while the other three methods pass three.
        /// </summary>
        public bool ErroreDiSalavataggioSuDiscoVuoiChiudereUgualmente(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            return Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(Resources.beeOptimizationDialogManager.GetDescription(), Resources.beeOptimizationDialogManager.GetTooltipText(), new string[2]
            {
        Resources.beeOptimizationDialogManager.GetErrorText(),
        Resources.beeOptimizationDialogManager.GetFooterText()
            }, form, Resources.frmEditData.DecodeString(typeof(Charting.BacktestChartPanel), 1554630097, 7), Resources.frmEditData.DecodeString(typeof(Charting.ChartSelectionForm.SortKeyCache), 1554630096, 6), false, Resources.frmEditData.DecodeString(typeof(ctlChart2.OptimizationParameterHolder), 1554630102, 0), 'Ƴ', 509) == 100;
        }

        /// <summary>
        /// Maps ShowTaskDialog's result onto the save-on-close answer: 100 gives
        /// OK_SalvaIlReportPrimaDiChiudere and 101 gives
        /// No_ChiudiLlReportSubitoeNONSalvareIlReportCorrente.
        /// </summary>
        public RichiestaSalvataggioSuChiusuraReport_ReturnValues RichiestaSalvataggioSuChiusuraReport(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            int result = Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(Resources.beeOptimizationDialogManager.GetHeaderText(), Resources.beeOptimizationDialogManager.GetMessageText(), new string[3]
            {
        Resources.beeOptimizationDialogManager.GetCaption(),
        Resources.beeOptimizationDialogManager.GetLabelText(),
        Resources.beeOptimizationDialogManager.GetTitleText()
            }, form, Resources.frmEditData.DecodeString(typeof(Charting.AlertsPanel.SendAlertClosure), 1554630097, 7), Resources.frmEditData.DecodeString(typeof(ctlChart2.LineSelector), 1554630100, 2), false, Resources.frmEditData.DecodeString(typeof(Resources.frmEditData), 1554630098, 4), 'Ƹ', 502);
            // CancellaRichiesta is the default, so any result other than 100 or 101, for example 0
            // or -1, comes back as a cancel rather than a save or close answer.
            RichiestaSalvataggioSuChiusuraReport_ReturnValues returnValue = RichiestaSalvataggioSuChiusuraReport_ReturnValues.CancellaRichiesta;
            if (result == 100)
            {
                returnValue = RichiestaSalvataggioSuChiusuraReport_ReturnValues.OK_SalvaIlReportPrimaDiChiudere;
            }
            // This check is separate from the one above, but at most one of them can match because
            // result holds a single value.
            if (result == 101)
            {
                returnValue = RichiestaSalvataggioSuChiusuraReport_ReturnValues.No_ChiudiLlReportSubitoeNONSalvareIlReportCorrente;
            }
            return returnValue;
        }

        /// <summary>
        /// Sends the same header, message and three array strings as
        /// RichiestaSalvataggioSuChiusuraReport. Only the decoded strings and the trailing char and
        /// int differ, and the result maps to MostraRichiestaSalvataggioSuReportAperto_ReturnValues
        /// instead.
        /// </summary>
        public MostraRichiestaSalvataggioSuReportAperto_ReturnValues RichiestaSalvataggioSuReportAperto(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            int num = Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(Resources.beeOptimizationDialogManager.GetHeaderText(), Resources.beeOptimizationDialogManager.GetMessageText(), new string[3]
            {
        Resources.beeOptimizationDialogManager.GetCaption(),
        Resources.beeOptimizationDialogManager.GetLabelText(),
        Resources.beeOptimizationDialogManager.GetTitleText()
            }, form, Resources.frmEditData.DecodeString(typeof(ctlChart2.OrderUiAction), 1554630103, 1), Resources.frmEditData.DecodeString(typeof(ctlChart2.DividendLoadState), 1554630096, 6), false, Resources.frmEditData.DecodeString(typeof(ctlChart2.OrderUiAction), 1554630099, 5), '\u007F', 49);
            // As in the method above, any result other than 100 or 101 returns CancellaRichiesta,
            // while 100 gives SalvaPrimaDiChiudere and 101 gives ChiudiSubito.
            MostraRichiestaSalvataggioSuReportAperto_ReturnValues result = MostraRichiestaSalvataggioSuReportAperto_ReturnValues.CancellaRichiesta;
            if (num == 100)
            {
                result = MostraRichiestaSalvataggioSuReportAperto_ReturnValues.SalvaPrimaDiChiudere;
            }
            if (num == 101)
            {
                result = MostraRichiestaSalvataggioSuReportAperto_ReturnValues.ChiudiSubito;
            }
            return result;
        }

        /// <summary>
        /// Uses its own getters for the header, message and array, unlike the two methods above,
        /// which share theirs. A result of 100 maps to OK_SalvaIlReportCorrente and 101 to
        /// No_ApriIlNuovoReporteNONSalvareIlReportAttuale.
        /// </summary>
        public RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            int num = Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(Resources.beeOptimizationDialogManager.GetSummaryText(), Resources.beeOptimizationDialogManager.GetHelpText(), new string[3]
            {
        Resources.beeOptimizationDialogManager.GetPromptText(),
        Resources.beeOptimizationDialogManager.GetNoteText(),
        Resources.beeOptimizationDialogManager.GetWarningText()
            }, form, Resources.frmEditData.DecodeString(typeof(Charting.ProgressPanel), 1554630110, 8), Resources.frmEditData.DecodeString(typeof(Charting.OptimizationEstimateControl.EstimateTimeState), 1554630097, 7), false, Resources.frmEditData.DecodeString(typeof(Charting.ReportFooter), 1554630101, 3), '˾', 688);
            // Results other than 100 or 101 fall back to CancellaRichiesta.
            RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues result = RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.CancellaRichiesta;
            if (num == 100)
            {
                result = RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.OK_SalvaIlReportCorrente;
            }
            if (num == 101)
            {
                result = RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.No_ApriIlNuovoReporteNONSalvareIlReportAttuale;
            }
            return result;
        }

        /// <summary>
        /// Passes index and value straight to set_PriceStyleParam. The constraint lets the method
        /// accept AxStockChartX or any type derived from it without a cast.
        /// </summary>
        internal static void SetPriceStyleParam<T0>(T0 chart, int index, double value, char key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.set_PriceStyleParam(index, value);
        }

        /// <summary>
        /// Assigns source to book.ChartSource. T0 must be ctlBook2 or a type derived from it, and
        /// T1 can be any IChartSource implementation.
        /// </summary>
        internal static void SetChartSource<T0, T1>(T0 book, T1 source, int key1, int key2) where T0 : beeBook.ctlBook2 where T1 : DataFeed.IChartSource
        {
            book.ChartSource = source;
        }
    }

}
