/*
 * Drives mouse interaction and theming for the forward-curve chart's X axis. The wheel handler
 * zooms by moving both axis ends toward or away from each other, against the curve limits in the
 * shared state. Mouse-down on the left button sets state.IsPanning and records the pointer anchor
 * and current X range in fields; mouse-up clears IsPanning, minRate and state.LastX.
 * ApplyMetroColors recolours the chart from the current Metro canvas and base colours.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace App.ForwardCurves
{
	internal sealed partial class ForwardCurveChartControl : UserControl
	{
		private void HandleChartMouseWheel(object sender, MouseEventArgs e)
		{
			// One wheel notch reports a Delta of 120, so each notch moves each axis end by one X
			// unit: +1 zooms in and -1 zooms out.
			double step = e.Delta / 120d;
			Axis axis = state.Chart.ChartAreas[0].AxisX;
			if (axis == null)
			{
				return;
			}

			// Volatile.Read makes sure the latest stored curve limits are read.
			double lowerLimit = Volatile.Read(ref state.MinimumX);
			double upperLimit = Volatile.Read(ref state.MaximumX);
			double minimum;
			double maximum;

			// NaN limits mean the axis end is auto-scaled; zooming out from full auto-scale does nothing,
			// and an auto-scaled end starts from its stored curve limit.
			if (double.IsNaN(axis.Minimum) && double.IsNaN(axis.Maximum))
			{
				if (step < 0d)
				{
					return;
				}
			}
			minimum = double.IsNaN(axis.Minimum) ? lowerLimit : axis.Minimum;
			maximum = double.IsNaN(axis.Maximum) ? upperLimit : axis.Maximum;

			minimum += step;
			maximum -= step;

			// When zooming out, an end pushed past its curve limit becomes NaN so that end returns
			// to auto-scale; for example, a minimum of 3 with lowerLimit 2.5 and step -1 becomes
			// 2, which is below 2.5, so it turns to NaN.
			if (step < 0d)
			{
				if (minimum < lowerLimit)
				{
					minimum = double.NaN;
				}
				if (maximum > upperLimit)
				{
					maximum = double.NaN;
				}
			}
			else
			{
				// When zooming in, crossed ends are swapped and the range is kept at least 2 wide;
				// for example, ends of 4 and 5 have centre 4.5 and become 3.5 and 5.5.
				if (minimum > maximum)
				{
					double swap = minimum;
					minimum = maximum;
					maximum = swap;
				}
				if (Math.Abs(maximum - minimum) < 2d)
				{
					double center = (maximum + minimum) / 2d;
					minimum = center - 1d;
					maximum = center + 1d;
				}
			}

			axis.Minimum = minimum;
			axis.Maximum = maximum;
		}

		private void HandleChartMouseDown(object sender, MouseEventArgs e)
		{
			Series series = state.CurveSeries;
			if (series == null || series.Points == null || series.Points.Count < 1)
			{
				return;
			}

			Axis axis = state.Chart.ChartAreas[0].AxisX;
			if (axis == null)
			{
				return;
			}

			// Only the left button starts panning; any other button clears IsPanning.
			state.IsPanning = e.Button == MouseButtons.Left;
			if (!state.IsPanning)
			{
				return;
			}

			anchorX = e.X;
			minRate = series.Points[0].XValue;
			state.LastX = series.Points[series.Points.Count - 1].XValue;

			// The range recorded for panning uses the axis's explicit limits, or falls back to the
			// first and last point X values when an end is auto-scaled or infinite.
			if (double.IsNaN(axis.Minimum) || double.IsInfinity(axis.Minimum))
			{
				lowerBound = minRate;
			}
			else
			{
				lowerBound = axis.Minimum;
			}

			if (double.IsNaN(axis.Maximum) || double.IsInfinity(axis.Maximum))
			{
				endTime = state.LastX;
			}
			else
			{
				endTime = axis.Maximum;
			}
		}

		private void HandleChartMouseUp(object sender, MouseEventArgs e)
		{
			if (state.IsPanning)
			{
				state.IsPanning = false;
			}
			// These are reset on every mouse-up, whatever the button.
			minRate = 0d;
			state.LastX = 0d;
		}

		private void ApplyMetroColors()
		{
			MetroColorGeneratorParameters parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			Color canvasColor = parameters.CanvasColor;
			// Only the red channel is used as brightness; above 127 counts as a light canvas and
			// gets dark annotations.
			int brightness = canvasColor.R;

			annotationColor = brightness > 127 ? Color.Black : Color.White;
			Color gridColor = brightness > 127 ? Color.LightGray : Color.DimGray;
			Color curveColor = ExtensionMethods.GetInverseColor(canvasColor, 'Ώ', 998);

			Chart chart = state.Chart;
			chart.BackColor = canvasColor;
			chart.BackSecondaryColor = canvasColor;

			Axis[] axes = chart.ChartAreas[0].Axes;
			for (int i = 0; i < axes.Length; i++)
			{
				Axis axis = axes[i];
				if (axis == null)
				{
					continue;
				}
				axis.LineColor = annotationColor;
				axis.TitleForeColor = annotationColor;
				axis.LabelStyle.ForeColor = annotationColor;
				axis.MajorTickMark.LineColor = annotationColor;
				axis.MajorGrid.LineColor = gridColor;
			}

			foreach (Title title in chart.Titles)
			{
				title.ForeColor = annotationColor;
			}

			Color baseColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;

			// The curve series uses alpha 192 for its border and 64 for its fill. Series 0 and 1
			// and both strip lines must exist, or the indexers throw.
			chart.Series[0].BorderColor = Color.FromArgb(192, curveColor);
			chart.Series[0].Color = Color.FromArgb(64, curveColor);
			chart.Series[1].BorderColor = baseColor;
			chart.Series[1].Color = baseColor;

			StripLineCollection stripLines = chart.ChartAreas[0].AxisX.StripLines;
			stripLines[0].BackColor = annotationColor;
			stripLines[0].BorderColor = annotationColor;
			stripLines[1].BackColor = baseColor;
			stripLines[1].BorderColor = baseColor;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
