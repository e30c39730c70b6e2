/*
 * Sets the secondary and then the primary Y-axis range of the chart's first area from the first Y
 * value of every enabled, non-empty point, and writes a point's value into a label colored by its
 * sign. Each axis pass scans only the series bound to that axis, pads the found range by 5% and
 * picks a label format scaled to the larger absolute bound. The two passes share the tic and tic2
 * locals, which are reset between them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl2 : AbstractPartControl
	{
		#region Private functions

		private void RefreshHistogram()
		{
			// Starting at the infinities lets the first point set both bounds; if no point
			// qualifies they stay infinite.
			double tic = double.PositiveInfinity;
			double tic2 = double.NegativeInfinity;
			foreach (Series series in chart.Series)
			{
				// Only secondary-axis series count in this pass; the second pass takes the rest.
				if (series == null || !series.Enabled || series.YAxisType == AxisType.Primary)
				{
					continue;
				}
				foreach (DataPoint point in series.Points)
				{
					if (point == null || point.YValues == null || point.YValues.Length < 1 || point.IsEmpty)
					{
						continue;
					}
					tic = System.Math.Min(tic, point.YValues[0]);
					tic2 = System.Math.Max(tic2, point.YValues[0]);
				}
			}
			// With no points the range is -1..1; a flat range (spread under 1e-10) spans one unit
			// either side of the value, so that Minimum never equals Maximum.
			if (double.IsInfinity(tic) || double.IsInfinity(tic2) || tic2 - tic < 1e-10)
			{
				chart.ChartAreas[0].AxisY2.Minimum = double.IsInfinity(tic) ? -1.0 : tic - 1.0;
				chart.ChartAreas[0].AxisY2.Maximum = double.IsInfinity(tic) ? 1.0 : tic + 1.0;
				chart.ChartAreas[0].AxisY2.LabelStyle.Format = "N0";
			}
			else
			{
				// Example: values 10 to 30 give a margin of 1, so the axis runs 9 to 31.
				double margin = (tic2 - tic) * 0.05;
				chart.ChartAreas[0].AxisY2.Minimum = tic - margin;
				chart.ChartAreas[0].AxisY2.Maximum = tic2 + margin;
				// Scaling uses the larger magnitude, so a range of -500 to 20 scales by 500.
				double max2 = System.Math.Max(System.Math.Abs(tic2), System.Math.Abs(tic));
				chart.ChartAreas[0].AxisY2.LabelStyle.Format = max2.ScaleString("N2");
			}

			tic = double.PositiveInfinity;
			tic2 = double.NegativeInfinity;
			foreach (Series series in chart.Series)
			{
				if (series == null || !series.Enabled || series.YAxisType == AxisType.Secondary)
				{
					continue;
				}
				foreach (DataPoint point in series.Points)
				{
					if (point == null || point.YValues == null || point.YValues.Length < 1 || point.IsEmpty)
					{
						continue;
					}
					tic = System.Math.Min(tic, point.YValues[0]);
					tic2 = System.Math.Max(tic2, point.YValues[0]);
				}
			}
			if (double.IsInfinity(tic) || double.IsInfinity(tic2) || tic2 - tic < 1e-10)
			{
				chart.ChartAreas[0].AxisY.Minimum = double.IsInfinity(tic) ? -1.0 : tic - 1.0;
				chart.ChartAreas[0].AxisY.Maximum = double.IsInfinity(tic) ? 1.0 : tic + 1.0;
				chart.ChartAreas[0].AxisY.LabelStyle.Format = "N0";
				// Returning here skips the padded range that follows.
				return;
			}
			double num = (tic2 - tic) * 0.05;
			chart.ChartAreas[0].AxisY.Minimum = tic - num;
			chart.ChartAreas[0].AxisY.Maximum = tic2 + num;
			double max = System.Math.Max(System.Math.Abs(tic2), System.Math.Abs(tic));
			string lbl = max.ScaleString( "N2");
			chart.ChartAreas[0].AxisY.LabelStyle.Format = lbl;
		}

		private void ColorLabel(Label pLabel, double pPnL)
		{
			if (pLabel == null)
			{
				return;
			}
			if (double.IsNaN(pPnL))
			{
				pLabel.Text = String.Empty;
				return;
			}
			pLabel.Text = pPnL.ToString(String.Empty);
			Color color = enabledColor;
			// Values no larger in magnitude than Double.Epsilon keep enabledColor; positive ones
			// take accentColor and negative ones the state's highlight color.
			if (System.Math.Abs(pPnL) > Double.Epsilon)
			{
				color = (pPnL > 0.0) ? accentColor : state.HighlightColor;
			}
			pLabel.ForeColor = color;
		}

		private void SetLabelFromPoint(Label pLabel, DataPoint pPoint)
		{
			if (pLabel == null)
			{
				return;
			}
			if (pPoint == null || pPoint.IsEmpty)
			{
				pLabel.Text = String.Empty;
				return;
			}
			// Only the first Y value is shown; a NaN value clears the label in ColorLabel.
			var pPnL = pPoint.YValues[0];
			ColorLabel(pLabel, pPnL);
		}
		#endregion
	}
}
