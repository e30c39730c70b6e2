namespace App.ChartSettings
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class ResourceStrings
    {
        internal static string GetString(int id, int salt, object unused, long length)
        {
            return string.Empty;
        }

        internal static string ႳႭ(int id, int salt, object unused, long length)
        {
            return string.Empty;
        }
    }
}
