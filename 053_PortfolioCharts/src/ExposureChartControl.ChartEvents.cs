/*
 * Builds and handles the chart: filling series with labelled points, saving and restoring keyboard
 * focus around chart activity, narrowing or widening the range slider with the mouse wheel, and
 * toggling series from legend clicks. ClearChartSeries leaves every series with updates suspended,
 * so ResumeChartSeries must follow once points are added. A legend toggle is copied to any series
 * linked in seriesMap before the chart is redrawn.
 */
#region

using calneVo;
using IxroLio.Portfolio.Properties;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace PortfolioCharts
{
	internal sealed partial class ExposureChartControl : AbstractPartControl
	{
		#region Methods

		private void ClearChartSeries()
		{
			foreach (Series series in chartHost.chart.Series)
			{
				series.Points.SuspendUpdates();
				series.Points.Clear();
			}
		}

		private void ResumeChartSeries()
		{
			foreach (Series series in chartHost.chart.Series)
				series.Points.ResumeUpdates();
		}

		private DataPoint CreateDataPoint(Series series, string label, double value)
		{
			if (series == null)
				return null;

			// AddY returns the new point's index; a bad index or null point returns null instead
			// of throwing.
			int index = series.Points.AddY(value);

			if (index < 0 || index >= series.Points.Count)
				return null;

			DataPoint point = series.Points[index];

			if (point == null)
				return null;

			if (string.IsNullOrEmpty(label))
				point.ToolTip = value.ToString(string.Empty);
			else
				point.ToolTip = string.Format(
					ctlViewHistoryMesh.ResolveCachedText(5, 1365469628, typeof(CastHelper)),
					label,
					value.ToString(string.Empty));

			point.IsValueShownAsLabel = false;
			// The raw value stays in Tag for later use, apart from the display label.
			point.Tag = value;

			// Magnitudes below double.Epsilon count as zero and get a fixed resource label.
			if (Math.Abs(value) < double.Epsilon)
				point.Label = HedgeSettingsPanel.DecryptString(1272593942, 8, typeof(Resources));
			else
				point.Label = value.ToScaledString(1);

			return point;
		}

		#region Event Handlers

		private void UpdateFocusedControl(object sender, EventArgs e)
		{
			// Cleared first so a stale control is never refocused when this form is inactive.
			hostControl = null;

			if (Form.ActiveForm != FindForm())
				return;

			// The focused window is remembered so RefreshFocusedControl can return focus after the
			// chart takes it.
			IntPtr focused = GetFocus();

			if (focused != IntPtr.Zero)
				hostControl = Control.FromHandle(focused);

			chartHost.chart.Focus();
		}

		private void RefreshFocusedControl(object sender, EventArgs e)
		{
			if (hostControl != null)
				hostControl.Focus();
		}

		private void OnRangeSliderDrag(object sender, MouseEventArgs e)
		{
			NRangeSlider slider = chartHost.rangeSlider;

			int begin = (int)slider.Minimum;
			int end = (int)slider.Maximum;

			if (end - begin <= 1)
				return;

			// One wheel notch reports 120, so step counts notches, and negative steps widen the
			// range.
			int step = e.Delta / 120;

			begin = (int)slider.Range.Begin;
			end = (int)slider.Range.End;

			// With the range pinned at the maximum, only begin moves: range 10..100, max 100, one
			// notch gives 12..100; otherwise 10..50 gives 11..49.
			if (Math.Abs(end - slider.Maximum) < double.Epsilon)
			{
				begin += 2 * step;
			}
			else
			{
				begin += step;
				end -= step;
			}

			if (end > slider.Maximum)
				end = (int)slider.Maximum;

			if (begin < slider.Minimum)
				begin = (int)slider.Minimum;

			// A range collapsed to zero width is not applied.
			if (begin >= end)
				return;

			slider.Range = new NRange1DD(begin, end);
		}

		private void OnChartHitTestClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			HitTestResult result = chartHost.chart.HitTest(e.X, e.Y);

			if (result == null || result.ChartElementType != ChartElementType.LegendItem)
				return;

			LegendItem item = result.Object as LegendItem;

			if (item == null)
				return;

			Series series = chartHost.chart.Series[item.SeriesName];

			series.Enabled = !series.Enabled;

			Series linked;

			if (seriesMap.TryGetValue(series, out linked) && linked != null)
				linked.Enabled = series.Enabled;

			RefreshChart();
		}

		#endregion

		#endregion
	}
}
