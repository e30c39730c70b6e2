/*
 * Parses a currency pair string into two upper-case three-letter codes. From those codes it also
 * works out a premium currency and a settlement convention. The constructor splits the input
 * first. It then fills PremiumCurrency from a fixed priority list. Last, it sets
 * SettlementConvention from the formatted CCY1/CCY2 identifier, so both codes must be set before
 * that lookup.
 */
using System;
using System.Collections.Generic;


namespace elbeRen
{
    public class FXPairIdentifier
    {
        public string CCY1 { get; private set; }

        public string CCY2 { get; private set; }

        public string Identifier => $"{CCY1}/{CCY2}";

        public string PremiumCurrency { get; set; }
        public FXSettlementConvention SettlementConvention { get; set; }

        public FXPairIdentifier(string currencyPair)
        {
            string[] currencies = GetCurrenciesForPair(currencyPair);

            // Null or too-short input leaves CCY1 and CCY2 null and the other two properties at
            // their defaults, so Identifier reads just "/".
            if (currencies != null && currencies.Length >= 2)
            {
                CCY1 = currencies[0];
                CCY2 = currencies[1];
                PremiumCurrency = GetPremiumCurrency(currencies[0], currencies[1]);
                SettlementConvention = GetSettlementConvention(Identifier);
            }
        }

        public override string ToString()
        {
            return Identifier;
        }

        public static string[] GetCurrenciesForPair(string currencyPair)
        {
            if (currencyPair != null)
            {
                // Input is trimmed and upper-cased first, so " eurusd" gives EUR and USD; anything
                // after the sixth character is ignored.
                currencyPair = currencyPair.Trim().ToUpper();

                if (currencyPair.Length >= 6)
                {
                    return new string[]
                    {
                        currencyPair.Substring(0, 3),
                        currencyPair.Substring(3, 3)
                    };
                }

            }

            return null;
        }

        /// <summary>
        /// List order sets priority: the code with the lower index becomes the premium currency.
        /// </summary>
        private static readonly List<string> m_premiumPriority = new List<string>
        {
            "EUR",
            "TRY",
            "GBP",
            "CAD",
            "RUB",
            "CHF",
            "AUD",
            "NZD",
            "MXN",
            "CLP",
            "ZAR",
            "BRL",
            "INR",
            "CNY",
            "USD"
        };

        public static string GetPremiumCurrency(FXPairIdentifier pair)
        {
            if (pair != null)
            {
                return GetPremiumCurrency(pair.CCY1, pair.CCY2);
            }

            return string.Empty;
        }

        static string GetPremiumCurrency(string ccy1, string ccy2)
        {
            int idxPriority1 = m_premiumPriority.IndexOf(ccy1);
            int idxPriority2 = m_premiumPriority.IndexOf(ccy2);

            // If only one code is listed, it wins; if neither is, both indices are -1 and the
            // final comparison returns ccy2. For EUR/USD, index 0 beats 14, giving EUR; for
            // USD/JPY, JPY is unlisted, giving USD.
            if (idxPriority1 < 0)
            {
                if (idxPriority2 >= 0)
                    return ccy2;
            }

            if (idxPriority2 < 0)
            {
                if (idxPriority1 >= 0)
                    return ccy1;
            }

            if (idxPriority1 < idxPriority2)
                return ccy1;
            else
                return ccy2;
        }

        public static FXSettlementConvention GetSettlementConvention(FXPairIdentifier pair)
        {
            if (pair != null)
                return GetSettlementConvention(pair.Identifier);

            return FXSettlementConvention.T_2;
        }

        static FXSettlementConvention GetSettlementConvention(string identifier)
        {
            // Matching uses the exact ordered identifier, so USD/CAD gives T_1 while CAD/USD falls
            // through to the T_2 default.
            switch (identifier)
            {
                case "CAD/NZD":
                case "EUR/RUB":
                case "EUR/TRY":
                case "TRY/RUB":
                case "USD/CAD":
                case "USD/TRY":
                case "USD/BRL":
                case "USD/CLP":
                    return FXSettlementConvention.T_1;
                default:
                    return FXSettlementConvention.T_2;
            }
        }
    }
}
