using calneVo;
using renlaVel;
using elbeRen;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;
using System;
using System.Linq;

namespace galdaLio.Underlyings
{
    /// <summary>
    /// Represents a FORWARD on a commodity.
    /// For example: INR/USD Forward 19.01.2021 or BTC Forward 19.01.2021
    /// </summary>
    public partial class UnderlyingForward : Underlying
    {
        public UnderlyingForward()
        {
            binomialCall = new OptionFutureBinomialCall.CalcState();
            forwardFactor = 1;
            binomialCall.Strike = 1;

            m_securityType = global::DataFeed.SecurityType.UNDERLYING_FORWARD;
            baseUnderlying = null;
            // All constructors start from the default domestic rate, a zero foreign rate and a
            // multiplier of 1 in the calc state.
            RiskFreeRate = elbeRen.OptionCalc.DEFAULT_RISK_FREE_RATE;
            ForeignRiskFreeRate = 0;
            Strike = 0;
        }

        public UnderlyingForward(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss)
        {
            binomialCall = new OptionFutureBinomialCall.CalcState();
            forwardFactor = 1;
            binomialCall.Strike = 1;

            m_securityType = global::DataFeed.SecurityType.UNDERLYING_FORWARD;
            baseUnderlying = null;
            RiskFreeRate = elbeRen.OptionCalc.DEFAULT_RISK_FREE_RATE;
            ForeignRiskFreeRate = 0;
            Strike = 0;
        }

        public UnderlyingForward(UnderlyingForward rhs) : base(rhs)
        {
            binomialCall = new OptionFutureBinomialCall.CalcState();
            forwardFactor = 1;
            binomialCall.Strike = 1;

            m_securityType = global::DataFeed.SecurityType.UNDERLYING_FORWARD;
            baseUnderlying = null;
            RiskFreeRate = elbeRen.OptionCalc.DEFAULT_RISK_FREE_RATE;
            ForeignRiskFreeRate = 0;
            Strike = 0;

            // The defaults are set before the null check, so a null source still yields a usable
            // forward with default rates and a zero strike.
            if (rhs == null)
                return;

            // The underlying is shared by reference, not cloned.
            baseUnderlying = rhs.baseUnderlying;
            RiskFreeRate = rhs.RiskFreeRate;
            ForeignRiskFreeRate = rhs.ForeignRiskFreeRate;
            Strike = rhs.Strike;
        }

        /// <summary>
        /// The underlying object
        /// </summary>
        public Underlying Underlying
        {
            get { return baseUnderlying; }
            set
            {
                baseUnderlying = value;
                // Changing the underlying triggers an immediate recalculation, so it must be fully
                // set up before assignment.
                Calculate();
            }
        }

        /// <summary>
        /// The strike of the forward
        /// </summary>
        public double Strike
        {
            // Strike shares the lastValue field, so setting Strike and setting the stored last
            // price write the same value.
            get { return lastValue; }
            set { lastValue = value; }
        }

        internal bool GetStateFlag()
        {
            return binomialCall.IsEnabled;
        }

        internal void SetStateFlag(bool value)
        {
            binomialCall.IsEnabled = value;
        }

        internal double GetStateValue()
        {
            return binomialCall.Strike;
        }

        private void SetStateValue(double value)
        {
            binomialCall.Strike = value;
        }

        public override double PositionDelta_AssetCurrency
        {
            get
            {
                if (NotionalMode == NotionalMode.NOTIONAL_STRIKE && FXOptionEuropeanVanillaPut.ToInt64Value(Strike, 'ţ', 283))
                    return base.PositionDelta_AssetCurrency / Strike;

                return base.PositionDelta_AssetCurrency;
            }
        }

        public override void Calculate()
        {
            DateTime _analysisDate;

            // A never-calculated object has the MinValue date and falls back to the end of today
            // in UTC. Otherwise the last analysis date is reused.
            if (m_lastCalcAnalysisDate == DateTime.MinValue)
                _analysisDate = DateTime.UtcNow.Date.AddDays(1).AddTicks(-1);
            else
                _analysisDate = m_lastCalcAnalysisDate;

            Calculate(_analysisDate, false);
        }

        /// <summary>
        /// Calculate the object
        /// </summary>
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            double pu, pa, riskTerm;

            // The base calculation runs first so that Last and the expiry date are current before
            // the forward is derived from them.
            base.Calculate(analysisDate, fastCalculations);

            // The foreign discount factor is stored in the calc state's Volatility slot, not an
            // actual volatility.
            binomialCall.Volatility = CalculateTheoreticalForeignValueRiskTerm(analysisDate, ExpiryDate, ForeignRiskFreeRate);

