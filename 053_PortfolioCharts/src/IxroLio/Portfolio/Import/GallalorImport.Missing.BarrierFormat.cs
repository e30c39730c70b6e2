namespace IxroLio.Portfolio.Import
{
    // The name format BloombergStrategyImporter.CashAndSwaps gives a barrier option.
    public static partial class GallalorImport
    {
        internal static string FormatWithArgs<T0>(T0 format, object[] args, int key1, char key2) where T0 : class
        {
            return string.Format((string)(object)format, args);
        }
    }
}
