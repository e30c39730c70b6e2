/*
 * Computes a population standard deviation and a mean over lists of doubles, and restyles a chart
 * from an aggregate chart settings object. StDev gets its mean from Average, and both divide
 * through SafeDivide, so zero counts give 0 instead of NaN. The two statistics methods record any
 * error with ProjectData and rethrow a new Exception. ApplyAggregateChartSettings stores the
 * settings on the chart, colors chart areas, axes, legends, series and titles, and repaints only
 * when update is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
	public partial class Tools
	{
		/// <summary>
		/// Divides the summed squared deviations by n, not n - 1, so this is the population form;
		/// for {2, 4} the mean is 3, the sum is 1 + 1 = 2, and the result is sqrt(2 / 2) = 1.
		/// </summary>
		public static double StDev(List<double> data)
		{
			double result = 0.0;
			try
			{
				int rng_count = data.Count;
				// An empty list skips the loop and Average entirely and returns 0.
				if (rng_count != 0)
				{
					double sumStDev = 0.0;
					double avg = Tools.Average(data);
					int rightIndex = rng_count - 1;
					for (int rng_step = 0; rng_step <= rightIndex; rng_step++)
					{
						sumStDev += Math.Pow(data[rng_step] - avg, 2.0);
					}
					// When every value equals the mean the sum is 0, and SafeDivide returns 0
					// directly.
					result = Math.Sqrt(Tools.SafeDivide(sumStDev, rng_count));
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw new Exception();
			}
			return result;
		}

		/// <summary>
		/// Sums every element and divides by the count; {1, 2, 6} gives 9 / 3 = 3, and an empty
		/// list gives 0 because SafeDivide sees a zero divisor.
		/// </summary>
		public static double Average(List<double> data)
		{
			double result;
			try
			{
				double safeCount = 0.0;
				int rightIndex = data.Count - 1;
				for (int rng_step = 0; rng_step <= rightIndex; rng_step++)
				{
					safeCount += data[rng_step];
				}
				result = Tools.SafeDivide(safeCount, data.Count);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw new Exception();
			}
			return result;
		}

		public static double SafeDivide(double value1, double value2)
		{
			double result;
			try
			{
				// Either operand being zero yields 0, so x / 0 returns 0 rather than infinity or
				// NaN; the non-short-circuit | evaluates both comparisons.
				result = ((value1 == 0.0 | value2 == 0.0) ? 0.0 : (value1 / value2));
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 0.0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Every chart area gets the same gradient, text, grid and cursor colors; callers passing
		/// update as false must refresh the chart themselves.
		/// </summary>
		internal static void ApplyAggregateChartSettings(MyChart chart, Aggregate_Chart_Settings settings, bool update = true)
		{
			chart.My_Aggregate_Chart_Settings = settings;
			chart.BackColor = settings.BackgroundTop_Color;
			chart.BackSecondaryColor = settings.backgroundBottom_Color;
			chart.BackGradientStyle = GradientStyle.TopBottom;

			foreach (ChartArea chartArea in chart.ChartAreas)
			{
				chartArea.BackGradientStyle = GradientStyle.TopBottom;
				chartArea.BackColor = settings.InnerBackgroundTop_color;
				chartArea.BackSecondaryColor = settings.InnerbackgroundBottom_color;

				chartArea.AxisX.LabelStyle.ForeColor = settings.Text_color;
				chartArea.AxisY.LabelStyle.ForeColor = settings.Text_color;
				chartArea.AxisX2.LabelStyle.ForeColor = settings.Text_color;
				chartArea.AxisY2.LabelStyle.ForeColor = settings.Text_color;

				chartArea.AxisX.MajorTickMark.LineColor = settings.Text_color;
				chartArea.AxisY.MajorTickMark.LineColor = settings.Text_color;
				chartArea.AxisX2.MajorTickMark.LineColor = settings.Text_color;
				chartArea.AxisY2.MajorTickMark.LineColor = settings.Text_color;

				chartArea.AxisX.LineColor = settings.Text_color;
				chartArea.AxisY.LineColor = settings.Text_color;
				chartArea.AxisX2.LineColor = settings.Text_color;
				chartArea.AxisY2.LineColor = settings.Text_color;

				chartArea.AxisX.TitleForeColor = settings.Text_color;
				chartArea.AxisY.TitleForeColor = settings.Text_color;
				chartArea.AxisX2.TitleForeColor = settings.Text_color;
				chartArea.AxisY2.TitleForeColor = settings.Text_color;

				chartArea.AxisX.MajorGrid.LineColor = settings.Grid_color;
				chartArea.AxisY.MajorGrid.LineColor = settings.Grid_color;
				chartArea.AxisX2.MajorGrid.LineColor = settings.Grid_color;
				chartArea.AxisY2.MajorGrid.LineColor = settings.Grid_color;

				chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				chartArea.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				chartArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
				chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

				chartArea.CursorX.LineColor = settings.Text_color;
				chartArea.CursorY.LineColor = settings.Text_color;

				// ApplyAxisColors runs after the per-axis assignments above, so any values it sets
				// take precedence over them.
				ApplyAxisColors(chartArea.AxisX, settings.Grid_color, settings.Text_color);
				ApplyAxisColors(chartArea.AxisY, settings.Grid_color, settings.Text_color);
				ApplyAxisColors(chartArea.AxisX2, settings.Grid_color, settings.Text_color);
				ApplyAxisColors(chartArea.AxisY2, settings.Grid_color, settings.Text_color);
			}

			foreach (Legend legend in chart.Legends)
			{
				legend.ForeColor = settings.Text_color;
				legend.TitleForeColor = settings.Text_color;
				// Legend titles are cleared on every call, whatever they held before.
				legend.Title = string.Empty;
			}

			foreach (Series series in chart.Series)
			{
				series.LabelForeColor = settings.Text_color;
			}

			ApplyTitleColors(chart, settings.Text_color);

			if (chart.Series.Count > 0)
			{
				object aggregateSeries = chart.Series["Aggregate"];
				// The series is recolored only when the lookup yields a Series object.
				if (!Information.IsNothing(aggregateSeries as Series))
				{
					((Series)aggregateSeries).Color = settings.AggregateSerie_color;
				}
				// Expects the first legend to hold at least two custom items, with the second
				// standing for the aggregate series so its swatch matches the line color.
				chart.Legends[0].CustomItems[1].Color = settings.AggregateSerie_color;
				chart.Legends[0].CustomItems[1].MarkerColor = settings.AggregateSerie_color;
			}

			// Resolves palette colors onto series so the display reflects the colors set above
			// before any repaint.
			chart.ApplyPaletteColors();
			if (update)
			{
				chart.Update();
			}
		}
	}
}