            // With an underlying, the price is its net price to this forward's expiry. Without
            // one, the forward's own Last is used.
            if (Underlying != null)
                pu = Underlying.GetNetPrice(analysisDate, m_expiryDate, Underlying.Last);
            else
                pu = Last;

            // In this branch the forward constant is kept for later use, but the theoretical value
            // is Last, unrounded, and not the scaled price.
            if (!GetStateFlag() && FXOptionEuropeanVanillaCall.IsAfter(analysisDate, DateTime.MinValue, '\u0328', 893) && FXOptionEuropeanVanillaPut.ToInt64Value(pu, '\u0016', 110))
            {
                ForwardConstant = CalculateTheoreticalTimeRiskTerm(analysisDate, ExpiryDate, RiskFreeRate, ForeignRiskFreeRate);
                ApplyForwardFactors(pu, ForwardConstant, 1);
                TheoreticalForwardValue = Last;
                return;
            }

            riskTerm = CalculateTheoreticalTimeRiskTerm(analysisDate, ExpiryDate, RiskFreeRate, ForeignRiskFreeRate);
            pa = ApplyForwardFactors(pu, riskTerm, GetStateValue());
            // The normal path rounds to the instrument's tick size, which depends on the price
            // itself.
            TheoreticalForwardValue = calneVo.Extensions.RoundTick(pa, GetMinTick(pa));
        }

        /// <summary>
        /// The theoretical forward value of the underlying object
        /// </summary>
        public double TheoreticalForwardValue
        {
            get { return theoreticalValueCache; }
            private set
            {
                theoreticalValueCache = value;
            }
        }
        /// <summary>
        /// Helper property, the constant consisting of the time value factors foreign and domestic.
        /// </summary>
        public double ForwardConstant
        {
            get { return forwardFactor; }
            private set
            {
                forwardFactor = value;
            }
        }

        /// <summary>
        /// Price multiplier for foreign notional position
        /// </summary>
        /// <param name="exchangeRate">Exchange rate of foreign currency to domestic</param>
        /// <returns>The delta of the position at current price</returns>
        protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
        {
            double price;

            if (Underlying == null)
                return base.GetNotionalDelta_AssetCurrency(exchangeRate);

            // For currency-cross underlyings the position delta is returned as is, with no price
            // scaling.
            if (Underlying is UnderlyingCurrencyCross)
                return PositionDelta;

            // Other underlyings are scaled by their net price to expiry as of the end of today in
            // UTC, so the result is independent of the analysis date.
            price = Underlying.GetNetPrice(DateTime.UtcNow.Date.AddDays(1).AddTicks(-1), ExpiryDate, Underlying.GetProfitLossPrice(ProfitLossPrice.LAST));

            return PositionDelta_AssetCurrency * price;
        }

        /// <summary>
        /// Delta in domestic currency
        /// </summary>
        /// <param name="notionalDeltaAssetCurrency">Delta in asset currency</param>
        /// <param name="exchangeRate">Rate of conversion from asset curreny to domestic</param>
        /// <returns>The delta in domestic currency</returns>
        protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
        {
            double tmp, background;

            if (Underlying == null)
                return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);

            // Non-currency underlyings are converted with the plain exchange rate.
            if (!(Underlying is UnderlyingCurrencyCross))
                return notionalDeltaAssetCurrency * exchangeRate;

            // Currency crosses not in contract-value mode skip the conversion entirely and return
            // the position delta.
            if (Underlying.NotionalMode != NotionalMode.NOTIONAL_STRIKE)
                return PositionDelta;

            tmp = GetNotionalDelta_AssetCurrency(exchangeRate);
            background = Underlying.GetNetPrice(DateTime.UtcNow.Date.AddDays(1).AddTicks(-1), ExpiryDate, Underlying.GetProfitLossPrice(ProfitLossPrice.LAST));

            if (FXOptionEuropeanVanillaPut.ToInt64Value(background, 'Ʀ', 478))
                return tmp * background;

