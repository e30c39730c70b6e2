namespace IxroLio.Portfolio.Resources.Forms
{
    // The text trim BloombergStrategyImporter gives a row's subtitle and footer after BloombergImportForm.NormalizeText
    //: the twin SecurityFactory.Futures makes the same two trims (NormalizeText twice);
    // and the output file's name a per-pair file takes after its pair (SecurityImporterBase.ImportPair).
    internal partial class frmHedgeSettings
    {
        internal static string CleanText<T0>(T0 text, int key1, char key2) where T0 : class
        {
            return ((string)(object)text).Trim();
        }

        internal static string ConvertText<T0>(T0 path, int key1, char key2) where T0 : class
        {
            return System.IO.Path.GetFileName((string)(object)path);
        }
    }
}
