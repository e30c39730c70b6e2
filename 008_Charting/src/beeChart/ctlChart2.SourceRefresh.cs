/*
 * Refreshes the chart from its data source and draws dividend markers on it. RefreshChartSource
 * clears high-frequency objects, resets the bar series to an empty one, and applies either the
 * pending AutoApplyTemplate or a template loaded from the file path in defaultSymbol. For a source
 * chart with a nonzero open position and no manual orders, it adds an order at the last bar, then
 * redraws, binds the order book, starts the worker thread and queues a redraw.
 * ScheduleRibbonUpdate loads dividends and posts a DividendApplier to the UI thread.
 * AddDividendMarkers keeps the tags of the lines it draws in backtest.Messages, so each call first
 * removes the previous call's lines.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using beeAnalyzer;
using fenviLin;
using calneVo;
using lorreRia;
using renlaVel;
using zalneBex;
using beeOptimizer;
using beeScripts;
using Charting;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using PrinoTec.EasyScript;
namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        /// <summary>
        /// Reloads the chart from its source and applies the pending or default template.
        /// </summary>
        private bool RefreshChartSource()
        {
            // Stays false unless a template was applied, so a refresh with no template reports
            // false even when nothing fails.
            bool b_Return = false;
            try
            {
                // protect the price control
                StockChartXHelpers.RemoveChartHighFreqObjects(StockChartX1);
                ChartSettingsPanel2.ConfigureChartText(StockChartX1, Resources.ctlChart.LocalizedText65(), '\u0142', 274);
                StockChartXHelpers.SetBarSeries(StockChartX1, "Empty", 9, false, false, false, false);
                //######  if AutoApplyTemplate is set then the chart inherits the settings ########
                if (AutoApplyTemplate != null)
                {
                    ApplyChartTemplate(AutoApplyTemplate, false, false);
                    // The pending template is used once; clearing it makes later refreshes fall
                    // through to the file-based template.
                    AutoApplyTemplate = null;
                    b_Return = true;
                }
                else if (!string.IsNullOrEmpty(defaultSymbol) && File.Exists(defaultSymbol))
                {
                    // The chart GUID is saved here and written back after the template is applied,
                    // so the chart keeps its GUID even if applying the template changes it.
                    Guid g_ChartGuid = backtest.ChartGuid;
                    object o_Template = frmSelectChartGroup.LoadChartTemplate(defaultSymbol, 137, 203);
                    // The "as" cast passes null when the loaded object is not a ChartTemplate.
                    ApplyChartTemplate(o_Template as ChartTemplate, false, false);
                    backtest.ChartGuid = g_ChartGuid;
                    b_Return = true;
                }

                bool b_IsReady = false;
                if (backtest.SourceChart != null)
                    b_IsReady = ChartOrder.IsReadyForHistoricalData(backtest.SourceChart, 337, 270);
                // Picks the status text from the readiness check, and uses the same text as the
                // initial one when there is no source chart.
                ChartSettingsPanel2.ConfigureChartText(StockChartX1, b_IsReady ? Resources.ctlChart.LocalizedText68() : Resources.ctlChart.LocalizedText65(), '\u00AF', 255);

                //######  if the Source of chart is OpenPosition build fake trade event ###
                if (backtest.SourceChart != null)
                {
                    object o_Tmp = ChartOrder.FindOpenPosition(backtest.SourceChart, '\u0288', 664);
                    DataFeed.OpenPosition o_OpenPositionTmp = o_Tmp as DataFeed.OpenPosition;
                    // Positions with zero quantity are skipped; the sign of Quantity picks BUY or
                    // SELL below.
                    if (o_OpenPositionTmp != null && o_OpenPositionTmp.Quantity != 0)
                        try
                        {
                            //for open position adds manual chart order
                            if (ManualChartOrders.Count == 0)
                            {
                                // Record is the index of the last bar: with 250 bars it is 249,
                                // and with no bars it is -1.
                                var trade = new PrinoTec.EasyScript.Trade
                                {
                                    Date = ChartSettingsPanel2.CurrentTimestamp('\u020C', '\u0279'),
                                    Price = o_OpenPositionTmp.AveragePrice,
                                    Quantity = (o_Tmp as DataFeed.OpenPosition).Quantity,
                                    Record =
                                        backtest.Series.Count -
                                        1,
                                    Signal =
                                        o_OpenPositionTmp.Quantity > 0 ? PrinoTec.EasyScript.SignalType.BUY : PrinoTec.EasyScript.SignalType.SELL
                                };

                                // Mirrors the trade as an order on the same last bar: a positive
                                // quantity gives ST_Buy, a negative one ST_Short, priced at the
                                // position's average price.
                                var sign = new fenviLin.TradingObjects.Order
                                    (
                                    "0",
                                    ChartExtensions.PeriodicityPairToTimeFrame
                                        (backtest.SourceChart.
                                             GetTimeFrame()),
                                    0, o_OpenPositionTmp.Quantity > 0 ? fenviLin.SignalType.ST_Buy : fenviLin.SignalType.ST_Short, ChartSettingsPanel2.CurrentTimestamp('\u017E', '\u010B'), ChartSettingsPanel2.CurrentTimestamp('\u0256', '\u0223'), backtest.SourceChart.Type, 0, 0, 0, trade.Price, o_OpenPositionTmp.Quantity, 1, 0, backtest.SourceChart.ID, backtest.Series.Count - 1, null);
                                // The order is keyed by the trade's ID, and the result of TryAdd
                                // is ignored.
                                backtest.Orders.TryAdd(trade.ID, sign);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while building the order is logged, and the rest of the
                            // refresh still runs.
                            Logger.Main.Error(ex);
                        }
                }

                //######  update indicators ####
                ReloadChartImage();
                this.RedrawOpenPositionLine(false, true);
                UpdateChartStyles(true);

                // The order book is bound only while the panel is visible, the book tab is
                // selected and isUpdating2 is set, which InitializeChartControls takes from the
                // ORDERS_BOOK permission.
                if (chartPanel.Visible && chartHost.TabStrip.SelectedTab == chartHost.BookTab && isUpdating2)
                {
                    // Bind the order book to the chart source
                    chartHost.BookView.ChartSource = backtest.SourceChart;
                }

                // Thread.Start throws on a thread that has already started, so only an unstarted
                // worker is started and later refreshes leave it alone.
                if (workerThread != null && workerThread.ThreadState == ThreadState.Unstarted)
                {
                    workerThread.Start();
                }

                // The redraw runs on the thread pool and is not awaited, so this method returns
                // before it finishes.
                System.Threading.Tasks.Task.Run(() => this.ScheduleRedraw());
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                b_Return = false;
            }
            finally
            {
                // Raised on every path, including after an exception, so listeners always hear
                // that a refresh ended.
                RaiseRefreshed();
            }
            return b_Return;
        }

        private void ScheduleRibbonUpdate()
        {
            // Created before the checks, but queued only once dividends are loaded.
            DividendApplier applier = new DividendApplier();
            applier.Owner = this;
            try
            {
                // Returns when the control is disposed or closing, or when the state check is
                // true, so that no work is posted to a control that is going away.
                if (IsDisposed || Resources.Common.GetControlState(this, '\u0132', 378) || Resources.DataManager.ReadThreadSafeBool(Closing, '\u0158', 278))
                    return;
                if (backtest.SourceChart == null)
                    return;
                applier.Dividends = Resources.ctlChartRibbon.LoadDividends(backtest.SourceChart, '\u031F', 837);
                if (applier.Dividends == null)
                    return;
                // Execute runs later on the UI thread; BeginInvoke throws when the control has no
                // window handle, and that exception is logged below.
                BeginInvoke(new MethodInvoker(applier.Execute));
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        private void AddDividendMarkers(renlaVel.Dividends dividends)
        {
            DividendLoadState state = new DividendLoadState();
            state.Owner = this;
            state.Dividends = dividends;
            try
            {
                if (IsDisposed || Resources.Common.GetControlState(this, '\u03F4', 956) || Resources.DataManager.ReadThreadSafeBool(Closing, '\u0010', 94))
                    return;
                // When called off the thread stored in barCount, the call is sent through
                // InvokeDelegate with state.Execute, and this call returns.
                if (barCount != Thread.CurrentThread.ManagedThreadId)
                {
                    Resources.chartSignal.InvokeDelegate<Control, Delegate>(this, new MethodInvoker(state.Execute), 813, 792);
                    return;
                }
                // Checked after the thread hand-off, so a null set of dividends is only noticed on
                // the target thread.
                if (state.Dividends == null)
                    return;

                // Removes the lines drawn by the previous call, using their stored tags, so
                // repeated calls do not stack duplicate markers.
                foreach (string strLine in backtest.Messages)
                    StockChartX1.RemoveHLine(strLine);
                backtest.Messages.Clear();
                // Iterates a copy of the dividend items, not the collection itself.
                Dictionary<DateTime, DividendEntry> dictTmp = new Dictionary<DateTime, DividendEntry>(state.Dividends.Items);
                object o_MinDate = backtest.Series.Count > 0 ? backtest.Series.GetItem(0) : null;
                object o_MaxdDate = backtest.Series.Count > 0 ? backtest.Series.GetItem(backtest.Series.Count - 1) : null;

                // With an empty series the range becomes MinValue to MaxValue, so no dividend is
                // dropped by date.
                DateTime mi = o_MinDate is BarInterface ? (o_MinDate as BarInterface).Date : DateTime.MinValue;
                DateTime ma = o_MaxdDate as BarInterface != null ? (o_MaxdDate as BarInterface).Date : DateTime.MaxValue;
                foreach (KeyValuePair<DateTime, DividendEntry> o_Dividend in dictTmp)
                {
                    // Example: for bars from Jan 2 to Jun 30, a dividend dated Jul 15 is skipped.
                    if (o_Dividend.Key < mi || o_Dividend.Key > ma) continue;
                    // GetIndexByDate is searched by the dividend date, so a date inside the series range
                    // that has no bar of its own is looked up here as well.
                    var ind = backtest.Series.GetIndexByDate(o_Dividend.Key);
                    var div = o_Dividend.Value.DividendAmount;
                    var element = backtest.Series.GetItem(ind);
                    double v = 0;
                    if (element is BarInterface)
                    {
                        // The marker sits above the bar's high by the dividend amount: a high of
                        // 50.0 and a dividend of 0.5 place it at 50.5.
                        v = element.High + div;
                    }
                    else
                    {
                        continue;
                    }
                    object tag = "divLine" + o_Dividend.Key;
                    // Invariant culture keeps the label as "0.5" instead of "0,5" under
                    // comma-decimal locales.
                    string divStr = o_Dividend.Value.DividendAmount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // The tag comes from the dividend date, which is a dictionary key and so
                    // unique within one call; the line is drawn at index ind + 1.
                    StockChartX1.AddSymbolObject(0, v, ind + 1, STOCKCHARTXLib.SymbolType.HLine, tag as string, divStr as string);
                    // Stores the tag so the next call can remove this line.
                    backtest.Messages.Add(tag as string);
                }
                // Redraws once, after all markers are added.
                StockChartX1.Update();
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        private void InitializeChartControls()
        {
            try
            {
                // Close panel button event
                this.chartHost.TabStrip.TabItemClose += OnTabItemClosed;
                // Close box of the side panel
                this.chartHost.TabStrip.ControlBox.CloseBox.Click += OnActivated;
                // These handlers are added on each call, so calling this method twice would attach
                // them twice.
                this.chartHost.TabStrip.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(OnTabSelectedChanged);
                // The order book is only available with the matching user permission
                this.isUpdating2 = ChartExtensions.HasUserPermission(UserPermissions.ORDERS_BOOK, 389, 436);
                // Shows or hides the order book view from the permission just read.
                ChartSettingsPanel.ApplyVisibility(this.chartHost.BookView, this.isUpdating2, '\u02EE', '\u02D5');
                // Each host panel gets a reference to this chart control.
                this.chartHost.StatusPanel.SetChart(this);
                this.chartHost.ChartPanel.SetChart(this);
                this.chartHost.OptionsPanel.SetChart(this);
                this.chartHost.ContentPanel.SetChart(this);
                this.StockChartX1.XGrid = true;
                // Turn off all buttons (save, fav, reload etc. until the chart has any datasource)
                EnableControls(false);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }
        /// <summary>
        /// Shows the display symbol on the chart.
        /// </summary>
        internal void UpdateSymbolRibbon()
        {
            // Copies DisplaySymbol straight into the chart's Symbol property, with no other
            // formatting or checks.
            StockChartX1.Symbol = DisplaySymbol;
        }
    }
}
