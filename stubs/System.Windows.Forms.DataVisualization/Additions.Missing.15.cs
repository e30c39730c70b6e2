// Stand-in for System.Windows.Forms.DataVisualization: Series.EmptyPointStyle, the look of a series' empty points
// (the forward test's generator preview, 062 ChartStyleHelper.7, reads it).
namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class Series
	{
		public DataPointCustomProperties EmptyPointStyle { get; set; } = new DataPoint();
	}
}
