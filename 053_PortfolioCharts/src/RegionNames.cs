/*
 * Maps each ISO currency code to a currency symbol, built once in the static constructor from
 * every specific culture the runtime reports; TryGetName then reads that table.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PortfolioCharts
{
    internal static class RegionNames
    {
        private static readonly IDictionary<string, string> ExpiryFilterByKeyword;

        static RegionNames()
        {
            ExpiryFilterByKeyword = CultureInfo.GetCultures(CultureTypes.AllCultures).Where(delegate (CultureInfo culture)
            {
                // Neutral cultures are skipped because RegionInfo accepts only specific culture
                // names.
                return !culture.IsNeutralCulture;
            }).Select(delegate (CultureInfo culture)
            {
                // Any culture whose name RegionInfo rejects becomes null here and is removed by
                // the next filter.
                try
                {
                    return new RegionInfo(culture.Name);
                }
                catch
                {
                    return null;
                }
            }).Where(delegate (RegionInfo region)
            {
                return region != null;
            }).GroupBy(delegate (RegionInfo region)
            {
                return region.ISOCurrencySymbol;
            }).ToDictionary(delegate (IGrouping<string, RegionInfo> group)
            {
                return group.Key;
            }, delegate (IGrouping<string, RegionInfo> group)
            {
                // Several regions can share one currency, so the first region in culture
                // enumeration order supplies the symbol.
                return group.First<RegionInfo>().CurrencySymbol;
            });
        }

        public static bool TryGetName(string key, out string name)
        {
            // The lookup is case-sensitive and returns false for unknown codes.
            return ExpiryFilterByKeyword.TryGetValue(key, out name);
        }
    }
}
