/*
 * Watches a position on one symbol and closes it with an opposite market order when its profit or
 * loss crosses user-set take-profit, stop-loss or trailing-stop levels. StartGetOpenPosition binds
 * a symbol selection, fetches the live position from its feed after 250 ms, and fetches it again
 * when the feed reports a portfolio change. GetProfitLoss prices the manual position, or the live
 * one if there is no manual position. It updates the current and peak profit, then calls
 * ExecMoneyManagement, which places the closing order through ExecMarketOrder. The thresholds,
 * flags and manual position are saved and restored by Write and Read; the live position and
 * running profit figures are rebuilt at runtime.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using lorreRia.Resources;
using DataManager = lorreRia.Resources.DataManager;

namespace lorreRia
{
    #region WatchlistMoneyManagement class

    /// <summary>
    /// A NaN threshold means that rule is off, and a new instance starts with every rule off.
    /// Disposing unhooks the portfolio event and resets the state.
    /// </summary>
    public class WatchlistMoneyManagement:
        IDisposable
    {
        /// <summary>
        /// These generic helpers only forward to the series' Count and GetCloseAsArray.
        /// </summary>
        internal static int GetCount<T>(T serie) where T : BarSerieInterface => serie.Count;
        internal static object GetCloseAsArray<T>(T serie, int maxBars) where T : BarSerieInterface => serie.GetCloseAsArray(maxBars);

        #region Public member variables

        /// <summary>
        /// The bound symbol is set by StartGetOpenPosition and is null before that and after
        /// Dispose. While it is null, GetProfitLoss reports zero and ExecMarketOrder fails.
        /// </summary>
        [NonSerialized] private SymbolSelection mSelection;
        /// <summary>
        /// Thresholds are compared directly with CurrentProfitLoss, sign included, so a loss limit
        /// of 200 must be stored as -200. TrailingStopRiskPercent is a percentage of MaxProfit.
        /// </summary>
        public readonly ThreadSafeDouble TakeProfitAmount;
        public readonly ThreadSafeDouble StopLossAmount;
        public readonly ThreadSafeDouble TrailingStopAmount;
        public readonly ThreadSafeDouble TrailingStopRiskPercent;
        /// <summary>
        /// Passed by ref to the confirmation dialog and replaced with the value it leaves, so the
        /// user's choice is kept and serialized.
        /// </summary>
        public readonly ThreadSafeBool AskMoneyManagementConfirmation;
        public readonly ThreadSafeBool MoneyManagementEnabled;
        /// <summary>
        /// A user-entered position; when it is not null, it wins over RealMarketOpenPosition for
        /// both pricing and closing.
        /// </summary>
        public readonly ThreadSafeObject<OpenPosition> ManualOpenPosition;

        /// <summary>
        /// Runtime-only values: the position fetched from the feed, the last computed profit, and
        /// the peak profit since the last reset. The peak starts at negative infinity, so any
        /// finite first profit becomes the peak.
        /// </summary>
        [NonSerialized] public readonly ThreadSafeObject<OpenPosition> RealMarketOpenPosition;
        [NonSerialized] public readonly ThreadSafeDouble CurrentProfitLoss;
        [NonSerialized] public readonly ThreadSafeDouble MaxProfit;
        [NonSerialized] public readonly ConcurrentDictionary<Guid, double> Orders;


        /// <summary>
        /// Set by the pricing closure in GetProfitLoss on each evaluation that has a position.
        /// </summary>
        public double AveragePrice { get; private set; }
        public double Quantity { get; private set; }
        /// <summary>
        /// Chooses which quote prices the position; the constructor sets PL_Worst.
        /// </summary>
        public ProfitLossCalcMode PLMode { get; set; }
        public double ProfitLoss { get; private set; }
        
        #endregion

        #region Private member variables

        /// <summary>
        /// Time of the last failed closing attempt. ExecMoneyManagement does nothing for 30 seconds
        /// after it, and MinValue means no failure is recorded.
        /// </summary>
        private ThreadSafeObject<DateTime> mLastTakeProfitTime = new ThreadSafeObject<DateTime>(DateTime.MinValue);
        private bool mDisposed;

        #endregion

        #region Dispose/Clear

        /// <summary>
        /// The handler is removed from the feed looked up through mSelection before mSelection is
        /// nulled, because the feed can no longer be found afterwards. mDisposed makes repeated
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (mDisposed)
                return;

            if (disposing)
            {
                if (mSelection != null)
                {
                    var feed = AvailableDataFeeds.GetBySymbolSelection(mSelection);
                    if (feed != null) feed.OnPortfolioChanged -= mSelection_OnPortfolioChanged;
                }
                Clear();
                mSelection = null;
                ManualOpenPosition.Value = null;
                RealMarketOpenPosition.Value = null;
                Orders.Clear();
            }
            mDisposed = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Turning MoneyManagementEnabled off makes ExecMoneyManagement return at once, so after a
        /// successful close the rules cannot fire again on the flattened position. Positions and
        /// the failure time are left as they are.
        /// </summary>
        public void Clear()
        {
            MoneyManagementEnabled.Value = false;
            TakeProfitAmount.Value = double.NaN;
            StopLossAmount.Value = double.NaN;
            TrailingStopAmount.Value = double.NaN;
            TrailingStopRiskPercent.Value = double.NaN;
            CurrentProfitLoss.Value = 0;
            MaxProfit.Value = double.NegativeInfinity;
        }
        #endregion

        #region ExecMarketOrder

        /// <summary>
        /// Flattens the position with a market order for the negated quantity; for example, a long
        /// of 100 becomes an order of -100 and a short of -50 becomes +50. Each failure step logs,
        /// shows a task error and returns false. It returns true only once the feed accepts the
        /// order.
        /// </summary>
        private bool ExecMarketOrder(double plPrice)
        {
            var pi = ManualOpenPosition.Value;
            // Falls back to the live position only when no manual one is set.
            if (pi == null && RealMarketOpenPosition.Value is OpenPosition)
                pi = RealMarketOpenPosition.Value;
            var qty = pi == null ? double.NaN : pi.Quantity;

            // A zero quantity is treated like a missing position, since there is nothing to close.
            if (pi == null || qty.IsEqual(0))
            {
                string es = "Il valore dell'OpenPosition nell'algoritmo di " +
                    "gestione del denaro è nullo";
                Logger.Main.Error(es);
                beeDialogs.ShowTaskError(DataManager.GetString(DataManager_StringConsts.String_Loc_12), 
                    es, true);

                return false;
            }

            var feed = mSelection == null ? null : AvailableDataFeeds.GetBySymbolSelection(mSelection);
            if (feed == null)
            {
                Logger.Main.Error("La SymbolSelection dell'algoritmo di "+
                                         "gestione del denaro non implementa IDataFeed");

                string es = string.Format(DataManager.GetString(
                    DataManager_StringConsts.String_Loc_11), mSelection?.Name);
                beeDialogs.ShowTaskError(DataManager.GetString(DataManager_StringConsts.String_Loc_12), 
                    es, true);

                return false;
            }

            var m = feed.GetDefaultMarketOrder(mSelection, -qty);
            if (m == null)
            {
                Logger.Main.Error("La chiamata a GetDefaultMarketOrder() "+
                    "non ha restituito un ordine a mercato dell'algoritmo di "+
                    "gestione del denaro");

                string es = string.Format(DataManager.GetString(DataManager_StringConsts.String234), 
                    mSelection?.Name);
                beeDialogs.ShowTaskError(DataManager.GetString(DataManager_StringConsts.String_Loc_12), 
                    es, true);

                return false;
            }

            // A declined confirmation returns false like any failure, so the caller starts the
            // 30-second pause.
            if (!AskOrderConfirmation(m, plPrice))
                return false;

            Guid guid = Guid.Empty;
            string error = string.Empty;
            // The feed reports a failure either with an error text, which is shown to the user, or
            // without one, which gets a generic message.
            if (!feed.PlaceOrder(m, out guid, out error))
            {
                if (!string.IsNullOrEmpty(error))
                {
                    Logger.Main.Error("Money Manager order error: " + error);

                    string es = string.Format(DataManager.GetString(
                        DataManager_StringConsts.String_Loc_22), mSelection?.Name, error);
                    beeDialogs.ShowTaskError(DataManager.GetString(DataManager_StringConsts.String_Loc_12), 
                        es, true);
                }
                else
                {
                    Logger.Main.Error("L'invio dell'ordine dell'algoritmo di " +
                        "gestione del denaro non è riuscito");

                    string es = string.Format(DataManager.GetString(
                        DataManager_StringConsts.String233), mSelection?.Name);
                    beeDialogs.ShowTaskError(DataManager.GetString(DataManager_StringConsts.String_Loc_12), 
                        es, true);
                }
                return false;
            }

            return true;
        }

        #endregion

        #region AskOrderConfirmation

        /// <summary>
        /// Returns the dialog's answer, and the flag is written back even when the order is
        /// declined.
        /// </summary>
        private bool AskOrderConfirmation(OrderRequest m, double plPrice)
        {
            bool b = AskMoneyManagementConfirmation.Value;
            bool r = FrmOrderConfirmation.AskOrderConfirm(m, plPrice, ref b);
            AskMoneyManagementConfirmation.Value = b;
            return r;
        }
        #endregion

        #region ExecMoneyManagement

        /// <summary>
        /// Called by GetProfitLoss after each update with the price used for the profit. With
        /// take-profit 500, stop-loss -200, trailing level 300 and risk 20: a profit of 520 closes
        /// by take-profit and -250 closes by stop-loss. After a peak of 400, the floor is 400 - 80
        /// = 320, so a profit of 310 closes by trailing stop.
        /// </summary>
        public void ExecMoneyManagement(double plPrice)
        {
            if (!MoneyManagementEnabled.Value)
                return;

            DateTime lastTakeProfitTime = mLastTakeProfitTime.Value;
            // After any failed close, further checks are skipped for 30 seconds, so a failing
            // order is not retried on every price update.
            if (lastTakeProfitTime != DateTime.MinValue)
            {
                if (DateTime.Now - lastTakeProfitTime < TimeSpan.FromSeconds(30))
                    return;
            }

            // Values are read once into locals, so every test in this pass sees the same snapshot
            // even while other threads update the fields.
            double plUpdated = CurrentProfitLoss.Value;
            double maxPlUpdated = MaxProfit.Value;

            double tpAmount = TakeProfitAmount.Value;
            double slAmount = StopLossAmount.Value;
            double taAmount = TrailingStopAmount.Value;
            double trPercent = TrailingStopRiskPercent.Value;

            // Take-profit and stop-loss are tested one after the other; a successful close returns
            // at once. If a take-profit close fails, the stop-loss test still runs on the same tick.
            if (!double.IsNaN(tpAmount) && plUpdated > tpAmount)
            {
                if (ExecMarketOrder(plPrice))
                {
                    Clear();
                    return;
                }
                else
                    mLastTakeProfitTime.Value = DateTime.Now;
            }

            if (!double.IsNaN(slAmount) && plUpdated < slAmount)
            {
                if (ExecMarketOrder(plPrice))
                {
                    Clear();
                    return;
                }
                else
                    mLastTakeProfitTime.Value = DateTime.Now;
            }

            // The trailing stop needs both its activation level and its percentage; if either is
            // NaN, the trailing stop is off.
            if (double.IsNaN(taAmount) || double.IsNaN(trPercent))
                return;

            // The trailing stop only arms once the peak exceeds TrailingStopAmount. A peak of 250
            // with a level of 300 leaves it inactive whatever the current profit.
            if (maxPlUpdated > taAmount)
            {
                double risk = (maxPlUpdated * trPercent)/100;
                double minimum = maxPlUpdated - risk;

                if (plUpdated < minimum)
                {
                    if (ExecMarketOrder(plPrice))
                    {
                        Clear();
                        return;
                    }
                    mLastTakeProfitTime.Value = DateTime.Now;
                }
            }
        }
        #endregion
        #region CancelPendingOrders
        /// <summary>
        /// Cancels each pending order of the selection's symbol through the selection itself, which
        /// must also be an IDataFeed; otherwise nothing is attempted and the list comes back empty.
        /// Only non-empty error texts from failed cancellations are returned.
        /// </summary>
        public static List<string> CancelPendingOrders(ChartSelection selection)
        {
            var res = new List<string>();
            var feed = selection as IDataFeed;
            if (feed == null)
                return res;

            IEnumerable<Guid> erE = DataFeed.DataManager.GetPendingOrders(selection == null ? 
                null : selection.SymbolSelection);

            foreach (var guid in erE)
            {
                string er = string.Empty;
                if (feed.CancelOrder(guid, out er))
                    continue;

                if (!string.IsNullOrEmpty(er))
                    res.Add(er);
            }
            return res;
        }

        #endregion

        /// <summary>
        /// Rebinds to a selection: it drops the portfolio handler from the old selection's feed,
        /// then after 250 ms asks the new feed for the open position. The portfolio handler passes
        /// subscribeEvent as false, so the existing subscription is neither removed nor added a
        /// second time.
        /// </summary>
        public void StartGetOpenPosition(SymbolSelection selection, bool subscribeEvent = true)
        {
            if (subscribeEvent && mSelection != null)
            {
                var fd = AvailableDataFeeds.GetBySymbolSelection(mSelection);
                if (fd != null) fd.OnPortfolioChanged -= mSelection_OnPortfolioChanged;
            }
            
            mSelection = selection;
            var f = AvailableDataFeeds.GetBySymbolSelection(mSelection);
            // With no feed for the selection, mSelection is still updated, but no position is
            // fetched and no event is hooked.
            if (f == null)
                return;

            DelayedActions.AddAction(250, () =>
            {
                Guid guid = Guid.Empty;
                // guid is captured by the closure, so when the reply arrives the comparison sees
                // the id assigned below. The reply is kept only if the selection has not changed
                // meanwhile, so a late answer for an old symbol cannot overwrite the current
                // position.
                OnGetOpenPositionBySymbolAsyncCompletedDelegate cb = (a, b, c) =>
                {
                    if (b == guid && selection == mSelection)
                        RealMarketOpenPosition.Value = c;
                };
                guid = f.GetOpenPositionBySymbolAsync(selection, cb);

                if (subscribeEvent)
                    f.OnPortfolioChanged += mSelection_OnPortfolioChanged;
            });
        }
        
        #region GetProfitLoss

        /// <summary>
        /// Computes the profit for the manual position, or for the live one when there is none, and
        /// passes it to ExecMoneyManagement. The result goes to the callback if one is given.
        /// Exceptions inside the computation are logged and give 0.
        /// </summary>
        public void GetProfitLoss(Action<double> callback)
        {
            if (mSelection == null)
            {
                CurrentProfitLoss.Value = 0;
                MaxProfit.Value = double.NegativeInfinity;
                if (callback != null)
                    callback(0);
                return;
            }

            // pi is captured by the closure and assigned further down, before the closure runs.
            OpenPosition pi = null;
            Func<double> f = () =>
            {
                try
                {
                    if (pi == null)
                    {
                        CurrentProfitLoss.Value = 0;
                        MaxProfit.Value = double.NegativeInfinity;
                        return 0;
                    }

                    AveragePrice = pi.GetRealAveragePrice(mSelection);
                    Quantity = pi.Quantity;

                    double bid = 0, ask = 0, last = 0;
                    // Without a Tick, bid, ask and last all stay 0, and the profit is computed at
                    // price 0.
                    var lastTrade = mSelection.GetLastTradedPrice();
                    if (lastTrade is Tick)
                    {
                        last = lastTrade.Price;
                        bid = lastTrade.BidPrice;
                        ask = lastTrade.AskPrice;
                    }

                    double currentPrice = last;
                    // PL_Worst uses the price a close would get: the bid for a long and the ask
                    // for a short. For example, with bid 99.5, ask 100.5 and last 100, a long is
                    // priced at 99.5 and PL_BidAsk would use 100. A missing (zero) side leaves the
                    // last price.
                    if (PLMode == ProfitLossCalcMode.PL_Worst)
                    {
                        if (pi.Quantity > 0)
                        {
                            if (bid > double.Epsilon)
                                currentPrice = bid;
                        }
                        else if (pi.Quantity < 0)
                        {
                            if (ask > double.Epsilon)
                                currentPrice = ask;
                        }
                    }
                    else if (PLMode == ProfitLossCalcMode.PL_Ask)
                    {
                        if (ask > double.Epsilon)
                            currentPrice = ask;
                    }
                    else if (PLMode == ProfitLossCalcMode.PL_Bid)
                    {
                        if (bid > double.Epsilon)
                            currentPrice = bid;
                    }
                    else if (PLMode == ProfitLossCalcMode.PL_BidAsk)
                    {
                        if (bid > double.Epsilon && ask > double.Epsilon)
                            currentPrice = (ask + bid) / 2;
                    }

                    if (currentPrice.IsEqual(0))
                        currentPrice = last;


                    double profit = mSelection.GetProfitLoss(pi.Quantity, AveragePrice, currentPrice);
                    ProfitLoss = profit;
                    CurrentProfitLoss.Value = profit;
                    // MaxProfit only moves up here; it returns to negative infinity through Clear,
                    // or when there is no selection or position.
                    if (CurrentProfitLoss.Value > MaxProfit.Value)
                        MaxProfit.Value = CurrentProfitLoss.Value;

                    // Money management runs on every evaluation that has a position, using the
                    // same price as the profit.
                    ExecMoneyManagement(currentPrice);

                    return profit;
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    return 0;
                }
            };

            pi = ManualOpenPosition.Value;
            if (pi == null)
                pi = RealMarketOpenPosition.Value;

            // The computation runs synchronously on the calling thread in both branches.
            if (callback == null)
                f();
            else
                callback(f());
        }
        #endregion

        #region Event handlers

        #region mSelection_OnPortfolioChanged

        /// <summary>
        /// Reacts only to changes for the bound selection and fetches its position again without
        /// touching the subscription.
        /// </summary>
        private void mSelection_OnPortfolioChanged(SymbolSelection selection)
        {
            if (mSelection == null)
                return;
            if (selection != mSelection)
                return;

            if (selection == mSelection)
                this.StartGetOpenPosition(mSelection, false);
        }
        #endregion

        #endregion

        #region Serialization

        /// <summary>
        /// Serializes into a memory buffer in this order, then hands the buffer to LoadSave.Write:
        /// a marker int, a format int of 1, the four thresholds, the two flags and the manual
        /// position. Runtime-only fields are not written, and Read must consume the fields in
        /// exactly this order.
        /// </summary>
        internal void Write(BinaryWriter a)
        {
            if (a == null)
                return;

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write(202094075);
            bw.Write(1);

            bw.Write(TakeProfitAmount.Value);
            bw.Write(StopLossAmount.Value);
            bw.Write(TrailingStopAmount.Value);
            bw.Write(TrailingStopRiskPercent.Value);
            bw.Write(AskMoneyManagementConfirmation.Value);
            bw.Write(MoneyManagementEnabled.Value);
            bw.Write(ManualOpenPosition.Value);


            LoadSave.Write(a, ms);
            bw.Dispose();
            ms.Dispose();
        }

        /// <summary>
        /// Rebuilds an instance only if the first int matches the marker written by Write;
        /// otherwise it returns null. The second int is read and ignored. The restored instance has
        /// no selection until StartGetOpenPosition is called.
        /// </summary>
        internal static WatchlistMoneyManagement Read(BinaryReader a)
        {
            if (a == null)
                return null;

            object res = null;
            MemoryStream ms = new MemoryStream();

            LoadSave.Read(a, ms);
            ms.Seek(0, SeekOrigin.Begin);
            BinaryReader br = new BinaryReader(ms);
            var ver = br.ReadInt32();
            if (ver != 202094075)
                res = null;
            else
            {
                br.ReadInt32();
                var mm = new WatchlistMoneyManagement();

                mm.TakeProfitAmount.Value = br.ReadDouble();
                mm.StopLossAmount.Value = br.ReadDouble();
                mm.TrailingStopAmount.Value = br.ReadDouble();
                mm.TrailingStopRiskPercent.Value = br.ReadDouble();
                mm.AskMoneyManagementConfirmation.Value = br.ReadBoolean();
                mm.MoneyManagementEnabled.Value = br.ReadBoolean(); 
                mm.ManualOpenPosition.Value = br.ReadPortfolioItem();
                
                res = mm;
            }

            br.Dispose();
            ms.Dispose();
            return res as WatchlistMoneyManagement;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Defaults: every rule off (NaN), confirmation on, money management disabled, no
        /// positions, PL_Worst pricing, and zero current profit with the peak at negative infinity.
        /// </summary>
        public WatchlistMoneyManagement()
        {
            this.TakeProfitAmount = new ThreadSafeDouble(double.NaN);
            this.StopLossAmount = new ThreadSafeDouble(double.NaN);
            this.TrailingStopAmount = new ThreadSafeDouble(double.NaN);
            this.TrailingStopRiskPercent = new ThreadSafeDouble(double.NaN);
            this.AskMoneyManagementConfirmation = new ThreadSafeBool(true);
            this.MoneyManagementEnabled = new ThreadSafeBool(false);
            this.ManualOpenPosition = new ThreadSafeObject<OpenPosition>(null);
            this.RealMarketOpenPosition = new ThreadSafeObject<OpenPosition>(null);
            this.CurrentProfitLoss = new ThreadSafeDouble(0);
            this.MaxProfit = new ThreadSafeDouble(double.NegativeInfinity);
            this.Orders = new ConcurrentDictionary<Guid, double>();
            this.PLMode = ProfitLossCalcMode.PL_Worst;
        }
        #endregion
    }
    #endregion
}
