namespace IxroLio.Portfolio.Properties
{
    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class Resources
    {
        internal static string DecodeString(int length, long index, long salt)
        {
            return string.Empty;
        }
    }
}
