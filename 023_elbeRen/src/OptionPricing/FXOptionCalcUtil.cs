/*
 * Prices FX binary options and estimates their Greeks, returning them in small result structs
 * whose IsValid flag is set false when the spot or strike input check fails.
 * BinaryGreeksCalculator prices a digital through OptionPricer2.EvaluateDigital and gets delta,
 * gamma, vega, theta and rho by bumping one input at a time and re-pricing. BinaryPricer prices a
 * windowed variant as the difference of two EvaluateAsianPut values and takes its sensitivities
 * from OptionPricer2.ComputeSensitivities. Both classes rescale the price by the premium
 * convention and then adjust delta by the delta convention.
 */
using System;
using DataFeed;
using elbeRen;
using elbeRen.FX.Binary;

namespace OptionPricing
{
    internal static class BinaryGreeksCalculator
    {
        /// <summary>
        /// Returns 1 when spot is at or above strike and 0 otherwise, or 0 whenever the strike
        /// fails the input check.
        /// </summary>
        internal static double BinaryCallPayoff(double strike, double underlyingPrice)
        {
            if (!BarrierPricing2.IsValidInput(strike, '\u00EF', 245))
                return 0;
            if (underlyingPrice >= strike)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Inputs sigma and the scalar rate come in percent and are scaled by 0.01, while
        /// LLReferenceRiskFreeRate is used as given; every bumped price re-calls EvaluateDigital
        /// with only one input changed.
        /// </summary>
        internal static BinaryGreeks ComputeGreeks(
            double underlyingPrice,
            double strike,
            double LLReferenceRiskFreeRate,
            double referenceRiskFreeRateScalar,
            double T,
            double sigma,
            FXDeltaConvention deltaConvention,
            FXPremiumConvention premiumConvention,
            FXPaymentForeignDomesticEnum payment)
        {
            BinaryGreeks valueResults = new BinaryGreeks();

            double SAdj = underlyingPrice;
            if (!BarrierPricing2.IsValidInput(SAdj, '\u02FC', 742) || !BarrierPricing2.IsValidInput(strike, '\u0196', 396))
            {
                valueResults.IsValid = false;
                return valueResults;
            }

            double sigmaAdj = sigma * 0.01;
            double r = LLReferenceRiskFreeRate;
            double q = referenceRiskFreeRateScalar * 0.01;
            bool isForeign = payment == FXPaymentForeignDomesticEnum.FOREIGN;

            // Spot, rate and volatility are the only inputs this closure varies, so the
            // finite-difference bumps below cannot change strike, T or q.
            Func<double, double, double, double> function = (s, rate, vol) => OptionPricer2.EvaluateDigital(s, strike, T, vol, rate, q, OptionSeries.NONE, isForeign);

            double value = OptionPricer2.EvaluateDigital(SAdj, strike, T, sigmaAdj, r, q, OptionSeries.NONE, isForeign);

            double premium = value;
            double premiumOverSpot = value / SAdj;
            // Conventions not listed keep the raw value; for example value 0.4, spot 1.25 and
            // strike 1.3 gives 0.32 for PERCENT_FOREIGN and about 0.3077 for PERCENT_DOMESTIC.
            switch (premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN: premium = premiumOverSpot; break;
                case FXPremiumConvention.PERCENT_DOMESTIC: premium = value / strike; break;
                case FXPremiumConvention.FOREIGN_PER_DOMESTIC: premium = value / (SAdj * strike); break;
            }

            valueResults.Price = premium;
            valueResults.IsValid = true;

            // The spot bump is 0.1% of spot with a floor of 0.00001, so spot 1.25 gives h =
            // 0.00125 while spot 0.005 would give 0.000005 and is raised to the floor.
            double h = 0.001 * SAdj;
            if (h < 0.00001) h = 0.00001;

            double nextValue = function(SAdj + h, r, sigmaAdj);
            double prevValue = function(SAdj - h, r, sigmaAdj);
            // Central differences around the unbumped value give delta from the two neighbours and
            // gamma from their second difference.
            double delta = (nextValue - prevValue) / (2.0 * h);
            double gamma = (nextValue - 2.0 * value + prevValue) / (h * h);

            double dsigma = 0.0001;
            double sigmaPlus = function(SAdj, r, sigmaAdj + dsigma);
            double sigmaMinus = function(SAdj, r, sigmaAdj - dsigma);
            // The volatility bump is in decimal units, and dividing by 100 reports vega per one
            // percentage point of the percent input.
            double vega = (sigmaPlus - sigmaMinus) / (2 * dsigma * 100);

            // Lastly theta, which will be the only time dependent calculation.
            double dt = 0.0027397260273972603; // 24 Hours.  

            double valAtStartValue = function(SAdj, r, sigmaAdj);
            // When T is one day or less Theta is not computed and keeps its default of 0.
            if (T > dt)
            {
                double prevValue1Day = OptionPricer2.EvaluateDigital(SAdj, strike, T - dt, sigmaAdj, r, q, OptionSeries.NONE, isForeign);
                valueResults.Theta = (prevValue1Day - valAtStartValue) / dt / 365.0;
            }

            double dr = 0.0001;
            double riskFreePlus = function(SAdj, r + dr, sigmaAdj);
            double riskFreeMinus = function(SAdj, r - dr, sigmaAdj);
            double rho = (riskFreePlus - riskFreeMinus) / (2 * dr * 100);

            // Delta is converted only after every bumped price has been taken, and premiumOverSpot
            // is passed so the convention can account for the premium; gamma, vega and rho are
            // left unadjusted.
            OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, SAdj, strike, sigmaAdj, r, q, T, premiumOverSpot);

            valueResults.Delta = delta;
            valueResults.Gamma = gamma;
            valueResults.Vega = vega;
            valueResults.Rho = rho;

            return valueResults;
        }

