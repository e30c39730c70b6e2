/*
 * Prices a European down-and-in FX call with a barrier observed at maturity. The constructor fixes
 * the option's kind (call, European, knock-in, Black-Scholes barrier method), and CalculateMethod
 * passes the current market inputs and the lower barrier to BarrierPricing2, then copies the price
 * and every Greek back onto the instance.
 */
using System.IO;
using DataFeed;
using OptionPricing;


namespace elbeRen.FX.Barrier.European
{
    public class FXOptionCalcBarrierEuropeanCallDownIn : FXOptionCalcBarrier
    {
        /// <summary>
        /// Always reads 0 and the setter discards any assigned value, because only LowerBarrier is
        /// used.
        /// </summary>
        public override double UpperBarrier 
        {
            get { return 0d; }
            set { }
        }
        
        public override bool UseSimulatedGreeks
        {
            get { return m_useSimulatedGreeks; }
            set { m_useSimulatedGreeks = value; }
        }
        

        /// <summary>
        /// Sets the knock-in type, barrier timing and exotic type, and seeds the foreign rate with
        /// its default.
        /// </summary>
        public FXOptionCalcBarrierEuropeanCallDownIn()
        {
            m_class = OptionClass.Call;
            m_series = OptionSeries.European;
            m_method = OptionCalcMethod.BlackScholesBarrier;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BARRIER;
            
            ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;
        }

        /// <summary>
        /// Only the class, series, method and futures flag are reassigned here; the knock-in
        /// setting, barrier timing and exotic type are left to base(rhs).
        /// </summary>
        public FXOptionCalcBarrierEuropeanCallDownIn(FXOptionCalcBarrierEuropeanCallDownIn rhs)
            : base(rhs)
        {            
            m_class = OptionClass.Call;
            m_series = OptionSeries.European;
            m_method = OptionCalcMethod.BlackScholesBarrier;
            m_futureOption = false;
        }


        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBarrierEuropeanCallDownIn(this);
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Intrinsic value comes from LowerBarrier, Strike and the given spot through
            // CallPayoff.
            double intrinsic = BarrierPricing2.CallPayoff(LowerBarrier, Strike, underlyingPrice);
            return intrinsic;
        }
        
        /// <summary>
        /// All Greeks are overwritten from the result before IsValid is returned, so a failed
        /// calculation still replaces earlier values.
        /// </summary>
        protected override bool CalculateMethod()
        {            
            BarrierPricing2.GreekResult result = 
                BarrierPricing2.ComputeBarrierGreeks(
                        UnderlyingPrice, Strike, LowerBarrier, m_yearsToExpiry,
                        Volatility, m_LLRiskFreeRate, ForeignRiskFreeRate, PremiumConvention, 
                        DeltaConvention, BarrierRebate, m_barrierKIO, m_barrierActive, UseSimulatedGreeks);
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

            return result.IsValid;
        }
                
        internal override void SerializeTo(BinaryWriter bw)
        {
            // Writes only the header with this class's fixed tag; no fields of its own follow.
            SerializeWriteHeader(bw, 984902212);            
        }
    }
}
