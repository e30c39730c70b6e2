/*
 * Exports the chart as a PNG image by building a suggested file name, letting the user pick a file
 * in a save dialog opened on the images folder, and writing the chart there.
 */
using System;
using galdaLio;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : IxroLio.UI.AbstractPartControl
    {
        public void SaveChartImage()
        {
            string
                path;
            string
                filename;
            DateTime
                now;

            now = IxroLio.Portfolio.Import.GallalorImport.Ⴀ('X', 27);
            // The default name is built from the DateTime held in now.
            path = SecurityImporterBase.ConcatStrings<string, string>(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 5, 375084287, null), CashFlowValueResolver.ႷႣ<string>(ref now, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 6, 375084176, null), 276, 378), 800, 871);

            // When colorTheme.Ⴍ is set and its text is not blank, that text replaces the
            // date-based name; the suffix on the next step is still appended.
            if (colorTheme.Ⴍ != null
                && !BloombergStrategyImporter2.IsBlankText<string>(BackgroundHelpers.ႨႰ<PortfolioData>(colorTheme.Ⴍ, 218, 227), 903, '΅'))
            {
                path = BackgroundHelpers.ႨႰ<PortfolioData>(colorTheme.Ⴍ, 592, 617);
            }

            path = SecurityImporterBase.ConcatStrings<string, string>(path, PortfolioTabView2.LookupString(1879563557, typeof(ExportKey), 1, 'Ú'), 23, 80);
            filename = beeUI.Globals.SaveDialog(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660956, 2, null), IxroLio.UI.Global.imagesFolder, path);

            // A null or empty result from the dialog skips saving, so no file is written.
            if (!string.IsNullOrEmpty(filename))
                chart.SaveImage(filename, ChartImageFormat.Png);
        }
    }
}
