// Stand-in for System.Windows.Forms.DataVisualization: the order of a legend's items and an axis's minor grid
// (060's portfolio history chart sets them). The values are held; the minor grid starts off, as the library's does.
namespace System.Windows.Forms.DataVisualization.Charting
{
	public enum LegendItemOrder
	{
		Auto,
		ReversedSeriesOrder,
		SameAsSeriesOrder
	}

	public partial class Legend
	{
		public LegendItemOrder LegendItemOrder { get; set; }
	}

	public partial class Axis
	{
		public Grid MinorGrid { get; } = new Grid { Enabled = false };
	}
}
