/*
 * Configures an FX calculator for a European up-and-in call whose single upper barrier is checked
 * at maturity, and hands all pricing to BarrierPricer. The default constructor fixes the call
 * class, European series, Black-Scholes method, knock-in mode, maturity-active barrier, barrier
 * exotic type and default foreign rate. CalculateMethod maps the calculator's properties onto
 * ComputeBarrierGreeks and copies the result back. GetPayoffAtExpiry applies BarrierPayoff at
 * UpperBarrier, then AdjustPayoffAtExpiry.
 */
using DataFeed;

using OptionPricing;

namespace elbeRen.FX.Barrier.European
{
    // --------------------------------------------------------------------------------

    public class FXOptionCalcBarrierEuropeanCallUpIn : FXOptionCalcBarrier
    {

        // --------------------------------------------------------------------------------

        // Constructor

        public FXOptionCalcBarrierEuropeanCallUpIn()
            : base()
        {

            m_class = OptionClass.CALL;
            m_series = OptionSeries.EUROPEAN;
            m_method = OptionCalcMethod.BLACKSCHOLES;

            m_futureOption = false;

            m_exotic = true;

            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;

            m_exoticType = ExoticType.BARRIER;

            ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;

        }

        // Copy constructor.

        public FXOptionCalcBarrierEuropeanCallUpIn(FXOptionCalcBarrierEuropeanCallUpIn rhs)
            : base(rhs)
        {

            // The copy constructor resets only these four fields. Knock-in mode, barrier timing
            // and the exotic flags come only from whatever base(rhs) carries over.
            m_class = OptionClass.CALL;
            m_series = OptionSeries.EUROPEAN;
            m_method = OptionCalcMethod.BLACKSCHOLES;

            m_futureOption = false;

        }

        // --------------------------------------------------------------------------------

        // An up barrier has no lower barrier.

        public override double LowerBarrier
        {
            // The getter always returns 0 and the setter discards its value, so assigning
            // LowerBarrier has no effect.
            get { return 0.0; }
            set { }
        }

        // --------------------------------------------------------------------------------

        public override bool UseSimulatedGreeks
        {
            // This value is forwarded to ComputeBarrierGreeks on every calculation.
            get { return m_useSimulatedGreeks; }
            set { m_useSimulatedGreeks = value; }
        }

        // --------------------------------------------------------------------------------

        // Return "a copy of yourself".

        public override OptionCalc CreateCopy()
        {
            // Copies go through the copy constructor, so class, series and method are reset on the
            // copy.
            return new FXOptionCalcBarrierEuropeanCallUpIn(this);
        }

        // --------------------------------------------------------------------------------

        // Calculate method for a Barrier Option.

        protected override bool CalculateMethod()
        {
            
            // UpperBarrier is the barrier passed in. Volatility and ForeignRiskFreeRate are passed
            // in percent and converted inside the pricer.
            BarrierPricer.BarrierGreeks result = BarrierPricer.ComputeBarrierGreeks(
                (double)UnderlyingPrice,
                (double)Strike,
                (double)UpperBarrier,
                m_yearsToExpiry,
                (double)Volatility,
                (double)m_LLRiskFreeRate,
                (double)ForeignRiskFreeRate,
                (FXPremiumConvention)PremiumConvention,
                (FXDeltaConvention)DeltaConvention,
                (double)BarrierRebate,
                (BarrierKnockInOutEnum)m_barrierKIO,  
                (BarrierActiveEnum)m_barrierActive,
                UseSimulatedGreeks);

            // Fields are copied even when Valid is false; in that case every property is set to
            // zero.
            Price = result.Price;
            Delta = result.Delta;
            Gamma = result.Gamma;
            Theta = result.Theta;
            Vega = result.Vega;
            Rho = result.Rho;
            Vanna = result.Vanna;
            Charm = result.Charm;
            Speed = result.Speed;
            Zomma = result.Zomma;
            Color = result.Color;
            Veta = result.Veta;
            Vomma = result.Vomma;
            Ultima = result.Ultima;

            // The caller learns of rejected inputs only through this return value.
            return result.Valid;

        }

        // --------------------------------------------------------------------------------

        // Payoff at expiry of the up-and-in call.

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
          
            // UpperBarrier is the level that must be reached at expiry for any payoff.
            double payoff = BarrierPricer.BarrierPayoff(UpperBarrier, Strike, underlyingPrice);
          
            return AdjustPayoffAtExpiry(payoff);
        }


    }
}
