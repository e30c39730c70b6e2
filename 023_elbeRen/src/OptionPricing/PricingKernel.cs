/*
 * Values an FX put against a barrier, plus a simple payoff. ComputeFxGreeks validates its inputs
 * and returns early when spot is at or above the barrier or when volatility is zero. Otherwise it
 * prices via OptionCalc.BS_Put less an OptionPricer2 correction, rescales the premium by
 * convention and fills four Greeks. Results travel in the OptionGreeks struct, whose unset fields
 * stay zero on early returns.
 */
using System;
using System.Linq;

using elbeRen;

namespace OptionPricing
{
  /// <summary>
  /// This file contains code related to FX option analytical valuations. These functions are in a separate file
  /// only to keep the overall code structure manageable.
  /// </summary>
  static partial class PricingKernel
  {
    #region internal static members

    /// <summary>
    /// Pays max(price - strike, 0) only when level passes the IsValidInput check, active is true
    /// and strike is at least level; e.g. strike 100, level 95, price 103 gives 3, while level 101
    /// gives 0.
    /// </summary>
    internal static double FxOptionPayoff(
      double level, 
      double price, 
      double strike,
      bool active = true)
    {
      if (BarrierPricing2.IsValidInput(level, 'Ɩ', 396) && active)
      {
        if (strike >= level)
          return Math.Max(price - strike, 0.0);
        else
          return 0.0;
      }
      else
        return 0.0;
    }

    /// <summary>
    /// Return the value and the Greeks of the option.
    /// </summary>
    /// <remarks> 
    /// <para>
    /// The volatility is given in percent i.e. 1 = 1% and not 0.01. An invalid result is returned when
    /// spot, strike or barrier are not valid or the interest rate is not positive.
    /// </para>
    /// </remarks>
    internal static OptionGreeks ComputeFxGreeks(
      double spot, //S, spot price
      double strike, //K, strike price
      double barrier, //B, barrier
      double rate, //r, interest rate
      double volatility, //σ, volatility in percent
      double time,
      double expiry,
      DataFeed.FXPremiumConvention premiumConvention,
      DataFeed.FXDeltaConvention deltaConvention,
      double foreignRate,
      elbeRen.BarrierKnockInOutEnum knockInOut,
      elbeRen.BarrierActiveEnum barrierActive,
      bool flag,
      double lowerLevel,
      double upperLevel)
    {
      OptionGreeks result = new OptionGreeks();
      double sigma = 0.0;
      double tau = 0.0;
      double value = 0.0;
      double premium = 0.0;
      double premiumPerSpot = 0.0;
      double delta = 0.0;
      double gamma = 0.0;
      double vega = 0.0;
      double theta = 0.0;

      if (!BarrierPricing2.IsValidInput(spot, 'È', 210))
      {
        result.IsValid = false;
        return result;
      }

      if (!BarrierPricing2.IsValidInput(strike, 'Ů', 372))
      {
        result.IsValid = false;
        return result;
      }

      if (!BarrierPricing2.IsValidInput(barrier, 't', 110))
      {
        result.IsValid = false;
        return result;
      }

      // At or above the barrier the price is zero but still marked valid, and every Greek keeps
      // its default zero.
      if (spot >= barrier)
      {
        result.Price = 0.0;
        result.IsValid = true;
        return result;
      }

      sigma = OptionPricer2.PercentToFraction(volatility);

      // Zero or negative volatility returns Max(0, strike - spot) before the rate check, so a
      // non-positive rate is not rejected on this path; the Greeks remain zero.
      if (sigma <= 0.0)
      {
        result.Price = elbeRen.FXOptionCalcBinaryCall.Max(0.0, strike - spot, '\u0344', 888);
        result.IsValid = true;
        return result;
      }

      if (rate <= 0.0)
      {
        result.IsValid = false;
        return result;
      }

      tau = OptionPricer2.PercentToFactor(expiry);
      // Floors lowerLevel at 0 and raises upperLevel to at least rate, before both feed the value
      // and the Greeks.
      lowerLevel = elbeRen.FXOptionCalcBinaryCall.Max(0.0, lowerLevel, 'ʲ', 654);
      upperLevel = elbeRen.FXOptionCalcBinaryCall.Max(rate, upperLevel, 'Ġ', 284);

      // The put value is reduced by the difference of EvaluateOptionValue at upperLevel and
      // lowerLevel.
      value = OptionCalc.BS_Put(spot, strike, rate, time, tau, sigma)
        - (OptionPricer2.EvaluateOptionValue(spot, strike, barrier, upperLevel, sigma, time, tau)
          - OptionPricer2.EvaluateOptionValue(spot, strike, barrier, lowerLevel, sigma, time, tau));

      // A correction larger than the put value would give a negative price, so it is clamped to
      // zero.
      if (value < 0.0)
        value = 0.0;

      premium = value;
      // Kept separately because ApplyDeltaConvention needs the per-spot premium whichever
      // convention is chosen.
      premiumPerSpot = value / spot;

      // E.g. value 2, spot 1.25, strike 1.3: PERCENT_FOREIGN gives 1.6, PERCENT_DOMESTIC about
      // 1.538, FOREIGN_PER_DOMESTIC about 1.231; any other convention keeps 2.
      switch (premiumConvention)
      {
        case DataFeed.FXPremiumConvention.PERCENT_FOREIGN:
          premium = premiumPerSpot;
          break;
        case DataFeed.FXPremiumConvention.PERCENT_DOMESTIC:
          premium = value / strike;
          break;
        case DataFeed.FXPremiumConvention.FOREIGN_PER_DOMESTIC:
          premium = value / (spot * strike);
          break;
      }

      result.Price = premium;
      result.IsValid = true;

      OptionPricer2.ComputeGreeks(spot, strike, barrier, sigma, time, tau, rate, lowerLevel, upperLevel, false, DataFeed.OptionSeries.PUT, out delta, out gamma, out vega, out theta);
      // Delta from ComputeGreeks is adjusted in place, so ComputeGreeks must run before this call.
      OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, spot, strike, sigma, time, tau, rate, premiumPerSpot);

      result.Delta = delta;
      result.Gamma = gamma;
      result.Vega = vega;
      result.Theta = theta;
      // Only delta, gamma, vega and theta are computed; the remaining Greeks are set to zero
      // explicitly.
      result.Rho = 0.0;
      result.Charm = 0.0;
      result.ForwardDelta = 0.0;
      result.ForwardGamma = 0.0;
      result.Vanna = 0.0;
      result.Volga = 0.0;
      result.Speed = 0.0;
      result.Color = 0.0;
      result.Ultima = 0.0;

      return result;
    }

    #endregion

    /// <summary>
    /// Carries the price, a validity flag and Greeks; as a struct its fields default to false and
    /// zero, which is what the early returns in ComputeFxGreeks hand back.
    /// </summary>
    internal struct OptionGreeks
    {
    #region public members
      public bool IsValid;
      public double Price;
      public double Delta;
      public double Gamma;
      public double Theta;
      public double Vega;
      public double Rho;
      public double Charm;
      public double ForwardDelta;
      public double ForwardGamma;
      public double Vanna;
      public double Volga;
      public double Speed;
      public double Color;
      public double Ultima;
    #endregion
    };
  }
}
