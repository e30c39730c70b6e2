/*
 * Prices a European up-and-in FX put whose barrier is checked at maturity, and fills in its
 * Greeks. CalculateMethod validates the inputs and builds a closed-form value from Black-Scholes
 * puts on the reflected spot H²/S, plus a call-spread term when the strike is above the barrier.
 * It then converts that value to the chosen premium convention. Delta, Gamma, Theta, Vega and Rho
 * come from OptionCalc.Barrier, and third-order Greeks come from a plain put scaled by the ratio
 * of barrier value to plain value. When UseSimulatedGreeks is set, Theta and Vega are instead
 * found by repricing a copy built through CreateCopy.
 */
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
    public class FXOptionCalcBarrierEuropeanPutUpIn : FXOptionCalcBarrier
    {
        /// <summary>
        /// Passed to the base SaveBinaryWriter as the tag written for this type.
        /// </summary>
        internal const int MAGIC_NUMBER = 201126942;

        /// <summary>
        /// The rates are held in percent and scaled by 0.01 inside CalculateMethod, so 4.0 here
        /// means a 4 percent foreign rate.
        /// </summary>
        public FXOptionCalcBarrierEuropeanPutUpIn()
            : base()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BARRIER;
            m_foreignRiskFreeRate = 4.0;
        }

        /// <summary>
        /// After base(rhs), only the class, series, method and future flag are set again here.
        /// </summary>
        public FXOptionCalcBarrierEuropeanPutUpIn(FXOptionCalcBarrierEuropeanPutUpIn rhs)
            : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanPutUpIn(this);
        }
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double intrinsicvalue;
            // The barrier is checked at maturity, so the put pays only once the price has reached
            // the upper barrier.
            intrinsicvalue = underlyingPrice >= UpperBarrier ? Math.Max(Strike - underlyingPrice, 0.0) : 0.0;
            return ConvertPayoffWithPremiumConvention(intrinsicvalue);
        }

        protected override bool CalculateMethod()
        {
            double S, K, H, V, b, mu, sigmaT, x, u1, u2, xPow, Ph, Pv, Pvc;
            double tv, tDelta, tGamma, tTheta, tVega, tRho;
            double vanna, charm, speed, zomma, color, veta, vomma, ultima;
            double ratio, P, Pvprime, Pvprimedelta;
            double cd, cu, theta_up, vega_up, rho_up;

            m_vvRatio = 1.0;
            S = UnderlyingPrice;
            K = Strike;
            H = UpperBarrier;
            // Returning false before any output is assigned leaves Price and the Greeks at their
            // previous values when the spot, strike or barrier is not positive.
            if (S <= 0.0 || K <= 0.0 || H <= 0.0)
                return false;
            // Volatility is stored in percent, so 20 becomes 0.20. It must be positive because V²
            // divides in xPow and V√T divides in the simple delta.
            V = Volatility * 0.01;
            if (V <= 0.0)
                return false;
            b = ForeignRiskFreeRate * 0.01;
            mu = Zhang_V();
            sigmaT = V * Math.Sqrt(m_yearsToExpiry);
            x = Math.Exp(-m_LLRiskFreeRate * m_yearsToExpiry);

            // u1 = H/S and u2 = H²/S is the spot reflected in the barrier. For example, S = 100
            // and H = 110 give u1 = 1.1 and u2 = 121, and xPow = u1^(2·mu/V²) weights the
            // reflected terms.
            u1 = H / S;
            u2 = H * u1;
            xPow = Math.Pow(u1, 2.0 * mu / (V * V));
            // Ph = max(H, K). For example, K = 105 and H = 110 give Ph = 110, while K = 120 gives
            // Ph = 120.
            Ph = Math.Max(H, K);
            Pvc = 0.0;
            // Pvc stays 0 unless K > H. In that case it is the call spread Ck − Ch minus (H − K)
            // times the discount factor times SNorm of the d-term at H.
            if (K > H)
            {
                double Ck = OptionCalc.BS_Call(S, K, m_yearsToExpiry, m_LLRiskFreeRate, b, V);
                double Ch = OptionCalc.BS_Call(S, H, m_yearsToExpiry, m_LLRiskFreeRate, b, V);
                Pvc = Ck - Ch - (H - K) * x * OptionCalc.SNorm(Zhang_DBS(S, H, mu, sigmaT));
            }
            // When K ≥ H, Ph equals K, so the subtracted (Ph − K) term vanishes and only the
            // reflected put remains before the xPow weighting.
            Pv = OptionCalc.BS_Put(u2, Ph, m_yearsToExpiry, m_LLRiskFreeRate, b, V);
            Pv -= (Ph - K) * x * OptionCalc.SNorm(-Zhang_DBS(u2, Ph, mu, sigmaT));
            Pv *= xPow;
            Pv += Pvc;

            // Compute third order partial greeks:
            OptionCalc.BS_PutThirdOrder(u2, K, m_yearsToExpiry, m_LLRiskFreeRate, b, V, out tv,
                out tDelta, out tGamma, out tTheta, out tVega, out tRho,
                out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);

            // ratio rescales the plain-put third-order Greeks to the barrier value. It falls back
            // to 1 when the plain value tv is not positive, which avoids dividing by zero.
            if (tv > 0.0)
                ratio = Pv / tv;
            else
                ratio = 1.0;

            // Pvprimedelta is the premium as a fraction of spot and is reused in the percent delta
            // conventions. Pvprime is the forward S·e^((r−b)T).
            Pvprimedelta = Pv / S;
            Pvprime = S * Math.Exp((m_LLRiskFreeRate - b) * m_yearsToExpiry);
            // For example, Pv = 2, S = 100 and K = 105 give 0.02 for PERCENT_FOREIGN, about 0.019
            // for PERCENT_DOMESTIC, about 0.00019 for FOREIGN_PER_DOMESTIC and 2 otherwise.
            switch (m_premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN:
                    P = Pvprimedelta;
                    break;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    P = Pv / K;
                    break;
                case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    P = Pv / (S * K);
                    break;
                default:
                    P = Pv;
                    break;
            }
            OptionCalc.Barrier(S, V, m_LLRiskFreeRate, b, m_yearsToExpiry, K, 0.0,
                H, m_barrierRebate, m_series, m_barrierKIO, m_barrierActive, out cd, out cu,
                out theta_up, out vega_up, out rho_up);

            // Simulated Greeks are taken from a copy that has simulation switched off, so its own
            // calculation does not clone again. The copy is recalculated one day later, then at
            // the original date with volatility one point higher, so each difference from P
            // reflects a single change.
            if (m_useSimulatedGreeks)
            {
                FXOptionCalcBarrierEuropeanPutUpIn cloneX;
                cloneX = this.CreateCopy() as FXOptionCalcBarrierEuropeanPutUpIn;
                try
                {
                    cloneX.m_useSimulatedGreeks = false;
                    cloneX.CalcEnabled = false;
                    cloneX.AnalysisDate = AnalysisDate.AddDays(1.0);
                    cloneX.CalcEnabled = true;
                    double priceNextDay = cloneX.Price;
                    cloneX.CalcEnabled = false;
                    cloneX.AnalysisDate = AnalysisDate;
                    cloneX.Volatility = Volatility + 1.0;
                    cloneX.CalcEnabled = true;
                    double priceVolUp = cloneX.Price;
                    theta_up = priceNextDay - P;
                    vega_up = priceVolUp - P;
                }
                finally
                {
                    // The copy is disposed even if repricing throws.
                    if (cloneX != null)
                        ((IDisposable)cloneX).Dispose();
                }
            }
            else
            {
                // The analytic vega is scaled to one volatility point and theta to one day. Rho
                // below is always scaled to one rate point.
                vega_up *= 0.01;
                theta_up *= ONE_OVER_365;
            }
            rho_up *= 0.01;
            // SPOT_PERCENT subtracts the premium fraction and FORWARD_PIPS scales by e^(bT).
            // FORWARD_PERCENT does both, and SIMPLE replaces delta with N(ln(F/K)/(V√T)). Any
            // other convention keeps the delta from Barrier.
            switch (m_deltaConvention)
            {
                case FXDeltaConvention.DELTA_SPOT_PERCENT:
                    cd -= Pvprimedelta;
                    break;
                case FXDeltaConvention.DELTA_FORWARD_PIPS:
                    cd = Math.Exp(b * m_yearsToExpiry) * cd;
                    break;
                case FXDeltaConvention.DELTA_FORWARD_PERCENT:
                    cd = Math.Exp(b * m_yearsToExpiry) * (cd - Pvprimedelta);
                    break;
                case FXDeltaConvention.DELTA_SIMPLE:
                    cd = OptionCalc.CumulativeDistributionFunction(Math.Log(Pvprime / K) / (V * Math.Sqrt(m_yearsToExpiry)));
                    break;
                default:
                    break;
            }

            // Price is published in premium-convention units, which are the same units the
            // simulated theta and vega differences are taken in.
            Price = P;
            Delta = cd;
            Gamma = cu;
            Theta = theta_up;
            Vega = vega_up;
            Rho = rho_up;
            Vanna = vanna * ratio;
            Charm = charm * ratio;
            Speed = speed * ratio;
            Zomma = zomma * ratio;
            Color = color * ratio;
            Veta = veta * ratio;
            Vomma = vomma * ratio;
            Ultima = ultima * ratio;
            return true;
        }

        public override bool UseSimulatedGreeks
        {
            get { return m_useSimulatedGreeks; }
            set { m_useSimulatedGreeks = value; }
        }

        /// <summary>
        /// Not applicable for this instrument.
        /// </summary>
        public override double LowerBarrier
        {
            get { return 0.0; }
            set { }
        }


        /// <summary>
        /// Writes the shared barrier state under this type's tag.
        /// </summary>
        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
