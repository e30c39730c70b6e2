/*
 * Writes each series' value for the chart point the user selected into that series' legend cell on
 * every chart repaint, and saves the chart as a PNG. On paint, the selected index is turned into
 * an X-axis position. That position places the strip line and also picks each series' point. Each
 * series finds its strategy through its Tag, reads that strategy's history for the host's
 * periodicity, takes the record for the point's date, and shows the value for the current display
 * mode. The resource handler pauses refreshTimer while it signals the host.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeUI;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioHistoryControl : AbstractPartControl
    {
        #region event handlers
        /// <summary>
        /// Runs on every chart repaint; any exception is logged through the catch at the end
        /// instead of leaving the paint handler.
        /// </summary>
        private void OnChartPaint(object sender, ChartPaintEventArgs e)
        {
            try
            {
                // Makes sure only the first series in the loop that qualifies sets the legend
                // header text and color.
                bool isHeaderSet = false;
                if (null == portfolio || null == portfolio.Strategies)
                    return;
                if (null == stripLine)
                    return;
                // A negative selectedIndex means nothing is selected: the strip line offset is
                // moved to negative infinity and ProcessLegendEntries handles the legend instead.
                if (0 > selectedIndex)
                {
                    stripLine.IntervalOffset = double.NegativeInfinity;
                    ProcessLegendEntries();
                    return;
                }
                // GetPosition returns a double, and rounding gives an integer index, e.g. 4.6
                // becomes 5. The same index offsets the strip line and picks each series' point
                // below.
                int index = (int)Math.Round(chartHost.historyChart.ChartAreas[0].AxisX.GetPosition(selectedIndex));
                stripLine.IntervalOffset = index;
                foreach (Series srs in chartHost.historyChart.Series)
                {
                    if (null == srs || !srs.Enabled)
                        continue;
                    StrategyContext ctx;
                    // Each series carries its strategy key in Tag; a series whose key matches no
                    // strategy is skipped.
                    string name = srs.Tag as string;
                    if (false == portfolio.Strategies.TryGetValue(name, out ctx))
                        ctx = null;
                    if (null == ctx)
                        continue;
                    // If the periodicity data is not this dictionary type, the cast throws and the
                    // outer catch ends the whole loop; a null result skips only this series.
                    var hist = (ConcurrentDictionary<DateTime, PortfolioHistoryData>)ctx.HistoryData.GetDataFromPeriodicity(chartHost.Periodicity);
                    if (null == hist)
                        continue;
                    DateTime dat = DateTime.MinValue;
                    // A point Tag that is null or not a DateTime throws while unboxing; the catch
                    // resets the value to MinValue so the series is skipped.
                    try
                    {
                        if (0 <= index && index < srs.Points.Count)
                            dat = (DateTime)srs.Points[index].Tag;
                    }
                    catch (Exception)
                    {
                        dat = DateTime.MinValue;
                    }
                    if (dat == DateTime.MinValue)
                        continue;
                    // The header is written only when the point's date is before
                    // chartHost.StartDate, and chartHost.Title is used as the date format string.
                    if (!isHeaderSet && dat < chartHost.StartDate)
                    {
                        isHeaderSet = true;
                        if (null != chartHost.Legend)
                        {
                            chartHost.Legend.Text = dat.ToString(chartHost.Title);
                            chartHost.Legend.ForeColor = defaultColor;
                        }
                    }
                    // Several entries can fall on the same calendar day; ordering by full
                    // timestamp and taking the last one picks the latest, e.g. entries at 09:30
                    // and 16:00 give the 16:00 record.
                    PortfolioHistoryData data = hist
                        .Where(kv => kv.Key.Date == dat.Date)
                        .OrderBy(kv => kv.Key)
                        .Select(kv => kv.Value)
                        .LastOrDefault();
                    if (null == data)
                        continue;
                    LegendCell cell;
                    if (false == legendCells.TryGetValue(srs, out cell))
                        cell = null;
                    if (null == cell)
                        continue;
                    #region calc value
                    // NaN stays for any display mode without a case below, and that blanks the
                    // cell.
                    double val = double.NaN;
                    switch (displayMode)
                    {
                        case SeriesKind.UnrealizedPnL:
                            // This mode adds ExpiryInterimPnL to the unrealized figure, while
                            // OpenPnL shows the unrealized figure alone.
                            val = data.UnrealizedPnL + data.ExpiryInterimPnL;
                            break;
                        case SeriesKind.OpenPnL:
                            val = data.UnrealizedPnL;
                            break;
                        case SeriesKind.RealizedPnL:
                        case SeriesKind.ClosedPnL:
                            val = data.RealizedPnL;
                            break;
                        case SeriesKind.TotalPnL:
                            val = data.TotalPnL;
                            break;
                        case SeriesKind.CashFlow:
                            val = data.CashFlow;
                            break;
                        case SeriesKind.Delta:
                            val = data.Delta;
                            break;
                        case SeriesKind.Gamma:
                            val = data.Gamma;
                            break;
                        case SeriesKind.Theta:
                            val = data.Theta;
                            break;
                        case SeriesKind.Vega:
                            val = data.Vega;
                            break;
                        case SeriesKind.Rho:
                            val = data.Rho;
                            break;
                        default:
                            break;
                    }
                    if (double.IsNaN(val))
                    {
                        cell.Text = string.Empty;
                        continue;
                    }
                    #endregion
                    // A magnitude below double.Epsilon counts as zero and gets the default color;
                    // positive values use the host's line color and negative values use axisColor.
                    if (Math.Abs(val) < double.Epsilon)
                        cell.ForeColor = defaultColor;
                    else
                        cell.ForeColor = Math.Sign(val) > 0 ? chartHost.LineColor : axisColor;
                    cell.Text = val.ToCurrencyString(string.Empty);
                }
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }
        #endregion

        #region context menu helpers
        /// <summary>
        /// The finally block turns the timer back on after the early return too, but only while the
        /// control is not disposed or being disposed.
        /// </summary>
        private void ReleaseResources(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed || Disposing)
                    return;
                refreshTimer.Enabled = false;
                // WaitOne(0) checks the event without blocking, so the Set and the posted message
                // happen only when the event is already signaled.
                if (chartHost.ReadyEvent.WaitOne(0))
                {
                    chartHost.ReadyEvent.Set();
                    UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
                }
            }
            finally
            {
                if (!IsDisposed && !Disposing)
                    refreshTimer.Enabled = true;
            }
        }

        public void SaveChartImage()
        {
            string o;
            DateTime now = DateTime.Now;
            // The fallback name joins a resolved text with the current time, formatted by a second
            // resolved format string.
            string defaultName = HedgeSettingsPanel.DecryptString(1272594101, 1, typeof(GallalorImport.ImportRow2))
                + now.ToString(ctlViewHistoryMesh.ResolveCachedText(5, 1365469643, typeof(UnderlyingSecurityFactory.ReportFileCleaner)));
            // The portfolio's DataID is used when present; the timestamped default applies only
            // when there is no portfolio or its DataID is empty.
            if (null == portfolio || string.IsNullOrEmpty(portfolio.DataID))
                o = defaultName;
            else
                o = portfolio.DataID;
            o = o + PortfolioWorkspaceControl.LookupStringB('\u0080', 0, 864652309);
            saveDialog.InitialDirectory = Global.imagesFolder;
            saveDialog.FileName = o;
            // Cancelling the dialog writes nothing; otherwise the chart is saved as PNG to the
            // chosen path, whatever extension was typed.
            if (DialogResult.OK != saveDialog.ShowDialog())
                return;
            chartHost.historyChart.SaveImage(saveDialog.FileName, ImageFormat.Png);
        }
        #endregion
    }
}
