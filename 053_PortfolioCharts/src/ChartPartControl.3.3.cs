/*
 * Partial chart control code that manages series points, keyboard focus, mouse-wheel zoom and
 * legend clicks. Points are cleared with redraws suspended on every series, and
 * ResumeSeriesUpdates ends that suspension. TrackFocusedControl stores the focused control in
 * chartHost.chartHost, and ReleaseHeldControl gives the focus back to it. A wheel turn narrows or
 * widens rangeSlider's range, and a legend click toggles a series and its seriesPairs partner
 * before UpdateChartScales runs.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using IxroLio.UI;
using galdaLio;
using calneVo;
using beeHistoricalData;
using IxroLio.Payoff;
using beeCorrelation;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using galdaLio.Analysis;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
        /// <summary>
        /// Optimized series update without resumeupdates
        /// </summary>
		private void ClearSeriesPoints()
        {
            foreach (var series in chartHost.chartControl.Series)
            {
                // Use SuspendUpdates to prevent expensive redraws
                series.Points.SuspendUpdates();
                // Clear data points
                series.Points.Clear();
            }
        }

		private void ResumeSeriesUpdates()
        {
            // Ends the suspension started in ClearSeriesPoints on each series.
            foreach (var series in chartHost.chartControl.Series)
            {
                series.Points.ResumeUpdates();
            }
        }

		// Helper: add a DataPoint and return it (without needing access to the Points collection separately)
        private static DataPoint CreateDataPoint(Series series, DateTime dt, double value, string label, string tooltip = "")
        {
            if (series == null)
                return null;
            // AddY returns the new point's index, which is checked before use, so a failed add
            // gives null.
            var idx = series.Points.AddY(value);
            if (idx < 0 || idx >= series.Points.Count)
                return null;
            var pt = series.Points[idx];
            if (pt == null)
                return null;
            if (string.IsNullOrEmpty(label))
                pt.ToolTip = value.ToString();
            else
                pt.ToolTip = string.Format("{0}: {1}", dt.ToString(label), value.ToString());
            if (!string.IsNullOrEmpty(tooltip))
                pt.ToolTip = string.Format("{0} - {1}", pt.ToolTip, tooltip);
            pt.IsValueShownAsLabel = false;
            // Tag keeps the raw double so code can read the number back without parsing the label.
            pt.Tag = value;
            // A value of exactly zero is labelled "NA" instead of a scaled string.
            if (Math.Abs(value) < double.Epsilon)
                pt.Label = "NA";
            else pt.Label = value.ToScaledString();
            return pt;
        }

		// Remembers the focused control while this control's form is active and gives the chart the focus
        private void TrackFocusedControl(object sender, EventArgs e)
        {
            // Cleared first, so a control from an earlier activation is not refocused if this form
            // is not active or nothing has the focus.
            chartHost.chartHost = null;
            var focused = System.Windows.Forms.Form.ActiveForm;
            if (!ReferenceEquals(focused, this.FindForm()))
                return;
            IntPtr hwnd = GetFocus();
            if (hwnd == IntPtr.Zero)
                return;
            var ctl = Control.FromHandle(hwnd);
            chartHost.chartHost = ctl;
            chartHost.chartControl.Focus();
        }

		// Gives the focus back to the remembered control
        private void ReleaseHeldControl(object sender, EventArgs e)
        {
            if (chartHost.chartHost != null)
                chartHost.chartHost.Focus();
        }

		// Zooms the visible range with the mouse wheel
        private void DragRangeSlider(object o, MouseEventArgs e)
        {
            int min, max;
            if ((int)rangeSlider.Maximum - (int)rangeSlider.Minimum <= 1)
                return;
            // One wheel notch reports 120, so div counts notches, with a positive sign for forward
            // turns.
            var div = (e.Delta / 120);
            min = (int)rangeSlider.Range.Begin;
            max = (int)rangeSlider.Range.End;
            // When the range already ends at Maximum, only the start moves, by two steps. For
            // example, 40..100 with Maximum 100 and one notch forward becomes 42..100.
            if (Math.Abs(max - rangeSlider.Maximum) < double.Epsilon)
                min += 2 * div;
            else
            {
                // Otherwise both ends move inward by div. For example, 10..50 becomes 11..49 for
                // one notch forward, and 8..52 for one notch back.
                min += div;
                max -= div;
            }
            if (max > rangeSlider.Maximum)
                max = (int)rangeSlider.Maximum;
            if (min < rangeSlider.Minimum)
                min = (int)rangeSlider.Minimum;
            // A range that would collapse or invert is ignored, which leaves the old range in
            // place.
            if (min >= max)
                return;
            rangeSlider.Range = new NRange1DD(min, max);
        }

		// LMB on legend item → show/hide the series and its paired series
		private void HandleChartClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;
            var hit = chartHost.chartControl.HitTest(e.X, e.Y);
            if (hit == null || hit.ChartElementType != ChartElementType.LegendItem)
                return;
            var item = hit.Object as LegendItem;
            if (item == null)
                return;
            var series = chartHost.chartControl.Series[item.SeriesName];
            series.Enabled = !series.Enabled;
            // The paired series follows the clicked series' new Enabled state instead of being
            // toggled itself, so the two stay in step.
            if (seriesPairs.TryGetValue(series, out Series paired) && paired != null)
                paired.Enabled = series.Enabled;
            // Rescales the chart to fit the changed set of enabled series.
            UpdateChartScales();
        }
	}
}
