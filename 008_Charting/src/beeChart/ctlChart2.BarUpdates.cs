/*
 * Runs the chart's periodic update work. ProcessBarUpdates runs a pending delegate on the
 * control's thread, restamps the last bar and queues any signal text into pendingUpdates.
 * ProcessPendingActions drains pendingActions, redraws the bars and passes a bar count to
 * RefreshChart. RefreshChart sets up indicators on the first pass, fires horizontal-line price
 * alerts and applies the queued updates. OnWarningTimerTick shows a warning when updates stop
 * arriving. The Closing flag is checked between steps so that shutdown cuts a pass short.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using Charting;
using DataFeed;

#region class beeChart.ctlChart2
namespace beeChart
{
    public partial class ctlChart2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// barCount is the number of bars the caller redrew. The whole pass sits in one try/catch
        /// that only logs, so an exception in any step skips the steps after it.
        /// </summary>
        private void RefreshChart(int barCount)
        {
            try
            {
                if (Closing.Value) return;
                if (backtest.SourceChart == null) return;

                if (!isInitialized)
                {
                    if (indicators.Count > 0)
                    {
                        // Indicators are processed concurrently, so ProcessIndicator must tolerate
                        // parallel calls. Colors are applied afterwards in a sequential loop, once
                        // all the parallel work has returned.
                        Parallel.ForEach<KeyValuePair<Guid, TChartIndicator>>(indicators, new Action<KeyValuePair<Guid, TChartIndicator>>(ProcessIndicator));
                        if (Closing.Value) return;

                        foreach (KeyValuePair<Guid, TChartIndicator> pair in indicators)
                        {
                            TChartIndicator indicator = pair.Value;
                            if (indicator != null)
                                ApplySeriesColors(indicator, barCount, false);
                        }
                    }

                    if (Closing.Value) return;

                    Properties.Resources.ConfigureStockChart<AxStockChartX>(StockChartX1, false, '¯', 'ö');
                    ChartSettingsPanel.ResetChartSeries<AxStockChartX>(StockChartX1, 329, 291);

                    // The scroll position is synced only when several bars changed; a single
                    // in-place update (barCount 1) leaves it alone.
                    if (barCount > 1)
                        UpdateScrollFromChart();

                    // A null getter gives a null result, which counts as the crosshair being off.
                    bool? showCrosshair = crosshairStatusGetter?.Invoke();
                    if (showCrosshair.HasValue && showCrosshair.Value)
                        CodeEventArgs.SetCrossHairPoint2<AxStockChartX>(StockChartX1, GlobalJDate, GlobalValue, GlobalPanel, 411, 481);

                    if (!ChartExtensions.IsStringEmpty<string>(chartHost.OptionsPanel.GetPendingMessage(), 500, 434))
                        chartHost.OptionsPanel.ShowPendingMessage();
                }

                if (Closing.Value) return;

                if (horizontalLines.Count > 0)
                {
                    // Iterates over a copy, so a change to horizontalLines while alerts and
                    // dialogs run cannot break the enumeration.
                    foreach (KeyValuePair<string, ChartHLine> line in new Dictionary<string, ChartHLine>(horizontalLines))
                    {
                        double lastPrice = ParameterInputForm.GetLastPriceOf<BarSerieInterface>(backtest.Series, 'Κ', 983);
                        // Lines that fail the price check are skipped. Only lines that pass raise
                        // the message, the dialog and the sound.
                        if (!Properties.Resources.TryNotifyPrice<ChartHLine>(line.Value, lastPrice, 338, 'ĵ'))
                            continue;

                        MessageRaised?.Invoke(this, Resources.frmObjectProperties.ConcatStrings<string, string>(
                            Resources.frmOrderCancelOrder.DecodeCachedString(15, 1L, 1442577186, 3),
                            Resources.frmStrategySettings.ResolveChartName<IChartSource>(backtest.SourceChart, false, 236, 190), 123, 95));

                        string title = Title;
                        // A title that starts with the given prefix is shortened before it goes
                        // into the alert text.
                        if (IndexRangeEventArgs.StartsWithText<string, string>(title, Resources.frmOptimizeParameter.DecodeString(78271779, null, 4, '\u0014'), 50, '\u0010'))
                            title = ChartGroupForm.TrimString<string>(SignalColorEditor.SubstringOf<string>(title, 2, '\u008E', 249), 300, 354);

                        double minTick = Resources.chartBacktest.ComputeMinTick<IChartSource>(backtest.SourceChart, double.NaN, 989, 992);
                        // The line's price is rounded to the source chart's minimum tick before it
                        // is formatted.
                        double price = ChartGroupForm.RoundToTick(line.Value.Price, minTick, 901, 992);
                        DateTime now = ChartSettingsPanel2.CurrentTimestamp('»', 'Î');
                        string message = beeChart.Properties.Resources.FormatText<object, string, object, object>(
                            Resources.ctlChart.LocalizedText25(),
                            title,
                            price.ToString(Resources.beeOptimizationDialogManager.ResolveCulture('@', 'J')),
                            OrderSignalHandler.FormatDate<string>(ref now, SignalColorEditor.DecodeString(8, 1637666510, 21, 0L), 143, 131),
                            487, 'Ɵ');

                        ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(Resources.ctlChart.LocalizedText26(), message, false, null, 670, 765);

                        // The sound is optional. An empty path or a missing file ends the handling
                        // of that line without an error.
                        if (string.IsNullOrEmpty(line.Value.SoundFile)) continue;
                        if (!File.Exists(line.Value.SoundFile)) continue;

                        using (SoundPlayer player = new SoundPlayer(line.Value.SoundFile))
                        {
                            player.Play();
                        }
                    }
                }

                if (Closing.Value) return;

                // Existing orders are cleared before the queued trading updates are applied again.
                ClearOrders2();

                PendingUpdate update;
                // Draining stops on Closing, on an empty queue or on a null entry. After a null
                // entry, any later items stay queued for the next pass.
                while (!Closing.Value)
                {
                    if (!pendingUpdates.TryDequeue(out update)) break;
                    if (update == null) break;
                    ApplyTradingUpdate(update.Title2, update.Description, update.Index, update.Definition);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Nothing is done while the chart-option check is true, while the user is editing, or
        /// while the backtest is dirty. Otherwise the refresh timer is disabled with Change(-1, -1)
        /// and is not restarted here.
        /// </summary>
        private void ProcessPendingActions(object state)
        {
            try
            {
                if (ProgressPanel2.ReadChartOptions<AxStockChartX>(StockChartX1, 249, 232)) return;
                if (UserEditing) return;
                if (backtest.IsDirty) return;

                if (backtest.RefreshTimer != null)
                    backtest.RefreshTimer.Change(-1, -1);

                if (Closing.Value) return;

                // The count starts at 1 and grows by Sequence - 1 per action. For example, actions
                // with Sequence 3 and then 1 give 1 + 2 + 0 = 3.
                int barCount = 1;
                bool redrawn = false;
                PendingAction action;
                while (pendingActions.TryDequeue(out action))
                {
                    RedrawBars(action.Id, action.Tick, action.Sequence);
                    barCount += action.Sequence - 1;
                    redrawn = true;
                }

                // RefreshChart runs only if at least one action was dequeued.
                if (redrawn)
                    RefreshChart(barCount);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            finally
            {
                // The stopping flag is cleared on every exit path, including the early returns and
                // exceptions.
                if (backtest.IsStopping != null)
                    backtest.IsStopping.Value = false;
            }
        }

        /// <summary>
        /// Unlike the other handlers, this method has no try/catch, so exceptions from the helpers
        /// it calls propagate to whatever invoked it.
        /// </summary>
        private void ProcessBarUpdates(object state)
        {
            ActionContext context = new ActionContext();
            context.Owner = this;

            if (Resources.ctlSidebarBacktest.IsControlDisposed<Control>(this, 575, 573)) return;
            if (Resources.Common.GetControlState<Control>(this, '2', 122)) return;
            if (Closing.Value) return;
            if (backtest.SourceChart == null) return;

            DateTime now = ChartSettingsPanel2.CurrentTimestamp('ǻ', 'Ǝ');
            DateTime today = ControllerSelectionForm.GetDate(ref now, 139, 159);
            TimeSpan timeOfDay = ChartOrder.GetTimeOfDay(ref now, 513, 599);
            // The timestamp is rebuilt as today's date plus a rounded minute count taken from the
            // time of day.
            now = CodeEventArgs.AddMinutesTo(ref today, Resources.frmEditData.RoundValue(SignalColorEditor.ConvertTimeSpan(ref timeOfDay, 7, 85), 199, 'ç'), 181, 251);

            context.IsStrategyExecuting = false;
            // The flag is reset and RunPending is marshalled onto the control's thread. The method
            // continues only if that call sets IsStrategyExecuting to true.
            Resources.chartSignal.InvokeDelegate<Control, Delegate>(this, new MethodInvoker(context.RunPending), 381, 328);
            if (!context.IsStrategyExecuting) return;

            BarSerieInterface serie = Resources.frmSelectChartGroup.GetBarSeries<IChartSource>(backtest.SourceChart, '°', 212);
            if (serie != null)
            {
                // The last bar's date is overwritten with the rebuilt timestamp.
                BarInterface lastBar = serie.GetLastItem();
                if (lastBar != null)
                    lastBar.Date = now;
            }

            int index = -1;
            // ReadSignal fills index by reference; it stays -1 unless the call sets it.
            string text = chartHost.OptionsPanel.ReadSignal(true, ref index);
            if (string.IsNullOrEmpty(text)) return;

            // Only Description and Index are set, so Title2 and Definition reach
            // ApplyTradingUpdate with their default values.
            pendingUpdates.Enqueue(new PendingUpdate { Description = text, Index = index });
        }

        private void OnWarningTimerTick(object sender, EventArgs e)
        {
            try
            {
                if (Closing.Value) return;
                if (backtest.SourceChart == null) return;

                bool showWarning = false;
                // Interval is the periodicity in seconds, floored at 60; a 15-second period still
                // waits 60 seconds before a warning.
                int interval = ChartPropertyApplier.GetPeriodSeconds<PeriodicityPair>(DataEditorControl.FindPeriodicity<IChartSource>(backtest.SourceChart, 485, 463), 'Ġ', 352);
                if (interval < 60)
                    interval = 60;

                TimeSpan elapsed = DataEditorControl.DiffTime(ChartSettingsPanel2.CurrentTimestamp('Β', 'ϧ'), lastUpdate, 'Ɇ', 'ɟ');
                // A warning needs two conditions: the time since lastUpdate has reached the
                // interval, and the current time plus 1000 ms is later than lastUpdate2.
                if (SignalColorEditor.ConvertTimeSpan(ref elapsed, 787, 834) >= interval)
                {
                    DateTime now = ChartSettingsPanel2.CurrentTimestamp('ͩ', '̜');
                    if (SignalColorEditor.AddMilliseconds(ref now, 1000d, 964, 937) > lastUpdate2)
                        showWarning = true;
                }

                // Visibility is written on every tick, so the menu item and the book view hide
                // again once the condition no longer holds.
                mnuWarningTick.Visible = showWarning;
                chartHost.BookView.SetWarningVisibility(showWarning);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
#endregion
