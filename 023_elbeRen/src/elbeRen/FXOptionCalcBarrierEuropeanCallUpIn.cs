/*
 * Prices a European up-and-in FX call and its Greeks. When the barrier is at or below the strike,
 * the price reduces to a call struck at the strike. Otherwise the price is a vanilla call struck
 * at the barrier plus a digital term and a reflected knock-in component. The result is expressed
 * in the chosen premium convention. First-order Greeks come from OptionCalc.Barrier, or from
 * re-pricing a copy when simulated Greeks are on. Third-order Greeks are vanilla call Greeks
 * scaled by the ratio of the barrier price to the vanilla price.
 */
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
    public partial class FXOptionCalcBarrierEuropeanCallUpIn : FXOptionCalcBarrier
    {
        /// <summary>
        /// Tag handed to the shared SaveBinaryWriter overload so the serialised record identifies
        /// this calculator type.
        /// </summary>
        internal const int MAGIC_NUMBER = 0x370D634D;
        /// <summary>
        /// An up-and-in call has only an upper barrier, so the lower barrier always reads zero and
        /// assignments are ignored.
        /// </summary>
        public override double LowerBarrier { get { return 0; } set { } }
        public override bool UseSimulatedGreeks
        {
            get
            {
                return m_useSimulatedGreeks;
            }
            set
            {
                m_useSimulatedGreeks = value;
            }
        }

        public FXOptionCalcBarrierEuropeanCallUpIn() : base()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BARRIER;
            // Stored in percent and multiplied by 0.01 in CalculateMethod.
            m_foreignRiskFreeRate = 4.0;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="rhs">FXOptionCalcBarrierEuropeanCallUpIn object.</param>

        public FXOptionCalcBarrierEuropeanCallUpIn(FXOptionCalcBarrierEuropeanCallUpIn rhs) : base(rhs)
        {
            // Only these four settings are re-applied; the remaining state is left to the base
            // copy constructor.
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanCallUpIn(this);
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double payoff;

            double barrier = UpperBarrier;

            // A non-positive upper barrier is treated as no barrier and pays a plain call.
            // Example: with strike 100 and barrier 110, spot 120 pays 20, and spot 105 pays 0
            // because it is below the barrier. With barrier 90 and spot 95, the barrier is reached
            // but the call is out of the money, so it pays 0.
            if (barrier > 0.0)
            {
                if (underlyingPrice >= barrier)
                {
                    double underlying_minus_strike = underlyingPrice - Strike;
                    double zero = 0.0;
                    double call = Math.Max(underlying_minus_strike, zero);
                    payoff = call;
                }
                else
                    payoff = 0.0;
            }
            else
                payoff = Math.Max(underlyingPrice - Strike, 0.0);

            // The payoff is converted to the same premium convention that CalculateMethod applies
            // to Price.
            return ConvertPayoffWithPremiumConvention(payoff);
        }

        protected override bool CalculateMethod()
        {
            m_vvRatio = 1.0;

            double underlyingPrice = UnderlyingPrice;
            double strike = Strike;
            double updown = UpperBarrier;

            // Negated comparisons reject NaN as well as zero and negative spot, strike or barrier;
            // returning false leaves the outputs unset.
            if (!(underlyingPrice > 0.0) || !(strike > 0.0) || !(updown > 0.0))
                return false;

            var sigma = Volatility * 0.01;
            if (!(sigma > 0.0))
                return false;

            double t = m_yearsToExpiry;
            var q = ForeignRiskFreeRate * 0.01;
            var V = Zhang_V();
            var mu = sigma * Math.Sqrt(t);
            var discount = Math.Exp(-m_LLRiskFreeRate * t);
            // higher is H/S and cross is H²/S, the reflected spot. For example, S=100 and H=110
            // give 1.1 and 121.
            var higher = updown / underlyingPrice;
            var cross = updown * higher;
            var exponent = 2 * V / (sigma * sigma);
            // The reflected terms are weighted by (H/S) raised to 2V/σ².
            var ratio = Math.Pow(higher, exponent);

            // X is max(H, K). When H ≤ K, X equals K, the digital term below vanishes, and
            // barrier_in stays 0, so the price is the call on spot struck at K.
            var strike_x2 = Math.Max(updown, strike);
            double Black_Scholes_PV;

            double barrier_in = 0.0;

            // The knock-in component exists only when the barrier is above the strike. It uses
            // reflected puts struck at K and at H, plus a digital term for the H−K gap.
            if (updown > strike)
            {
                double option_in_1 = OptionCalc.BS_Put(cross, strike, t, m_LLRiskFreeRate, q, sigma);
                double option_in_2 = OptionCalc.BS_Put(cross, updown, t, m_LLRiskFreeRate, q, sigma);
                // Zhang_DBS takes the barrier first and spot second here, the reverse of the order
                // used in the terms below.
                barrier_in = ratio * (option_in_1 - option_in_2 + (updown - strike) * discount * OptionCalc.SNorm(-Zhang_DBS(updown, underlyingPrice, V, mu)));
            }

            // A call struck at X, plus the (X−K) digital term, plus the knock-in component.
            double hybrid = OptionCalc.BS_Call(underlyingPrice, strike_x2, t, m_LLRiskFreeRate, q, sigma);
            hybrid += (strike_x2 - strike) * discount * OptionCalc.SNorm(Zhang_DBS(underlyingPrice, strike_x2, V, mu));
            hybrid += barrier_in;

            // Third-order Greeks are taken from a vanilla call on the current spot, then scaled
            // by Black_Scholes_PV.
            OptionCalc.BS_CallThirdOrder(underlyingPrice, strike, t, m_LLRiskFreeRate, q, sigma,
            out double callPrice, out double callDelta, out double callGamma, out double callTheta, out double callVega, out double callRho,
            out double callVanna, out double callCharm, out double callSpeed, out double callZomma,
            out double callColor, out double callVeta, out double callVomma, out double callUltima);

            // The scale feeds only the third-order Greeks; 1.0 guards against a zero vanilla
            // price.
            if (callPrice > 0.0)
                Black_Scholes_PV = hybrid / callPrice;
            else
                Black_Scholes_PV = 1.0;

            double OS_Price = 0.0;
            // The numeraire price divided by spot, reused by the PERCENT_FOREIGN premium and the
            // percent delta conventions.
            double base_Price = hybrid / underlyingPrice;
            double baseToNumeraireForwardRate = underlyingPrice * Math.Exp((m_LLRiskFreeRate - q) * t);

            /* CO-4779 - Accounting for the "premium convention" input - hybrid will
		    be changed from numeraire to the chosen convention */
            switch (m_premiumConvention)
            {
                // Example: hybrid 3, S 1.2, K 1.25 gives 2.5 percent foreign, 2.4 percent
                // domestic, and 2.0 foreign per domestic. Other conventions keep the numeraire
                // value.
                case FXPremiumConvention.PERCENT_FOREIGN:
                    OS_Price = base_Price;
                    break;

                case FXPremiumConvention.PERCENT_DOMESTIC:
                    OS_Price = hybrid / strike;
                    break;

                case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    OS_Price = hybrid / (underlyingPrice * strike);
                    break;

                default:
                    OS_Price = hybrid;
                    break;
            }

            bool results;

            // The lower barrier is passed as 0.0 and the upper as updown, the reverse of the
            // down-and-out call.
            OptionCalc.Barrier(underlyingPrice, sigma, m_LLRiskFreeRate, q, t, strike, 0.0, updown, m_barrierRebate, m_series, m_barrierKIO,
            m_barrierActive, out double Barrier_Delta, out double Barrier_Gamma, out double Barrier_Theta, out double Barrier_Vega, out double Barrier_Rho);

            if (m_useSimulatedGreeks)
            {
                // Create a temporary call
                using (FXOptionCalcBarrierEuropeanCallUpIn tempCall = CreateCopy() as FXOptionCalcBarrierEuropeanCallUpIn)
                {
                    // Clearing the flag in the copy keeps its own calculation analytic and stops
                    // it from making further copies.
                    tempCall.m_useSimulatedGreeks = false;
                    // Get the calc-enabled switch right.
                    tempCall.CalcEnabled = false;

                    // Tomorrow

                    //-------------  THETA  -----------------
                    tempCall.AnalysisDate = AnalysisDate.AddDays(1.0);
                    tempCall.CalcEnabled = true;
                    double Next_Price = tempCall.Price;
                    tempCall.CalcEnabled = false;
                    // The date is restored before the volatility bump so that vega reflects only
                    // the volatility change.
                    tempCall.AnalysisDate = AnalysisDate;

                    //-------------  VEGA  -----------------
                    tempCall.Volatility = Volatility + 1.0;
                    tempCall.CalcEnabled = true;
                    double New_Price = tempCall.Price;

                    // The simulated Greeks are differences against OS_Price for a one-day step and
                    // a one-volatility-point step.
                    Barrier_Theta = Next_Price - OS_Price;
                    Barrier_Vega = New_Price - OS_Price;
                }
            }
            else
            {
                // The analytic values are rescaled to per volatility point and per calendar day,
                // the same steps as the simulated path.
                Barrier_Vega *= 0.01;
                Barrier_Theta *= ONE_OVER_365;
            }

            // Rho is expressed per one percentage point of rate.
            Barrier_Rho *= 0.01;

            switch (m_deltaConvention)
            {
                // Percent deltas remove the premium in foreign terms, and forward deltas scale by
                // e^(qt). Unlisted conventions keep the analytic delta.
                case FXDeltaConvention.DELTA_SPOT_PERCENT:
                    Barrier_Delta -= base_Price;
                    break;

                case FXDeltaConvention.DELTA_FORWARD_PIPS:
                    Barrier_Delta = Math.Exp(q * t) * Barrier_Delta;
                    break;

                case FXDeltaConvention.DELTA_FORWARD_PERCENT:
                    Barrier_Delta = Math.Exp(q * t) * (Barrier_Delta - base_Price);
                    break;

                case FXDeltaConvention.DELTA_SIMPLE:
                    // N(ln(F/K)/(σ√t)), with F the forward computed from spot, both rates and t.
                    Barrier_Delta = OptionCalc.CumulativeDistributionFunction(Math.Log(baseToNumeraireForwardRate / strike) / (sigma * Math.Sqrt(t)));
                    break;
            }

            // Done

            Price = OS_Price;
            Delta = Barrier_Delta;
            Gamma = Barrier_Gamma;
            Theta = Barrier_Theta;
            Vega = Barrier_Vega;
            Rho = Barrier_Rho;

            Vanna = callVanna * Black_Scholes_PV;
            Charm = callCharm * Black_Scholes_PV;
            Speed = callSpeed * Black_Scholes_PV;
            Zomma = callZomma * Black_Scholes_PV;
            Color = callColor * Black_Scholes_PV;
            Veta = callVeta * Black_Scholes_PV;
            Vomma = callVomma * Black_Scholes_PV;
            Ultima = callUltima * Black_Scholes_PV;

            // Once the inputs pass validation, the method always reports success.
            results = true;
            return results;
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
