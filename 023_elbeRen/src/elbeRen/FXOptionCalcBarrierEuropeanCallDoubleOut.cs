using System;
using System.IO;

namespace elbeRen
{
    /// <summary>
    /// European style foreign exchange call option with knock out style double barriers.
    /// </summary>
    public class FXOptionCalcBarrierEuropeanCallDoubleOut : FXOptionCalcBarrier
    {
        private FXOptionCalcBarrierEuropeanCallDownOut m_down;
        private FXOptionCalcBarrierEuropeanCallUpOut m_up;

        /// <summary>
        /// Written by SaveBinaryWriter as the record's type tag, so each saved value must stay
        /// distinct from the other calculators' tags and unchanged once data has been saved.
        /// </summary>
        internal const int MAGIC_NUMBER = 803835267;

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
        public FXOptionCalcBarrierEuropeanCallDoubleOut()
        {
            m_class = DataFeed.OptionClass.EUROPEAN;
            m_series = DataFeed.OptionSeries.CALL;
            m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
            m_exoticType = ExoticType.BARRIER;
            m_foreignRiskFreeRate = 4.0;

            // The two single barrier calculators are owned by this object and rebuilt on each
            // CalculateMethod call from this object's inputs.
            m_down = new FXOptionCalcBarrierEuropeanCallDownOut();
            m_up = new FXOptionCalcBarrierEuropeanCallUpOut();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rhs"></param>
        public FXOptionCalcBarrierEuropeanCallDoubleOut(FXOptionCalcBarrierEuropeanCallDoubleOut rhs)
            : base(rhs)
        {
            m_class = DataFeed.OptionClass.EUROPEAN;
            m_series = DataFeed.OptionSeries.CALL;
            m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;

            // The copy gets fresh sub-calculators rather than sharing rhs's, because
            // CalculateMethod overwrites their inputs.
            m_down = new FXOptionCalcBarrierEuropeanCallDownOut();
            m_up = new FXOptionCalcBarrierEuropeanCallUpOut();
        }

        /// <summary>
        /// Creates copy of this object
        /// </summary>
        /// <returns></returns>
        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanCallDoubleOut(this);
        }

        /// <summary>
        /// Close form calculation
        /// </summary>
        /// <param name="underlyingPrice"></param>
        /// <returns></returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Only the upper barrier applies at expiry here; a zero or negative upper barrier
            // means no knock out, so the plain call payoff is returned.
            double dLL = UpperBarrier, dPayoff;

            if (dLL <= 0.0 || underlyingPrice <= dLL)
                dPayoff = Math.Max(underlyingPrice - Strike, 0.0);
            else
                dPayoff = 0.0;

            return ConvertPayoffWithPremiumConvention(dPayoff);
        }

