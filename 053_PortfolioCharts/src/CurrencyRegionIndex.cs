using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PortfolioCharts
{
    static partial class CurrencyRegionIndex
    {
        /// <summary>
        /// A lookup table mapping from ISO 3166 two letter country/region codes to three letter codes.
        /// </summary>
        private static readonly IDictionary<string, string> regionCodes;

        /// <summary>
        /// Built once per AppDomain; the map holds whatever regions the machine's cultures expose,
        /// so lookups can differ between Windows installations.
        /// </summary>
        static CurrencyRegionIndex()
        {
            // create a map to three letter codes
            regionCodes = CultureInfo
                .GetCultures(CultureTypes.AllCultures)
                .Where(m => !m.IsNeutralCulture)
                .Select(m =>
                {
                    // Some specific cultures have no region, and RegionInfo throws for them; those
                    // are dropped instead of failing the type initializer.
                    try { return new RegionInfo(m.LCID); }
                    catch { return null; }
                })
                .Where(m => m != null)
                .GroupBy(m => m.TwoLetterISORegionName)
                .ToDictionary(m => m.Key, m => m.First().ThreeLetterISORegionName);
        }

        public static bool TryGetRegion(string code, out string region)
        {
            // Keys match case-sensitively; a null code throws ArgumentNullException.
            return regionCodes.TryGetValue(code, out region);
        }
    }
}
