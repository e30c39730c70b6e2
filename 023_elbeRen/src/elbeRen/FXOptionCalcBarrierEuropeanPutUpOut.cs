/*
 * Prices a European up-and-out FX put whose barrier is checked at maturity, and fills in its
 * Greeks. CalculateMethod rejects non-positive inputs and values the option as a Black-Scholes put
 * at the larger of barrier and strike. It subtracts the same put on the reflected spot H²/S
 * weighted by (H/S)^(2·mu/V²), and corrects both for the gap between that level and the strike.
 * The value is then converted to the premium convention, and the first-order Greeks are taken from
 * OptionCalc.Barrier. When UseSimulatedGreeks is set, Theta and Vega are instead found by
 * repricing a copy made through CreateCopy.
 */
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
    public partial class FXOptionCalcBarrierEuropeanPutUpOut : FXOptionCalcBarrier
    {
        /// <summary>
        /// Passed to the base SaveBinaryWriter as the tag written for this type.
        /// </summary>
        internal const int MAGIC_NUMBER = 927326498;

        /// <summary>
        /// The rate fields are in percent, so 4.0 becomes 0.04 when CalculateMethod uses it as b.
        /// </summary>
        public FXOptionCalcBarrierEuropeanPutUpOut()
            : base()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
            m_exoticType = ExoticType.BARRIER;
            m_foreignRiskFreeRate = 4.0;
        }

        /// <summary>
        /// After base(rhs), only the class, series, method and future flag are set again here.
        /// </summary>
        public FXOptionCalcBarrierEuropeanPutUpOut(FXOptionCalcBarrierEuropeanPutUpOut rhs)
            : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanPutUpOut(this);
        }
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double intrinsicvalue;
            double H = UpperBarrier;
            // A barrier of zero or below is treated as absent, so the payoff is that of a plain
            // put. Otherwise a price strictly above H pays nothing and a price equal to H still
            // pays.
            if (H <= 0.0)
                intrinsicvalue = Math.Max(Strike - underlyingPrice, 0.0);
            else if (underlyingPrice > H)
                intrinsicvalue = 0.0;
            else
                intrinsicvalue = Math.Max(Strike - underlyingPrice, 0.0);
            return ConvertPayoffWithPremiumConvention(intrinsicvalue);
        }

        protected override bool CalculateMethod()
        {
            double S, K, H, V, b, mu, sigmaT, x, u1, u2, xPow, Ph, Pv;
            double tv, tDelta, tGamma, tTheta, tVega, tRho;
            double vanna, charm, speed, zomma, color, veta, vomma, ultima;
            double ratio, P, Pvprime, Pvprimedelta;
            double cd, cu, theta_up, vega_up, rho_up;

            m_vvRatio = 1.0;  // initialize to rvkRatio = 1.0
            S = UnderlyingPrice;
            K = Strike;
            H = UpperBarrier;
            // Without a barrier this pricer has no value and returns false, even though
            // GetPayoffAtExpiry accepts that case.
            if (S <= 0.0 || K <= 0.0 || H <= 0.0)
                return false;
            // 25 percent volatility becomes 0.25. A zero value is rejected because V² divides in
            // xPow.
            V = Volatility * 0.01;
            if (V <= 0.0)
                return false;
            b = ForeignRiskFreeRate * 0.01;
            mu = Zhang_V();
            sigmaT = V * Math.Sqrt(m_yearsToExpiry);
            x = Math.Exp(-m_LLRiskFreeRate * m_yearsToExpiry);

            // Calculate value of UPO:
            u1 = H / S;
            // For example, S = 100 and H = 120 give u1 = 1.2 and the reflected spot u2 = 144. Ph =
            // max(H, K) is the strike of both Black-Scholes puts.
            u2 = H * u1;
            xPow = Math.Pow(u1, 2.0 * mu / (V * V));
            Ph = Math.Max(H, K);
            double PS = OptionCalc.BS_Put(S, Ph, m_yearsToExpiry, m_LLRiskFreeRate, b, V);
            double Pl = OptionCalc.BS_Put(u2, Ph, m_yearsToExpiry, m_LLRiskFreeRate, b, V);

            // nl and nu are the SNorm weights at the real and reflected spots.
            double nl = OptionCalc.SNorm(-Zhang_DBS(S, Ph, mu, sigmaT));
            double nu = OptionCalc.SNorm(-Zhang_DBS(u2, Ph, mu, sigmaT));
            // Pv = PS − xPow·Pl − (Ph − K)·x·(nl − xPow·nu). When K ≥ H, Ph equals K and the last
            // term is zero, leaving only the put minus its weighted reflection.
            Pv = PS - xPow * Pl;
            Pv -= (Ph - K) * x * (nl - xPow * nu);

            // Compute third order partial greeks:
            OptionCalc.BS_PutThirdOrder(S, K, m_yearsToExpiry, m_LLRiskFreeRate, b, V, out tv,
                out tDelta, out tGamma, out tTheta, out tVega, out tRho,
                out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);

            // The ratio of barrier value to plain value scales the third-order Greeks, falling
            // back to 1 when the plain value is not positive.
            if (tv > 0.0)
                ratio = Pv / tv;
            else
                ratio = 1.0;

            Pvprimedelta = Pv / S;
            Pvprime = S * Math.Exp((m_LLRiskFreeRate - b) * m_yearsToExpiry);
            // For example, Pv = 3, S = 100 and K = 90 give 0.03 for PERCENT_FOREIGN, about 0.033
            // for PERCENT_DOMESTIC, about 0.00033 for FOREIGN_PER_DOMESTIC and 3 otherwise.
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

            // The copy runs with simulation off so its own calculation cannot clone again. Its
            // date is moved one day, then restored before volatility is raised one point, so theta
            // and vega are one-step differences from P.
            if (m_useSimulatedGreeks)
            {
                FXOptionCalcBarrierEuropeanPutUpOut cloneX;
                cloneX = this.CreateCopy() as FXOptionCalcBarrierEuropeanPutUpOut;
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
                    // Disposal runs even when repricing fails.
                    if (cloneX != null)
                        ((IDisposable)cloneX).Dispose();
                }
            }
            else
            {
                // Analytic vega is per volatility point and theta per day. Rho is scaled by 0.01
                // in both paths.
                vega_up *= 0.01;
                theta_up *= ONE_OVER_365;
            }
            rho_up *= 0.01;
            // The percent conventions subtract the premium fraction Pv/S, and the forward
            // conventions multiply by e^(bT). SIMPLE replaces delta with N(ln(F/K)/(V√T)) using
            // the forward Pvprime.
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

            // Price is in premium-convention units, and Delta through Rho come from Barrier after
            // the adjustments above.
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
