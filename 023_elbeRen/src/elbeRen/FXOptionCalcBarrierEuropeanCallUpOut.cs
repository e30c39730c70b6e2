/*
 * Prices a European FX call that pays nothing if spot is above an upper barrier at expiry, with
 * the lower barrier fixed at zero. CalculateMethod checks its inputs and zeroes every output when
 * the barrier is at or below the strike. Otherwise it builds the value wPrime from Black-Scholes
 * calls at the strike and the barrier, minus a term priced at the reflected spot b²/s and scaled
 * by f. It then converts wPrime by the premium convention and takes first-order greeks from
 * OptionCalc.Barrier, or reprices a copy when simulated greeks are on. Higher-order greeks come
 * from the reflected call scaled by wPrime/u_0.
 */
using System.IO;
using System;
using DataFeed;
using renlaVel;

namespace elbeRen
{
    public class FXOptionCalcBarrierEuropeanCallUpOut : FXOptionCalcBarrier
    {
        /// <summary>
        /// Passed to the base SaveBinaryWriter overload by SaveBinaryWriter below; the put
        /// double-out class passes a different value.
        /// </summary>
        internal const Int32 MAGIC_NUMBER = 169092035;

        #region CONSTRUCTORS

        /// <summary>
        /// The foreign rate default of 4.0 is in percent, since CalculateMethod multiplies it by
        /// 0.01.
        /// </summary>
        public FXOptionCalcBarrierEuropeanCallUpOut()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
            m_exoticType = ExoticType.BARRIER;
            m_foreignRiskFreeRate = 4.0;
        }

        /// <summary>
        /// The barrier flags, exotic type and foreign rate set by the default constructor are not
        /// reassigned here, so the copy holds whatever base(rhs) leaves in them.
        /// </summary>
        public FXOptionCalcBarrierEuropeanCallUpOut(FXOptionCalcBarrierEuropeanCallUpOut rhs) : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        #endregion

