/*
 * Prices a European put that knocks out at a lower or an upper barrier by blending two
 * single-barrier legs, m_down (FXOptionCalcBarrierEuropeanPutDownOut) and m_up
 * (FXOptionCalcBarrierEuropeanPutUpOut). CalculateMethod checks the inputs, copies this option's
 * market and contract inputs onto both legs, and then sets price, every Greek and the vanna-volga
 * ratio to a weighted sum of the legs' values. The weights depend on where spot sits between the
 * barriers. The legs are private to each instance and are given fresh inputs on every calculation.
 */
using System.IO;
using System;
using DataFeed;
using renlaVel;

namespace elbeRen
{
    public class FXOptionCalcBarrierEuropeanPutDoubleOut : FXOptionCalcBarrier
    {
        #region DATAMEMBERS

        /// <summary>
        /// Leg that receives only the lower barrier; its results are weighted by the distance of
        /// spot from the upper barrier.
        /// </summary>
        private FXOptionCalcBarrierEuropeanPutDownOut m_down;

        private FXOptionCalcBarrierEuropeanPutUpOut m_up;

        /// <summary>
        /// Tag passed to the base binary writer to mark saved data as this option type.
        /// </summary>
        internal const Int32 MAGIC_NUMBER = 991428261;

        #endregion

        #region CONSTRUCTORS

        public FXOptionCalcBarrierEuropeanPutDoubleOut()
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

            m_down = new FXOptionCalcBarrierEuropeanPutDownOut();
            m_up = new FXOptionCalcBarrierEuropeanPutUpOut();
        }

        /// <summary>
        /// Only the option class, series, method and future flag are reset here; the other fields
        /// come from base(rhs). The legs are new rather than copied, which works because
        /// CalculateMethod reloads all their inputs before they are used.
        /// </summary>
        public FXOptionCalcBarrierEuropeanPutDoubleOut(FXOptionCalcBarrierEuropeanPutDoubleOut rhs) : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;

