/*
 * Prices a European FX call with Black-Scholes using a domestic and a foreign rate. The premium is
 * expressed in the chosen premium convention and the delta in the chosen delta convention, and the
 * higher Greeks are scaled per day or per volatility point. When simulated Greeks are enabled (the
 * default), analytic theta and vega are replaced by the price changes of a copy that is repriced
 * one day later and one volatility point higher. Results are published in a finally block, so an
 * early return or a swallowed exception publishes whatever the zero-initialised locals hold at
 * that point.
 */
using System;
using DataFeed;

namespace elbeRen
{
    public class FXOptionCalcVanillaBlackScholesCall : OptionCalc
    {

        #region Constructors

        public FXOptionCalcVanillaBlackScholesCall()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        /// <summary>
        /// Besides the base state, the copy keeps the source's simulated-Greeks setting; rhs is
        /// checked for null before that field is read.
        /// </summary>
        public FXOptionCalcVanillaBlackScholesCall(FXOptionCalcVanillaBlackScholesCall rhs) : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;

            if (rhs != null)
            {
                m_UseSimulatedGreeks = rhs.m_UseSimulatedGreeks;
            }
        }

        #endregion

        #region Methods / Functions

        public override OptionCalc CreateCopy()
        {
            FXOptionCalcVanillaBlackScholesCall copy = new FXOptionCalcVanillaBlackScholesCall(this);
            return copy;
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // The intrinsic call value max(S−K, 0) is passed through
            // ConvertPayoffWithPremiumConvention.
            return ConvertPayoffWithPremiumConvention(FXOptionCalcVanillaBlackScholesPut.max(underlyingPrice - Strike, 0.0));
        }

