/*
 * Helpers for the portfolio chart's data and interaction. Point clearing suspends each series'
 * updates, so a call to ClearSeriesPoints must be followed by ResumeSeriesUpdates once new points
 * are added. The wheel handler moves the range slider to zoom or shift the visible range. Focus is
 * saved before the chart takes it and given back later. A left click on a legend entry shows or
 * hides that series.
 */
using calneVo;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : IxroLio.UI.AbstractPartControl
    {
        private void ClearSeriesPoints()
        {
            foreach (Series series in chart.Series)
            {
                // Suspending before clearing holds off redraws until ResumeSeriesUpdates runs.
                series.Points.SuspendUpdates();
                series.Points.Clear();
            }
        }

        private void ResumeSeriesUpdates()
        {
            foreach (Series series in chart.Series)
                series.Points.ResumeUpdates();
        }

        private static DataPoint CreateDataPoint(Series series, DateTime date, double value, string dateFormat, string toolTip = "")
        {
            if (series is null)
                return null;

            // AddY appends the point and returns its index, which is checked before the point is
            // used.
            int index = series.Points.AddY(value);

            if (index >= 0 && index < series.Points.Count)
            {
                DataPoint point;

                if (series.Points[index] is DataPoint)
                    point = series.Points[index];
                else
                    return null;

                if (BloombergStrategyImporter2.IsBlankText(dateFormat, 280, 'Ě'))
                    HedgeSettingsForm.SetLabelToolTip<string, DataPointCustomProperties>(point, value.ToString(string.Empty), '¾', 173);
                else
                    HedgeSettingsForm.SetLabelToolTip<string, DataPointCustomProperties>(point, string.Format(LabelStyleSetter.Ⴐ(424911864, 14L, 3), date.ToString(dateFormat), value.ToString(string.Empty)), 'é', 250);

                // The extra tooltip text is combined with the tooltip the label step set, so this
                // must come after it.
                if (!BloombergStrategyImporter2.IsBlankText(toolTip, 206, 'Ì'))
                    point.ToolTip = string.Format(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660161, 8, null), point.ToolTip, toolTip);

                point.IsValueShownAsLabel = false;
                // Tag keeps the raw value, while Label gets the scaled text.
                point.Tag = value;

                // A value whose magnitude is below double.Epsilon gets a fixed label instead of a
                // scaled number.
                if (Math.Abs(value) < double.Epsilon)
                    point.Label = ChartTextHelper.ႨႨ(8, 141280590, 3);
                else
                    point.Label = value.ToScaledString(1);

                return point;
            }

            return null;
        }

        private void RestoreFocus(object sender, EventArgs e)
        {
            // Cleared first so a stale control is never restored when this form is not the active
            // one.
            this.focusedControl = null;
            Form activeForm = Form.ActiveForm;

            if (activeForm != FindForm())
                return;

            IntPtr handle = GetFocus();

            if (handle != IntPtr.Zero)
                this.focusedControl = Control.FromHandle(handle);

            // The chart takes focus only after the previous holder has been recorded.
            chart.Focus();
        }

        private void FocusStoredControl(object sender, EventArgs e)
        {
            if (focusedControl is null)
                return;

            focusedControl.Focus();
        }

        private void UpdateRangeFromMouse(object sender, MouseEventArgs e)
        {
            int begin = (int)rangeSlider.Minimum;
            int end = (int)rangeSlider.Maximum;

            // A slider span of one unit or less leaves nothing to zoom.
            if (end - begin <= 1)
                return;

            // One wheel notch (Delta 120) gives a step of 1; a backward notch gives -1.
            int delta = e.Delta / 120;
            begin = (int)rangeSlider.Range.Begin;
            end = (int)rangeSlider.Range.End;

            if (PortfolioAnalysisControl2.ApplyRounding(end - rangeSlider.Maximum, 912, 'Ο') < double.Epsilon)
            {
                // When the range end sits at the maximum, only the start moves, by two steps.
                begin += 2 * delta;
            }
            else
            {
                // Otherwise both ends move inward; for example, 10..50 with one forward notch
                // becomes 11..49.
                begin += delta;
                end -= delta;

                if (end > rangeSlider.Maximum)
                    end = (int)rangeSlider.Maximum;
            }

            if (begin < rangeSlider.Minimum)
                begin = (int)rangeSlider.Minimum;

            // A step that would make the start reach or pass the end is ignored.
            if (begin < end)
                rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(begin, end);
        }

        private void HandleChartMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            HitTestResult hit = chart.HitTest(e.X, e.Y);

            if (hit is null || hit.ChartElementType != ChartElementType.LegendItem)
                return;

            LegendItem legendItem = hit.Object as LegendItem;

            if (legendItem is null)
                return;

            Series series = chart.Series[legendItem.SeriesName];
            series.Enabled = !series.Enabled;

            Series linkedSeries;
            // A series found in this map follows the clicked series' shown or hidden state.
            if (!colorTheme.Ⴓ.TryGetValue(series, out linkedSeries))
                linkedSeries = null;

            if (linkedSeries is object)
                linkedSeries.Enabled = series.Enabled;

            // Axes are refreshed so their scale fits the series still shown.
            this.RefreshChartAxes();
        }
    }
}
