// Stand-in for System.Windows.Forms.DataVisualization: the chart's axis view event and its arguments (the pair scanner's
// spread charts, 024 SpreadChartView2/SpreadChartControl3, forward a changed X-axis view as a range) and the scale view's
// Zoom, which holds the view it is given (024 SpreadChartControl3 zooms the spread chart to a range); the axis interval types
// (024 AssetGridPanel.8 sets them on an axis; they hold their value).
namespace System.Windows.Forms.DataVisualization.Charting
{
	public class ViewEventArgs : EventArgs
	{
		public ViewEventArgs(Axis axis, double newPosition)
		{
			Axis = axis;
			NewPosition = newPosition;
		}

		public ViewEventArgs(Axis axis, double newPosition, double newSize, DateTimeIntervalType newSizeType)
			: this(axis, newPosition)
		{
			NewSize = newSize;
			NewSizeType = newSizeType;
		}

		public Axis Axis { get; }
		public ChartArea ChartArea { get; set; }
		public double NewPosition { get; set; }
		public double NewSize { get; set; }
		public DateTimeIntervalType NewSizeType { get; set; }
	}

	public partial class Chart
	{
		public event EventHandler<ViewEventArgs> AxisViewChanged;

		protected virtual void OnAxisViewChanged(ViewEventArgs e) => AxisViewChanged?.Invoke(this, e);
	}

	public partial class AxisScaleView
	{
		public double Position { get; set; } = double.NaN;

		public double Size { get; set; } = double.NaN;

		public void Zoom(double viewStart, double viewEnd)
		{
			Position = viewStart;
			Size = viewEnd - viewStart;
		}
	}

	public partial class Axis
	{
		public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.Auto;

		public DateTimeIntervalType IntervalOffsetType { get; set; } = DateTimeIntervalType.Auto;
	}
}
