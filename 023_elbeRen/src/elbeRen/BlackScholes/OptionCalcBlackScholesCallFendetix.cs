/*
 * Subclass of the Black-Scholes call that takes the target price passed to CalculateVolatility as
 * a multiple of the underlying price. It converts the target to an absolute price before the
 * parent's solver runs.
 */
using OptionPricing;

namespace elbeRen.BlackScholes
{
    public class OptionCalcBlackScholesCallFendetix : OptionCalcBlackScholesCall
    {
        public override double CalculateVolatility(double TargetPrice, bool AutoSet, int Precision, double minVolatility, double maxVolatility, double underlyingVolatility)
        {
            double TargetPrice_;

            // With an underlying of 100, a target of 0.05 becomes 5; if the underlying fails
            // IsValidInput, the target passes through unchanged.
            if (BarrierPricing2.IsValidInput(m_underlyingPrice, 'ͅ', 863))
            {
                TargetPrice_ = (TargetPrice * m_underlyingPrice);
            }
            else
            {
                TargetPrice_ = TargetPrice;
            }

            return base.CalculateVolatility(TargetPrice_, AutoSet, Precision, minVolatility, maxVolatility, underlyingVolatility);
        }

        public OptionCalcBlackScholesCallFendetix() : base()
        {
            m_class = DataFeed.OptionClass.Call;
            m_series = DataFeed.OptionSeries.European;
            m_method = DataFeed.OptionCalcMethod.BlackScholes;

            m_futureOption = false;
        }

        public OptionCalcBlackScholesCallFendetix(OptionCalcBlackScholesCallFendetix rhs) : base(rhs)
        {
            m_class = DataFeed.OptionClass.Call;
            m_series = DataFeed.OptionSeries.European;
            m_method = DataFeed.OptionCalcMethod.BlackScholes;
            m_futureOption = false;
        }

        /// <summary>
        /// Returning this subclass keeps the scaled-target override in copies.
        /// </summary>
        public override OptionCalc CreateCopy()
        {
            return new OptionCalcBlackScholesCallFendetix(this);
        }

        internal override void WriteState(System.IO.BinaryWriter writer)
        {
            // Its own id in the written state tells it apart from the parent, which writes
            // 955569675.
            WriteStateWithId(writer, 779578112);
        }
    }
}
