// The grid's font, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioColorSettingsControl
    {
        internal static void SetGridFont<T0, T1>(T0 grid, T1 font, int key1, int key2) where T0 : System.Windows.Forms.Control where T1 : class => grid.Font = font as System.Drawing.Font;
    }
}
