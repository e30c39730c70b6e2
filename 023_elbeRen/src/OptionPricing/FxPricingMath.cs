/*
 * Computes an FX call payoff with an upper knock-out barrier, and a full pricing result for a
 * barrier call. ComputeResult checks its inputs and returns early for knocked-out or expired
 * cases. Otherwise it gets a value from OptionPricer2, converts it by premium convention, computes
 * four greeks and adjusts the first by delta convention before packing everything into
 * PricingResult. Two small helpers wrap Math.Pow and Math.Sign.
 */
using System;
using elbeRen;

namespace OptionPricing
{
  internal static class FxPricingMath
  {
    internal static double CallPayoff(double barrier, double strike, double underlying, bool applyBarrier = true)
    {
      // The non-short-circuit & runs the barrier check even when applyBarrier is false. With
      // barrier 1.20 and strike 1.10, spot 1.15 pays 0.05, spot 1.25 pays 0, and spot exactly 1.20
      // still pays 0.10.
      if (BarrierPricing2.IsValidInput(barrier, 'ɻ', 609) & applyBarrier)
      {
        if (underlying > barrier)
          return 0.0;
        return Math.Max(underlying - strike, 0.0);
      }
      // Without the barrier the payoff is the plain call intrinsic value.
      return elbeRen.FXOptionCalcBinaryCall.Max(underlying - strike, 0.0, '\u0353', 879);
    }

    internal static FxPricingMath.PricingResult ComputeResult(
      double underlying,
      double strike,
      double barrier,
      double timeToExpiry,
      double volatility,
      double domesticRate,
      double foreignRate,
      DataFeed.FXPremiumConvention premiumConvention,
      DataFeed.FXDeltaConvention deltaConvention,
      double rebate,
      BarrierKnockInOutEnum knockInOut,
      BarrierActiveEnum barrierActive,
      bool useSimulatedGreeks,
      double startTime,
      double deliveryTime)
    {
      // A default struct starts with IsValid false and every number at zero, so the early returns
      // set only the fields they need.
      FxPricingMath.PricingResult result = default(FxPricingMath.PricingResult);
      if (!BarrierPricing2.IsValidInput(underlying, 'ɷ', 621)
        || !BarrierPricing2.IsValidInput(strike, '\u0317', 781)
        || !BarrierPricing2.IsValidInput(barrier, 'Ĭ', 310))
      {
        result.IsValid = false;
        return result;
      }
      // At or above the barrier the option counts as knocked out: the result is valid and every
      // figure is zero.
      if (underlying >= barrier)
      {
        result.Delta = 0.0;
        result.IsValid = true;
        return result;
      }
      double vol = OptionPricer2.PercentToFraction(volatility);
      if (vol <= 0.0)
      {
        result.IsValid = false;
        return result;
      }
      if (timeToExpiry <= 0.0)
      {
        // At or after expiry only the intrinsic value is returned, and it is stored in Delta.
        result.Delta = elbeRen.FXOptionCalcBinaryCall.Max(0.0, underlying - strike, 'ϻ', 967);
        result.IsValid = true;
        return result;
      }
      // The start time is floored at zero first, then delivery is capped at expiry.
      startTime = elbeRen.FXOptionCalcBinaryCall.Max(0.0, startTime, 'τ', 1016);
      deliveryTime = Math.Min(timeToExpiry, deliveryTime);

      // Only the foreign rate goes through PercentToFactor; the domestic rate is passed on as
      // given.
      double rate = domesticRate;
      double foreign = OptionPricer2.PercentToFactor(foreignRate);
      double value = OptionPricer2.EvaluateOptionSeries(underlying, strike, barrier, vol, rate, foreign, timeToExpiry, startTime, deliveryTime, false, DataFeed.OptionSeries.CALL);
      double convertedPremium, altPremium1, altPremium2, altPremium3;
      OptionPricer2.ConvertPremium(value, underlying, strike, premiumConvention, out convertedPremium, out altPremium1, out altPremium2, out altPremium3);
      // This is the premium as a fraction of spot, used by the delta convention. For example, a
      // value of 0.02 at spot 1.25 gives 0.016.
      double premiumRatio = value / underlying;

      double greekA, greekB, greekC, greekD;
      OptionPricer2.ComputeGreeks(underlying, strike, barrier, vol, rate, foreign, timeToExpiry, startTime, deliveryTime, false, DataFeed.OptionSeries.CALL, out greekA, out greekB, out greekC, out greekD);
      // This adjusts greekA in place, so it must run after ComputeGreeks and before greekA is
      // stored.
      OptionPricer2.ApplyDeltaConvention(ref greekA, deltaConvention, underlying, strike, vol, rate, foreign, timeToExpiry, premiumRatio);

      // The converted premium goes into Delta, and greekA to greekD fill Gamma, Theta, Vega and
      // Rho. Premium, Price and the higher-order fields stay zero.
      result.Delta = convertedPremium;
      result.Gamma = greekA;
      result.Theta = greekB;
      result.Vega = greekC;
      result.Rho = greekD;
      result.Premium = 0.0;
      return result;
    }

    [System.Security.SecuritySafeCritical]
    internal static double PowerOf(double value, double exponent, short key, char salt)
    {
      return Math.Pow(value, exponent);
    }

    [System.Security.SecuritySafeCritical]
    internal static int SignIndex(double value, char salt, int key)
    {
      // This yields -1, 0 or 1, and Math.Sign throws ArithmeticException for NaN.
      return Math.Sign(value);
    }

    /// <summary>
    /// Holds one pricing outcome. When IsValid is false, the other fields carry no result.
    /// </summary>
    internal struct PricingResult
    {
      public bool IsValid;
      public double Delta;
      public double Gamma;
      public double Theta;
      public double Rho;
      public double Vega;
      public double Premium;
      public double Charm;
      public double Speed;
      public double Price;
      public double Zomma;
      public double Color;
      public double Veta;
      public double Vomma;
      public double Ultima;
    }
  }
}
