/*
 * Fits the Y axis of the first chart area to the data in its current X window. ApplyAxisScale
 * works out that window, gathers the minimum and maximum Y of enabled series in that area through
 * ComputeSeriesRange, then sets a rounded scale or falls back to automatic scaling.
 */
namespace PortfolioCharts
{
	using calneVo;
	using IxroLio.UI;
    using System;
    using System.Windows.Forms.DataVisualization.Charting;

    internal sealed partial class ChartPartControl2 : AbstractPartControl
	{
		private void ApplyAxisScale()
		{
			var num = 0;
			if (!double.IsNaN(chart.ChartAreas[0].AxisX.Minimum))
			{
				num = (int)Math.Round(chart.ChartAreas[0].AxisX.Minimum);
			}
			var num2 = 0;
			foreach (var series in chart.Series)
			{
				if (series == null || !series.Enabled || series.ChartArea != chart.ChartAreas[0].Name)
				{
					continue;
				}
				num2 = Math.Max(num2, series.Points.Count);
			}
			if (num2 < 1)
			{
				return;
			}
			// With no explicit X maximum, the longest series' point count is used as the window
			// end.
			if (!double.IsNaN(chart.ChartAreas[0].AxisX.Maximum))
			{
				num2 = (int)Math.Round(chart.ChartAreas[0].AxisX.Maximum);
			}
			num = Math.Max(num, 0);
			double num3 = double.PositiveInfinity;
			double num4 = double.NegativeInfinity;
			foreach (object item in chart.Series)
			{
				var series2 = item as Series;
				if (series2 == null || !series2.Enabled || series2.ChartArea != chart.ChartAreas[0].Name)
				{
					continue;
				}
				// Both bounds drop by one before use as point indices, so an X window of 1 to 10
				// reads points 0 to 9.
				ComputeSeriesRange(series2, num - 1, num2 - 1, ref num3, ref num4);
			}
			if (!double.IsInfinity(num4) && !double.IsInfinity(num3))
			{
				// The larger magnitude is kept, so a minimum of -3 and a maximum of 7 give 7 and
				// -7 before rounding.
				num4 = Math.Max(Math.Abs(num4), Math.Abs(num3));
				num3 = -num4;
				Extensions.CalculateScales<double>(ref num3, ref num4);
				chart.ChartAreas[0].AxisY.Minimum = 0.0;
				chart.ChartAreas[0].AxisY.Maximum = num4;
				chart.ChartAreas[0].AxisY.LabelStyle.Format = Extensions.ScaleString(num4, 0.0, 1);
				return;
			}
			// No values were found, so NaN hands scaling back to the chart.
			chart.ChartAreas[0].AxisY.Minimum = double.NaN;
			chart.ChartAreas[0].AxisY.Maximum = double.NaN;
			chart.ChartAreas[0].AxisY.LabelStyle.Format = "N0";
		}

		private static void ComputeSeriesRange(Series s, int i0, int i1, ref double minY, ref double maxY)
		{
			if (s == null)
			{
				return;
			}
			if (!s.Enabled)
			{
				return;
			}
			if (s.Points.Count < 1)
			{
				return;
			}
			// Both ends are clamped to valid indices; if i0 ends above i1, no points are read.
			i0 = Math.Max(i0, 0);
			i0 = Math.Min(i0, s.Points.Count - 1);
			i1 = Math.Max(i1, 0);
			i1 = Math.Min(i1, s.Points.Count - 1);
			for (var i = i0; i <= i1; i++)
			{
				var d = s.Points[i].YValues[0];
				minY = Math.Min(minY, d);
				maxY = Math.Max(maxY, d);
			}
		}
	}
}
