/*
 * Static helpers for a barrier-gated FX call. CallPayoff gives the call's intrinsic value once the
 * underlying reaches the barrier. CalculateGreeks values the option over a time window as the
 * difference of two OptionPricer2 evaluations, converts that value to the requested premium
 * convention and fills an OptionGreeks result. Both first check their price levels with
 * BarrierPricing2.IsValidInput and return zero or an invalid result if a check fails. GetCultures
 * and WriteValue pass straight through to CultureInfo and BinaryWriter and ignore their extra
 * arguments.
 */
using System;
using System.Globalization;
using System.IO;
using elbeRen;
using elbeRen.FX.Binary;
using DataFeed;

namespace OptionPricing
{
	internal static class FxOptionHelpers
	{
		internal static double CallPayoff(double barrier, double strike, double underlyingPrice, bool isActive = true)
		{
			double level = barrier;
			// The non-short-circuit & runs the validation even when isActive is false.
			if (!(BarrierPricing2.IsValidInput(level, '\u0257', 589) & isActive))
			{
				return 0.0;
			}
			// Example: barrier 1.10 and strike 1.05 give 0.07 at a price of 1.12 and 0.0 at 1.08.
			if (underlyingPrice >= level)
			{
				return Math.Max(underlyingPrice - strike, 0.0);
			}
			return 0.0;
		}

		internal static OptionGreeks CalculateGreeks(double underlyingPrice, double strike, double barrier, double yearsToExpiry, double volatility, double domesticRate, double foreignRate, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool useSimulatedGreeks, double windowStartTiming, double windowEndTiming)
		{
			OptionGreeks greeks = default(OptionGreeks);
			double spot = underlyingPrice;
			double strikePrice = strike;
			double barrierLevel = barrier;
			if (!BarrierPricing2.IsValidInput(spot, '\u01C8', 466) || !BarrierPricing2.IsValidInput(strikePrice, '\u02C5', 735) || !BarrierPricing2.IsValidInput(barrierLevel, '\u02A7', 701))
			{
				// The other fields stay at their default of zero, so callers must check IsValid
				// before using Premium.
				greeks.IsValid = false;
				return greeks;
			}
			double vol = OptionPricer2.PercentToFraction(volatility);
			// A zero volatility or an expired option counts as a valid result with zero premium,
			// not as an error.
			if (vol <= 0.0 || yearsToExpiry <= 0.0)
			{
				greeks.Premium = 0.0;
				greeks.IsValid = true;
				return greeks;
			}
			double domestic = domesticRate;
			double foreign = OptionPricer2.PercentToFactor(foreignRate);
			windowStartTiming = FXOptionCalcBinaryCall.ClampTime(0.0, windowStartTiming, '\u0097', 171);
			// Capping the end at expiry keeps the window inside the option's life.
			windowEndTiming = Math.Min(yearsToExpiry, windowEndTiming);
			double valueToEnd = OptionPricer2.EvaluateOptionPrice(spot, strikePrice, barrierLevel, windowEndTiming, vol, domestic, foreign);
			double valueToStart = OptionPricer2.EvaluateOptionPrice(spot, strikePrice, barrierLevel, windowStartTiming, vol, domestic, foreign);
			double value = valueToEnd - valueToStart;
			// Flooring at zero covers a start evaluation that comes out above the end evaluation.
			if (value < 0.0)
			{
				value = 0.0;
			}
			double premium = value;
			double foreignPercent = value / spot;
			// Example: a value of 0.02 at spot 1.25 gives 0.016 under PERCENT_FOREIGN. Conventions
			// not listed here keep the raw value.
			switch (premiumConvention)
			{
			case FXPremiumConvention.PERCENT_FOREIGN:
				premium = foreignPercent;
				break;
			case FXPremiumConvention.PERCENT_DOMESTIC:
				premium = value / strikePrice;
				break;
			case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
				premium = value / (spot * strikePrice);
				break;
			case FXPremiumConvention.PERCENT:
				premium = value * 0.01;
				break;
			}
			greeks.Premium = premium;
			greeks.IsValid = true;
			double charm;
			double delta;
			double vanna;
			double rho;
			OptionPricer2.ComputeGreeks(spot, strikePrice, barrierLevel, vol, domestic, foreign, yearsToExpiry, windowStartTiming, windowEndTiming, false, OptionSeries.CALL, out charm, out delta, out vanna, out rho);
			OptionPricer2.ApplyDeltaConvention(ref charm, deltaConvention, spot, strikePrice, vol, domestic, foreign, yearsToExpiry, foreignPercent);
			greeks.Charm = charm;
			greeks.Delta = delta;
			greeks.Vanna = vanna;
			greeks.Rho = rho;
			// These Greeks are not computed and are set to zero explicitly.
			greeks.Speed = 0.0;
			greeks.Gamma = 0.0;
			greeks.Price = 0.0;
			greeks.Theta = 0.0;
			greeks.Zomma = 0.0;
			greeks.Color = 0.0;
			greeks.Veta = 0.0;
			greeks.Vomma = 0.0;
			greeks.Ultima = 0.0;
			return greeks;
		}

		internal static CultureInfo[] GetCultures(CultureTypes culture, int key, short salt)
		{
			return CultureInfo.GetCultures(culture);
		}

		internal static void WriteValue<T>(T file, long val, int key, char salt) where T : BinaryWriter
		{
			// BinaryWriter.Write(long) writes eight little-endian bytes.
			file.Write(val);
		}

		internal sealed class ValueHolder
		{
			internal VolatilitySurface Value;
		}

		internal struct OptionGreeks
		{
			/// <summary>
			/// Separates rejected inputs from a valid zero premium.
			/// </summary>
			public bool IsValid;

			public double Premium;

			public double Charm;

			public double Delta;

			public double Rho;

			public double Vanna;

			public double Speed;

			public double Gamma;

			public double Price;

			public double Theta;

			public double Zomma;

			public double Color;

			public double Veta;

			public double Vomma;

			public double Ultima;
		}
	}
}
