/*
 * Prices a barrier option and its sensitivities. ComputeCallPayoff gives a terminal payoff that
 * drops to zero above a valid barrier. ComputeBarrierGreeks builds a premium from two
 * Black-Scholes puts, one at the spot and one at a reflected spot. It takes first-order Greeks
 * from the barrier series pricer and higher-order Greeks from a rescaled put-risk call. It then
 * restates them in the requested FX premium and delta conventions, returning everything in a
 * GreeksResult.
 */
using System;
using elbeRen;

namespace OptionPricing
{
	internal static class BarrierCalculator
	{
		internal static double ComputeCallPayoff(double barrier, double strike, double underlyingPrice)
		{
			// If the barrier fails validation, no knock-out check is made. With strike 100 and
			// underlying 90, the result is 10 either way; with barrier 95 and underlying 96, the
			// result is 0.
			if (!BarrierPricing2.IsValidInput(barrier, 'Π', 954))
			{
				return Math.Max(strike - underlyingPrice, 0.0);
			}
			if (underlyingPrice > barrier)
			{
				return 0.0;
			}
			return Math.Max(strike - underlyingPrice, 0.0);
		}

		internal static GreeksResult ComputeBarrierGreeks(double underlyingPrice, double strike, double barrier, double yearsToExpiry, double volatility, double riskFreeRate, double foreignRiskFreeRate, DataFeed.FXPremiumConvention premiumConvention, DataFeed.FXDeltaConvention deltaConvention, double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool useSimulatedGreeks)
		{
			GreeksResult result = default(GreeksResult);
			// Returning here leaves every other field at zero from the default struct.
			if (!BarrierPricing2.IsValidInput(underlyingPrice, 'Ͱ', 874) || !BarrierPricing2.IsValidInput(strike, '\u0012', 8) || !BarrierPricing2.IsValidInput(barrier, 'Ǧ', 508))
			{
				result.IsValid = false;
				return result;
			}
			// Volatility and the foreign rate arrive in percent, so 20 becomes 0.2. The domestic
			// riskFreeRate is used as given.
			double sigma = volatility * 0.01;
			if (!BarrierPricing2.IsValidInput(sigma, 'ń', 350))
			{
				result.IsValid = false;
				return result;
			}
			double foreignRate = foreignRiskFreeRate * 0.01;
			double drift = OptionPricer2.DriftTerm(volatility, riskFreeRate, foreignRate);
			double sigmaRootT = sigma * OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 378, 350);
			double discount = OptionCalcFutureBinomialCall.ScaleValue(-riskFreeRate * yearsToExpiry, 829, 792);
			// The spot is reflected through the barrier to H²/S. For example, S=100 and H=90 give
			// ratio 0.9 and reflected spot 81.
			double barrierRatio = barrier / underlyingPrice;
			double reflectedSpot = barrier * barrierRatio;
			double reflectionFactor = FxPricingMath.PowerOf(barrierRatio, 2.0 * drift / (sigma * sigma), 605, 'ɼ');
			double effectiveStrike = OptionCalcFutureBinomialCall.MinimumOf(barrier, strike, 48, 'z');
			double putValue = BlackScholesPricing.PutPrice(underlyingPrice, effectiveStrike, yearsToExpiry, riskFreeRate, foreignRate, sigma);
			double reflectedPutValue = BlackScholesPricing.PutPrice(reflectedSpot, effectiveStrike, yearsToExpiry, riskFreeRate, foreignRate, sigma);
			double probability = NormalDistribution.NormalCumulativeDistribution(-OptionPricer2.PriceBinaryCall(underlyingPrice, effectiveStrike, drift, sigmaRootT, yearsToExpiry));
			double reflectedProbability = NormalDistribution.NormalCumulativeDistribution(-OptionPricer2.PriceBinaryCall(reflectedSpot, effectiveStrike, drift, sigmaRootT, yearsToExpiry));
			// The reflected put, weighted by reflectionFactor, is subtracted from the plain put.
			// The correction on the next line vanishes when effectiveStrike equals strike.
			double price = putValue - reflectionFactor * reflectedPutValue;
			price -= (effectiveStrike - strike) * discount * (probability - reflectionFactor * reflectedProbability);

			double riskPrice, riskDelta, riskGamma, riskVega, riskTheta, riskRho, riskVanna, riskCharm, riskSpeed, riskZomma, riskColor, riskVeta, riskVomma, riskUltima;
			// This runs at the reflected spot with the unadjusted strike. Its Greeks are rescaled
			// below by scale, which falls back to 1 when riskPrice fails validation.
			BlackScholesPricing.ComputePutRisk(reflectedSpot, strike, yearsToExpiry, riskFreeRate, foreignRate, sigma, out riskPrice, out riskDelta, out riskGamma, out riskVega, out riskTheta, out riskRho, out riskVanna, out riskCharm, out riskSpeed, out riskZomma, out riskColor, out riskVeta, out riskVomma, out riskUltima);

