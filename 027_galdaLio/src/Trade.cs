/*
 * Holds the state of one order and its fill for a security, and exposes it through virtual
 * properties over internal fields, many of them stored under field names that differ from the
 * property names. The lookup chain runs from the trade's Security to that security's Strategy, and
 * from the strategy's file name to the first registered PortfolioData listing it. Money values are
 * computed in the security's currency from filled price, quantity, PointValue and LotSize, then
 * passed through ConvertToBaseCurrency for the base-currency variants. Some setters call
 * RaiseChanged and others do not, and fields marked NonSerialized come back as defaults after
 * deserialization.
 */
using EasyScript;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using DataFeed;
using beeTheoreticals;
using System.Runtime.Serialization;

namespace galdaLio
{
    public partial class Trade : IDisposable
    {
        // ======================================================                     
        #region variables
        internal double
            ReferencePrice, ReferenceAmount;
        /// <summary>
        /// Nullable so that a price that has not been filled can be told apart from a fill at zero.
        /// </summary>
        internal double?
            FilledPrice;
        internal DataFeed.TradeLimitPrice LimitPrice;
        internal double
            LimitOffset,
            ExecutedPrice;
        internal string
            ExecutionVenue;
        internal DataFeed.OrderStatus
            StatusCode;
        internal Security
            SecurityRef;
        internal System.Guid InstrumentId;
        internal DateTime
            OpenedAt, ClosedAt;
        internal int
            Quantity;
        internal double
            Commission,
            prevAveragePrice,
            Notional,
            Margin;
        internal OrderSource SourceKind;
        internal OrderCorrectionType CorrectionKind;
        internal OrderCompletionReason CompletionReason2;
        internal bool IsSettled;
        internal TheoreticalQuotation Quotation;
        internal System.Guid CorrelationId;
        /// <summary>
        /// OptionalField lets serialized trades from before version 2 load; this field then keeps
        /// its default value.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        internal OrderSmartMove dataFeedSmartMove;
        /// <summary>
        /// Also read and written as TradeGroupID, so the group id is persisted from version 3
        /// onward.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        internal int SmartMoveLevel;
        /// <summary>
        /// Backing field for FilledExchangeRate; added in version 5, so older streams load with 0.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        internal double RawPrice;

        /// <summary>
        /// Everything marked NonSerialized from here on, including the PrevMean values and the
        /// realized greeks, is reset to its default when a trade is deserialized.
        /// </summary>
        [NonSerialized]
        internal object tag;
        /// <summary>
        /// Read and written as EventsEnabled.
        /// </summary>
        [NonSerialized]
        internal bool
            IsClosed;
        [NonSerialized]
        internal double
            DeltaRealizedTotal, ThetaRealizedSaved, VegaRealizedSaved,
            RhoRealizedSaved, GammaRealizedSaved, BondRateRealized,
            prevMeanUnderlying, prevMeanDelta,
            prevMeanGamma, prevMeanTheta, prevMeanVega,
            ReferencePrice2, prevMeanImpliedVolatility, PendingAmount;
        [NonSerialized]
        internal DateTime
            prevMeanFilledDateTime;
        [NonSerialized]
        internal double
            CachedDeltaRealized;
        [NonSerialized]
        internal bool
            IsAdjusted, DomClosed;
        [NonSerialized]
        internal double
            AssetRealized, VegaRealizedAmount, RhoRealizedAmount, LocalEstimate, LocalCache;
        /// <summary>
        /// A single dictionary shared by all Trade instances, keyed by Guid; the concurrent type
        /// allows access from several threads at once.
        /// </summary>
        private static readonly ConcurrentDictionary<System.Guid, Trade> tradesById = new ConcurrentDictionary<System.Guid, Trade>();
        /// <summary>
        /// EstimatedBid backs UnderlyingRawPrice and EstimatedAsk backs FilledBid.
        /// </summary>
        private double
            EstimatedBid,
            EstimatedAsk;

        public static readonly calneVo.PropertyCategory<Trade.Properties> Categories;
        /// <summary>
        /// Per-instance tables from each property key to a delegate that yields the raw value, a
        /// display string or a CSV string respectively.
        /// </summary>
        public readonly Dictionary<Trade.Properties, Func<object>> PropertiesMap;
        public readonly Dictionary<Trade.Properties, Func<string>> FormattedPropertiesMap;
        public readonly Dictionary<Trade.Properties, Func<string>> CSVPropertiesMap;
        /// <summary>
        /// Header text per property key; GetAvailableProperties sorts by these values.
        /// </summary>
        public static readonly Dictionary<Trade.Properties, string> PropertiesHeaders;
        public static readonly Dictionary<Trade.Properties, string> PropertiesTooltips;

