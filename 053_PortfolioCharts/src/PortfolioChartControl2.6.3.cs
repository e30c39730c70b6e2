/*
 * Draws a live readout on a portfolio chart and exports the chart. On each paint, the stored
 * cursor pixel position is turned into a point index. Each enabled series then looks up its
 * strategy's history at that point's date and writes the value for the current chart mode into its
 * legend cell. A timer tick polls a stop event and, once it is signaled, posts a message to the
 * control's own window. SaveImage and PrintChart hand the chart to a save or print dialog.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        private const string ImageNamePrefix = "";

        private const string ImageDateFormat = "";

        private const string DefaultImageSuffix = "";

        private void OnChartPaint(object sender, ChartPaintEventArgs e)
        {
            // Makes sure only the first series that yields a usable date, one that differs from
            // ReferenceDate, writes the shared date cell.
            bool dateShown = false;
            try
            {
                if (portfolio == null || portfolio.Strategies == null)
                {
                    return;
                }
                if (chartState.CursorLine == null)
                {
                    return;
                }

                // A negative selectedIndex means there is no cursor position, so the cursor line
                // is parked at negative infinity and the legend texts are reset.
                if (selectedIndex < 0)
                {
                    chartState.CursorLine.Interval = double.NegativeInfinity;
                    ResetLegendTexts();
                    return;
                }

                // selectedIndex is a pixel X coordinate that becomes an axis value rounded to a
                // point index, so 12.6 gives 13; Math.Round rounds halves to even, so 12.5 gives
                // 12.
                int pointIndex = (int)Math.Round(chart.ChartAreas[0].AxisX.PixelPositionToValue(selectedIndex));

                chartState.CursorLine.Interval = pointIndex;

                foreach (Series series in chart.Series)
                {
                    if (series == null)
                    {
                        continue;
                    }

                    if (!series.Enabled)
                    {
                        continue;
                    }

                    string strategyName = series.Tag as string;
                    if (!portfolio.Strategies.TryGetValue(strategyName, out StrategyContext strategy))
                    {
                        strategy = null;
                    }
                    if (strategy == null)
                    {
                        continue;
                    }

                    // Each series is read against the history for the current periodicity, and a
                    // series with no such history is skipped.
                    ConcurrentDictionary<DateTime, PortfolioHistoryData> history = strategy.HistoryData.GetDataFromPeriodicity(periodicity);
                    if (history == null)
                    {
                        continue;
                    }

                    // DateTime.MinValue marks "no date". An out-of-range index or a Tag that isn't
                    // a DateTime (the cast throws) leaves it set, so the series is skipped.
                    DateTime date = DateTime.MinValue;
                    try
                    {
                        if (pointIndex >= 0 && pointIndex < series.Points.Count)
                        {
                            date = (DateTime)series.Points[pointIndex].Tag;
                        }
                    }
                    catch
                    {
                        date = DateTime.MinValue;
                    }

                    if (date == DateTime.MinValue)
                    {
                        continue;
                    }

                    if (!dateShown && date != chartState.ReferenceDate)
                    {
                        dateShown = true;
                        if (legendCell != null)
                        {
                            legendCell.Text = date.ToString(displayText);
                            legendCell.ForeColor = chartState.NeutralColor;
                        }
                    }

                    // Takes the latest entry on or before the cursor date. With keys on days 1, 3
                    // and 5 and a cursor on day 4, day 3's data is used. This scans and sorts the
                    // whole history for every series on every paint.
                    PortfolioHistoryData historyData = history
                        .Where(d => d.Key <= date)
                        .OrderBy(d => d.Key)
                        .Select(d => d.Value)
                        .LastOrDefault();

                    if (historyData == null)
                    {
                        continue;
                    }

                    // Each series needs its own legend cell in chartState.LegendCells, and a
                    // series without one is skipped.
                    if (!chartState.LegendCells.TryGetValue(series, out LegendCell result))
                    {
                        result = null;
                    }

                    if (result == null)
                    {
                        continue;
                    }

                    // Any mode not listed leaves the value as NaN, which blanks the cell.
                    double value = double.NaN;
                    switch (chartMode)
                    {
                        case ChartLoadState.Total:
                            value = historyData.Realized + historyData.UnRealized;
                            break;
                        case ChartLoadState.Realized:
                            value = historyData.Realized;
                            break;
                        case ChartLoadState.Unrealized:
                            value = historyData.UnRealized;
                            break;
                        case ChartLoadState.Value:
                            value = historyData.Value;
                            break;
                        case ChartLoadState.Commitment:
                            value = historyData.Commitment;
                            break;
                        case ChartLoadState.TotalCommitment:
                            value = historyData.Commitment;
                            break;
                        case ChartLoadState.Delta:
                            value = historyData.Delta;
                            break;
                        case ChartLoadState.Gamma:
                            value = historyData.Gamma;
                            break;
                        case ChartLoadState.Theta:
                            value = historyData.Theta;
                            break;
                        case ChartLoadState.Vega:
                            value = historyData.Vega;
                            break;
                        case ChartLoadState.Rho:
                            value = historyData.Rho;
                            break;
                    }

                    if (double.IsNaN(value))
                    {
                        result.Text = string.Empty;
                        continue;
                    }

                    // Nothing but 0 or -0 has a magnitude below double.Epsilon, so only an exact
                    // zero gets the neutral color. Positive values use accentColor and negative
                    // values use NegativeColor.
                    if (Math.Abs(value) < double.Epsilon)
                    {
                        result.ForeColor = chartState.NeutralColor;
                    }
                    else
                    {
                        result.ForeColor = Math.Sign(value) > 0 ? accentColor : chartState.NegativeColor;
                    }
                    result.Text = value.ToCurrencyString(string.Empty);
                }
            }
            catch (Exception err)
            {
                // Any exception while painting is logged and swallowed, so a bad series or tag
                // never escapes the paint handler.
                Logger.Iceberg.Error(err);
            }
        }


        /// <summary>
        /// The timer is turned off while the body runs, and the finally block turns it back on only
        /// if the control isn't disposed or disposing. The early returns also pass through that
        /// check.
        /// </summary>
        private void OnRefreshTick(object sender, EventArgs e)
        {
            try
            {
                if (base.IsDisposed)
                {
                    return;
                }
                if (base.Disposing)
                {
                    return;
                }
                refreshTimer.Enabled = false;
                // WaitOne(0) polls without blocking. Resetting the event makes sure the message is
                // posted once for each signal.
                if (stopEvent.WaitOne(0))
                {
                    stopEvent.Reset();
                    // PostMessage queues the message for the control's window handle and returns
                    // without waiting for it to be handled.
                    UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
                }
            }
            finally
            {
                if (!base.IsDisposed && !base.Disposing)
                {
                    refreshTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Builds a timestamped default name from the prefix, format and suffix, but a non-blank
        /// portfolio description replaces that name entirely.
        /// </summary>
        public void SaveImage()
        {
            DateTime now = DateTime.Now;
            string text = ImageNamePrefix + now.ToString(ImageDateFormat);
            if (portfolio == null || string.IsNullOrWhiteSpace(portfolio.Description))
            {
                text = text + DefaultImageSuffix;
            }
            else
            {
                text = portfolio.Description;
            }
            // The dialog opens in the images folder. Cancelling returns without writing, and the
            // file is always saved as PNG whatever extension the user picks.
            chartState.SaveFileDialog.InitialDirectory = Global.imagesFolder;
            chartState.SaveFileDialog.FileName = text;
            if (chartState.SaveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            chart.SaveImage(chartState.SaveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
        }

        public void PrintChart()
        {
            using (PrintDocument printDocument1 = new PrintDocument())
            {
                // The page is printed in landscape, and OnPrintPage does the drawing.
                printDocument1.DefaultPageSettings.Landscape = true;

                printDocument1.PrintPage += new PrintPageEventHandler(OnPrintPage);

                using (PrintDialog printDialog1 = new PrintDialog())
                {
                    printDialog1.Document = printDocument1;

                    if (printDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // Print runs inside the using blocks, so the document and dialog are
                        // disposed only after the call returns.
                        printDialog1.Document.Print();
                    }
                }
            }
        }
    }
}
