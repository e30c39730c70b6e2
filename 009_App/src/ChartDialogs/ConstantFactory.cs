namespace ChartDialogs
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class ConstantFactory
    {
        internal static string Ⴀ(char key, int id, char key2, int salt)
        {
            return string.Empty;
        }

        internal static string DecodeString(char key, int id, char key2, int salt)
        {
            return string.Empty;
        }
    }
}
