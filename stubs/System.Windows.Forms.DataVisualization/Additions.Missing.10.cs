// Stand-in for System.Windows.Forms.DataVisualization: whether an axis shows its end labels (053's ChartExportControl sets it). The value is held.
namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class LabelStyle
	{
		public bool IsEndLabelVisible { get; set; } = true;
	}
}
