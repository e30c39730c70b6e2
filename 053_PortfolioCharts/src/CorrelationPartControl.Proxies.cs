namespace PortfolioCharts
{
    /// <summary>String decoder proxy the obfuscated files call; the decoder's table is not in the source, so it gives no text.</summary>
    internal sealed partial class CorrelationPartControl
    {
        internal static string ResolveText(int length, object cache, int salt, int index)
        {
            return string.Empty;
        }
    }
}
