/*
 * Tracks one watched symbol: it owns a history context in DataFeed.HistoryContextManager keyed by
 * a fresh Guid, folds incoming ticks into quote, size, volume and micro-chart state, and saves and
 * loads its settings. StartHistoricalData replaces the context and raises the downloading flag.
 * AfterHistoryDownload lowers that flag, recalculates indicators, alerts and range bars, and marks
 * every quote field as changed. c_OnNewQuote accepts ticks only after that, and only for the
 * current context id. Session filter, periodicity and some bar-count changes all restart the
 * download through StartHistoricalData, and Write and Read share one binary layout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using calneVo;
using zalneBex;
using DataFeed;

namespace lorreRia
{
    public class WatchlistItem : IDisposable
    {
        // the string table of DecodeString and ႤႥ is not in the source: they return no text
        internal static string DecodeString(int a, object b, int c) => null;
        internal static string ႤႥ(int a, object b, int c) => null;

        /// <summary>
        /// Set true by StartHistoricalData and false only by the AfterHistoryDownload that matches
        /// the current context id; c_OnNewQuote drops every tick while it is true.
        /// </summary>
        private readonly ThreadSafeBool isDownloading = new(false);

        public bool IsDownloading => isDownloading.Value;

        public DataFeed.ChartSelection ChartSelection
        {
            get => chartSelection;
            // Keeps tf in step with the selection, so TimeFrame is null whenever ChartSelection is
            // null.
            private set
            {
                chartSelection = value;
                tf = value == null ? null : new DataFeed.PeriodicityPair(value.Periodicity, value.Interval);
            }
        }

        public DataFeed.PeriodicityPair TimeFrame => tf;

        /// <summary>
        /// Collects flags of the quote fields that changed: c_OnNewQuote ORs new flags onto the
        /// current value, so earlier flags are kept, and AfterHistoryDownload sets all six at once.
        /// </summary>
        public readonly ThreadSafeObject<UpdatedItems> UpdatedUI = new(UpdatedItems.None);

        /// <summary>
        /// Each member is a distinct bit so that changes can be combined, e.g. a tick with a new
        /// bid and a new ask gives Bid | Ask = 1 | 4 = 5.
        /// </summary>
        [Flags]
        public enum UpdatedItems
        {
            None = 0,
            Bid = 1,
            BidSize = 2,
            Ask = 4,
            AskSize = 8,
            Last = 16,
            LastSize = 32
        }

        private WatchlistMoneyManagement moneyManagement = new();
        /// <summary>
        /// Guid.Empty before the first StartHistoricalData and after Dispose; every other value is
        /// the key of the live history context.
        /// </summary>
        public Guid HistoryContextID => internalID;

        public WatchlistMoneyManagement MoneyManagement
        {
            get => moneyManagement;
            private set => moneyManagement = value;
        }

        private readonly WatchlistRangeBars rangeBars = new();
        public WatchlistRangeBars RangeBars => rangeBars;

        public WatchlistItemIndicators Indicators
        {
            get => indicators;
            private set => indicators = value;
        }

        private WatchlistItemAlerts alerts;

        public WatchlistItemAlerts Alerts
        {
            get => alerts;
            private set => alerts = value;
        }

        private string userNotes = string.Empty;

        public string UserNotes
        {
            get => userNotes;
            set => userNotes = value;
        }

        /// <summary>
        /// The requested bar count stored on the selection, which can differ from
        /// EffectiveBarsCount, the number of bars the context actually holds.
        /// </summary>
        public int BarsCount
        {
            get
            {
                if (ChartSelection == null)
                    return 0;
                return ChartSelection.BarsCount;
            }
        }

        //! Quotes
        //................................................................................................

        public double Bid => internalBid;

        public double Ask => internalAsk;

        public double Last => lastTradePrice;

        public double BidSize => internalBidSize;

        public double AskSize => internalAskSize;

        public double TradeVolume => tradeVolume;

        public DateTime LastTickTime => internalTickTime;

        /// <summary>
        /// The backing value is NaN from StartHistoricalData until c_OnNewQuote computes or
        /// receives a daily figure, so NaN, and also infinity, are reported as 0.
        /// </summary>
        public double DailyVolume
        {
            get
            {
                double volume = dailyVolume.Value;

                if (double.IsNaN(volume))
                    return 0;

                if (double.IsInfinity(volume))
                    return 0;

                return volume;
            }
        }

        /// <summary>
        /// Positive when more size rests on the bid, e.g. BidSize 300 and AskSize 200 give 100; a
        /// tick with a zero size leaves the previous size in place.
        /// </summary>
        public double MarketPressure => BidSize - AskSize;

        public TimeAndSalesDirection LastTradeDirection
        {
            get
            {
                // If no time-and-sales object exists for the symbol, the enum default is returned.
                if (DataFeed.TimeAndSalesCollection.GetTimeAndSales(ChartSelection.SymbolSelection) is not DataFeed.TimeAndSales ts)
                    return default;
                return ts.LastTradeDirection;
            }
        }

        public int DecimalDigits => CalculateDecimalDigits();

        /// <summary>
        /// Builds a fixed-point pattern from DecimalDigits: 0 digits gives "0" and 2 digits give
        /// "0.00".
        /// </summary>
        public string PriceFormat
        {
            get
            {
                string format = "0";
                int decimalDigits = DecimalDigits;
                if (decimalDigits > 0)
                    format += "." + new string('0', decimalDigits);
                return format;
            }
        }

        //! Volume Attributes
        //................................................................................................

        [NonSerialized]
        private double bidVolume;
        [NonSerialized]
        private double askVolume;
        [NonSerialized]
        private double tradeVolume;
        [NonSerialized]
        private readonly ThreadSafeDouble dailyVolume = new(double.NaN);
        [NonSerialized]
        private double lastTradePrice;

        //................................................................................................
        //! Volume Properties
        //................................................................................................

        public double BidVolume => bidVolume;
        public double AskVolume => askVolume;
        /// <summary>
        /// Volume traded above the mid-price minus volume traded below it, e.g. askVolume 700 and
        /// bidVolume 400 give 300.
        /// </summary>
        public double BidAskVolume => askVolume - bidVolume;
        /// <summary>
        /// Number of bars in the live context's series, or 0 when no series is registered under
        /// internalID.
        /// </summary>
        public int EffectiveBarsCount
        {
            get
            {
                if (DataFeed.HistoryContextManager.GetBarSeries(internalID) is not DataFeed.BarSerie barSerie)
                    return 0;

                return barSerie.Count;
            }
        }

        public IList<double> MicroChartData => internalMicroChartData;

        //................................................................................................

        public string MicroChartDataString =>
            string.Join(",", internalMicroChartData.Select(x => x.ToString(CultureInfo.InvariantCulture)));
        private double beta = double.NaN;
        public double Beta { get => beta; set => beta = value; }
        /// <summary>
        /// Both backing fields start as NaN, so the product stays NaN until Beta and Correlation
        /// have both been set.
        /// </summary>
        public double BetaCorrelation => Beta * Correlation;
        private double correlation = double.NaN;

        public double Correlation { get => correlation; set => correlation = value; }
        public double BrokerImpliedVolatility => internalIV;
        public double FastTradeQuantity
        {
            get => fastTradeQuantity;
            set => fastTradeQuantity = value;
        }

        public bool IsDisposed => isDisposed;

        //! Private Attributes
        //................................................................................................

        [NonSerialized]
        private DataFeed.ChartSelection chartSelection;
        [NonSerialized]
        private DataFeed.PeriodicityPair tf;
        [NonSerialized]
        private double internalBid;
        [NonSerialized]
        private double internalAsk;
        [NonSerialized]
        private double internalBidSize;
        [NonSerialized]
        private double internalAskSize;
        [NonSerialized]
        private double internalIV;
        [NonSerialized]
        readonly ThreadSafeObject<DataFeed.Tick> internalLastTrade = new(null);
        /// <summary>
        /// -1 means not cached; CalculateDecimalDigits stores a value here only when it can derive
        /// one from a data feed's minimum tick.
        /// </summary>
        [NonSerialized]
        private int internalDigits = -1;
        /// <summary>
        /// Holds the trade prices of recent ticks, capped at 50 entries by c_OnNewQuote, which
        /// drops the oldest first.
        /// </summary>
        [NonSerialized]
        private List<double> internalMicroChartData = new List<double>();
        [NonSerialized]
        private DateTime internalTickTime = DateTime.MinValue;
        [NonSerialized]
        private double fastTradeQuantity = 1;

        private WatchlistItemIndicators indicators;

        private Guid internalID = Guid.Empty;

        //................................................................................................

        //! Public Events
        //................................................................................................

        [field: NonSerialized]
        public event AfterHistoryDownloadHandler OnAfterHistoryDownload;
        [field: NonSerialized]
        public event OnGetInSessionFilterDelegate OnGetInSessionFilter;
        [field: NonSerialized]
        public event EventHandler OnNewQuote;

        public delegate bool OnGetInSessionFilterDelegate(WatchlistItem sender);
        public delegate void AfterHistoryDownloadHandler(object sender, EventArgs Arg);

        //................................................................................................

        //! Public Methods
        //................................................................................................

        private WatchlistItem()
        {
            Indicators = new WatchlistItemIndicators(this);
            Alerts = new WatchlistItemAlerts(this);
        }

        public WatchlistItem(DataFeed.ChartSelection Selection, bool withSessionFilter, AfterHistoryDownloadHandler evt = null)
        {
            Indicators = new WatchlistItemIndicators(this);
            Alerts = new WatchlistItemAlerts(this);

            ChartSelection = Selection;
            // Assigns rather than adds, but the object is new, so no earlier handler can be lost.
            if (evt != null) OnAfterHistoryDownload = evt;

            // Starts the download at once; ticks stay ignored until the matching
            // AfterHistoryDownload arrives.
            StartHistoricalData();
        }

        private bool isDisposed = false;

        protected virtual void Dispose(bool disposing)
        {
            // A second call does nothing, and c_OnNewQuote checks the same flag so that no tick is
            // processed after disposal.
            if (isDisposed)
                return;

            if (disposing)
            {
                // Stopping the context before clearing the id means no callbacks arrive for a
                // context the item no longer tracks.
                DataFeed.HistoryContextManager.Stop(internalID);
                internalID = Guid.Empty;

                if (MoneyManagement != null)
                    MoneyManagement.Dispose();
                MoneyManagement = null;
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Each call retires the previous context and starts a new one under a new Guid. A late
        /// callback from the old context then fails the id checks in AfterHistoryDownload and
        /// c_OnNewQuote.
        /// </summary>
        public void StartHistoricalData()
        {
            if (internalID != Guid.Empty)
                DataFeed.HistoryContextManager.Stop(internalID);

            internalID = Guid.NewGuid();

            // Raised before the context starts, so no tick can slip in ahead of the history.
            isDownloading.Value = true;

            RangeBars.HistoryContextID = internalID;
            MoneyManagement.StartGetOpenPosition(ChartSelection?.SymbolSelection, true);

            // Resetting to NaN makes the next tick either supply a daily volume or trigger
            // CalculateDailyVolume over the new bars.
            dailyVolume.Value = double.NaN;

            DataFeed.HistoryContextEvents context = new DataFeed.HistoryContextEvents();
            context.OnDataAvailable += AfterHistoryDownload;

            context.OnNewQuote += c_OnNewQuote;

            // Both handlers are wired before Start, so a callback raised during Start is not
            // missed.
            DataFeed.HistoryContextManager.Start(internalID, ChartSelection, context);
        }

        public void AfterHistoryDownload(Guid id, DataFeed.BarSerie bars)
        {
            // Ignores completions from contexts that a later StartHistoricalData has replaced.
            if (id != internalID)
                return;

            isDownloading.Value = false;

            // Recalculation runs only when bars arrived, but the external event and the UI flags
            // fire either way.
            if (bars != null)
            {
                //! Calculate all indicators.
                Indicators?.CalculateAll();

                //! Calculate all alerts.
                Alerts?.CalculateAll();

                //! Calculate range bars.
                RangeBars?.CalculateRangeBars();
            }

            //! Calling external events.
            if (OnAfterHistoryDownload != null)
                OnAfterHistoryDownload(this, EventArgs.Empty);

            // Marks every quote field changed so that the UI refreshes all six after a reload.
            UpdatedItems tmp = UpdatedItems.Bid | UpdatedItems.BidSize
                                            | UpdatedItems.Ask | UpdatedItems.AskSize
                                            | UpdatedItems.Last | UpdatedItems.LastSize;

            UpdatedUI.Value = tmp;
        }

        private void c_OnNewQuote(Guid id, DataFeed.Tick tick, int feedResult)
        {
            if (isDisposed)
                return;

            // The id check drops ticks from replaced contexts, and the downloading check holds
            // ticks back until history is in place.
            if (internalID != id || isDownloading.Value)
                return;

            if (tick == null)
                return;

            // Ticks with no symbol are accepted; ticks with a symbol must match this item's symbol
            // for realtime.
            if (tick.SymbolSelection != null)
            {
                if (ChartSelection == null)
                    return;

                if (ChartSelection.SymbolSelection == null)
                    return;

                if (tick.SymbolSelection.CompareForRealtime(ChartSelection.SymbolSelection) != 0)
                    return;
            }

            if (tick.Time != DateTime.MinValue)
            {
                // The filter applies only if a handler returns true; then a timestamped tick
                // outside the current session is dropped.
                bool insession = false;
                if (OnGetInSessionFilter != null)
                    insession = OnGetInSessionFilter(this);

                if (insession && !ChartSelection.SymbolSelection.IsInSession(tick.Time))
                    return;
            }

            try
            {
                UpdatedItems tmp = UpdatedUI.Value;

                // A value at or below double.Epsilon is treated as absent, so zero or negative
                // fields keep the previous bid, size, ask or price.
                if (tick.BidPrice > double.Epsilon)
                {
                    internalBid = tick.BidPrice;

                    tmp |= UpdatedItems.Bid;
                }

                if (tick.BidSize > double.Epsilon)
                {
                    internalBidSize = tick.BidSize;

                    tmp |= UpdatedItems.BidSize;
                }

                if (tick.AskPrice > double.Epsilon)
                {
                    internalAsk = tick.AskPrice;

                    tmp |= UpdatedItems.Ask;
                }

                if (tick.AskSize > double.Epsilon)
                {
                    internalAskSize = tick.AskSize;

                    tmp |= UpdatedItems.AskSize;
                }

                if (tick.Price > double.Epsilon)
                {
                    lastTradePrice = tick.Price;
                    tmp |= UpdatedItems.Last;
                }

                if (tick.TradeVolume > double.Epsilon)
                {
                    tradeVolume = tick.TradeVolume;

                    // While the daily total is still NaN, adding to it keeps it NaN; the branch
                    // below then computes it from today's bars.
                    double daily = dailyVolume.Value;
                    daily += tick.TradeVolume;

                    dailyVolume.Value = daily;

                    tmp |= UpdatedItems.LastSize;
                }

                // A NaN daily volume on the tick combined with an unknown total triggers a sum
                // over today's bars. Any nonzero tick value replaces the total outright, including
                // the accumulation just done.
                if (double.IsNaN(tick.DailyVolume) && double.IsNaN(dailyVolume.Value))
                {
                    CalculateDailyVolume();
                }
                else if (Math.Abs(tick.DailyVolume) > double.Epsilon)
                {
                    dailyVolume.Value = tick.DailyVolume;
                }

                if (tick.ImpliedVolatility > double.Epsilon)
                {
                    internalIV = tick.ImpliedVolatility;
                }

                // Ticks without a timestamp are stamped with the local clock.
                internalTickTime = tick.Time != DateTime.MinValue ? tick.Time : DateTime.Now;

                UpdatedUI.Value = tmp;

                MoneyManagement.GetProfitLoss(null);

                internalLastTrade.Value = ChartSelection.SymbolSelection.LastTrade();

                // Classifies the trade against the mid-price of the quote, which may already
                // include this tick's bid and ask. For Bid 10.00 and Ask 10.02 the mid is 10.01: a
                // trade at 10.00 adds to bidVolume, at 10.02 to askVolume, and at exactly 10.01 to
                // neither.
                if (Math.Abs(tick.Price) > double.Epsilon &&
                    Math.Abs(tick.TradeVolume) > double.Epsilon &&
                    Math.Abs(Bid) > double.Epsilon &&
                    Math.Abs(Ask) > double.Epsilon)
                {
                    double prior = (Bid + Ask) / 2;
                    if (Math.Abs(prior - tick.Price) > double.Epsilon)
                    {
                        if (tick.Price < prior)
                        {
                            bidVolume += tick.TradeVolume;
                        }
                        else
                        {
                            askVolume += tick.TradeVolume;
                        }
                    }
                }

                // Any tick carrying a trade volume or a nonzero price refreshes range bars,
                // indicators and alerts, and appends its price to the micro chart.
                if (tick.TradeVolume > 0 || Math.Abs(tick.Price) > 0)
                {
                    RangeBars?.UpdateRangeBars();
                    Indicators?.CalculateAll();
                    Alerts?.CalculateAll();

                    internalMicroChartData.Add(tick.Price);
                }

                while (internalMicroChartData.Count > 50)
                    internalMicroChartData.RemoveAt(0);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            finally
            {
                // Runs after processing succeeds or throws, but not after the early returns above.
                OnNewQuote?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sums the volume of bars dated today, by the local clock, in the live series. The finally
        /// block always stores the sum, so an early return leaves 0 rather than NaN.
        /// </summary>
        private void CalculateDailyVolume()
        {
            double totalVolume = 0;

            try
            {
                if (DataFeed.HistoryContextManager.GetBarSeries(internalID) is not DataFeed.BarSerie bars)
                    return;

                if (bars.Count < 1)
                    return;

                if (bars.GetList() is not List<DataFeed.BarInterface> data)
                    return;

                DateTime currentDay = DateTime.Now.Date;

                foreach (var b in data)
                {
                    if (b is not DataFeed.BarInterface bar)
                        continue;

                    if (bar.Date.Date != currentDay)
                        continue;

                    totalVolume += bar.Volume;
                }
            }
            finally
            {
                dailyVolume.Value = totalVolume;
            }
        }

        public string GetPriceHTMLString(double price)
        {
            // The symbol's own price formatting wins; PriceFormat with invariant culture is the
            // fallback.
            if (ChartSelection != null && ChartSelection.SymbolSelection != null)
                return ChartSelection.SymbolSelection.GetPriceString(price);
            return price.ToString(PriceFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Caches only a value derived from the feed's minimum tick at the last price, whatever
        /// GetDecimalDigits returns for that tick. Every fallback returns 6 without caching, so a
        /// later call can still compute a real value.
        /// </summary>
        private int CalculateDecimalDigits()
        {
            if (internalDigits >= 0)
                return internalDigits;

            if (ChartSelection == null)
                return 6;

            if (ChartSelection.SymbolSelection == null)
                return 6;

            double last = Last;

            // The negated comparison also catches NaN, which falls back to the series' last price.
            if (!(last > 0))
            {
                if (DataFeed.HistoryContextManager.GetBarSeries(internalID) is DataFeed.BarSerie bars)
                    last = bars.GetLastPrice();
            }

            if (!(last > 0))
                return 6;

            DataFeed.IDataFeed feed = DataFeed.AvailableDataFeeds.GetByChartSelection(ChartSelection);

            if (feed == null)
                return 6;

            double par = feed.GetMinTick(ChartSelection.SymbolSelection, last);

            internalDigits = par.GetDecimalDigits();

            return internalDigits;
        }

        //! Historical Data
        //................................................................................................

        public void SetSessionTimesFilter(bool value, DateTime currentDateTime)
        {
            if (ChartSelection == null || ChartSelection.SymbolSelection == null)
                return;

            DateTime start;
            DateTime end;

            // Does nothing when the requested state is already set.
            if (ChartSelection.FilterData == value)
                return;

            // Turning the filter off needs no session bounds and simply reloads history.
            if (!value)
            {
                ChartSelection.FilterData = value;
                StartHistoricalData();
                return;
            }

            // DateTime.MinValue stands for "now" for callers that have no time to pass.
            if (currentDateTime == DateTime.MinValue)
                currentDateTime = DateTime.Now;

            ChartSelection.SymbolSelection.GetCurrentTimeSession(currentDateTime, out start, out end);
            // If either session bound is DateTime.MinValue or DateTime.MaxValue, the filter stays
            // off and nothing reloads.
            if (start == DateTime.MinValue)
                return;

            if (start == DateTime.MaxValue)
                return;

            if (end == DateTime.MinValue)
                return;

            if (end == DateTime.MaxValue)
                return;

            ChartSelection.FilterData = value;
            ChartSelection.FilterDataFrom = start;
            ChartSelection.FilterDataTo = end;

            StartHistoricalData();
        }

        public void ChangePeriodicity(DataFeed.Periodicity Periodicity, int Interval)
        {
            // An unchanged periodicity and interval skips the costly reload.
            if (Periodicity == ChartSelection.Periodicity && Interval == ChartSelection.Interval)
                return;

            ChartSelection.Periodicity = Periodicity;
            ChartSelection.Interval = Interval;

            // The selection object is changed in place, so the ChartSelection setter does not run
            // and tf has to be rebuilt here.
            tf = new DataFeed.PeriodicityPair(Periodicity, Interval);

            StartHistoricalData();
        }

        /// <summary>
        /// A larger count needs a fresh download; a smaller one only trims the current context. The
        /// new count is stored before the fresh download starts and after a trim.
        /// </summary>
        public void ChangeBarsCount(int barsCount)
        {
            if (barsCount > ChartSelection.BarsCount)
            {
                ChartSelection.BarsCount = barsCount;
                StartHistoricalData();
            }
            else
                DataFeed.HistoryContextManager.TruncateSeries(internalID, barsCount);

            ChartSelection.BarsCount = barsCount;
        }

        //! Serialization
        //................................................................................................

        internal static WatchlistItem FromRowTag(RowTag a)
        {
            // Any exception while copying is logged and the method returns null instead of a
            // half-filled item.
            try
            {
                if (a == null)
                    return null;

                // Built with the private constructor, so no download starts; the caller has to
                // start one.
                WatchlistItem buffer = new WatchlistItem
                {
                    ChartSelection = a.ChartSelection,
                    UserNotes = a.UserNotes
                };

                if (buffer.MoneyManagement != null)
                {
                    buffer.MoneyManagement.PLMode = a.PLMode;
                    buffer.MoneyManagement.TakeProfitAmount.Value = a.TakeProfitAmount.Value;
                    buffer.MoneyManagement.StopLossAmount.Value = a.StopLossAmount.Value;
                    buffer.MoneyManagement.TrailingStopAmount.Value = a.TrailingStopAmount.Value;
                    buffer.MoneyManagement.TrailingStopRiskPercent.Value = a.TrailingStopRiskPercent.Value;
                    buffer.MoneyManagement.AskMoneyManagementConfirmation.Value = a.AskMoneyManagementConfirmation;
                    buffer.MoneyManagement.ManualOpenPosition.Value = a.GetManualOpenPosition();
                }

                if (buffer.RangeBars != null)
                    buffer.RangeBars.RangePercent = a.RangePercent;

                return buffer;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }

            return null;
        }

        internal void Write(BinaryWriter a)
        {
            if (a == null)
                return;

            // The payload is built in a memory stream and handed to LoadSave.Write as one block;
            // Read unwraps the same block with LoadSave.Read.
            using (MemoryStream buffer1 = new MemoryStream())
            {
                using (BinaryWriter bin = new BinaryWriter(buffer1))
                {
                    // Header value and version 2; Read checks this header and uses the version to
                    // decide which trailing fields exist.
                    bin.Write(388760519);
                    bin.Write(2);

                    // BinaryWriter.Write(string) throws on null, so null notes are stored as an
                    // empty string.
                    if (UserNotes == null)
                        UserNotes = string.Empty;

                    // With no range bars, 1 is written so that Read always finds a double at this
                    // position.
                    double tmp = RangeBars == null ? 1 : RangeBars.RangePercent;

                    // Field order must match the 388760519 branch of Read: selection, notes, money
                    // management, range percent, fast trade quantity.
                    bin.Write(ChartSelection);
                    bin.Write(UserNotes);

                    SerializationSupport.Write(bin, MoneyManagement);

                    bin.Write(tmp);

                    bin.Write(FastTradeQuantity);

                    LoadSave.Write(a, buffer1);
                }
            }
        }

        internal static WatchlistItem Read(BinaryReader a)
        {
            if (a == null)
                return null;

            using (MemoryStream buffer1 = new MemoryStream())
            {
                LoadSave.Read(a, buffer1);
                buffer1.Seek(0, SeekOrigin.Begin);

                using (BinaryReader bin = new BinaryReader(buffer1))
                {
                    // The first int selects one of two layouts and the second is a version number
                    // that gates optional trailing fields.
                    int tmp1 = bin.ReadInt32();
                    int tmp3 = bin.ReadInt32();

                    if (tmp1 == 976439409)
                    {
                        WatchlistItem item = new WatchlistItem
                        {
                            //! ChartSelection
                            ChartSelection = bin.ReadChartSelection()
                        };

                        // This int is read and discarded to keep the stream aligned.
                        bin.ReadInt32();
                        ProfitLossCalcMode plMode = (ProfitLossCalcMode)bin.ReadInt32();

                        if (item.MoneyManagement != null)
                            item.MoneyManagement.PLMode = plMode;

                        item.UserNotes = bin.ReadString();

                        if (item.MoneyManagement != null)
                        {
                            item.MoneyManagement.TakeProfitAmount.Value = bin.ReadDouble();
                            item.MoneyManagement.StopLossAmount.Value = bin.ReadDouble();
                            item.MoneyManagement.TrailingStopAmount.Value = bin.ReadDouble();
                            item.MoneyManagement.TrailingStopRiskPercent.Value = bin.ReadDouble();
                            item.MoneyManagement.AskMoneyManagementConfirmation.Value = bin.ReadBoolean();
                            item.MoneyManagement.ManualOpenPosition.Value = bin.ReadPortfolioItem();
                        }

                        //! ID
                        if (tmp3 > 1)
                        {
                            new Guid(bin.ReadBytes(16));
                            new Guid(bin.ReadBytes(16));

                            new Guid(bin.ReadBytes(16));
                            new Guid(bin.ReadBytes(16));

                            new Guid(bin.ReadBytes(16));
                            new Guid(bin.ReadBytes(16));
                        }

                        //! Contexts
                        int contextBars = bin.ReadInt32();

                        int count = 0;
                        while (count < contextBars)
                        {
                            veltaNix.SerializationSupport.ReadAlertBase(bin).Dispose();
                            count++;
                        }

                        //! Range Bars
                        if (tmp3 > 2)
                        {
                            double rangeperc = bin.ReadDouble();

                            if (item.RangeBars != null)
                                item.RangeBars.RangePercent = rangeperc;
                        }

                        // Version 4 and up append the fast trade quantity; otherwise the field
                        // keeps its default of 1.
                        if (tmp3 > 3)
                            item.FastTradeQuantity = bin.ReadDouble();

                        return item;
                    }

                    // Any other header yields null rather than an exception.
                    if (tmp1 != 388760519)
                        return null;

                    WatchlistItem buffer = new WatchlistItem
                    {
                        ChartSelection = bin.ReadChartSelection(),
                        UserNotes = bin.ReadString(),
                        MoneyManagement = SerializationSupport.ReadWatchlistMoneyManagement(bin)
                    };

                    double rangePercent = bin.ReadDouble();

                    if (buffer.RangeBars != null)
                        buffer.RangeBars.RangePercent = rangePercent;

                    // Write stores version 2, so an item it saved has version 2 > 1 here and its
                    // fast trade quantity is read back.
                    if (tmp3 > 1)
                        buffer.FastTradeQuantity = bin.ReadDouble();

                    return buffer;
                }
            }
        }

        //................................................................................................

    }
}
