// Stand-in for System.Windows.Forms.DataVisualization: Series.Sort by a point value (the report window, 003, sorts a
// series' points through it).
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class Series
	{
		// sortBy: "X", "Y" (or "Y2", "Y3", ... for the other Y values) or "AxisLabel", as the chart control takes it.
		public void Sort(PointSortOrder pointSortOrder, string sortBy)
		{
			Func<DataPoint, IComparable> key;
			string by = (sortBy ?? "Y").Trim().ToUpperInvariant();
			if (by == "X")
			{
				key = p => p.XValue;
			}
			else if (by == "AXISLABEL")
			{
				key = p => p.AxisLabel;
			}
			else
			{
				int index = by.Length > 1 ? int.Parse(by.Substring(1)) - 1 : 0;
				key = p => index < p.YValues.Length ? p.YValues[index] : 0.0;
			}
			List<DataPoint> points = pointSortOrder == PointSortOrder.Ascending ? Points.OrderBy(key).ToList() : Points.OrderByDescending(key).ToList();
			Points.Clear();
			foreach (DataPoint point in points)
			{
				Points.Add(point);
			}
		}
	}
}
