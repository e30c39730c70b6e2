/*
 * Saves the chart as a PNG image at a path chosen in a save dialog, offering a default file name
 * built from portfolio data or a formatted date.
 */
using System;
using IxroLio.UI;
using Nevron.Chart;
using beeUI;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPanel : AbstractPartControl
    {
        public void ExportChartImage()
        {
            string prefix = IxroLio.Portfolio.Resources.Import.Ⴓ(null, 4, 375084286, null);
            DateTime now = IxroLio.Portfolio.Import.GallalorImport.Ⴀ('ǡ', 418);
            string fileName = SecurityImporterBase.ConcatStrings<string, string>(prefix, OptionBuilders.DateFormatter.ႷႣ<string>(ref now, IxroLio.Portfolio.Resources.Import.Ⴓ(null, 6, 375084176, null), 992, 910), 91, 28);
            // A non-blank value read from the portfolio replaces the whole prefix-plus-date name;
            // a null portfolio keeps the date-based name.
            if (portfolio != null && !BloombergStrategyImporter2.IsBlankText<string>(BackgroundHelpers.ႨႰ<PortfolioData>(portfolio, 815, 790), 479, 'ǝ'))
                fileName = BackgroundHelpers.ႨႰ<PortfolioData>(portfolio, 765, 708);
            // The suffix is appended whichever base name was chosen.
            fileName = SecurityImporterBase.ConcatStrings<string, string>(fileName, PortfolioTabView2.LookupString(1879563556, typeof(PortfolioColorPanel), 0, 'ý'), 210, 149);

            string sender = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660957, 3, null);
            object obj = beeUI.Globals.SaveDialog(sender, IxroLio.UI.Global.imagesFolder, fileName);
            // A null or empty path from the dialog ends the method without writing any file.
            if (string.IsNullOrEmpty((string)obj))
                return;
            chart.SaveImage((string)obj, ChartImageFormat.Png);
        }
    }
}