            return PositionDelta;
        }

        /// <summary>
        /// Helper method for calculating the forward price of the given price with the time risk term and an additional factor
        /// </summary>
        /// <param name="analysisDate"></param>
        /// <param name="expiryDate"></param>
        /// <param name="price"></param>
        /// <param name="riskFreeRate"></param>
        /// <param name="underlyingRate"></param>
        /// <param name="exchangeRatioRef"></param>
        /// <returns></returns>
        internal static double CalculateForwardPayoff(DateTime analysisDate, DateTime expiryDate, double price, double riskFreeRate, double underlyingRate, double exchangeRatioRef)
        {
            double ratio = CalculateTheoreticalTimeRiskTerm(analysisDate, expiryDate, riskFreeRate, underlyingRate);
            return ApplyForwardFactors(price, ratio, exchangeRatioRef);
        }

        /// <summary>
        /// Helper method applying the given factors to the price
        /// </summary>
        /// <param name="price"></param>
        /// <param name="numerator"></param>
        /// <param name="denominator"></param>
        /// <returns></returns>
        private static double ApplyForwardFactors(double price, double numerator, double denominator)
        {
            // Each factor is applied only when its check passes. Otherwise the price is left
            // unscaled by that factor rather than being zeroed.
            double eta = price;
            if (FXOptionEuropeanVanillaPut.ToInt64Value(numerator, 'Β', 1002))
                eta *= numerator;
            if (FXOptionEuropeanVanillaPut.ToInt64Value(denominator, 'ʀ', 760))
                eta *= denominator;
            return eta;
        }
        /// <summary>
        /// Helper method for calculating time risk part of an options forward price, summarizes to EXP([R_DOM - R_FOR]T/100/360)
        /// </summary>
        /// <param name="analysisDate"></param>
        /// <param name="expiryDate"></param>
        /// <param name="riskFreeRate"></param>
        /// <param name="foreignRiskFreeRate"></param>
        /// <returns></returns>
        public static double CalculateTheoreticalTimeRiskTerm(DateTime analysisDate, DateTime expiryDate, double riskFreeRate, double foreignRiskFreeRate)
        {
            // The result stays 0 when expiry is not after the analysis date. ApplyForwardFactors
            // then receives 0 as the numerator.
            double ret = 0, daysToExpiry;
            ret = 0;
            TimeSpan tp = expiryDate - analysisDate;
            // The span value is divided by 360 to get the time factor. For example, a span value
            // of 180 gives 0.5, and with rates of 5 and 1 the result is exp(4 * 0.01 * 0.5), about
            // 1.0202.
            daysToExpiry = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref tp, 160, '\u0092') / 360.0;
            // Rates are in percent, which is why they are multiplied by 0.01.
            if (daysToExpiry >= double.Epsilon)    //it's a breeze - basically returns EXP([R_DOM - R_FOR]T/100/360)
                ret = Math.Exp((riskFreeRate - foreignRiskFreeRate) * 0.01 * daysToExpiry);
            return ret;
        }

        /// <summary>
        /// Helper method for calculating the foreign currencies risk part of an option forward price, summarizes to EXP(-R_FOR*T/100/360)
        /// </summary>
        /// <param name="analysisDate"></param>
        /// <param name="expiryDate"></param>
        /// <param name="foreignRiskFreeRate"></param>
        /// <returns></returns>
        public static double CalculateTheoreticalForeignValueRiskTerm(DateTime analysisDate, DateTime expiryDate, double foreignRiskFreeRate)
        {
            TimeSpan tp = expiryDate - analysisDate;
            // Unlike the domestic term, there is no guard for an elapsed expiry here. A negative
            // span gives a factor above 1 when the foreign rate is positive.
            double ret = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref tp, 765, 'ˏ') / 360.0;
            return Math.Exp(-foreignRiskFreeRate * 0.01 * ret);
        }

        /// <summary>
        /// Returns the PnL for the given future price.
        /// </summary>
        /// <param name="xPrice">Future price at expiry</param>
        /// <param name="analysisDate">analysis date - the date on which this calculation is based on.</param>
        /// <param name="referencePrice"></param>
        /// <param name="showDividends"></param>
        /// <param name="selection"></param>
        /// <returns></returns>
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double avgPrice = 0, quantity = 0;
            double exchange = 0, payoff;

            if (IsDisposed)
                return 0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    avgPrice = AverageLoadPrice;
                    quantity = Quantity * PointValue * LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    avgPrice = PaperTradingAverageLoadPrice;
                    quantity = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    avgPrice = RealMarketAverageLoadPrice;
                    quantity = RealMarketQuantity * PointValue * LotSize;
                    break;
                default:
                    break;
            }

            // An unrecognised selection leaves the quantity at 0, which returns 0 here.
            if (Loader.CorrelationTracker.AbsoluteValue(quantity, 'ζ', 983) < double.Epsilon)
                return 0;

            // A non-zero strike replaces the trade average price as the reference, so the payoff
            // is measured against the contract rate.
            if (Loader.CorrelationTracker.AbsoluteValue(Strike, 'Ÿ', 281) > double.Epsilon)
                avgPrice = Strike;

            double dividends = 0;
            if (Underlying != null && Underlying.Dividends != null)
            {
                // Dividends due between the analysis date and expiry are removed from the price
                // before it is forwarded.
                dividends = PayoffHighlightElement.ComputeSum(Underlying.Dividends, analysisDate, m_expiryDate, 'θ', 1010);
                xPrice = xPrice - dividends;
            }

            //Calculate the FORWARD fair price for the given price the expiry of the underlying object
            double priceValue = CalculateForwardPayoff(analysisDate, ExpiryDate, xPrice, RiskFreeRate, ForeignRiskFreeRate, GetStateValue());

            // The payoff is divided by the price itself, which expresses it in the other currency
            // of the pair.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(xPrice, 'ŉ', 305))
                exchange = 1 / xPrice;
            else
                exchange = 1;

            // If the forwarded price fails its check, for example because it is 0 after expiry,
            // the unforwarded price is used instead.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(priceValue, 'Ζ', 1006))
                payoff = (priceValue - avgPrice) * quantity * exchange;
            else
                payoff = (xPrice - avgPrice) * quantity * exchange;

            return payoff;
        }

        /// <summary>
        /// Gets all the plot values for the given range for the next expiry payoff
        /// </summary>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        /// <param name="numSteps"></param>
        /// <param name="analysisDate"></param>
        /// <param name="showDividends"></param>
        /// <param name="selection"></param>
        /// <returns></returns>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double[] ret = null;
            double avgPrice = 0, quantity = 0;
            double exchange = 0;
            double localMin;
            double step;

            // A non-positive step count returns null, not an empty array, and a disposed object
            // also returns null.
            if (IsDisposed || numSteps < 1)
                return null;

            ret = new double[numSteps];

            avgPrice = 0;
            quantity = 0;
            switch (selection)
            {
                case TradeSelection.ALL:
                    avgPrice = AverageLoadPrice;
                    quantity = Quantity * PointValue * LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    avgPrice = PaperTradingAverageLoadPrice;
                    quantity = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    avgPrice = RealMarketAverageLoadPrice;
                    quantity = RealMarketQuantity * PointValue * LotSize;
                    break;
                default:
                    break;
            }

            // With no position the array is still returned, filled with zeros, so callers get a
            // flat line instead of null.
            if (Loader.CorrelationTracker.AbsoluteValue(quantity, 'ϓ', 946) < double.Epsilon)
                return ret;//just an empty line

            if (Loader.CorrelationTracker.AbsoluteValue(Strike, '\u0354', 821) > double.Epsilon)
                avgPrice = Strike;

            double dividends = 0;
            if (Underlying != null && Underlying.Dividends != null)
            {
                dividends = PayoffHighlightElement.ComputeSum(Underlying.Dividends, analysisDate, m_expiryDate, '˫', 673);
                xMax -= dividends;
                xMin -= dividends;
            }

            // The step is taken after the dividend shift, so both ends move by the same amount and
            // the spacing is unchanged.
            step = (xMax - xMin) / numSteps;
            localMin = xMin;

            //Calculate the FORWARD fair price for the given price the expiry of the underlying object
            double defaultForwardConstant = CalculateTheoreticalTimeRiskTerm(analysisDate, ExpiryDate, RiskFreeRate, ForeignRiskFreeRate);//doesn't change over the iteration
            double xAssetCurrency;
            double numerator = GetStateValue();
            // Each point is computed at the low edge of its interval, so the last point is xMax
            // minus one step and xMax itself is never reached. For example, xMin 90, xMax 110 and
            // numSteps 4 give step 5 and points 90, 95, 100 and 105.
            for (int i = 0; i < numSteps; i++)
            {
                // The payoff is scaled by the inverse of the point's own price rather than a fixed
                // rate, so points across the range are not linearly related.
                exchange = 1 / localMin;
                xAssetCurrency = ApplyForwardFactors(localMin, defaultForwardConstant, numerator);
                if (FXOptionEuropeanVanillaPut.ToInt64Value(xAssetCurrency, 'Ƥ', 476))
                    ret[i] = (xAssetCurrency - avgPrice) * quantity * exchange;
                else
                    ret[i] = (localMin - avgPrice) * quantity * exchange;
                localMin += step;
            }

            return ret;
        }

        /// <summary>
        /// Gets all the plot values for the given range for the next expiry payoff with ONE FIXED VOLATILTY used for all
        /// </summary>
        /// <param name="volatility"></param>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        /// <param name="numSteps"></param>
        /// <param name="analysisDate"></param>
        /// <param name="showDividends"></param>
        /// <param name="selection"></param>
        /// <returns></returns>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            //Note that we return the same payoff lines as in the non-fixed volatility base call, no adjustmnets here
            return GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);
        }
    }
}
