/*
 * Builds chart data points with tooltips, labels and sign-based colors, and clears series points
 * with updates suspended. It also remembers keyboard focus when the parent form activates, zooms a
 * range slider with the mouse wheel, and toggles series visibility from legend clicks.
 * ClearAllSeriesPoints must be followed by ResumeAllSeries, because it leaves updates suspended on
 * every series.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;

using IxroLio.UI;

using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts;

internal sealed partial class CashFlowChartPanel : AbstractPartControl {
	/// <summary>
	/// Adds one point to the series and returns it, or null if the series is null or the index is
	/// unusable. With absolute, the plotted value is the magnitude, while the tooltip, Tag and
	/// label keep the signed value.
	/// </summary>
	private DataPoint CreateDataPoint(Series series, DateTime dt, double value, string dateFormat, bool absolute) {
		if (series == null)
			return null;
		int i = -1;
		if (absolute)
			i = series.Points.AddY(Math.Abs(value));
		else
			i = series.Points.AddY(value);
		if (i < 0)
			return null;
		if (i >= series.Points.Count)
			return null;
		DataPointCustomProperties ret = series.Points[i];
		if (!(ret is DataPoint))
			return null;
		if (string.IsNullOrWhiteSpace(dateFormat))
			ret.LabelToolTip = value.ToString(string.Empty);
		else
			ret.LabelToolTip = string.Format("{0} {1}", dt.ToString(dateFormat), value.ToString(string.Empty));
		ret.IsValueShownAsLabel = false;
		(ret as DataPoint).Tag = value;
		// A zero value keeps its tooltip and Tag but gets no label and no sign color.
		if (Math.Abs(value) < double.Epsilon)
			return (DataPoint)ret;
		Color baseColor;
		if (Math.Sign(value) > 0)
			baseColor = borderColor;
		else
			baseColor = chartState.NegativeColor;
		ret.Label = value.ToScaledString(1);
		ret.LabelForeColor = baseColor;

		if (absolute)
			ret.BorderColor = baseColor;
		return (DataPoint)ret;
	}

	void ClearAllSeriesPoints() {
		foreach (Series s in chart.Series) {
			s.Points.SuspendUpdates();
			s.Points.Clear();
		}
	}
	
	void ResumeAllSeries() {
		foreach (Series s in chart.Series) {
			s.Points.ResumeUpdates();
		}
	}

	/// <summary>
	/// Records the control focused at activation so that ClearHostControl can give focus back after
	/// the chart takes it.
	/// </summary>
	private void OnParentActivated(object sender, System.EventArgs e) {
		chartState.FocusedControl = null;
		if (Form.ActiveForm != FindForm())
			return;
		nint focused = GetFocus();
		if (focused != IntPtr.Zero)
			chartState.FocusedControl = Control.FromHandle(focused);
		chart.Focus();
	}

	private void ClearHostControl(object sender, System.EventArgs e) {
		if (chartState.FocusedControl is not null)
			chartState.FocusedControl.Focus();
	}

	private void OnRangeSliderMouseWheel(object sender, MouseEventArgs e) {
		NRangeSlider slider = chartState.RangeSlider;
		int begin = (int)slider.Minimum;
		int end = (int)slider.Maximum;
		if (end - begin <= 1)
			return;
		// One standard wheel notch of 120 is one step. For example, a range of 10–30 with a
		// maximum of 50 becomes 11–29 after one notch up, and a negative delta widens the range.
		int step = e.Delta / 120;
		begin = (int)slider.Range.Begin;
		end = (int)slider.Range.End;
		// When the range end sits at the maximum, only the start moves, by two steps, so the right
		// edge stays anchored.
		if (Math.Abs(end - slider.Maximum) < double.Epsilon)
			begin += 2 * step;
		else {
			begin += step;
			end -= step;
		}
		if (end > slider.Maximum)
			end = (int)slider.Maximum;
		if (begin < slider.Minimum)
			begin = (int)slider.Minimum;
		// If clamping leaves an empty or inverted range, the slider is not changed.
		if (begin < end)
			slider.Range = new NRange1DD(begin, end);
	}

	private void OnChartMouseClick(object sender, MouseEventArgs e) {
		if (e.Button != MouseButtons.Left)
			return;
		var res = chart.HitTest(e.X, e.Y);
		switch (res) {
			case null:
				return;
			case HitTestResult hit when hit.ChartElementType == ChartElementType.LegendItem:
				var element = hit.Object as LegendItem;
				if (element is null)
					return;
				var s = chart.Series[element.SeriesName];

				s.Enabled = !s.Enabled;
				// A linked series, if present, follows the toggled series' visibility.
				if (!chartState.LinkedSeries.TryGetValue(s, out var t))
					t = null;
				if (t is not null)
					t.Enabled = s.Enabled;
				UpdateSecondaryAxisScale();
				break;
		}
	}
}
