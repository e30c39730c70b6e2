using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PortfolioCharts
{
    /// <summary>
    /// Built once on first use from every specific culture on the machine, so the set of known
    /// codes depends on the cultures the system reports.
    /// </summary>
    internal static partial class RegionNameMap
    {
        //create the lookup once so we can repeat it quickly
        private static readonly IDictionary<string, string> RegionCodes = CultureInfo.GetCultures(CultureTypes.AllCultures)
                                 .Where(c => c.IsNeutralCulture == false)
                                 .Select(c =>
                                 {
                                     // Some cultures have no region for their LCID and throw here.
                                     try { return new RegionInfo(c.LCID); }
                                     catch { return null; } //assign null to this culture region info
                                 })
                                 .Where(r => r != null) //filter any cultures that couldn't be turned into a region
                                 .GroupBy(k => k.TwoLetterISORegionName).ToDictionary(k => k.Key, v => v.First().Name);

        /// <summary>
        /// Keys are compared case-sensitively, and a null code throws rather than returning false.
        /// </summary>
        public static bool TryGetRegionName(string regionCode, out string regionName) => RegionCodes.TryGetValue(regionCode, out regionName);
    }
}
