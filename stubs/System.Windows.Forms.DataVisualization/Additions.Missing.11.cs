// Stand-in for System.Windows.Forms.DataVisualization: a point's label tooltip (053's CashFlowChartPanel.ChartEvents and
// ChartExportControl.Histogram set it).
namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class DataPointCustomProperties
	{
		public string LabelToolTip { get; set; } = "";
	}
}
