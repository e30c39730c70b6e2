/*
 * Prices a European FX barrier call and packs its premium and sensitivities into a PricingResult.
 * ComputeBarrierGreeks builds the value from vanilla call values at spot and at a reflected spot
 * of barrier squared over spot. It converts that value to the requested premium convention and
 * takes first-order Greeks from BarrierOptionCalculator, rescaling them to the same units.
 * Higher-order Greeks come from the reflected vanilla, multiplied by the ratio of the barrier
 * value to that vanilla value. CallPayoff and ComputeRoundedValue are standalone helpers.
 */
using System;
using DataFeed;
using calneVo;
using elbeRen;
using elbeRen.FX.Barrier.European;

namespace OptionPricing
{
	internal static class BarrierOptionPricer
	{
		/// <summary>
		/// When the check on barrier fails, the result is the plain intrinsic value max(spot -
		/// strike, 0); for example spot 1.10 and strike 1.05 give 0.05. When the check passes,
		/// Expiries.Ⴃ is applied to the same difference and zero.
		/// </summary>
		internal static double CallPayoff(double barrier, double strike, double spot)
		{
			double result;
			if (OptionCalcAbstractCall.Ⴃ(barrier, 735, 719))
			{
				result = Expiries.Ⴃ(spot - strike, 0.0, 'Ň', 323);
			}
			else
			{
				result = Math.Max(spot - strike, 0.0);
			}
			return result;
		}

