namespace PortfolioCharts {
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using IxroLio.Portfolio.Resources.Controls;
    
    
    internal static partial class RegionCodeMap {
        
        private static readonly IDictionary<string, string> regionNames;
        
        static RegionCodeMap() {
            regionNames = ((IEnumerable<CultureInfo>)ReflectionHelper.GetCultures(CultureTypes.AllCultures, 923, 987))
                .Where(culture => !BloombergArrayHelper.IsNeutral(culture, 711, '˟'))
                .Select(CreateRegion)
                .Where(region => region != null)
                .GroupBy(region => HedgeSettingsControl.GetRegionKey(region, 281, 'ŷ'))
                .ToDictionary(group => group.Key, group => VarSettingsControl.GetRegionName(group.First(), 51, 'i'));
        }
        
        public static bool TryGetName(string code, out string name) {
            return regionNames.TryGetValue(code, out name);
        }
        
        private static RegionInfo CreateRegion(CultureInfo culture) {
            try {
                return new RegionInfo(ctlGreeksHistogram.GetCultureName(culture, 875, 843));
            } catch {
                return null;
            }
        }
    }
}
