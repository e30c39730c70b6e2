/*
 * Computes call and put prices and Greeks for one option and expresses the price and several
 * Greeks relative to the underlying price by multiplying by its reciprocal. Each calculator first
 * checks spot and strike with BarrierPricing2.IsValidInput and then takes one of two paths. When
 * there are no dividend items, a single BlackScholesPricing risk routine returns first- and
 * higher-order Greeks and also takes a foreign rate. Otherwise the spot is adjusted for dividends,
 * a series routine prices the option and five first-order sensitivities are fetched separately.
 * The time-value helpers remove intrinsic value from a relative price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using renlaVel;
using elbeRen.FX.Barrier.European;

namespace OptionPricing
{
    internal static class CallGreekCalculator
    {
        /// <summary>
        /// Result of CalculateCallGreeks; Vanna through Ultima are set only on the no-dividend path
        /// and otherwise keep the zero they get from new CallGreeks(). First receives the speed
        /// value.
        /// </summary>
        internal struct CallGreeks
        {
            public bool IsValid;
            public double  Price;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;
            public double Vanna;
            public double Charm;
            public double First;

            public double Zomma;
            public double Color;
            public double Veta;
            public double Vomma;
            public double Ultima;
        }

        /// <summary>
        /// Volatility arrives in percent and is divided by 100, and the foreign rate is multiplied
        /// by 0.01, while LL_riskfree_rate is passed on exactly as given on both paths.
        /// </summary>
        internal static CallGreeks CalculateCallGreeks(double underlyingPrice, double strike, Dividends dividends,
                Double Theoretical_dividends,
                DateTime analysis_date, DateTime expiry_date, double years_to_expiry,
                Double LL_riskfree_rate, Double LL_foreign_riskfree_rate, Double Volatility)
        {
            CallGreeks result = new CallGreeks();
            // An invalid spot or strike returns at once, with every price and Greek still zero.
            if (!BarrierPricing2.IsValidInput(underlyingPrice, '\u0369', 883))
            {
                result.IsValid = true;
                return result;
            }
            if (!BarrierPricing2.IsValidInput(strike, ';', 33)) 
            { 
                result.IsValid = true; 
                return result;
            }
            // Computed only after validation; for example, a spot of 1.25 gives 0.8, so an
            // absolute price of 0.05 becomes 0.04 per unit of underlying.
            double inverted = 1.0 / underlyingPrice;
            double price = 0, delta = 0, gamma = 0, theta = 0, vega = 0;
            double rho = 0;
            double Vanna, charm, speed, zomma, color, veta, ultima, Vomma;

            // This path is taken for a null dividend collection as well as an empty one, so the
            // code below can read dividends.Items without a further null check.
            if (dividends == null || dividends.Items.Count == 0)
            {
                BlackScholesPricing.ComputeCallRisk(underlyingPrice, strike, years_to_expiry, LL_riskfree_rate,
                                        LL_foreign_riskfree_rate * 0.01, Volatility / 100.0, out price, out delta, out gamma, out vega, out theta, out rho,
                                         out Vanna, out charm, out speed, out zomma, out color, out veta, out Vomma, out ultima);

                // Only price, theta, vega, rho and veta are scaled by the reciprocal; delta, gamma
                // and the remaining higher-order Greeks are stored as the routine returns them.
                result.Price = price * inverted;
                result.Delta = delta;
                result.Gamma = gamma;
                result.Theta = theta  * inverted;
                result.Vega  = vega   * inverted;
                result.Rho   = rho    * inverted;
                result.Vanna = Vanna;
                result.Charm = charm;
                result.First = speed;
                result.Zomma = zomma;
                result.Color = color;
                result.Veta  = veta   * inverted;

                result.Vomma = Vomma;
                result.Ultima = ultima;
                result.IsValid = true;
                return result;
            }

            // Starting spot is the price less the theoretical dividends; it is replaced by
            // OptionPricingMath2.AdjustedSpot when dividend items exist.
            double S = underlyingPrice - Theoretical_dividends;
            List<double> dividendTimes = new List<double>();
            List<double> dividendAmounts = new List<double>();
            if (dividends != null)
            {
                if (dividends.Items.Count < 1 && Theoretical_dividends > 0)
                {
                    TimeSpan span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(expiry_date, analysis_date, 1015, '\u03E7');
                    double halfTime = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref span, 482, 397) / 2.0;
                    dividendTimes.Add(halfTime);
                    dividendAmounts.Add(Theoretical_dividends);
                }
                if (dividends.Items.Count > 0)
                {
                    // The adjusted spot depends on the dividend items, both dates and the domestic
                    // rate.
                    S = OptionPricingMath2.AdjustedSpot(dividends, underlyingPrice, analysis_date, expiry_date,
                        LL_riskfree_rate, '\u024C', '\u0257');
                }
            }

            // The dividend-adjusted spot is validated again, because subtracting dividends can
            // move it out of the accepted range even when the raw spot passed.
            if (!BarrierPricing2.IsValidInput(S, '\u0319', 771))
            {
                result.IsValid = true;
                return result;
            }

            // The dividend times and amounts collected above are passed as arrays, while the
            // sensitivities below get no dividend schedule, only the adjusted S.
            price = BlackScholesPricing.CallPriceSeries(S, strike, LL_riskfree_rate, Volatility / 100.0, years_to_expiry,
                        dividendTimes.ToArray(), dividendAmounts.ToArray());
            result.Price = price * inverted;
            BlackScholesPricing.CallSensitivities(S, strike, LL_riskfree_rate, Volatility / 100.0, years_to_expiry,
                        out delta, out gamma, out theta, out vega, out rho);
            result.Delta = delta;
            result.Gamma = gamma;
            // Unlike the no-dividend path, vega and rho are rescaled to one percentage point and
            // theta to one calendar day before the reciprocal is applied; for example, a vega of
            // 20 at spot 1.25 becomes 20 × 0.01 × 0.8 = 0.16.
            result.Vega  = vega * 0.01 * inverted;
            result.Theta = theta * (1.0 / 365.0) * inverted;
            result.Rho   = rho * 0.01 * inverted;
            result.IsValid = false;
            return result;
        }

        /// <summary>
        /// Takes a price relative to the underlying, converts it to an absolute amount, subtracts
        /// intrinsic value and converts back. With price 0.1, underlying 110 and strike 100: x =
        /// 11, 11 − 10 = 1, and 1 / 110 ≈ 0.00909. Out of the money, the price is returned
        /// unchanged, and at the money both branches give the same value.
        /// </summary>
        internal static double ComputeCallTimeValue(double price, double underlying, double strike)
        {
            double x = (price * underlying);
            if (underlying >= strike)
                return (x - (underlying - strike)) / underlying;
            else
                return price;
        }
    }

    internal static class PutGreekCalculator
    {
        /// <summary>
        /// Put counterpart of CallGreeks with the same layout, except that the speed value is
        /// stored under Speed; the higher-order fields stay zero on the dividend path.
        /// </summary>
        internal struct PutGreeks
        {
            public bool IsValid;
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
        }

        /// <summary>
        /// Mirrors CalculateCallGreeks step for step, with the put routines of BlackScholesPricing
        /// in place of the call routines and the same unit conventions for volatility and rates.
        /// </summary>
        internal static PutGreeks CalculatePutGreeks(double underlyingPrice, double strike, Dividends dividends,
        Double Theoretical_dividends,
        DateTime analysis_date, DateTime expiry_date, double years_to_expiry,
        Double LL_riskfree_rate, Double LL_foreign_riskfree_rate, Double Volatility)
        {
            PutGreeks result = new PutGreeks();
            if (!BarrierPricing2.IsValidInput(underlyingPrice, '\u02F6', 748))
            {
                result.IsValid = true;
                return result;
            }
            if (!BarrierPricing2.IsValidInput(strike, '\u00F7', 237))
            {
                result.IsValid = true;
                return result;
            }

            double inverted = 1.0 / underlyingPrice;
            double price = 0, delta = 0, gamma = 0, theta = 0, vega = 0;
            double rho = 0;
            double Vanna, charm, speed, zomma, veta, ultima, color, vomma;

            if (dividends == null || dividends.Items.Count == 0)
            {
                // The foreign rate is again scaled by 0.01 and volatility by 1/100, while the
                // domestic rate is passed unscaled.
                BlackScholesPricing.ComputePutRisk(underlyingPrice, strike, years_to_expiry, LL_riskfree_rate,
                                        LL_foreign_riskfree_rate * 0.01, Volatility / 100.0, out price, out delta, out gamma, out vega, out theta, out rho,
                                         out Vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);

                // As for calls, only price, theta, vega, rho and veta are divided by spot; the
                // remaining Greeks keep their returned units.
                result.Price = price * inverted;
                result.Delta = delta;
                result.Gamma = gamma;
                result.Theta = theta* inverted;
                result.Vega  = vega  * inverted;
                result.Rho   = rho   * inverted;
                result.Vanna = Vanna;
                result.Charm = charm;
                result.Speed = speed;
                result.Zomma = zomma;
                result.Color = color;
                result.Veta  = veta  * inverted;
                result.Vomma = vomma;
                result.Ultima = ultima;
                result.IsValid = true;
                return result;
            }

            double S = underlyingPrice - Theoretical_dividends;
            List<double> dividendTimes = new List<double>();
            List<double> dividendAmounts = new List<double>();
            if (dividends != null)
            {
                if (dividends.Items.Count < 1 && Theoretical_dividends > 0)
                {
                    TimeSpan span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(expiry_date, analysis_date, 291, '\u0133');
                    double halfTime = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref span, 101, 10) / 2.0;
                    dividendTimes.Add(halfTime);
                    dividendAmounts.Add(Theoretical_dividends);
                }
                if (dividends.Items.Count > 0)
                {
                    S = OptionPricingMath2.AdjustedSpot(dividends, underlyingPrice, analysis_date, expiry_date,
                        LL_riskfree_rate, '\u0146', '\u015D');
                }
            }

            // The price and the sensitivities below both use the adjusted S.
            price = BlackScholesPricing.PutPriceSeries(S, strike, LL_riskfree_rate, Volatility / 100.0, years_to_expiry,
                        dividendTimes.ToArray(), dividendAmounts.ToArray());
            // Dividing by underlyingPrice gives the same result as multiplying by inverted, which
            // the other fields use.
            result.Price = price / underlyingPrice;
            BlackScholesPricing.PutSensitivities(S, strike, LL_riskfree_rate, Volatility / 100.0, years_to_expiry,
                        out delta, out gamma, out theta, out vega, out rho);
            result.Delta = delta;
            result.Gamma = gamma;
            // Vega and rho are rescaled to one percentage point and theta to one day, and each is
            // then made relative to spot.
            result.Vega  = vega * 0.01 * inverted;
            result.Theta = theta * (1.0 / 365.0) * inverted;
            result.Rho   = rho * 0.01 * inverted;
            result.IsValid = false;
            return result;
        }

        /// <summary>
        /// Put intrinsic value is strike minus underlying, so the subtraction applies only at or
        /// below the strike. With price 0.15, underlying 90 and strike 100: x = 13.5, 13.5 − 10 =
        /// 3.5, and 3.5 / 90 ≈ 0.0389. Above the strike, the relative price is returned unchanged.
        /// </summary>
        internal static double ComputePutTimeValue(double price, double underlying, double strike)
        {
            double x = (price * underlying);
            if (underlying <= strike)
                return (x - (strike - underlying)) / underlying;
            else
                return price;
        }
    }
}
