/*
 * Turns a list of script trades into chart markers and orders, then runs those orders through a
 * backtest engine to get profit figures, reports and an analyzer window. The progress and
 * completion handlers work as a pair. OnBacktestProgress counts each progress callback and
 * marshals it to the chart's thread. OnBacktestCompleted waits until that count drains, then runs
 * RunBacktest on the chart thread. RunBacktest rebuilds SignalItems and Orders while tracking a
 * running position, then refreshes the profit fields. RefreshChart and UpdateSignalStyles redraw
 * markers from SignalItems, while UpdateProfitDisplay, GenerateReport and ShowAnalyzer each feed
 * copies of Orders to the engine.
 */
using beeAnalyzer;
using fenviLin;
using calneVo;
using miraFen;
using zalneBex;
using beeScripts;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using PrinoTec.EasyScript;
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObjectType = StockChartDX.ObjectType;
using Order = fenviLin.TradingObjects.Order;
using OrderSignalType = fenviLin.SignalType;
using ScriptSignalType = PrinoTec.EasyScript.SignalType;
using Trade = PrinoTec.EasyScript.Trade;

namespace App.Charting
{
    internal partial class BacktestController2 : IDisposable
    {
        public ChartOptionsPanel ChartState;

        /// <summary>
        /// Numbers the trade labels. RunBacktest raises it only for entries that open or reverse a
        /// position, and no code here resets it, so numbering carries on across reruns.
        /// </summary>
        protected int TradeCounter;

        protected SuperGridControl SuperGrid;

        /// <summary>
        /// Bars that RunBacktest reads to place each marker at a bar's high or low; every engine
        /// run also converts them to a serie.
        /// </summary>
        public BarSerie BarSeries;

        public EventHandler<EventArgs> CalculationFinished;

        public EventHandler<EventArgs> CalculationStarted;

        public EventHandler<ValueEventArgs> ProgressChanged;

        /// <summary>
        /// Set once by ReleaseResources and never cleared here.
        /// </summary>
        protected bool IsDisposed;

        internal EventHandler<EventArgs> Loaded;

        internal StrategyStatus StrategyState;

        /// <summary>
        /// Style of each drawn marker, keyed by its chart object key. RunBacktest fills it,
        /// RefreshChart redraws from it, and UpdateSignalStyles replaces it with a recolored copy.
        /// </summary>
        public Dictionary<string, StyleSnapshot> SignalItems = new Dictionary<string, StyleSnapshot>();

        /// <summary>
        /// One order per non-null trade of the last RunBacktest, in trade order.
        /// UpdateProfitDisplay reads it under a lock on this instance.
        /// </summary>
        public List<Order> Orders = new List<Order>();

        /// <summary>
        /// One id per controller, passed to every engine calculation it starts.
        /// </summary>
        protected Guid EngineId = Guid.NewGuid();

        public StrategyScript Script = new StrategyScript();

        /// <summary>
        /// Copied into each engine run that GenerateReport and ShowAnalyzer make; nothing in this
        /// class adds to it.
        /// </summary>
        protected List<Param> Parameters = new List<Param>();

        /// <summary>
        /// Chart reference behind GetChart and SetChart; almost every method returns early while it
        /// is null.
        /// </summary>
        private readonly ThreadSafeObject<ctlChart> chartHolder = new ThreadSafeObject<ctlChart>(null);

        /// <summary>
        /// Written by UpdateProfitDisplay: zero when there are no orders or no strategy name,
        /// otherwise the last value of the engine's net profit list.
        /// </summary>
        public readonly ThreadSafeDouble NetProfit = new ThreadSafeDouble(0d);

        public readonly ThreadSafeDouble OpenProfitLoss = new ThreadSafeDouble(0d);

        /// <summary>
        /// Set to true at the start of RunBacktest; ReportProgress reads it.
        /// </summary>
        protected readonly ThreadSafeBool IsActive = new ThreadSafeBool(true);

        /// <summary>
        /// Number of progress callbacks handed to the chart thread that have not yet finished;
        /// OnBacktestCompleted waits for it to reach zero.
        /// </summary>
        protected readonly ThreadSafeLong PendingTasks = new ThreadSafeLong(0L);

        public BacktestController2()
        {
        }

        public virtual ctlChart GetChart()
        {
            return this.chartHolder.Value;
        }

        public virtual void SetChart(ctlChart value)
        {
            this.chartHolder.Value = value;
        }

        /// <summary>
        /// Returns null at this level; overrides supply the settings whose broker costs, initial
        /// capital and slippage RunBacktest, the profit and report methods and CalculateCommissions
        /// read.
        /// </summary>
        public virtual StrategySettings GetSettings()
        {
            return null;
        }

        /// <summary>
        /// Empty at this level. RefreshChart treats an empty name as no strategy and draws nothing,
        /// and UpdateProfitDisplay treats it the same way and zeroes both profit values.
        /// </summary>
        public virtual string GetStrategyName()
        {
            return string.Empty;
        }

        public virtual void SetStrategyName(string name)
        {
        }

