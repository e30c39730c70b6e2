/*
 * Sets up the FX European up-and-in put, a knock-in barrier checked at maturity, and negates its
 * price levels before passing them on. Negation reverses their order: spot 1.10 with barrier 1.20
 * becomes -1.10 and -1.20, so the barrier now lies below spot. The constructor fixes identity
 * through the Class, Series, Method, FutureOption and Exotic properties. CalculateMethod passes
 * negated spot, strike, barrier and rebate to OptionPricer.ComputeOptionResults and copies the
 * result back. GetPayoffAtExpiry negates its inputs in the same way.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

using DataFeed;

namespace elbeRen.FX.Barrier.European
{
    public class FXOptionCalcBarrierEuropeanPutUpIn : FXOptionCalcBarrier
    {

        #region "ctors"
        public FXOptionCalcBarrierEuropeanPutUpIn()
        {
            Class = OptionClass.FX;
            Series = OptionSeries.BARRIER_EUROPEAN_PUT_UPIN;
            Method = OptionCalcMethod.SIMULATION;
            FutureOption = false;
            Exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BARRIER;

            ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;

        }

        /// <summary>
        /// Only class, series, method and the future flag are set again after the base copy.
        /// </summary>
        public FXOptionCalcBarrierEuropeanPutUpIn(FXOptionCalcBarrierEuropeanPutUpIn rhs)
            :base(rhs)
        {
            Class = OptionClass.FX;
            Series = OptionSeries.BARRIER_EUROPEAN_PUT_UPIN;
            Method = OptionCalcMethod.SIMULATION;
            FutureOption = false;
        }
        #endregion "ctors"


        #region "Public Properties"
        /// <summary>
        /// Always reads 0 and ignores any assignment; the barrier for this type travels through
        /// LowerBarrier.
        /// </summary>
        public override double UpperBarrier 
        {
            get
            {
                return 0;
            }
            set
            {
            }

        }

        /// <summary>
        /// Stored in m_useSimulatedGreeks and forwarded to ComputeOptionResults.
        /// </summary>
        public override bool UseSimulatedGreeks
        {
            get { return m_useSimulatedGreeks; }
            set { m_useSimulatedGreeks = value; }
        }
        #endregion "Public Properties"


        #region "Method Overrides"
        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanPutUpIn(this);
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Barrier, strike and price are all negated before the knock-in payoff helper is
            // called; the result then goes through AdjustPayoff.
            double ko_uncorrectedPrice = FXOptionCalcBlackScholesBase.GetPayoffBarrierKISimulated(-LowerBarrier, -Strike, -underlyingPrice);

            return AdjustPayoff(ko_uncorrectedPrice);
        }

        protected override bool CalculateMethod()
        {
            // BarrierRebate is negated along with spot, strike and barrier, while time, volatility
            // and both rates are passed unchanged.
            global::OptionPricing.OptionPricer.OptionResults ko_result3 = global::OptionPricing.OptionPricer.ComputeOptionResults(-UnderlyingPrice, -Strike, -LowerBarrier, m_yearsToExpiry, Volatility, m_LLRiskFreeRate, ForeignRiskFreeRate, PremiumConvention, DeltaConvention, -BarrierRebate, m_barrierKIO, m_barrierActive, UseSimulatedGreeks);

            //--------------------------------------
            // map results
            //--------------------------------------
            Price = ko_result3.Price;
            Delta = ko_result3.Delta;
            Gamma = ko_result3.Gamma;
            Theta = ko_result3.Theta;
            Vega = ko_result3.Vega;
            Rho = ko_result3.Rho;
            Vanna = ko_result3.Vanna;
            Charm = ko_result3.Charm;
            Speed = ko_result3.Speed;
            Zomma = ko_result3.Zomma;
            Color = ko_result3.Color;
            Veta = ko_result3.Veta;
            Vomma = ko_result3.Vomma;
            Ultima = ko_result3.Ultima;

            return ko_result3.Valid;
        }

        #region serialization support

        internal override void WriteData(BinaryWriter writer)
        {
            // Writes only a fixed subclass tag for this type.
            m_serializationSupport.SerializeSubclass(writer, 0x18597BD0);
        }
        #endregion "serialization support"
        #endregion "Method Overrides"
    }
}
