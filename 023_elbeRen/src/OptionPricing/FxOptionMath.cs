/*
 * Prices an FX binary between two levels as the difference of two OptionPricer2.EvaluateComplement
 * values taken at the window start and end times. It then estimates greeks by bumping spot, rate
 * and time. PriceWithGreeks must fill PricingState before the greeks, because the Evaluate
 * delegate reads its fields. ComputeDigitalPayoff returns a 0 or 1 payoff, and ShiftDateByMonths
 * shifts a date under a key check.
 */
namespace OptionPricing
{

	using elbeRen;

	using elbeRen.FX.Binary;

	using DataFeed;

	using System;

	internal static class FxOptionMath
	{
		/// <summary>
		/// Holds fixed inputs so Evaluate varies only spot, volatility and rate; PriceWithGreeks
		/// stores the lower level in Spot and the upper level in Strike.
		/// </summary>
		private sealed class PricingState
		{
			public double Spot;

			public double Strike;

			public double TimeToExpiry;

			public double ForeignRate;

			public PricingState()
			{
			}

			internal double Evaluate(double spot, double volatility, double rate)
			{
				return OptionPricer2.EvaluateComplement(spot, Spot, Strike, TimeToExpiry, rate, volatility, ForeignRate);
			}
		}

		internal sealed class Cache
		{
			internal double Value;

			internal Cache()
			{
			}
		}

		internal struct PricingResult
		{
			public bool IsValid;

			public double Price;

			public double Delta;

			public double Gamma;

			public double Theta;

			public double Rho;

			public double Vanna;
		}

		/// <summary>
		/// Returns 1.0 for value within both levels inclusive (levels 1.10 and 1.20 with value 1.20
		/// gives 1.0), and 0.0 when outside or when either level fails IsValidInput.
		/// </summary>
		internal static double ComputeDigitalPayoff(double upperLevel, double lowerLevel, double value)
		{
			if (!BarrierPricing2.IsValidInput(lowerLevel, '\u0314', 782))
			{
				return 0.0;
			}
			if (!BarrierPricing2.IsValidInput(upperLevel, '\u016A', 368))
			{
				return 0.0;
			}
			if (value > upperLevel)
			{
				return 0.0;
			}
			if (value < lowerLevel)
			{
				return 0.0;
			}
			return 1.0;
		}

		internal static PricingResult PriceWithGreeks(double spot, double lowerLevel, double upperLevel, double volatility, double foreignRatePercent, double timeToExpiry, double ratePercent, FXDeltaConvention deltaConvention, FXPremiumConvention premiumConvention, FXPaymentForeignDomesticEnum payment, double windowStart, double windowEnd)
		{
			PricingState state = new PricingState();
			PricingResult result = default(PricingResult);
			state.Spot = lowerLevel;
			state.Strike = upperLevel;
			if (!BarrierPricing2.IsValidInput(spot, 'O', 85) || !BarrierPricing2.IsValidInput(state.Spot, '\u02F4', 750) || !BarrierPricing2.IsValidInput(state.Strike, 'C', 89))
			{
				result.IsValid = false;
				return result;
			}
			// Percent inputs become decimals, e.g. 2.5 becomes 0.025.
			double rate = ratePercent * 0.01;
			state.ForeignRate = foreignRatePercent * 0.01;
			state.TimeToExpiry = timeToExpiry;
			// A spot at or beyond either level returns price 1.0 with all greeks left at zero.
			if (spot <= state.Spot || spot >= state.Strike)
			{
				result.Price = 1.0;
				result.IsValid = true;
				return result;
			}
			windowStart = FXOptionCalcBinaryCall.Max(0.0, windowStart, '\u01E5', 473);
			windowEnd = Math.Min(timeToExpiry, windowEnd);
			double endValue = OptionPricer2.EvaluateComplement(spot, state.Spot, state.Strike, windowEnd, rate, volatility, state.ForeignRate);
			double startValue = OptionPricer2.EvaluateComplement(spot, state.Spot, state.Strike, windowStart, rate, volatility, state.ForeignRate);
			// The value accumulated between window start and window end, floored at zero.
			double value = endValue - startValue;
			if (value < 0.0)
			{
				value = 0.0;
			}
			double premium = value;
			double premiumPerSpot = value / spot;
			// Percent conventions quote the premium per unit of spot.
			switch (premiumConvention)
			{
			case FXPremiumConvention.PERCENT_FOREIGN:
			case FXPremiumConvention.PERCENT:
				premium = premiumPerSpot;
				break;
			}
			result.Price = premium;
			result.IsValid = true;
			// The spot bump is 0.1% of spot, floored at 1e-05; spot 1.25 gives a step of 0.00125.
			// The greeks use the full expiry, not the window.
			double step = spot * 0.001;
			if (step < 1e-05)
			{
				step = 1e-05;
			}
			Func<double, double, double, double> evaluate = state.Evaluate;
			double up = evaluate(spot + step, volatility, rate);
			double down = evaluate(spot - step, volatility, rate);
			double delta = (up - down) / (2.0 * step);
			double gamma = (up - 2.0 * evaluate(spot, volatility, rate) + down) / (step * step);
			double rateStep = 0.0001;
			double rateUp = evaluate(spot, volatility, rate + rateStep);
			double rateDown = evaluate(spot, volatility, rate - rateStep);
			// A one basis point bump, rescaled so rho is per percentage point.
			double rho = (rateUp - rateDown) / (2.0 * rateStep * 100.0);
			double oneDay = 0.0027397260273972603;
			// Theta needs more than one day (1/365 year) left, otherwise it stays zero.
			if (state.TimeToExpiry > oneDay)
			{
				double nextDay = OptionPricer2.EvaluateComplement(spot, state.Spot, state.Strike, state.TimeToExpiry - oneDay, rate, volatility, state.ForeignRate);
				result.Theta = (nextDay - evaluate(spot, volatility, rate)) / oneDay / 365.0;
			}
			OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, spot, state.Spot, rate, volatility, state.ForeignRate, state.TimeToExpiry, premiumPerSpot);
			result.Delta = delta;
			result.Gamma = gamma;
			result.Rho = rho;
			result.Vanna = 0.0;
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime ShiftDateByMonths(ref DateTime date, int months, int firstKey, int secondKey)
		{
			DateTime result = default(DateTime);
			// Shifts only when firstKey XOR secondKey equals 89; otherwise it returns
			// default(DateTime).
			if ((firstKey ^ secondKey) - 89 == 0)
			{
				result = date.AddMonths(months);
			}
			return result;
		}
	}
}