			double scale = BarrierPricing2.IsValidInput(riskPrice, 'o', 117) ? price / riskPrice : 1.0;
			// This is always price/S whatever the premium convention, because the premium-adjusted
			// delta conventions use it.
			double premiumInForeign = price / underlyingPrice;
			double forward = underlyingPrice * OptionCalcFutureBinomialCall.ScaleValue((riskFreeRate - foreignRate) * yearsToExpiry, 39, 2);

			double premium = 0.0;
			// For price 2, S=1.25 and K=1.2, the three conventions give 1.6, about 1.667 and about
			// 1.333. Any other convention keeps the raw price.
			switch (premiumConvention)
			{
				case DataFeed.FXPremiumConvention.ForeignPercent:
					premium = premiumInForeign;
					break;
				case DataFeed.FXPremiumConvention.DomesticPercent:
					premium = price / strike;
					break;
				case DataFeed.FXPremiumConvention.ForeignPips:
					premium = price / (underlyingPrice * strike);
					break;
				default:
					premium = price;
					break;
			}

			double delta, gamma, vega, theta, rho;
			// The out order is delta, gamma, theta, vega, rho, so theta is bound before vega.
			OptionGreeksCalculator.BarrierKnockInOutSeriesPrice(underlyingPrice, sigma, riskFreeRate, foreignRate, yearsToExpiry, strike, 0.0, barrier, rebate, DataFeed.OptionSeries.Put, knockInOut, barrierActive, out delta, out gamma, out theta, out vega, out rho);
			// These rescale vega and rho to one percentage point and theta to one day.
			vega *= 0.01;
			theta *= 1.0 / 365.0;
			rho *= 0.01;

			// The same denominators as the premium are used. Any other convention leaves theta,
			// vega and rho unscaled.
			switch (premiumConvention)
			{
				case DataFeed.FXPremiumConvention.ForeignPercent:
					theta /= underlyingPrice;
					vega /= underlyingPrice;
					rho /= underlyingPrice;
					break;
				case DataFeed.FXPremiumConvention.DomesticPercent:
					theta /= strike;
					vega /= strike;
					rho /= strike;
					break;
				case DataFeed.FXPremiumConvention.ForeignPips:
					theta /= underlyingPrice * strike;
					vega /= underlyingPrice * strike;
					rho /= underlyingPrice * strike;
					break;
			}

			// Simple replaces the barrier delta with a value built only from forward/strike and
			// sigma. Conventions not listed keep the pricer's delta.
			switch (deltaConvention)
			{
				case DataFeed.FXDeltaConvention.SpotPremiumAdjusted:
					delta -= premiumInForeign;
					break;
				case DataFeed.FXDeltaConvention.Forward:
					delta = OptionCalcFutureBinomialCall.ScaleValue(foreignRate * yearsToExpiry, 982, 1011) * delta;
					break;
				case DataFeed.FXDeltaConvention.ForwardPremiumAdjusted:
					delta = OptionCalcFutureBinomialCall.ScaleValue(foreignRate * yearsToExpiry, 956, 921) * (delta - premiumInForeign);
					break;
				case DataFeed.FXDeltaConvention.Simple:
					delta = NormalDistribution.NormalCumulativeDistribution(BinomialPricer.TransformValue(forward / strike, 'ş', 345) / (sigma * OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 236, 200)));
					break;
			}

			result.Premium = premium;
			result.Delta = delta;
			result.Gamma = gamma;
			result.Vega = vega;
			result.Theta = theta;
			result.Rho = rho;
			result.Vanna = riskVanna * scale;
			result.Charm = riskCharm * scale;
			result.Speed = riskSpeed * scale;
			result.Zomma = riskZomma * scale;
			result.Color = riskColor * scale;
			result.Veta = riskVeta * scale;
			result.Vomma = riskVomma * scale;
			result.Ultima = riskUltima * scale;
			result.IsValid = true;
			return result;
		}

		/// <summary>
		/// Output of ComputeBarrierGreeks. When IsValid is false, every other field is zero.
		/// </summary>
		internal struct GreeksResult
		{
			public bool IsValid;
			public double Premium;
			public double Delta;
			public double Gamma;
			public double Vega;
			public double Theta;
			public double Rho;
			public double Vanna;
			public double Charm;
			public double Speed;
			public double Zomma;
			public double Color;
			public double Veta;
			public double Vomma;
			public double Ultima;
		}
	}
}
