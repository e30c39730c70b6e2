/*
 * Prices binary and window-touch FX options and returns price and sensitivities in a
 * PricingResult. PriceTouchOption validates spot and strike, then evaluates the barrier at the
 * window end and at the window start and takes the difference as the value. It then restates that
 * value in the requested premium convention and gets greeks from OptionPricer2 over the same
 * window.
 */
using System;
using DataFeed;
using renlaVel;
using elbeRen;
using elbeRen.FX.Binary;

namespace OptionPricing
{
	internal static class OptionPricingMath2
	{
		/// <summary>
		/// Returns 1 when spot is at or above strike: strike 1.10 and spot 1.10 give 1. Returns 0
		/// when spot is below strike or the strike fails validation.
		/// </summary>
		internal static double BinaryCallPayoff(double strikePrice, double underlyingPrice)
		{
			if (!BarrierPricing2.IsValidInput(strikePrice, 'H', 82))
			{
				return 0d;
			}

			if (underlyingPrice < strikePrice)
			{
				return 0d;
			}

			return 1d;
		}		

		internal static PricingResult PriceTouchOption(
			double underlyingPrice,
			double strikePrice,
			double riskFreeRate,
			double foreignRiskFreeRate,
			double timeToMaturity,
			double volatility,
			FXDeltaConvention deltaConvention,
			FXPremiumConvention premiumConvention,
			FXPaymentForeignDomesticEnum valuationCurrencyForeignDomestic,
			BarrierKnockInOutEnum barrierKIO,
			BarrierActiveEnum barrierActive,
			double windowStart,
			double windowEnd)
		{
			PricingResult result = default(PricingResult);

			double S = underlyingPrice;
			double K = strikePrice;

			// On invalid spot or strike, Valid is false and every other field stays at its default
			// of zero.
			if (!BarrierPricing2.IsValidInput(S, '\u0193', 393) ||
				!BarrierPricing2.IsValidInput(K, '\u0155', 335))
			{
				result.Valid = false;
				return result;
			}

			// Volatility and the foreign rate are divided by 100, while the domestic rate is used
			// as given.
			double greekCalcVolatility = volatility * 0.01;
			double B = riskFreeRate;
			double Bf = foreignRiskFreeRate * 0.01;
			double t2m = timeToMaturity;
			bool foreignPayment = valuationCurrencyForeignDomestic == FXPaymentForeignDomesticEnum.FOREIGN;

			windowStart = FXOptionCalcBinaryCall.BoundValue(0d, windowStart, '\u02DE', 738);
			// Caps the window at maturity: with maturity 0.5 and a window end of 1.0, the end
			// becomes 0.5.
			windowEnd = Math.Min(timeToMaturity, windowEnd);

			double endValue = OptionPricer2.EvaluateBarrier(S, K, windowEnd, greekCalcVolatility, B, Bf, true, foreignPayment);
			double startValue = OptionPricer2.EvaluateBarrier(S, K, windowStart, greekCalcVolatility, B, Bf, true, foreignPayment);
			double scC = endValue - startValue;

			// Floors the value at zero so the reported price is never negative.
			if (scC < 0d)
			{
				scC = 0d;
			}

			double prc = scC;
			// The fraction of spot is kept for the later delta conversion, whichever premium
			// convention is chosen.
			double prcOfSpot = scC / S;
			// Conventions not listed keep the raw value: a value of 0.02 at spot 1.25 gives 0.016
			// under PERCENT_FOREIGN.
			switch (premiumConvention)
			{
				case FXPremiumConvention.PERCENT_FOREIGN:
					prc = prcOfSpot;
					break;
				case FXPremiumConvention.PERCENT_DOMESTIC:
					prc = scC / K;
					break;
				case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
					prc = scC / (S * K);
					break;
			}

			result.Price = prc;
			result.Valid = true;

			double delta;
			double gamma;
			double vega;
			double theta;
			OptionPricer2.ComputeSensitivities(S, K, K, greekCalcVolatility, B, Bf, t2m, windowStart, windowEnd, false, true, OptionSeries.NONE, foreignPayment, out delta, out gamma, out vega, out theta);
			OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, S, K, greekCalcVolatility, B, Bf, t2m, prcOfSpot);

			result.Delta = delta;
			result.Gamma = gamma;
			result.Vega = vega;
			result.Theta = theta;
			// Rho is not computed and is always reported as zero.
			result.Rho = 0d;
			return result;
		}

		internal static double AdjustedSpot<T0>(
			T0 dividends,
			double price,
			DateTime startDate,
			DateTime endDate,
			double rate,
			char keyA,
			char keyB) where T0 : Dividends
		{
			// The result comes only from the dividends object's AdjustPrice, called with the
			// price, both dates and the rate.
			return dividends.AdjustPrice(price, startDate, endDate, rate);
		}

		internal struct PricingResult
		{
			public bool Valid;
			public double Price;
			public double Delta;
			public double Gamma;
			public double Theta;
			public double Vega;
			public double Rho;
		}
	}
}
