namespace beeChart
{
    // The obfuscated string table behind GetNumberFormat is not in the source.
    public static partial class SerializationSupport
    {
        internal static string GetNumberFormat()
        {
            return "";
        }
    }
}
