namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class ctlSidebarBacktest
    {
        internal static string Ⴀ(int id, int salt, object unused)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, int salt, object unused)
        {
            return string.Empty;
        }

        internal static string GetFifthString()
        {
            return string.Empty;
        }

        internal static string GetFourthString()
        {
            return string.Empty;
        }
    }
}
