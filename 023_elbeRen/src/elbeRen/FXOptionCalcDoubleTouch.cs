/*
 * Prices a double one-touch FX option, where GetPayoffAtExpiry returns 1 when the final price is
 * at or beyond either barrier. The barrier setters keep the stored pair ordered, and they write it
 * while CalcEnabled is off. CalculateMethod sets ExoticAlive once spot reaches a barrier and
 * always prices through the shared Touch routine as a knock-in. It then adjusts delta for the FX
 * delta convention and either scales the analytic vega and theta or reprices a clone one day
 * forward and one volatility point up.
 */
using System;
using System.Linq;
using DataFeed;

namespace elbeRen
{
    public class FXOptionCalcDoubleTouch : OptionCalc
    {
        internal const int MAGIC_NUMBER = 881526241;
        /// <summary>
        /// Returns the smaller stored value, so the bounds stay ordered even if they are stored
        /// reversed.
        /// </summary>
        public override double LowerBarrier { 
            get
            {
                return Math.Min(m_lowerBarrier, m_upperBarrier);
            }
            set
            { 
                // CalcEnabled is switched off for the base writes and then restored to its earlier
                // state.
                bool isEnabled = CalcEnabled;
                CalcEnabled = false;
                // When both values are positive they are sorted into lower and upper; a
                // non-positive value, or no upper barrier yet, is stored as given.
                if (value > 0 && m_upperBarrier > 0)
                {
                    double other = Math.Min(value, m_upperBarrier);
                    double other2 = Math.Max(value, m_upperBarrier);
                    base.LowerBarrier = other;
                    base.UpperBarrier = other2;
                }
                else
                {
                    base.LowerBarrier = value;
                }
                CalcEnabled = isEnabled;
            } 
        }
        /// <summary>
        /// Mirror of LowerBarrier: it returns the larger stored value and sorts the pair when both
        /// are positive.
        /// </summary>
        public override double UpperBarrier { 
            get
            {
                return Math.Max(m_lowerBarrier, m_upperBarrier);
            }
            set
            {
                bool isEnabled = CalcEnabled;
                CalcEnabled = false;
                if (value > 0 && m_lowerBarrier > 0)
                {
                    double other = Math.Min(value, m_lowerBarrier);
                    double other2 = Math.Max(value, m_lowerBarrier);
                    base.LowerBarrier = other;
                    base.UpperBarrier = other2;
                }
                else
                {
                    base.UpperBarrier = value;
                }
                CalcEnabled = isEnabled;
            }
        }

        /// <summary>
        /// Defaults to true, so vega and theta are found by repricing a clone.
        /// </summary>
        private bool m_useSimulatedGreeks = true;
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
        /// Defaults match the no-touch class except that the barrier is knock-in.
        /// </summary>
        public FXOptionCalcDoubleTouch()
            : base()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.NONE;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.CONTINUOS;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.TOUCH;
            m_foreignRiskFreeRate = 4;
        }

