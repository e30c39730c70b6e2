/*
 * Prices a European FX call with a single knock-in barrier below spot, using a reflection formula,
 * and reports price, greeks and premium in the configured FX conventions. CalculateMethod values a
 * Black-Scholes call on spot reflected in the barrier. When the barrier lies above the strike it
 * adds a put spread and a digital term, then converts the result to the premium convention. First-
 * and second-order greeks come from the shared Barrier routine or, optionally, from repricing a
 * copy. Third-order greeks are the reflected call's, scaled to this price.
 */
using System;
using System.IO;

namespace elbeRen
{
    /// <summary>
    /// European style foreign exchange call option with knock in style barriers.
    /// </summary>
    public class FXOptionCalcBarrierEuropeanCallDownIn : FXOptionCalcBarrier
    {
        internal const int MAGIC_NUMBER = 984902212;

        /// <summary>
        /// Redundant. Simply returns 0.0.
        /// </summary>
        public override double UpperBarrier
        {
            // Only LowerBarrier matters here; reads give 0 and assignments are ignored.
            get { return 0; }
            set { ; }
        }

        /// <summary>
        /// Apparently this does not apply. If Garman and Kohlhagen works, so does simulation.
        /// </summary>
        public override bool UseSimulatedGreeks
        {
            get { return m_useSimulatedGreeks; }
            set { m_useSimulatedGreeks = value; }
        }

        /// <summary>
        /// Primary constructor
        /// </summary>
        public FXOptionCalcBarrierEuropeanCallDownIn()
        {
            // Rates and volatility are kept in percent and divided by 100 during calculation.
            m_class = DataFeed.OptionClass.EUROPEAN;
            m_series = DataFeed.OptionSeries.CALL;
            m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BARRIER;
            m_foreignRiskFreeRate = 4.0;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rhs"></param>
        public FXOptionCalcBarrierEuropeanCallDownIn(FXOptionCalcBarrierEuropeanCallDownIn rhs)
            : base(rhs)
        {
            // Barrier and exotic fields come from base(rhs); only the option style is reset here.
            m_class = DataFeed.OptionClass.EUROPEAN;
            m_series = DataFeed.OptionSeries.CALL;
            m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        /// <summary>
        /// Creates copy of this object
        /// </summary>
        /// <returns></returns>
        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanCallDownIn(this);
        }

        /// <summary>
        /// Close form calculation
        /// </summary>
        /// <param name="underlyingPrice"></param>
        /// <returns></returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Plain call intrinsic value with no barrier test, converted by the premium
            // convention; strike 100 and spot 112 give 12 before conversion.
            return ConvertPayoffWithPremiumConvention(Math.Max(underlyingPrice - Strike, 0.0));
        }