        /// <summary>
        /// Delegate list reached through RaiseChanged; NonSerialized, so no subscriber survives
        /// serialization.
        /// </summary>
        [NonSerialized]
        private EventHandler<EventArgs> changeHandlers;
        /// <summary>
        /// Not marked NonSerialized, so its Weight, exposed as FilledAsk, is persisted with the
        /// trade.
        /// </summary>
        private PortfolioSimulationParameters.TrendState filledAskHolder;
        #endregion
        // ======================================================                     
        #region properties
        public virtual OrderSmartMove SmartMove
        {
            get
            {
                return this.dataFeedSmartMove;
            }
            set
            {
                this.dataFeedSmartMove = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual Security Security
        {
            get
            {
                return this.SecurityRef;
            }
            set
            {
                // Replacing the security also changes Strategy, Portfolio and CurrencySymbol,
                // which are all reached through it.
                this.SecurityRef = value;
                RaiseChanged();
            }
        }
        // ------------------------------------------------------                     
        public virtual string StrategyName
        {
            get
            {
                // With no strategy the name is empty rather than null, so callers can use it
                // without a null check.
                if (this.Strategy == null) return string.Empty;
                // Tries the strategy's Name, then its FileName, then a normalized suggested name,
                // and keeps the first one that is not null or empty.
                object report = this.Strategy.Name;
                if (string.IsNullOrEmpty(report as string))
                    report = this.Strategy.FileName;
                if (string.IsNullOrEmpty(report as string))
                    report = OptionPut.NormalizeName(this.Strategy.GetSuggestedName(), 'ʜ', 'ʫ');
                // Catches a null coming back from NormalizeName, so the result is never null.
                if (string.IsNullOrEmpty((string)report))
                    report = "";
                return (string)report;
            }
        }
        // ------------------------------------------------------                     
        public virtual PortfolioData Portfolio
        {
            get
            {
                // No strategy, or a strategy with no file name, means no portfolio.
                if (this.Strategy == null) return null;
                object fName = this.Strategy.FileName;
                if (string.IsNullOrEmpty(fName as string)) return null;
                IDisposable portfolio = null;
                // Matches on the strategy's file name, not its display name, and returns the first
                // non-null portfolio whose StrategyNames contains it; null entries are skipped.
                foreach (PortfolioData p in PortfolioData.instances)
                {
                    if (p != null)
                        if (p.StrategyNames.Contains((string)fName))
                        {
                            portfolio = p;
                            break;
                        }
                }
                if (portfolio == null) return null;
                return (PortfolioData)portfolio;
            }
        }
        // ------------------------------------------------------                     
        public virtual string PortfolioName
        {
            get
            {
                // Uses the portfolio's Name and falls back to PortfolioFileName, then to an empty
                // string; the fallback reads Portfolio again, which repeats the scan.
                object fName = this.Portfolio;
                if (!(fName is PortfolioData)) return string.Empty;
                fName = ((PortfolioData)fName).Name;
                if (string.IsNullOrEmpty(fName as string))
                    fName = ((PortfolioData)this.Portfolio).PortfolioFileName;
                if (string.IsNullOrEmpty(fName as string))
                    fName = "";
                return (string)fName;
            }
        }

        // ------------------------------------------------------                     
        public virtual string CurrencySymbol
        {
            get
            {
                // An empty symbol, not null, when no security is attached.
                if (this.SecurityRef == null) return string.Empty;
                return this.SecurityRef.CurrencySymbol;
            }
        }
        // ------------------------------------------------------                     
        public virtual Guid ObjectID
        {
            get
            {
                return this.InstrumentId;
            }
            set
            {
                this.InstrumentId = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual DateTime RequestDateTime
        {
            get
            {
                return this.OpenedAt;
            }
            set
            {
                this.OpenedAt = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual DateTime FilledDateTime
        {
            get
            {
                return this.ClosedAt;
            }
            set
            {
                this.ClosedAt = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual double BrokerCosts
        {
            get
            {
                return this.Commission;
            }
            set
            {
                // BrokerCosts is stored in Commission and raises Changed on every set, even when
                // the value is unchanged.
                this.Commission = value;
                RaiseChanged();
            }
        }
        // ------------------------------------------------------                     
        public virtual double PrevAveragePrice
        {
            get
            {
                return this.prevAveragePrice;
            }
            set
            {
                this.prevAveragePrice = value;
                RaiseChanged();
            }
        }
        // ------------------------------------------------------                     
        public virtual double PrevQuantity
        {
            get
            {
                // PrevQuantity is stored in the Notional field.
                return this.Notional;
            }
            set
            {
                this.Notional = value;
                RaiseChanged();
            }
        }
        // ------------------------------------------------------                     
        public virtual double UnderlyingNetPrice
        {
            get
            {
                // UnderlyingNetPrice is stored in the Margin field.
                return this.Margin;
            }
            set
            {
                this.Margin = value;
                RaiseChanged();
            }
        }
        // ------------------------------------------------------                     
        public virtual double UnderlyingRawPrice
        {
            get
            {
                // Unlike most numeric setters here, this one raises no change notification.
                return this.EstimatedBid;
            }
            set
            {
                this.EstimatedBid = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual OrderSource OrderSource
        {
            get
            {
                return this.SourceKind;
            }
            set
            {
                this.SourceKind = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual OrderCorrectionType CorrectionType
        {
            get
            {
                return this.CorrectionKind;
            }
            set
            {
                this.CorrectionKind = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual OrderCompletionReason CompletionReason
        {
            get
            {
                return this.CompletionReason2;
            }
            set
            {
                this.CompletionReason2 = value;
                RaiseChanged();
            }
        }
        // ------------------------------------------------------                     
        public virtual bool WhatIf
        {
            get
            {
                // WhatIf is stored in the IsSettled field and notifies listeners when set.
                return this.IsSettled;
            }
            set
            {
                this.IsSettled = value;
                RaiseChanged();
            }
        }
        // ------------------------------------------------------                     
        public virtual TheoreticalQuotation OptionGreeks
        {
            get
            {
                return this.Quotation;
            }
            set
            {
                this.Quotation = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual double FilledBid
        {
            get
            {
                // FilledBid is stored in the private EstimatedAsk field.
                return this.EstimatedAsk;
            }
            set
            {
                this.EstimatedAsk = value;
            }
        }
        // ------------------------------------------------------    
        public virtual double FilledAsk
        {
            get
            {
                // FilledAsk is the Weight of the persisted holder, not a field of its own.
                return this.filledAskHolder.Weight;
            }
            set
            {
                this.filledAskHolder.Weight = value;
            }
        }
        // ------------------------------------------------------    
        public virtual double FilledSpread
        {
            get
            {
                // Any side below Double.Epsilon, meaning zero or negative, counts as missing and
                // gives a spread of 0; for example, ask 10.5 and bid 10.0 give 0.5.
                if (this.FilledAsk < Double.Epsilon) return 0;
                if (this.FilledBid < Double.Epsilon) return 0;
                return this.FilledAsk - this.FilledBid;
            }
        }
        // ------------------------------------------------------    
        public virtual double FilledSpreadPercent
        {
            get
            {
                // Only the ask is checked because it is the divisor; a missing bid already makes
                // FilledSpread 0. With ask 10.5 and bid 10.0 the result is 0.5 * 100 / 10.5, about
                // 4.76.
                if (this.FilledAsk < Double.Epsilon) return 0;
                return FilledSpread * 100 / FilledAsk;
            }
        }
        // ------------------------------------------------------                     
        public virtual DataFeed.OrderStatus OrderStatus
        {
            get
            {
                // Read-only here; only code in this assembly can change StatusCode, which is
                // internal.
                return this.StatusCode;
            }
        }
        // ------------------------------------------------------                     
        public virtual string Notes
        {
            get
            {
                // Notes is stored in the ExecutionVenue field.
                return this.ExecutionVenue;
            }
            set
            {
                this.ExecutionVenue = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual StrategyContext Strategy
        {
            get
            {
                // The strategy belongs to the security, so a trade with no security has no
                // strategy.
                if (this.SecurityRef == null) return null;
                return this.SecurityRef.Strategy;
            }
        }
        // ------------------------------------------------------                     
        public virtual Guid DataFeedOrderID
        {
            get
            {
                return this.CorrelationId;
            }
            set
            {
                this.CorrelationId = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual double RequestQuantity
        {
            get
            {
                // RequestQuantity is stored in the ReferencePrice field.
                return this.ReferencePrice;
            }
            set
            {
                this.ReferencePrice = value;
            }
        }
        // ------------------------------------------------------                     
        public virtual DataFeed.TradeLimitPrice RequestPriceType
        {
            get
            {
                return this.LimitPrice;
            }
        }
        // ------------------------------------------------------                     
        public virtual double RequestUserPrice
        {
            get
            {
                // RequestUserPrice is read-only and returns ExecutedPrice, not LimitOffset.
                return this.ExecutedPrice;
            }
        }
        // ------------------------------------------------------                     
        public virtual double FilledQuantity
        {
            get
            {
                // FilledQuantity returns the ReferenceAmount field.
                return this.ReferenceAmount;
            }
        }
        /// <summary>
        /// Currently the same value as FilledQuantity.
        /// </summary>
        public virtual double FilledQuantityPosition
        {
            get { return FilledQuantity; }
        }
        /// <summary>
        /// Base-currency value of Amount_SecurityCurrency.
        /// </summary>
        public virtual double Amount
        {
            get { return ConvertToBaseCurrency(Amount_SecurityCurrency); }
        }
        public virtual object Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }
        /// <summary>
        /// EventsEnabled reads and writes IsClosed, which is NonSerialized, so it comes back false
        /// after deserialization.
        /// </summary>
        public virtual bool EventsEnabled
        {
            get { return this.IsClosed; }
            set { this.IsClosed = value; }
        }
        /// <summary>
        /// Each PrevMean setter from here through PrevMeanRiskFreeRate raises Changed; the backing
        /// fields are NonSerialized and are not persisted.
        /// </summary>
        public virtual double PrevMeanUnderlying
        {
            get
            {
                return this.prevMeanUnderlying;
            }
            set
            {
                this.prevMeanUnderlying = value;
                RaiseChanged();
            }
        }
        public virtual double PrevMeanDelta
        {
            get
            {
                return this.prevMeanDelta;
            }
            set
            {
                this.prevMeanDelta = value;
                RaiseChanged();
            }
        }
        public virtual double PrevMeanGamma
        {
            get
            {
                return this.prevMeanGamma;
            }
            set
            {
                this.prevMeanGamma = value;
                RaiseChanged();
            }
        }
        public virtual double PrevMeanTheta
        {
            get
            {
                return this.prevMeanTheta;
            }
            set
            {
                this.prevMeanTheta = value;
                RaiseChanged();
            }
        }
        public virtual double PrevMeanVega
        {
            get
            {
                return this.prevMeanVega;
            }
            set
            {
                this.prevMeanVega = value;
                RaiseChanged();
            }
        }
        public virtual double PrevMeanRho
        {
            get
            {
                // PrevMeanRho is stored in ReferencePrice2.
                return this.ReferencePrice2;
            }
            set
            {
                this.ReferencePrice2 = value;
                RaiseChanged();
            }
        }
        public virtual double PrevMeanImpliedVolatility
        {
            get
            {
                return this.prevMeanImpliedVolatility;
            }
            set
            {
                this.prevMeanImpliedVolatility = value;
                RaiseChanged();
            }
        }
        public virtual double PrevMeanRiskFreeRate
        {
            get
            {
                // PrevMeanRiskFreeRate is stored in PendingAmount.
                return this.PendingAmount;
            }
            set
            {
                this.PendingAmount = value;
                RaiseChanged();
            }
        }
        /// <summary>
        /// Unlike the PrevMean values above, this setter and the next raise no change notification.
        /// </summary>
        public virtual DateTime PrevMeanFilledDateTime
        {
            get { return this.prevMeanFilledDateTime; }
            set { this.prevMeanFilledDateTime = value; }
        }
        public virtual double PrevMeanExchangeRate
        {
            // PrevMeanExchangeRate is stored in CachedDeltaRealized.
            get { return this.CachedDeltaRealized; }
            set { this.CachedDeltaRealized = value; }
        }
        /// <summary>
        /// Base-currency realized greeks from here to GammaRealized are read-only; their internal
        /// NonSerialized fields can only be written by code in this assembly.
        /// </summary>
        public virtual double DeltaRealized
        {
            get
            {
                // DeltaRealized returns AssetRealized, ThetaRealized returns VegaRealizedAmount,
                // VegaRealized returns RhoRealizedAmount, RhoRealized returns LocalEstimate and
                // GammaRealized returns LocalCache.
                return this.AssetRealized;
            }
        }
        public virtual double ThetaRealized
        {
            get
            {
                return this.VegaRealizedAmount;
            }
        }
        public virtual double VegaRealized
        {
            get
            {
                return this.RhoRealizedAmount;
            }
        }
        public virtual double RhoRealized
        {
            get
            {
                return this.LocalEstimate;
            }
        }
        public virtual double GammaRealized
        {
            get
            {
                return this.LocalCache;
            }
        }
        public virtual int TradeGroupID
        {
            get { return this.SmartMoveLevel; }
            set { this.SmartMoveLevel = value; }
        }
        public virtual double NotionalExposure
        {
            // Base-currency value of NotionalExposure_SecurityCurrency, so it is nonzero only for
            // options.
            get { return ConvertToBaseCurrency(NotionalExposure_SecurityCurrency); }
        }
        public bool IgnoreBrokerCostsProfile
        {
            // Stored in IsAdjusted, which is NonSerialized, so it reverts to false after
            // deserialization.
            get { return this.IsAdjusted; }
            set { this.IsAdjusted = value; }
        }
        public virtual double FilledExchangeRate
        {
            get
            {
                return this.RawPrice;
            }
            set
            {
                // Persisted through RawPrice, which was added in version 5.
                this.RawPrice = value;
                RaiseChanged();
                // Also flags the owning strategy as changed, since the exchange rate feeds into
                // the base-currency amounts; this is skipped when the trade has no security or
                // strategy.
                StrategyContext strategy = this.Strategy;
                if (strategy != null)
                    strategy.Changed = true;
            }
        }
        public double Realized
        {
            get { return this.GetRealized(); }
        }

        public virtual double Amount_SecurityCurrency
        {
            get
            {
                // Without a security there is no PointValue or LotSize, so the amount is 0.
                if (this.SecurityRef == null) return 0;
                double amount = 0.0;
                double d = GetFilledPrice();
                // The sign is flipped, so a positive filled quantity gives a negative amount: 2
                // filled at 5.0 with PointValue 100 and LotSize 1 gives -1 * 2 * 5.0 * 100 * 1 =
                // -1000.
                amount = -1.0 * GetFilledQuantity() * d * this.SecurityRef.PointValue * this.SecurityRef.LotSize;
                return amount;
            }
        }
        public double Realized_SecurityCurrency
        {
            get { return GetRealized_AssetCurrency(); }
        }
        /// <summary>
        /// Security-currency realized greeks are read from their own NonSerialized fields
        /// (DeltaRealizedTotal and the *Saved fields), separate from the base-currency ones above.
        /// </summary>
        public virtual double DeltaRealized_SecurityCurrency
        {
            get
            {
                return this.DeltaRealizedTotal;
            }
        }
        public virtual double ThetaRealized_SecurityCurrency
        {
            get
            {
                return this.ThetaRealizedSaved;
            }
        }
        public virtual double VegaRealized_SecurityCurrency
        {
            get
            {
                return this.VegaRealizedSaved;
            }
        }
        public virtual double RhoRealized_SecurityCurrency
        {
            get
            {
                return this.RhoRealizedSaved;
            }
        }
        public virtual double GammaRealized_SecurityCurrency
        {
            get
            {
                return this.GammaRealizedSaved;
            }
        }
        public virtual double NotionalExposure_SecurityCurrency
        {
            get
            {
                // Only options have a notional exposure here: strike 100, filled quantity 3,
                // PointValue 100 and LotSize 1 give 100 * 3 * 100 * 1 = 30000; any other security
                // type, or no security, gives 0.
                Security op = this.SecurityRef as Option;
                if (op is Option)
                    return (op as Option).Strike * GetFilledQuantity() * this.SecurityRef.PointValue * this.SecurityRef.LotSize;
                return 0;
            }
        }
        public virtual double BondAccruedRateo_SecurityCurrency
        {
            get
            {
                return this.BondRateRealized;
            }
        }
        public virtual double BondAccruedRateo
        {
            get
            {
                // The same BondRateRealized value passed through ConvertToBaseCurrency.
                return ConvertToBaseCurrency(this.BondRateRealized);
            }
        }

        /// <summary>
        /// Builds the list of selectable properties as pairs of the property key, boxed as object,
        /// and its header text, sorted alphabetically by header; with no headers the list is empty.
        /// </summary>
        public static List<Tuple<object, string>> GetAvailableProperties()
        {
            Tuple<object, string> item;
            List<Tuple<object, string>> returnValue = new List<Tuple<object, string>>();
            // OrderBy sorts on the header text, not the enum value, so the order follows the
            // display strings and changes if a header is renamed.
            foreach (KeyValuePair<Trade.Properties, string> propertyWithHandle in PropertiesHeaders.OrderBy(s => s.Value))
            {
                item = new Tuple<object, string>(propertyWithHandle.Key, propertyWithHandle.Value);
                returnValue.Add(item);
            }
            return returnValue;
        }
        #endregion
        // ======================================================                     
    }
}
