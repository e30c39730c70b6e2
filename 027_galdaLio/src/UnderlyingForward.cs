/*
 * Models a forward contract priced off an optional linked Underlying. Its theoretical value is the
 * spot times an exponential carry factor, built from the domestic and foreign rates over a 360-day
 * year, times a stored multiplier. Calculate refreshes that value and the cached factors. The
 * single-point, curve and chart payoff methods share the same static pricing helpers and turn the
 * gap between forward value and entry price (or strike, when set) into a result scaled by volume
 * and divided by the spot. State is persisted either as SQLite rows, together with costs,
 * dividends, options, futures and trades, or as a versioned binary blob whose field order
 * SerializeState and Deserialize2 must keep in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.SQLite;
using System.Data;
using DataFeed;
using calneVo;
using galdaLio.Underlyings;
using galdaLio.Portfolio;
using elbeRen;
using renlaVel;
using zalneBex;
using System.IO;
using beeBook;
using beeCorrelation;
using beeNetwork;
using System.Drawing;
using galdaLio.Resources;
using System.Data.Common;
using System.Globalization;
using App.Trading;

namespace galdaLio
{
    /// <summary>
    /// Forward security whose price follows the linked underlying through the carry term; it
    /// reports itself as SecurityType.ETF_FORWARD and overrides pricing, payoff, notional delta and
    /// persistence of the base Underlying.
    /// </summary>
    public class UnderlyingForward : Underlying // Used to calculate Curve Points and Forward contract
    {
        #region Const

        #endregion

        #region Private Members

        /// <summary>
        /// Linked security the forward is written on; null means pricing falls back to this
        /// instance's own Last and the notional overrides defer to the base class.
        /// </summary>
        Underlying m_underlying;
        /// <summary>
        /// Domestic rate in percent: the pricing helpers multiply it by 0.01, so 5 means 5%.
        /// </summary>
        double m_riskFreeRate;
        /// <summary>
        /// Foreign rate in percent, subtracted from the domestic rate to get the carry
        /// differential.
        /// </summary>
        double m_foreignRiskFreeRate;
        /// <summary>
        /// Contract strike; in the payoff methods it replaces the average load price as the entry
        /// level when its transformed value exceeds double.Epsilon.
        /// </summary>
        double m_strike;
        /// <summary>
        /// Carry factor from the last Calculate that took the early branch; it starts at 1.0 and is
        /// written to and read back from the binary state from version 2 onward.
        /// </summary>
        double m_constant;
        /// <summary>
        /// Extra factor applied after the carry factor in every forward valuation; it starts at 1.0
        /// and is only loaded from binary state of version 3 or later.
        /// </summary>
        double m_forwardMultiplier;
        /// <summary>
        /// Forward value from the last Calculate: either the rounded theoretical value or this
        /// instance's Last, depending on which branch ran.
        /// </summary>
        [NonSerialized] double m_forwardValue;
        /// <summary>
        /// Result of CalculateTheoreticalForeignValueRiskTerm at the last Calculate, that is
        /// exp(-foreign rate × 0.01 × days/360).
        /// </summary>
        [NonSerialized] double m_discountedIntervalFactor;
        /// <summary>
        /// When true, Calculate skips the branch that adopts Last and always computes the rounded
        /// theoretical value.
        /// </summary>
        [NonSerialized] bool m_fastMode;

        #endregion

        #region Public Properties

        /// <summary>
        /// Linked underlying; assigning it immediately reprices the forward.
        /// </summary>
        public Underlying Underlying
        {
            get
            {
                return m_underlying;
            }
            set
            {
                m_underlying = value;
                // Recalculates at the last analysis date, or now if none was recorded, so
                // TheoreticalForwardValue reflects the new underlying right away.
                Calculate();
            }
        }

        /// <summary>
        /// Setting the rate does not recalculate; call Calculate afterwards to refresh
        /// TheoreticalForwardValue.
        /// </summary>
        public double RiskFreeRate
        {
            get => m_riskFreeRate;
            set => m_riskFreeRate = value;
        }

        public double ForeignRiskFreeRate
        {
            get => m_foreignRiskFreeRate;
            set => m_foreignRiskFreeRate = value;
        }

        /// <summary>
        /// Setting the strike does not reprice; the payoff methods read it directly each time they
        /// run.
        /// </summary>
        public double Strike
        {
            get => m_strike;
            set => m_strike = value;
        }

        /// <summary>
        /// Value cached by the last Calculate; it stays at its default until Calculate runs.
        /// </summary>
        public double TheoreticalForwardValue => m_forwardValue;
        /// <summary>
        /// Carry factor stored by the early branch of Calculate, or 1.0 from construction, or the
        /// value read from binary state.
        /// </summary>
        public double ForwardConstant => m_constant;

        #endregion

        #region Operators

        #endregion

        #region Internal Methods

        /// <summary>
        /// Switches Calculate between adopting Last and computing the theoretical value; see
        /// m_fastMode.
        /// </summary>
        internal void SetFastMode(bool value)
        {
            m_fastMode = value;
        }

        /// <summary>
        /// Exposes the forward multiplier that GetPayoffAt passes to CalculateTheoreticalPrice.
        /// </summary>
        internal double GetPutCallParity2()
        {
            return m_forwardMultiplier;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// With SIGNED notional mode and the IsValidPriceRange check on Strike passing, the base
        /// asset-currency delta is divided by the strike; otherwise the base value is returned
        /// unchanged.
        /// </summary>
        public override double PositionDelta_AssetCurrency => NotionalMode == NotionalMode.SIGNED && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(Strike, 200, 238) ? base.PositionDelta_AssetCurrency / Strike : base.PositionDelta_AssetCurrency;

        /// <summary>
        /// Dynamic properties are specific to the security type and cannot be static
        /// as the latter will be shared by all securities with the same type
        /// </summary>
        protected override void InitDynamicProperties()
        {
            // Both maps are created lazily so the method works before any base initialisation has
            // populated them.
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();

            // A populated formatted map means this instance has already been set up, so the wiring
            // runs once per instance.
            if (m_formattedPropertiesMap.Count > 0)
                return;

            // The base registers its generic entries first; the forward-specific keys are then
            // removed before being re-added, because Dictionary.Add throws on a key that already
            // exists.
            base.InitDynamicProperties();
            m_formattedPropertiesMap.Remove(Properties.DaysToExpiry);
            m_formattedPropertiesMap.Remove(Properties.Underlying);
            m_formattedPropertiesMap.Remove(Properties.UnderlyingPrice);
            m_formattedPropertiesMap.Remove(Properties.RiskFreeRate);
            m_formattedPropertiesMap.Remove(Properties.Strike);
            m_formattedPropertiesMap.Remove(Properties.Type);
            m_formattedPropertiesMap.Remove(Properties.ForeignRiskFreeRate);
            m_formattedPropertiesMap.Remove(Properties.TheoreticalForwardValue);

            m_propertiesMap.Remove(Properties.DaysToExpiry);
            m_propertiesMap.Remove(Properties.Underlying);
            m_propertiesMap.Remove(Properties.UnderlyingPrice);
            m_propertiesMap.Remove(Properties.RiskFreeRate);
            m_propertiesMap.Remove(Properties.Strike);
            m_propertiesMap.Remove(Properties.Type);
            m_propertiesMap.Remove(Properties.ForeignRiskFreeRate);
            m_propertiesMap.Remove(Properties.TheoreticalForwardValue);

            // Each formatted entry is a delegate evaluated on every read, so the text reflects
            // current state rather than a snapshot.
            m_formattedPropertiesMap.Add(Properties.DaysToExpiry, FormatDaysToExpiry);
            m_formattedPropertiesMap.Add(Properties.Underlying, FormatUnderlying);
            m_formattedPropertiesMap.Add(Properties.UnderlyingPrice, FormatUnderlyingPrice);
            m_formattedPropertiesMap.Add(Properties.RiskFreeRate, FormatRiskFreeRate);
            m_formattedPropertiesMap.Add(Properties.Strike, FormatStrike);
            // The type is shown as the fixed text "Forward" in both maps regardless of
            // SecurityType.
            m_formattedPropertiesMap.Add(Properties.Type, () => "Forward");
            m_formattedPropertiesMap.Add(Properties.ForeignRiskFreeRate, FormatForeignRiskFreeRate);
            m_formattedPropertiesMap.Add(Properties.TheoreticalForwardValue, FormatTheoreticalForwardValue);

            // Raw getters mirror the formatted ones but return unformatted objects, such as
            // doubles for rates and strike.
            m_propertiesMap.Add(Properties.DaysToExpiry, GetDaysToExpiry);
            m_propertiesMap.Add(Properties.Underlying, GetUnderlyingName);
            m_propertiesMap.Add(Properties.UnderlyingPrice, GetUnderlyingPrice);
            m_propertiesMap.Add(Properties.RiskFreeRate, GetRiskFreeRate);
            m_propertiesMap.Add(Properties.Strike, GetStrike);
            m_propertiesMap.Add(Properties.Type, () => "Forward");
            m_propertiesMap.Add(Properties.ForeignRiskFreeRate, GetForeignRiskFreeRate);
            m_propertiesMap.Add(Properties.TheoreticalForwardValue, GetTheoreticalForwardValue);
        }

        /// <summary>
        /// Parameterless construction, used by Deserialize2, sets the neutral factor and multiplier
        /// of 1.0, no underlying, zero foreign rate and zero strike.
        /// </summary>
        public UnderlyingForward()
        {
            m_constant = 1.0;
            m_forwardMultiplier = 1.0;
            m_securityType = SecurityType.ETF_FORWARD;
            m_underlying = null;
            m_riskFreeRate = PersistentTradeList.ComputeRate('[', 115);
            m_foreignRiskFreeRate = 0;
            m_strike = 0;
        }
        /// <summary>
        /// Feed-bound construction with the same defaults as the parameterless constructor.
        /// </summary>
        public UnderlyingForward(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_constant = 1.0;
            m_forwardMultiplier = 1.0;
            m_securityType = SecurityType.ETF_FORWARD;
            m_underlying = null;
            m_riskFreeRate = PersistentTradeList.ComputeRate('\u0097', 191);
            m_foreignRiskFreeRate = 0;
            m_strike = 0;
        }
        /// <summary>
        /// Copies the base state, then the underlying reference, both rates and the strike; the
        /// constant and multiplier are not copied and restart at 1.0.
        /// </summary>
        public UnderlyingForward(UnderlyingForward rhs) : base(rhs)
        {
            m_constant = 1.0;
            m_forwardMultiplier = 1.0;
            m_securityType = SecurityType.ETF_FORWARD;
            m_underlying = null;
            m_riskFreeRate = PersistentTradeList.ComputeRate('\u02EA', 706);
            m_foreignRiskFreeRate = 0;
            m_strike = 0;

            // With a null source the defaults above are kept.
            if (rhs is null)
                return;

            // The reference is shared, so the copy and the source point at the same underlying
            // instance.
            m_underlying = rhs.m_underlying;
            m_riskFreeRate = rhs.m_riskFreeRate;
            m_foreignRiskFreeRate = rhs.m_foreignRiskFreeRate;
            m_strike = rhs.m_strike;
        }

        /// <summary>
        /// Reprices at the analysis date of the last calculation.
        /// </summary>
        public override void Calculate()
        {
            DateTime analysisDate = m_lastCalcAnalysisDate;

            // MinValue means no calculation has recorded a date yet, so the current time is used
            // instead.
            if (analysisDate == DateTime.MinValue)
                analysisDate = DateTime.Now;

            Calculate(analysisDate, false);
        }

        /// <summary>
        /// Computes the forward value for analysisDate; the base calculation runs first so Last and
        /// ExpiryDate are current when they are read below.
        /// </summary>
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            // The base is always run in non-fast mode whatever fastCalculations says.
            base.Calculate(analysisDate, false);
            // Cached for reference; the forward value below does not use it.
            m_discountedIntervalFactor = CalculateTheoreticalForeignValueRiskTerm(analysisDate, ExpiryDate, ForeignRiskFreeRate);

            // Without a linked underlying the forward prices off its own Last.
            double Price = Last;

            // With an underlying, the spot becomes the underlying's net price to this forward's
            // expiry, starting from its Last.
            if (this.Underlying is not null)
                Price = this.Underlying.GetNetPrice(analysisDate, m_expiryDate, this.Underlying.Last);

            // Unless fast mode is on, a valid date together with a passing range check on the spot
            // makes the forward adopt its own Last as its value and record the carry factor for
            // reference.
            if (!m_fastMode && analysisDate > DateTime.MinValue && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(Price, 398, 424))
            {
                m_constant = CalculateTheoreticalTimeRiskTerm(analysisDate, ExpiryDate, RiskFreeRate, ForeignRiskFreeRate);
                m_forwardValue = Last;
                return;
            }

            // Theoretical path: spot × carry factor × multiplier. Example: spot 100, rates 5 and
            // 2, 90 days gives a factor of about 1.00753 and, with multiplier 1, about 100.753
            // before rounding.
            double Constant = CalculateTheoreticalTimeRiskTerm(analysisDate, ExpiryDate, RiskFreeRate, ForeignRiskFreeRate);
            double ForwardValue = CalculateForwardValue(Price, Constant, m_forwardMultiplier);
            // The value is snapped to the tick size that applies at that value, so it is a
            // quotable price.
            m_forwardValue = calneVo.Extensions.RoundTick(ForwardValue, GetMinTick(ForwardValue));
        }

        /// <summary>
        /// Notional delta in the asset currency; how it is derived depends on whether there is an
        /// underlying and what kind it is.
        /// </summary>
        protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
        {
            // No underlying: the generic calculation of the base class applies.
            if (m_underlying is null)
                return base.GetNotionalDelta_AssetCurrency(exchangeRate);

            // For a currency-cross underlying the position delta is already the notional and is
            // returned directly.
            if (m_underlying is UnderlyingCurrencyCross)
                return PositionDelta;

            // Other underlyings: the position delta is scaled by the underlying's average price
            // carried to expiry from now. Example: delta 10 at a net price of 50 gives 500.
            double UnderlyingPrice = m_underlying.GetNetPrice(DateTime.Now, ExpiryDate, m_underlying.GetProfitLossPrice(ProfitLossPrice.AVERAGE_PRICE));

            return PositionDelta_AssetCurrency * UnderlyingPrice;
        }

        /// <summary>
        /// Converts the asset-currency notional into the reporting currency using exchangeRate.
        /// </summary>
        protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
        {
            if (m_underlying is null)
                return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);

            if (m_underlying is UnderlyingCurrencyCross)
            {
                // A signed currency cross is converted at the exchange rate; an unsigned one
                // returns the position delta.
                if (m_underlying.NotionalMode == NotionalMode.SIGNED)
                    return notionalDeltaAssetCurrency * exchangeRate;

                return PositionDelta;
            }

            double NotionalDelta = notionalDeltaAssetCurrency;
            double UnderlyingPrice = m_underlying.GetNetPrice(DateTime.Now, ExpiryDate, m_underlying.GetProfitLossPrice(ProfitLossPrice.AVERAGE_PRICE));

            // If the underlying's net price fails the range check, the position delta is returned
            // instead of the converted notional.
            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(UnderlyingPrice, 399, 425))
                return PositionDelta;

            return NotionalDelta * exchangeRate;
        }

        /// <summary>
        /// Theoretical forward for any spot, dates and rates without touching instance state; used
        /// by GetPayoffAt.
        /// </summary>
        internal static double CalculateTheoreticalPrice(DateTime analysisDate, DateTime expiryDate, double spotValue, double riskFreeRate, double foreignRiskFreeRate, double multiplier)
        {
            double dynamicPrice = CalculateTheoreticalTimeRiskTerm(analysisDate, expiryDate, riskFreeRate, foreignRiskFreeRate);
            return CalculateForwardValue(spotValue, dynamicPrice, multiplier);
        }

        /// <summary>
        /// Applies the carry factor and then the multiplier to the spot, each only when its own
        /// IsValidPriceRange check passes; a factor that fails the check is skipped and the price
        /// is left as it was.
        /// </summary>
        private static double CalculateForwardValue(double spotValue, double constant, double multiplier)
        {
            double Price = spotValue;
            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(constant, 809, 783))
                Price *= constant;

            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(multiplier, 558, 520))
                Price *= multiplier;

            return Price;
        }

        /// <summary>
        /// Carry factor exp((domestic − foreign) × 0.01 × days/360). Example: 90 days, rates 5 and
        /// 2 give exp(3 × 0.01 × 0.25) = exp(0.0075) ≈ 1.00753.
        /// </summary>
        public static double CalculateTheoreticalTimeRiskTerm(DateTime analysisDate, DateTime expiryDate, double riskFreeRate, double foreignRiskFreeRate)
        {
            // This local shadows the instance field of the same name; the field is not touched
            // here.
            double m_discountedIntervalFactor = 0;
            TimeSpan TimeInterval = expiryDate.Subtract(analysisDate);
            double YearsFrac = TimeInterval.TotalDays / 360D;

            // At or past expiry (zero or negative interval) the method returns 0, not 1, so
            // callers rely on CalculateForwardValue's check to skip the factor.
            if (YearsFrac < Double.Epsilon)
                return m_discountedIntervalFactor;

            // Only the difference between the rates matters: equal rates give a factor of exactly
            // 1.
            double InterestDifferential = riskFreeRate - foreignRiskFreeRate;

            m_discountedIntervalFactor = Math.Exp(InterestDifferential * 0.01 * YearsFrac);
            return m_discountedIntervalFactor;
        }
        /// <summary>
        /// Foreign discount factor exp(−foreign × 0.01 × days/360). Example: rate 2 over 90 days
        /// gives exp(−0.005) ≈ 0.995. With no guard on the interval, a past expiry and a positive
        /// rate give a factor above 1.
        /// </summary>
        public static double CalculateTheoreticalForeignValueRiskTerm(DateTime analysisDate, DateTime expiryDate, double foreignRiskFreeRate)
        {
            TimeSpan TimeInterval = expiryDate.Subtract(analysisDate);
            double YearsFrac = TimeInterval.TotalDays / 360D;

            return Math.Exp((-foreignRiskFreeRate) * 0.01 * YearsFrac);
        }
        /// <summary>
        /// Payoff at one spot: the forward value at xPrice minus the entry price, times volume,
        /// divided by the spot, or zero when disposed or flat.
        /// </summary>
        public override double GetPayoffAt(Double xPrice, DateTime analysisDate, Double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (this.IsDisposed)
                return 0.0;

            Double AverageLoadPrice = 0;
            Double RealVolume_AssetCurrency = 0;

            // Entry price and volume come from the chosen trade set; any other selection value
            // leaves both at zero.
            switch (selection)
            {
                case TradeSelection.ALL:
                    AverageLoadPrice = this.AverageLoadPrice;
                    RealVolume_AssetCurrency = Quantity * PointValue * LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    AverageLoadPrice = this.PaperTradingAverageLoadPrice;
                    RealVolume_AssetCurrency = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    AverageLoadPrice = this.RealMarketAverageLoadPrice;
                    RealVolume_AssetCurrency = RealMarketQuantity * PointValue * LotSize;
                    break;
            }

            // A volume whose transformed value is below double.Epsilon counts as no position, and
            // the payoff is 0.
            if (PersistentTradeList.TransformValue(RealVolume_AssetCurrency, 844, '\u0301') < double.Epsilon)
                return 0.0;

            // A set strike replaces the average load price as the entry level.
            if (PersistentTradeList.TransformValue(m_strike, 293, '\u0168') > double.Epsilon)
                AverageLoadPrice = m_strike;

            double dynamicAdjustment = 0.0;
            // Dividends of the underlying paid between the analysis date and expiry are summed and
            // later taken off the spot.
            if (m_underlying is not null && (m_underlying.Dividends is not null))
                dynamicAdjustment = OptionTrade.SumDividendsBetween(m_underlying.Dividends, analysisDate, m_expiryDate, 426, 481);

            // The spot is reduced by expected dividends before pricing, e.g. 100 with 2 in
            // dividends prices at 98.
            xPrice -= dynamicAdjustment;

            // Carries the adjusted spot to expiry with the rates and multiplier of this instance.
            double dynamicPrice = CalculateTheoreticalPrice(analysisDate, ExpiryDate, xPrice, RiskFreeRate, ForeignRiskFreeRate, GetPutCallParity2());

            var InverseSpotValue = 1.0;
            // The divisor is 1/spot only when the range check on the spot passes; otherwise the
            // payoff is left undivided.
            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(xPrice, 121, 95))
                InverseSpotValue = 1.0 / xPrice;

            double priceValue = 0.0;

            // Example: forward 101, entry 98, volume 10, spot 100 gives (101 − 98) × 10 / 100 =
            // 0.3; if the forward fails its check, the spot itself is used in place of the
            // forward.
            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(dynamicPrice, 271, 297))
                priceValue = (dynamicPrice - AverageLoadPrice) * RealVolume_AssetCurrency * InverseSpotValue;
            else
                priceValue = (xPrice - AverageLoadPrice) * RealVolume_AssetCurrency * InverseSpotValue;

            return priceValue;
        }

        /// <summary>
        /// Payoff at numSteps evenly spaced spots, computed the same way as GetPayoffAt but with
        /// the carry factor computed once for the whole curve.
        /// </summary>
        public override double[] GetCurvePayoff(Double xMin, Double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            // A disposed instance or fewer than one step yields null rather than an empty array.
            if (IsDisposed)
                return null;
            else if (numSteps < 1)
                return null;

            // The array starts as zeros, which is what is returned when the position is flat.
            double[] Result = new Double[numSteps];

            Double AverageLoadPrice = 0;
            Double RealVolume_AssetCurrency = 0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    AverageLoadPrice = this.AverageLoadPrice;
                    RealVolume_AssetCurrency = Quantity * PointValue * LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    AverageLoadPrice = this.PaperTradingAverageLoadPrice;
                    RealVolume_AssetCurrency = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    AverageLoadPrice = this.RealMarketAverageLoadPrice;
                    RealVolume_AssetCurrency = RealMarketQuantity * PointValue * LotSize;
                    break;
            }

            if (PersistentTradeList.TransformValue(RealVolume_AssetCurrency, 621, '\u0220') < double.Epsilon)
                return Result;

            if (PersistentTradeList.TransformValue(m_strike, 554, '\u0267') > double.Epsilon)
                AverageLoadPrice = m_strike;

            // Dividends shift the whole range down rather than each point, which is equivalent for
            // a constant adjustment.
            double dynamicAdjustment = 0.0;
            if (m_underlying is not null && (m_underlying.Dividends is not null))
            {
                dynamicAdjustment = OptionTrade.SumDividendsBetween(m_underlying.Dividends, analysisDate, m_expiryDate, 534, 605);
                xMax -= dynamicAdjustment;
                xMin -= dynamicAdjustment;
            }

            // The step divides the range by numSteps, so the last point is xMax − Step. Example:
            // 90 to 110 in 4 steps gives the points 90, 95, 100, 105.
            Double Step = (xMax - xMin) / numSteps;
            Double Price = xMin;
            // The carry factor depends only on dates and rates, so it is computed once outside the
            // loop.
            double Constant = CalculateTheoreticalTimeRiskTerm(analysisDate, ExpiryDate, RiskFreeRate, ForeignRiskFreeRate);
            double Multiplier = m_forwardMultiplier;
            Double PriceVal;

            Int32 x;

            for (x = 0; x < numSteps; x++)
            {
                // Unlike GetPayoffAt, the spot is divided by here without a range check.
                Double InverseSpotValue = 1.0 / Price;

                PriceVal = CalculateForwardValue(Price, Constant, Multiplier);

                if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(PriceVal, 690, 660))
                    Result[x] = (PriceVal - AverageLoadPrice) * RealVolume_AssetCurrency * InverseSpotValue;
                else
                    Result[x] = (Price - AverageLoadPrice) * RealVolume_AssetCurrency * InverseSpotValue;

                // The price advances by repeated addition, so floating-point drift can build up
                // over many steps.
                Price += Step;
            }

            return Result;
        }

        /// <summary>
        /// Delegates to GetCurvePayoff with the same range, steps, date, flag and selection; the
        /// volatility argument is not passed on.
        /// </summary>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            return GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);
        }


        /// <summary>
        /// Builds the chart series for the whole position: the expiry payoff, the payoff now, an
        /// optional payoff at the Monte Carlo date, a flat delta and zeroed higher-order curves.
        /// </summary>
        public override PayoffChartData GetPayoffChartData(Double xMin, Double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
        {
            if (this.IsDisposed)
                return null;
            else if (numSteps < 1)
                return null;

            // Every curve is sized to numSteps before any early return, so callers always get
            // arrays of the requested length.
            PayoffChartData Result = new PayoffChartData();
            Result.SetNumPoints(numSteps);

            // A zero quantity returns the sized result without filling the curves.
            if (this.Quantity == 0)
                return Result;

            // Uses the whole position (average load price and total quantity); unlike the other
            // payoff methods, the strike does not replace the entry price.
            Double AverageLoadPrice = this.AverageLoadPrice;
            Double RealVolume_AssetCurrency = Quantity * PointValue * LotSize;

            // Dividends are summed from atnowDate to expiry and taken off both ends of the range.
            double dynamicAdjustment = 0.0;
            if (m_underlying?.Dividends != null)
            {
                dynamicAdjustment = OptionTrade.SumDividendsBetween(m_underlying.Dividends, atnowDate, m_expiryDate, 667, 720);
                xMax -= dynamicAdjustment;
                xMin -= dynamicAdjustment;
            }

            // Same spacing as GetCurvePayoff: numSteps points starting at xMin, with the last one
            // at xMax − Step.
            Double Step = (xMax - xMin) / numSteps;
            DateTime NowDate = atnowDate;

            // Fills one series per index, each starting from its own local Price so the two
            // parallel runs do not share a running value.
            void ProcessingFunction(int v)
            {
                Double Price = xMin;

                // Index 0 fills AtExpiry with the linear payoff (spot − entry) × volume / spot,
                // since no carry remains at expiry.
                if (v == 0)
                {
                    for (int x = 0; x < numSteps; x++)
                    {
                        Double InverseSpotValue = 1.0 / Price;

                        Result.AtExpiry[x] = (Price - AverageLoadPrice) * RealVolume_AssetCurrency * InverseSpotValue;

                        Price += Step;
                    }

                    return;
                }

                // Index 1 fills AtNow, pricing each spot through the carry factor at the current
                // date.
                double Constant = CalculateTheoreticalTimeRiskTerm(NowDate, ExpiryDate, RiskFreeRate, ForeignRiskFreeRate);
                double Multiplier = m_forwardMultiplier;

                for (int x = 0; x < numSteps; x++)
                {
                    Double InverseSpotValue = 1.0 / Price;
                    Double PriceVal = CalculateForwardValue(Price, Constant, Multiplier);

                    if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(PriceVal, 768, 806))
                        Result.AtNow[x] = (PriceVal - AverageLoadPrice) * RealVolume_AssetCurrency * InverseSpotValue;
                    else
                        Result.AtNow[x] = (Price - AverageLoadPrice) * RealVolume_AssetCurrency * InverseSpotValue;

                    Price += Step;
                }
            }

            // Runs both indexes concurrently; they write to different arrays and only read shared
            // locals.
            Parallel.For(0, 2, ProcessingFunction);

            // The Monte Carlo curve is copied when its date equals expiry or now; otherwise it is
            // priced at that date only if the date is neither MinValue nor MaxValue and its year
            // is 1970 or later, and it is left as allocated in any other case.
            if (montecarloDate == expiryDate)
                System.Array.Copy(Result.AtExpiry, Result.AtMontecarlo, Result.NumPoints);
            else if (montecarloDate == atnowDate)
                System.Array.Copy(Result.AtNow, Result.AtMontecarlo, Result.NumPoints);
            else if (montecarloDate != DateTime.MinValue && montecarloDate != DateTime.MaxValue && montecarloDate.Year >= 1970)
            {
                Double Price = xMin;
                double RiskFreeRateT = CalculateTheoreticalTimeRiskTerm(montecarloDate, ExpiryDate, RiskFreeRate, ForeignRiskFreeRate);
                double Multiplier = m_forwardMultiplier;

                for (int x = 0; x < numSteps; x++)
                {
                    Double InverseSpotValue = 1.0 / Price;
                    Double PriceVal = CalculateForwardValue(Price, RiskFreeRateT, Multiplier);

                    if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(PriceVal, 813, 779))
                        Result.AtMontecarlo[x] = (PriceVal - AverageLoadPrice) * RealVolume_AssetCurrency * InverseSpotValue;
                    else
                        Result.AtMontecarlo[x] = (Price - AverageLoadPrice) * RealVolume_AssetCurrency * InverseSpotValue;

                    Price += Step;
                }
            }

            // A forward's delta is constant, so every point of the delta curve is set to the
            // volume.
            PayoffChartData.SetArrayValue(ref Result.DeltaCurve, RealVolume_AssetCurrency);

            // Gamma, theta, vega and rho are zero for this linear payoff, so those curves are
            // cleared.
            System.Array.Clear(Result.GammaCurve, 0, Result.NumPoints);
            System.Array.Clear(Result.ThetaCurve, 0, Result.NumPoints);
            System.Array.Clear(Result.VegaCurve, 0, Result.NumPoints);
            System.Array.Clear(Result.RhoCurve, 0, Result.NumPoints);

            return Result;
        }

        /// <summary>
        /// Writes this forward and its dependent records to SQLite, returning false on a null
        /// connection, on any failed child save or on an exception.
        /// </summary>
        internal override bool SaveToDatabase(SQLiteConnection conn)
        {
            if (conn is null)
                return false;

            bool ResultValue = true;

            try
            {
                // INSERT OR REPLACE overwrites any existing row that matches on a key, so saving
                // again updates the stored record.
                using (var cmd = new SQLiteCommand(@"INSERT OR REPLACE INTO Underlyings (id, Bid, Ask, Last, BidSize, AskSize, TradeVolume, Name, ExpiryDate, SecType, RiskFreeRate, ForeignRiskFreeRate, Strike, Underlying, Quantity, CorrectionQuantity, LotSize, PointValue, DecimalDigits, TickSize, HistoricalVolatility, AverageLoadPrice, UnRealized, Delta, DeltaPercent) " +
                                                   @"                                   VALUES (@id, @Bid, @Ask, @Last, @BidSize, @AskSize, @TradeVolume, @Name, @ExpiryDate, @SecType, @RiskFreeRate, @ForeignRiskFreeRate, @Strike, @Underlying, @Quantity, @CorrectionQuantity, @LotSize, @PointValue, @DecimalDigits, @TickSize, @HistoricalVolatility, @AverageLoadPrice, @UnRealized, @Delta, @DeltaPercent)", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@id") { DbType = DbType.String, Value = m_id.ToString() });
                    cmd.Parameters.Add(new SQLiteParameter("@Bid") { DbType = DbType.Double, Value = this.Bid });
                    cmd.Parameters.Add(new SQLiteParameter("@Ask") { DbType = DbType.Double, Value = this.Ask });
                    cmd.Parameters.Add(new SQLiteParameter("@Last") { DbType = DbType.Double, Value = this.Last });
                    // Bid size, ask size and trade volume are passed through ComputeRoundedValue
                    // and cast to int for the Int32 columns.
                    cmd.Parameters.Add(new SQLiteParameter("@BidSize") { DbType = DbType.Int32, Value = (int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(m_bidSize, '\u022F', '\u0206') });
                    cmd.Parameters.Add(new SQLiteParameter("@AskSize") { DbType = DbType.Int32, Value = (int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(m_askSize, '\u023B', '\u0212') });
                    cmd.Parameters.Add(new SQLiteParameter("@TradeVolume") { DbType = DbType.Int32, Value = (int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(m_tradeVolume, '\u030C', '\u0325') });
                    cmd.Parameters.Add(new SQLiteParameter("@Name") { DbType = DbType.String, Value = this.Name });
                    cmd.Parameters.Add(new SQLiteParameter("@ExpiryDate") { DbType = DbType.DateTime, Value = this.ExpiryDate });
                    cmd.Parameters.Add(new SQLiteParameter("@SecType") { DbType = DbType.Int32, Value = (int)this.SecurityType });
                    cmd.Parameters.Add(new SQLiteParameter("@RiskFreeRate") { DbType = DbType.Double, Value = m_riskFreeRate });
                    cmd.Parameters.Add(new SQLiteParameter("@ForeignRiskFreeRate") { DbType = DbType.Double, Value = m_foreignRiskFreeRate });
                    cmd.Parameters.Add(new SQLiteParameter("@Strike") { DbType = DbType.Double, Value = m_strike });

                    // The underlying is stored by its ID text, or as an empty string when there is
                    // none.
                    if (m_underlying is not null)
                        cmd.Parameters.Add(new SQLiteParameter("@Underlying") { DbType = DbType.String, Value = m_underlying.ID.ToString() });
                    else
                        cmd.Parameters.Add(new SQLiteParameter("@Underlying") { DbType = DbType.String, Value = string.Empty });

                    cmd.Parameters.Add(new SQLiteParameter("@Quantity") { DbType = DbType.Int32, Value = this.Quantity });
                    cmd.Parameters.Add(new SQLiteParameter("@CorrectionQuantity") { DbType = DbType.Int32, Value = this.CorrectionQuantity });
                    cmd.Parameters.Add(new SQLiteParameter("@LotSize") { DbType = DbType.Double, Value = this.LotSize });
                    cmd.Parameters.Add(new SQLiteParameter("@PointValue") { DbType = DbType.Double, Value = this.PointValue });
                    cmd.Parameters.Add(new SQLiteParameter("@DecimalDigits") { DbType = DbType.Int32, Value = this.PriceDecimalDigits });
                    cmd.Parameters.Add(new SQLiteParameter("@TickSize") { DbType = DbType.Double, Value = this.MinTick });
                    cmd.Parameters.Add(new SQLiteParameter("@HistoricalVolatility") { DbType = DbType.Double, Value = this.HistoricalVolatility });
                    cmd.Parameters.Add(new SQLiteParameter("@AverageLoadPrice") { DbType = DbType.Double, Value = this.AverageLoadPrice });
                    cmd.Parameters.Add(new SQLiteParameter("@UnRealized") { DbType = DbType.Double, Value = this.UnRealized_AssetCurrency });
                    cmd.Parameters.Add(new SQLiteParameter("@Delta") { DbType = DbType.Double, Value = this.Delta });
                    cmd.Parameters.Add(new SQLiteParameter("@DeltaPercent") { DbType = DbType.Double, Value = this.DeltaPercent });
                    cmd.ExecuteNonQuery();
                }

                // The broker-costs row is keyed by this forward's id and written only when costs
                // exist.
                if (m_brokerCosts is not null)
                {
                    using (var cmd = new SQLiteCommand(@"INSERT OR REPLACE INTO BrokersCosts (OrderBookId, MinCost, MaxCost, PerUnit, ValueBased, Cost) " +
                                                         @"                            VALUES (@OrderBookId, @MinCost, @MaxCost, @PerUnit, @ValueBased, @Cost)", conn))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@OrderBookId") { DbType = DbType.String, Value = m_id.ToString() });
                        cmd.Parameters.Add(new SQLiteParameter("@MinCost") { DbType = DbType.Double, Value = FXOptionEuropeanVanillaPut.ComputeMinCost(m_brokerCosts, 304, 326) });
                        cmd.Parameters.Add(new SQLiteParameter("@MaxCost") { DbType = DbType.Double, Value = FXOptionEuropeanCallBarrierUpIn.ReadMaxCost(m_brokerCosts, 786, 858) });
                        cmd.Parameters.Add(new SQLiteParameter("@PerUnit") { DbType = DbType.Int32, Value = FXOptionEuropeanVanillaPut.HasPerUnitCost(m_brokerCosts, 302, 257) ? 1 : 0 });
                        cmd.Parameters.Add(new SQLiteParameter("@ValueBased") { DbType = DbType.Int32, Value = FXOptionEuropeanVanillaPut.IsValueBased(m_brokerCosts, '\u0262', 620) ? 1 : 0 });
                        cmd.Parameters.Add(new SQLiteParameter("@Cost") { DbType = DbType.Double, Value = FXOptionDoubleNoTouch.ComputeBrokerCost(m_brokerCosts, '\u0082', '\u00A0') });
                        cmd.ExecuteNonQuery();
                    }
                }

                // One command is reused per dividend; its parameters are cleared each time so they
                // are not added again to the same command.
                if (m_dividends is not null && m_dividends.Count > 0)
                {
                    using (var cmd = new SQLiteCommand(@"INSERT OR REPLACE INTO Dividends (OrderBookId, Date, Value) " +
                                                         @"                         VALUES (@OrderBookId, @Date, @Value)", conn))
                    {
                        foreach (var item in m_dividends.Items)
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SQLiteParameter("@OrderBookId") { DbType = DbType.String, Value = m_id.ToString() });
                            cmd.Parameters.Add(new SQLiteParameter("@Date") { DbType = DbType.DateTime, Value = item.Key });
                            cmd.Parameters.Add(new SQLiteParameter("@Value") { DbType = DbType.Double, Value = item.Value });
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                // Realized dividends are saved with their quantity, lot size and point value, so
                // the realized amounts can be stored as they were.
                if (m_dividends is not null)
                {
                    if (m_dividends.RealizedDividends is not null)
                    {
                        if (m_dividends.RealizedDividends.Count > 0)
                        {
                            using (var cmd = new SQLiteCommand(@"INSERT OR REPLACE INTO RealizedDividends (OrderBookId, Date, DividendValue, Quantity, LotSize, PointValue, RealizedAssetCurrency) " +
                                                                 @"                                 VALUES (@OrderBookId, @Date, @DividendValue, @Quantity, @LotSize, @PointValue, @RealizedAssetCurrency)", conn))
                            {
                                foreach (var item in m_dividends.RealizedDividends)
                                {
                                    // Null entries are skipped instead of failing the whole save.
                                    if (item.Value is null)
                                        continue;

                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SQLiteParameter("@OrderBookId") { DbType = DbType.String, Value = m_id.ToString() });
                                    cmd.Parameters.Add(new SQLiteParameter("@Date") { DbType = DbType.DateTime, Value = item.Key });
                                    cmd.Parameters.Add(new SQLiteParameter("@DividendValue") { DbType = DbType.Double, Value = item.Value.DividendValue });
                                    cmd.Parameters.Add(new SQLiteParameter("@Quantity") { DbType = DbType.Int32, Value = item.Value.Quantity });
                                    cmd.Parameters.Add(new SQLiteParameter("@LotSize") { DbType = DbType.Double, Value = item.Value.LotSize });
                                    cmd.Parameters.Add(new SQLiteParameter("@PointValue") { DbType = DbType.Double, Value = item.Value.PointValue });
                                    cmd.Parameters.Add(new SQLiteParameter("@RealizedAssetCurrency") { DbType = DbType.Double, Value = item.Value.RealizedAssetCurrency });
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }

                // Child options, futures and trades are saved one after another; a failure marks
                // the result false but does not stop the remaining saves.
                if (Options is not null && Options.Count > 0)
                {
                    foreach (var item in Options)
                        if (item is not null && !item.IsDisposed)
                            if (item.TrySave(conn) == false)
                                ResultValue = false;
                }

                if (base.Futures is not null && base.Futures.Count > 0)
                {
                    foreach (var item in base.Futures)
                        if (item is not null && !item.IsDisposed)
                            if (item.SaveToDatabase(conn) == false)
                                ResultValue = false;
                }

                if (m_trades is not null)
                {
                    if (m_trades.Trades is not null)
                    {
                        foreach (var item in m_trades.Trades)
                            if (item is Trade trade)
                                if (trade.SaveTrade(conn) == false)
                                    ResultValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining steps; rows already written stay written.
                Logger.Iceberg.Error(ex);
                ResultValue = false;
            }

            return ResultValue;
        }

        /// <summary>
        /// Writes the binary state into a memory buffer first and then passes the buffer to
        /// LoadSave.Write, so bw only receives the finished record.
        /// </summary>
        internal override void SerializeState(System.IO.BinaryWriter bw)
        {
            try
            {
                // A null writer is logged and nothing is written.
                if (bw is null)
                {
                    FXOptionCall.LogMessage<object, Logger>(Logger.Iceberg, "Invalid writer", 85, '\u0017');
                    return;
                }

                using (System.IO.Stream buffer = new System.IO.MemoryStream())
                {
                    using (System.IO.BinaryWriter binary_writer_wrapper = new System.IO.BinaryWriter(buffer))
                    {
                        // The header constant is checked by Deserialize2; the next value is the
                        // format version, currently 3.
                        binary_writer_wrapper.Write(87757523);
                        binary_writer_wrapper.Write(3);

                        // Base fields come first, then the five forward fields in a fixed order
                        // that Deserialize2 reads back in the same order.
                        SaveBinaryWriterBase(binary_writer_wrapper);
                        binary_writer_wrapper.Write(m_riskFreeRate);
                        binary_writer_wrapper.Write(m_foreignRiskFreeRate);
                        binary_writer_wrapper.Write(m_strike);
                        binary_writer_wrapper.Write(m_constant);
                        binary_writer_wrapper.Write(m_forwardMultiplier);

                        // The buffer is handed over while binary_writer_wrapper is still open.
                        LoadSave.Write(bw, (System.IO.MemoryStream)buffer);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
        /// <summary>
        /// Rebuilds a forward from a buffer produced by SerializeState, returning null on a null
        /// buffer, a wrong header or any read error.
        /// </summary>
        internal static UnderlyingForward Deserialize2(System.IO.MemoryStream buffer, bool readChainOnly)
        {
            UnderlyingForward Result = null;

            try
            {
                if (buffer is null)
                {
                    FXOptionCall.LogMessage<object, Logger>(Logger.Iceberg, "Invalid buffer", 676, '\u02E6');

                    return null;
                }

                // Reading restarts from the start of the stream whatever its current position.
                buffer.Seek(0, System.IO.SeekOrigin.Begin);
                // Disposing the BinaryReader also closes the caller's buffer, so it cannot be read
                // again afterwards.
                using (var reader = new System.IO.BinaryReader(buffer))
                {
                    // A mismatched header is rejected before anything is constructed.
                    if (reader.ReadInt32() != 87757523)
                    {
                        FXOptionCall.LogMessage<object, Logger>(Logger.Iceberg, "Invalid header", 234, '\u00A8');

                        return null;
                    }

                    // The parameterless constructor supplies the 1.0 defaults that older versions
                    // rely on for fields they never stored.
                    Result = new UnderlyingForward();
                    var Version = reader.ReadInt32();
                    // The version is passed to the base reader so it can handle older layouts of
                    // the base fields.
                    Result.ReadBinaryReaderBase(reader, Version, readChainOnly);

                    Result.m_riskFreeRate = reader.ReadDouble();
                    Result.m_foreignRiskFreeRate = reader.ReadDouble();
                    Result.m_strike = reader.ReadDouble();

                    // Version 1 data has no constant and version 2 data has no multiplier; each
                    // keeps its constructor default of 1.0.
                    if (Version > 1)
                        Result.m_constant = reader.ReadDouble();

                    if (Version > 2)
                        Result.m_forwardMultiplier = reader.ReadDouble();

                    // Runs post-load processing after every field has been read back.
                    Result.INT_OnDeserialized();
                    return Result;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return null;
            }
        }

        #region Static Properties formatters
        /// <summary>
        /// Rounds to whole days and then formats with N2 in the current culture, so 12.4 days shows
        /// as "12.00".
        /// </summary>
        string FormatDaysToExpiry()
        {
            return Math.Round(GetExpiryDays(DateTime.Now), 0).ToString("N2");
        }
        string FormatUnderlying()
        {
            if (m_underlying is not null)
                return m_underlying.Name;
            else
                return String.Empty;
        }

        /// <summary>
        /// Reuses the underlying's own Last formatter, so its price formatting stays consistent.
        /// </summary>
        string FormatUnderlyingPrice()
        {
            if (m_underlying is not null)
                return m_underlying.FormattedPropertiesMap[Properties.Last]();
            else
                return String.Empty;
        }

        /// <summary>
        /// Rates show four decimals in invariant culture, e.g. 5 becomes "5.0000".
        /// </summary>
        string FormatRiskFreeRate()
        {
            return RiskFreeRate.ToString("N4", CultureInfo.InvariantCulture);
        }

        string FormatStrike()
        {
            return Strike.ToString("N2", CultureInfo.InvariantCulture);
        }

        string FormatForeignRiskFreeRate()
        {
            return ForeignRiskFreeRate.ToString("N4", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Uses one optional decimal more than the instrument's price digits. Example: 2 digits
        /// gives the format "0.###", so 101.25 shows as "101.25" and 101 as "101".
        /// </summary>
        string FormatTheoreticalForwardValue()
        {
            string Format = "0";
            if (PriceDecimalDigits > 0)
                Format = string.Concat(Format, ".", new string('#', PriceDecimalDigits + 1));

            return TheoreticalForwardValue.ToString(Format, CultureInfo.InvariantCulture);
        }
        #endregion

        #region Dynamic Properties formatters
        /// <summary>
        /// Days to expiry from the current time, unrounded.
        /// </summary>
        object GetDaysToExpiry()
        {
            return GetExpiryDays(DateTime.Now);
        }
        object GetUnderlyingName()
        {
            if (m_underlying is not null)
                return m_underlying.Name;
            else
                return String.Empty;
        }
        /// <summary>
        /// Reads the underlying's raw Last getter, or returns 0.0 as a double when there is none.
        /// </summary>
        object GetUnderlyingPrice()
        {
            if (m_underlying is not null)
                return m_underlying.PropertiesMap[Properties.Last]();
            else
                return 0.0;
        }
        object GetRiskFreeRate()
        {
            return RiskFreeRate;
        }
        object GetStrike()
        {
            return Strike;
        }

        object GetForeignRiskFreeRate()
        {
            return ForeignRiskFreeRate;
        }

        object GetTheoreticalForwardValue()
        {
            return TheoreticalForwardValue;
        }

        #endregion

        #endregion

        #region Internal Static Helpers

        /// <summary>
        /// Casts value to string through object; null counts as empty, and a non-string T0 throws
        /// InvalidCastException.
        /// </summary>
        internal static bool IsNullOrEmptyCheck<T0>(T0 value, char key, short salt) where T0 : class
        {
            return string.IsNullOrEmpty((string)(object)value);
        }

        /// <summary>
        /// Writes value to writer as a double.
        /// </summary>
        internal static void WriteDouble<T0>(T0 writer, double value, char key, char salt) where T0 : System.IO.BinaryWriter
        {
            writer.Write(value);
        }

        /// <summary>
        /// Returns UserInfo.Admin.
        /// </summary>
        internal static bool IsAdministrator(short key, int salt)
        {
            return UserInfo.Admin;
        }

        /// <summary>
        /// Returns calc.Method; a null calc throws NullReferenceException.
        /// </summary>
        internal static OptionCalcMethod GetCalcMethod<T0>(T0 calc, short key, short salt) where T0 : OptionCalc
        {
            return calc.Method;
        }

        /// <summary>
        /// Returns the currency symbol of the given region.
        /// </summary>
        internal static string GetCurrencySymbol<T0>(T0 region, short key, int salt) where T0 : RegionInfo
        {
            return region.CurrencySymbol;
        }

        #endregion

        #region Private Methods

        #endregion

        /// <summary>
        /// Holds a primary and a secondary System.Drawing color; the constructor leaves both at
        /// default(Color), which is Color.Empty.
        /// </summary>
        internal sealed class ColorPair
        {
            internal Color primaryColor;
            internal Color secondaryColor;

            internal ColorPair()
            {
            }
        }
    }
}
