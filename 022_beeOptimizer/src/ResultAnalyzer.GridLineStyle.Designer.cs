using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : RibbonForm
    {
        internal static void SetGridLineDashStyle<TGrid>(TGrid grid, ChartDashStyle dashStyle, short tag, char marker) where TGrid : Grid
        {
            grid.LineDashStyle = dashStyle;
        }
    }
}
