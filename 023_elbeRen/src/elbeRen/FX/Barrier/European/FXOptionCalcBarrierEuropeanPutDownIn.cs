/*
 * Sets up the FX European down-and-in put, a knock-in barrier checked at maturity and valued by
 * the SIMULATION method. The constructor fixes these identity fields and the default foreign rate.
 * CalculateMethod hands spot, strike, the lower barrier, time, volatility, both rates, the premium
 * and delta conventions, the rebate and the barrier settings to OptionPricer.ComputeOptionResults.
 * It then copies the returned Price and Greeks onto this object and returns the result's Valid
 * flag. Only the lower barrier is used; UpperBarrier always reads 0.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

using DataFeed;

namespace elbeRen.FX.Barrier.European
{
    public class FXOptionCalcBarrierEuropeanPutDownIn : FXOptionCalcBarrier
    {

        #region "ctors"
        public FXOptionCalcBarrierEuropeanPutDownIn()
        {
            m_class = OptionClass.FX;
            m_series = OptionSeries.BARRIER_EUROPEAN_PUT_DOWNIN;
            m_method = OptionCalcMethod.SIMULATION;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BARRIER;

            ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;
        }

        /// <summary>
        /// After the base copy, only class, series, method and the future flag are set again here.
        /// </summary>
        public FXOptionCalcBarrierEuropeanPutDownIn(FXOptionCalcBarrierEuropeanPutDownIn rhs)
            :base(rhs)
        {
            m_class = OptionClass.FX;
            m_series = OptionSeries.BARRIER_EUROPEAN_PUT_DOWNIN;
            m_method = OptionCalcMethod.SIMULATION;
            m_futureOption = false;
        }
        #endregion "ctors"


        #region "Public Properties"
        /// <summary>
        /// Always reads 0 and discards any assigned value, so callers cannot give this product an
        /// upper barrier.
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
        /// Backed by m_useSimulatedGreeks and passed on as the last argument to
        /// ComputeOptionResults.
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
            return new FXOptionCalcBarrierEuropeanPutDownIn(this);
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Payoff comes from OptionPricer.CallPayoff with the lower barrier, the strike and the
            // given price, and then goes through AdjustPayoff before it is returned.
            double ko_uncorrectedPrice = global::OptionPricing.OptionPricer.CallPayoff(LowerBarrier, Strike, underlyingPrice);

            return AdjustPayoff(ko_uncorrectedPrice);
        }

        protected override bool CalculateMethod()
        {
            // m_yearsToExpiry and m_LLRiskFreeRate are used as this object already holds them;
            // this method does not compute them.
            global::OptionPricing.OptionPricer.OptionResults ko_result = global::OptionPricing.OptionPricer.ComputeOptionResults(UnderlyingPrice, Strike, LowerBarrier, m_yearsToExpiry, Volatility, m_LLRiskFreeRate, ForeignRiskFreeRate, PremiumConvention, DeltaConvention, BarrierRebate, m_barrierKIO, m_barrierActive, UseSimulatedGreeks);

            Price = ko_result.Price;
            Delta = ko_result.Delta;
            Gamma = ko_result.Gamma;
            Theta = ko_result.Theta;
            Vega = ko_result.Vega;
            Rho = ko_result.Rho;
            Vanna = ko_result.Vanna;
            Charm = ko_result.Charm;
            Speed = ko_result.Speed;
            Zomma = ko_result.Zomma;
            Color = ko_result.Color;
            Veta = ko_result.Veta;
            Vomma = ko_result.Vomma;
            Ultima = ko_result.Ultima;

            return ko_result.Valid;
        }

        #region serialization support

        internal override void SerializeBody(BinaryWriter writer)
        {
            // Writes only a fixed subclass tag for this type.
            m_serializationSupport.SerializeSubclass(writer, 0x17880F00);
        }
        #endregion "serialization support"
        #endregion "Method Overrides"
    }
}
