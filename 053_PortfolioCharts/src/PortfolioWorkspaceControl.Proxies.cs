namespace PortfolioCharts
{
    /// <summary>String decoder proxies the obfuscated files call; the decoder's table is not in the source, so they give no text.</summary>
    internal sealed partial class PortfolioWorkspaceControl
    {
        internal static string LookupString(int index, int length, object cache, char salt)
        {
            return string.Empty;
        }

        internal static string LookupStringB(char salt, int length, int index)
        {
            return string.Empty;
        }
    }
}
