/*
 * Turns a list of script trades into chart markers and backtest orders, then runs a backtester
 * over those orders to get net profit and open-position P/L, to fill a report, or to open the
 * analyzer window. Progress callbacks from a backtest are sent to the chart's thread with Invoke
 * and counted in pendingProgress. OnBacktestCompleted waits for that count to drain before
 * replaying the trades through RunBacktest on the chart thread. RunBacktest rebuilds orders and
 * signalEntries, which the redraw, recolour and report methods read afterwards. Setting Chart also
 * resets the broker-cost settings so they follow the new chart's source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using beeAnalyzer;
using fenviLin;
using fenviLin.TradingObjects;
using calneVo;
using beeChart;
using zalneBex;
using beeScripts;
using beeUI;
using beeUserFunctionManager;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using PrinoTec.EasyScript;
using STOCKCHARTXLib;

namespace Charting
{
    internal partial class BacktestChartPanel
    {
        public ProgressPanel Context;
        /// <summary>
        /// Trade number written into every marker label. It goes up when a BUY starts from flat or
        /// short, or when a SELL starts from flat or long. RunBacktest does not reset it, so
        /// numbering continues from the value left by a previous run.
        /// </summary>
        protected int barIndex;
        protected SuperGridControl grid;
        public EventHandler<EventArgs> Starting;
        public EventHandler<EventArgs> Started;
        public EventHandler<CodeEventArgs> Progress;
        protected ctlChart2 chart;
        public BarSerie barSeries;

        public StrategySettings settings = new StrategySettings();
        /// <summary>
        /// Key is the GUID string given to the chart symbol object; value holds the arguments
        /// needed to add that same marker again.
        /// </summary>
        public Dictionary<string, SeriesStyle> signalEntries = new Dictionary<string, SeriesStyle>();
        public List<Order> orders = new List<Order>();
        public SortedDictionary<string, string> reportValues = new SortedDictionary<string, string>();
        public StrategyScript script = new StrategyScript();
        protected List<Param> parameters = new List<Param>();
        /// <summary>
        /// Starts true, and RunBacktest sets it to true again; RaiseProgress forwards a progress
        /// event only while it is false.
        /// </summary>
        protected readonly ThreadSafeBool isRunning = new ThreadSafeBool(true);
        /// <summary>
        /// One id for the life of the panel, passed to every Calcola call made here.
        /// </summary>
        private Guid reportId = Guid.NewGuid();
        /// <summary>
        /// Number of progress callbacks queued on the chart thread by OnBacktestProgress that have
        /// not yet run RaiseProgress.
        /// </summary>
        private readonly ThreadSafeLong pendingProgress = new ThreadSafeLong(0L);
        /// <summary>
        /// An empty name means no strategy is loaded: RunAndReport then zeroes both results and
        /// RedrawSignals draws nothing.
        /// </summary>
        public ThreadSafeObject<string> strategyName = new ThreadSafeObject<string>(string.Empty);
        protected ThreadSafeDouble netProfit = new ThreadSafeDouble(0d);
        protected ThreadSafeDouble openPositionPl = new ThreadSafeDouble(0d);

        public BacktestChartPanel()
        {
        }

        public ctlChart2 Chart
        {
            get
            {
                ctlChart2 current;
                // Reads the field under the same lock that RunAndReport and RebuildSignalSeries
                // take on this instance.
                lock (this)
                {
                    current = chart;
                }
                return current;
            }
            set
            {
                // Goes through AttachChart so the broker-cost settings are reset to match the new
                // chart; the setter itself takes no lock.
                AttachChart(value);
            }
        }

        public double NetProfit
        {
            get { return netProfit.Value; }
        }

        public double OpenPositionPl
        {
            get { return openPositionPl.Value; }
        }

        public virtual bool CanRun(bool interactive)
        {
            return true;
        }

        public virtual void ApplyTemplate(ChartTemplate template)
        {
        }

        public virtual bool ValidateTrades(bool interactive, string code, SuperGridControl targetGrid, List<PrinoTec.EasyScript.Trade> trades)
        {
            return false;
        }

        /// <summary>
        /// Checks run in a fixed order: empty code fails silently, then validator errors are shown,
        /// then admins pass, then the script's user and permission restrictions are checked.
        /// </summary>
        protected static bool ValidateBacktest(string code)
        {
            if (string.IsNullOrEmpty(code)) return false;

            Validator validator = new Validator();
            string error = validator.Validate(code, UserFunctionManager.Instance);
            if (!string.IsNullOrEmpty(error))
            {
                beeDialogs.ShowTaskError(beeChart.Resources.chartSignal.GetTooltipText(), beeChart.Resources.chartSignal.GetLabelText() + error, true, null);
                return false;
            }

            // Admins return here, so they skip both restrictions below.
            if (UserInfo.Admin) return true;

            // A SpecificUserID of zero or less places no user restriction on the script.
            if (validator.SpecificUserID > 0 && UserInfo.ID != validator.SpecificUserID)
            {
                beeDialogs.ShowTaskError(beeChart.Resources.chartSignal.GetHintText(), beeChart.Resources.chartSignal.GetWarningText(), true, null);
                return false;
            }

            // A SpecificEventID of zero or less places no permission restriction; otherwise the
            // current user must hold that permission.
            if (validator.SpecificEventID > 0 && !UserInfo.HasPermission(validator.SpecificEventID))
            {
                beeDialogs.ShowTaskError(beeChart.Resources.chartSignal.GetHintText(), beeChart.Resources.chartSignal.GetWarningText(), true, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The counter is decremented whether or not the event is raised, because
        /// OnBacktestCompleted waits for it to reach zero.
        /// </summary>
        protected virtual void RaiseProgress(int progress)
        {
            if (!isRunning.Value)
            {
                EventHandler<CodeEventArgs> handler = Progress;
                if (handler != null) handler(this, new CodeEventArgs(progress));
            }
            pendingProgress.Decrement();
        }

        protected void OnBacktestProgress(object sender, BacktestProgressEventArgs e)
        {
            // The count goes up before the callback is queued, so a waiting completion handler
            // already sees this callback as pending.
            pendingProgress.Increment();
            // The percent is copied to a local so the delegate captures the value and not the
            // event args.
            int progress = e.Percent;
            Chart.Invoke(new MethodInvoker(delegate ()
            {
                RaiseProgress(progress);
            }));
        }

        /// <summary>
        /// Returns the net position left after the last trade, with positive meaning long and
        /// negative meaning short.
        /// </summary>
        protected virtual double RunBacktest(List<PrinoTec.EasyScript.Trade> trades)
        {
            isRunning.Value = true;
            EventHandler<EventArgs> started = Started;
            if (started != null) started(this, EventArgs.Empty);

            // Orders from a previous run are dropped; every trade below adds exactly one order,
            // except EXIT_SHORT trades skipped by continue.
            orders.Clear();
            // Chart redraw is paused while markers are removed and added; the try block after the
            // loop unfreezes it.
            Chart.StockChartX1.Freeze(true);
            // The markers of an earlier run are removed before their entries are cleared, so a
            // rerun neither redraws nor counts them.
            foreach (KeyValuePair<string, SeriesStyle> entry in signalEntries)
            {
                Chart.StockChartX1.RemoveSymbolObject(entry.Key);
            }
            signalEntries.Clear();

            // Running signed position that each signal case updates, and that the final return
            // value reports.
            double position = 0d;
            Chart.ClearManualOrdersSymbols();
            fenviLin.TimeFrame timeFrame = ChartExtensions.PeriodicityPairToTimeFrame(Chart.TimeFrame);
            double minTick = Chart.MinTick;
            double multiplier = Chart.Multiplier;

            for (int i = 0; i < trades.Count; i++)
            {
                PrinoTec.EasyScript.Trade trade = trades[i];
                fenviLin.SignalType signalType = fenviLin.SignalType.ST_NoTrade;
                DateTime date = trade.Date;
                long record = trade.Record;
                double price = trade.Price;
                double quantity = trade.Quantity;

                double signedQuantity = quantity;
                // With zero quantity, the default signed size closes whatever is open. For
                // example, position 3 gives -3. The BUY, SELL and exit cases overwrite this value.
                if (Math.Abs(signedQuantity) < double.Epsilon) signedQuantity = -position;

                // Exit colours are the default; BUY and SELL replace all three, and the
                // protective-stop cases replace only the text colour.
                Color fillColor = Chart.SignalsStyle.ColorExitPrimary;
                Color borderColor = Chart.SignalsStyle.ColorExitSecondary;
                Color textColor = Chart.SignalsStyle.ColorExitExact;
                string key = "" + Guid.NewGuid().ToString();
                string text = "";
                SymbolType symbolType = SymbolType.soExitSymbolObject;
                // Record is the trade's bar index into barSeries; the same bar index is stored on
                // the order.
                BarInterface bar = barSeries.GetItem((int)record);

                double yValue = 0d;
                // Default marker height is the bar high while long and the bar low otherwise; BUY
                // and SELL set their own height below.
                if (position > 0d) yValue = bar.High;
                else yValue = bar.Low;

                switch (trade.Signal)
                {
                    case PrinoTec.EasyScript.SignalType.BUY:
                        yValue = bar.Low;
                        // From position -2, a BUY of 2 starts a new trade number and leaves
                        // position 0. From position 1, a BUY of 1 adds to the long position and
                        // keeps the current number.
                        if (position <= 0d) barIndex++;
                        text = text + barIndex.ToString() + "";
                        symbolType = SymbolType.soBuySymbolObject;
                        signalType = fenviLin.SignalType.ST_Buy;
                        signedQuantity = quantity;
                        position += quantity;
                        fillColor = Chart.SignalsStyle.ColorLongPrimary;
                        borderColor = Chart.SignalsStyle.ColorLongSecondary;
                        textColor = Chart.SignalsStyle.ColorLongExact;
                        break;
                    case PrinoTec.EasyScript.SignalType.SELL:
                        yValue = bar.High;
                        // The mirror of BUY: a SELL from flat or long starts a new trade number,
                        // and a SELL that adds to a short keeps it.
                        if (position >= 0d) barIndex++;
                        text = text + barIndex.ToString() + "";
                        symbolType = SymbolType.soSellSymbolObject;
                        signalType = fenviLin.SignalType.ST_Short;
                        signedQuantity = -quantity;
                        position -= quantity;
                        fillColor = Chart.SignalsStyle.ColorShortPrimary;
                        borderColor = Chart.SignalsStyle.ColorShortSecondary;
                        textColor = Chart.SignalsStyle.ColorShortExact;
                        break;
                    case PrinoTec.EasyScript.SignalType.EXIT_SHORT:
                        text = text + barIndex.ToString() + "";
                        if (quantity > 0d)
                        {
                            // A sized short exit while long is skipped entirely: no marker and no
                            // order are created.
                            if (position > 0d) continue;
                            double covered = trade.Quantity;
                            // The cover is capped at the open short size. For example, position -3
                            // with quantity 5 covers 3, sets signedQuantity to 3 and leaves
                            // position 0.
                            if (covered > Math.Abs(position)) covered = Math.Abs(position);
                            signedQuantity = covered;
                            position += covered;
                        }
                        else
                        {
                            // A zero-quantity short exit covers everything open. For example,
                            // position -3 gives signedQuantity 3.
                            signedQuantity = -position;
                            position = 0d;
                        }
                        symbolType = SymbolType.soExitShortSymbolObject;
                        signalType = fenviLin.SignalType.ST_ExitShort;
                        break;
                    case PrinoTec.EasyScript.SignalType.EXIT_LONG:
                        text = text + barIndex.ToString() + "";
                        if (quantity > 0d)
                        {
                            double closed = trade.Quantity;
                            // The close is capped at the open long size. For example, position 4
                            // with quantity 1 leaves 3 with signedQuantity -1, and quantity 10
                            // closes all 4.
                            if (closed > position) closed = position;
                            signedQuantity = -closed;
                            position -= closed;
                        }
                        else
                        {
                            signedQuantity = -position;
                            position = 0d;
                        }
                        symbolType = SymbolType.soExitLongSymbolObject;
                        signalType = fenviLin.SignalType.ST_ExitLong;
                        break;
                    case PrinoTec.EasyScript.SignalType.EXIT:
                        text = text + barIndex.ToString() + "";
                        symbolType = SymbolType.soExitSymbolObject;
                        // A plain EXIT always flattens, whatever its own quantity, so the order
                        // size is the negated position.
                        signedQuantity = -position;
                        position = 0d;
                        signalType = fenviLin.SignalType.ST_EXIT;
                        break;
                    case PrinoTec.EasyScript.SignalType.NO_TRADE:
                        break;
                    case PrinoTec.EasyScript.SignalType.STOP_LOSS:
                        // Protective exits round their price to the chart's tick, flatten the
                        // whole position and keep the exit fill and border colours with their own
                        // text colour.
                        price = calneVo.Extensions.RoundTick(price, minTick);
                        text = text + barIndex.ToString() + "";
                        symbolType = SymbolType.soExitSymbolObject;
                        signalType = fenviLin.SignalType.ST_StopLoss;
                        signedQuantity = -position;
                        position = 0d;
                        textColor = Chart.SignalsStyle.ColorStopLossExact;
                        break;
                    case PrinoTec.EasyScript.SignalType.TAKE_PROFIT:
                        price = calneVo.Extensions.RoundTick(price, minTick);
                        text = text + barIndex.ToString() + "";
                        symbolType = SymbolType.soExitSymbolObject;
                        signalType = fenviLin.SignalType.ST_TakeProfit;
                        signedQuantity = -position;
                        position = 0d;
                        textColor = Chart.SignalsStyle.ColorTakeProfitExact;
                        break;
                    case PrinoTec.EasyScript.SignalType.TRAILING_STOP:
                        price = calneVo.Extensions.RoundTick(price, minTick);
                        text = text + barIndex.ToString() + "";
                        symbolType = SymbolType.soExitSymbolObject;
                        signalType = fenviLin.SignalType.ST_TrailingStop;
                        signedQuantity = -position;
                        position = 0d;
                        textColor = Chart.SignalsStyle.ColorTrailingStopExact;
                        break;
                    default:
                        break;
                }

                // The label shows the script's quantity when it is non-zero, otherwise the
                // computed signed size. This way a flattening exit shows how much it actually
                // closed.
                if (quantity != 0d)
                {
                    text = text + quantity.ToString() + "" + price.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    text = text + signedQuantity.ToString() + "" + price.ToString(CultureInfo.InvariantCulture);
                }

                // The same arguments are stored in signalEntries below, so RedrawSignals can add
                // an identical marker later.
                Chart.StockChartX1.AddSymbolObject(0, price, (int)record + 1, symbolType, key, text, yValue, ColorTranslator.ToOle(fillColor), ColorTranslator.ToOle(borderColor), ColorTranslator.ToOle(textColor));

                // Fields mirror the AddSymbolObject arguments in order, so Size carries the bar
                // position argument and Scale carries the marker's y value.
                SeriesStyle style = new SeriesStyle();
                style.Position = 0;
                style.Value = price;
                style.Size = (int)record + 1;
                style.Symbol = symbolType;
                style.Label = text;
                style.Scale = yValue;
                style.FillColor = fillColor;
                style.BorderColor = borderColor;
                style.TextColor = textColor;
                signalEntries.Add(key, style);

                // Commission comes from the BrokerCosts object when one is set. Otherwise it comes
                // from the chart source's per-trade costs, and it is zero when neither exists.
                double commission = 0d;
                if (settings.BrokerCosts != null)
                {
                    commission = settings.BrokerCosts.Calculate(signedQuantity, price, multiplier, 1d);
                }
                else if (chart != null && chart.Source != null)
                {
                    commission = chart.Source.CalculateBrokerCostsPerTrade(signedQuantity, price);
                }

                // Execution price is used for all four price slots and the trade date for both
                // dates; the bar index goes into the order as well.
                Order order = new Order(strategyName.Value, timeFrame, 0, signalType, date, date, Chart.GetSymbol(), price, price, price, price, signedQuantity, 1d, commission, multiplier, string.Empty, (int)record, trade.QuantityForPosition);
                orders.Add(order);
            }

            // Any exception from unfreezing, reporting or P/L assignment is swallowed, so the
            // status message below is still raised and the position still returned.
            try
            {
                Chart.StockChartX1.Freeze(false);
                Chart.StockChartX1.Update();
                RunAndReport();
                AssignPlToChart();
            }
            catch
            {
            }

            // The message reports the number of markers created, which equals the number of orders
            // created.
            ctlChart2.RaiseStatusMessage(chart, string.Format(beeChart.Resources.chartSignal.GetMessageText(), Chart.Title, strategyName.Value, signalEntries.Count));
            return position;
        }

        protected virtual void OnBacktestCompleted(object sender, BacktestCompletedEventArgs e)
        {
            do
            {
                // Pumps messages at least once, then keeps pumping while any progress callback
                // counted by OnBacktestProgress has not yet run. This keeps progress reports from
                // arriving after the trades are replayed.
                Application.DoEvents();
            }
            while (pendingProgress.Value > 0L);

            List<PrinoTec.EasyScript.Trade> trades = e.Orders;
            // A null trade list becomes an empty one, so RunBacktest still clears the previous
            // markers and orders and reports zero results.
            if (trades == null) trades = new List<PrinoTec.EasyScript.Trade>();

            // RunBacktest works on the chart control, so it is run on the chart's thread through
            // Invoke.
            Chart.Invoke(new MethodInvoker(delegate ()
            {
                RunBacktest(trades);
            }));
        }

        /// <summary>
        /// Adds every stored marker again from its saved arguments; with freeze false the caller is
        /// expected to manage freezing, as RebuildSignalSeries does.
        /// </summary>
        public virtual void RedrawSignals(bool freeze = true)
        {
            if (string.IsNullOrEmpty(strategyName.Value)) return;

            if (freeze) Chart.StockChartX1.Freeze(true);

            foreach (KeyValuePair<string, SeriesStyle> entry in signalEntries)
            {
                Chart.StockChartX1.AddSymbolObject(entry.Value.Position, entry.Value.Value, entry.Value.Size, entry.Value.Symbol, entry.Key, entry.Value.Label, entry.Value.Scale, ColorTranslator.ToOle(entry.Value.FillColor), ColorTranslator.ToOle(entry.Value.BorderColor), ColorTranslator.ToOle(entry.Value.TextColor));
            }

            if (freeze) Chart.StockChartX1.Freeze(false);
        }

        public virtual string GetTitleText(bool settato, ref int version)
        {
            // The base implementation reports version -1 and an empty title.
            version = -1;
            return string.Empty;
        }

        public virtual void AssignPlToChart()
        {
            // Chart is read once into a local so the null check and the call use the same
            // instance.
            ctlChart2 cz = Chart;
            if (cz != null)
            {
                cz.AssignPL();
            }
        }

        /// <summary>
        /// Computes only the two summary figures. A failed calculation keeps the previous netProfit
        /// and openPositionPl values, and a missing strategy or empty order list sets both to zero.
        /// </summary>
        protected virtual void RunAndReport()
        {
            if (string.IsNullOrEmpty(strategyName.Value))
            {
                netProfit.Value = 0d;
                openPositionPl.Value = 0d;
                return;
            }

            if (Chart == null) return;
            if (Chart.IsDisposed) return;
            // Nothing is computed for a disposed or closing chart, and the previous results are
            // kept.
            if (Chart.Closing.Value) return;

            fenviLin.TimeFrame timeFrame = ChartExtensions.PeriodicityPairToTimeFrame(Chart.TimeFrame);

            List<Order> ordersCopy = new List<Order>();
            // Orders are deep-copied under the instance lock, so the backtester never works on the
            // panel's own list or Order objects.
            lock (this)
            {
                foreach (Order o in orders)
                {
                    ordersCopy.Add(new Order(o));
                }
            }

            if (ordersCopy.Count < 1)
            {
                netProfit.Value = 0d;
                openPositionPl.Value = 0d;
                return;
            }

            // Slippage is 0 here and in GenerateReport, while ShowReportDialog passes
            // settings.SlippageTicks.
            BackTester tester = new BackTester(strategyName.Value, settings.InitialCapital, 1d, 0d);
            tester.DataSeries.Add(ChartExtensions.BuildSerieFromSource(barSeries, Chart.Source));
            tester.Orders = ordersCopy;

            BackTestResults results = null;
            try
            {
                results = tester.Calcola(strategyName.Value, Chart.GetSymbol(), timeFrame, ItaretionMethod.Parameters, reportId, BeckTestEngineOptions.Quotes);
            }
            catch
            {
                results = null;
            }

            if (results != null)
            {
                // Each result series is cumulative per step, so its last element is the final
                // figure; an empty series would throw here.
                netProfit.Value = results._001_1_TotalNetProfit[results._001_1_TotalNetProfit.Count - 1];
                openPositionPl.Value = results._002_1_OpenPositionPL[results._002_1_OpenPositionPL.Count - 1];
            }
        }

        /// <summary>
        /// Adds a full result to the given report. Unlike ShowReportDialog, it returns silently
        /// when there are no orders.
        /// </summary>
        public virtual void GenerateReport(CompleteReport cr)
        {
            if (Chart == null) return;
            if (Chart.IsDisposed) return;
            if (Chart.Closing.Value) return;
            if (cr == null) return;

            fenviLin.TimeFrame timeFrame = ChartExtensions.PeriodicityPairToTimeFrame(Chart.TimeFrame);
            if (orders.Count < 1) return;

            try
            {
                List<Param> params2 = new List<Param>();
                foreach (Param p in parameters)
                {
                    params2.Add(new Param(p));
                }
                List<Order> Orders2 = new List<Order>();

                // Orders are sorted by their signal execution date before copying, so the tester
                // sees them in time order whatever order RunBacktest added them in.
                foreach (Order o in orders.OrderBy(x => x.Data_Esecuzione_Segnale))
                {
                    Orders2.Add(new Order(o));
                }

                List<fenviLin.Serie> series = new List<fenviLin.Serie>();
                series.Add(ChartExtensions.BuildSerieFromSource(barSeries, Chart.Source));

                BackTester bprova = new BackTester(strategyName.Value, settings.InitialCapital, 1d, series, Orders2, params2, 0d);
                object br = null;
                try
                {
                    // A failure here is logged and shown, and br stays null, so nothing is added
                    // to the report.
                    br = bprova.Calcola(strategyName.Value, Chart.GetSymbol(), timeFrame, ItaretionMethod.Parameters, reportId, BeckTestEngineOptions.QuotesEntryComeOpenEntryForbiddenWhenTickData);
                }
                catch (Exception ex)
                {
                    br = null;
                    Logger.Main.Error("beeChart.ctlSidebarExpert.ExecuteBeeAnalyzerUI", ex);
                    MessageBox.Show(ex.ExtendedMessage());
                }
                // The type test also filters out the null left by a failed calculation.
                if (br is BackTestResults)
                {
                    cr.MyBackTestResultCollection.Add((BackTestResults)br);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error("beeChart.ctlSidebarStrategyManager.ExecuteBeeAnalyzerUI", ex);
                MessageBox.Show(ex.ExtendedMessage());
            }
        }

        /// <summary>
        /// Opens the analyzer window on a fresh backtest of the current orders. With no orders it
        /// shows a different error for a backtest request than for any other option.
        /// </summary>
        public virtual void ShowReportDialog(ReportOption option)
        {
            if (Chart == null) return;
            if (Chart.IsDisposed) return;
            if (Chart.Closing.Value) return;

            fenviLin.TimeFrame timeFrame = ChartExtensions.PeriodicityPairToTimeFrame(Chart.TimeFrame);
            if (orders.Count < 1)
            {
                if (option == ReportOption.Backtest)
                {
                    beeDialogs.ShowTaskError(beeChart.Resources.chartSignal.GetErrorText(), beeChart.Resources.chartSignal.GetTitleText(), true, null);
                }
                else
                {
                    beeDialogs.ShowTaskError(beeChart.Resources.chartSignal.GetFooterText(), beeChart.Resources.chartSignal.GetHeaderText(), true, null);
                }
                return;
            }

            try
            {
                List<Param> params2 = new List<Param>();
                foreach (Param p in parameters)
                {
                    params2.Add(new Param(p));
                }
                List<Order> Orders2 = new List<Order>();

                foreach (Order o in orders.OrderBy(x => x.Data_Esecuzione_Segnale))
                {
                    Orders2.Add(new Order(o));
                }

                List<fenviLin.Serie> series = new List<fenviLin.Serie>();
                series.Add(ChartExtensions.BuildSerieFromSource(barSeries, Chart.Source));

                // This tester includes the configured slippage, unlike the ones built by
                // RunAndReport and GenerateReport.
                BackTester bprova = new BackTester(strategyName.Value, settings.InitialCapital, 1d, series, Orders2, params2, settings.SlippageTicks);

                beeAnalyzerUI analyzer = new beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);
                analyzer.Lingua = Lingua.ITA;
                // The window's dialog manager and controller under this version's names (myIDialogManager, myUiController).
                analyzer.myIDialogManager = ctlChart2.AnalyzerDialogManager;
                analyzer.Refresh();

                try
                {
                    // Calculation and form loading are handed to the analyzer's controller; only
                    // exceptions thrown synchronously by this call are caught here.
                    analyzer.myUiController.Calcola_Apri_Load_AssegnaReportAForm_Asynk(bprova, strategyName.Value, Chart.GetSymbol(), timeFrame, ItaretionMethod.Parameters, reportId, BeckTestEngineOptions.QuotesEntryComeOpenEntryForbiddenWhenTickData, GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    MessageBox.Show(ex.ExtendedMessage());
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                MessageBox.Show(ex.ExtendedMessage());
            }
        }

        protected virtual void AttachChart(ctlChart2 value)
        {
            // The field is set without taking the lock used by the Chart getter.
            chart = value;
            // Clearing the cost object makes RunBacktest fall through to the chart source's
            // per-trade costs.
            settings.BrokerCosts = null;
            settings.UseBrokerCostsObject = false;
            if (value != null && value.Source != null)
            {
                // The function captures the chart passed in, so costs follow that chart's source
                // until the next AttachChart call replaces the function.
                settings.BrokerCostsFunction = (qty, price) =>
                {
                    return value.Source.CalculateBrokerCostsPerTrade(qty, price);
                };
            }
            else
            {
                // Without a chart or a source, broker costs are zero.
                settings.BrokerCostsFunction = (qty, price) =>
                {
                    return 0d;
                };
            }
        }

        /// <summary>
        /// Recolours every marker from the chart's current SignalsStyle while keeping keys,
        /// positions and labels. Exit-type markers, including stop-loss, take-profit and
        /// trailing-stop ones, take the exit text colour here.
        /// </summary>
        protected virtual void RebuildSignalSeries(bool freeze = true, bool update = true)
        {
            lock (this)
            {
                if (freeze) Chart.StockChartX1.Freeze(true);

                Dictionary<string, SeriesStyle> rebuilt = new Dictionary<string, SeriesStyle>();
                foreach (KeyValuePair<string, SeriesStyle> entry in signalEntries)
                {
                    // Styles are cloned into a new dictionary, so the one being enumerated is not
                    // modified; each old marker is removed as its replacement is prepared.
                    SeriesStyle style = entry.Value.Clone();
                    switch (entry.Value.Symbol)
                    {
                        case SymbolType.soBuySymbolObject:
                        case SymbolType.soBuyArrowSymbolObject:
                            style.FillColor = Chart.SignalsStyle.ColorLongPrimary;
                            style.BorderColor = Chart.SignalsStyle.ColorLongSecondary;
                            style.TextColor = Chart.SignalsStyle.ColorLongExact;
                            break;
                        case SymbolType.soSellSymbolObject:
                        case SymbolType.soSellArrowSymbolObject:
                            style.FillColor = Chart.SignalsStyle.ColorShortPrimary;
                            style.BorderColor = Chart.SignalsStyle.ColorShortSecondary;
                            style.TextColor = Chart.SignalsStyle.ColorShortExact;
                            break;
                        case SymbolType.soExitSymbolObject:
                        case SymbolType.soExitLongSymbolObject:
                        case SymbolType.soExitShortSymbolObject:
                        case SymbolType.soExitArrowSymbolObject:
                            style.FillColor = Chart.SignalsStyle.ColorExitPrimary;
                            style.BorderColor = Chart.SignalsStyle.ColorExitSecondary;
                            style.TextColor = Chart.SignalsStyle.ColorExitExact;
                            break;
                        default:
                            break;
                    }
                    rebuilt.Add(entry.Key, style);
                    Chart.StockChartX1.RemoveSymbolObject(entry.Key);
                }

                signalEntries = rebuilt;
                // Freezing is already handled here, so RedrawSignals is told not to freeze. If
                // strategyName is empty it adds nothing, and the markers removed above stay
                // removed.
                RedrawSignals(false);

                if (freeze) Chart.StockChartX1.Freeze(false);
                if (update) Chart.StockChartX1.Update();
            }
        }

        protected virtual void ApplyBrokerCosts()
        {
            if (orders == null) return;
            if (settings == null) return;
            foreach (Order o in orders)
            {
                // Quantity is truncated to int before costing. For example, 1.5 is costed as 1,
                // and a negative quantity keeps its sign.
                o.Commission = settings.CalculateBrokerCosts((int)o.Quantita, o.Prezzo_Eseguito, o.PValue, o.LotSize);
            }
        }

        public virtual void RefreshAll()
        {
            // Markers are recoloured first, and then every order's commission is recomputed from
            // the current settings.
            RebuildSignalSeries(true, true);
            ApplyBrokerCosts();
        }

        internal static double GetFilledPrice<T0>(T0 order, int key1, int key2) where T0 : DataFeed.RealMarketOrder
        {
            // Both key arguments are ignored; the result is the order's filled price.
            return order.FilledPrice;
        }

        /// <summary>
        /// A type callers pass only as a string-decoder key.
        /// </summary>
        internal sealed class CompletedRelay
        {
        }
    }
}
