namespace IxroLio.Portfolio.Resources.Forms
{
    // The chart's back colour PortfolioChartControl3.2's designer builds from its red, green and blue (the twin
    // PortfolioChartControl's designer sets the same 31, 50, 56); no file holds it.
    internal static partial class FormRenameStrategy
    {
        internal static System.Drawing.Color GetColor(int red, int green, int blue, int key1, int key2) => System.Drawing.Color.FromArgb(red, green, blue);
    }
}
