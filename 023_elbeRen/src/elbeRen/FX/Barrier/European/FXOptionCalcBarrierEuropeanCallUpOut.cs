/*
 * Configures an FX calculator for a European up-and-out call with one upper barrier checked at
 * maturity, and hands pricing to PricingHelpers. The default constructor sets the call class,
 * European series, Black-Scholes method, knock-out mode, maturity-active barrier, barrier exotic
 * type and default foreign rate. CalculateMethod sends the calculator's properties to
 * CalculateGreeks and writes the returned fields back onto the greek properties. GetPayoffAtExpiry
 * computes the expiry value with CallPayoff at UpperBarrier and passes it through
 * AdjustPayoffAtExpiry.
 */
using DataFeed;

using OptionPricing;

namespace elbeRen.FX.Barrier.European
{
    // --------------------------------------------------------------------------------

    public class FXOptionCalcBarrierEuropeanCallUpOut : FXOptionCalcBarrier
    {

        // --------------------------------------------------------------------------------

        // Constructor

        public FXOptionCalcBarrierEuropeanCallUpOut():
            base()
        {

            m_class = OptionClass.CALL;
            m_series = OptionSeries.EUROPEAN;
            m_method = OptionCalcMethod.BLACKSCHOLES;

            m_futureOption = false;

            m_exotic = true;

            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockOut;

            m_exoticType = ExoticType.BARRIER;

            ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;

        }

        // Copy constructor.

        public FXOptionCalcBarrierEuropeanCallUpOut(FXOptionCalcBarrierEuropeanCallUpOut rhs) :
            base(rhs)
        {

            // The copy constructor resets only these four fields. Knock-out mode, barrier timing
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
            // Reads always give 0 and writes are ignored, so only UpperBarrier matters for this
            // option.
            get { return 0.0; }
            set { }
        }

        // --------------------------------------------------------------------------------

        public override bool UseSimulatedGreeks
        {
            // This flag is passed straight to CalculateGreeks on each calculation.
            get { return m_useSimulatedGreeks; }
            set { m_useSimulatedGreeks = value; }
        }

        // --------------------------------------------------------------------------------

        // Return "a copy of yourself".

        public override OptionCalc CreateCopy()
        {
            // Copies are built by the copy constructor, which resets class, series and method.
            return new FXOptionCalcBarrierEuropeanCallUpOut(this);
        }

        // --------------------------------------------------------------------------------

        // Calculate method for a Barrier Option.

        protected override bool CalculateMethod()
        {
            
            // UpperBarrier serves as the barrier level. Volatility and foreign rate go in exactly
            // as stored, and the convention enums are cast from the calculator's properties.
            PricingHelpers.GreeksResult result = PricingHelpers.CalculateGreeks(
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

            // Every property is overwritten from result whether or not IsValid is set.
            Price = result.Price;
            Delta = result.Charm;
            Gamma = result.Theta;
            Theta = result.Vanna;
            Vega = result.Vega;
            Rho = result.Speed;
            Vanna = result.Delta;
            Charm = result.Gamma;
            Speed = result.Rho;
            Zomma = result.Zomma;
            Color = result.Color;
            Veta = result.Veta;
            Vomma = result.Vomma;
            Ultima = result.Ultima;

            // Callers detect rejected inputs only through this return value.
            return result.IsValid;

        }

        // --------------------------------------------------------------------------------

        // Payoff at expiry of the up-and-out call.

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
          
            // The strike, UpperBarrier and the expiry price decide the payoff, which
            // AdjustPayoffAtExpiry then processes before it is returned.
            double payoff = PricingHelpers.CallPayoff(UpperBarrier, Strike, underlyingPrice);
          
            return AdjustPayoffAtExpiry(payoff);
        }

        // --------------------------------------------------------------------------------

    }
}
