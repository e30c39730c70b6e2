namespace PortfolioCharts
{
    // The one-argument format SecurityImporterBase gives the downloader's output file name, beside the three-argument FormatText OptionLegModel holds.
    internal sealed partial class OptionLegModel
    {
        internal static string FormatText<T0, T1>(T0 format, T1 arg0, char key1, int key2) where T0 : class
        {
            return string.Format(format as string, arg0);
        }
    }
}
