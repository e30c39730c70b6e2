/*
 * Prices a one-touch FX put that pays 1.0 once spot falls to a lower barrier held in Strike; it
 * mirrors the call calculator with signs and barrier sides swapped. CalculateMethod takes the
 * value from FXOptionCalcBarrier.FXContinuousTouch, with OptionCalc.Touch as a fallback for a NaN
 * or infinite result. Touch also supplies delta, gamma and rho, and delta is reworked for the
 * chosen FX delta convention. Theta and vega come either from repricing a copy or from scaled
 * analytic formulas, and all results are written to the base greek properties before
 * CalculateThirdOrderGreeksFX runs.
 */
using System;
using System.Linq.Expressions;
using System.IO;
using System.Xml.Serialization;
using System.Data.SQLite;
 


namespace elbeRen
{
    public class FXOptionCalcTouchPut : OptionCalc
    {
        /// <summary>
        /// Handed to the base SaveBinaryWriter overload whenever this put calculator is saved.
        /// </summary>
        internal const int MAGIC_NUMBER = 429279704;

        /// <summary>
        /// For a put touch the barrier sits below spot, so the lower barrier maps straight onto
        /// Strike.
        /// </summary>
        public override double LowerBarrier
        {
            get
            {
                return Strike;
            }

            set
            {
                Strike = value;
            }
        }

        /// <summary>
        /// There is no upper barrier: it reads as 0.0 and the setter ignores its value.
        /// </summary>
        public override double UpperBarrier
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
        /// Starts true, and because the copy constructor leaves it alone, each copy starts with
        /// simulated greeks on as well.
        /// </summary>
        bool m_useSimulatedGreeks = true;

        #region Constructor(s)
        /// <summary>
        /// Same setup as the call except for the PUT series. The foreign rate of 4.0 is in percent
        /// and is divided by 100 wherever it is used.
        /// </summary>
        public FXOptionCalcTouchPut() : base()
        {
            m_class = DataFeed.OptionClass.EUROPEAN;
            m_series = DataFeed.OptionSeries.PUT;
            m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;

            m_exotic = true;

            m_barrierActive = BarrierActiveEnum.CONTINUOS;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.TOUCH;

            m_foreignRiskFreeRate = 4.0; // Inits to the same as domestic, but that's wrong in this context
        }

        /// <summary>
        /// After base(rhs), forces class, series, method and the future flag back to the put
        /// settings.
        /// </summary>
        public FXOptionCalcTouchPut(FXOptionCalcTouchPut rhs)
            : base(rhs)
        {
            m_class = DataFeed.OptionClass.EUROPEAN;
            m_series = DataFeed.OptionSeries.PUT;
            m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }
        #endregion


        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcTouchPut(this);
        }

        /// <summary>
        /// Pays 1.0 at or below the barrier and 0.0 above it; a non-finite Strike pays 0.0. With H
        /// = 1.10, spot 1.08 returns 1.0 and spot 1.11 returns 0.0.
        /// </summary>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double H = Strike;

            if (!double.IsNaN(H) && !double.IsInfinity(H))
            {
                if (underlyingPrice <= H)
                    return 1.0;
                else
                    return 0.0;
            }

