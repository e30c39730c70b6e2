namespace OrderEntry
{
    // Holder of obfuscator helpers named ProgressForm (the form of that name is not in this part);
    // its string table is not in the source, so its decoder returns no text.
    internal static partial class ProgressForm
    {
        internal static string DecodeString(long key1, int key2, int key3)
        {
            return string.Empty;
        }
    }
}
