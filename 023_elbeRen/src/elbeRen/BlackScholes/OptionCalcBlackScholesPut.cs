/*
 * Prices a put with the closed-form Black-Scholes helpers, feeding OptionFormulas from state held
 * in the OptionCalc base fields (underlying price, strike, dividends, rates, dates).
 * CalculateMethod settles on a spot, copies every sensitivity onto the calculator's properties,
 * and reports validity to the base. CalculateVolatility first tries the closed-form search and
 * falls back on the base search when EvaluateFlag flags its result. The constructors tag every
 * instance as an American-style put using the Black-Scholes method.
 */
namespace elbeRen.BlackScholes
{
    using renlaVel;
    using elbeRen.FX.Barrier.European;
    using DataFeed;
    using OptionPricing;
    using System.IO;
    using System.Security;

    public class OptionCalcBlackScholesPut : OptionCalc
    {
        protected override bool CalculateMethod()
        {
            bool hasDividends = false;
            if (this.m_dividends != null)
            {
                hasDividends = this.m_dividends.Items.Count > 0;
            }
            double adjustedPrice = this.m_underlyingPrice - this.m_theoreticalDividends;
            if (hasDividends)
            {
                // With dividend items present, AdjustedSpot derives the spot from the dividend
                // schedule, the analysis and expiry dates, and the risk-free rate.
                adjustedPrice = OptionPricingMath2.AdjustedSpot<Dividends>(this.m_dividends, this.m_underlyingPrice, this.m_analysisDate, this.m_expiryDate, this.m_LLRiskFreeRate, '\u03C9', '\u03D2');
            }
            // The foreign rate is multiplied by 100 because ComputeGreeks multiplies it by 0.01,
            // so 0.03 arrives as 0.03; hasDividends decides whether adjustedPrice is used at all.
            OptionFormulas.OptionGreeks formulaResult = OptionFormulas.ComputeGreeks(this.m_underlyingPrice, this.m_strike, this.m_yearsToExpiry, this.Volatility, this.m_LLRiskFreeRate, this.m_LLForeignRiskFreeRate * 100.0, hasDividends, adjustedPrice);
            // Properties are overwritten even when the result is invalid, in which case they
            // become zero.
            this.Price = formulaResult.Price;
            this.Delta = formulaResult.Delta;
            this.Gamma = formulaResult.Gamma;
            this.Theta = formulaResult.Theta;
            this.Vega = formulaResult.Vega;
            this.Rho = formulaResult.Rho;
            this.Vanna = formulaResult.Vanna;
            this.Charm = formulaResult.Charm;
            this.Speed = formulaResult.Speed;
            this.Zomma = formulaResult.Zomma;
            this.Color = formulaResult.Color;
            this.Veta = formulaResult.Veta;
            this.Vomma = formulaResult.Vomma;
            this.Ultima = formulaResult.Ultima;
            return formulaResult.IsValid;
        }

        public OptionCalcBlackScholesPut()
        {
            this.m_class = OptionClass.OC_PUT;
            this.m_series = OptionSeries.OS_AMERICANSTYLE;
            this.m_method = OptionCalcMethod.OPTCALC_BLACKSCHOLES;
            this.m_futureOption = false;
        }

        public OptionCalcBlackScholesPut(OptionCalcBlackScholesPut rhs) : base(rhs)
        {
            // The tags are reapplied after the base copy so a copy always reports put, American
            // style and Black-Scholes.
            this.m_class = OptionClass.OC_PUT;
            this.m_series = OptionSeries.OS_AMERICANSTYLE;
            this.m_method = OptionCalcMethod.OPTCALC_BLACKSCHOLES;
            this.m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            return new OptionCalcBlackScholesPut(this);
        }

        public override double GetPayoffAtExpiry(double underlyingPrice) => 
            OptionFormulas.ExpiryPayoff(this.Strike, underlyingPrice);

        public override double CalculateVolatility(double TargetPrice, bool AutoSet, int Precision, double minVolatility, double maxVolatility, double underlyingVolatility)
        {
            // The calculator's current Volatility is passed as the default, making it the first
            // starting guess when it passes IsValidInput.
            double num = OptionFormulas.ComputeImpliedVolatility(TargetPrice, Precision, minVolatility, maxVolatility, underlyingVolatility, this.Volatility, this.m_underlyingPrice, this.m_strike, this.AnalysisDate, this.ExpiryDate, this.m_LLRiskFreeRate, this.m_dividends);
            if (FXOptionCalcBarrierEuropeanCallWindowUpIn.EvaluateFlag(num, 205, 199))
            {
                // The fallback receives the original arguments, including AutoSet, so the base
                // search decides whether to store its own result.
                return base.CalculateVolatility(TargetPrice, AutoSet, Precision, minVolatility, maxVolatility, underlyingVolatility);
            }
            if (AutoSet)
            {
                // Only the closed-form result is stored here, and only when AutoSet is requested.
                this.SetVolatility(num, false);
            }
            return num;
        }

        internal override void WriteState(BinaryWriter D)
        {
            // Writes only a type code, with no field data, for this class.
            WriteTypeCode(D, 320251383);
        }

        [SecuritySafeCritical]
        internal static bool ReadFlags<T>(T reader, short key, int check) where T: BinaryReader
        {
            // Reads a boolean only when check XOR key equals 110; otherwise it returns false and
            // leaves the stream position untouched.
            if (((check ^ key) - 110) != 0)
            {
                return false;
            }
            return reader.ReadBoolean();
        }
    }
}
