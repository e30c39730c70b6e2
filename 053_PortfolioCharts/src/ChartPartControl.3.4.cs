/*
 * Helpers for a chart part control: they clear and refill the hosted chart's series, build data
 * points with tooltips and labels, store and restore keyboard focus, narrow or widen a range
 * slider with the mouse wheel, and toggle series by clicking legend items. ClearSeriesPoints
 * suspends updates on each series before clearing it, so ResumeSeriesUpdates has to follow once
 * the points are added again. TrackFocus records the focused control for FocusChart to restore
 * later.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl
        : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Updates stay suspended after the clear, so the points added next don't each trigger a
        /// redraw until ResumeSeriesUpdates runs.
        /// </summary>
        private void ClearSeriesPoints()
        {
            foreach (Series s in this.chartHost.ResultChart.Series)
            {
                s.Points.SuspendUpdates();
                s.Points.Clear();
            }
        }


        private void ResumeSeriesUpdates()
        {
            foreach (Series s in this.chartHost.ResultChart.Series)
            {
                s.Points.ResumeUpdates();
            }
        }


        /// <summary>
        /// Adds a point to the series and sets its tooltip, tag and label.
        /// </summary>
        /// <param name="series"></param>
        /// <param name="at"></param>
        /// <param name="value"></param>
        /// <param name="format"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private static DataPoint CreateDataPoint(
            Series series,
            DateTime at,
            double value,
            string format,
            string parameter = "")
        {
            if (series == null)
            {
                return null;
            }

            // AddY appends the value and returns its index, which is checked before the point is
            // read back; each early exit returns null.
            int pos = series.Points.AddY(value);
            if (pos < 0 || pos >= series.Points.Count)
            {
                return null;
            }
            object dp = series.Points[pos];

            if (dp == null)
            {
                return null;
            }

            // With a format the tooltip is the timestamp formatted with it, a space and then the
            // value; without one it holds only the value.
            if (string.IsNullOrEmpty(format))
            {
                (dp as DataPoint).ToolTip = value.ToString(string.Empty);
            }
            else
            {
                (dp as DataPoint).ToolTip = string.Format("{0} {1}", at.ToString(format), value.ToString(string.Empty));
            }

            // A non-empty parameter is added to the tooltip on its own line.
            if (!string.IsNullOrEmpty(parameter))
            {
                (dp as DataPoint).ToolTip = string.Format("{0}\n{1}", (dp as DataPoint).ToolTip, parameter);
            }

            (dp as DataPoint).IsValueShownAsLabel = false;
            (dp as DataPoint).Tag = value;

            // Values whose magnitude is below double.Epsilon, including 0 and -0, get the plain
            // label "0"; all other values use ToScaledString.
            if (Math.Abs(value) < double.Epsilon)
            {
                (dp as DataPoint).Label = "0";
                return dp as DataPoint;
            }
            else
            {
                (dp as DataPoint).Label = value.ToScaledString();
            }

            return dp as DataPoint;
        }


        private void TrackFocus(object sender, EventArgs e)
        {
            // The stored control is cleared first, so nothing is left to restore when this
            // control's form isn't the active form.
            this.focusedControl = null;

            if (Form.ActiveForm != this.FindForm())
            {
                return;
            }

            IntPtr handle = ChartPartControl.GetFocus();
            if (handle != IntPtr.Zero)
            {
                this.focusedControl = Control.FromHandle(handle);
            }

            this.chartHost.ResultChart.Focus();
        }


        private void FocusChart(object sender, EventArgs e)
        {
            // With no recorded control this does nothing.
            if (this.focusedControl == null)
            {
                return;
            }

            this.focusedControl.Focus();
        }


        private void HandleRangeSliderWheel(object sender, MouseEventArgs e)
        {
            int begin = (int)this.rangeSlider.Minimum;
            int end = (int)this.rangeSlider.Maximum;
            // A slider whose full span is one unit or less is not changed.
            if (end - begin <= 1)
            {
                return;
            }

            // One wheel notch is 120, so click is 1 or -1 per notch, and smaller deltas give 0.
            int click = e.Delta / 120;
            begin = (int)this.rangeSlider.Range.Begin;
            end = (int)this.rangeSlider.Range.End;

            // With the range at Maximum only begin moves, by two per notch; otherwise both ends
            // move toward each other. Example: with bounds 0..100 and range 10..50, one forward
            // notch gives 11..49, while a range of 10..100 gives 12..100.
            if (Math.Abs(end - this.rangeSlider.Maximum) < double.Epsilon)
            {
                begin += (2 * click);
            }
            else
            {
                begin += click;
                end -= click;
            }

            if (end > this.rangeSlider.Maximum)
            {
                end = (int)this.rangeSlider.Maximum;
            }

            if (begin < this.rangeSlider.Minimum)
            {
                begin = (int)this.rangeSlider.Minimum;
            }

            // The range is left as it was if clamping leaves it empty or reversed.
            if (begin >= end)
            {
                return;
            }

            this.rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(begin, end);
        }


        private void HandleChartClick(object sender, MouseEventArgs args)
        {
            // Only a left click on a legend item toggles a series.
            if (args.Button != MouseButtons.Left)
            {
                return;
            }

            object currentElement = this.chartHost.ResultChart.HitTest(args.X, args.Y);
            if (!(currentElement is HitTestResult))
            {
                return;
            }

            if ((currentElement as HitTestResult).ChartElementType != ChartElementType.LegendItem)
            {
                return;
            }

            LegendItem lg = (currentElement as HitTestResult).Object as LegendItem;
            if (!(lg is LegendItem))
            {
                return;
            }

            Series element = this.chartHost.ResultChart.Series[lg.SeriesName];
            element.Enabled = !element.Enabled;
            // Show or hide the associated label, if it exists.
            Series linked;
            // seriesMap pairs a series with a linked label series, which takes on the same Enabled
            // state.
            if (!this.seriesMap.TryGetValue(element, out linked))
            {
                linked = null;
            }

            if (linked != null)
            {
                linked.Enabled = element.Enabled;
            }

            // Scales are updated after every toggle.
            this.UpdateChartScales();
        }
    }
}
