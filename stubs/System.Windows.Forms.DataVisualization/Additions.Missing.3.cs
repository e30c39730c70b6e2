// Stand-in for System.Windows.Forms.DataVisualization: the series collection's Add by name and the custom property
// indexer of series and points (the backtest report window's chart reports, 003, add their series by name, draw on the
// series it gives back and set custom properties such as PointWidth by name).
namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class SeriesCollection
	{
		public Series Add(string name)
		{
			Series series = new Series { Name = name };
			Add(series);
			return series;
		}
	}

	public partial class DataPointCustomProperties
	{
		// A custom property by name (the "name=value" pairs of CustomProperties); null when it is not set.
		public string this[string name]
		{
			get { return GetCustomProperty(name); }
			set { SetCustomProperty(name, value); }
		}
	}
}
