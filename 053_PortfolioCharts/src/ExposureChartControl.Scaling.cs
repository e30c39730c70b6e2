/*
 * Rescales the value axes of the chart's two areas. RefreshChart uses AccumulateRange to find the
 * lowest and highest first Y value of the enabled series: in area 0 only inside the visible X
 * window, and in area 1 across all points. Each extreme is mirrored around zero for scaling, but
 * the axis is drawn from zero up. When no value is found, the axis bounds are set to NaN.
 */
using System;

using calneVo;
using IxroLio.UI;
using System.Windows.Forms.DataVisualization.Charting;

#pragma warning disable 168, 219

namespace PortfolioCharts
{
	sealed partial class ExposureChartControl : AbstractPartControl
	{
		private void RefreshChart()
		{
			var first = 0;
			// A NaN minimum means the X axis has no fixed minimum, so the window starts at index
			// 0.
			if (!double.IsNaN(chartHost.chart.ChartAreas[0].AxisX.Minimum))
				first = (int)Math.Round(chartHost.chart.ChartAreas[0].AxisX.Minimum);

			var i = 0;
			foreach (Series se in chartHost.chart.Series)
				if (se != null && se.Enabled && se.ChartArea == chartHost.chart.ChartAreas[0].Name)
					i = Math.Max(i, se.Points.Count);

			// If area 0 has no points, neither axis is changed, and area 1 is skipped too.
			if (i >= 1)
			{
				if (!double.IsNaN(chartHost.chart.ChartAreas[0].AxisX.Maximum))
					i = (int)Math.Round(chartHost.chart.ChartAreas[0].AxisX.Maximum);

				first = Math.Max(first, 0);

				var p0 = double.PositiveInfinity; // Min
				var p1 = double.NegativeInfinity; // Max

				foreach (Series se in chartHost.chart.Series)
				{
					if (se is Series && se.Enabled && se.ChartArea == chartHost.chart.ChartAreas[0].Name)
						AccumulateRange(se, first - 1, i - 1, ref p0, ref p1);
				}

				if (double.IsInfinity(p1) || double.IsInfinity(p0))
				{
					chartHost.chart.ChartAreas[0].AxisY.Minimum = double.NaN;
					chartHost.chart.ChartAreas[0].AxisY.Maximum = double.NaN;

					chartHost.chart.ChartAreas[0].AxisY.LabelStyle.Format = "";
				}
				else
				{
					// For example, -3 to 5 becomes -5 to 5 before CalculateScales. Only the upper
					// bound is kept, and the axis starts at 0.
					p1 = Math.Max(Math.Abs(p1), Math.Abs(p0));
					p0 = -p1;
					calneVo.Extensions.CalculateScales(ref p0, ref p1);

					chartHost.chart.ChartAreas[0].AxisY.Minimum = 0.0;
					chartHost.chart.ChartAreas[0].AxisY.Maximum = p1;

					chartHost.chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(p1, "0.#", 1);
				}

				p0 = double.PositiveInfinity;
				p1 = double.NegativeInfinity;

				foreach (Series se in chartHost.chart.Series)
				{
					if (se is Series && se.Enabled && se.ChartArea == chartHost.chart.ChartAreas[1].Name)
						AccumulateRange(se, int.MinValue, int.MaxValue, ref p0, ref p1);
				}

				if (double.IsInfinity(p1) || double.IsInfinity(p0))
				{
					chartHost.chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
					chartHost.chart.ChartAreas[1].AxisY2.Maximum = double.NaN;

					chartHost.chart.ChartAreas[1].AxisY2.LabelStyle.Format = "N0";
				}
				else
				{
					p1 = Math.Max(Math.Abs(p1), Math.Abs(p0));
					p0 = -p1;

					calneVo.Extensions.CalculateScales(ref p0, ref p1);

					chartHost.chart.ChartAreas[1].AxisY2.Minimum = 0.0;
					chartHost.chart.ChartAreas[1].AxisY2.Maximum = p1;

					chartHost.chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(p1, "P2", 1);
				}
			}
		}

		private static void AccumulateRange(Series series, int begin, int end, ref double y0, ref double y1)
		{
			if (series != null && series.Enabled && series.Points.Count >= 1)
			{
				begin = Math.Max(begin, 0);
				// Both ends are clamped into the point list, so bounds outside it read the nearest
				// points. If begin ends up past end, nothing is read.
				begin = Math.Min(begin, series.Points.Count - 1);

				end = Math.Max(end, 0);
				end = Math.Min(end, series.Points.Count - 1);

				for (var i = begin; i <= end; i++)
				{
					var yn = series.Points[i].YValues[0];
					y0 = Math.Min(y0, yn);
					y1 = Math.Max(y1, yn);
				}
			}
		}
	}
}
