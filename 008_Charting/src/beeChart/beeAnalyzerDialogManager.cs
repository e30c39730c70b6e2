/*
 * Shows yes/no and three-way prompts through Resources.DataManager.ShowTaskDialog. The dialog
 * texts and button labels come from the Resources.beeAnalyzerDialogManager string readers, and
 * further arguments come from Resources.frmEditData.DecodeString. Each method passes the caller's
 * form as the owner, then turns the integer the dialog returns into a bool or an enum member: 100
 * selects the first choice, 101 the second where there is one, and any other value the cancel
 * member. The methods share no state, so they can be called in any order. GetFormatProvider is a
 * separate helper that hands out the invariant culture.
 */
using beeAnalyzer;
using static beeAnalyzer.controller;
using System.Windows.Forms;
namespace beeChart
{
    public partial class beeAnalyzerDialogManager : IDialogManager
    {
        internal static byte[] cachedBytes;

        /// <summary>
        /// Returns true only when ShowTaskDialog reports 100, the code every method here treats as
        /// the first choice. Any other result, including an unexpected code, yields false.
        /// </summary>
        public bool ErroreDiSalavataggioSuDiscoVuoiChiudereUgualmente(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            int dialogResult = Resources.DataManager.ShowTaskDialog(Resources.beeAnalyzerDialogManager.ReadStringResource8(), Resources.beeAnalyzerDialogManager.ReadStringResource6(), new string[]
            {
                Resources.beeAnalyzerDialogManager.ReadStringResource9(),
                Resources.beeAnalyzerDialogManager.ReadStringResource7()
            }, form, Resources.frmEditData.DecodeString(typeof(ctlChart2.HLineAddState), 1554630097, 7), Resources.frmEditData.DecodeString(typeof(ctlStrategySettingsBrokerCosts.BrokerCostSettings), 1554630100, 2), false, Resources.frmEditData.DecodeString(typeof(Charting.ExpertListControl.AlertClosure), 1554630102, 0), 'ǭ', 419);
            return dialogResult == 100;
        }
        /// <summary>
        /// Three-way prompt. Each branch of the loop ends with break, so the body runs exactly once
        /// and the for(;;) only gives the three assignments to result a single exit point.
        /// </summary>
        public RichiestaSalvataggioSuChiusuraReport_ReturnValues RichiestaSalvataggioSuChiusuraReport(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            RichiestaSalvataggioSuChiusuraReport_ReturnValues result;
            for (; ; )
            {
                int dialogResult = Resources.DataManager.ShowTaskDialog(Resources.beeAnalyzerDialogManager.ReadStringResource5(), Resources.beeAnalyzerDialogManager.ReadStringResource3(), new string[]
                {
                    Resources.beeAnalyzerDialogManager.ReadStringResource4(),
                    Resources.beeAnalyzerDialogManager.ReadStringResource1(),
                    Resources.beeAnalyzerDialogManager.ReadStringResource2()
                }, form, Resources.frmEditData.DecodeString(typeof(Properties.Resources), 1554630100, 2), Resources.frmEditData.DecodeString(typeof(Resources.frmEditData), 1554630098, 4), false, Resources.frmEditData.DecodeString(typeof(Charting.CodeEventArgs), 1554630098, 4), 'ē', 349);
                // Mapping: 100 gives OK_SalvaIlReportPrimaDiChiudere and 101 gives
                // No_ChiudiLlReportSubitoeNONSalvareIlReportCorrente. Any other code, for example
                // 102 or -1, falls through to CancellaRichiesta, so an unrecognised result is
                // reported as a cancel.
                if (dialogResult == 100)
                {
                    result = RichiestaSalvataggioSuChiusuraReport_ReturnValues.OK_SalvaIlReportPrimaDiChiudere;
                    break;
                }
                if (dialogResult == 101)
                {
                    result = RichiestaSalvataggioSuChiusuraReport_ReturnValues.No_ChiudiLlReportSubitoeNONSalvareIlReportCorrente;
                    break;
                }
                result = RichiestaSalvataggioSuChiusuraReport_ReturnValues.CancellaRichiesta;
                break;
            }
            return result;
        }
        /// <summary>
        /// Shows the same texts and button labels as RichiestaSalvataggioSuChiusuraReport
        /// (ReadStringResource 5, 3, 4, 1, 2). It passes different decoded arguments and literals,
        /// and maps the result onto its own enum.
        /// </summary>
        public MostraRichiestaSalvataggioSuReportAperto_ReturnValues RichiestaSalvataggioSuReportAperto(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            MostraRichiestaSalvataggioSuReportAperto_ReturnValues result;
            for (; ; )
            {
                int dialogResult = Resources.DataManager.ShowTaskDialog(Resources.beeAnalyzerDialogManager.ReadStringResource5(), Resources.beeAnalyzerDialogManager.ReadStringResource3(), new string[]
                {
                    Resources.beeAnalyzerDialogManager.ReadStringResource4(),
                    Resources.beeAnalyzerDialogManager.ReadStringResource1(),
                    Resources.beeAnalyzerDialogManager.ReadStringResource2()
                }, form, Resources.frmEditData.DecodeString(typeof(Charting.MainTabsControl), 1554630110, 8), Resources.frmEditData.DecodeString(typeof(ctlChart2.OnGetCrosshairStatusDelegate), 1554630098, 4), false, Resources.frmEditData.DecodeString(typeof(Charting.ChartDefaults), 1554630096, 6), '\b', 70);
                // Same mapping as above: 100 gives SalvaPrimaDiChiudere, 101 gives ChiudiSubito,
                // and anything else gives CancellaRichiesta.
                if (dialogResult == 100)
                {
                    result = MostraRichiestaSalvataggioSuReportAperto_ReturnValues.SalvaPrimaDiChiudere;
                    break;
                }
                if (dialogResult == 101)
                {
                    result = MostraRichiestaSalvataggioSuReportAperto_ReturnValues.ChiudiSubito;
                    break;
                }
                result = MostraRichiestaSalvataggioSuReportAperto_ReturnValues.CancellaRichiesta;
                break;
            }
            return result;
        }
        /// <summary>
        /// Uses its own texts and labels (ReadStringResource 14, 11, 13, 12, 10). A result of 100
        /// gives OK_SalvaIlReportCorrente, 101 gives
        /// No_ApriIlNuovoReporteNONSalvareIlReportAttuale, and every other code gives
        /// CancellaRichiesta.
        /// </summary>
        public RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues result;
            for (; ; )
            {
                int dialogResult = Resources.DataManager.ShowTaskDialog(Resources.beeAnalyzerDialogManager.ReadStringResource14(), Resources.beeAnalyzerDialogManager.ReadStringResource11(), new string[]
                {
                    Resources.beeAnalyzerDialogManager.ReadStringResource13(),
                    Resources.beeAnalyzerDialogManager.ReadStringResource12(),
                    Resources.beeAnalyzerDialogManager.ReadStringResource10()
                }, form, Resources.frmEditData.DecodeString(typeof(Charting.ReportSummary), 1554630099, 5), Resources.frmEditData.DecodeString(typeof(Charting.ReportFooter), 1554630097, 7), false, Resources.frmEditData.DecodeString(typeof(Charting.TradeParams), 1554630100, 2), 'ș', 599);
                if (dialogResult == 100)
                {
                    result = RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.OK_SalvaIlReportCorrente;
                    break;
                }
                if (dialogResult == 101)
                {
                    result = RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.No_ApriIlNuovoReporteNONSalvareIlReportAttuale;
                    break;
                }
                result = RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.CancellaRichiesta;
                break;
            }
            return result;
        }

        /// <summary>
        /// Returns CultureInfo.InvariantCulture on every call. Numbers and dates formatted through
        /// it therefore come out the same on every machine, whatever the user's regional settings.
        /// </summary>
        internal static System.IFormatProvider GetFormatProvider(int key1, int key2)
        {
            return System.Globalization.CultureInfo.InvariantCulture;
        }
    }
}