        /// <summary>
        /// m_useSimulatedGreeks is not copied here, so a copy starts at true; CalculateMethod sets
        /// it false on its clone explicitly.
        /// </summary>
        public FXOptionCalcDoubleTouch(FXOptionCalcDoubleTouch rhs)
            : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.NONE;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }
        
        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcDoubleTouch(this);
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double high = UpperBarrier;
            double low = LowerBarrier;

            double payoff = 0;

            // With low 1.10 and high 1.20, prices of 1.05 and 1.20 pay 1 and 1.15 pays 0. A
            // non-positive barrier gives 0.
            if (high > 0 && low > 0)
            {
                if (underlyingPrice <= low)
                {
                    payoff = 1;
                }
                else if (underlyingPrice >= high)
                {
                    payoff = 1;
                }
                else
                {
                    payoff = 0;
                }
            }

            return payoff;
        }

        protected override bool CalculateMethod()
        {
            double vDelta, vGamma, vVega, vTheta, vRho, vOptionPrice, vExoticPrice;
            double upper = UpperBarrier;
            double lower = LowerBarrier;
            double assetPrice;
            // Reaching either barrier (inclusive) sets the flag to true; nothing here clears it.
            if (ExoticAlive == false)
            {
                if (m_underlyingPrice >= upper)
                {
                    ExoticAlive = true;
                }
                else if (m_underlyingPrice <= lower)
                {
                    ExoticAlive = true;
                }
            }

            {
                // Unlike the no-touch case, there is no early zeroing path, so every spot is
                // priced by Touch.
                assetPrice = m_underlyingPrice;

                // Volatility and the foreign rate are converted from percent, and the Greeks are
                // returned through the out parameters.
                vExoticPrice = Touch(assetPrice, Volatility * 0.01, m_LLRiskFreeRate, m_foreignRiskFreeRate * 0.01,
                        m_yearsToExpiry, lower, upper, m_barrierForeignDomestic, m_barrierKIO, m_barrierActive, out vDelta, out vGamma, out vTheta, out vVega, out vRho, OptionSeries.NONE);

                // Price per unit of spot, which the percent delta conventions subtract.
                double pv = vExoticPrice / assetPrice;

                // The value Utility.Exp returns for the foreign rate in decimal times the years to
                // expiry; the forward conventions multiply delta by it.
                double discountFactor = Utility.Exp(m_foreignRiskFreeRate * 0.01 * m_yearsToExpiry);

                vOptionPrice = vExoticPrice;

                switch (m_deltaConvention)
                {
                    case FXDeltaConvention.DELTA_SPOT_PERCENT:
                        vDelta -= pv;
                        break;
                    case FXDeltaConvention.DELTA_FORWARD_PERCENT:
                        vDelta = discountFactor * (vDelta - pv);
                        break;
                    case FXDeltaConvention.DELTA_FORWARD_PIPS:
                        vDelta = discountFactor * vDelta;
                        break;
                }

                if (m_useSimulatedGreeks == true)
                {

                    FXOptionCalcDoubleTouch clone = CreateCopy() as FXOptionCalcDoubleTouch;
                    double vOptionPriceNextDay;

                    try
                    {
                        // Clearing the flag on the clone stops its own calculation from cloning
                        // again.
                        clone.m_useSimulatedGreeks = false;

                        // Each change is made with CalcEnabled off, and Price is read after
                        // re-enabling.
                        clone.CalcEnabled = false;
                        clone.AnalysisDate = AnalysisDate.AddDays(1);

                        clone.CalcEnabled = true;
                        vOptionPriceNextDay = clone.Price;

                        clone.CalcEnabled = false;
                        // The date is restored so that the volatility bump is priced at the
                        // current date.
                        clone.AnalysisDate = AnalysisDate;

                        clone.Volatility = Volatility + 1;
                        clone.CalcEnabled = true;

                        double vOptionPriceVolChange = clone.Price;
                        // Theta is the price change over one day, and vega is the change for a
                        // one-point volatility rise.
                        vTheta = vOptionPriceNextDay - vOptionPrice;
                        vVega = vOptionPriceVolChange - vOptionPrice;
                    }
                    finally
                    {
                        // Disposal runs even when repricing throws.
                        if (clone != null)
                        {
                            clone.Dispose();
                            clone = null;
                        }
                    }
                }
                else
                {
                    // The analytic values are scaled to one volatility point and one day.
                    vVega *= 0.01;
                    vTheta *= ONE_OVER_365;
                }

                Price = vOptionPrice;
                // Delta and gamma are multiplied by spot before they are stored.
                Delta = vDelta * assetPrice;
                Gamma = vGamma * assetPrice;
                Vega = vVega;
                Theta = vTheta;
                Rho = vRho * 0.01;

                // Runs after the lower-order Greeks have been assigned.
                this.CalculateThirdOrderGreeksFX();
            }
            return true;
        }

        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // The stream is tagged with this class's own MAGIC_NUMBER.
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
