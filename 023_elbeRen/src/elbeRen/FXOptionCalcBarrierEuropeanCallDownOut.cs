/*
 * Prices a European down-and-out FX call and its Greeks. The price comes from a closed-form
 * formula that subtracts a barrier-reflected call from a vanilla call. The result is then
 * expressed in the chosen premium convention. First-order Greeks come from OptionCalc.Barrier, or
 * from re-pricing a copy of this object when simulated Greeks are on. Third-order Greeks are
 * vanilla call Greeks scaled by the ratio of the barrier price to the vanilla price.
 */
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
    public class FXOptionCalcBarrierEuropeanCallDownOut : FXOptionCalcBarrier
    {
        /// <summary>
        /// Tag handed to the shared SaveBinaryWriter overload so the serialised record identifies
        /// this calculator type.
        /// </summary>
        internal const int MAGIC_NUMBER = 0x30280E3D;
        /// <summary>
        /// A down-and-out call has only a lower barrier, so the upper barrier always reads zero and
        /// assignments are ignored.
        /// </summary>
        public override double UpperBarrier { get { return 0; } set { } }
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

        public FXOptionCalcBarrierEuropeanCallDownOut() : base()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
            m_exoticType = ExoticType.BARRIER;
            // Stored in percent; CalculateMethod multiplies by 0.01, so 4.0 becomes a foreign rate
            // of 0.04.
            m_foreignRiskFreeRate = 4.0;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="rhs">FXOptionCalcBarrierEuropeanCallDownOut object.</param>

        public FXOptionCalcBarrierEuropeanCallDownOut(FXOptionCalcBarrierEuropeanCallDownOut rhs) : base(rhs)
        {
            // Only these four settings are re-applied here; exotic, barrier and rate fields are
            // left to the base copy constructor.
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanCallDownOut(this);
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double payoff;

            double barrier = LowerBarrier;
            // A non-positive lower barrier means no barrier, so the payoff falls back to a plain
            // call. Example: with strike 100 and barrier 90, spot 110 pays 10, spot 85 pays 0
            // (knocked out), and spot 95 pays 0 because the call is out of the money.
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

            // The raw payoff is in numeraire units and is converted to the same premium convention
            // that CalculateMethod uses for Price.
            return ConvertPayoffWithPremiumConvention(payoff);
        }

        protected override bool CalculateMethod()
        {
            m_vvRatio = 1.0;

            double underlyingPrice = UnderlyingPrice;
            double strike = Strike;
            double updown = LowerBarrier;

            // Written as negated comparisons so that NaN inputs are rejected along with zero and
            // negative ones; returning false leaves the outputs unset.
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
            // higher is H/S and cross is H²/S, the spot reflected through the barrier. For
            // example, S=100 and H=90 give 0.9 and 81.
            var higher = updown / underlyingPrice;
            var cross = updown * higher;
            var exponent = 2 * V / (sigma * sigma);
            // Weight of the reflected term, (H/S) raised to 2V/σ², where V comes from Zhang_V.
            var ratio = Math.Pow(higher, exponent);

            // When the barrier lies below the strike (K=100, H=90), X equals K and the correction
            // term added below is zero. When the barrier is above the strike (H=110), the call is
            // struck at 110, and the 10-unit gap is added back as a digital-style term.
            var strike_x2 = Math.Max(updown, strike);
            double Black_Scholes_PV;

            var plain_call = OptionCalc.BS_Call(underlyingPrice, strike_x2, t, m_LLRiskFreeRate, q, sigma);
            var barrier_call = OptionCalc.BS_Call(cross, strike_x2, t, m_LLRiskFreeRate, q, sigma);
            // Vanilla call minus the weighted reflected call, both struck at X.
            double hybrid = plain_call - ratio * barrier_call;

            var CDF_M_d1x = OptionCalc.SNorm(Zhang_DBS(underlyingPrice, strike_x2, V, mu));
            var CDF_M_d2x = OptionCalc.SNorm(Zhang_DBS(cross, strike_x2, V, mu));
            // Each digital term pairs spot with the reflected spot, using the same ratio as the
            // call terms.
            hybrid += (strike_x2 - strike) * discount * (CDF_M_d1x - ratio * CDF_M_d2x);

            // Third-order Greeks are taken from a vanilla call on spot, then scaled
            // by Black_Scholes_PV below.
            OptionCalc.BS_CallThirdOrder(underlyingPrice, strike, t, m_LLRiskFreeRate, q, sigma,
            out double callPrice, out double callDelta, out double callGamma, out double callTheta, out double callVega, out double callRho,
            out double callVanna, out double callCharm, out double callSpeed, out double callZomma,
            out double callColor, out double callVeta, out double callVomma, out double callUltima);

            // The scale is used only for the third-order Greeks; 1.0 guards against dividing by a
            // zero vanilla price.
            if (callPrice > 0.0)
                Black_Scholes_PV = hybrid / callPrice;
            else
                Black_Scholes_PV = 1.0;

            double OS_Price = 0.0;
            // base_Price is the numeraire price divided by spot, shared by the PERCENT_FOREIGN
            // premium and the percent delta adjustments.
            double base_Price = hybrid / underlyingPrice;
            double baseToNumeraireForwardRate = underlyingPrice * Math.Exp((m_LLRiskFreeRate - q) * t);

            /* CO-4779 - Accounting for the "premium convention" input - hybrid will
            be changed from numeraire to the chosen convention */
            switch (m_premiumConvention)
            {
                // Example: hybrid 2, S 1.25, K 1.3 gives 1.6 percent foreign, about 1.538 percent
                // domestic, and about 1.231 foreign per domestic. Any other convention keeps the
                // numeraire value.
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

            // The lower barrier is passed as updown and the upper as 0.0, matching this
            // one-barrier contract.
            OptionCalc.Barrier(underlyingPrice, sigma, m_LLRiskFreeRate, q, t, strike, updown, 0.0, m_barrierRebate, m_series, m_barrierKIO,
            m_barrierActive, out double Barrier_Delta, out double Barrier_Gamma, out double Barrier_Theta, out double Barrier_Vega, out double Barrier_Rho);

            if (m_useSimulatedGreeks)
            {
                // Create a temporary call
                using (FXOptionCalcBarrierEuropeanCallDownOut tempCall = CreateCopy() as FXOptionCalcBarrierEuropeanCallDownOut)
                {
                    // Turning simulation off in the copy stops its own CalculateMethod from
                    // creating yet another copy.
                    tempCall.m_useSimulatedGreeks = false;

                    // Get the calc-enabled switch right.
                    tempCall.CalcEnabled = false;

                    // Tomorrow

                    //-------------  THETA  -----------------
                    tempCall.AnalysisDate = AnalysisDate.AddDays(1.0);
                    tempCall.CalcEnabled = true;
                    double Next_Price = tempCall.Price;
                    tempCall.CalcEnabled = false;
                    // The date is restored before the volatility bump so that vega measures only
                    // the one-point volatility change.
                    tempCall.AnalysisDate = AnalysisDate;

                    //-------------  VEGA  -----------------
                    tempCall.Volatility = Volatility + 1.0;
                    tempCall.CalcEnabled = true;
                    double New_Price = tempCall.Price;

                    // Both simulated Greeks are one-step differences against OS_Price: one day for
                    // theta and one volatility point for vega.
                    Barrier_Theta = Next_Price - OS_Price;
                    Barrier_Vega = New_Price - OS_Price;
                }
            }
            else
            {
                // The analytic values are rescaled to one volatility point and one calendar day,
                // matching the simulated step sizes.
                Barrier_Vega *= 0.01;
                Barrier_Theta *= ONE_OVER_365;
            }

            // Rho is rescaled to a one-percentage-point rate move.
            Barrier_Rho *= 0.01;

            switch (m_deltaConvention)
            {
                // Percent deltas subtract the premium in foreign terms, and forward deltas
                // multiply by e^(qt). Any convention not listed keeps the analytic delta.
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
                    // Simple delta is N(ln(F/K)/(σ√t)), using the forward F = S·e^((r−q)t)
                    // computed earlier.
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

            // Every path past the input checks reports success.
            results = true;
            return results;
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