            return 0.0;
        }

        protected override bool CalculateMethod()
        {
        	double H = Strike;
        	// A not-alive exotic is revived while spot is still at or above the lower barrier, so
        	// the check is the mirror of the call's.
        	if (!ExoticAlive)
            {
                if(m_underlyingPrice >= H)
                {
                    ExoticAlive = true;
                }
            }
            
            
            double S = m_underlyingPrice;
            // Percent inputs become fractions: a foreign rate of 4.0 becomes 0.04, while the
            // domestic rate is passed unscaled.
            double sigmaFraction = Volatility * 0.01;
            double rf = ForeignRiskFreeRate * 0.01;

            // Main value from the continuous-touch model with a payout of 1.0. The foreign rate
            // passed here is rf.
            double value = FXOptionCalcBarrier.FXContinuousTouch(FXOptionCalcBarrier.FX_BarrierOptionType.FX_Put,
                S, H, H, 1.0, m_yearsToExpiry, m_LLRiskFreeRate, rf,
                sigmaFraction);
            double delta, gamma, theta, vega, rho;
			
            // Touch must run every time because only it fills delta, gamma and rho. Here H is the
            // lower barrier and 0.0 the upper, which is the reverse of the call.
            double touchValue = OptionCalc.Touch(S, sigmaFraction, m_LLRiskFreeRate, rf, m_yearsToExpiry, H, 0.0,
                m_barrierForeignDomestic, m_barrierKIO, m_barrierActive, out delta, out gamma, out theta, out vega, out rho,
                DataFeed.OptionSeries.PUT);

            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                value = touchValue;
            }

            // A zero volatility or zero time to expiry makes the d1 and d2 divisor zero.
            double rateDiff = m_LLRiskFreeRate - rf;

            double d1 = (Math.Log(S / H) + (rateDiff + sigmaFraction * sigmaFraction * 0.5) * m_yearsToExpiry) / (sigmaFraction * Math.Sqrt(m_yearsToExpiry));
            double d2 = (Math.Log(S / H) + (rateDiff - sigmaFraction * sigmaFraction * 0.5) * m_yearsToExpiry) / (sigmaFraction * Math.Sqrt(m_yearsToExpiry));

            vega = 10000.0 * sigmaFraction * 0.1 * S * Math.Exp(-rateDiff * m_yearsToExpiry) * OptionCalc.ProbabilityDensityFunction(d1) * Math.Sqrt(m_yearsToExpiry);

            // The put theta adds the carry terms with N(-d1) and N(-d2) where the call subtracts
            // them with N(d1) and N(d2). The result only matters when simulated greeks are off.
            theta = -(S * Math.Exp(-rateDiff * m_yearsToExpiry) * OptionCalc.ProbabilityDensityFunction(d1) * sigmaFraction / (2.0 * Math.Sqrt(m_yearsToExpiry)));
            theta += -rateDiff * S * Math.Exp(-rateDiff * m_yearsToExpiry) * OptionCalc.CumulativeDistributionFunction(-d1);
            theta += rateDiff * H * Math.Exp(-rateDiff * m_yearsToExpiry) * OptionCalc.CumulativeDistributionFunction(-d2);

            theta *= 100.0;

            // Premium per unit of spot feeds the two percent conventions; vp is the forward-style
            // spot used by the simple convention.
            double v = value / S;
            double vp = S * Math.Exp((m_LLRiskFreeRate - m_foreignRiskFreeRate * 0.01) * m_yearsToExpiry);

            switch(m_deltaConvention)
            {
                case DataFeed.FXDeltaConvention.DELTA_SPOT_PERCENT:
                    delta -= v;
                    break;
                case DataFeed.FXDeltaConvention.DELTA_FORWARD_PIPS:
                    delta = delta * Math.Exp(m_foreignRiskFreeRate * 0.01 * m_yearsToExpiry);
                    break;
                case DataFeed.FXDeltaConvention.DELTA_FORWARD_PERCENT:
                    delta = Math.Exp(m_foreignRiskFreeRate * 0.01 * m_yearsToExpiry) *
                        (delta - v);
                    break;
                case DataFeed.FXDeltaConvention.DELTA_SIMPLE:
                    // Simple put delta is minus the normal probability of the negated log(forward
                    // / strike) over sigma times root time, so it is never positive.
                    delta = -OptionCalc.CumulativeDistributionFunction(-(Math.Log(vp / m_strike) / (Volatility * 0.01 * Math.Sqrt(m_yearsToExpiry))));
                    break;
                default:
                    break;
            
            }

            // Bump-and-reprice greeks: a copy is priced one day later for theta and at one more
            // volatility point for vega, for example 12 becomes 13. Each figure is the copy's
            // price minus this value.
            if(m_useSimulatedGreeks)
            {
                // Simulated the greeks
                using (FXOptionCalcTouchPut fxoc = CreateCopy() as FXOptionCalcTouchPut)
                {
                    // The copy's simulated flag is cleared so its own CalculateMethod takes the
                    // analytic branch instead of copying again. Inputs change only while
                    // CalcEnabled is false.
                    fxoc.m_useSimulatedGreeks = false;
                    fxoc.CalcEnabled = false;
                    fxoc.AnalysisDate = AnalysisDate.AddDays(1.0);
                    fxoc.CalcEnabled = true;

                    double priceT1 = fxoc.Price;

                    fxoc.CalcEnabled = false;
                    // The date goes back to the original so the vega bump differs from the base
                    // only in volatility.
                    fxoc.AnalysisDate = AnalysisDate;
                    fxoc.Volatility = Volatility + 1.0;
                    fxoc.CalcEnabled = true;

                    double priceVolPlus = fxoc.Price;

                    theta = priceT1 - value;
                    vega = priceVolPlus - value;
                }
            }
            else
            {
                // In analytic mode vega is brought to a one-point volatility move and theta to a
                // single day.
                vega *= 0.01;
                theta *= ONE_OVER_365;
            }

            Price = value;
            Delta = delta;
            Gamma = gamma;
            Vega = vega;
            Theta = theta;
            // Rho is scaled by 0.01 whichever greek mode ran.
            Rho = rho * 0.01;
            
            // calculate third order greeks
            CalculateThirdOrderGreeksFX();
            
            return true;
        }
        
        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
