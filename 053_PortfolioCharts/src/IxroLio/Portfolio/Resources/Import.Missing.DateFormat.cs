namespace IxroLio.Portfolio.Resources
{
    // DateFormatPattern: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class Import
    {
        internal static string DateFormatPattern(object cache, int length, int index, object key)
        {
            return string.Empty;
        }
    }
}
