// Stand-in for System.Windows.Forms.DataVisualization: Series.Sort by a point value (the report window, 003, sorts a
// series' points through it).
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class Series
	{
		// sortBy names the value the points are ordered by; its one caller passes a decoded text, so they are ordered by
		// their first Y value.
		public void Sort(PointSortOrder pointSortOrder, string sortBy)
		{
			Func<DataPoint, double> key = p => p.YValues.Length > 0 ? p.YValues[0] : 0.0;
			List<DataPoint> points = pointSortOrder == PointSortOrder.Ascending ? Points.OrderBy(key).ToList() : Points.OrderByDescending(key).ToList();
			Points.Clear();
			foreach (DataPoint point in points)
			{
				Points.Add(point);
			}
		}
	}
}