        /// <summary>
        /// Always reads 0.0 and the setter discards its value, so only UpperBarrier affects pricing
        /// and payoff.
        /// </summary>
        public override double LowerBarrier
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }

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

        /// <summary>
        /// CalculateMethod uses this copy to reprice for simulated theta and vega.
        /// </summary>
        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanCallUpOut(this);
        }

        /// <summary>
        /// A barrier of zero or less means no barrier, which gives a plain call. With strike 1.10
        /// and barrier 1.25: spot 1.20 pays 0.10, spot 1.30 pays 0, and spot exactly 1.25 pays 0.15
        /// because the test is a strict greater-than.
        /// </summary>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double payoff = 0.0;

            double barrier = UpperBarrier;

            if (barrier <= 0.0)
            {
                payoff = Math.Max(underlyingPrice - Strike, 0.0);
            }
            else if (underlyingPrice > barrier)
            {
                payoff = 0.0;
            }
            else
            {
                payoff = Math.Max(underlyingPrice - Strike, 0.0);
            }

            return ConvertPayoffWithPremiumConvention(payoff);

        }

        /// <summary>
        /// Returns false on non-positive spot, strike, barrier or volatility and leaves the greeks
        /// unassigned; m_vvRatio is still set to 1.0 first.
        /// </summary>
        protected override bool CalculateMethod()
        {
            m_vvRatio = 1.0;

            double s = UnderlyingPrice;
            double k = Strike;
            double b = UpperBarrier;

            if (s <= 0.0) return false;
            if (k <= 0.0) return false;
            if (b <= 0.0) return false;
            // The call only pays above k and below b, so with b <= k the payoff is zero everywhere
            // and all outputs are zero.
            if (b <= k)
            {
                Price = 0.0;
                Delta = 0.0;
                Gamma = 0.0;
                Theta = 0.0;
                Vega = 0.0;
                Rho = 0.0;
                Vanna = 0.0;
                Charm = 0.0;
                Speed = 0.0;
                Zomma = 0.0;
                Color = 0.0;
                Veta = 0.0;
                Vomma = 0.0;
                Ultima = 0.0;
                return true;
            }

            // Volatility is in percent, so 12 becomes 0.12.
            double v = Volatility * 0.01;
            if (v <= 0.0) return false;

            double r_f = ForeignRiskFreeRate * 0.01;
            double mu = Zhang_V();
            double vSqrtT = v * Math.Sqrt(m_yearsToExpiry);
            double discount = Math.Exp(-m_LLRiskFreeRate * m_yearsToExpiry);

            // For s = 1.20 and b = 1.25: w ≈ 1.0417 and wb = b²/s ≈ 1.3021, the reflected spot.
            double w = b / s;
            double wb = b * w;

            double f = Math.Pow(w, 2.0 * mu / (v * v));
            double call_s_k = OptionCalc.BS_Call(s, k, m_yearsToExpiry, m_LLRiskFreeRate, r_f, v);
            double call_s_b = OptionCalc.BS_Call(s, b, m_yearsToExpiry, m_LLRiskFreeRate, r_f, v);
            double call_wb_b = OptionCalc.BS_Call(wb, b, m_yearsToExpiry, m_LLRiskFreeRate, r_f, v);

            double u_0, u_B, u_K, u_t, u_T, u_r, u_uf, u_tf, u_y, u_tB, u_Tt, u_tr, u_TT, u_yB;
            
            // Derivatives of the call at the reflected spot wb and strike k; u_0 is its value, and
            // the others feed the higher-order greeks below.
            OptionCalc.BS_CallThirdOrder(wb, k, m_yearsToExpiry, m_LLRiskFreeRate, r_f, v, out u_0, out u_B, out u_K, out u_t, out u_T, out u_r, out u_uf, out u_tf, out u_y, out u_tB, out u_Tt, out u_tr, out u_TT, out u_yB);

            double wPrime = call_s_k - call_s_b - (b - k) * discount * OptionCalc.SNorm(Zhang_DBS(s, b, mu, vSqrtT))
                - f * (u_0 - call_wb_b - (b - k) * discount * OptionCalc.SNorm(Zhang_DBS(b, s, mu, vSqrtT)));

            #region GREEKS

            // Falls back to 1.0 when u_0 is not positive, which avoids dividing by zero.
            double greekRatio = (u_0 > 0.0) ? wPrime / u_0 : 1.0;
            double price = 0.0;
            double wPrimeSpot = wPrime / s;
            double forward = s * Math.Exp((m_LLRiskFreeRate - r_f) * m_yearsToExpiry);

            // With wPrime 0.02, k 1.10 and s 1.20: domestic-per-foreign 0.02, percent-domestic ≈
            // 0.01818, percent-foreign ≈ 0.01667, foreign-per-domestic 0.02/1.32 ≈ 0.01515.
            // Unknown conventions fall to the first case.
            switch (m_premiumConvention)
            {
                default:
                case FXPremiumConvention.DOMESTIC_PER_FOREIGN:
                    price = wPrime;
                    break;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    price = wPrime / k;
                    break;
                case FXPremiumConvention.PERCENT_FOREIGN:
                    price = wPrimeSpot;
                    break;
                case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    price = wPrime / (s * k);
                    break;
            }

            double delta, gamma, theta, vega, rho;

            // The lower barrier goes in as 0.0 whatever LowerBarrier holds.
            OptionCalc.Barrier(s, v, m_LLRiskFreeRate, r_f, m_yearsToExpiry, k, 0.0, b, m_barrierRebate, m_series, m_barrierKIO, m_barrierActive, out delta, out gamma, out theta, out vega, out rho);

            if (m_useSimulatedGreeks)
            {
                // The clone has simulated greeks turned off so its own CalculateMethod skips this
                // block. CalcEnabled is switched off while an input changes and on again before
                // Price is read.
                using (FXOptionCalcBarrierEuropeanCallUpOut clonedOption = CreateCopy() as FXOptionCalcBarrierEuropeanCallUpOut)
                {
                    clonedOption.m_useSimulatedGreeks = false;
                    clonedOption.CalcEnabled = false;
                    clonedOption.AnalysisDate = AnalysisDate.AddDays(1.0);

                    clonedOption.CalcEnabled = true;
                    double pricePlusDay = clonedOption.Price;
                    clonedOption.CalcEnabled = false;
                    // The date is restored before the volatility bump, so vega measures only the
                    // one-point volatility change.
                    clonedOption.AnalysisDate = AnalysisDate;

                    clonedOption.Volatility = Volatility + 1.0;
                    clonedOption.CalcEnabled = true;
                    double pricePlusVol = clonedOption.Price;

                    // Both are differences of the clone's Price and the converted price, so they
                    // are per day and per volatility point in the premium convention.
                    theta = pricePlusDay - price;
                    vega = pricePlusVol - price;
                }
            }
            else
            {
                // Scales the analytic vega to one volatility point and theta to one day.
                vega *= 0.01;
                theta *= ONE_OVER_365;
            }

            #region OtherGreeks

            rho *= 0.01;

            // Unlisted conventions keep the spot delta from OptionCalc.Barrier. The percent
            // variants subtract the premium per unit of spot, the forward variants scale by
            // exp(r_f·T), and the simple delta ignores the barrier.
            switch (m_deltaConvention)
            {
                default:
                    break;
                case FXDeltaConvention.DELTA_SPOT_PERCENT:
                    delta -= wPrimeSpot;
                    break;
                case FXDeltaConvention.DELTA_FORWARD_PIPS:
                    delta = Math.Exp(r_f * m_yearsToExpiry) * delta;
                    break;
                case FXDeltaConvention.DELTA_FORWARD_PERCENT:
                    delta = Math.Exp(r_f * m_yearsToExpiry) * (delta - wPrimeSpot);
                    break;
                case FXDeltaConvention.DELTA_SIMPLE:
                    delta = OptionCalc.CumulativeDistributionFunction(Math.Log(forward / k) / (v * Math.Sqrt(m_yearsToExpiry)));
                    break;
            }

            Price = price;
            Delta = delta;
            Gamma = gamma;
            Theta = theta;
            Vega = vega;
            Rho = rho;
            // Greeks of the reflected call, scaled by the ratio of barrier value to reflected-call
            // value.
            Vanna = u_uf * greekRatio;
            Charm = u_tf * greekRatio;
            Speed = u_y * greekRatio;
            Zomma = u_tB * greekRatio;
            Color = u_Tt * greekRatio;
            Veta = u_tr * greekRatio;
            Vomma = u_TT * greekRatio;
            Ultima = u_yB * greekRatio;

            #endregion OtherGreeks

            #endregion GREEKS

            return true;
        }

        #region SERIALIZATION

        /// <summary>
        /// Writes this type's data under MAGIC_NUMBER.
        /// </summary>
        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }

        #endregion
    }
}
