/*
 * Sets up a European knock-in put that uses only an upper barrier, with the barrier active at
 * maturity, and prices it in closed form. CalculateMethod passes the contract and market fields to
 * BarrierPricing.ComputeBarrierGreeks. It then copies the premium and every Greek onto the
 * calculator and returns the result's validity flag.
 */
using System.IO;
using DataFeed;
using OptionPricing;

namespace elbeRen.FX.Barrier.European
{
    public class FXOptionCalcBarrierEuropeanPutUpIn : FXOptionCalcBarrier
    {
        /// <summary>
        /// Only the upper barrier applies: the lower barrier always reads 0, and any assignment to
        /// it is discarded.
        /// </summary>
        public override double LowerBarrier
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
        /// Sets put, European and closed form, plus knock-in with the barrier active at maturity,
        /// and seeds the foreign rate with the default.
        /// </summary>
        public FXOptionCalcBarrierEuropeanPutUpIn()
        {
            m_class = OptionClass.Put;
            m_series = OptionSeries.European;
            m_method = OptionCalcMethod.ClosedForm;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BARRIER;
            ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;
        }

        /// <summary>
        /// Copies through the base constructor, then sets put, European, closed form and non-future
        /// again; the exotic and barrier settings are not assigned here.
        /// </summary>
        public FXOptionCalcBarrierEuropeanPutUpIn(FXOptionCalcBarrierEuropeanPutUpIn rhs)
            : base(rhs)
        {
            m_class = OptionClass.Put;
            m_series = OptionSeries.European;
            m_method = OptionCalcMethod.ClosedForm;
            m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanPutUpIn(this);
        }

        /// <summary>
        /// The payoff is computed against UpperBarrier, then passed through the base AdjustPayoff.
        /// </summary>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            double x = BarrierPricing.CallPayoff(this.UpperBarrier, this.Strike, underlyingPrice);

            return base.AdjustPayoff(x);
        }

        /// <summary>
        /// The domestic rate comes from m_LLRiskFreeRate. Price takes outs.Premium, and a false
        /// IsValid from the pricer is returned as the calculation's result.
        /// </summary>
        protected override bool CalculateMethod()
        {
            BarrierPricing.GreekResult outs = BarrierPricing.ComputeBarrierGreeks(
                    this.UnderlyingPrice,
                    this.Strike,
                    this.UpperBarrier,
                    this.m_yearsToExpiry,
                    this.Volatility,
                    this.m_LLRiskFreeRate,
                    this.ForeignRiskFreeRate,
                    this.PremiumConvention,
                    this.DeltaConvention,
                    this.BarrierRebate,
                    this.m_barrierKIO,
                    this.m_barrierActive,
                    this.UseSimulatedGreeks);

            this.Price = outs.Premium;
            this.Delta = outs.Delta;
            this.Gamma = outs.Gamma;
            this.Theta = outs.Theta;
            this.Vega = outs.Vega;
            this.Rho = outs.Rho;

            this.Vanna = outs.Vanna;
            this.Charm = outs.Charm;
            this.Speed = outs.Speed;
            this.Zomma = outs.Zomma;
            this.Color = outs.Color;
            this.Veta = outs.Veta;
            this.Vomma = outs.Vomma;
            this.Ultima = outs.Ultima;

            return outs.IsValid;
        }

        internal override void WriteData(BinaryWriter writer)
        {
            // Writes only a type tag; none of this calculator's option fields are written here.
            WriteTypeTag(writer, 201126942);
        }
    }
}
