using System.Windows.Forms;

namespace PortfolioCharts
{
    // The mouse wheel hook PortfolioAnalysisControl (ctlAnalysis.ui) puts on its
    // chart, which no file holds.
    internal static partial class ControlHelper2
    {
        internal static void AddMouseWheelHandler(Control control, MouseEventHandler handler, int key1, int key2) => control.MouseWheel += handler;
    }
}
