using System;

namespace StockChartDX
{
    // Obfuscated-string decoder: its table is not in the source, so it returns no text.
    public static class TradesAndVolumesTotalCandleDisplayItemExtensions
    {
        internal static string ResolveText(Type owner, int index, int seed) => string.Empty;
    }
}
