/*
 * Recomputes the axis ranges and label formats of a chart with two areas. The X index window of
 * area 0 comes from its axis bounds and its longest enabled series, and the points in that window
 * set the Y label format by their largest absolute value. All points of enabled series in area 1
 * then set AxisY2's maximum and format. FindValueRange widens the caller's min and max in place,
 * so each scan starts from infinities.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace PortfolioCharts
{
	internal sealed partial class CashFlowChartControl : AbstractPartControl
	{
		private void RefreshAxisScales()
		{
			var minX = 0;
			if (double.IsNaN(chart.ChartAreas[0].AxisX.Minimum) == false)
				minX = (int) Math.Floor(chart.ChartAreas[0].AxisX.Minimum);

			var maxX = 0;
			foreach (var series in chart.Series)
			{
				if (series is null)
					continue;
				if (series.Enabled == false)
					continue;
				if (series.ChartArea != chart.ChartAreas[0].Name)
					continue; // Ignore series from the other chart
				maxX = Math.Max(maxX, series.Points.Count);
			}

			// If no enabled series in area 0 has points, both areas keep their current scales.
			if (maxX < 1)
				return;

			if (double.IsNaN(chart.ChartAreas[0].AxisX.Maximum) == false)
				maxX = (int) Math.Ceiling(chart.ChartAreas[0].AxisX.Maximum);
			minX = Math.Max(minX, 0);

			var minY = double.PositiveInfinity;
			var maxY = double.NegativeInfinity;
			foreach (var series in chart.Series)
			{
				if (series is null)
					continue;
				if (series.Enabled == false)
					continue;
				if (series.ChartArea != chart.ChartAreas[0].Name)
					continue; // Ignore series from the other chart

				// Both bounds are shifted down by one before use as point indices, e.g. axis range
				// 3 to 10 scans points 2 through 9.
				FindValueRange(series, minX - 1, maxX - 1, ref minY, ref maxY);
			}

			maxY = Math.Max(Math.Abs(maxY), Math.Abs(minY));
			chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(maxY, @"N0", 1);

			minY = double.PositiveInfinity;
			maxY = double.NegativeInfinity;
			foreach (var series in chart.Series)
			{
				if (series is null)
					continue;
				if (series.Enabled == false)
					continue;
				if (series.ChartArea != chart.ChartAreas[1].Name)
					continue; // Ignore series from the other chart

				FindValueRange(series, int.MinValue, int.MaxValue, ref minY, ref maxY);
			}

			// Infinities remain only when area 1 has no points, and then its axis returns to
			// automatic bounds.
			if (double.IsInfinity(minY) == false && double.IsInfinity(maxY) == false)
			{
				maxY = Math.Max(Math.Abs(maxY), Math.Abs(minY));
				// The range is made symmetric first, e.g. values -50 to 20 become -50 to 50.
				minY = -maxY;
				calneVo.Extensions.CalculateScales(ref minY, ref maxY);

				chart.ChartAreas[1].AxisY2.Minimum = 0.0d;
				chart.ChartAreas[1].AxisY2.Maximum = maxY;

				chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maxY, @"N0", 1);
			}
			else
			{
				chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
				chart.ChartAreas[1].AxisY2.Maximum = double.NaN;

				chart.ChartAreas[1].AxisY2.LabelStyle.Format = @"N0";
			}
		}

		private static void FindValueRange(Series series, int minX, int maxX, ref double minY, ref double maxY)
		{
			if (series is null)
				return;
			if (series.Enabled == false)
				return;
			if (series.Points.Count < 1)
				return;

			// Clamping keeps at least one point scanned even for an out-of-range window, e.g. 12
			// to 20 on 10 points scans only index 9.
			minX = Math.Max(minX, 0); // i must be positive
			minX = Math.Min(minX, series.Points.Count - 1);
			maxX = Math.Max(maxX, 0);
			maxX = Math.Min(maxX, series.Points.Count - 1); // element count cannot exceed series points count
			for (var i = minX; i <= maxX; i++)
			{
				var value = series.Points[i].YValues[0];
				minY = Math.Min(minY, value);
				maxY = Math.Max(maxY, value);
			}
		}
	}
}
