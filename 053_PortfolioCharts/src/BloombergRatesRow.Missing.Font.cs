// The grid font wrapper PortfolioGridControl2.Redraw's INT_AutoSize calls and no file holds; the font goes on the panel's default cell style as PortfolioGridControl.2 sets it; the keys are not read.
namespace PortfolioCharts
{
    internal sealed partial class BloombergRatesRow
    {
        internal static void BindFont<T0>(T0 panel, System.Drawing.Font font, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.DefaultVisualStyles.CellStyles.Default.Font = font;
    }
}