        /// <summary>
        /// Calculates
        /// </summary>
        /// <returns></returns>
        protected override bool CalculateMethod()
        {
            // The range is the square root of the barrier gap; it only serves the check below.
            double downWeight, upWeight,
                ul = UnderlyingPrice, st = Strike, LL = LowerBarrier, HH = UpperBarrier,
                range = Math.Sqrt(HH - LL);

            // The !(range > 0.0) form also rejects NaN from a negative gap, so HH below LL fails
            // instead of producing NaN weights.
            if (ul <= 0.0 || st <= 0.0 || LL <= 0.0 || HH <= 0.0 || !(range > 0.0))
                return false;

            // With the strike at or above the upper barrier, or at or below the lower barrier while
            // spot is outside the range, the option is treated as worthless, and
            // every value is zeroed so no stale result remains.
            if (st <= LL && (ul <= LL || ul >= HH))
            {
                Price = 0.0;
                Delta = 0.0;
                Gamma = 0.0;
                Theta = 0.0;
                Vega = 0.0;
                Rho = 0.0;
                Vanna = 0.0;
                Charm = 0.0;
                Vomma = 0.0;
                Speed = 0.0;
                Zomma = 0.0;
                Color = 0.0;
                Veta = 0.0;
                Ultima = 0.0;

                return true;
            }

            if (st >= HH)
            {
                Price = 0.0;
                Delta = 0.0;
                Gamma = 0.0;
                Theta = 0.0;
                Vega = 0.0;
                Rho = 0.0;
                Vanna = 0.0;
                Charm = 0.0;
                Vomma = 0.0;
                Speed = 0.0;
                Zomma = 0.0;
                Color = 0.0;
                Veta = 0.0;
                Ultima = 0.0;

                return true;
            }

            //  Pass the inputs through to the single barrier calculators
            m_down.CalcEnabled = false;
            m_up.CalcEnabled = false;
            m_up.UnderlyingPrice = m_down.UnderlyingPrice = ul;
            m_up.Strike = m_down.Strike = st;
            m_up.ExpiryDate = m_down.ExpiryDate = ExpiryDate;
            m_up.AnalysisDate = m_down.AnalysisDate = AnalysisDate;
            m_up.Volatility = m_down.Volatility = Volatility;
            m_up.RiskFreeRate = m_down.RiskFreeRate = RiskFreeRate;
            m_up.ForeignRiskFreeRate = m_down.ForeignRiskFreeRate = ForeignRiskFreeRate;
            m_up.PremiumConvention = m_down.PremiumConvention = PremiumConvention;
            m_up.DeltaConvention = m_down.DeltaConvention = DeltaConvention;
            m_up.BarrierRebate = m_down.BarrierRebate = BarrierRebate;
            m_up.UseSimulatedGreeks = m_down.UseSimulatedGreeks = UseSimulatedGreeks;
            m_up.Dividends = m_down.Dividends = Dividends;
            // Each sub-calculator receives only its own barrier.
            m_down.LowerBarrier = LL;
            m_up.UpperBarrier = HH;
            m_down.CalcEnabled = true;
            m_up.CalcEnabled = true;

            //  Weight the down and up knock outs by the distance of the underlying to the barriers
            if (ul <= LL)
            {
                downWeight = 1.0;
                upWeight = 0.0;
            }
            else if (ul >= HH)
            {
                downWeight = 0.0;
                upWeight = 1.0;
            }
            else
            {
                // The weights are linear in spot and sum to 1. Example with LL=1.00, HH=1.25
                // and ul=1.09: down=0.16/0.25=0.64 and up=0.09/0.25=0.36.
                downWeight = (HH - ul) / (HH - LL);
                upWeight = (ul - LL) / (HH - LL);
            }

            // Every output, including the vanna-volga ratio, is blended with the same weights.
            m_vvRatio = m_down.VannaVolgaRatio * downWeight + m_up.VannaVolgaRatio * upWeight;
            Price = m_down.Price * downWeight + m_up.Price * upWeight;
            Delta = m_down.Delta * downWeight + m_up.Delta * upWeight;
            Gamma = m_down.Gamma * downWeight + m_up.Gamma * upWeight;
            Theta = m_down.Theta * downWeight + m_up.Theta * upWeight;
            Vega = m_down.Vega * downWeight + m_up.Vega * upWeight;
            Rho = m_down.Rho * downWeight + m_up.Rho * upWeight;
            Vanna = m_down.Vanna * downWeight + m_up.Vanna * upWeight;
            Charm = m_down.Charm * downWeight + m_up.Charm * upWeight;
            Speed = m_down.Speed * downWeight + m_up.Speed * upWeight;
            Zomma = m_down.Zomma * downWeight + m_up.Zomma * upWeight;
            Color = m_down.Color * downWeight + m_up.Color * upWeight;
            Veta = m_down.Veta * downWeight + m_up.Veta * upWeight;
            Vomma = m_down.Vomma * downWeight + m_up.Vomma * upWeight;
            Ultima = m_down.Ultima * downWeight + m_up.Ultima * upWeight;

            return true;
        }

        //  Serialization functions
        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
