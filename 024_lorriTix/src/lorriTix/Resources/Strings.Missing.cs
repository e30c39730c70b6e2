// The resource class lorriTix.Resources.Strings, whose texts AssetGridPanel.AssetValues.cs reads as default currency symbols. The class
// and its table are not in the source: each text follows the decoder rule and is "".
namespace lorriTix.Resources
{
    internal static class Strings
    {
        internal static string SpreadLotDefaultSize { get { return string.Empty; } }

        internal static string SpreadCurrencyDefaultSuffix { get { return string.Empty; } }

        internal static string SpreadStopLossSymbol { get { return string.Empty; } }
    }
}