        public virtual ConcurrentDictionary<string, string> GetParameterMap()
        {
            return null;
        }

        /// <summary>
        /// Sets IsDisposed the first time only, so repeated calls change nothing; Dispose passes
        /// true.
        /// </summary>
        protected virtual void ReleaseResources(bool disposing)
        {
            if (!this.IsDisposed)
            {
                this.IsDisposed = true;
            }
        }

        public void Dispose()
        {
            this.ReleaseResources(true);
        }

        public virtual bool ValidateState(bool skipConfirm)
        {
            return true;
        }

        public virtual void ApplyTemplate(ChartTemplate template)
        {
        }

        public virtual bool ValidateTrades(bool noConfirm, string fileName, SuperGridControl grid, List<Trade> trades)
        {
            return false;
        }

        /// <summary>
        /// Checks script source in a fixed order. Empty source passes. Source with validation
        /// errors shows them and fails. The admin flag then passes any valid source. Otherwise the
        /// validator's user id and event id checks can still fail it, each with the same error
        /// dialog.
        /// </summary>
        protected static bool CheckUserPermission(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return true;
            }
            Validator validator = new Validator();
            string errors = miraFen.Resources.Images.ValidateFunction(validator, source, miraFen.Forms.FormOpenPositionSettings.GetUserFunctionManager(730, 'ʈ'), 881, '͡');
            // Validation runs before the admin check, so source with errors fails for every user.
            if (!string.IsNullOrEmpty(errors))
            {
                beeDialogs.ShowTaskError(miraFen.Resources.chartSignal.GetIndicatorLabel(), DoubleInputPanel.ConcatStrings(miraFen.Resources.chartSignal.GetSidebarStrategyLabel(), errors, '˔', 673), true, null);
                return false;
            }
            if (AreaStyleEditor.GetAdminFlag('ƞ', 450))
            {
                return true;
            }
            // A positive user id on the validator must equal the value from
            // KagiStyleForm.GetChartMode; zero or a negative id skips this check.
            if (OrderSettings.GetSpecificUserId(validator, 'Ʌ', 530) > 0 && KagiStyleForm.GetChartMode(956, 914) != OrderSettings.GetSpecificUserId(validator, 'V', 1))
            {
                beeDialogs.ShowTaskError(miraFen.Resources.chartSignal.GetSelectChartGroupTitle(), miraFen.Resources.chartSignal.GetParameterLabel(), true, null);
                return false;
            }
            // Only a positive event id is checked against UserInfo.HasPermission.
            if (validator.SpecificEventID > 0 && !UserInfo.HasPermission(validator.SpecificEventID))
            {
                beeDialogs.ShowTaskError(miraFen.Resources.chartSignal.GetSelectChartGroupTitle(), miraFen.Resources.chartSignal.GetParameterLabel(), true, null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decrements PendingTasks on every call, whether or not ProgressChanged is raised, so each
        /// increment in OnBacktestProgress is balanced and OnBacktestCompleted can stop waiting.
        /// </summary>
        protected virtual void ReportProgress(int value)
        {
            if (!this.IsActive.Value)
            {
                EventHandler<ValueEventArgs> progressChanged = this.ProgressChanged;
                if (progressChanged != null)
                {
                    progressChanged(this, new ValueEventArgs(value));
                }
            }
            this.PendingTasks.Decrement();
        }

        protected void OnBacktestProgress(object sender, BacktestProgressEventArgs e)
        {
            // Counted before marshaling to the UI thread. OnBacktestCompleted waits for this count
            // to reach zero so no progress callback runs after the final results. With no chart,
            // nothing is counted.
            ctlChart chart = this.GetChart();
            if (chart == null)
            {
                return;
            }
            this.PendingTasks.Increment();
            // Control.Invoke blocks the calling thread until ReportProgress has run on the chart's
            // thread.
            chart.Invoke(new MethodInvoker(delegate ()
            {
                this.ReportProgress(miraFen.Resources.frmObjectProperties.GetBacktestPercent(e, '̯', '̕'));
            }));
        }

        /// <summary>
        /// Replays the trades in list order against a running position that starts at zero. Each
        /// non-null trade gets one marker, a style entry in SignalItems and one Order; afterwards
        /// the chart is unfrozen and the profit fields are recomputed. The final position is
        /// returned. Example: BUY 2 then SELL 3 gives position 2, then -1, and returns -1.
        /// OnBacktestCompleted passes an empty list rather than null.
        /// </summary>
        protected virtual double RunBacktest(List<Trade> trades)
        {
            this.IsActive.Value = true;
            EventHandler<EventArgs> calculationStarted = this.CalculationStarted;
            if (calculationStarted != null)
            {
                calculationStarted(this, EventArgs.Empty);
            }
            this.Orders.Clear();
            ctlChart chart = this.GetChart();
            if (chart == null)
            {
                // Returns before any freeze. Orders is already empty here, but the previous
                // markers and SignalItems are left in place.
                return 0.0;
            }
            double position = 0.0;
            chart.StockChartX1.Freeze(true);
            // The markers of an earlier run are removed before their entries are cleared, so a
            // rerun neither redraws nor counts them.
            foreach (KeyValuePair<string, StyleSnapshot> keyValuePair in this.SignalItems)
            {
                BinaryExtensions.RemoveSymbol(chart.StockChartX1, keyValuePair.Key, 38, '8');
            }
            this.SignalItems.Clear();
            chart.ClearManualOrdersSymbols();
            fenviLin.TimeFrame timeFrame = ChartSelectionExtensions.ToTimeFrame(chart.GetChartSelection());
            IDataFeed dataFeed = HeikinAshiStyleEditor.GetDataFeedByName(chart.ChartSelection.SymbolSelection.DataFeed, 69, 50);
            // With no data feed for the chart's symbol, the old markers are already removed and
            // SignalItems and Orders are empty, so the run ends with nothing drawn.
            if (dataFeed == null)
            {
                chart.StockChartX1.Freeze(false);
                return 0.0;
            }
            for (int i = 0; i < trades.Count; i++)
            {
                Trade trade = trades[i];
                // Null entries add no marker or order and leave the position unchanged.
                if (trade == null)
                {
                    continue;
                }
                OrderSignalType signalType = default(OrderSignalType);
                DateTime date = trade.Date;
                int record = trade.Record;
                double price = trade.Price;
                double quantity = trade.Quantity;
                // tradeQuantity comes through TradeState.GetTradeQuantity and sizes the orders;
                // the raw trade.Quantity is only tested later to choose the label text.
                double tradeQuantity = TradeState.GetTradeQuantity(trade, 92, '\u0015');
                double orderQuantity = tradeQuantity;
                // A zero trade quantity defaults the order to closing the whole position: a
                // position of 3 gives -3. BUY, SELL and the exit cases overwrite this. A signal
                // that matches no case keeps it and leaves the position unchanged.
                if (Math.Abs(orderQuantity) < double.Epsilon)
                {
                    orderQuantity = -position;
                }
                // Exit colors, the default label and the exit object type are the fallbacks for a
                // signal no case matches. TAKE_PROFIT, STOP_LOSS and TRAILING_STOP also keep the
                // exit primary and secondary colors and replace only the exact color.
                Color primary = chart.SignalsStyle.ColorExitPrimary;
                Color secondary = chart.SignalsStyle.ColorExitSecondary;
                Color exact = chart.SignalsStyle.ColorExitExact;
                // A fresh Guid in every key makes each marker key distinct, so SignalItems.Add
                // below never meets a duplicate.
                string key = DoubleInputPanel.ConcatStrings(miraFen.Resources.chartSignal.DecodeString('\u009B', 5L, 1604656037, 4), Guid.NewGuid().ToString(), '\u0015', 96);
                string label = VolumeOverlayPanel.DecodeString(1340936068, '2', 8);
                ObjectType objectType = ObjectType.otExitSymbolObject;
                BarInterface bar = OptimizationDialog.GetBarItem(this.BarSeries, record, 542, 544);
                // Chosen from the position before this trade: the bar high while long, the bar low
                // while flat or short. BUY and SELL then override it with the bar low and the bar
                // high.
                double symbolPrice;
                if (position > 0.0)
                {
                    symbolPrice = miraFen.Resources.ctlSidebarExpert.GetBarHigh(bar, 826, 829);
                }
                else
                {
                    symbolPrice = ParameterOptionsPanel.GetLowPrice(bar, 556, 610);
                }
                switch (trade.Signal)
                {
                    case ScriptSignalType.BUY:
                        symbolPrice = ParameterOptionsPanel.GetLowPrice(bar, 805, 875);
                        // The counter advances only when a BUY opens from flat or reverses a
                        // short. For example, BUY at position 0 gives counter 1, but a BUY while
                        // the position is 2 keeps the base label without a number.
                        if (position <= 0.0)
                        {
                            this.TradeCounter++;
                            label = miraFen.Resources.frmSelectChartGroup.BuildText(label, this.TradeCounter.ToString(), miraFen.Resources.ctlChartRibbon.DecodeString(1, 1405175481, typeof(SignalColorSettingsPanel)), 164, 207);
                        }
                        objectType = ObjectType.otBuySymbolObject;
                        signalType = OrderSignalType.ST_Buy;
                        // BUY sizes the order by tradeQuantity even when that is zero, overriding
                        // the close-position fallback above.
                        orderQuantity = tradeQuantity;
                        position += tradeQuantity;
                        primary = chart.SignalsStyle.ColorLongPrimary;
                        secondary = chart.SignalsStyle.ColorLongSecondary;
                        exact = chart.SignalsStyle.ColorLongExact;
                        break;
                    case ScriptSignalType.SELL:
                        symbolPrice = miraFen.Resources.ctlSidebarExpert.GetBarHigh(bar, 952, 959);
                        if (position >= 0.0)
                        {
                            this.TradeCounter++;
                            label = miraFen.Resources.frmSelectChartGroup.BuildText(label, this.TradeCounter.ToString(), StrategySettingsDialog.DecodeString(null, 223099065, 6), 31, 116);
                        }
                        objectType = ObjectType.otSellSymbolObject;
                        signalType = OrderSignalType.ST_Short;
                        // This negates tradeQuantity, matching the position change. With a
                        // nonzero quantity of 2 the order is -2 and the
                        // position drops by 2.
                        orderQuantity = -tradeQuantity;
                        position -= tradeQuantity;
                        primary = chart.SignalsStyle.ColorShortPrimary;
                        secondary = chart.SignalsStyle.ColorShortSecondary;
                        exact = chart.SignalsStyle.ColorShortExact;
                        break;
                    case ScriptSignalType.EXIT:
                        // Exit labels carry the current counter, which is the number of the latest
                        // counted entry; no exit changes the counter.
                        label = miraFen.Resources.frmSelectChartGroup.BuildText(label, this.TradeCounter.ToString(), ValueEventArgs.DecodeString(1, 1311280921, null, 23), 875, 768);
                        objectType = ObjectType.otExitSymbolObject;
                        // EXIT flattens either side: a position of -2 gives an order of +2, and a
                        // position of 4 gives -4.
                        orderQuantity = -position;
                        position = 0.0;
                        signalType = OrderSignalType.ST_EXIT;
                        break;
                    case ScriptSignalType.EXIT_LONG:
                        label = miraFen.Resources.frmSelectChartGroup.BuildText(label, this.TradeCounter.ToString(), ValueEventArgs.DecodeString(0, 1311280917, null, 29), 845, 806);
                        // A positive quantity closes part of a long and is clipped to the
                        // position. Position 2 with quantity 3 gives order -2 and position 0.
                        // Position 5 with quantity 3 gives order -3 and position 2. A zero or
                        // negative quantity closes everything.
                        if (tradeQuantity > 0.0)
                        {
                            double exitQuantity = tradeQuantity;
                            if (exitQuantity > position)
                            {
                                exitQuantity = position;
                            }
                            orderQuantity = -exitQuantity;
                            position -= exitQuantity;
                        }
                        else
                        {
                            orderQuantity = -position;
                            position = 0.0;
                        }
                        objectType = ObjectType.otExitLongSymbolObject;
                        signalType = OrderSignalType.ST_ExitLong;
                        break;
                    case ScriptSignalType.EXIT_SHORT:
                        label = miraFen.Resources.frmSelectChartGroup.BuildText(label, this.TradeCounter.ToString(), miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091461, '$'), 60, 87);
                        // Mirrors EXIT_LONG for a short and clips against the absolute position.
                        // Position -3 with quantity 2 gives order +2 and position -1. Quantity 5
                        // gives order +3 and position 0.
                        if (tradeQuantity > 0.0)
                        {
                            double coverQuantity = tradeQuantity;
                            if (coverQuantity > Math.Abs(position))
                            {
                                coverQuantity = Math.Abs(position);
                            }
                            orderQuantity = coverQuantity;
                            position += coverQuantity;
                        }
                        else
                        {
                            // On a short, -position is positive: -3 gives an order of +3.
                            orderQuantity = -position;
                            position = 0.0;
                        }
                        objectType = ObjectType.otExitShortSymbolObject;
                        signalType = OrderSignalType.ST_ExitShort;
                        break;
                    case ScriptSignalType.TAKE_PROFIT:
                        // Target and stop prices are rounded to the symbol's tick through the data
                        // feed before they reach the label, the marker and the order.
                        price = dataFeed.RoundTick(chart.SymbolSelection, price);
                        label = miraFen.Resources.frmSelectChartGroup.BuildText(label, this.TradeCounter.ToString(), miraFen.Resources.chartSignal.DecodeString('Ó', 12L, 1604656052, 2), 556, 583);
                        objectType = ObjectType.otExitSymbolObject;
                        signalType = OrderSignalType.ST_TakeProfit;
                        orderQuantity = -position;
                        position = 0.0;
                        exact = chart.SignalsStyle.ColorTakeProfitExact;
                        break;
                    case ScriptSignalType.STOP_LOSS:
                        price = dataFeed.RoundTick(chart.SymbolSelection, price);
                        label = miraFen.Resources.frmSelectChartGroup.BuildText(label, this.TradeCounter.ToString(), ChartStyleOptions.DecodeString(1035087100, 1, '$'), 999, 908);
                        objectType = ObjectType.otExitSymbolObject;
                        signalType = OrderSignalType.ST_StopLoss;
                        orderQuantity = -position;
                        position = 0.0;
                        exact = chart.SignalsStyle.ColorStopLossExact;
                        break;
                    case ScriptSignalType.TRAILING_STOP:
                        price = dataFeed.RoundTick(chart.SymbolSelection, price);
                        label = miraFen.Resources.frmSelectChartGroup.BuildText(label, this.TradeCounter.ToString(), AreaStyleEditor.DecodeString(608904695, 4, '\u0002'), 519, 620);
                        objectType = ObjectType.otExitSymbolObject;
                        signalType = OrderSignalType.ST_TrailingStop;
                        orderQuantity = -position;
                        position = 0.0;
                        exact = chart.SignalsStyle.ColorTrailingStopExact;
                        break;
                }
                // When the raw trade quantity is zero, the label shows the derived order quantity
                // instead, for example -3 when closing a long of 3. Otherwise it shows
                // tradeQuantity. Either way the label ends with the price formatted with a
                // culture.
                if (Math.Abs(quantity) < double.Epsilon)
                {
                    label = CancelOrderDialog.ConcatFourStrings(label, TradeState.FormatValue(ref orderQuantity, OptimizeParameterForm.DecodeText(4, 733481101, typeof(ctlChart.ModifyOrderRetryHandler)), 574, 564), AreaStyleEditor.DecodeString(608904382, 0, 'Ê'), price.ToString(DoubleInputPanel.GetCulture('̃', 862)), '͜', 882);
                }
                else
                {
                    label = CancelOrderDialog.ConcatFourStrings(label, TradeState.FormatValue(ref tradeQuantity, OptimizeParameterForm.DecodeText(4, 733481101, typeof(ctlChart.HLineLookup)), 361, 355), AreaStyleEditor.DecodeString(608904374, 8, '¾'), price.ToString(DoubleInputPanel.GetCulture('δ', 1001)), '̔', 826);
                }
                // The marker sits at price on bar record and gets symbolPrice as its placement
                // value. The snapshot below keeps the same values, with symbolPrice stored in
                // Width, so RefreshChart and UpdateSignalStyles can draw it again.
                DoubleInputPanel.AddSymbolObject(chart.StockChartX1, 0, price, record, objectType, key, label, symbolPrice, miraFen.Resources.chartStrategy.ConvertToD2DColor(primary, 'ª', 239), miraFen.Resources.chartStrategy.ConvertToD2DColor(secondary, 'ɕ', 528), miraFen.Resources.chartStrategy.ConvertToD2DColor(exact, '\u0016', 83), 464, 502);
                StyleSnapshot snapshot = new StyleSnapshot
                {
                    Level = 0,
                    Offset = price,
                    Period = record,
                    ObjectKind = objectType,
                    Label = label,
                    Width = symbolPrice,
                    FillColor = primary,
                    LineColor = secondary,
                    BorderColor = exact
                };
                this.SignalItems.Add(key, snapshot);
                double? positionQuantity = null;
                // When the trade sizes by position value, the order quantity becomes that value
                // divided by price, signed like the earlier order quantity. Example: order -2,
                // value 1000 and price 50 give a positionQuantity of -1000 and an order of -20.
                // The label, marker and running position keep the earlier quantity.
                if (trade.QuantityForPosition.HasValue)
                {
                    positionQuantity = Math.Sign(orderQuantity) * Math.Abs(trade.QuantityForPosition.Value);
                    orderQuantity = positionQuantity.Value / price;
                }
                // Commission is computed from the final order quantity and the fill price, which
                // fills all four price arguments; entry and exit time are both the trade date.
                Order order = new Order(this.GetStrategyName(), timeFrame, 0, signalType, date, date, chart.GetChartSelection().SymbolSelection.Symbol, price, price, price, price, orderQuantity, chart.SymbolSelection.LotSize, this.GetSettings().BrokerCosts.Calculate(orderQuantity, price, chart.SymbolSelection.PointValue, chart.SymbolSelection.LotSize), chart.SymbolSelection.PointValue, string.Empty, record, positionQuantity);
                this.Orders.Add(order);
            }
            // The chart is unfrozen here and in the data-feed early return above.
            try
            {
                chart.StockChartX1.Freeze(false);
                chart.StockChartX1.Update();
                this.UpdateProfitDisplay();
                this.AssignProfitLoss();
            }
            catch
            {
            }
            // Reports the chart title, the strategy name and the number of markers drawn through
            // ctlChart.RaiseErrorRaised; this runs even when the block above failed.
            ctlChart.RaiseErrorRaised(chart, string.Format(miraFen.Resources.chartSignal.GetChartGroupLabel(), chart.Title, this.GetStrategyName(), this.SignalItems.Count));
            // The running position after the last trade; for example, BUY 2 then EXIT_LONG 1
            // returns 1.
            return position;
        }

        /// <summary>
        /// Runs on the thread that raises completion. It yields with TryYield until every counted
        /// progress callback has finished, then replays the trades on the chart's thread, so no
        /// progress update arrives after the results are drawn.
        /// </summary>
        protected virtual void OnBacktestCompleted(object sender, BacktestCompletedEventArgs e)
        {
            miraFen.Forms.FormOpenPositionSettings.TryYield(449, 453);
            while (this.PendingTasks.Value > 0L)
            {
                miraFen.Forms.FormOpenPositionSettings.TryYield(486, 482);
            }
            List<Trade> trades = e.Orders;
            // A null trade list becomes empty, so RunBacktest still clears the previous markers
            // and orders.
            if (trades == null)
            {
                trades = new List<Trade>();
            }
            // With no chart nothing runs, and the earlier markers and orders stay.
            this.GetChart()?.Invoke(new MethodInvoker(delegate ()
            {
                this.RunBacktest(trades);
            }));
        }

        /// <summary>
        /// Draws every stored snapshot on the chart again with its saved colors. It removes nothing
        /// first, so UpdateSignalStyles removes the old markers before calling it. Nothing is drawn
        /// when the strategy name is empty or there is no chart. Pass freeze as false when the
        /// caller already holds the chart frozen.
        /// </summary>
        public virtual void RefreshChart(bool freeze = true)
        {
            if (string.IsNullOrEmpty(this.GetStrategyName()))
            {
                return;
            }
            ctlChart chart = this.GetChart();
            if (chart == null)
            {
                return;
            }
            if (freeze)
            {
                chart.StockChartX1.Freeze(true);
            }
            foreach (KeyValuePair<string, StyleSnapshot> keyValuePair in this.SignalItems)
            {
                DoubleInputPanel.AddSymbolObject(chart.StockChartX1, keyValuePair.Value.Level, keyValuePair.Value.Offset, keyValuePair.Value.Period, keyValuePair.Value.ObjectKind, keyValuePair.Key, keyValuePair.Value.Label, keyValuePair.Value.Width, miraFen.Resources.chartStrategy.ConvertToD2DColor(keyValuePair.Value.FillColor, '7', 114), miraFen.Resources.chartStrategy.ConvertToD2DColor(keyValuePair.Value.LineColor, '˔', 657), miraFen.Resources.chartStrategy.ConvertToD2DColor(keyValuePair.Value.BorderColor, 'ˎ', 651), 477, 507);
            }
            if (freeze)
            {
                chart.StockChartX1.Freeze(false);
            }
        }

        public virtual TradeState PrepareOrder(bool noConfirm, ref int index, int count)
        {
            return null;
        }

        /// <summary>
        /// Hands profit and loss assignment to the chart; with no chart it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void AssignProfitLoss()
        {
            ctlChart chart = this.GetChart();
            if (chart == null)
            {
                return;
            }
            chart.AssignPL();
        }

        /// <summary>
        /// Recomputes NetProfit and OpenProfitLoss by running the engine with basic calculations
        /// over copies of Orders against the chart's bars. The last element of each result list is
        /// taken as the current figure.
        /// </summary>
        internal virtual void UpdateProfitDisplay()
        {
            if (string.IsNullOrEmpty(this.GetStrategyName()))
            {
                this.NetProfit.Value = 0d;
                this.OpenProfitLoss.Value = 0d;
                return;
            }
            ctlChart chart = this.GetChart();
            if (chart == null)
            {
                return;
            }
            // A disposed or closing chart leaves both values as they were.
            if (chart.IsDisposed || chart.Disposing || chart.Closing.Value)
            {
                return;
            }
            ChartSelection chartSelection = new ChartSelection(chart.GetChartSelection());
            fenviLin.TimeFrame timeFrame = ChartSelectionExtensions.ToTimeFrame(chartSelection);
            List<Order> orders = new List<Order>();
            // The lock on this instance is held only while the list is built, so the engine
            // calculation runs outside it.
            lock (this)
            {
                foreach (Order order in this.Orders)
                {
                    orders.Add(new Order(order));
                }
            }
            // No orders means no trading result, so both values are set to zero without calling
            // the engine.
            if (orders.Count < 1)
            {
                this.NetProfit.Value = 0d;
                this.OpenProfitLoss.Value = 0d;
                return;
            }
            BackTester backTester = new BackTester(this.GetStrategyName(), StrategyOrderPanel.GetInitialCapital(this.GetSettings(), '+', 19), 1d, 0d);
            backTester.DataSeries.Add(ChartSelectionExtensions.ToSerie(this.BarSeries, chartSelection));
            backTester.Orders = orders;
            BackTestResults backTestResults = null;
            try
            {
                // Other versions' enum names, pointed at this version's members of the same meaning: BarByBar -> ByDataSerie, Basic -> CalcoliBase.
                backTestResults = backTester.Calcola(this.GetStrategyName(), chartSelection.SymbolSelection.Symbol, timeFrame, ItaretionMethod.ByDataSerie, this.EngineId, BeckTestEngineOptions.CalcoliBase);
            }
            catch
            {
                // A failed calculation is swallowed and leaves both values unchanged rather than
                // zeroed.
                backTestResults = null;
            }
            if (backTestResults != null)
            {
                this.NetProfit.Value = backTestResults._001_1_TotalNetProfit[backTestResults._001_1_TotalNetProfit.Count - 1];
                this.OpenProfitLoss.Value = backTestResults._002_1_OpenPositionPL[backTestResults._002_1_OpenPositionPL.Count - 1];
            }
        }

        /// <summary>
        /// Runs the engine with all three calculation options over copies of the parameters and
        /// time-sorted orders, then appends the result to report. Nothing is added when there is no
        /// chart, the chart is closing, report is null or there are no orders.
        /// </summary>
        public virtual void GenerateReport(CompleteReport report)
        {
            ctlChart chart = this.GetChart();
            if (chart == null)
            {
                return;
            }
            if (chart.IsDisposed || chart.Disposing || chart.Closing.Value)
            {
                return;
            }
            if (report == null)
            {
                return;
            }
            ChartSelection chartSelection = new ChartSelection(chart.GetChartSelection());
            fenviLin.TimeFrame timeFrame = ChartSelectionExtensions.ToTimeFrame(chartSelection);
            if (this.Orders.Count < 1)
            {
                return;
            }
            try
            {
                List<Param> parameters = new List<Param>();
                foreach (Param param in this.Parameters)
                {
                    parameters.Add(new Param(param));
                }
                List<Order> orders = new List<Order>();
                // The orders are sorted by GetSignalExecutionTime before the engine sees them;
                // Orders itself keeps trade order.
                foreach (Order order in this.Orders.OrderBy(item => miraFen.Resources.frmEditData.GetSignalExecutionTime(item, '͎', 772)))
                {
                    orders.Add(new Order(order));
                }
                List<fenviLin.Serie> series = new List<fenviLin.Serie>();
                series.Add(ChartSelectionExtensions.ToSerie(this.BarSeries, chartSelection));
                BackTester backTester = new BackTester(this.GetStrategyName(), StrategyOrderPanel.GetInitialCapital(this.GetSettings(), '?', 7), 1d, series, orders, parameters, 0d);
                BackTestResults backTestResults = null;
                try
                {
                    // Other versions' enum names, pointed at this version's members of the same meaning: BarByBar -> ByDataSerie, Complete -> all three options (CalcoliBase, CalcoliAvanzati, Liste).
                    backTestResults = backTester.Calcola(this.GetStrategyName(), chartSelection.SymbolSelection.Symbol, timeFrame, ItaretionMethod.ByDataSerie, this.EngineId, (BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati | BeckTestEngineOptions.Liste));
                }
                catch (Exception ex)
                {
                    // A calculation error is logged and shown, and no result is added. The outer
                    // handler covers errors raised while preparing the inputs.
                    backTestResults = null;
                    Logger.Main.Error(ex);
                    MessageBox.Show(calneVo.Extensions.ExtendedMessage(ex, -1));
                }
                if (backTestResults != null)
                {
                    report.MyBackTestResultCollection.Add(backTestResults);
                }
            }
            catch (Exception ex2)
            {
                Logger.Main.Error(ex2);
                MessageBox.Show(calneVo.Extensions.ExtendedMessage(ex2, -1));
            }
        }

        /// <summary>
        /// Opens the analyzer window and starts its asynchronous calculation over copies of the
        /// parameters and time-sorted orders. The engine's last constructor argument here comes
        /// from GetSlippageTicks on the settings, where GenerateReport passes 0.
        /// </summary>
        public virtual void ShowAnalyzer(OrderSide2 mode)
        {
            ctlChart chart = this.GetChart();
            if (chart == null)
            {
                return;
            }
            if (chart.IsDisposed || chart.Disposing || chart.Closing.Value)
            {
                return;
            }
            ChartSelection chartSelection = new ChartSelection(chart.GetChartSelection());
            if (this.Orders.Count < 1)
            {
                // With no orders a message is shown instead of the analyzer; the default mode and
                // any other mode get different texts.
                if (mode == default(OrderSide2))
                {
                    ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.chartSignal.GetChartTypeLabel(), miraFen.Resources.chartSignal.GetSelectChartGroupHint(), true, null, '˔', 648);
                }
                else
                {
                    ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.chartSignal.GetOptimizerLabel(), miraFen.Resources.chartSignal.GetBackTestLabel(), true, null, '\u001C', 64);
                }
                return;
            }
            try
            {
                List<Param> parameters = new List<Param>();
                foreach (Param param in this.Parameters)
                {
                    parameters.Add(new Param(param));
                }
                List<Order> orders = new List<Order>();
                foreach (Order order in this.Orders.OrderBy(item => miraFen.Resources.frmEditData.GetSignalExecutionTime(item, 'Ȅ', 590)))
                {
                    orders.Add(new Order(order));
                }
                List<fenviLin.Serie> series = new List<fenviLin.Serie>();
                series.Add(ChartSelectionExtensions.ToSerie(this.BarSeries, chartSelection));
                BackTester backTester = new BackTester(this.GetStrategyName(), StrategyOrderPanel.GetInitialCapital(this.GetSettings(), 'Ȱ', 520), 1d, series, orders, parameters, ChartSettingsPanel2.GetSlippageTicks(this.GetSettings(), 'Ϲ', 973));
                beeAnalyzerUI analyzerUI = new beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, default(GeneralReportTemplateApplicationMode_Enum));
                analyzerUI.SetLingua(default(Lingua));
                SignalColorSettingsPanel.AssignDialogManager(analyzerUI, ctlChart.AnalyzerDialogManager, 'ſ', 362);
                // The window is shown before the calculation is started on it, and calculation
                // errors are logged and shown separately from setup errors.
                analyzerUI.Show();
                try
                {
                    // Other versions' enum names, pointed at this version's members of the same meaning: BarByBar -> ByDataSerie, Complete -> all three options (CalcoliBase, CalcoliAvanzati, Liste).
                    analyzerUI.Calcola_Apri_Load_AssegnaReportAForm_Asynk(backTester, this.GetStrategyName(), chart.SymbolSelection.Symbol, ChartSelectionExtensions.ToTimeFrame(chartSelection), ItaretionMethod.ByDataSerie, this.EngineId, (BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati | BeckTestEngineOptions.Liste), default(GeneralReportTemplateApplicationMode_Enum));
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    MessageBox.Show(calneVo.Extensions.ExtendedMessage(ex, -1));
                }
            }
            catch (Exception ex2)
            {
                Logger.Main.Error(ex2);
                MessageBox.Show(calneVo.Extensions.ExtendedMessage(ex2, -1));
            }
        }

        /// <summary>
        /// Recolors every stored marker from the chart's current signal style. Each snapshot is
        /// cloned and recolored into a new dictionary, and its marker is removed. RefreshChart then
        /// draws the new set while the chart stays frozen.
        /// </summary>
        protected virtual void UpdateSignalStyles(bool freeze = true, bool update = true)
        {
            ctlChart chart = this.GetChart();
            if (chart == null)
            {
                return;
            }
            if (freeze)
            {
                chart.StockChartX1.Freeze(true);
            }
            Dictionary<string, StyleSnapshot> dictionary = new Dictionary<string, StyleSnapshot>();
            foreach (KeyValuePair<string, StyleSnapshot> keyValuePair in this.SignalItems)
            {
                StyleSnapshot snapshot = keyValuePair.Value.Clone();
                // Kinds not listed keep their stored colors. The exit kinds include markers from
                // TAKE_PROFIT, STOP_LOSS and TRAILING_STOP, which get the plain exit exact color
                // in place of the special color RunBacktest gave them.
                switch (keyValuePair.Value.ObjectKind)
                {
                    case ObjectType.otBuySymbolObject:
                    case ObjectType.EnterLongStop:
                        snapshot.FillColor = chart.SignalsStyle.ColorLongPrimary;
                        snapshot.LineColor = chart.SignalsStyle.ColorLongSecondary;
                        snapshot.BorderColor = chart.SignalsStyle.ColorLongExact;
                        break;
                    case ObjectType.otSellSymbolObject:
                    case ObjectType.EnterShortStop:
                        snapshot.FillColor = chart.SignalsStyle.ColorShortPrimary;
                        snapshot.LineColor = chart.SignalsStyle.ColorShortSecondary;
                        snapshot.BorderColor = chart.SignalsStyle.ColorShortExact;
                        break;
                    case ObjectType.otExitSymbolObject:
                    case ObjectType.otExitLongSymbolObject:
                    case ObjectType.otExitShortSymbolObject:
                    case ObjectType.StopLoss:
                    case ObjectType.TakeProfit:
                        snapshot.FillColor = chart.SignalsStyle.ColorExitPrimary;
                        snapshot.LineColor = chart.SignalsStyle.ColorExitSecondary;
                        snapshot.BorderColor = chart.SignalsStyle.ColorExitExact;
                        break;
                }
                dictionary.Add(keyValuePair.Key, snapshot);
                BinaryExtensions.RemoveSymbol(chart.StockChartX1, keyValuePair.Key, 38, '8');
            }
            // SignalItems is replaced with a new instance rather than edited in place, so code
            // still holding the old dictionary keeps the old styles.
            this.SignalItems = dictionary;
            // Passes false because this method controls freezing itself through its own freeze
            // argument.
            this.RefreshChart(false);
            if (freeze)
            {
                chart.StockChartX1.Freeze(false);
            }
            if (update)
            {
                chart.StockChartX1.Update();
            }
        }

        /// <summary>
        /// Recomputes each order's commission from the current settings' broker costs, using the
        /// order's quantity cast to double, two values read through GetOrderValue and its lot size.
        /// </summary>
        protected virtual void CalculateCommissions()
        {
            foreach (Order order in this.Orders)
            {
                order.Commission = this.GetSettings().BrokerCosts.Calculate((double)order.Quantita, ChartSelectionExtensions.GetOrderValue(order, 175, 172), ChartSelectionExtensions.GetOrderValue(order, 692, 688), order.LotSize); // Quantity: held as Quantita
            }
        }

        /// <summary>
        /// Recolors the markers first, then recomputes commissions; the two steps work on separate
        /// state.
        /// </summary>
        public virtual void RefreshAll()
        {
            this.UpdateSignalStyles(true, true);
            this.CalculateCommissions();
        }

        public virtual void Reset()
        {
        }
    }
}
