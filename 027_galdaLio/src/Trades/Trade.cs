using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeTheoreticals;
using DataFeed;
using Loader;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;
using calneVo;

namespace galdaLio.Trades
{
    /// <summary>
    /// Represents a filled trade object.
    /// </summary>
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// Marked NonSerialized so that subscribers are not written out with the trade. After
        /// deserialization, the handler starts out null.
        /// </summary>
        [NonSerialized]
        private EventHandler<EventArgs> changedHandler;

        internal double Quantity;
        internal double FilledPrice2;
        internal double? Commission2;
        internal TradeLimitPrice LimitPrice;
        internal double FilledPrice3;
        internal double Commission;
        internal string Comment;
        internal OrderStatus Status2;
        internal Security Instrument;
        internal Guid Id;
        internal DateTime CreatedAt;
        internal DateTime EndDate;
        internal int Direction;
        internal double Slippage;
        internal double AverageLoadPrice;
        internal double PortfolioQuantity;
        internal double Rho2;
        internal OrderSource Source;
        internal OrderCorrectionType CorrectionType2;
        internal OrderCompletionReason CompletionReason2;
        internal bool IsClosed;
        internal TheoreticalQuotation Quotation;
        internal Guid DataFeedOrderIDValue;

        /// <summary>
        /// OptionalField allows older serialized trades that lack this field to load. The field
        /// then takes its default value.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        internal OrderSmartMove SmartMove2;

        /// <summary>
        /// This field backs TradeGroupID. Trades serialized before it was added load with group 0.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        internal int Revision;

        /// <summary>
        /// This field backs FilledExchangeRate. Older data loads it as 0, so conversions that rely
        /// on it see a zero rate until it is set.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        internal double ExchangeRate;

        /// <summary>
        /// This field and the NonSerialized fields below are not persisted. Their values, including
        /// the pre-fill greeks and realized values, come back as 0, false or default after
        /// deserialization and must be refilled.
        /// </summary>
        [NonSerialized]
        internal object Tag2;

        /// <summary>
        /// Because this is not serialized, events come back disabled after deserialization.
        /// </summary>
        [NonSerialized]
        internal bool EventsEnabledValue;

        [NonSerialized]
        internal double Adjustment;

        [NonSerialized]
        internal double CacheSlotA;

        [NonSerialized]
        internal double CacheSlotB;

        [NonSerialized]
        internal double CacheSlotC;

        [NonSerialized]
        internal double CacheSlotD;

        [NonSerialized]
        internal double BondAccruedRateoSecurityValue;

        [NonSerialized]
        internal double CachedDelta;

        [NonSerialized]
        internal double PrevMeanDeltaValue;

        [NonSerialized]
        internal double CachedGamma2;

        [NonSerialized]
        internal double PrevMeanThetaValue;

        [NonSerialized]
        internal double PrevMeanVegaValue;

        [NonSerialized]
        internal double CachedGamma;

        [NonSerialized]
        internal double CachedRealizedVol;

        [NonSerialized]
        internal double PrevMeanRiskFreeRateValue;

        /// <summary>
        /// This field backs PrevMeanFilledDateTime and is not persisted, unlike FilledDateTime.
        /// </summary>
        [NonSerialized]
        internal DateTime LastTouched;

        /// <summary>
        /// This field backs PrevMeanExchangeRate. Its setter does not raise a change notification,
        /// unlike FilledExchangeRate.
        /// </summary>
        [NonSerialized]
        internal double Multiplier;

        [NonSerialized]
        internal bool ProfileIgnoresBrokerCosts;

        [NonSerialized]
        internal bool FlaggedForReview;

        [NonSerialized]
        internal double DeltaRealizedValue;

        [NonSerialized]
        internal double ThetaRealizedValue;

        [NonSerialized]
        internal double VegaRealizedValue;

        [NonSerialized]
        internal double RhoRealizedValue;

        [NonSerialized]
        internal double GammaRealizedValue;

        /// <summary>
        /// Static dictionary containing trades.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, Trade> TradesById;

        /// <summary>
        /// This field backs UnderlyingRawPrice. Setting it raises no change notification, unlike
        /// UnderlyingNetPrice.
        /// </summary>
        private double underlyingRawPriceValue;