        /// <summary>
        /// Filled by ComputeGreeks; when IsValid is false every other field keeps its default of 0.
        /// </summary>
        internal struct BinaryGreeks
        {
            public bool IsValid;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;
        }
    }

    internal static class BinaryPricer
    {
        /// <summary>
        /// Same rule as BinaryCallPayoff: 1 at or above strike, else 0, and 0 when the strike fails
        /// the input check.
        /// </summary>
        internal static double BinaryIntrinsic(double strike, double underlyingPrice)
        {
            if (!BarrierPricing2.IsValidInput(strike, '\u03F8', 994))
                return 0;
            if (underlyingPrice >= strike)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// The strike doubles as the barrier, and the price is the value gained between the window
        /// start and end times.
        /// </summary>
        internal static BinaryResult ComputeBinaryGreeksAdjusted(
            double underlyingPrice, 
            double strike, 
            double LLReferenceRiskFreeRate, 
            double referenceRiskFreeRateScalar, 
            double T, 
            double sigma, 
            FXDeltaConvention deltaConvention, 
            FXPremiumConvention premiumConvention, 
            FXPaymentForeignDomesticEnum payment, 
            double WindowStartLeftInDays,
            double WindowEndLeftInDays)
        {
            BinaryResult valueResults = new BinaryResult();

            double SAdj = underlyingPrice;
            double KAdj = strike;
            double barrier = strike;
            if (!BarrierPricing2.IsValidInput(SAdj, '\u03C9', 979) || !BarrierPricing2.IsValidInput(KAdj, '\u02A5', 703))
            {
                valueResults.IsValid = false;
                return valueResults;
            }

            double sigmaAdj = sigma * 0.01;
            double r = LLReferenceRiskFreeRate;
            double q = referenceRiskFreeRateScalar * 0.01;
            double TAdj = T;
            bool isForeign = payment == FXPaymentForeignDomesticEnum.FOREIGN;

            // The start time goes through LimitWindowTime, and the end time is capped at T so the
            // window cannot run past expiry.
            WindowStartLeftInDays = FXOptionCalcBinaryCall.LimitWindowTime(0, WindowStartLeftInDays, '\u001B', 39);
            WindowEndLeftInDays = Math.Min(TAdj, WindowEndLeftInDays);

            double endValue = OptionPricer2.EvaluateAsianPut(SAdj, KAdj, barrier, WindowEndLeftInDays, sigmaAdj, r, q, OptionSeries.NONE, isForeign);
            double startValue = OptionPricer2.EvaluateAsianPut(SAdj, KAdj, barrier, WindowStartLeftInDays, sigmaAdj, r, q, OptionSeries.NONE, isForeign);
            // The price is the end-time value minus the start-time value, and a negative
            // difference is floored at 0 before the premium convention is applied.
            double DenominatorVal = endValue - startValue;

            if (DenominatorVal < 0)
            {
                DenominatorVal = 0;
            }

            double premium = DenominatorVal;
            double premiumOverSpot = DenominatorVal / SAdj;
            switch (premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN: premium = premiumOverSpot; break;
                case FXPremiumConvention.PERCENT_DOMESTIC: premium = DenominatorVal / KAdj; break;
                case FXPremiumConvention.FOREIGN_PER_DOMESTIC: premium = DenominatorVal / (SAdj * KAdj); break;
            }

            valueResults.Price = premium;
            valueResults.IsValid = true;

            double delta, gamma, theta, vega;
            // Sensitivities come from one call that takes the same spot, strike, barrier and
            // window as the price, and delta is converted afterwards with the uncapped T.
            OptionPricer2.ComputeSensitivities(SAdj, KAdj, barrier, sigmaAdj, r, q, TAdj, WindowStartLeftInDays, WindowEndLeftInDays, false, false, OptionSeries.NONE, isForeign, out delta, out gamma, out theta, out vega);
            OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, SAdj, KAdj, sigmaAdj, r, q, TAdj, premiumOverSpot);

            valueResults.Delta = delta;
            valueResults.Gamma = gamma;
            valueResults.Theta = theta;
            valueResults.Vega = vega;
            // No rate sensitivity is computed here, so Rho is always reported as 0.
            valueResults.Rho = 0;

            return valueResults;
        }

        /// <summary>
        /// Filled by ComputeBinaryGreeksAdjusted; fields hold defaults of 0 when IsValid is false.
        /// </summary>
        internal struct BinaryResult
        {
            public bool IsValid;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double Rho;
        }
    }
}
