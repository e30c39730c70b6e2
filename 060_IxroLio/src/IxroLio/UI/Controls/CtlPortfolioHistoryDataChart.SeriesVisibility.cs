/*
 * Part of the portfolio history chart control that decides which chart series are shown and
 * exports the chart as a PNG file or a printout. ApplySeriesVisibility turns a set of
 * HistoryChartSeries flags into Enabled states, filtered by DrawingMode, and then redraws once.
 * SaveAsImage and PrintChart both work on the shared chart, using the save dialog and series held
 * in settings.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar;

using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart : 
        AbstractPartControl
    {
        /// <summary>
        /// Disables all thirteen series first, then re-enables each one whose flag is set and whose
        /// group fits DrawingMode; series that are null are skipped. For example, sel = AtNow |
        /// Delta in Greeks mode leaves secondarySeries off and turns deltaSeries on.
        /// </summary>
        private void ApplySeriesVisibility(HistoryChartSeries sel)
        {
            // Returns early when BuildSeriesFlags already yields the requested combination, which
            // skips the reset and the redraw.
            if (BuildSeriesFlags() == sel)
                return;

            // Clearing every series first means a series dropped from the new selection cannot
            // stay visible from an earlier call.
            if (primarySeries != null)
                primarySeries.Enabled = false;
            if (settings.priceSeries != null)
                settings.priceSeries.Enabled = false;
            if (secondarySeries != null)
                secondarySeries.Enabled = false;
            if (tertiarySeries != null)
                tertiarySeries.Enabled = false;
            if (QuaternarySeries != null)
                QuaternarySeries.Enabled = false;
            if (settings.volumeSeries != null)
                settings.volumeSeries.Enabled = false;
            if (settings.bidSeries != null)
                settings.bidSeries.Enabled = false;
            if (settings.askSeries != null)
                settings.askSeries.Enabled = false;
            if (deltaSeries != null)
                deltaSeries.Enabled = false;
            if (PositionSeriesA != null)
                PositionSeriesA.Enabled = false;
            if (PositionSeriesB != null)
                PositionSeriesB.Enabled = false;
            if (vegaSeries != null)
                vegaSeries.Enabled = false;
            if (rhoSeries != null)
                rhoSeries.Enabled = false;

            // The eight value series, from here through ValueAtRisk, are never enabled while
            // DrawingMode is Greeks.
            if (sel.HasFlag(HistoryChartSeries.AtNowUnAccounted) &&
                DrawingMode != ChartType.Greeks && primarySeries != null)
                primarySeries.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.AtNowUnAccountedAverage) &&
                DrawingMode != ChartType.Greeks && settings.priceSeries != null)
                settings.priceSeries.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.AtNow) &&
                DrawingMode != ChartType.Greeks && secondarySeries != null)
                secondarySeries.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.UnRealized) &&
                DrawingMode != ChartType.Greeks && tertiarySeries != null)
                tertiarySeries.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.Realized) &&
                DrawingMode != ChartType.Greeks && QuaternarySeries != null)
                QuaternarySeries.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.MarkToMarket) &&
                DrawingMode != ChartType.Greeks && settings.volumeSeries != null)
                settings.volumeSeries.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.Commitment) &&
                DrawingMode != ChartType.Greeks && settings.bidSeries != null)
                settings.bidSeries.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.ValueAtRisk) &&
                DrawingMode != ChartType.Greeks && settings.askSeries != null)
                settings.askSeries.Enabled = true;

            // The five Greek series, from here through Rho, are never enabled while DrawingMode is
            // Strategy. In any other mode both groups can show together.
            if (sel.HasFlag(HistoryChartSeries.Delta) &&
                DrawingMode != ChartType.Strategy && deltaSeries != null)
                deltaSeries.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.Gamma) &&
                DrawingMode != ChartType.Strategy && PositionSeriesA != null)
                PositionSeriesA.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.Theta) &&
                DrawingMode != ChartType.Strategy && PositionSeriesB != null)
                PositionSeriesB.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.Vega) &&
                DrawingMode != ChartType.Strategy && vegaSeries != null)
                vegaSeries.Enabled = true;

            if (sel.HasFlag(HistoryChartSeries.Rho) &&
                DrawingMode != ChartType.Strategy && rhoSeries != null)
                rhoSeries.Enabled = true;

            // Runs one redraw after all flags are settled rather than one per series.
            INT_Redraw();
        }

        public void SaveAsImage()
        {
            // The default name is "PortfolioSummary-" plus the current date as day-month-year.
            object filename = $"PortfolioSummary-{DateTime.Now.ToString(@"dd-MM-yyyy")}";

            // With UseNameInFileName set, the portfolio name takes precedence over the strategy
            // name. A null or whitespace-only name falls through to the next choice or to the
            // dated default.
            if (UseNameInFileName)
            {
                if (portfolioData != null && !string.IsNullOrWhiteSpace(portfolioData.Name))
                    filename = portfolioData.Name;
                else if (strategy != null && !string.IsNullOrWhiteSpace(strategy.Name))
                    filename = strategy.Name;
            }

            settings.SaveDialog.InitialDirectory = Global.imagesFolder;
            // filename only ever holds a string, so this cast passes its text through.
            settings.SaveDialog.FileName = filename as String;
            // Cancelling the dialog writes nothing. The file is always saved as PNG, whatever
            // extension the user types.
            if (settings.SaveDialog.ShowDialog() == DialogResult.OK)
            {
                chart.SaveImage(settings.SaveDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        public void PrintChart()
        {
            // The using blocks dispose the document and dialog only after Print has returned.
            using (PrintDocument printDoc = new PrintDocument())
            {
                printDoc.DefaultPageSettings.Landscape = true;

                // DrawPrintPage is called for each page to render it onto the landscape page.
                printDoc.PrintPage += DrawPrintPage;

                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.Document = printDoc;
                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        printDialog.Document.Print();
                    }
                }
            }
        }
    }
}