        /// <summary>
        /// List containing the IDs of child trades.
        /// </summary>
        private readonly List<Guid> childTradeIds = new List<Guid>();

        /// <summary>
        /// Indicates trade properties.
        /// </summary>
        public static readonly PropertyCategory<Properties> Categories;

        /// <summary>
        /// Maps trade properties to routines which returns
        /// the actual value of the desired property.
        /// </summary>
        public readonly Dictionary<Properties, Func<object>> PropertiesMap = new Dictionary<Properties, Func<object>>();

        /// <summary>
        /// Maps trade properties to routines which returns the
        /// actual value of the desired property in a formatted string.
        /// </summary>
        public readonly Dictionary<Properties, Func<string>> FormattedPropertiesMap = new Dictionary<Properties, Func<string>>();

        /// <summary>
        /// Maps trade properties to routines which returns the
        /// actual value of the desired property in a CSV string.
        /// </summary>
        public readonly Dictionary<Properties, Func<string>> CSVPropertiesMap = new Dictionary<Properties, Func<string>>();

        /// <summary>
        /// Column headers of trade properties.
        /// </summary>
        public static readonly Dictionary<Properties, string> PropertiesHeaders;

        /// <summary>
        /// Tooltips of trade properties.
        /// </summary>
        public static readonly Dictionary<Properties, string> PropertiesTooltips;

        private bool disposed;

        private TradePosition.HedgeSettingsBlock filledPrices = new TradePosition.HedgeSettingsBlock();

        /// <summary>
        /// Gets/sets SmartMove based order type.
        /// </summary>
        public virtual OrderSmartMove SmartMove
        {
            get
            {
                return SmartMove2;
            }
            set
            {
                SmartMove2 = value;
            }
        }

