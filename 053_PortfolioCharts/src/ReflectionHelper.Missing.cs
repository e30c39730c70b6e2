using System.Globalization;

namespace PortfolioCharts
{
    // The culture list RegionCodeMap reads and the decoder-key type
    // PayoffColorPanel hands a decoder (typeof; it carries nothing); no file holds them.
    internal static partial class ReflectionHelper
    {
        internal sealed class ResourceTypeKey { }

        internal static CultureInfo[] GetCultures(CultureTypes types, int key1, int key2) => CultureInfo.GetCultures(types);
    }
}
