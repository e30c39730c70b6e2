// Stand-in for System.Windows.Forms.DataVisualization: whether an axis shows (048's history panel hides its secondary
// X axis). The value is held.
namespace System.Windows.Forms.DataVisualization.Charting
{
	public enum AxisEnabled
	{
		Auto,
		True,
		False
	}

	public partial class Axis
	{
		public AxisEnabled Enabled { get; set; }
	}
}
