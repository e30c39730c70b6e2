/*
 * Prices a double no-touch FX option, where GetPayoffAtExpiry returns 1 when the final price lies
 * in the inclusive [lower, upper] range. The barrier setters keep the two stored barriers in
 * order, and they write them while CalcEnabled is off. CalculateMethod clears ExoticAlive once
 * spot reaches either barrier, and it zeroes every Greek when spot is outside the range. Otherwise
 * it calls the shared Touch routine, converts delta to the chosen FX delta convention, and then
 * either scales the analytic vega and theta or reprices a disposable clone to get them.
 */
using System;
using System.Linq;
using DataFeed;

namespace elbeRen
{
    public partial class FXOptionCalcDoubleNoTouch : OptionCalc
    {
        internal const int MAGIC_NUMBER = 280582628;
        /// <summary>
        /// Returns the smaller of the two stored values, so callers get the lower bound even if the
        /// stored pair is reversed.
        /// </summary>
        public override double LowerBarrier { 
            get
            {
                return Math.Min(m_lowerBarrier, m_upperBarrier);
            }
            set
            { 
                // The previous CalcEnabled state is saved and then restored, so both base writes
                // happen while calculation is disabled.
                bool isEnabled = CalcEnabled;
                CalcEnabled = false;
                // When both values are positive they are stored sorted: setting lower to 1.30
                // while upper is 1.20 stores lower 1.20 and upper 1.30. A non-positive value, or
                // no upper barrier yet, is stored as given.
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
        /// Defaults to true, so vega and theta come from repricing a clone rather than from the
        /// analytic values.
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
        /// Defaults are European, Black-Scholes, continuous monitoring and knock-out touch, with a
        /// foreign rate of 4 in percent units (CalculateMethod scales it by 0.01).
        /// </summary>
        public FXOptionCalcDoubleNoTouch()
            : base()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.NONE;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.CONTINUOS;
            m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
            m_exoticType = ExoticType.TOUCH;
            m_foreignRiskFreeRate = 4;
        }

        public FXOptionCalcDoubleNoTouch(FXOptionCalcDoubleNoTouch rhs)
            : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.NONE;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;

            // The flag is copied only from a non-null source; otherwise it keeps its default of
            // true.
            if (rhs != null)
            {
                m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
            }
        }
        
        /// <summary>
        /// CalculateMethod uses this to get the clone it reprices for simulated Greeks.
        /// </summary>
        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcDoubleNoTouch(this);
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double high = UpperBarrier;
            double low = LowerBarrier;

            double payoff = 0;

            // With low 1.10 and high 1.20, a price of 1.15 pays 1 and 1.25 pays 0. If either
            // barrier is zero or negative, the payoff stays 0.
            if (high > 0 && low > 0)
            {
                if (underlyingPrice >= low && underlyingPrice <= high)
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
            double upper = UpperBarrier;
            double lower = LowerBarrier;
            double assetPrice;
            double vDelta, vGamma, vVega, vTheta, vRho, vOptionPrice, vExoticPrice;

            // Touching a barrier is inclusive and only clears the flag; nothing here sets it back
            // to true.
            if (ExoticAlive == true)
            {
                if (m_underlyingPrice >= upper)
                {
                    ExoticAlive = false;
                }
                else if (m_underlyingPrice <= lower)
                {
                    ExoticAlive = false;
                }
            }

            assetPrice = m_underlyingPrice;

            // The comparisons are strict, so spot exactly on a barrier skips this zeroing and
            // still goes through Touch.
            if (assetPrice < lower || assetPrice > upper)
            {
                Price = 0;
                Delta = 0;
                Gamma = 0;
                Vega = 0;
                Theta = 0;
                Rho = 0;
                Vanna = 0;
                Charm = 0;
                Speed = 0;
                Zomma = 0;
                Color = 0;
                Veta = 0;
                Vomma = 0;
                Ultima = 0;
                return true;
            }

            // Volatility and the foreign rate are converted from percent by 0.01, while
            // m_LLRiskFreeRate is passed unscaled. The first- and second-order Greeks come back
            // through the out parameters.
            vExoticPrice = Touch(assetPrice, Volatility * 0.01, m_LLRiskFreeRate, m_foreignRiskFreeRate * 0.01,
                    m_yearsToExpiry, lower, upper, m_barrierForeignDomestic, m_barrierKIO, m_barrierActive, out vDelta, out vGamma, out vTheta, out vVega, out vRho, OptionSeries.NONE);

            // Price per unit of spot: a price of 0.4 at spot 1.25 gives 0.32, which the percent
            // conventions subtract from delta.
            double pv = vExoticPrice / assetPrice;

            double discountFactor = Utility.Exp(m_foreignRiskFreeRate * 0.01 * m_yearsToExpiry);

            vOptionPrice = vExoticPrice;

            // Conventions not listed here keep the raw delta from Touch.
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
                // The clone has its flag cleared so that its own CalculateMethod takes the
                // analytic branch instead of cloning again.
                FXOptionCalcDoubleNoTouch clone = CreateCopy() as FXOptionCalcDoubleNoTouch;
                double vOptionPriceNextDay;

                try
                {
                    clone.m_useSimulatedGreeks = false;

                    // Each input change is made with CalcEnabled off, and Price is read only after
                    // re-enabling it.
                    clone.CalcEnabled = false;
                    clone.AnalysisDate = AnalysisDate.AddDays(1);

                    clone.CalcEnabled = true;
                    vOptionPriceNextDay = clone.Price;

                    clone.CalcEnabled = false;
                    // The date is reset so that the volatility bump is measured at the current
                    // analysis date.
                    clone.AnalysisDate = AnalysisDate;

                    clone.Volatility = Volatility + 1;
                    clone.CalcEnabled = true;

                    double vOptionPriceVolChange = clone.Price;
                    // Theta is the one-day price change, and vega is the price change for one
                    // volatility point, since volatility is held in percent.
                    vTheta = vOptionPriceNextDay - vOptionPrice;
                    vVega = vOptionPriceVolChange - vOptionPrice;
                }
                finally
                {
                    // The clone is disposed even if repricing throws.
                    if (clone != null)
                    {
                        clone.Dispose();
                        clone = null;
                    }
                }
            }
            else
            {
                // The analytic vega is scaled to one volatility point and theta to one day.
                vVega *= 0.01;
                vTheta *= ONE_OVER_365;
            }

            Price = vOptionPrice;
            // Delta and gamma are scaled by spot before they are stored.
            Delta = vDelta * assetPrice;
            Gamma = vGamma * assetPrice;
            Vega = vVega;
            Theta = vTheta;
            Rho = vRho * 0.01;

            // Runs only after the first- and second-order Greeks above are set.
            this.CalculateThirdOrderGreeksFX();

            return true;
        }

        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // Serialization is tagged with this class's MAGIC_NUMBER.
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }

    }
}