            m_down = new FXOptionCalcBarrierEuropeanPutDownOut();
            m_up = new FXOptionCalcBarrierEuropeanPutUpOut();
        }

        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanPutDoubleOut(this);
        }

        #endregion

        /// <summary>
        /// Only LowerBarrier is checked. A barrier of zero or less counts as no barrier and gives a
        /// vanilla put. With strike 100 and barrier 90, spot 85 pays 0 and spot 95 pays 5, before
        /// the premium-convention conversion.
        /// </summary>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double payoff = 0.0;

            double barrier = LowerBarrier;

            if (barrier <= 0.0) payoff = Math.Max(Strike - underlyingPrice, 0.0);
            else if (underlyingPrice < barrier) payoff = 0.0;
            else payoff = Math.Max(Strike - underlyingPrice, 0.0);

            return ConvertPayoffWithPremiumConvention(payoff);

        }

        /// <summary>
        /// Plain read and write of m_useSimulatedGreeks; CalculateMethod passes the value on to
        /// both legs.
        /// </summary>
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

        protected override bool CalculateMethod()
        {
            double s = UnderlyingPrice;
            double k = Strike;
            double l = LowerBarrier;
            double u = UpperBarrier;

            // If u is below l, the square root is NaN, and if u equals l it is 0. The !(dUBKX >
            // 0.0) test rejects both, so the u - l divisor below is never zero.
            double dUBKX = Math.Sqrt(u - l);

            // Each false return leaves the outputs as they were.
            if (s <= 0.0) return false;
            if (k <= 0.0) return false;
            if (l <= 0.0) return false;
            if (u <= 0.0) return false;
            if (!(dUBKX > 0.0)) return false;

            // A strike at or outside either barrier is valued at zero with success. With l=90,
            // u=110 and k=115, every output is set to 0.
            if (k <= l || k >= u)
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

            // Both legs are disabled while their inputs are copied and enabled again once all
            // inputs are set.
            m_down.CalcEnabled = false;
            m_up.CalcEnabled = false;

            m_down.UnderlyingPrice = m_up.UnderlyingPrice = s;
            m_down.Strike = m_up.Strike = k;
            m_down.ExpiryDate = m_up.ExpiryDate = ExpiryDate;
            m_down.AnalysisDate = m_up.AnalysisDate = AnalysisDate;
            m_down.Volatility = m_up.Volatility = Volatility;
            m_down.RiskFreeRate = m_up.RiskFreeRate = RiskFreeRate;
            m_down.ForeignRiskFreeRate = m_up.ForeignRiskFreeRate = ForeignRiskFreeRate;
            m_down.PremiumConvention = m_up.PremiumConvention = PremiumConvention;
            m_down.DeltaConvention = m_up.DeltaConvention = DeltaConvention;
            m_down.BarrierRebate = m_up.BarrierRebate = BarrierRebate;
            m_down.UseSimulatedGreeks = m_up.UseSimulatedGreeks = UseSimulatedGreeks;
            m_down.Dividends = m_up.Dividends = Dividends;

            // Each leg gets only its own barrier.
            m_down.LowerBarrier = l;
            m_up.UpperBarrier = u;

            m_down.CalcEnabled = true;
            m_up.CalcEnabled = true;

            double dnBarrierScalar = 0.0;
            double upBarrierScalar = 0.0;

            // At or outside a barrier, only that side's leg is used. Inside, the weights are
            // (u-s)/(u-l) and (s-l)/(u-l). For l=1, u=2 and s=1.5, each is 0.5, so the
            // weights sum to 1 between the barriers.
            if (s <= l)
            {
                dnBarrierScalar = 1.0;
                upBarrierScalar = 0.0;
            }
            else if (s >= u)
            {
                dnBarrierScalar = 0.0;
                upBarrierScalar = 1.0;
            }
            else
            {
                dnBarrierScalar = (u - s) / (u - l);
                upBarrierScalar = (s - l) / (u - l);
            }

            // The vanna-volga ratio is blended with the same weights as the price and the Greeks.
            m_vvRatio = m_down.VannaVolgaRatio * dnBarrierScalar + m_up.VannaVolgaRatio * upBarrierScalar;

            // With l=90, u=110 and s=95, the weights are 0.75 and 0.25. A down price of 4 and an
            // up price of 8 give 0.75*4 + 0.25*8 = 5.
            Price = m_down.Price * dnBarrierScalar + m_up.Price * upBarrierScalar;
            Delta = m_down.Delta * dnBarrierScalar + m_up.Delta * upBarrierScalar;
            Gamma = m_down.Gamma * dnBarrierScalar + m_up.Gamma * upBarrierScalar;
            Theta = m_down.Theta * dnBarrierScalar + m_up.Theta * upBarrierScalar;
            Vega = m_down.Vega * dnBarrierScalar + m_up.Vega * upBarrierScalar;
            Rho = m_down.Rho * dnBarrierScalar + m_up.Rho * upBarrierScalar;
            Vanna = m_down.Vanna * dnBarrierScalar + m_up.Vanna * upBarrierScalar;
            Charm = m_down.Charm * dnBarrierScalar + m_up.Charm * upBarrierScalar;
            Speed = m_down.Speed * dnBarrierScalar + m_up.Speed * upBarrierScalar;
            Zomma = m_down.Zomma * dnBarrierScalar + m_up.Zomma * upBarrierScalar;
            Color = m_down.Color * dnBarrierScalar + m_up.Color * upBarrierScalar;
            Veta = m_down.Veta * dnBarrierScalar + m_up.Veta * upBarrierScalar;
            Vomma = m_down.Vomma * dnBarrierScalar + m_up.Vomma * upBarrierScalar;
            Ultima = m_down.Ultima * dnBarrierScalar + m_up.Ultima * upBarrierScalar;

            return true;
        }

        #region SERIALIZATION

        /// <summary>
        /// Writes through the base serializer with this type's MAGIC_NUMBER as the tag.
        /// </summary>
        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }

        #endregion
    }
}
