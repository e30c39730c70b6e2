namespace IxroLio.Portfolio.Import
{
    // The zero test PortfolioChartControl's point colouring calls; no file holds it.
    public static partial class CsvImport
    {
        internal static bool IsZeroValue(double value, char key1, int key2) => value == 0d;

        internal static System.Drawing.Color GetLabelColor(galdaLio.Portfolio.PortfolioViewLegs settings, int key1, int key2) => settings.ForegroundColor;
    }
}
