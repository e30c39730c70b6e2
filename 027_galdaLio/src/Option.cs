/*
 * Defines the serializable state and most of the properties of an option security, including
 * contract terms, pricing inputs and Greeks. Nearly every contract, pricing and Greek property
 * reads or writes through the `Calculator` object using static helpers. When `Calculator` is null,
 * getters return fixed defaults and most setters do nothing. Persisted fields carry
 * `OptionalField` version markers so that older serialized data still loads. `NonSerialized`
 * caches and delegates start at their defaults after deserialization. Two setters reach outside
 * the object: assigning `Underlying` refreshes cached open interest, and changing `Hidden`
 * notifies the underlying.
 */
using System;
using System.Runtime.Serialization;

using App.Trading;
using elbeRen;
using beeTheoreticals;
using DataFeed;

namespace galdaLio
{
    // An option is a contract that gives the buyer the right, but not the obligation to buy (in the case of a call option) or sell (in the case of a put option) 
    // an underlying asset or instrument at a specified strike price prior to or on a specified date, depending on the form of the option. 
    // The strike price may be set by reference to the spot market price of the underlying security or other financial asset on the day of purchase, 
    // or it may be fixed in advance.

    public partial class Option : Security
    {
        #region 'PROTECTED MEMBERS

        /// <summary>
        /// OptionalField lets data written before version 2 deserialize without these counters,
        /// leaving them at 0 instead of failing.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        protected int m_numTimesThresholdOn;

        [OptionalField(VersionAdded = 2)]
        protected int m_numTimesThresholdOff;

        // EXOTIC PAYOUT
        [OptionalField(VersionAdded = 4)]
        protected double m_exoticPayout;

        /// <summary>
        /// Knock-in/knock-out state and both barrier types arrived together in version 5, so older
        /// data loads with all three at their enum defaults.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        protected KIKOStatus m_kikoStatus;

        [OptionalField(VersionAdded = 5)]
        protected BarrierKnockInOutEnum m_lowerBarrierType;

        [OptionalField(VersionAdded = 5)]
        protected BarrierKnockInOutEnum m_upperBarrierType;

        /// <summary>
        /// Data written before version 7 deserializes with a fixed volatility of 0.0.
        /// </summary>
        [OptionalField(VersionAdded = 7)]
        protected double m_fixedVolatility;

        /// <summary>
        /// Not persisted, so every deserialized option starts with this flag false.
        /// </summary>
        [NonSerialized]
        protected bool m_zeroed;

        #endregion

        #region 'EVENTS 

        /// <summary>
        /// These callbacks are never serialized, so after deserialization they are null until
        /// something assigns them again.
        /// </summary>
        [NonSerialized]
        protected Action<Double> OnSettingTheoreticalBidPrice;

        [NonSerialized]
        protected Action<Double> OnSettingTheoreticalAskPrice;

        [NonSerialized]
        protected Action<Double> OnSettingTheoreticalLastPrice;

        #endregion

        #region 'CONSTANTS

        protected const double VOLATILITY_PRICE_EPSILON = 1e-9;

        #endregion

        #region 'MEMBERS

        [NonSerialized]
        private DateTime cachedExpiry;

        [NonSerialized]
        private bool isActive;

        [NonSerialized]
        private bool BidStale;

        [NonSerialized]
        private bool isCacheValid;

        /// <summary>
        /// Serialized with the option, and nearly every property below null-checks it before use,
        /// falling back to a default value or ignoring the assignment.
        /// </summary>
        protected OptionCalc Calculator;

        protected Underlying m_underlying;

        protected double settlement;

        protected double thresholdON;

        protected double thresholdOFF;

        protected bool lastThresholdValue;

        // HISTORY
        [OptionalField(VersionAdded = 3)]
        protected MultiTimeframeHistory<Double> m_impliedVolatilityHistory;

        [NonSerialized]
        private double lastSettledValue;

        [NonSerialized]
        private double pendingSettlement;

