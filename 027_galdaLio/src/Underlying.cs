/*
 * Holds the state of one underlying security: its option, future and forward lists, downloaded
 * historical and chain data, and volatility and dividend figures. Most derived data sits in a
 * single TheoreticalData context object. That object's Payload is the lock used by every read and
 * write of historical volatility, the bar series, the chain and the deviation statistics.
 * UserDefinedMainUnderlying stores the main underlying's ID in the context, and assigning Strategy
 * later uses that ID to find the reference again. Fields marked OptionalField let data serialized
 * before those fields existed still load.
 */
using App.Trading;
using calneVo;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using elbeRen;
using beeTheoreticals;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace galdaLio
{
    public partial class Underlying : Security
    {
        /// <summary>
        /// Callers see these lists only through the read-only wrappers returned by Options, Futures
        /// and Forwards, so they cannot add or remove entries through those properties.
        /// </summary>
        internal List<Option> m_options;
        internal List<UnderlyingFuture> m_futures;
        internal List<UnderlyingForward> m_forwards;

        private ConcurrentDictionary<DateTime, double> DailyPrices;

        private double Amount;
        private double Notional;

		/// <summary>
		/// If older serialized data lacks this field, it loads with its type default of 0.
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		private double BaseVolatility = 0;
        [OptionalField(VersionAdded = 4)]
        private Underlying PrimaryFuture;

        [OptionalField(VersionAdded = 7)]
        private readonly ConcurrentDictionary<PeriodicityPair, Guid> IdByPeriodicity = new ConcurrentDictionary<PeriodicityPair, Guid>();

        [NonSerialized]
        internal List<Option> TransientOptions;

        /// <summary>
        /// Not serialized, and field initializers do not run on deserialization. This field is
        /// recreated when loading starts; the other non-serialized fields below hold their type
        /// defaults (null, false, 0) after loading, not the values given here.
        /// </summary>
        [NonSerialized]
        private ThreadSafeBool StopFlag = new ThreadSafeBool(false);

        [OnDeserializing]
        private void RecreateStopFlag(StreamingContext context)
        {
            StopFlag = new ThreadSafeBool(false);
        }
        [NonSerialized]
        private BarSerie barSerie = null;
        [NonSerialized]
        private bool SurfacesInitialized = false;

        /// <summary>
        /// On a newly constructed instance, NaN means nothing has been calculated yet.
        /// BondsDeltaRatioCalculated returns this value as it is.
        /// </summary>
        [NonSerialized]
        private double LastCalculatedValue = double.NaN;
        /// <summary>
        /// DailyPriceChange returns this value directly, so it reads NaN until the value is set.
        /// </summary>
        [NonSerialized]
        private double PriceDifference = double.NaN;

        protected Dividends m_dividends;
        [NonSerialized]
        protected double m_expectedDividends = 0;
        [NonSerialized]
        protected double m_dividendYield = 0;
        [NonSerialized]
        protected double m_nextDividendAmount = 0;

        #region Events

        [NonSerialized]
        private OnDataDownloadCompleteDelegate downloadCompleteCallback = null;
        [NonSerialized]
        private OnChainDownloadCompleteDelegate chainDownloadCompleteHandler = null;

        #endregion

        #region Fields

        private readonly bool isActive = false;

        private WarrantCall.DownloadContext TheoreticalData = new WarrantCall.DownloadContext();

        #endregion

        /// <summary>
        /// Returns the same object as PutCallParityCalculator. It can be null, which is why the
        /// parity-based properties below check for null.
        /// </summary>
        internal PutCallParity GetPutCallParity2()
        {
            return TheoreticalData.Parity;
        }

        public override StrategyContext Strategy
        {
            get => m_strategy;
            set
            {
                m_strategy = value;

                // The lookup runs only when an ID is stored and a strategy is present; otherwise
                // PrimaryFuture keeps its value. A match that is not an Underlying becomes null
                // through the as cast.
                if (TheoreticalData.Id != Guid.Empty && m_strategy != null)
                    PrimaryFuture = m_strategy.FindSecurity(TheoreticalData.Id) as Underlying;
            }
        }

        public override SymbolSelection Symbol { get => m_symbol; set => SetSymbol(value); }
        public SymbolSelection HistoricalDataSymbol
        {
            get
            {
                // Falls back to the trading symbol when no separate historical-data symbol is set.
                // Assigning null brings back that fallback.
                return TheoreticalData.Selection == null ? m_symbol : TheoreticalData.Selection;
            }
            set
            {
                TheoreticalData.Selection = value as SymbolSelection;
            }
        }

        public override double Last { get => GetRoundedPrice(); set => SetLastAndAdjustOffset(value); }
        public virtual Dividends Dividends { get => m_dividends; }
        public virtual IList<Option> Options { get => m_options.AsReadOnly(); }
        public virtual IList<Option> HiddenOptions { get => TransientOptions.AsReadOnly(); }
        public virtual IList<UnderlyingFuture> Futures { get => m_futures.AsReadOnly(); }
        public virtual IList<UnderlyingForward> Forwards { get => m_forwards.AsReadOnly(); }
        public virtual double TheoreticalBaseVolatility
        {
            get => TheoreticalData.Spot;
            set => TheoreticalData.Spot = value;
        }

        public virtual double TheoreticalBaseVolatilityOffset
        {
            get => BaseVolatility;
            set => BaseVolatility = value;
        }

        public virtual double HistoricalVolatility
        {
            get
            {
                double var_volatility = 0;
                // The value is copied under the Payload lock, which the setter also takes, so a
                // read never overlaps a write.
                lock (TheoreticalData.Payload)
                {
                    var_volatility = base.m_historicalVolatility;
                }

                // Any stored value below double.Epsilon, including the initial 0 and any negative
                // value, is reported as 20. For example, a stored 0 returns 20, while a stored
                // 0.35 returns 0.35.
                if (var_volatility < double.Epsilon)
                    var_volatility = 20;

                return var_volatility;
            }
            internal set
            {
                // If any check fails, the setter returns without writing, so the previous
                // volatility stays and the caller gets no signal.
                if (IsInvalidNumber(value, 388, 400) || IsInvalidNumber(value, 282, 271) || PersistentTradeList.TransformValue(value, 507, 'ƶ') < double.Epsilon)
                    return;
                lock (TheoreticalData.Payload)
                    base.m_historicalVolatility = value;
            }
        }
        /// <summary>
        /// These statistics read TheoreticalData fields and the Amount and Notional fields under
        /// the same Payload lock, so they match what writers holding that lock store.
        /// </summary>
        public virtual double HistoricalVolatility30 { get { lock (TheoreticalData.Payload) return TheoreticalData.Volatility; } }
        public virtual double HistoricalVolatility200 { get { lock (TheoreticalData.Payload) return TheoreticalData.Rate; } }
        public virtual double StandardDeviation { get { lock (TheoreticalData.Payload) return Amount; } }
        public virtual double StandardDeviation21 { get { lock (TheoreticalData.Payload) return Notional; } }

        /// <summary>
        /// Returns the live concurrent dictionary held by the context without locking, so callers
        /// see later changes to it.
        /// </summary>
        public virtual ConcurrentDictionary<DateTime, double> StandardDeviationPerExpiry => TheoreticalData.PricesByDate;
        public virtual BarSerie HistoricalData
        {
            get
            {
                lock (TheoreticalData.Payload)
                {
                    return barSerie;
                }
            }
        }
        public virtual OptionChain OptionsChain
        {
            get
            {
                // With inverted prices, no chain is exposed. This check runs before the lock is
                // taken.
                if (m_invertedPrices)
                    return null;
                lock (TheoreticalData.Payload)
                {
                    return TheoreticalData.Chain as OptionChain;
                }
            }
        }
        /// <summary>
        /// When there is no download context, both flags report false instead of dereferencing
        /// null.
        /// </summary>
        public virtual bool IsDownloadingData { get => TheoreticalData.Download == null ? false : this.TheoreticalData.Download.IsDownloading; }
        public virtual bool IsDownloadingChain { get => TheoreticalData.Download == null ? false : this.TheoreticalData.Download.IsChainDownloading; }
        /// <summary>
        /// Each symbol-derived text property returns String.Empty when no symbol is set.
        /// </summary>
        public virtual string Category { get => m_symbol == null ? String.Empty : this.m_symbol.Category; }
        public virtual string Sector { get => this.m_symbol == null ? String.Empty : this.m_symbol.Sector; }
        public virtual string MarketsNames { get => m_symbol == null ? String.Empty : this.m_symbol.MarketsNames; }
        public virtual Underlying UserDefinedMainUnderlying
        {
            get => PrimaryFuture;
            set
            {
                PrimaryFuture = value;
                // Keeps TheoreticalData.Id in step with the reference, because the Strategy setter
                // resolves PrimaryFuture from that ID. Clearing the reference writes Guid.Empty,
                // which turns that lookup off.
                if (value == null)
                    TheoreticalData.Id = Guid.Empty;
                else
                    TheoreticalData.Id = value.ID;
            }
        }
        /// <summary>
        /// These return 0 here. Because they are virtual, derived types may return other values.
        /// </summary>
        public virtual double DividendYield { get => 0; }
        public virtual double NextDividendAmount { get => 0 ; }

        public override bool InvertedPrices
        {
            get => m_invertedPrices;
            set
            {
                // Assigning the current value returns early, which avoids a surface refresh.
                if (value == m_invertedPrices)
                    return;

                m_invertedPrices = value;
                // During a data download, the new flag is stored but the surfaces are not
                // refreshed here.
                if (IsDownloadingData)
                    return;

                RefreshSurfaces(null, EventArgs.Empty);
            }
        }

        public double BondsDeltaRatioCalculated => LastCalculatedValue;
        public double VegaMultiplier { get => TheoreticalData.Strike; set => TheoreticalData.Strike = value; }
        public ChainDownloadStatus OptionsChainDownloadStatus { get => TheoreticalData.Status; }

        public override double DailyPriceChange => PriceDifference;
        public override double DailyPriceChangePercent => m_dailyPriceChangePercent;

        public virtual MultiTimeframeHistory<double> LastPriceHistory => TheoreticalData.History;
        public virtual Dictionary<string, List<DateTime>> SelectedPutCallParityTradingClassesExpiries => TheoreticalData.Parity?.SelectedExpiries;
        /// <summary>
        /// With no parity calculator, the getter returns a computed default rate and the setter
        /// does nothing.
        /// </summary>
        public virtual double PutCallParityRiskFreeRate { get => TheoreticalData.Parity == null ? PersistentTradeList.ComputeRate('ǡ', 457) : TheoreticalData.Parity.RiskFreeRate; set { if (TheoreticalData.Parity != null) { TheoreticalData.Parity.RiskFreeRate = value; } } }

        public virtual TheoreticalSurfacesCollection VolatilitySurfaces { get => TheoreticalData.Surfaces; }

        public PutCallParity PutCallParityCalculator { get => TheoreticalData.Parity; }
    }
}