		/// <summary>
		/// If the checks on spot, strike, barrier or the decimal volatility fail, the returned
		/// result has IsValid false and every other field at zero. volatilityPercent and
		/// foreignRatePercent are turned into decimals by multiplying by 0.01, so 12 becomes 0.12.
		/// </summary>
		internal static BarrierOptionPricer.PricingResult ComputeBarrierGreeks(double spot, double strike, double barrier, double timeToExpiry, double volatilityPercent, double domesticRate, double foreignRatePercent, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool flag)
		{
			BarrierOptionPricer.PricingResult result = default(BarrierOptionPricer.PricingResult);
			if (!OptionCalcAbstractCall.Ⴃ(spot, 626, 610) || !OptionCalcAbstractCall.Ⴃ(strike, 869, 885) || !OptionCalcAbstractCall.Ⴃ(barrier, 938, 954))
			{
				result.IsValid = false;
				return result;
			}
			double volatility = volatilityPercent * 0.01;
			if (!OptionCalcAbstractCall.Ⴃ(volatility, 966, 982))
			{
				result.IsValid = false;
				return result;
			}
			double foreignRate = foreignRatePercent * 0.01;
			double drift = BlackScholesMath.ComputeDrift(volatilityPercent, domesticRate, foreignRatePercent);
			double volSqrtTime = volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(timeToExpiry, 500, 439);
			double discount = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(-domesticRate * timeToExpiry, 116, 91);
			// With barrier 1.20 and spot 1.00 the ratio is 1.2 and reflectedSpot is 1.44, the
			// image point the reflection terms are priced at.
			double barrierRatio = barrier / spot;
			double reflectedSpot = barrier * barrierRatio;
			// Weighting for the reflected terms, built from barrierRatio and the exponent
			// 2·drift/σ².
			double reflectionFactor = FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(barrierRatio, 2.0 * drift / (volatility * volatility), 'ǝ', 434);
			double effectiveStrike = Expiries.Ⴃ(barrier, strike, '˙', 733);
			double reflectedValue = 0.0;
			// The reflected correction is added only when the barrier is above the strike;
			// otherwise reflectedValue stays 0.
			if (barrier > strike)
			{
				double reflectedAtStrike = OptionPricer3.ComputeCallValue(reflectedSpot, strike, timeToExpiry, domesticRate, foreignRate, volatility);
				double reflectedAtBarrier = OptionPricer3.ComputeCallValue(reflectedSpot, barrier, timeToExpiry, domesticRate, foreignRate, volatility);
				reflectedValue = reflectionFactor * (reflectedAtStrike - reflectedAtBarrier + (barrier - strike) * discount * NormalDistribution.ႰႰ(-BlackScholesMath.ComputeNormalizedTerm(barrier, spot, drift, volSqrtTime, timeToExpiry)));
			}
			double value = OptionPricer3.ComputeCallValue(spot, effectiveStrike, timeToExpiry, domesticRate, foreignRate, volatility);
			// Adds the discounted, probability-weighted amount for the gap between effectiveStrike
			// and strike; when the two are equal this term is zero.
			value += (effectiveStrike - strike) * discount * NormalDistribution.ႰႰ(BlackScholesMath.ComputeNormalizedTerm(spot, effectiveStrike, drift, volSqrtTime, timeToExpiry));
			value += reflectedValue;
			double vanillaValue;
			double vanillaDelta;
			double vanillaGamma;
			double vanillaVega;
			double vanillaTheta;
			double vanillaRho;
			double vanna;
			double volga;
			double zomma;
			double veta;
			double vomma;
			double charm;
			double speed;
			double color;
			OptionPricer3.ComputeCallGreeksExtended(reflectedSpot, strike, timeToExpiry, domesticRate, foreignRate, volatility, out vanillaValue, out vanillaDelta, out vanillaGamma, out vanillaVega, out vanillaTheta, out vanillaRho, out vanna, out volga, out zomma, out veta, out vomma, out charm, out speed, out color);
			// If the check on vanillaValue fails, scale falls back to 1.0 and the division is
			// skipped.
			double scale = OptionCalcAbstractCall.Ⴃ(vanillaValue, 261, 277) ? (value / vanillaValue) : 1.0;
			double premium = 0.0;
			double percentForeign = value / spot;
			double forward = spot * FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((domesticRate - foreignRate) * timeToExpiry, 622, 577);
			// For example, value 0.02 and spot 1.25 give a PercentForeign premium of 0.016; any
			// convention not listed returns the raw value.
			switch (premiumConvention)
			{
			case FXPremiumConvention.PercentForeign:
				premium = percentForeign;
				break;
			case FXPremiumConvention.PercentDomestic:
				premium = value / strike;
				break;
			case FXPremiumConvention.PipsForeign:
				premium = value / (spot * strike);
				break;
			default:
				premium = value;
				break;
			}
			double delta;
			double gamma;
			double vega;
			double theta;
			double rho;
			BarrierOptionCalculator.BarrierOptionDelta(spot, volatility, domesticRate, foreignRate, timeToExpiry, strike, 0.0, barrier, rebate, OptionSeries.Call, knockInOut, barrierActive, out delta, out gamma, out theta, out vega, out rho);
			// Vega and rho become per one-percent move, and theta becomes per calendar day (1/365
			// of the annual figure).
			vega *= 0.01;
			theta *= 0.0027397260273972603;
			rho *= 0.01;
			// Uses the same divisors as the premium switch so these Greeks share the premium's
			// units; other conventions leave them unchanged.
			switch (premiumConvention)
			{
			case FXPremiumConvention.PercentForeign:
				theta /= spot;
				vega /= spot;
				rho /= spot;
				break;
			case FXPremiumConvention.PercentDomestic:
				theta /= strike;
				vega /= strike;
				rho /= strike;
				break;
			case FXPremiumConvention.PipsForeign:
				theta /= spot * strike;
				vega /= spot * strike;
				rho /= spot * strike;
				break;
			}
			// Forward and ForwardPremiumInside multiply by a factor built from foreignRate·T.
			// Driftless replaces delta with a value computed only from forward/strike, volatility
			// and timeToExpiry, ignoring the barrier. Any other convention keeps delta as
			// returned.
			switch (deltaConvention)
			{
			case FXDeltaConvention.SpotPremiumInside:
				delta -= percentForeign;
				break;
			case FXDeltaConvention.Forward:
				delta = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(foreignRate * timeToExpiry, 334, 353) * delta;
				break;
			case FXDeltaConvention.ForwardPremiumInside:
				delta = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(foreignRate * timeToExpiry, 1022, 977) * (delta - percentForeign);
				break;
			case FXDeltaConvention.Driftless:
				delta = NormalDistribution.ႰႷ(FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(forward / strike, 974, 1022) / (volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(timeToExpiry, 329, 266)));
				break;
			}
			result.Premium = premium;
			result.Delta = delta;
			result.Gamma = gamma;
			result.Vega = vega;
			result.Theta = theta;
			result.Rho = rho;
			// These higher-order Greeks are scaled by the value ratio, but unlike theta, vega and
			// rho they are not converted to the premium convention.
			result.Vanna = vanna * scale;
			result.Volga = volga * scale;
			result.Zomma = zomma * scale;
			result.Veta = veta * scale;
			result.Vomma = vomma * scale;
			result.Charm = charm * scale;
			result.Speed = speed * scale;
			result.Color = color * scale;
			result.IsValid = true;
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static double ComputeRoundedValue(double value, int decimals, short key1, char key2)
		{
			// Delegates to the FastRoundTo extension with the given number of decimals.
			return value.FastRoundTo(decimals);
		}

		/// <summary>
		/// Result of ComputeBarrierGreeks; when IsValid is false, every other field keeps its
		/// default of zero.
		/// </summary>
		internal struct PricingResult
		{
			public bool IsValid;

			public double Premium;

			public double Delta;

			public double Gamma;

			public double Vega;

			public double Theta;

			public double Rho;

			public double Vanna;

			public double Volga;

			public double Zomma;

			public double Veta;

			public double Vomma;

			public double Charm;

			public double Speed;

			public double Color;
		}
	}
}
