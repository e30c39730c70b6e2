namespace galdaLio
{
    /// <summary>The number formats the security columns use (written from those callers).</summary>
    internal static class PortfoliosTableDefinition
    {
        internal const string DISPLAY_DIGITS_FORMAT = "n";
        internal const string PRICE_DIGITS_FORMAT = "n2";
        internal const string ADVANCED_PRICE_DIGITS_FORMAT = "n4";
        internal const string SHARE_VOLUME_DIGITS_FORMAT = "n0";
        internal const string SHARE_VOLUME_UNITS_DIGITS_FORMAT = "n2";
    }
}
