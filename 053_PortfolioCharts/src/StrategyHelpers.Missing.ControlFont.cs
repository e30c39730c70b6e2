// A control's font, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal static partial class StrategyHelpers
    {
        internal static System.Drawing.Font GetControlFont<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control => control.Font;
    }
}
