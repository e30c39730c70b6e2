/*
 * Prices a two-bound FX option and its sensitivities. ComputeGreeks first checks spot, barrier and
 * strike. Once spot sits at or past either bound it returns a settled price of 1. Otherwise it
 * prices through OptionPricer2.EvaluateComplement, then bumps spot, vol, time and rate and
 * reprices to get each greek by finite differences. DigitalPayoff gives the matching 0/1 payoff at
 * a single spot, and results come back in OptionGreeks, whose IsValid stays false when inputs fail
 * the checks.
 */
using System;

using DataFeed;
using elbeRen;

namespace OptionPricing
{
    internal static class FxOptionCalculator
    {
        /// <summary>
        /// Returns 1 when S is at or beyond either bound and 0 strictly between: with bounds 1.1
        /// and 1.3, S=1.2 gives 0 and S=1.3 gives 1. A bound that fails its check also gives 0.
        /// </summary>
        internal static double DigitalPayoff(double Lower, double Upper, double S)
        {
            if (!BarrierPricing2.IsValidInput(Upper, '5', 47)) { return 0; }
            if (!BarrierPricing2.IsValidInput(Lower, 'ϒ', 968)) { return 0; }
            if (S <= Lower) { return 1; }
            if (S >= Upper) { return 1; }
            return 0;
        }

        internal static OptionGreeks ComputeGreeks(double S, double Barrier, double Strike, double reprate, double forrate, double T, double Vol, FXDeltaConvention DeltaConvention, FXPremiumConvention PremiumConvention, FXPaymentForeignDomesticEnum FXPaymentForeignDomestic)
        {
            OptionGreeks res = new OptionGreeks();
            { //  блок проверок входящих данных. Проверки относятся к блоку расчетов *********************************
                // A failed check returns the default struct, with IsValid false and every figure
                // zero.
                if (!BarrierPricing2.IsValidInput(S, 'ϐ', 970)) return res;
                if (!BarrierPricing2.IsValidInput(Barrier, '˗', 717)) return res;
                if (!BarrierPricing2.IsValidInput(Strike, 'ϥ', 1023)) return res;
            }

            // At or past a bound the price is fixed at 1 and all greeks are left at zero.
            if ((S <= Barrier) || (S >= Strike))
            {
                res.Price = 1;
                res.IsValid = true;
                return res;
            }

            //вычисляем опционные цены и все важные греки
            double vol = Vol * 0.01;
            // reprate is used as given, unlike Vol and forrate, which arrive in percent and are
            // divided by 100, so Vol 12 becomes 0.12.
            double rate = reprate;
            double q = forrate * 0.01;

            double price = OptionPricer2.EvaluateComplement(S, Barrier, Strike, T, vol, rate, q);

            double premium = price;
            // premiumRatio is price per unit of spot and is also passed to the delta convention
            // step below.
            double premiumRatio = price / S;

            if (PremiumConvention == FXPremiumConvention.PercentageOfDomestic) premium = premiumRatio;
            else if (PremiumConvention == FXPremiumConvention.PercentageOfForeignForward) premium = price;
            else if (PremiumConvention == FXPremiumConvention.PercentageOfDomesticForward) premium = price / S;

            res.Price = premium;
            res.IsValid = true;

            //Delta / Gamma
            double dS = S * 0.001;
            // The bump is 0.1% of spot, so S=1.25 gives dS=0.00125. It is floored at 1e-5 so that
            // a tiny spot still moves the price.
            if (dS < 1e-5) dS = 1e-5;

            Func<double, double, double, double> pricingFn = (s, r, sigma) => OptionPricer2.EvaluateComplement(s, Barrier, Strike, T, sigma, r, q);

            double up = pricingFn(S + dS, rate, vol);
            double down = pricingFn(S - dS, rate, vol);
            double delta = (up - down) / (2 * dS);
            // Central differences around S. Gamma reuses the unbumped price as its middle point.
            double gamma = (up - 2 * price + down) / (dS * dS);

            //Vega
            double dVol = 0.0001;
            // Dividing by 100 gives vega per one vol point, since vol is held as a decimal.
            double vega = (pricingFn(S, rate, vol + dVol) - pricingFn(S, rate, vol - dVol)) / (2 * dVol * 100);

            //Theta
            const double DayToYears = 0.0027397260273972603;
            // Theta is computed only while T exceeds the one-step decrement, so the repriced T
            // stays positive. Otherwise Theta keeps its zero default.
            if (T > DayToYears)
            {
                double priceTomorrow = OptionPricer2.EvaluateComplement(S, Barrier, Strike, T - DayToYears, vol, rate, q);
                res.Theta = (priceTomorrow - price) / DayToYears / 365.0;
            }

            //Rho
            double dR = 0.0001;
            // Uses the same per-point scaling as vega, applied to a bump of the rate.
            double rho = (pricingFn(S, rate + dR, vol) - pricingFn(S, rate - dR, vol)) / (2 * dR * 100);

            // delta goes by ref so the convention step can replace the raw difference. Gamma was
            // already taken and is not affected.
            OptionPricer2.ApplyDeltaConvention(ref delta, DeltaConvention, S, Barrier, vol, rate, q, T, premiumRatio);

            res.Delta = delta;
            res.Gamma = gamma;
            res.Vega = vega;
            res.Rho = rho;
            return res;
        }

        /// <summary>
        /// Plain value holder filled by ComputeGreeks.
        /// </summary>
        internal struct OptionGreeks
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
}
