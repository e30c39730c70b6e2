using System.Globalization;

namespace DataFeed
{
    // Text tables the part's code reads under these names; no class of these names is in the tree and
    // their texts are not in the source, so each text is empty.

    /// <summary>Labels and number formats of the tick descriptions; its table is not in the source.</summary>
    internal static class Labels
    {
        internal static string _270 => string.Empty;
        internal static string _448 => string.Empty;
        internal static string _468 => string.Empty;
        internal static string _486 => string.Empty;
        internal static string _487 => string.Empty;
        internal static string _755 => string.Empty;
        internal static string _883 => string.Empty;
        internal static string _925 => string.Empty;
        internal static string _948 => string.Empty;
    }

    /// <summary>Separators of the multi-leg symbol texts; its table is not in the source.</summary>
    internal static class Props
    {
        internal static string SHARES_SYMBOL => string.Empty;
        internal static string NON_GUARANTEED_IDENTIFIER => string.Empty;
        internal static string MECO => string.Empty;
        internal static string MECO_MULTILINE => string.Empty;
    }

    /// <summary>Order-side texts of the market depth; its table is not in the source.</summary>
    internal static class Globalization
    {
        internal static class Strings
        {
            internal static string ORDER_AMNT_SIDE_BUY => string.Empty;
            internal static string ORDER_AMNT_SIDE_SELL => string.Empty;
        }
    }

    /// <summary>The culture numbers are shown in.</summary>
    internal static class Localization
    {
        internal static CultureInfo Culture => CultureInfo.CurrentCulture;
    }
}

namespace DataFeed.Resources
{
    /// <summary>Resource texts; the table is not in the source.</summary>
    internal static partial class Resources
    {
        internal static string OrderRow_ToString_Side___0___Price___1_____2__ => string.Empty;
    }
}
