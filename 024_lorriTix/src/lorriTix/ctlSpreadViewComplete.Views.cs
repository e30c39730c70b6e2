/*
 * Coordinates one spread view's charts: it applies z-score levels to the main price chart,
 * switches crosshair and cursor modes on every view together, sizes the panels from the client
 * area, and fills every view from the pair's results. Zoom and reset events from one view are
 * passed on to the others only while m_linkedZoom is on, while cursor positions are kept in step
 * between the two correlation charts whatever that flag is. Redraw can be called from any thread
 * and re-posts itself to the UI thread with BeginInvoke. Every method catches its own exceptions
 * and logs them to Logger.Overspread, so none escapes to the caller or the event source.
 */
using calneVo;
using System;
using lorriTix.Resources.Forms;
using lorriTix.Resources.Controls;
using zalneBex;
using beeSymbolManagerConnector.DAL.Interfaces.Connectors;
using System.Threading;
using System.Windows.Forms;
using lorriTix.Resources.Classes;
using beeUI.Controls;
using DevComponents.DotNetBar.Controls;
using App.Charting;

namespace lorriTix
{
    public partial class ctlSpreadViewComplete : ctlSpreadViewControl, IDisposable
    {
        /// <summary>
        /// Setups auto-optimimal Z-Score levels because Backtest has finished
        /// </summary>
        public override void SetZScoreOptimizedLevels()
        {
            // Both start at zero, but they are only read after both have been set from the pair,
            // so the defaults never reach the chart.
            double downLevel = default(double), upLevel = default(double);

            try
            {
                // The base override runs first; if it throws, the chart is not updated and the
                // exception is logged below.
                base.SetZScoreOptimizedLevels();

                if (pair != null)
                {
                    // If either measure read or cast throws, SetZScoreForChart is not reached and
                    // the chart is left as it was.
                    downLevel = (double)pair.GetMeasureValue(TGridColumns.OPTIMIZED_DOWN_LEVEL);
                    upLevel = (double)pair.GetMeasureValue(TGridColumns.OPTIMIZED_UP_LEVEL);

                    // Arguments go as (up, down), the same order SetZScoreManualLevels uses,
                    // though the measures are read down first.
                    SetZScoreForChart(mainChart.PriceChart, upLevel, downLevel);
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Setups manual Z-Score levels because of a user event
        /// </summary>
        /// <param name="upLevel"></param>
        /// <param name="downLevel"></param>
        public override void SetZScoreManualLevels(double upLevel, double downLevel)
        {
            try
            {
                // Unlike the optimized case, there is no pair check here: the user's levels go to
                // the chart even when no pair is loaded.
                base.SetZScoreManualLevels(upLevel, downLevel);

                SetZScoreForChart(mainChart.PriceChart, upLevel, downLevel);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// One flag drives nine views, each through whatever property its own control exposes for
        /// crosshair or cursor mode.
        /// </summary>
        public override void SetCrosshair(bool v)
        {
            try
            {
                // The assignments run in sequence, so if one throws, the views after it keep their
                // previous mode.
                base.SetCrosshair(v);

                statisticalPanel.historyChart.ShowCrosshair = v;

                mainChart.IsCursorEnabled = v;

                overviewChart.ShowCrosshair = v;

                talnotixView.ShowCrosshair = v;

                statisticalPanel.spreadChart.IsMarkerVisible = v;

                qqPlotView.ShowCrosshair = v;

                sideAxisHelper.IsLive = v;

                statisticalPanel.priceChart.IsActive = v;

                statisticalPanel.pairChart.IsCrossHairActive = v;
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        public override void RestoreLayout()
        {
            try
            {
                base.RestoreLayout();

                // Layout is suspended so the six height changes and two width changes are applied
                // in one pass rather than one relayout per assignment.
                SuspendLayout();

                var clientSize = ClientSize;

                // Integer division drops the remainder. For example, a 1200 px width with two 6 px
                // splitters gives (1200 - 12) / 3 = 396.
                var dw = (clientSize.Width - footerSplitterTwo.Width - statisticalPanel.rightSplitter.Width) / 3;

                // Height is split into quarter units, with two units going to the upper panels and
                // one to each lower panel. For example, 900 px with two 4 px splitters gives dh =
                // 892 / 4 = 223, so the upper panels get 446 and the lower ones 223.
                var dh = (clientSize.Height - statisticalPanel.footerTopSplitter.Height - bottomSplitter2.Height) / 4;

                statisticalPanel.leftSidePanel.Width = dw;
                // The header gets the same width as the left side panel so the two stay in line.
                sideHeaderPanel.Width = dw;

                footerInnerPanel.Height = 2 * dh;
                statisticalPanel.mainChartPanel.Height = 2 * dh;
                statisticalPanel.qqPlotPanel.Height = 2 * dh;
                footerPanel.Height = dh;
                footerTopPanel.Height = dh;
                statisticalPanel.overviewPanel.Height = dh;

                // This pairs with SuspendLayout above and applies all the new sizes at once.
                base.ResumeLayout();
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        private void UpdatePanelsForSender(object sender, double min, double max)
        {
            try
            {
                // With linked zoom off, each view zooms on its own and nothing is passed on.
                if (!m_linkedZoom)
                    return;

                // Each branch forwards the range to every linked view except the sender. This
                // avoids re-zooming the view that raised the event. Each view is
                // zoomed by the method its control names (ZoomTo or ZoomToRange). The branches compare by
                // reference, so an unlisted sender changes nothing.
                if (sender == statisticalPanel.historyChart)
                {
                    // This group holds six views; overviewChart and talnotixView are not zoomed
                    // from here but by UpdateCorrelationViews.
                    mainChart.ZoomToRange(min, max);
                    statisticalPanel.spreadChart.ZoomTo(min, max);
                    sideAxisHelper.ZoomToRange(min, max);
                    statisticalPanel.pairChart.ZoomTo(min, max);
                    statisticalPanel.priceChart.ZoomTo(min, max);
                }

                if (sender == mainChart)
                {
                    statisticalPanel.historyChart.ZoomToRange(min, max);
                    statisticalPanel.spreadChart.ZoomTo(min, max);
                    sideAxisHelper.ZoomToRange(min, max);
                    statisticalPanel.pairChart.ZoomTo(min, max);
                    statisticalPanel.priceChart.ZoomTo(min, max);
                }

                if (sender == statisticalPanel.spreadChart)
                {
                    statisticalPanel.historyChart.ZoomToRange(min, max);
                    mainChart.ZoomToRange(min, max);
                    sideAxisHelper.ZoomToRange(min, max);
                    statisticalPanel.pairChart.ZoomTo(min, max);
                    statisticalPanel.priceChart.ZoomTo(min, max);
                }

                if (sender == sideAxisHelper)
                {
                    statisticalPanel.historyChart.ZoomToRange(min, max);
                    mainChart.ZoomToRange(min, max);
                    statisticalPanel.spreadChart.ZoomTo(min, max);
                    statisticalPanel.pairChart.ZoomTo(min, max);
                    statisticalPanel.priceChart.ZoomTo(min, max);
                }

                if (sender == statisticalPanel.pairChart)
                {
                    statisticalPanel.historyChart.ZoomToRange(min, max);
                    mainChart.ZoomToRange(min, max);
                    statisticalPanel.spreadChart.ZoomTo(min, max);
                    sideAxisHelper.ZoomToRange(min, max);
                    statisticalPanel.priceChart.ZoomTo(min, max);
                }

                if (sender == statisticalPanel.priceChart)
                {
                    statisticalPanel.historyChart.ZoomToRange(min, max);
                    mainChart.ZoomToRange(min, max);
                    statisticalPanel.spreadChart.ZoomTo(min, max);
                    sideAxisHelper.ZoomToRange(min, max);
                    statisticalPanel.pairChart.ZoomTo(min, max);
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        private void ResetPanelsForSender(object sender)
        {
            try
            {
                // With linked zoom off, a reset stays local to the view that raised it.
                if (!m_linkedZoom)
                    return;

                // This mirrors UpdatePanelsForSender. The sender is left out so it is not reset
                // twice; every view is reset by its control's ResetZoom.
                if (sender == statisticalPanel.historyChart)
                {
                    mainChart.ResetZoom();
                    statisticalPanel.spreadChart.ResetZoom();
                    sideAxisHelper.ResetZoom();
                    statisticalPanel.pairChart.ResetZoom();
                    statisticalPanel.priceChart.ResetZoom();
                }

                if (sender == mainChart)
                {
                    statisticalPanel.historyChart.ResetZoom();
                    statisticalPanel.spreadChart.ResetZoom();
                    sideAxisHelper.ResetZoom();
                    statisticalPanel.pairChart.ResetZoom();
                    statisticalPanel.priceChart.ResetZoom();
                }

                if (sender == statisticalPanel.spreadChart)
                {
                    statisticalPanel.historyChart.ResetZoom();
                    mainChart.ResetZoom();
                    sideAxisHelper.ResetZoom();
                    statisticalPanel.pairChart.ResetZoom();
                    statisticalPanel.priceChart.ResetZoom();
                }

                if (sender == sideAxisHelper)
                {
                    statisticalPanel.historyChart.ResetZoom();
                    mainChart.ResetZoom();
                    statisticalPanel.spreadChart.ResetZoom();
                    statisticalPanel.pairChart.ResetZoom();
                    statisticalPanel.priceChart.ResetZoom();
                }

                if (sender == statisticalPanel.pairChart)
                {
                    statisticalPanel.historyChart.ResetZoom();
                    mainChart.ResetZoom();
                    statisticalPanel.spreadChart.ResetZoom();
                    sideAxisHelper.ResetZoom();
                    statisticalPanel.priceChart.ResetZoom();
                }

                if (sender == statisticalPanel.priceChart)
                {
                    statisticalPanel.historyChart.ResetZoom();
                    mainChart.ResetZoom();
                    statisticalPanel.spreadChart.ResetZoom();
                    sideAxisHelper.ResetZoom();
                    statisticalPanel.pairChart.ResetZoom();
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        private void UpdateCorrelationViews(object sender, double min, double max)
        {
            try
            {
                // The same flag governs this pair as the six-view group, so both groups are
                // coupled or uncoupled together.
                if (!m_linkedZoom)
                    return;

                // Only two views are coupled here. Any sender other than talnotixView, not only
                // overviewChart, causes talnotixView to follow.
                if (sender != talnotixView)
                    talnotixView.ZoomToRange(min, max);
                else
                    overviewChart.ZoomToRange(min, max);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        private void ClearCorrelationViews(object sender)
        {
            try
            {
                if (!m_linkedZoom)
                    return;

                // Like the zoom case, anything that is not talnotixView resets talnotixView, and talnotixView
                // resets overviewChart.
                if (sender != talnotixView)
                    talnotixView.ResetZoom();
                else
                    overviewChart.ResetZoom();
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Redraws the panel
        /// </summary>
        /// <param name="sender"></param>
        public override void Redraw(CointegrationPair sender)
        {
            // The sender argument is only passed along when the call is re-posted; drawing reads
            // the pair field, not sender.
            try
            {
                // if ClosePanel already, quit
                if (CLOSING.Value)
                    return;

                // if we are not in the UI thread, then create a delegate and BeginInvoke it
                if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
                {
                    // BeginInvoke queues the call and returns at once. The re-posted call checks
                    // CLOSING again on the UI thread, so a panel that closed in the meantime is
                    // not drawn.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.Redraw(sender);
                    }));
                }
                else
                {
                    // Setup z-score data
                    if (pair.Results != null)
                    {
                        // Computed once from asset A and passed to every time-based view, so they
                        // all make the same choice.
                        var zscorePlotNow = HasSupportedPeriodicity(pair.AssetA);

                        statisticalPanel.historyChart.LoadPairSeries(pair, false, zscorePlotNow);

                        mainChart.PlotPairSeries(pair, pair.Results.zscore, pair.Results.dates, pair.parameters.paramNumBars, zscorePlotNow);

                        // The PACF view gets its 90% and 95% confidence levels as extra strip
                        // lines.
                        overviewChart.DrawStripLines(pair.Results.PACF.values, pair.Results.PACF.minValue, pair.Results.PACF.maxValue, pair.Results.PACF.confidence90, pair.Results.PACF.confidence95, true, pair.template);

                        // The TALNOTIX view has no confidence bands, so NaN is passed where the PACF
                        // view gets its 90% and 95% levels.
                        talnotixView.DrawStripLines(pair.Results.TALNOTIX.values, pair.Results.TALNOTIX.minValue, pair.Results.TALNOTIX.maxValue, double.NaN, double.NaN, true, pair.template);

                        // The spread chart receives the regression forecast, intercept and
                        // R-squared, along with its critical value.
                        statisticalPanel.spreadChart.AddSeriesPoints(pair.Results.spreadLRForecast, pair.Results.spreadLRIntercept, 
                            pair.Results.spreadLRRSquared, pair.Results.dates, pair.Results.spreadLRRSquaredCritical, 
                            pair.parameters.paramNumBars, zscorePlotNow);

                        // The QQ plot takes only its own series, with no dates or bar count, since
                        // it is not a time axis.
                        qqPlotView.PopulateSeries(pair.Results.qqplot);

                        // Sine and lead sine waves share the same dates and bar count as the other
                        // time-based views, so their x ranges match for linked zoom.
                        sideAxisHelper.PlotData(pair.Results.sineWave, pair.Results.leadSineWave, pair.Results.dates, pair.parameters.paramNumBars, zscorePlotNow);

                        statisticalPanel.priceChart.AddSeriesPoints(pair.Results.macd, pair.Results.macdSignal, pair.Results.macdHistogram, pair.Results.dates, pair.parameters.paramNumBars, zscorePlotNow);

                        // RSI is drawn with fixed 30 and 70 levels, the usual RSI bands.
                        statisticalPanel.pairChart.PlotSeries(pair.Results.rsi, pair.Results.dates, 30.0, 70.0, pair.parameters.paramNumBars, zscorePlotNow);
                    }
                }
            }
            catch(Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// This adapts an EventArgs-style event to RestoreLayout, so any such event can re-apply
        /// the default panel sizes.
        /// </summary>
        private void HandleRestoreLayout(object sender, EventArgs e)
        {
            try
            {
                RestoreLayout();
            }
            catch (Exception me)
            {
                Logger.Overspread.Error(me);
            }
        }

        /// <summary>
        /// This keeps the cursor x position in step between the two correlation charts. Unlike the
        /// zoom handlers it does not check m_linkedZoom, so it applies even with linked zoom off.
        /// </summary>
        private void ApplyCorrelationScale(object sender, double x)
        {
            try
            {
                var chart = sender as ChartControl;

                // A sender that is not a ChartControl moves no cursor.
                if (chart == null)
                    return;

                // Each chart is skipped only when it is the sender. A ChartControl that is neither
                // of the two moves both cursors.
                if (chart != overviewChart)
                    overviewChart.SetCursorXPosition(x);

                if (chart != talnotixView)
                    talnotixView.SetCursorXPosition(x);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }
    }
}
