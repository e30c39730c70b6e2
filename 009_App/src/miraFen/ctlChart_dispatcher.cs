/*
 * Refreshes the chart after bars change and handles a separate resource-release callback.
 * UpdateChart pushes the affected bars to the chart and recomputes indicators in parallel, then
 * applies their series one at a time. It then checks each horizontal line against the last price,
 * updating the line's parameters in the chart and the saved template, raising a message and
 * playing a sound. Finally it drains queued pending actions for up to five seconds. Both methods
 * return early once Closing is reported as set, and they log exceptions instead of letting them
 * escape.
 */
using App.Charting;
using calneVo;
using zalneBex;
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// affectedBars goes first to the chart and then to each indicator's series. Closing is
        /// checked again between stages, so a close that arrives during a long stage stops the work
        /// that follows.
        /// </summary>
        private void UpdateChart(int affectedBars)
        {
            try
            {
                if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool(Closing, 366, 347))
                {
                    return;
                }

                TextWrapper.UpdateAffectedBars(StockChartX1, affectedBars, 514, 540);

                // In debug mode the indicator, chart-option and order-chart steps are skipped, but
                // the horizontal-line checks and pending actions still run.
                if (!debugMode)
                {
                    if (Indicators.Count > 0)
                    {
                        // Entries are handled at the same time, so HandleIndicatorEntry must not
                        // depend on their order or share unsynchronized state. Parallel.ForEach
                        // returns only after every entry has finished.
                        Parallel.ForEach(Indicators, entry => HandleIndicatorEntry(entry));
                        if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool(Closing, 717, 760))
                        {
                            return;
                        }

                        // Series are applied one after another once the parallel pass is done, and
                        // only for entries whose value is a TChartIndicator. Other entries are
                        // skipped.
                        foreach (var entry in Indicators)
                        {
                            if (entry.Value is TChartIndicator indicator)
                            {
                                ApplyIndicatorSeries(indicator, affectedBars, false);
                            }
                        }
                    }

                    if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool(Closing, 356, 337))
                    {
                        return;
                    }

                    TradeState.ApplyChartOptions(StockChartX1, false, 651, 'ʲ');
                    LineOnCloseSettingsForm.UpdateChart(StockChartX1, 'ǚ', 473);
                    if (!ImbalanceStyleEditor.IsNullOrEmptyText(chartHost.orderChart.GetStrategyName(), 277, 356))
                    {
                        chartHost.orderChart.SelectedSymbol();
                    }
                }

                // Everything below depends on the feed, because prices are rounded with
                // Datafeed.RoundTick.
                if (Datafeed == null)
                {
                    return;
                }

                if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool(Closing, 621, 600))
                {
                    return;
                }

                var horizontalLines = GetHorizontalLines();
                if (horizontalLines != null && horizontalLines.Count > 0)
                {
                    foreach (var line in horizontalLines)
                    {
                        var filter = new DrawingKeyFilter();
                        filter.KeyHLine = line;
                        if (filter.KeyHLine.Value == null)
                        {
                            continue;
                        }

                        double lastPrice = miraFen.Resources.FrmColoredAreas.GetBarSerieLastPrice(objectProperties.BarSeries, '\u031C', 800);
                        // Only lines for which NotifyPrice returns true against the bar series'
                        // last price go on to the parameter update, the message and the sound.
                        if (!TextWrapper.NotifyPrice(filter.KeyHLine.Value, lastPrice, 'ɨ', 538))
                        {
                            continue;
                        }

                        var parameters = filter.KeyHLine.Value.GetParameters();
                        var doubleParameters = filter.KeyHLine.Value.GetParametersAsDoubles();
                        // The line's parameters are written to the chart study under the line's
                        // key. The double form is then copied into matching template drawings, so
                        // the saved template stays in step with the chart.
                        StockChartX1.SetLineStudyParams(filter.KeyHLine.Key, parameters);

                        var template = objectProperties.TemplateHolder.Value;
                        if (template != null)
                        {
                            // Only the first drawing matching key A in each panel is updated. Null
                            // panels and null drawing lists are skipped through the
                            // null-conditional chain.
                            foreach (PanelData panel in template.Panels)
                            {
                                DrawingObject drawing = panel?.DrawingObjects?.FirstOrDefault(filter.MatchesKeyA);
                                if (drawing != null)
                                {
                                    drawing.Parameters = doubleParameters;
                                }
                            }

                            List<PanelData> timeframePanels;
                            // Drawings for a timeframe are looked up by the current Periodicity
                            // and Interval. A missing entry leaves timeframePanels null and skips
                            // this pass.
                            if (!template.DrawingsPerTimeframe.TryGetValue(new PeriodicityPair(Periodicity, Interval), out timeframePanels))
                            {
                                timeframePanels = null;
                            }

                            if (timeframePanels != null)
                            {
                                foreach (PanelData panel in timeframePanels)
                                {
                                    DrawingObject drawing = panel?.DrawingObjects?.FirstOrDefault(filter.MatchesKeyB);
                                    if (drawing != null)
                                    {
                                        drawing.Parameters = doubleParameters;
                                    }
                                }
                            }
                        }

                        var symbolSelection = ChartSelection?.SymbolSelection;
                        // The message and dialog appear only when the selection compares unequal
                        // to null. With no selected symbol, lines are updated without notice.
                        if (!miraFen.Resources.Images.AreSymbolSelectionsEqual(symbolSelection, (SymbolSelection)null, 'ȹ', 584))
                        {
                            messageRaised?.Invoke(this, DoubleInputPanel.ConcatStrings(
                                OptimizeParameterForm.DecodeText(6, 733481221, typeof(LocalizedStrings)),
                                HeikinAshiStyleEditor.GetSymbolName(symbolSelection, 893, 846), 'ò', 135));

                            string title = Title;
                            // When the title matches the string from
                            // VolumeOverlayPanel.DecodeString, the text from SubstringFrom at 2 is
                            // trimmed and used in place of the full title.
                            if (ChartSettingsPanel3.IsSameOrStarts(title, VolumeOverlayPanel.DecodeString(1340935315, '-', 4), 323, 371))
                            {
                                title = EquiVolumeStyleForm.TrimText(miraFen.Resources.beeOptimizationDialogManager.SubstringFrom(title, 2, 854, 831), 1013, 'Ά');
                            }

                            // The line price is rounded to the symbol's tick before it is
                            // formatted with the culture from GetCulture.
                            double price = Datafeed.RoundTick(symbolSelection, filter.KeyHLine.Value.Price);
                            DateTime now = BarGridForm.GetNow(698, 671);
                            string message = miraFen.Resources.frmObjectProperties.FormatMessage(
                                miraFen.Resources.ctlChart.LocalizedText038(),
                                title,
                                price.ToString(DoubleInputPanel.GetCulture('Ƽ', 481)),
                                StyleSnapshot.FormatDate(ref now, ChartStyleOptions.DecodeString(1035087151, 8, '0'), 'ǚ', 444),
                                429, 'Ƨ');
                            ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.ctlChart.LocalizedText039(), message, false, null, 'Ρ', 1021);
                        }

                        string soundFile = filter.KeyHLine.Value.SoundFile;
                        // The sound plays only when the file name is not empty and the file
                        // exists. Otherwise the step is skipped without error.
                        if (!ImbalanceStyleEditor.IsNullOrEmptyText(soundFile, 198, 183)
                            && EquiVolumeStyleForm.FileExists(soundFile, 1012, 1021))
                        {
                            using (var player = new SoundPlayer(soundFile))
                            {
                                player.Play();
                            }
                        }
                    }
                }

                if (Closing.Value)
                {
                    return;
                }

                // Completed orders are removed before any pending action is drained.
                RemoveCompletedOrders();
                int start = Environment.TickCount;
                // The drain stops after 5000 ms of Environment.TickCount time, or when the queue
                // is empty or yields a null action. Subtracting the start tick keeps the elapsed
                // time correct even when the counter wraps around.
                while (Environment.TickCount - start <= 5000)
                {
                    try
                    {
                        if (Closing.Value)
                        {
                            return;
                        }

                        PendingAction2 action;
                        if (!pendingActions.TryDequeue(out action) || action == null)
                        {
                            break;
                        }

                        BindChartHandlers(action.CacheLabel, action.SecondaryStore, action.PrimaryStore);
                    }
                    catch (Exception ex)
                    {
                        // A failing action is logged and the loop goes on to the next one, still
                        // within the same time limit.
                        Logger.Main.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure outside the drain loop ends the whole update and is logged, not
                // rethrown.
                Logger.Main.Error(ex);
            }
        }

        private void ReleaseResources(object state)
        {
            try
            {
                // Three checks come first: a disposed control, a true result from IsControlReady,
                // or a set Closing flag. Any one of them ends the call before the timer or the
                // chart window is touched.
                if (OptimizationProgressPanel.IsControlDisposed(this, 393, 'Ƃ'))
                {
                    return;
                }

                if (miraFen.Resources.ctlOptimizationEstimate.IsControlReady(this, 'ǳ', 390))
                {
                    return;
                }

                if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool(Closing, 932, 913))
                {
                    return;
                }

                if (refreshTimer2 != null)
                {
                    // When refreshTimer2 exists, it is changed with -1 for both values before the
                    // message is posted to ChartHandle.
                    SelectChartGroupForm.ChangeTimer(refreshTimer2, -1, -1, 921, 'η');
                }

                TpoReferenceLinesForm.PostMessage(ChartHandle, 1027u, IntPtr.Zero, IntPtr.Zero, '\u0301', 891);
            }
            catch (Exception ex)
            {
                ChartSettingsForm.GetLogger(865, '\u0312').Error(ex);
            }
            finally
            {
                // The cancellation flag is cleared in finally, so it is also reset after early
                // returns and exceptions, provided IsCancelled is not null.
                if (objectProperties.IsCancelled != null)
                {
                    objectProperties.IsCancelled.Value = false;
                }
            }
        }
    }
}
