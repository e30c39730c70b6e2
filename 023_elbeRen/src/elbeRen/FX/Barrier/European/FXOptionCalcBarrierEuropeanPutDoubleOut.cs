/*
 * Prices a European FX put that has both a lower and an upper knock-out barrier. CalculateMethod
 * hands all of the instance's inputs to PricingFormulas.CalculateGreeks and copies the returned
 * price and Greeks into the inherited properties. GetPayoffAtExpiry takes the raw payoff from
 * PricingFormulas.PutPayoff using both barriers and the strike, then passes it through ႠႷ. Both
 * constructors set the option's classification and create separate down-and-out and up-and-out put
 * calculators for each instance.
 */
using System.IO;
using System.Security;
using OptionPricing;

namespace elbeRen.FX.Barrier.European
{
  public class FXOptionCalcBarrierEuropeanPutDoubleOut : FXOptionCalcBarrier
  {
    private readonly FXOptionCalcBarrierEuropeanPutDownOut downOutCalc;
    private readonly FXOptionCalcBarrierEuropeanPutUpOut upOutCalc;

    public override bool UseSimulatedGreeks
    {
      get
      {
        return this.m_useSimulatedGreeks;
      }
      set => this.m_useSimulatedGreeks = value;
    }

    public override double GetPayoffAtExpiry(double underlyingPrice)
    {
      double payoff = PricingFormulas.PutPayoff(this.LowerBarrier, this.UpperBarrier, this.Strike, underlyingPrice);
      return this.ႠႷ(payoff);
    }

    protected override bool CalculateMethod()
    {
      // One call produces the price and every Greek, so the results below all come from the same
      // inputs.
      PricingFormulas.GreekResult result = PricingFormulas.CalculateGreeks(
        this.UnderlyingPrice, this.Strike, this.LowerBarrier, this.UpperBarrier,
        this.ExpiryDate, this.AnalysisDate, this.Volatility, this.RiskFreeRate, this.ForeignRiskFreeRate,
        this.PremiumConvention, this.DeltaConvention, this.BarrierRebate, this.UseSimulatedGreeks, this.Dividends);
      // The lambda result is stored in m_vvRatio rather than in a named Greek property.
      this.m_vvRatio = result.Lambda;
      this.Price = result.Price;
      this.Delta = result.Delta;
      this.Gamma = result.Gamma;
      this.Theta = result.Theta;
      this.Vega = result.Vega;
      this.Rho = result.Rho;
      this.Vanna = result.Vanna;
      this.Charm = result.Charm;
      this.Speed = result.Speed;
      this.Zomma = result.Zomma;
      this.Color = result.Color;
      this.Veta = result.Veta;
      this.Vomma = result.Vomma;
      this.Ultima = result.Ultima;
      // The properties are assigned even when IsValid is false. Callers should check the return
      // value before using them.
      return result.IsValid;
    }

    public FXOptionCalcBarrierEuropeanPutDoubleOut()
    {
      // This marks the instance as an analytical, non-future European put whose knock-out barrier
      // is monitored continuously.
      this.m_class = DataFeed.OptionClass.European;
      this.m_series = DataFeed.OptionSeries.Put;
      this.m_method = DataFeed.OptionCalcMethod.Analytical;
      this.m_futureOption = false;
      this.m_exotic = true;
      this.m_barrierActive = BarrierActiveEnum.CONTINUOS;
      this.m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
      this.m_exoticType = elbeRen.ExoticType.BARRIER;
      this.ForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
      this.downOutCalc = new FXOptionCalcBarrierEuropeanPutDownOut();
      this.upOutCalc = new FXOptionCalcBarrierEuropeanPutUpOut();
    }

    public FXOptionCalcBarrierEuropeanPutDoubleOut(FXOptionCalcBarrierEuropeanPutDoubleOut rhs)
      : base((FXOptionCalcBarrier) rhs)
    {
      this.m_class = DataFeed.OptionClass.European;
      this.m_series = DataFeed.OptionSeries.Put;
      this.m_method = DataFeed.OptionCalcMethod.Analytical;
      this.m_futureOption = false;
      // Each copy gets its own new sub-calculators, so a copy and its source share no calculator
      // instances.
      this.downOutCalc = new FXOptionCalcBarrierEuropeanPutDownOut();
      this.upOutCalc = new FXOptionCalcBarrierEuropeanPutUpOut();
    }

    public override OptionCalc CreateCopy()
    {
      // Copying goes through the copy constructor, so the copy's state depends on what that
      // constructor and the base copy carry over.
      FXOptionCalcBarrierEuropeanPutDoubleOut optionCalcBarrierEuropeanPutDoubleOut = new FXOptionCalcBarrierEuropeanPutDoubleOut(this);
      return (OptionCalc) optionCalcBarrierEuropeanPutDoubleOut;
    }

    internal override void WriteState(BinaryWriter v) => this.Ⴗ(v, 991428261);

    [SecuritySafeCritical]
    internal static string FormatValue<T0, T1>(T1 format, T0 value, int key, char salt) where T1 : class
    {
      // If T1 is not string, the cast throws InvalidCastException. A null format makes
      // string.Format throw ArgumentNullException.
      return string.Format((string) (object) format, (object) value);
    }
  }
}
