// Stand-in for System.Windows.Forms.DataVisualization: a chart area's alignment style (048's gamma exposure view sets
// which aspects of an area follow the area it is aligned with). The value is held; the plot alignment itself is done
// through AlignWithChartArea.
namespace System.Windows.Forms.DataVisualization.Charting
{
	[Flags]
	public enum AreaAlignmentStyles
	{
		None = 0,
		PlotPosition = 2
	}

	public partial class ChartArea
	{
		public AreaAlignmentStyles AlignmentStyle { get; set; }
	}
}