        [NonSerialized]
        private double cachedValue;

        [NonSerialized]
        private double CachedBasis;

        protected TheoreticalQuotation theoreticalQuote;

        [NonSerialized]
        private OptionMoneyness Moneyness2;
        /// <summary>
        /// NonSerialized applies only to the single field it marks, so this flag is persisted,
        /// unlike Moneyness2 above it.
        /// </summary>
        private bool isEnabled;

        #endregion

        /// <summary>
        /// Serialized state that backs two unrelated properties: Hidden reads and writes IsPending,
        /// and FixedWhatIfVolatility reads and writes PriceBuffer.
        /// </summary>
        private AutoHedgeBase.ExecutionState hedgeState;

        /// <summary>
        /// Backs TheoreticalVolatilityAdjustment, and because it is not serialized that adjustment
        /// resets to 0.0 after deserialization.
        /// </summary>
        [NonSerialized]
        private double accumulatedTimeValue;

        #region 'PUBLIC PROPERTIES

        /// <summary>
        /// Reads and writes the expiry held by the calculator, so without one the getter yields
        /// DateTime.MinValue and assignments are silently dropped.
        /// </summary>
        protected override DateTime m_expiryDate
        {
            get
            {
                if (Calculator != null)
                    return OptionBinomialAmericanCall.GetExpiryDate(Calculator, 'ņ', 338);

                return DateTime.MinValue;
            }
            set
            {
                if (Calculator != null)
                    MarketState.SetExpiryDate(Calculator, value, 758, 'ʼ');
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when there is no symbol.
        /// </summary>
        public virtual string TradingClass
        {
            get
            {
                if (m_symbol == null)
                    return string.Empty;

                return m_symbol.TradingClass;
            }
        }

        /// <summary>
        /// The open-interest cache is refreshed after the field is stored, so it reflects the new
        /// underlying, including when null is assigned.
        /// </summary>
        public virtual Underlying Underlying
        { 
            get => m_underlying; 
            set 
            { 
                m_underlying = value;
                CacheOpenInterest();
            } 
        }

        /// <summary>
        /// Three-step fallback: the calculator value first, then the underlying's last profit/loss
        /// price, then 0.0. The setter only reaches the calculator, so without one an assigned
        /// price is lost and the getter keeps reporting the underlying's last price.
        /// </summary>
        public virtual Double UnderlyingPrice
        {
            get
            {
                if (Calculator != null)
                    return SecurityTypeProperties.ReadOptionRisk(Calculator, 284, 'ŕ');

                if (m_underlying != null)
                    return m_underlying.GetProfitLossPrice(ProfitLossPrice.Last);

                return 0.0;
            }
            set
            {
                if (Calculator != null)
                    OptionFutureBinomialCall.SetUnderlyingPrice(Calculator, value, '̯', 798);
            }
        }
        public virtual Double UnderlyingNetPrice => ComputeNetPrice();
        public virtual Double UnderlyingRawPrice => GetReferencePrice();
        /// <summary>
        /// The getter reads the settlement field directly, while the setter goes through
        /// SetUnderlyingSettlementPrice, so what is read back depends on what that method stores.
        /// </summary>
        public virtual Double UnderlyingSettlementPrice
        {
            get => settlement;
            set => SetUnderlyingSettlementPrice(value);
        }

        public virtual TheoreticalQuotation TheoreticalQuote => theoreticalQuote;

        public virtual Boolean HedgingEnabled
        {
            get => m_hedgingEnabled;
            set => m_hedgingEnabled = value;
        }

        /// <summary>
        /// The backing field was added in version 3, so for older data the formatter leaves it
        /// null.
        /// </summary>
        public virtual MultiTimeframeHistory<Double> ImpliedVolatilityHistory => m_impliedVolatilityHistory;
        public virtual Int32 NumTimesThresholdON => m_numTimesThresholdOn;
        public virtual Int32 NumTimesThresholdOFF => m_numTimesThresholdOff;

        public virtual Double TheoreticalVolatilityAdjustment
        {
            get => accumulatedTimeValue;
            set => accumulatedTimeValue = value;
        }

        public virtual String JoinedSymbolIdentifier => BuildDescription();

        public virtual String ShortName => FormatOptionCode();

        /// <summary>
        /// The setter returns early when the value is unchanged, so the underlying is notified only
        /// on a real change and never when there is no underlying.
        /// </summary>
        public virtual bool Hidden
        {
            get
            {
                return hedgeState.IsPending;
            }
            set
            {
                if (hedgeState.IsPending == value)
                    return;

                hedgeState.IsPending = value;

                if (m_underlying != null)
                    m_underlying.ChangeOptionHiddenFlag(this);
            }
        }

        #endregion

        #region 'OPTION CONTRACT PROPERTIES

        /// <summary>
        /// Public counterpart of m_expiryDate with the same behaviour: DateTime.MinValue without a
        /// calculator, and ignored assignments.
        /// </summary>
        public override DateTime ExpiryDate
        {
            get
            {
                if (Calculator != null)
                    return OptionBinomialAmericanCall.GetExpiryDate(Calculator, '\u0098', 140);
                else
                    return DateTime.MinValue;
            }
            set
            {
                if (Calculator != null)
                    MarketState.SetExpiryDate(Calculator, value, 828, 'Ͷ');
            }
        }

        /// <summary>
        /// Without a calculator the contract terms fall back to a call series, European class,
        /// finite-difference method and a non-future option, which may not match the real contract.
        /// </summary>
        public virtual DataFeed.OptionSeries Series
        {
            get
            {
                if (Calculator != null)
                    return PositionTradeList.GetOptionSeries(Calculator, 613, 521);

                return OptionSeries.Call;
            }
        }

        public virtual DataFeed.OptionClass Class
        {
            get
            {
                if (Calculator != null)
                    return FXOptionEuropeanVanillaPut.GetOptionClass(Calculator, 717, 648);

                return OptionClass.European;
            }
        }


        public virtual DataFeed.OptionCalcMethod Method
        {
            get
            {
                if (Calculator != null)
                    return UnderlyingForward.GetCalcMethod(Calculator, 390, 429);

                return OptionCalcMethod.FiniteDifference;
            }
        }

        public virtual Boolean FutureOption
        {
            get
            {
                if (Calculator != null)
                    return OptionGreeks.IsFutureOption(Calculator, 'ƺ', 489);

                return false;
            }
        }

        /// <summary>
        /// Unlike the other setters here, this one is not guarded by a calculator check; it always
        /// delegates to SetStrike.
        /// </summary>
        public virtual Double Strike
        {
            get
            {
                if (Calculator != null)
                    return UnderlyingFuture.CalculateOptionSensitivity(Calculator, 'ë', 216);

                return 0.0;
            }
            set
            {
                SetStrike(value);
            }
        }

        /// <summary>
        /// The getter falls back to GetVolatility when no calculator exists. The setter calls
        /// UpdateTheoreticalPrices with the new value even when there is no calculator to store it
        /// in.
        /// </summary>
        public virtual Double Volatility
        {
            get
            {
                if (Calculator != null)
                    return Calculator.Volatility;

                return GetVolatility();
            }
            set
            {
                if (Calculator != null)
                    FXOptionTouchPut.SetVolatility(Calculator, value, 537, 517);

                UpdateTheoreticalPrices(value);
            }
        }

        public virtual Double RiskFreeRate
        {
            get
            {
                if (Calculator != null)
                    return PaperTrade2.ComputeRiskAdjustedValue(Calculator, 46, 67);

                return 0.0;
            }
            set
            {
                if (Calculator != null)
                    GammaScalping.SetStrikeAndRate(Calculator, value, 26, 57);
            }
        }

        /// <summary>
        /// Stored inside hedgeState and persisted with it, separately from FixedVolatility, which
        /// has its own versioned field.
        /// </summary>
        public virtual Double FixedWhatIfVolatility
        {
            get
            {
                return hedgeState.PriceBuffer;
            }
            set
            {
                hedgeState.PriceBuffer = value;
            }
        }

        public virtual Double FixedVolatility
        { 
            get => m_fixedVolatility;
            set => m_fixedVolatility = value;
        }

        public virtual Double StrikeUnderlying
        {
            get
            {
                if (Calculator != null)
                    return OptionGreeks.GetStrikeUnderlying(Calculator, 910, 1015);

                return 0.0;
            }
        }

        public virtual Double YearlyPrice
        {
            get
            {
                if (Calculator != null)
                    return ItemSnapshot.GetYearlyPrice(Calculator, 'ɉ', 'ȏ');

                return 0.0;
            }
        }

        #endregion

        #region 'GREEKS

        /// <summary>
        /// Returns the delta field directly rather than querying the calculator, unlike every other
        /// Greek in this region.
        /// </summary>
        public override Double Delta => delta;

        /// <summary>
        /// Each Greek below returns 0.0 when no calculator is attached, so a missing calculator
        /// cannot be told apart from a genuine zero sensitivity.
        /// </summary>
        public override Double Gamma
        {
            get
            {
                if (Calculator != null)
                    return UnderlyingFuture.CalculateOptionSensitivity(Calculator, 'ɨ', 604);

                return 0.0;
            }
        }

        public override Double Theta
        {
            get
            {
                if (Calculator != null)
                    return OptionFiniteDiffEuropeanCall.SelectGreekValue(Calculator, 190, 195);

                return 0.0;
            }
        }

        /// <summary>
        /// When the underlying's VegaMultiplier passes the range check, the result is the
        /// multiplier times the summed calculator sensitivity; for example, 0.01 × 12.0 gives 0.12.
        /// Otherwise the calculator's raw Vega is returned, and 0.0 if there is no calculator.
        /// </summary>
        public override Double Vega
        {
            get
            {
                if (Calculator != null)
                {
                    if (Underlying != null)
                    {
                        if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(Underlying.VegaMultiplier, 272, 310))
                            return Underlying.VegaMultiplier * FXOptionEuropeanVanillaCall.SumSensitivities(Calculator, 317, 274);
                    }

                    return Calculator.Vega;
                }

                return 0.0;
            }
        }

        public override double Rho
        {
            get
            {
                if (Calculator != null)
                    return OptionFutureBinomialCall.GetGreek(Calculator, 'ž', 'ġ');

                return 0.0;
            }
        }

        public override Double Vanna
        {
            get
            {
                if (Calculator != null)
                    return UnderlyingFuture.CalculateOptionSensitivity(Calculator, 'ͬ', 857);

                return 0.0;
            }
        }

        public override double Charm
        {
            get
            {
                if (Calculator != null)
                    return OptionFiniteDiffEuropeanCall.SelectGreekValue(Calculator, 236, 146);

                return 0.0;
            }
        }

        public override double Speed
        {
            get
            {
                if (Calculator != null)
                    return AutoHedgeNormal.ReadOptionMetric(Calculator, 'ɢ', 'ȋ');

                return 0.0;
            }
        }

        /// <summary>
        /// Uses the same summing helper as the scaled Vega path, but with no multiplier applied.
        /// </summary>
        public override double Zomma
        {
            get
            {
                if (Calculator != null)
                    return FXOptionEuropeanVanillaCall.SumSensitivities(Calculator, 918, 934);

                return 0.0;
            }
        }

        /// <summary>
        /// Follows the same pattern as the other higher-order Greeks: one calculator read, or 0.0
        /// when the calculator is null.
        /// </summary>
        public override double ColorGreek
        {
            get
            {
                if (Calculator != null)
                    return OptionFiniteDiffEuropeanCall.SelectGreekValue(Calculator, 157, 226);

                return 0.0;
            }
        }

        #endregion
    }
}
