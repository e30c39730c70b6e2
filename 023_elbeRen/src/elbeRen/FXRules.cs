using DataFeed;
using Nager.Date;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace elbeRen
{
    public static class FXRules
    {
        private static readonly List<string> m_OECD_Currencies = new List<string> { "AUD", "CAD", "CHF", "CZK", "DKK", "EUR", "GBP", "HUF", "JPY", "KRW", "MXN", "NOK", "NZD", "PLN", "SEK" };

        private static readonly List<string> m_NonForwardDeltaCurrencies = new List<string> { "BRL", "INR", "IDR", "KRW", "MYR", "MXN", "PHP", "PEN", "RUB", "TWD", "TRY", "ZAR" };

        private static List<Tuple<string, string>> m_regions = null; // Item1 = region name, Item2 = currency code
        private static Dictionary<string, CountryCode> m_countryCodes = null; // Key = country code name, value = country code

        public static FXDeltaConvention GetDeltaConvention(FXPairIdentifier pair)
        {
            return GetDeltaConvention(pair, pair.PremiumCurrency);
        }

        public static FXDeltaConvention GetDeltaConvention(FXPairIdentifier pair, string premiumCurrency)
        {
            if (pair == null)
                return FXDeltaConvention.DELTA_SPOT_PIPS;

            if (premiumCurrency == pair.CCY2)
                return FXDeltaConvention.DELTA_SPOT_PIPS;
            else
                return FXDeltaConvention.DELTA_SPOT_PERCENT;
        }

        public static FXDeltaConvention GetDeltaConvention(FXPairIdentifier pair, double yearsToExpiry)
        {
            return GetDeltaConvention(pair, pair.PremiumCurrency, yearsToExpiry);
        }

        public static FXDeltaConvention GetDeltaConvention(FXPairIdentifier pair, string premiumCurrency, double yearsToExpiry)
        {
            if (pair == null)
                return FXDeltaConvention.DELTA_SPOT_PIPS;

            FXDeltaConvention result = GetDeltaConvention(pair, premiumCurrency);
            // Same-currency-bloc pairs with at most one year to expiry keep the spot convention
            // from the premium check; anything else, including a NaN expiry, switches to the
            // forward variant of that convention.
            if (m_OECD_Currencies.Contains(pair.CCY1) && m_OECD_Currencies.Contains(pair.CCY2) && !(yearsToExpiry > 1.0))
                return result;
            else if (result == FXDeltaConvention.DELTA_SPOT_PIPS)
                return FXDeltaConvention.DELTA_FORWARD_PIPS;
            else
                return FXDeltaConvention.DELTA_FORWARD_PERCENT;
        }

        public static DateTime GetSettlementDate(FXPairIdentifier pair, DateTime tradeDate)
        {
            if (pair == null)
                return tradeDate;

            return GetSettlementDate(pair, tradeDate, pair.SettlementConvention);
        }

        public static DateTime GetSettlementDate(FXPairIdentifier pair, DateTime tradeDate, FXSettlementConvention settlementConvention)
        {
            CountryCode ccy1Code = CountryCode.US;
            CountryCode ccy2Code = CountryCode.US;

            // The region and country-code tables are built once, on the first call, and reused;
            // there is no locking around this.
            if (m_regions == null)
            {
                m_regions = new List<Tuple<string, string>>();
                m_countryCodes = new Dictionary<string, CountryCode>();
                Tuple<string, string> t;

                try
                {
                    // The current culture's region is added first, so when several regions share a
                    // currency code, the lookup loop below matches it before any other.
                    RegionInfo ri = new RegionInfo(CultureInfo.CurrentCulture.LCID);
                    if (ri != null)
                    {
                        t = new Tuple<string, string>(ri.TwoLetterISORegionName.Trim(), ri.ISOCurrencySymbol.Trim().ToUpper());
                        m_regions.Add(t);
                    }
                }
                catch { }

                foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
                {
                    // The current culture is skipped here, since the current region was already
                    // added above.
                    if (!ci.IsNeutralCulture && ci.Name != CultureInfo.CurrentCulture.Name)
                    {
                        try
                        {
                            RegionInfo ri = new RegionInfo(ci.LCID);
                            if (ri != null)
                            {
                                t = new Tuple<string, string>(ri.TwoLetterISORegionName.Trim(), ri.ISOCurrencySymbol.Trim().ToUpper());
                                m_regions.Add(t);
                            }
                        }
                        catch { }
                    }
                }

                // Keys are upper-case enum names, so they can be matched against the upper-cased
                // two-letter region names.
                foreach(CountryCode cc in Enum.GetValues(typeof(CountryCode)).Cast<CountryCode>())
                {
                    string name = cc.ToString().Trim().ToUpper();
                    if (m_countryCodes.ContainsKey(name))
                        m_countryCodes.Remove(name);

                    m_countryCodes.Add(name, cc);
                }
            }

            if (pair == null || m_regions == null || m_regions.Count < 1 || m_countryCodes == null || m_countryCodes.Count < 1)
                return tradeDate;

            string ccy1Name = null;
            string ccy2Name = null;

            // The last matching region wins for each currency, except that the loop stops as soon
            // as both names are found, which makes list order decide the country.
            foreach (Tuple<string, string> t in m_regions)
            {
                if (t.Item2 == pair.CCY1)
                {
                    ccy1Name = t.Item1.Trim().ToUpper();
                }

                if (t.Item2 == pair.CCY2)
                {
                    ccy2Name = t.Item1.Trim().ToUpper();
                }

                if (!String.IsNullOrEmpty(ccy1Name) && !String.IsNullOrEmpty(ccy2Name))
                    break;
            }

            // An unknown currency, or a region with no matching country code, falls back to US
            // holidays and weekends.
            if (String.IsNullOrEmpty(ccy1Name) || !m_countryCodes.TryGetValue(ccy1Name, out ccy1Code))
            {
                ccy1Code = CountryCode.US;
            }

            if (String.IsNullOrEmpty(ccy2Name) || !m_countryCodes.TryGetValue(ccy2Name, out ccy2Code))
            {
                ccy2Code = CountryCode.US;
            }

            switch (settlementConvention)
            {
                case FXSettlementConvention.T_0:
                    return MoveToValidDate(tradeDate, ccy1Code, ccy2Code);


                // Each business day is counted by first rolling onto a valid date and then
                // stepping one day forward. For example, a Friday trade at T+1 moves to Saturday,
                // then rolls to Monday if Monday is a working day in both countries.
                case FXSettlementConvention.T_1:
                    tradeDate = MoveToValidDate(tradeDate, ccy1Code, ccy2Code);
                    tradeDate = tradeDate.AddDays(1.0);
                    return MoveToValidDate(tradeDate, ccy1Code, ccy2Code);

                case FXSettlementConvention.T_2:
                    tradeDate = MoveToValidDate(tradeDate, ccy1Code, ccy2Code);
                    tradeDate = tradeDate.AddDays(1.0);
                    tradeDate = MoveToValidDate(tradeDate, ccy1Code, ccy2Code);
                    tradeDate = tradeDate.AddDays(1.0);
                    return MoveToValidDate(tradeDate, ccy1Code, ccy2Code);
            }

            // Conventions not listed here return the trade date unchanged, without rolling it.
            return tradeDate;
        }

        /// <summary>
        /// Steps forward one day at a time until the date is a working day in both countries. If
        /// the date is already valid, it is returned as is.
        /// </summary>
        private static DateTime MoveToValidDate(DateTime currentDate, CountryCode ccy1Code, CountryCode ccy2Code)
        {
            while (DateSystem.IsWeekend(currentDate, ccy1Code) || DateSystem.IsWeekend(currentDate, ccy2Code) || DateSystem.IsPublicHoliday(currentDate, ccy1Code) || DateSystem.IsPublicHoliday(currentDate, ccy2Code))
            {
                currentDate = currentDate.AddDays(1.0);
            }

            return currentDate;
        }
    }
}
