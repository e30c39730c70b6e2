/*
 * Computes a barrier-gated call payoff, and a blended set of price and Greek values from two
 * external barrier put calculators: one given the lower barrier, one the upper.
 * CalculateBarrierGreeks validates its inputs and gives both calculators the same market data. It
 * then mixes their outputs by where spot sits between the barriers. Results come back in
 * PricingResult, whose IsCalculated flag separates rejected input from a computed zero.
 */
namespace OptionPricing
{
	using System;
	using elbeRen;
	using elbeRen.FX.Barrier.European;
	using DataFeed;
	using renlaVel;

	internal static class FxBarrierCalculator2
	{
		/// <summary>
		/// When the barrier fails the IsValidNumber check, the payoff comes from Expiries.Maximum
		/// instead. Otherwise a call payoff is paid only when strike is at or above the barrier:
		/// strike 100, barrier 90 and underlying 110 give 10, while strike 80 with the same barrier
		/// gives 0.
		/// </summary>
		internal static double CallPayoff(double barrier, double underlying, double strike)
		{
			if (!OptionCalcAbstractCall.IsValidNumber(barrier, 962, 978))
			{
				return Expiries.Maximum(underlying - strike, 0d, '£', 167);
			}
			if (strike >= barrier)
			{
				return Math.Max(underlying - strike, 0d);
			}
			return 0d;
		}

