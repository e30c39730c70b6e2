/*
 * Adds three user actions to the history chart control: saving chart1 as a PNG through the save
 * dialog held by colorScheme, printing it in landscape through a print dialog, and choosing which
 * series are shown from a set of HistoryChartSeries flags. UpdateSeriesVisibility first turns
 * every known series off, then turns back on only those whose flag is set and whose kind fits the
 * current DrawingMode, and ends with INT_Redraw. The series references live partly on the control
 * and partly on colorScheme, and a null series is skipped at every step.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace IxroLio.UI.Controls
{
#pragma warning  disable
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        /// <summary>
        /// Proposes a file name and folder, shows the dialog, and writes the image only when the
        /// user confirms; the format is always PNG, whatever extension the chosen name has.
        /// </summary>
        public void SaveAsImage()
        {
            // The default name is an underscore followed by today's date in yyyy-MM-dd form, and
            // it stays unchanged when useTitleAsFileName is off.
            var fileName = "_" + DateTime.Now.Date.ToString("yyyy-MM-dd");

            if (colorScheme.useTitleAsFileName)
            {
                // The portfolio title wins over the strategy title, and an empty title counts as
                // missing. With the title "Alpha" the name becomes "Alpha_". With neither title
                // the date name just gains a trailing underscore, giving "_yyyy-MM-dd_".
                if (portfolioData != null && !string.IsNullOrEmpty(portfolioData.Title))
                    fileName = portfolioData.Title;
                else if (strategy != null && !string.IsNullOrEmpty(strategy.Title))
                    fileName = strategy.Title;

                fileName += "_";
            }

            // The dialog is shared through colorScheme, so these two settings overwrite whatever
            // it held from an earlier save.
            colorScheme.saveFileDialog1.InitialDirectory = Global.imagesFolder;
            colorScheme.saveFileDialog1.FileName = fileName;

            // On Cancel nothing is written and no error is raised.
            if (colorScheme.saveFileDialog1.ShowDialog() == DialogResult.OK)
                chart1.SaveImage(colorScheme.saveFileDialog1.FileName, ImageFormat.Png);

        }//SaveAsImage
        /// <summary>
        /// Page content comes from Pd_PrintPage, which the PrintPage event calls. The using blocks
        /// dispose the dialog and the document once Print returns or the user cancels.
        /// </summary>
        public void PrintChart()
        {
            using (PrintDocument pd = new PrintDocument())
            {
                // This is set before the dialog opens, so landscape is the default page setting
                // the dialog receives.
                pd.DefaultPageSettings.Landscape = true;
                pd.PrintPage += new PrintPageEventHandler(Pd_PrintPage);
                using (PrintDialog printDialog1 = new PrintDialog())
                {
                    printDialog1.Document = pd;
                    if (printDialog1.ShowDialog() == DialogResult.OK)
                    {
                        printDialog1.Document.Print();
                    }
                }
            }
        }//PrintChart
        /// <summary>
        /// serie is a flag combination in which each set flag asks for one series. With AtNow and
        /// Delta set in GREEKS mode, only deltaSeries ends up enabled, because the GREEKS check
        /// turns away atNowSeries.
        /// </summary>
        void UpdateSeriesVisibility(HistoryChartSeries serie)
        {
            // Returns early when BuildHistorySeries yields exactly the requested flags; in that
            // case no series is disabled and no redraw happens. Otherwise every series below is
            // switched off first, so flags missing from serie leave their series hidden.
            if (BuildHistorySeries() == serie)
                return;
            /******************************************************************/
            if (primarySeries != null)
                ChartStatus.SetSeriesEnabled(primarySeries, false);
            if (secondarySeries != null)
                ChartStatus.SetSeriesEnabled(secondarySeries, false);
            if (atNowSeries != null)
                ChartStatus.SetSeriesEnabled(atNowSeries, false);
            if (thirdSeries != null)
                ChartStatus.SetSeriesEnabled(thirdSeries, false);
            if (benchmarkSeries != null)
                ChartStatus.SetSeriesEnabled(benchmarkSeries, false);
            // Series kept on colorScheme are cleared alongside the control's own fields, and any
            // that is still null is skipped.
            if (colorScheme.markToMarketSeries != null)
                ChartStatus.SetSeriesEnabled(colorScheme.markToMarketSeries, false);
            if (colorScheme.commitmentSeries != null)
                ChartStatus.SetSeriesEnabled(colorScheme.commitmentSeries, false);
            if (colorScheme.valueAtRiskSeries != null)
                ChartStatus.SetSeriesEnabled(colorScheme.valueAtRiskSeries, false);
            if (deltaSeries != null)
                ChartStatus.SetSeriesEnabled(deltaSeries, false);
            if (colorScheme.gammaSeries != null)
                ChartStatus.SetSeriesEnabled(colorScheme.gammaSeries, false);
            if (colorScheme.thetaSeries != null)
                ChartStatus.SetSeriesEnabled(colorScheme.thetaSeries, false);
            if (colorScheme.vegaSeries != null)
                ChartStatus.SetSeriesEnabled(colorScheme.vegaSeries, false);
            if (rhoSeries != null)
                ChartStatus.SetSeriesEnabled(rhoSeries, false);
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.AtNowUnAccounted))
                if (DrawingMode != ChartType.GREEKS)
                    if (primarySeries != null)
                        ChartStatus.SetSeriesEnabled(primarySeries, true);
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.AtNowUnAccountedAverage))
                if (DrawingMode != ChartType.GREEKS)
                    if (secondarySeries != null)
                        ChartStatus.SetSeriesEnabled(secondarySeries, true);
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.AtNow))
                if (DrawingMode != ChartType.GREEKS)
                    if (atNowSeries != null)
                        ChartStatus.SetSeriesEnabled(atNowSeries, true);
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.UnRealized))
                if (DrawingMode != ChartType.GREEKS)
                    if (thirdSeries != null)
                        ChartStatus.SetSeriesEnabled(thirdSeries, true);
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.Realized))
                if (DrawingMode != ChartType.GREEKS)
                    if (benchmarkSeries != null)
                        ChartStatus.SetSeriesEnabled(benchmarkSeries, true);
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.MarkToMarket))
                if (DrawingMode != ChartType.GREEKS)
                    if (colorScheme.markToMarketSeries != null)
                        ChartStatus.SetSeriesEnabled(colorScheme.markToMarketSeries, true);
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.Commitment))
                if (DrawingMode != ChartType.GREEKS)
                    if (colorScheme.commitmentSeries != null)
                        ChartStatus.SetSeriesEnabled(colorScheme.commitmentSeries, true);
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.ValueAtRisk))
                if (DrawingMode != ChartType.GREEKS)
                    if (colorScheme.valueAtRiskSeries != null)
                        ChartStatus.SetSeriesEnabled(colorScheme.valueAtRiskSeries, true);
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.Delta))
            {
                // Greek series are refused only in STRATEGY mode, mirroring the GREEKS check on
                // the value series above. They are switched on through their Enabled property
                // directly, not through ChartStatus.SetSeriesEnabled, which is what turned them
                // off.
                if (DrawingMode != ChartType.STRATEGY)
                    if (deltaSeries != null)
                        deltaSeries.Enabled = true;
            }
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.Gamma))
            {
                // The same STRATEGY rule applies to gamma.
                if (DrawingMode != ChartType.STRATEGY)
                    if (colorScheme.gammaSeries != null)
                        colorScheme.gammaSeries.Enabled = true;
            }
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.Theta))
            {
                // The same STRATEGY rule applies to theta.
                if (DrawingMode != ChartType.STRATEGY)
                    if (colorScheme.thetaSeries != null)
                        colorScheme.thetaSeries.Enabled = true;
            }
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.Vega))
            {
                // The same STRATEGY rule applies to vega.
                if (DrawingMode != ChartType.STRATEGY)
                    if (colorScheme.vegaSeries != null)
                        colorScheme.vegaSeries.Enabled = true;
            }
            /******************************************************************/
            if (serie.HasFlag(HistoryChartSeries.Rho))
            {
                // The same STRATEGY rule applies to rho, whose series is held on the control
                // rather than on colorScheme.
                if (DrawingMode != ChartType.STRATEGY)
                    if (rhoSeries != null)
                        rhoSeries.Enabled = true;
            }
            // The redraw runs once, after every enable and disable call, so the chart shows only
            // the final combination; the early return above skips it.
            INT_Redraw();
        }//UpdateSeriesVisibility
    }//CLASS
#pragma warning  restore
}
