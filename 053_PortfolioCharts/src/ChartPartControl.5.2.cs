/*
 * Colors a chart series and its point labels, and exports the chart to an image file picked
 * through a save dialog. The export writes the chart held by chartHost, and the label coloring
 * uses its negative label color alongside gridLineColor.
 */
namespace PortfolioCharts
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms.DataVisualization.Charting;

    using galdaLio;

    using IxroLio.Portfolio.Import;
    using IxroLio.UI;
    using Resources = IxroLio.Portfolio.Resources;

    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        private void ColorDataPoints(Series series, Color color, int alpha, Color labelColor)
        {
            // A null series leaves the chart unchanged.
            if (series == null)
            {
                return;
            }

            ExecutionHelper.SetSeriesColor<DataPointCustomProperties>(series, color, '«', 'ï');
            PortfolioChartControl2.SetPointColor<DataPointCustomProperties>(series, PortfolioSettingsControl3.MakeColor(alpha, color, 21, 'O'), 'Î', 201);
            RenameDialog.SetLabelForeColor<DataPointCustomProperties>(series, labelColor, 88, '/');

            // Once the series-wide colors are set, each point's label color is overridden by the
            // sign of the value stored in its tag. Points without a usable value keep the series
            // label color.
            foreach (DataPoint point in (Collection<DataPoint>)GetSeriesPoints<Series>(series, 965, 911))
            {
                if (PortfolioTabView2.GetElementTag<ChartElement>(point, '͛', '͓') == null)
                {
                    continue;
                }

                double value;
                try
                {
                    // Unboxing needs an exact boxed double, so a tag holding a boxed int such as 5
                    // throws here and becomes NaN.
                    value = (double)PortfolioTabView2.GetElementTag<ChartElement>(point, 'ϑ', 'ϙ');
                }
                catch
                {
                    value = double.NaN;
                }

                if (ExecutionHelper.IsInvalidValue(value, 106, 3))
                {
                    continue;
                }

                // Only strictly negative values get the negative color. For example, -3.5 takes
                // NegativeLabelColor, while 0 takes gridLineColor.
                point.LabelForeColor = value < 0d ? chartHost.NegativeLabelColor : gridLineColor;
            }
        }

        /// <summary>
        ///     Salva il contenuto del chart in formato immagine (.png)
        /// </summary>
        public void SaveChartImage()
        {
            // The default name joins a resource string with the current date. A non-blank
            // portfolio name replaces it entirely.
            DateTime now = GallalorImport.GetCurrentDate('?', 124);
            string fileName = SecurityImporterBase.ConcatStrings<string, string>(
                Resources.Import.DateFormatPattern(null, 5, 375084287, null),
                CashFlowValueResolver.FormatDate<string>(ref now, Resources.Import.DateFormatPattern(null, 8, 375084190, null), 551, 585),
                601,
                542);

            if (portfolio != null && !BloombergStrategyImporter2.IsBlankText<string>(BackgroundHelpers.GetPortfolioName<PortfolioData>(portfolio, 759, 718), 438, 'ƴ'))
            {
                fileName = BackgroundHelpers.GetPortfolioName<PortfolioData>(portfolio, 228, 221);
            }

            // The looked-up string is appended to whichever name was chosen.
            fileName = SecurityImporterBase.ConcatStrings<string, string>(fileName, PortfolioTabView2.LookupString(1879563556, typeof(CsvImport), 0, '§'), 562, 629);

            string path = beeUI.Globals.SaveDialog(Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660955, 5, null), Global.imagesFolder, fileName);

            // A null or empty path from the dialog means nothing is written.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // The image is always written as PNG, whatever extension the chosen path has.
            chartHost.Chart.SaveImage(path, ChartImageFormat.Png);
        }
    }
}
