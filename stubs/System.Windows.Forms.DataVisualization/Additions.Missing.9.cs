// Stand-in for System.Windows.Forms.DataVisualization: whether a legend spaces its items equally (053's AnalysisPanel and
// PortfolioChartPart set it).
namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class Legend
	{
		public bool IsEquallySpacedItems { get; set; }
	}
}