		internal static PricingResult CalculateBarrierGreeks(double spot, double strike, double lowerBarrier, double upperBarrier, DateTime expiryDate, DateTime analysisDate, double volatility, double riskFreeRate, double foreignRiskFreeRate, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double barrierRebate, bool useSimulatedGreeks, Dividends dividends)
		{
			// default leaves IsCalculated false and every value zero, which is exactly what the
			// rejection path below returns.
			PricingResult result = default(PricingResult);
			// This corridor value is the divisor for the spot weights further down.
			double corridor = OptionGridPricer.GetAbsoluteValueFlagged(upperBarrier - lowerBarrier, 61, 58);

			if (!OptionCalcAbstractCall.IsValidNumber(spot, 915, 899)
				|| !OptionCalcAbstractCall.IsValidNumber(strike, 164, 180)
				|| !OptionCalcAbstractCall.IsValidNumber(lowerBarrier, 970, 986)
				|| !OptionCalcAbstractCall.IsValidNumber(upperBarrier, 686, 702)
				|| !OptionCalcAbstractCall.IsValidNumber(corridor, 140, 156))
			{
				result.IsCalculated = false;
				return result;
			}

			// A strike at or below the lower barrier returns all zeros still flagged as
			// calculated, so callers see a valid zero result rather than a failure.
			if (strike <= lowerBarrier)
			{
				result.Price = 0;
				result.Delta = 0;
				result.Gamma = 0;
				result.Theta = 0;
				result.Vega = 0;
				result.Rho = 0;
				result.Vanna = 0;
				result.Charm = 0;
				result.Speed = 0;
				result.Zomma = 0;
				result.Color = 0;
				result.Veta = 0;
				result.Vomma = 0;
				result.Ultima = 0;
				result.VannaVolga = 0;
				result.IsCalculated = true;
				return result;
			}

			FXOptionCalcBarrierEuropeanPutDownOut downOut = new FXOptionCalcBarrierEuropeanPutDownOut();
			FXOptionCalcBarrierEuropeanPutUpOut upOut = new FXOptionCalcBarrierEuropeanPutUpOut();
			// Calculation stays off while the shared inputs are copied, and is switched on only
			// after each calculator has its own barrier, before any output is read.
			downOut.CalcEnabled = false;
			upOut.CalcEnabled = false;

			downOut.UnderlyingPrice = upOut.UnderlyingPrice = spot;
			downOut.Strike = upOut.Strike = strike;
			downOut.ExpiryDate = upOut.ExpiryDate = expiryDate;
			downOut.AnalysisDate = upOut.AnalysisDate = analysisDate;
			downOut.Volatility = upOut.Volatility = volatility;
			downOut.RiskFreeRate = upOut.RiskFreeRate = riskFreeRate;
			downOut.ForeignRiskFreeRate = upOut.ForeignRiskFreeRate = foreignRiskFreeRate;
			downOut.PremiumConvention = upOut.PremiumConvention = premiumConvention;
			downOut.DeltaConvention = upOut.DeltaConvention = deltaConvention;
			downOut.BarrierRebate = upOut.BarrierRebate = barrierRebate;
			downOut.UseSimulatedGreeks = upOut.UseSimulatedGreeks = useSimulatedGreeks;
			downOut.Dividends = upOut.Dividends = dividends;

			downOut.LowerBarrier = lowerBarrier;
			upOut.UpperBarrier = upperBarrier;
			downOut.CalcEnabled = true;
			upOut.CalcEnabled = true;

			double downWeight, upWeight;
			// Spot at or beyond a barrier uses that side's calculator alone. Inside the corridor,
			// with lower 90, upper 110 and spot 95, downWeight is built from 110-95=15 and
			// upWeight from 95-90=5, each divided by the corridor value built from 20.
			if (spot <= lowerBarrier)
			{
				downWeight = 1;
				upWeight = 0;
			}
			else if (spot >= upperBarrier)
			{
				downWeight = 0;
				upWeight = 1;
			}
			else
			{
				downWeight = OptionGridPricer.GetAbsoluteValueFlagged(upperBarrier - spot, 747, 748) / corridor;
				upWeight = OptionGridPricer.GetAbsoluteValueFlagged(spot - lowerBarrier, 17, 22) / corridor;
			}

			// VannaVolga blends each calculator's VannaVolgaRatio with the same weights used for
			// the price and Greeks.
			result.VannaVolga = downOut.VannaVolgaRatio * downWeight + upOut.VannaVolgaRatio * upWeight;
			result.Price = downOut.Price * downWeight + upOut.Price * upWeight;
			result.Delta = downOut.Delta * downWeight + upOut.Delta * upWeight;
			result.Gamma = downOut.Gamma * downWeight + upOut.Gamma * upWeight;
			result.Theta = downOut.Theta * downWeight + upOut.Theta * upWeight;
			result.Vega = downOut.Vega * downWeight + upOut.Vega * upWeight;
			result.Rho = downOut.Rho * downWeight + upOut.Rho * upWeight;
			result.Vanna = downOut.Vanna * downWeight + upOut.Vanna * upWeight;
			result.Charm = downOut.Charm * downWeight + upOut.Charm * upWeight;
			result.Speed = downOut.Speed * downWeight + upOut.Speed * upWeight;
			result.Zomma = downOut.Zomma * downWeight + upOut.Zomma * upWeight;
			result.Color = downOut.Color * downWeight + upOut.Color * upWeight;
			result.Veta = downOut.Veta * downWeight + upOut.Veta * upWeight;
			result.Vomma = downOut.Vomma * downWeight + upOut.Vomma * upWeight;
			result.Ultima = downOut.Ultima * downWeight + upOut.Ultima * upWeight;
			result.IsCalculated = true;
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static double ApplyDividendAdjustment<T0>(T0 dividends, double price, DateTime startDate, DateTime endDate, double rate, short key, char tag) where T0 : Dividends
		{
			return ((Dividends)dividends).AdjustPrice(price, startDate, endDate, rate);
		}

		/// <summary>
		/// When IsCalculated is false the inputs were rejected, and the numeric fields carry no
		/// meaning.
		/// </summary>
		internal struct PricingResult
		{
			public bool IsCalculated;
			public double Price;
			public double Delta;
			public double Gamma;
			public double Theta;
			public double Vega;
			public double Rho;
			public double Vanna;
			public double Charm;
			public double Speed;
			public double Zomma;
			public double Color;
			public double Veta;
			public double Vomma;
			public double Ultima;
			public double VannaVolga;
		}
	}
}