        /// <summary>
        /// Gets/sets the underlying <see cref="Security"/> object.
        /// </summary>
        public virtual Security Security
        {
            get
            {
                return Instrument;
            }
            set
            {
                Instrument = value;
                // Replacing the security changes the derived Strategy, Portfolio and currency, so
                // listeners are told.
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets the <see cref="StrategyContext"/> name.
        /// </summary>
        public virtual string StrategyName
        {
            get
            {
                if (Strategy == null)
                    return string.Empty;

                // The name falls back from the display name to the file name, then to a suggested
                // name. If all are blank, an empty string is returned, so callers never receive
                // null or whitespace.
                var name = Strategy.Name;
                if (string.IsNullOrWhiteSpace(name))
                    name = Strategy.FileName;
                if (string.IsNullOrWhiteSpace(name))
                    name = Strategy.GetSuggestedName();
                if (string.IsNullOrWhiteSpace(name))
                    name = string.Empty;

                return name;
            }
        }

        /// <summary>
        /// Gets the <see cref="PortfolioData"/> object.
        /// </summary>
        public virtual PortfolioData Portfolio
        {
            get
            {
                if (Strategy == null)
                    return null;

                // Portfolios refer to strategies by file name, so a strategy that has no file name
                // cannot belong to any portfolio.
                var fileName = Strategy.FileName;
                if (string.IsNullOrWhiteSpace(fileName))
                    return null;

                // The first portfolio that lists the strategy's file name wins. If several list
                // it, the order of PortfolioData.instances decides which one is returned.
                foreach (var item in PortfolioData.instances)
                {
                    // Entries that are not PortfolioData are skipped rather than causing a
                    // failure.
                    var data = item;
                    if (data == null || !data.StrategyNames.Contains(fileName))
                        continue;

                    return item;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets trade portfolio name.
        /// </summary>
        public virtual string PortfolioName
        {
            get
            {
                var portfolio = Portfolio;
                if (portfolio == null)
                    return string.Empty;

                // The name falls back to the portfolio file name, and then to an empty string, so
                // callers never receive null.
                var name = portfolio.Name;
                if (string.IsNullOrWhiteSpace(name))
                    name = portfolio.PortfolioFileName;
                if (string.IsNullOrWhiteSpace(name))
                    name = string.Empty;

                return name;
            }
        }

        /// <summary>
        /// Gets currency symbol.
        /// </summary>
        public virtual string CurrencySymbol
        {
            get
            {
                // Without an instrument, the symbol is an empty string rather than null.
                if (Instrument == null)
                    return string.Empty;
                return Instrument.CurrencySymbol;
            }
        }

        /// <summary>
        /// Gets/sets trade ID.
        /// </summary>
        public virtual Guid ObjectID
        {
            get
            {
                return Id;
            }
            set
            {
                Id = value;
            }
        }

        /// <summary>
        /// Gets/sets trade request date/time.
        /// </summary>
        public virtual DateTime RequestDateTime
        {
            get
            {
                return CreatedAt;
            }
            set
            {
                CreatedAt = value;
            }
        }

        /// <summary>
        /// Gets/sets trade filled date/time.
        /// </summary>
        public virtual DateTime FilledDateTime
        {
            get
            {
                return EndDate;
            }
            set
            {
                EndDate = value;
            }
        }

        /// <summary>
        /// Gets/sets brokerage costs associated with this trade.
        /// </summary>
        public virtual double BrokerCosts
        {
            get
            {
                return Slippage;
            }
            set
            {
                Slippage = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets previous position average price before this trade was filled in.
        /// </summary>
        public virtual double PrevAveragePrice
        {
            get
            {
                return AverageLoadPrice;
            }
            set
            {
                AverageLoadPrice = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets previous position quantity before this trade was filled in.
        /// </summary>
        public virtual double PrevQuantity
        {
            get
            {
                return PortfolioQuantity;
            }
            set
            {
                PortfolioQuantity = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets underlying net price.
        /// </summary>
        public virtual double UnderlyingNetPrice
        {
            get
            {
                return Rho2;
            }
            set
            {
                Rho2 = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets underlying raw price.
        /// </summary>
        public virtual double UnderlyingRawPrice
        {
            get
            {
                return underlyingRawPriceValue;
            }
            set
            {
                underlyingRawPriceValue = value;
            }
        }

        /// <summary>
        /// Gets/sets the source which triggered trade.
        /// </summary>
        public virtual OrderSource OrderSource
        {
            get
            {
                return Source;
            }
            set
            {
                Source = value;
            }
        }

        /// <summary>
        /// Gets/sets the trade correction type.
        /// </summary>
        public virtual OrderCorrectionType CorrectionType
        {
            get
            {
                return CorrectionType2;
            }
            set
            {
                CorrectionType2 = value;
            }
        }

        /// <summary>
        /// Gets/sets the completion reason (e.g. cancel reason).
        /// </summary>
        public virtual OrderCompletionReason CompletionReason
        {
            get
            {
                return CompletionReason2;
            }
            set
            {
                CompletionReason2 = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets whether trade is a what-if trade.
        /// </summary>
        public virtual bool WhatIf
        {
            get
            {
                return IsClosed;
            }
            set
            {
                IsClosed = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets originating trade quotation.
        /// </summary>
        public virtual TheoreticalQuotation OptionGreeks
        {
            get
            {
                return Quotation;
            }
            set
            {
                Quotation = value;
            }
        }

        /// <summary>
        /// Gets/sets originating trade quotation's bid price.
        /// </summary>
        public virtual double FilledBid
        {
            get
            {
                return filledPrices.LowerBound;
            }
            set
            {
                filledPrices.LowerBound = value;
            }
        }

        /// <summary>
        /// Gets/sets originating trade quotation's ask price.
        /// </summary>
        public virtual double FilledAsk
        {
            get
            {
                return filledPrices.UpperBound;
            }
            set
            {
                filledPrices.UpperBound = value;
            }
        }

        /// <summary>
        /// Gets the originating trade quotation's spread.
        /// </summary>
        public virtual double FilledSpread
        {
            get
            {
                // When both bid and ask are effectively zero (no quote captured), the spread is
                // reported as zero.
                if (FilledAsk < double.Epsilon && FilledBid < double.Epsilon)
                    return 0;

                // If only one side is zero, the raw difference is returned and may be negative.
                // Example: ask 0 and bid 1.2 give -1.2.
                return FilledAsk - FilledBid;
            }
        }

        /// <summary>
        /// Gets the originating trade quotation's spread in percent of the ask price.
        /// </summary>
        public virtual double FilledSpreadPercent
        {
            get
            {
                // Guards the division below. A missing or zero ask reports 0% instead of dividing
                // by zero.
                if (FilledAsk < double.Epsilon)
                    return 0;

                // The spread is taken as a percentage of the ask. Example: bid 9.8 and ask 10 give
                // 0.2 * 100 / 10 = 2%.
                return FilledSpread * 100 / FilledAsk;
            }
        }

        /// <summary>
        /// Gets the trade status.
        /// </summary>
        public virtual OrderStatus OrderStatus
        {
            get
            {
                return Status2;
            }
        }

        /// <summary>
        /// Gets/sets trade notes.
        /// </summary>
        public virtual string Notes
        {
            get
            {
                return Comment;
            }
            set
            {
                Comment = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="StrategyContext"/> object in which the trade occurred.
        /// </summary>
        public virtual StrategyContext Strategy
        {
            get
            {
                // The strategy is reached only through the instrument. A trade with no Security
                // therefore has no strategy, portfolio or strategy name.
                if (Instrument == null)
                    return null;

                return Instrument.Strategy;
            }
        }

        /// <summary>
        /// Gets/sets the DataFeed's order ID.
        /// </summary>
        public virtual Guid DataFeedOrderID
        {
            get
            {
                return DataFeedOrderIDValue;
            }
            set
            {
                DataFeedOrderIDValue = value;
            }
        }

        /// <summary>
        /// Gets/sets the trade request quantity.
        /// </summary>
        public virtual double RequestQuantity
        {
            get
            {
                return Quantity;
            }
            set
            {
                Quantity = value;
            }
        }

        /// <summary>
        /// Gets the request price type.
        /// </summary>
        public virtual TradeLimitPrice RequestPriceType
        {
            get
            {
                return LimitPrice;
            }
        }

        /// <summary>
        /// Gets the request user price.
        /// </summary>
        public virtual double RequestUserPrice
        {
            get
            {
                return Commission;
            }
        }

        /// <summary>
        /// Gets the trade filled quantity.
        /// </summary>
        public virtual double FilledQuantity
        {
            // This is a read-only view. Filled quantity is set only inside the class.
            get { return FilledPrice2; }
        }

        /// <summary>
        /// Gets the trade filled quantity added to underlying inventory.
        /// </summary>
        public virtual double FilledQuantityPosition
        {
            get
            {
                // This currently equals FilledQuantity. It is virtual so that a subclass can
                // report a different inventory effect.
                return FilledQuantity;
            }
        }

        /// <summary>
        /// Gets the amount in portfolio currency.
        /// </summary>
        public virtual double Amount
        {
            get
            {
                // This converts the signed security-currency amount, so the sign convention of
                // Amount_SecurityCurrency carries over to the portfolio currency.
                return ConvertToBase(Amount_SecurityCurrency);
            }
        }

        /// <summary>
        /// Gets/sets any object attribute channel.
        /// </summary>
        public virtual object Tag
        {
            get
            {
                return Tag2;
            }
            set
            {
                Tag2 = value;
            }
        }

        /// <summary>
        /// Enables or disables object events.
        /// </summary>
        public virtual bool EventsEnabled
        {
            get
            {
                return EventsEnabledValue;
            }
            set
            {
                EventsEnabledValue = value;
            }
        }

        /// <summary>
        /// Gets/sets mean underlying price before this trade was filled in.
        /// </summary>
        public virtual double PrevMeanUnderlying
        {
            get
            {
                return CachedDelta;
            }
            set
            {
                CachedDelta = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets mean delta before this trade was filled in.
        /// </summary>
        public virtual double PrevMeanDelta
        {
            get
            {
                return PrevMeanDeltaValue;
            }
            set
            {
                PrevMeanDeltaValue = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets mean gamma before this trade was filled in.
        /// </summary>
        public virtual double PrevMeanGamma
        {
            get
            {
                return CachedGamma2;
            }
            set
            {
                CachedGamma2 = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets mean theta before this trade was filled in.
        /// </summary>
        public virtual double PrevMeanTheta
        {
            get
            {
                return PrevMeanThetaValue;
            }
            set
            {
                PrevMeanThetaValue = value;
                NotifyChanged();
            }
        }
        /// <summary>
        /// Gets/sets mean vega before this trade was filled in.
        /// </summary>
        public virtual double PrevMeanVega
        {
            get
            {
                return PrevMeanVegaValue;
            }
            set
            {
                PrevMeanVegaValue = value;
                NotifyChanged();
            }
        }
        /// <summary>
        /// Gets/sets mean rho before this trade was filled in.
        /// </summary>
        public virtual double PrevMeanRho
        {
            get
            {
                return CachedGamma;
            }
            set
            {
                CachedGamma = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets mean implied volatility before this trade was filled in.
        /// </summary>
        public virtual double PrevMeanImpliedVolatility
        {
            get
            {
                return CachedRealizedVol;
            }
            set
            {
                CachedRealizedVol = value;
                NotifyChanged();
            }
        }

        /// <summary>
        /// Gets/sets yield rate before this trade was filled in.
        /// </summary>
        public virtual double PrevMeanRiskFreeRate
        {
            get
            {
                return PrevMeanRiskFreeRateValue;
            }
            set
            {
                PrevMeanRiskFreeRateValue = value;
                NotifyChanged();
            }
        }

        public virtual DateTime PrevMeanFilledDateTime
        {
            get
            {
                return LastTouched;
            }
            set
            {
                LastTouched = value;
            }
        }

        /// <summary>
        /// Gets/sets exchange rate before this trade was filled in.
        /// </summary>
        public virtual double PrevMeanExchangeRate
        {
            get
            {
                return Multiplier;
            }
            set
            {
                Multiplier = value;
            }
        }

        /// <summary>
        /// Gets realized delta excluding transaction costs.
        /// </summary>
        public virtual double DeltaRealized
        {
            // The realized values are read-only here and not persisted. They are zero until the
            // class computes them.
            get { return DeltaRealizedValue; }
        }

        /// <summary>
        /// Gets realized theta excluding transaction costs.
        /// </summary>
        public virtual double ThetaRealized
        {
            get { return ThetaRealizedValue; }
        }

        /// <summary>
        /// Gets realized vega excluding transaction costs.
        /// </summary>
        public virtual double VegaRealized
        {
            get { return VegaRealizedValue; }
        }

        /// <summary>
        /// Gets realized rho excluding transaction costs.
        /// </summary>
        public virtual double RhoRealized
        {
            get { return RhoRealizedValue; }
        }

        /// <summary>
        /// Gets realized gamma excluding transaction costs.
        /// </summary>
        public virtual double GammaRealized
        {
            get { return GammaRealizedValue; }
        }

        /// <summary>
        /// Gets/sets the trade group ID (i.e., an ID represting a trade
        /// being filled at the same time as another one or more trades).
        /// </summary>
        public virtual int TradeGroupID
        {
            get
            {
                return Revision;
            }
            set
            {
                Revision = value;
            }
        }

        /// <summary>
        /// Gets the notional exposure in portfolio currency.
        /// </summary>
        public virtual double NotionalExposure
        {
            get
            {
                // This is the security-currency exposure passed through ConvertToBase, so it is
                // zero whenever that value is zero.
                return ConvertToBase(NotionalExposure_SecurityCurrency);
            }
        }

        public bool IgnoreBrokerCostsProfile
        {
            get
            {
                return ProfileIgnoresBrokerCosts;
            }
            set
            {
                ProfileIgnoresBrokerCosts = value;
            }
        }

        /// <summary>
        /// Gets/sets the SecurityCurrency / PortfolioCurrency exchange
        /// rate at the time of trade.
        /// </summary>
        public virtual double FilledExchangeRate
        {
            get
            {
                return ExchangeRate;
            }
            set
            {
                ExchangeRate = value;
                // Listeners are notified first. After that, the owning strategy is flagged so its
                // calculations are redone with the new rate.
                NotifyChanged();

                //.FilledExchangeRate is loaded from database which is after
                //strategy was initialized, i.e., the strategy did not take this
                //value into account, we need to force a redo of calculations
                //taking into account the changed value
                if (Strategy is StrategyContext)
                {
                    Strategy.Changed = true;
                }
            }
        }


        /// <summary>
        /// Gets realized composition in <see cref="PortfolioCurrency"/> observable from transaction order
        /// and filled prices.
        /// </summary>
        public double Realized
        {
            get
            {
                return GetRealized();
            }
        }

        /// <summary>
        /// Gets amount in <see cref="SecurityCurrency"/>
        /// </summary>
        public virtual double Amount_SecurityCurrency
        {
            get
            {
                // With no instrument, there is no point value or lot size to scale by, so the
                // amount is zero rather than an exception.
                if (Instrument == null)
                    return 0;

                // Sign convention: a bought quantity gives a negative amount (cash paid out) and a
                // sold quantity a positive one. Example: buying 2 at 1.5 with point value 100 and
                // lot size 1 gives -2 * 1.5 * 100 * 1 = -300 in security currency.
                return -1 * GetFilledQuantity() * GetFilledPrice() * Instrument.PointValue * Instrument.LotSize;
            }
        }

        /// <summary>
        /// Gets realized composition in <see cref="SecurityCurrency"/> observable from transaction order
        /// and filled prices.
        /// </summary>
        public double Realized_SecurityCurrency
        {
            get
            {
                return GetRealized_AssetCurrency();
            }
        }

        /// <summary>
        /// Gets realized delta excluding transaction costs.
        /// </summary>
        public virtual double DeltaRealized_SecurityCurrency
        {
            get
            {
                // This field backs DeltaRealized_SecurityCurrency. It is not serialized and reads
                // 0 until it is computed.
                return Adjustment;
            }
        }

        /// <summary>
        /// Gets realized theta excluding transaction costs.
        /// </summary>
        public virtual double ThetaRealized_SecurityCurrency
        {
            get
            {
                return CacheSlotA;
            }
        }

        /// <summary>
        /// Gets realized vega excluding transaction costs.
        /// </summary>
        public virtual double VegaRealized_SecurityCurrency
        {
            get
            {
                return CacheSlotB;
            }
        }

        /// <summary>
        /// Gets realized rho excluding transaction costs.
        /// </summary>
        public virtual double RhoRealized_SecurityCurrency
        {
            get
            {
                return CacheSlotC;
            }
        }

        /// <summary>
        /// Gets realized gamma excluding transaction costs.
        /// </summary>
        public virtual double GammaRealized_SecurityCurrency
        {
            get
            {
                return CacheSlotD;
            }
        }

        /// <summary>
        /// Gets the notional exposure in security currency.
        /// </summary>
        public virtual double NotionalExposure_SecurityCurrency
        {
            get
            {
                // A trade with no instrument reports zero exposure, and so does the
                // portfolio-currency NotionalExposure derived from it.
                if (Instrument == null)
                    return 0;

                // Only options have a strike, so only they report a notional exposure. Every other
                // security type falls through to zero. Example: strike 50, filled quantity 3,
                // point value 100 and lot size 1 give 50 * 3 * 100 * 1 = 15000.
                if (Instrument is Option option)
                    return option.Strike * GetFilledQuantity() * Instrument.PointValue * Instrument.LotSize;

                return 0;
            }
        }

        /// <summary>
        /// gets bond yield accrued rateo (on transacted quantity) in <see cref="SecurityCurrency"/>.
        /// </summary>
        public virtual double BondAccruedRateo_SecurityCurrency
        {
            get
            {
                return BondAccruedRateoSecurityValue;
            }
        }

        /// <summary>
        /// gets bond yield accrued rateo (on transacted quantity) in <see cref="PortfolioCurrency"/>.
        /// </summary>
        public virtual double BondAccruedRateo
        {
            get
            {
                // The stored accrued value is in security currency and is converted on every read,
                // so no portfolio-currency copy has to be kept in sync.
                return ConvertToBase(BondAccruedRateoSecurityValue);
            }
        }


        /// <summary>
        /// Indicates child trades by ObjectID.
        /// </summary>
        public List<Guid> ChildTradesIDs
        {
            get
            {
                // Returns the live list rather than a copy. Changes made by callers alter this
                // trade's children directly.
                return childTradeIds;
            }
        }
    }
}
