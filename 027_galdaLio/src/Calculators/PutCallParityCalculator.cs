/*
 * Computes the put-call parity value C − P + K·e^(−r·t) for a call/put pair and its gap to the
 * underlying price, then averages those results across strikes. Calculate checks its inputs and
 * returns through out parameters with an isValid flag. CalculateAverage runs Calculate for each
 * strike and averages only the pairs it marks valid.
 */
using calneVo;
using elbeRen;
using beeTheoreticals;
using System;
using System.Collections.Generic;

namespace galdaLio.Calculators
{
    public static class PutCallParityCalculator
    {
        public static void Calculate(double callPrice, double putPrice, double strike,
                               DateTime expiry, DateTime analysisDate, double riskFreeRate,
                               double optionsExchangeRate, double underlyingPrice,
                               out double currentPutCallParity, out double currentPutCallParityDifference,
                               out bool isValid)
        {
            // Outputs start at zero with isValid false, so every early return leaves this state.
            // isValid becomes true only after all price checks pass, including the check on the
            // computed parity.
            currentPutCallParity = 0;
            currentPutCallParityDifference = 0;

            isValid = false;

            if (!callPrice.IsValidPrice())
                return;

            if (!putPrice.IsValidPrice())
                return;

            if (!strike.IsValidPrice())
                return;

            if (!underlyingPrice.IsValidPrice())
                return;

            double callZeroDividend = callPrice;
            double putZeroDividend = putPrice;

            // Both premiums are scaled by the same rate before they are subtracted. A rate of 1.0
            // would leave them unchanged, so that case skips the multiply.
            if (optionsExchangeRate != 1.0)
            {
                callZeroDividend *= optionsExchangeRate;
                putZeroDividend *= optionsExchangeRate;
            }

            var optionDaysToExpiry = expiry - analysisDate;
            // Holds the discount factor e^(−r·t), with riskFreeRate in percent and t as days over
            // 365. Example: 2% over 365 days gives e^(−0.02) ≈ 0.9802. An expiry before
            // analysisDate makes t negative and the factor larger than 1.
            var optionTimeYearFraction = Math.Exp(-1.0 * (riskFreeRate / 100.0) * (optionDaysToExpiry.TotalDays / 365.0));

            var parity = (callZeroDividend - putZeroDividend) + (strike * optionTimeYearFraction);

            if (!parity.IsValidPrice())
                return;

            // Example: call 5, put 3 and strike 100 at that factor give parity 2 + 98.02 = 100.02,
            // so an underlying at 101 yields a difference of 0.98.
            var parityDifference = underlyingPrice - parity;

            currentPutCallParity = parity;
            currentPutCallParityDifference = parityDifference;

            isValid = true;
        }

        /// <summary>
        /// Each key is a strike. Null tuples and pairs that Calculate flags invalid are skipped, so
        /// both averages divide by the valid count only. isValid stays false when the dictionary is
        /// null, empty or has no valid pair.
        /// </summary>
        public static void CalculateAverage(Dictionary<double, Tuple<double, double>> strikesData,
                                      DateTime expiry, DateTime analysisDate, double riskFreeRate,
                                      double optionsExchangeRate, double underlyingPrice,
                                      out double averagePutCallParity, out double averagePutCallParityDifference,
                                      out bool isValid)
        {
            averagePutCallParity = 0;
            averagePutCallParityDifference = 0;

            isValid = false;

            if (strikesData == null)
                return;

            if (strikesData.Count == 0)
                return;

            double totalParity = 0;
            double totalParityDifference = 0;
            int validCount = 0;

            //  Tuple.Item1 = CALL
            //  Tuple.Item2 = PUT
            foreach (var data in strikesData)
            {
                var strike = data.Key;
                var prices = data.Value;

                if (prices == null)
                    continue;

                var callPrice = prices.Item1;
                var putPrice = prices.Item2;

                Calculate(callPrice, putPrice, strike, expiry, analysisDate, riskFreeRate, optionsExchangeRate, underlyingPrice,
                          out double parity, out double parityDifference, out bool parityIsValid);

                if (!parityIsValid)
                    continue;

                totalParity += parity;
                totalParityDifference += parityDifference;
                validCount++;
            }

            if (validCount <= 0)
                return;

            averagePutCallParity = totalParity / validCount;
            averagePutCallParityDifference = totalParityDifference / validCount;

            isValid = true;
        }
    }
}
