/*
 * Rebuilds a chart control's display from a newly loaded bar series, or reports the load failure
 * and falls back to the previous selection. A call for a chart other than the current one, or one
 * that arrives while the control is closing or disposed, is dropped. A call on a thread other than
 * the one whose id is stored in pendingCount is queued in barSeriesQueue, and a window message is
 * sent to ChartHandle. Otherwise the chart is cleared, recoloured, given panels and bars, scaled,
 * and linked to its order sessions, with currentSelection updated last. A finally block clears the
 * loading flags and raises the completion events, and every exception is logged rather than passed
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DataFeed;
using calneVo;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using System.Timers;
using beeAnalyzer;
using beeUI;
using miraFen.Forms;
using fenviLin;
using System.Media;
using static DataFeed.Tick;
using beeScripts;
using System.Web;
using P=miraFen.Properties;
using System.Collections.Concurrent;
using unvell.D2DLib;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// Each guard below returns before the try/finally starts, so an early return raises none
        /// of the completion events and leaves LoadingData untouched.
        /// </summary>
        private void ApplyChartSelection(Guid targetChartControlGuid, BarSerie b)
        {
            try
            {
                if (IsDisposed || Disposing)
                    return;

                if (Closing.Value)
                    return;

                if (targetChartControlGuid != objectProperties.CurrentId.Value)
                    return;

                // A call made on any thread other than the one whose id is held in pendingCount
                // does no chart work here. The id and series are queued together so the pair can
                // be replayed, and the window message is sent to ChartHandle after the enqueue so
                // the item is already in the queue when the message is handled.
                if (System.Threading.Thread.CurrentThread.ManagedThreadId != pendingCount)
                {
                    barSeriesQueue.Enqueue(new Tuple<Guid, BarSerie>(targetChartControlGuid, b));
                    miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1034u, IntPtr.Zero, IntPtr.Zero, 648, 'ʸ');
                    return;
                }

                // Set only on the failure branch and cleared again when a previous selection is
                // reloaded. It decides, in the finally block, whether the loading panel stays
                // visible and whether the chart gets focus.
                bool loadFailed = false;
                try
                {
                    try
                    {
                        try
                        {
                            // The event is raised in its own try so that a throwing handler is
                            // only logged and the load still goes ahead.
                            ChartRefreshed?.Invoke(this, EventArgs.Empty);
                        }
                        catch (Exception e)
                        {
                            zalneBex.Logger.Main.Error(e);
                        }

                        objectProperties.LastLoadTime = DateTime.Now;

                        // A null series, or one with fewer than 3 bars, goes to the failure
                        // branch. For example, a series holding 2 bars is reported as a failed
                        // load.
                        if (b != null && miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetBarCount<BarSerieInterface>(b, '\u0362', 773) >= 3)
                        {
                            // ChartSelection is captured once here, and this copy is what becomes
                            // currentSelection once the rebuild succeeds.
                            ChartSelection selection = ChartSelection;
                            objectProperties.BarSeries = b;

                            App.Charting.TradeState.ApplyChartOptions<StockChartControl>(StockChartX1, true, 774, '\u033F');
                            Indicators.Clear();
                            DeleteDrawings(false);

                            // If clearing the series throws, each series index up to the returned
                            // count is visited instead. Each call has its own try, so one failing
                            // series does not stop the rest.
                            try
                            {
                                P.Resources.ClearSeries<StockChartControl>(StockChartX1, 'Ɣ', 425);
                            }
                            catch (Exception e)
                            {
                                zalneBex.Logger.Main.Error(e);

                                int seriesCount = App.Charting.StrategyRunner.GetPanelIndex<StockChartControl>(StockChartX1, 45, 44);
                                for (int i = 0; i < seriesCount; i++)
                                {
                                    string seriesName = App.Charting.RenkoStyleEditor.GetSeriesNameAt<StockChartControl>(StockChartX1, i, 'č', 305);
                                    try
                                    {
                                        App.Charting.AreaStyleEditor.SetDisplaySymbol<StockChartControl, string>(StockChartX1, seriesName, 791, 895);
                                    }
                                    catch (Exception ex)
                                    {
                                        zalneBex.Logger.Main.Error(ex);
                                    }
                                }
                            }

                            // The canvas colour's luminance picks the series colour: a value above
                            // 127 selects the first resolved colour, and 127 or below selects the
                            // second.
                            MetroColorGeneratorParameters metroParameters = App.Charting.SelectChartGroupForm.GetMetroColorParameters(331, 324);
                            Color seriesColor = App.Charting.StrategySettingsDialog.GetLuminance(miraFen.Resources.frmSelectChartGroup.GetCanvasColor(ref metroParameters, 20, 52), 'Ɓ', 458) > 127
                                ? App.Charting.TpoPriceStyleEditor.ResolveColor('Ɉ', 575)
                                : App.Charting.TpoPriceStyleEditor.ResolveColor('ˋ', 701);

                            D2DColor seriesD2DColor = miraFen.Resources.chartStrategy.ConvertToD2DColor(seriesColor, '\u0383', 966);

                            // Each price style's parameters are fetched and cast with as. A style
                            // whose object is missing or of another type yields null and is
                            // skipped, and every style found gets the same D2D colour.
                            CandlesParameters candlesParameters = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters<StockChartControl>(StockChartX1, PriceStyleEnum.psCandleChart, 'ñ', 'õ') as CandlesParameters;
                            if (candlesParameters != null)
                                App.Charting.ObjectPropertiesDialog.SetCandleColors<CandlesParameters>(candlesParameters, seriesD2DColor, 'Ų', 313);

                            LineOnCloseParameters lineOnCloseParameters = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters<StockChartControl>(StockChartX1, PriceStyleEnum.psLineOnClose, '˅', 'ˁ') as LineOnCloseParameters;
                            if (lineOnCloseParameters != null)
                                miraFen.Resources.Images.SetLineOnCloseColor<LineOnCloseParameters>(lineOnCloseParameters, seriesD2DColor, 'ɶ', 555);

                            AreaParameters areaParameters = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters<StockChartControl>(StockChartX1, PriceStyleEnum.psArea, 'ǭ', 'ǩ') as AreaParameters;
                            if (areaParameters != null)
                                miraFen.Resources.frmStrategySettings.SetLineColor<AreaParameters>(areaParameters, seriesD2DColor, 682, 721);

                            HeikinAshiParameters heikinAshiParameters = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters<StockChartControl>(StockChartX1, PriceStyleEnum.psHeikinAshi, '¹', '½') as HeikinAshiParameters;
                            if (heikinAshiParameters != null)
                                App.Charting.EquiVolumeShadowOptionsPanel.ApplyShadowColor<HeikinAshiParameters>(heikinAshiParameters, seriesD2DColor, 983, 973);

                            CandlesVolumeParameters candlesVolumeParameters = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters<StockChartControl>(StockChartX1, PriceStyleEnum.psCandleVolume, '[', '_') as CandlesVolumeParameters;
                            if (candlesVolumeParameters != null)
                                miraFen.Resources.frmStrategySettings.SetShadowColor<CandlesVolumeParameters>(candlesVolumeParameters, seriesD2DColor, 682, 682);

                            EquiVolumeShadowParameters equiVolumeShadowParameters = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters<StockChartControl>(StockChartX1, PriceStyleEnum.psEquiVolumeShadow, 'ς', 'φ') as EquiVolumeShadowParameters;
                            if (equiVolumeShadowParameters != null)
                                App.Charting.IntrabarsVolumeEditor.SetShadowColor<EquiVolumeShadowParameters>(equiVolumeShadowParameters, seriesD2DColor, 646, 'ʐ');

                            RenkoParameters renkoParameters = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters<StockChartControl>(StockChartX1, PriceStyleEnum.psRenko, 'λ', 'ο') as RenkoParameters;
                            if (renkoParameters != null)
                                miraFen.Resources.frmSelectChartGroup.SetBorderColor<RenkoParameters>(renkoParameters, seriesD2DColor, 523, 562);

                            ThreeLineBreakParameters threeLineBreakParameters = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters<StockChartControl>(StockChartX1, PriceStyleEnum.psThreeLineBreak, 'H', 'L') as ThreeLineBreakParameters;
                            if (threeLineBreakParameters != null)
                                miraFen.Forms.FormOpenPositionSettings.SetThreeLineBorderColor<ThreeLineBreakParameters>(threeLineBreakParameters, seriesD2DColor, 425, 'ƴ');

                            // The chart is made visible again here, undoing the hide applied on
                            // the failure branch.
                            miraFen.Resources.ctlChart.SetControlVisible<Control>(StockChartX1, true, 624, 602);
                            string symbol = GetSymbol();
                            beeAnalyzerDialogManager.ApplyChartText<string, StockChartControl>(StockChartX1, symbol, 355, 349);
                            RefreshDisplaySymbol();

                            // Without a template, the historical series goes on the panel index
                            // returned by a single AddChartPanel2 call. With a template whose
                            // limit is zero or more, the template's own index is kept and panels
                            // are added until a call returns an index at least equal to the limit.
                            // For example, with a limit of 2, calls returning 1 and then 2 stop
                            // the loop. A negative limit falls back to one new panel.
                            objectProperties.HistoricalPanelIndex = 0;
                            if (AutoApplyTemplate != null)
                            {
                                objectProperties.HistoricalPanelIndex = AutoApplyTemplate.HistoricalSeriesPanelIndex;
                                int templatePanelIndex = miraFen.Resources.CtlPriceSyleTPOOther.GetPanelIndexLimit<ChartTemplate>(AutoApplyTemplate, 981, 968);
                                if (templatePanelIndex >= 0)
                                {
                                    while (miraFen.Resources.ctlChart.AddChartPanel2<StockChartControl>(StockChartX1, 317, 268) < templatePanelIndex)
                                    {
                                    }
                                }
                                else
                                {
                                    objectProperties.HistoricalPanelIndex = miraFen.Resources.ctlChart.AddChartPanel2<StockChartControl>(StockChartX1, 1006, 991);
                                }
                            }
                            else
                            {
                                objectProperties.HistoricalPanelIndex = miraFen.Resources.ctlChart.AddChartPanel2<StockChartControl>(StockChartX1, 772, 821);
                            }

                            // The chosen panel index is written back into the held template, so
                            // that the template and objectProperties agree on the panel in use.
                            ChartTemplate appliedTemplate = objectProperties.TemplateHolder.Value;
                            if (appliedTemplate != null)
                                appliedTemplate.HistoricalSeriesPanelIndex = objectProperties.HistoricalPanelIndex;

                            // SeriesName is passed by ref. The colour and weight calls that follow
                            // use whatever name this call leaves in it.
                            App.Charting.SelectChartGroupForm2.AddHistoricalBars<ChartSelection, StockChartControl, SymbolSelection, BarSerie>(StockChartX1, objectProperties.CurrentId.Value, objectProperties.SeriesGuid, b, ChartSelection, OrdersSymbolSelection, objectProperties.HistoricalPanelIndex, ref objectProperties.SeriesName, 530, 'ɳ');
                            miraFen.Resources.ctlChart.ApplySeriesColor<StockChartControl>(StockChartX1, objectProperties.SeriesName, miraFen.Resources.chartStrategy.ConvertToD2DColor(seriesColor, 'Ƣ', 487), 600, 'ɴ');
                            miraFen.Resources.chartBacktest.ApplySeriesWeight<StockChartControl, string>(StockChartX1, objectProperties.SeriesName, 2, 12, '\t');

                            int barCount = miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetBarCount<BarSerieInterface>(b, 'Ǩ', 399);
                            // When the first visible record and the metric are both 0, the whole
                            // series is shown, from record 0 to barCount - 1, and this is the only
                            // call that passes true.
                            if (miraFen.Resources.CtlPriceStyleCandlesFootprint.GetFirstVisibleRecord<StockChartControl>(StockChartX1, 893, '\u030A') == 0
                                && App.Charting.CandlesStyleEditor.GetChartMetric<StockChartControl>(StockChartX1, 543, 577) == 0)
                            {
                                miraFen.Resources.frmEditData.ApplyFirstLastVisibleRecord<StockChartControl>(StockChartX1, 0, barCount - 1, true, 835, 796);
                            }
                            else
                            {
                                // Otherwise the visible width is kept and anchored to the last
                                // bar. For example, a metric of 150, a first record of 100 and 300
                                // bars give visibleCount 50, so records 250 to 299 are shown. With
                                // 30 bars the start would be -20 and is clamped to 0. A width
                                // below 2 shows all bars.
                                int visibleCount = App.Charting.CandlesStyleEditor.GetChartMetric<StockChartControl>(StockChartX1, 85, 11) - miraFen.Resources.CtlPriceStyleCandlesFootprint.GetFirstVisibleRecord<StockChartControl>(StockChartX1, 184, 'Ï');
                                if (visibleCount < 2)
                                {
                                    miraFen.Resources.frmEditData.ApplyFirstLastVisibleRecord<StockChartControl>(StockChartX1, 0, barCount - 1, false, 253, 162);
                                }
                                else
                                {
                                    int firstRecord = barCount - visibleCount;
                                    if (firstRecord < 0)
                                        firstRecord = 0;
                                    miraFen.Resources.frmEditData.ApplyFirstLastVisibleRecord<StockChartControl>(StockChartX1, firstRecord, barCount - 1, false, 359, 312);
                                }
                            }

                            IDataFeed dataFeed = Datafeed;
                            // CompareSymbolSelections receives null through ?. when there is no
                            // current selection. When the symbol changed, Sessions is copied,
                            // cleared and then each copied host is disposed.
                            if (App.Charting.OptimizationEstimateControl.CompareSymbolSelections<SymbolSelection, SymbolSelection>(ChartSelection.SymbolSelection, currentSelection?.SymbolSelection, 'ȓ', 'Ȥ') != 0)
                            {
                                Dictionary<Guid, App.Charting.OrderChartHost> orderHosts = new Dictionary<Guid, App.Charting.OrderChartHost>(objectProperties.Sessions);
                                objectProperties.Sessions.Clear();
                                foreach (KeyValuePair<Guid, App.Charting.OrderChartHost> orderHost in orderHosts)
                                    orderHost.Value.Dispose();
                            }
                            else
                            {
                                // When the symbol is unchanged, each session is handed to
                                // HandleOrderUpdate. Looping over a copy keeps the loop valid even
                                // if the handler changes Sessions.
                                Dictionary<Guid, App.Charting.OrderChartHost> orderHosts = new Dictionary<Guid, App.Charting.OrderChartHost>(objectProperties.Sessions);
                                foreach (KeyValuePair<Guid, App.Charting.OrderChartHost> orderHost in orderHosts)
                                    HandleOrderUpdate(orderHost.Value);
                            }

                            UpdateChartColors(false);
                            // The grid argument uses the same Periodicity-below-3 test that the
                            // failure branch applies to RealTimeXLabels.
                            App.Charting.VolumeOverlayPanel.ApplyGridSettings<StockChartControl>(StockChartX1, (int)selection.Periodicity < 3, 130, 178);
                            App.Charting.TradeState.ApplyChartOptions<StockChartControl>(StockChartX1, false, 1018, 'π');
                            miraFen.Resources.ctlSidebarBacktest.ApplyChartOptions<StockChartControl>(StockChartX1, true, 'Ĭ', 'ţ');
                            App.Charting.TradeState.ApplyChartOptions<StockChartControl>(StockChartX1, true, 919, 'ά');

                            // 0.0001 is used only when there is no data feed. The bid/ask option
                            // halves whichever tick was chosen, so a 0.01 tick becomes 0.005, and
                            // the digit count below is derived from that value.
                            double minTick = 0.0001;
                            if (dataFeed != null)
                                minTick = dataFeed.GetMinTick(selection.SymbolSelection, miraFen.Resources.FrmColoredAreas.GetBarSerieLastPrice<BarSerieInterface>(b, '\'', 27));
                            if (SymbolSelection.UseBidAskForRealtime)
                                minTick *= 0.5;

                            int decimalDigits = App.Charting.RenkoStyleEditor.CountDecimalDigits(minTick, 432, 'ǡ');
                            App.Charting.BacktestController.SetScaleAndRecordCount<StockChartControl>(StockChartX1, decimalDigits, 901, 985);
                            // The same digit count is applied to the chart scale, stored in
                            // objectProperties and passed along with the chart id, so all three
                            // stay consistent.
                            objectProperties.DecimalDigits = decimalDigits;
                            miraFen.Resources.frmStrategySettings.ApplyDecimalDigits(objectProperties.CurrentId.Value, decimalDigits, 'ȸ', 592);

                            EnableControls(true);
                            // The result of ProcessChartState is kept so that the final
                            // UpdateChart runs only after the navigator, toolbar and last options
                            // call have been refreshed.
                            bool chartStateChanged = ProcessChartState();
                            currentSelection = selection;
                            chartHost.Navigator.RefreshView();
                            chartHost.Toolbar.RefreshItems();
                            App.Charting.TradeState.ApplyChartOptions<StockChartControl>(StockChartX1, false, 801, '\u0318');
                            if (chartStateChanged)
                                App.Charting.LineOnCloseSettingsForm.UpdateChart<StockChartControl>(StockChartX1, 'ų', 368);
                        }
                        else
                        {
                            // Failure branch. The title always comes from ChartSelection. When a
                            // previous selection exists, a different localized text is used and an
                            // error dialog is shown; without one, the message is only logged and
                            // put on the status label.
                            loadFailed = true;
                            ChartSelection failedSelection = ChartSelection;
                            string chartTitle = ChartSelection.GetChartTitle(failedSelection.SymbolSelection.Name, failedSelection.Periodicity, failedSelection.Interval);

                            string message = string.Format(miraFen.Resources.ctlChart.LocalizedText029(), chartTitle);
                            if (currentSelection != null)
                                message = string.Format(miraFen.Resources.ctlChart.LocalizedText030(), chartTitle);

                            zalneBex.Logger.Main.Error(message);

                            // When a load error is recorded for this chart id, the message, after
                            // a text replacement, and that error are formatted together into the
                            // final message.
                            string loadError = HistoryContextManager.GetError(targetChartControlGuid);
                            if (!string.IsNullOrEmpty(loadError))
                                message = string.Format(App.Charting.ValueEventArgs.DecodeString(6, 1311280836, null, 21), message.Replace(miraFen.Resources.chartSignal.DecodeStringFromTable(3, 132091813, 'ç'), App.Charting.OptimizeParameterForm.DecodeText(3, 733481439, typeof(PendingAction2))), loadError);

                            if (currentSelection != null)
                                beeUI.beeDialogs.ShowTaskError(miraFen.Resources.ctlChart.LocalizedText031(), message, true, null);

                            lblLoadStatus.Text = message;
                            loadingPanel.Visible = false;

                            // The chart is set to fixed fallback scale values (min tick 0.05,
                            // precision 3) and then hidden. The loading panel is hidden here, but
                            // the finally block shows it again while loadFailed is still true.
                            StockChartX1.RealTimeXLabels = (int)failedSelection.Periodicity < 3;
                            StockChartX1.ThreeDStyle = false;
                            StockChartX1.HorizontalSeparators = true;
                            StockChartX1.DisplayTitles = true;
                            UpdateChartColors(true);
                            StockChartX1.YScaleMinTick = 0.05;
                            StockChartX1.ScalePrecision = 3;
                            EnableControls(true);
                            ProcessChartState();
                            StockChartX1.Freeze(false);
                            StockChartX1.Visible = false;

                            // With a previous selection, the failure is treated as recovered:
                            // loadFailed is cleared and the earlier selection is loaded again. A
                            // TPO price style is first switched to candles. currentSelection is
                            // set to null before the call, so if that reload fails on this path
                            // too, it is reported without the dialog and is not retried.
                            if (currentSelection != null)
                            {
                                loadFailed = false;
                                ChartSelection previousSelection = currentSelection;
                                if (StockChartX1.PriceStyle == PriceStyleEnum.psTPO)
                                    StockChartX1.PriceStyle = PriceStyleEnum.psCandleChart;
                                currentSelection = null;
                                ChangeChartSelection(previousSelection, false);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        zalneBex.Logger.Main.Error(e);
                    }
                }
                finally
                {
                    try
                    {
                        // Runs after any outcome past the guards, including exceptions logged by
                        // the inner catch. An exception in this cleanup is logged separately, so
                        // it does not hide the earlier result.
                        LoadingData.Value = false;
                        RaiseRefreshRequested();
                        UserEditing = false;
                        objectProperties.FinishedLoadingData?.Invoke(this, EventArgs.Empty);

                        // The loading panel stays visible only for a failure that had no previous
                        // selection to fall back to, and only such a failure skips the focus call
                        // and the delayed refresh.
                        loadingPanel.Visible = loadFailed;
                        objectProperties.ChartSelectionChanged?.Invoke(this, EventArgs.Empty);

                        if (!loadFailed)
                        {
                            StockChartX1.Focus();
                            // PostRefreshMessage is scheduled through DelayedActions with a delay
                            // argument of 500 instead of being called directly here.
                            DelayedActions.AddAction(500, new Action(PostRefreshMessage));
                        }
                    }
                    catch (Exception e)
                    {
                        zalneBex.Logger.Main.Error(e);
                    }
                }
            }
            catch (Exception e)
            {
                // Logs anything thrown by the guards or the thread check, so the method never
                // throws to its caller.
                zalneBex.Logger.Main.Error(e);
            }
        }
    }
}