        protected override bool CalculateMethod()
        {
            double pv = 0, delta = 0, gamma = 0, theta = 0, vega = 0, rho = 0, vanna = 0;
            double charm = 0, speed = 0, zomma = 0, color = 0, veta = 0, vomma = 0, ultima = 0;

            try
            {
                if (Math.Sqrt(m_strike) < 0.0)
                    return true;

                // A zero spot or a zero time to expiry returns before the log and the divisions by
                // sigma·√T; the finally block then publishes zeros.
                if (Math.Sqrt(m_underlyingPrice) < double.Epsilon)
                    return true;

                if (m_yearsToExpiry < double.Epsilon)
                    return true;

                // Theoretical
                {
                    double S, K, r_d, r_f, T, sig, sig_phi, sqrtT, Denoai, d1, d2, Nd1, Nd2, Nd1_dash;
                    double Fdft, Fdft_phi, forward, logSK, d1_squared, d1d2, v, Den_1, premium, premiumPercent;

                    S = m_underlyingPrice;
                    K = m_strike;
                    r_d = m_LLRiskFreeRate;
                    // The foreign rate and the volatility are given in percent and are divided by
                    // 100, while m_LLRiskFreeRate is used as it is.
                    r_f = m_foreignRiskFreeRate * 0.01;
                    T = m_yearsToExpiry;
                    sig = this.Volatility * 0.01;
                    sig_phi = 0.5 * sig * sig;

                    Fdft = Math.Exp(-r_d * T);
                    Fdft_phi = Math.Exp(-r_f * T);

                    // Forward from interest parity, e.g. S=1.20, r_d−r_f=0.02, T=1 gives
                    // 1.20·e^0.02 ≈ 1.2242.
                    forward = S * Math.Exp((r_d - r_f) * T);

                    logSK = Math.Log(S / K);
                    sqrtT = Math.Sqrt(T);
                    Denoai = sig * sqrtT;
                    d1 = (logSK + (r_d - r_f + sig_phi) * T) / Denoai;
                    d2 = (logSK + (r_d - r_f - sig_phi) * T) / Denoai;

                    Nd1 = OptionCalc.CumulativeDistributionFunction(d1);
                    Nd2 = OptionCalc.CumulativeDistributionFunction(d2);
                    Nd1_dash = OptionCalc.ProbabilityDensityFunction(d1);
                    d1_squared = d1 * d1;

                    d1d2 = d1 * d2;
                    // v and Den_1 are shared sub-terms of the charm and color formulas.
                    v = 2.0 * T * Denoai;

                    Den_1 = 2.0 * (r_d - r_f) * T - d2 * Denoai;

                    // The premium in domestic units per unit of foreign is e^(−r_d·T)·(F·N(d1) −
                    // K·N(d2)), and premiumPercent divides it by spot.
                    premium = Fdft * (forward * Nd1 - K * Nd2);
                    premiumPercent = premium / S;

                    // price conventions
                    switch (m_premiumConvention)
                    {
                        // Example with premium 0.05, S=1.25, K=1.30: 0.05, 0.04 (percent foreign),
                        // 0.05/1.30 ≈ 0.0385 (percent domestic) and 0.05/1.625 ≈ 0.0308 (foreign
                        // per domestic); an unlisted convention falls back to percent foreign.
                        case FXPremiumConvention.DOMESTIC_PER_FOREIGN:
                            pv = premium;
                            break;
                        case FXPremiumConvention.PERCENT_FOREIGN:
                            pv = premiumPercent;
                            break;
                        case FXPremiumConvention.PERCENT_DOMESTIC:
                            pv = premium / K;
                            break;
                        case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                            pv = premium / (S * K);
                            break;
                        default:
                            pv = premiumPercent;
                            break;
                    }

                    // delta conventions
                    double alt_delta = OptionCalc.CumulativeDistributionFunction((d1 + d2) * 0.5);
                    // Spot pips is also the default. The percent spot delta subtracts
                    // premiumPercent, the percent forward delta is (K/F)·N(d2), and DELTA_SIMPLE
                    // takes N at the midpoint of d1 and d2.
                    switch (m_deltaConvention)
                    {
                        case FXDeltaConvention.DELTA_SPOT_PIPS:
                        default:
                            delta = Fdft_phi * Nd1;
                            break;
                        case FXDeltaConvention.DELTA_SPOT_PERCENT:
                            delta = Fdft_phi * Nd1 - premiumPercent;
                            break;
                        case FXDeltaConvention.DELTA_FORWARD_PIPS:
                            delta = Nd1;
                            break;
                        case FXDeltaConvention.DELTA_FORWARD_PERCENT:
                            delta = K / forward * Nd2;
                            break;
                        case FXDeltaConvention.DELTA_SIMPLE:
                            delta = alt_delta;
                            break;
                    }

                    gamma = Fdft_phi * Nd1_dash / (S * Denoai);
                    theta = -Fdft_phi * (Nd1_dash * S * sig) / (2.0 * sqrtT) + (r_f * S * Fdft_phi * Nd1 - r_d * K * Fdft * Nd2);
                    vega = S * Fdft_phi * sqrtT * Nd1_dash;
                    rho = K * T * Fdft * Nd2;
                    speed = -Fdft_phi * Nd1_dash / (S * S * Denoai) * (d1 / Denoai + 1.0);
                    charm = -r_f * Fdft_phi * Nd1 + Fdft_phi * Nd1_dash * (Den_1 / v);
                    color = -Fdft_phi * Nd1_dash / (2.0 * S * T * Denoai) * (2.0 * r_f * T + 1.0 + Den_1 / v * d1);
                    vomma = S * Fdft_phi * sqrtT * Nd1_dash * d1d2 / sig;
                    vanna = -Fdft_phi * Nd1_dash * d2 / sig;
                    zomma = Nd1_dash * (d1d2 - 1.0) / (S * sig * sqrtT);
                    // Veta is multiplied by 0.01 and by 1/365 in the scaling below.
                    veta = S * Nd1_dash * sqrtT * (r_d * d1 / Denoai - (1.0 + d1d2) / (2.0 * T));
                    // Divides by the variance sigma squared.
                    ultima = -vega / (sig * sig) * (d1d2 * (1.0 - d1d2) + d1_squared + d2 * d2) * 0.01;

                    // scaling
                    theta *= ONE_OVER_365;
                    vega *= 0.01;
                    rho *= 0.01;
                    vanna *= 0.01;
                    charm *= ONE_OVER_365;
                    color *= ONE_OVER_365;
                    veta = veta * 0.01 * ONE_OVER_365;
                    vomma *= 0.01;
                    // After this block theta, charm and color are per day, and vega, rho, vanna
                    // and vomma are per volatility or rate point; ultima ends up with two factors
                    // of 0.01.
                    ultima *= 0.01;
                }

                // Simulated Greeks?
                if (this.m_UseSimulatedGreeks)
                {
                    // The copy has simulated Greeks switched off, so repricing it cannot start
                    // another bump. Each bump is made while CalcEnabled is false, and CalcEnabled
                    // is set true again before Price is read.
                    FXOptionCalcVanillaBlackScholesCall c2 = this.CreateCopy() as FXOptionCalcVanillaBlackScholesCall;
                    try
                    {
                        c2.m_UseSimulatedGreeks = false;

                        c2.CalcEnabled = false;
                        c2.AnalysisDate = this.AnalysisDate.AddDays(1.0);
                        c2.CalcEnabled = true;
                        double pv_dt = c2.Price;

                        c2.CalcEnabled = false;
                        c2.AnalysisDate = this.AnalysisDate;
                        c2.Volatility = this.Volatility + 1.0;
                        c2.CalcEnabled = true;
                        double pv_dsig = c2.Price;

                        // Both differences are one-unit bumps in the same premium convention as
                        // pv, and they overwrite the analytic theta and vega.
                        theta = pv_dt - pv; // tomorrow - today
                        vega = pv_dsig - pv;
                    }
                    finally
                    {
                        // The type test also rejects a null result from the as cast before Dispose
                        // is called.
                        if (c2 is FXOptionCalcVanillaBlackScholesCall) { ((IDisposable)c2).Dispose(); }
                    }
                }

            }
            catch
            {
            }
            finally
            {
                Price = pv;
                Delta = delta;
                Gamma = gamma;
                Theta = theta;
                Vega = vega;
                Rho = rho;
                Vanna = vanna;
                Charm = charm;
                Speed = speed;
                Zomma = zomma;
                Color = color;
                Veta = veta;
                Vomma = vomma;
                Ultima = ultima;
            }

            return true;
        }

        protected override void CalculateTimeValue()
        {
            double intrinsicValue;
            // With spot below strike the call has no intrinsic value, so the whole price is time
            // value. Otherwise intrinsic value is (S−K)/S, e.g. S 1.30 and K 1.25 give ≈ 0.0385,
            // and it is subtracted from Price.
            if (m_underlyingPrice < m_strike)
            {
                TimeValue = Price;
                return;
            }

            {
                intrinsicValue = (m_underlyingPrice - m_strike) / m_underlyingPrice;
                TimeValue = Price - intrinsicValue;
                return;
            }
        }

        internal override void SaveBinaryWriter(System.IO.BinaryWriter b)
        {
            // The number is passed with the writer to the base SaveBinaryWriter as this type's
            // tag.
            SaveBinaryWriter(b, 458102349);
        }

        public override bool UseSimulatedGreeks { get=>m_UseSimulatedGreeks; set=>m_UseSimulatedGreeks=value; }


        /// <summary>
        /// Simulated Greeks are on unless a caller sets UseSimulatedGreeks to false.
        /// </summary>
        bool m_UseSimulatedGreeks = true;
        #endregion

    }

}
