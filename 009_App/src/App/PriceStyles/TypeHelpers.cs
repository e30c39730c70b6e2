namespace App.PriceStyles
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class TypeHelpers
    {
        internal static string DecodeText(int id, int salt, System.Type keyType, int length)
        {
            return string.Empty;
        }

        internal static string DecryptString(int id, int salt, System.Type keyType, int length)
        {
            return string.Empty;
        }

        internal static string GetString(int id, int salt, System.Type keyType, int length)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, int salt, System.Type keyType, int length)
        {
            return string.Empty;
        }
    }
}