        /// <summary>
        /// Calculates call
        /// </summary>
        /// <returns></returns>
        protected override bool CalculateMethod()
        {
            double dVol, dVolSqrtT, dMartinExp, dForeignRate, dZhangV, dStrikeBar;
            double BSPutLL = 0.0;
            double ul, st, LL;

            // The vanna-volga ratio is fixed at 1 for this calculator.
            m_vvRatio = 1.0;
            ul = UnderlyingPrice;
            st = Strike;
            LL = LowerBarrier;

            if (ul <= 0.0)
                return false;

            // Volatility is held in percent, so 10 becomes 0.10; the foreign rate below is
            // converted the same way.
            dVol = Volatility * 0.01;
            if (dVol <= 0.0)
                return false;

            dForeignRate = ForeignRiskFreeRate * 0.01;
            // The reflected call is struck at the higher of barrier and strike. When the barrier
            // is at or below the strike this is just the strike, and the digital term in
            // reflectedCall is then zero.
            dStrikeBar = Math.Max(LL, st);
            dZhangV = Zhang_V();
            dVolSqrtT = dVol * Math.Sqrt(m_yearsToExpiry);
            // Discount factor over the remaining life, used to value the digital pieces that pay
            // the gap between strike and barrier.
            dMartinExp = Math.Exp(-m_LLRiskFreeRate * m_yearsToExpiry);

            //  Barrier above the strike: put spread plus the digital between strike and barrier
            if (LL > st)
            {
                // Used only when the barrier is above the strike. With strike 1.20 and barrier
                // 1.25, this is the put at 1.20, minus the put at 1.25, plus 0.05 times the
                // discounted SNorm term; otherwise BSPutLL stays 0.
                BSPutLL = OptionCalc.BS_Put(ul, st, m_yearsToExpiry, m_LLRiskFreeRate, dForeignRate, dVol) -
                    OptionCalc.BS_Put(ul, LL, m_yearsToExpiry, m_LLRiskFreeRate, dForeignRate, dVol) +
                    (LL - st) * dMartinExp * OptionCalc.SNorm(-Zhang_DBS(ul, LL, dZhangV, dVolSqrtT));
            }

            //  Reflected call on the image of the underlying in the barrier
            double sBar = LL / ul,
                   xBar = LL * sBar,
                   reflection = Math.Pow(sBar, 2.0 * dZhangV / (dVol * dVol));

            double callPrice, callDelta, callGamma, callTheta, callVega, callRho,
                   callVanna, callCharm, callSpeed, callZomma, callColor, callVeta, callVomma, callUltima;

            // Spot is mirrored in the barrier: with barrier 90 and spot 100, sBar is 0.9 and xBar
            // is 81. The call on 81 is then weighted by 0.9 raised to 2·Zhang_V/σ². All fourteen
            // outputs are kept because the higher-order greeks are reused below.
            OptionCalc.BS_CallThirdOrder(xBar, dStrikeBar, m_yearsToExpiry, m_LLRiskFreeRate,
                dForeignRate, dVol, out callPrice, out callDelta, out callGamma, out callTheta,
                out callVega, out callRho, out callVanna, out callCharm, out callSpeed,
                out callZomma, out callColor, out callVeta, out callVomma, out callUltima);

            double reflectedCall = callPrice +
                (dStrikeBar - st) * dMartinExp * OptionCalc.SNorm(Zhang_DBS(xBar, dStrikeBar, dZhangV, dVolSqrtT));
            double dPrice = reflection * reflectedCall;
            dPrice += BSPutLL;

            //  The higher order greeks are scaled from the reflected call
            double greekRatio;
            // Third-order greeks are the reflected call's, rescaled by the ratio of the final
            // price to that call's price; a non-positive call price leaves them unscaled.
            if (callPrice > 0.0)
                greekRatio = dPrice / callPrice;
            else
                greekRatio = 1.0;

            // premiumForeign also feeds the premium-included delta conventions. With dPrice 0.02,
            // spot 1.25 and strike 1.20, the conventions give 0.016, 0.0167, 0.0133 or 0.02.
            double premium = 0.0,
                   premiumForeign = dPrice / ul,
                   forward = ul * Math.Exp((m_LLRiskFreeRate - dForeignRate) * m_yearsToExpiry);

            switch (m_premiumConvention)
            {
                case DataFeed.FXPremiumConvention.PERCENT_FOREIGN:
                    premium = premiumForeign;
                    break;
                case DataFeed.FXPremiumConvention.PERCENT_DOMESTIC:
                    premium = dPrice / st;
                    break;
                case DataFeed.FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    premium = dPrice / (ul * st);
                    break;
                default:
                    premium = dPrice;
                    break;
            }

            double delta, gamma, theta, vega, rho;

            // Analytic delta, gamma, theta, vega and rho for the knock-in. The upper barrier
            // argument is 0, and the rebate and barrier flags are passed through.
            OptionCalc.Barrier(ul, dVol, m_LLRiskFreeRate, dForeignRate, m_yearsToExpiry, st, LL, 0.0,
                m_barrierRebate, m_series, m_barrierKIO, m_barrierActive,
                out delta, out gamma, out theta, out vega, out rho);

            // Simulated theta and vega reprice a disposable copy one day forward and one
            // volatility point up. The analysis date is restored before the volatility bump, so
            // the two effects do not mix.
            if (m_useSimulatedGreeks)
            {
                FXOptionCalcBarrierEuropeanCallDownIn call;
                using (call = CreateCopy() as FXOptionCalcBarrierEuropeanCallDownIn)
                {
                    call.m_useSimulatedGreeks = false; // Prevent recursive calls if simulated greeks is true

                    //  Theta
                    call.CalcEnabled = false;
                    call.AnalysisDate = AnalysisDate.AddDays(1.0);
                    call.CalcEnabled = true;
                    double p1 = call.Price;
                    call.CalcEnabled = false;
                    call.AnalysisDate = AnalysisDate;

                    //  Vega
                    call.Volatility = Volatility + 1.0;
                    call.CalcEnabled = true;
                    double p2 = call.Price;

                    theta = p1 - dPrice;
                    vega = p2 - dPrice;
                }
            }
            else
            {
                // Analytic vega is rescaled to a one-point volatility move and theta to one day;
                // rho is rescaled by 0.01 in both paths.
                vega *= 0.01;
                theta *= ONE_OVER_365;
            }

            rho *= 0.01;

            // Spot percent subtracts the premium in foreign terms, forward pips compounds by
            // exp(rf·T), and forward percent does both. Simple delta is N(ln(F/K)/(σ√T)) taken
            // from the forward. Any other convention keeps the Barrier delta.
            switch (m_deltaConvention)
            {
                case DataFeed.FXDeltaConvention.DELTA_SPOT_PERCENT:
                    delta -= premiumForeign;
                    break;
                case DataFeed.FXDeltaConvention.DELTA_FORWARD_PIPS:
                    delta = Math.Exp(dForeignRate * m_yearsToExpiry) * delta;
                    break;
                case DataFeed.FXDeltaConvention.DELTA_FORWARD_PERCENT:
                    delta = Math.Exp(dForeignRate * m_yearsToExpiry) * (delta - premiumForeign);
                    break;
                case DataFeed.FXDeltaConvention.DELTA_SIMPLE:
                    delta = OptionCalc.CumulativeDistributionFunction(
                        Math.Log(forward / st) / (dVol * Math.Sqrt(m_yearsToExpiry)));
                    break;
                default:
                    break;
            }

            // Price is reported in the premium convention chosen above, not as the raw dPrice.
            Price = premium;
            Delta = delta;
            Gamma = gamma;
            Theta = theta;
            Vega = vega;
            Rho = rho;
            Vanna = callVanna * greekRatio;
            Charm = callCharm * greekRatio;
            Speed = callSpeed * greekRatio;
            Zomma = callZomma * greekRatio;
            Color = callColor * greekRatio;
            Veta = callVeta * greekRatio;
            Vomma = callVomma * greekRatio;
            Ultima = callUltima * greekRatio;

            return true;
        }

        //  Serialization functions
        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
