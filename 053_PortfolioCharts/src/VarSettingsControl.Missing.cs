using System;
using System.Globalization;
using galdaLio;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The wrappers BloombergSecurityImporter.UnderlyingBuilding, SecurityFactory/.5 and
    // RegionCodeMap call as VarSettingsControl (a security's symbol, a future's underlying, the lower of a pair, a region's
    // name), which no file holds.
    internal sealed partial class VarSettingsControl
    {
        internal static void SetSymbol<T0, T1>(T1 security, T0 symbol, int key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : Security => security.Symbol = symbol;
        internal static void SetUnderlying<T0, T1>(T0 future, T1 underlying, char key1, char key2) where T0 : UnderlyingFuture where T1 : Underlying => future.Underlying = underlying;
        // SecurityFactory.Futures: Bu is the larger of Gamma and Vega, Bd the smaller.
        internal static double Min(double first, double second, char key1, int key2) => Math.Min(first, second);
        internal static string GetRegionName(RegionInfo region, int key1, char key2) => region.EnglishName;
    }
}
