namespace PortfolioCharts
{
    /// <summary>String decoder proxy the obfuscated files call; the decoder's table is not in the source, so it gives no text.</summary>
    internal sealed partial class PortfolioRecord
    {
        internal static string DecodeString(object cache, int length, int index, char salt)
        {
            return string.Empty;
        }
    }
}
