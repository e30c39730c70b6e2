namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class CtlPriceStyleCandlesFootprint
    {
        internal static string GetLocalizedText()
        {
            return string.Empty;
        }

        internal static string GetDescriptionFormat()
        {
            return string.Empty;
        }
    }
}
