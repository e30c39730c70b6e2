/*
 * Switches the chart to a new data source and binds that source to the chart. ChangeChartSelection
 * first checks its guards and pauses the timeout timer. For volume-based price styles it adds a
 * volume series, then saves the panels' state and hands the source to AttachFeed. After that it
 * raises ChartChanged, may resize the last panel, and can pass the source on to the group.
 * AttachFeed resets the view, shows a load status message, disposes the previous source,
 * subscribes to the new source's events and starts it. Both methods catch and log every exception,
 * so a failure part way through keeps the steps already done.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Charting;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        /// <summary>
        /// Does nothing when settings are fixed, the source is null or already the chart's source.
        /// </summary>
        public virtual void ChangeChartSelection(DataFeed.IChartSource source, bool notifyGroup = false)
        {
            try
            {
                if (FixedSettings)
                {
                    return;
                }

                if (source == null || ReferenceEquals(backtest.SourceChart, source))
                {
                    return;
                }

                // Passing Timeout.Infinite for both due time and period stops the timer from
                // firing without disposing it.
                if (backtest.TimeoutTimer != null)
                {
                    backtest.TimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
                }

                // Both names are read before the layout is saved or the template is applied, so
                // the checks further down use the state from before this call. (The panels'
                // strategy names, their SetRunning and TrySave: the calls 009's
                // ctlChart.ChangeChartSelection makes at the same steps.)
                bool hasLayout = !ChartExtensions.IsStringEmpty<string>(chartHost.ChartPanel.GetStrategyName(), 80, 22);
                bool hasTemplate = !ChartExtensions.IsStringEmpty<string>(chartHost.OptionsPanel.GetStrategyName(), 657, 727);

                // The flag is read again near the end, where it decides whether the last panel
                // gets resized.
                bool auto = false;
                STOCKCHARTXLib.PriceStyle style = this.CurrentPriceStyle;

                // Only these three price styles add the volume series below.
                if (style == STOCKCHARTXLib.PriceStyle.psEquiVolume || style == STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow || style == STOCKCHARTXLib.PriceStyle.psCandleVolume)
                {
                    auto = true;
                    object f = GetSymbol();
                    int panel = beeChart.Resources.beeOptimizationDialogManager.ResolvePanelSize<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, 221, 185);
                    // The series name is built from the symbol plus a suffix. It is added as a
                    // volume chart into the panel returned by ResolvePanelSize; the next two lines
                    // give it the backtest colour, converted to an OLE colour, and a weight of 3.
                    beeChart.Resources.ctlSidebarStrategy.AddChartSeries<AxSTOCKCHARTXLib.AxStockChartX, string>(StockChartX1, beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>((string)f, SignalColorEditor.DecodeString(5, 1637666701, 3, 1L), 321, 357), STOCKCHARTXLib.SeriesType.stVolumeChart, panel, 313, 'Ů');
                    beeChart.Resources.frmStrategySettings.SetSeriesColor<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(f as string, SignalColorEditor.DecodeString(6, 1637666702, 15, 12L), 139, 175), (uint)TextWrapper.ToOleColor(backtest.ChartColor, 276, 271), '¾', 'Ä');
                    ChartGroupForm.SetSeriesWeight<AxSTOCKCHARTXLib.AxStockChartX, string>(StockChartX1, beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(f as string, SignalColorEditor.DecodeString(5, 1637666701, 27, 12L), 548, 512), 3, '˂', 733);
                }

                if (backtest.TargetChart != null)
                {
                    // AutoApplyTemplate is set only when a target chart exists; otherwise it keeps
                    // its earlier value.
                    AutoApplyTemplate = GetChartTemplate();
                }

                if (hasLayout)
                {
                    chartHost.ChartPanel.SetRunning(false);
                }

                // If saving fails, the method returns before AttachFeed, so the old source stays
                // attached. The timer stays paused and any volume series added above stays on the
                // chart.
                if (hasTemplate && !chartHost.OptionsPanel.TrySave(true))
                {
                    AutoApplyTemplate = null;
                    return;
                }

                AttachFeed(source);
                // Copying the delegate to a local keeps it from becoming null between the check
                // and the call.
                EventHandler handler = ChartChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }

                // The panel query runs even when auto is false. The resize happens only under a
                // volume style when the two values match, and then moves the top of the last panel
                // to 80% of the control height, so a height of 500 puts it at 400.
                if (beeOptimizationDialogManager.GetPanelY1<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, StrategySettingsForm.ReadRecordCount<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, 745, '˴') - 1, 515, 'ɻ') == StockChartX1.get_PanelY2(StockChartX1.PanelCount - 1) && auto)
                {
                    StockChartX1.set_PanelY1(StockChartX1.PanelCount - 1, (int)((StockChartX1.Height) * 0.8));
                }

                if (notifyGroup)
                {
                    // notifyGroup defaults to false, so the group hears of the change only when a
                    // caller asks for it.
                    PropagateChartSource(source);
                }
            }
            catch (Exception ex)
            {
                // The error is swallowed here, so callers get no sign that the switch failed.
                zalneBex.Logger.Main.Error(ex);
            }
        }

        void AttachFeed(DataFeed.IChartSource c)
        {
            try
            {
                // A null source is ignored and leaves the current source in place.
                if (c == null)
                {
                    return;
                }

                // NaN marks the end value as unset until data from the new source arrives.
                backtest.EndValue = double.NaN;
                beeOptimizationDialogManager.SetChartSource<beeBook.ctlBook2, DataFeed.IChartSource>(chartHost.BookView, null, 709, 724);

                ChartSettingsPanel.ApplyVisibility<Control>(backtest.panelLoadStatus, true, 'ȯ', 'Ȕ');
                ChartPropertyApplier.ApplyChartOptions<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, false, 547, 572);

                chartHost.ChartPanel.SetChart(this);
                chartHost.OptionsPanel.SetChart(this);

                // The chart menu item is shown only when the source's order features include
                // ChartTrading.
                beeChart.Resources.DataManager.SetVisible<ToolStripItem>(chartMenuItem, frmSelectChartGroup.HasEnumFlag<Enum, Enum>(beeChart.Resources.frmEditData.GetOrdersFeatures<DataFeed.IChartSource>(c, 845, 859), DataFeed.OrdersFeatures.ChartTrading, 778, 819), 698, 696);

                // The same message built here goes to the status label, to statusChanged
                // subscribers and to the log.
                string text = beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.ctlChart.LocalizedText32(), beeChart.Resources.chartBacktest.DocumentTitleOf<DataFeed.IChartSource>(c, 738, 'ʸ'), 245, 'ë');
                beeChart.Resources.ctlSidebarAlerts.SetControlText<string, Control>(lblLoadStatus, text, 637, 526);

                EventHandler<string> handler = statusChanged;
                if (handler != null)
                {
                    handler(this, text);
                }

                beeChart.Resources.chartStrategy.LogInfo<zalneBex.Logger, object>(beeChart.Resources.ctlSidebarBacktest.ResolveLogger(163, '¯'), text, 'Ȩ', 527);

                beeChart.Resources.frmEditData.RedrawControl<Control>(this, 'ɸ', 625);
                ChartOrder.RefreshControl<Control>(this, 'Ź', 'Ĺ');

                if (backtest.SourceChart != null)
                {
                    // The previous source is disposed before the new one is stored.
                    ChartSettingsPanel.DisposeSource<DataFeed.IChartSource>(backtest.SourceChart, '΄', 909);
                    backtest.SourceChart = null;
                }

                backtest.SourceChart = c;

                if (backtest.SourceChart.HistoricalEvents == null)
                {
                    // Creating the events object when it is missing makes sure the subscriptions
                    // below have a target.
                    backtest.SourceChart.HistoricalEvents = new DataFeed.HistoryContextEvents();
                }

                if (backtest.SourceChart.HistoricalEvents != null)
                {
                    // History data goes to LoadSerieChart and live quotes to ProcessTick; order
                    // status and portfolio changes go to the two handlers below.
                    backtest.SourceChart.HistoricalEvents.OnDataAvailable += new DataFeed.HistoryContextEvents.OnDataAvailableDelegate(LoadSerieChart);
                    backtest.SourceChart.HistoricalEvents.OnNewQuote += new DataFeed.HistoryContextEvents.OnNewQuoteDelegate(ProcessTick);
                }

                backtest.SourceChart.OnOrderStatusNotification += new DataFeed.OrderStatusNotificationHandler(HandleOrderUpdate);
                backtest.SourceChart.OnPortfolioChanged += new DataFeed.PortfolioChangedDelegate(HandleSymbolSelection);

                // Start comes last, after all handlers are attached, so events raised when the
                // feed starts reach them.
                backtest.SourceChart.Start();
            }
            catch (Exception ex)
            {
                // If a step after the assignment throws, the new source may be stored without
                // being started.
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
