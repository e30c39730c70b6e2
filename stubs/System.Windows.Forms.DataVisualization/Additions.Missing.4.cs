// Stand-in for System.Windows.Forms.DataVisualization: whether an axis runs reversed (059's 2D option evaluator chart
// reads and sets it). The value is held.
namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class Axis
	{
		public bool IsReversed { get; set; }
	}
}
