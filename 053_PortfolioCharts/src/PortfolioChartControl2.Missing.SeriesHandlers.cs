using calneVo;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    // The chart's series reset/resume and point maker PortfolioChartControl2.ChartPopulation
    // calls (as the twins ExposureChartControl.8's ResetSeries and PortfolioChartControl.2's ResumeSeriesUpdates/CreateDataPoint,
    // another version's pieces) and the chart's wheel, enter, leave and legend-click handlers the constructor wires (as the twins
    // PortfolioChartControl.3.2's OnRangeSliderDrag, PortfolioChartControl.2's RestoreFocus/FocusStoredControl and this class's
    // other version's OnChartMouseDown in .5.3); no built piece holds them.
    internal sealed partial class PortfolioChartControl2
    {
        private void ResetSeries()
        {
            foreach (Series series in chartHost.Chart.Series)
            {
                series.Points.SuspendUpdates();
                series.Points.Clear();
            }
        }

        private void ResumeSeriesUpdates()
        {
            foreach (Series series in chartHost.Chart.Series)
                series.Points.ResumeUpdates();
        }

        private static DataPoint CreateDataPoint(Series series, DateTime date, double value, string dateFormat, string toolTip = "")
        {
            if (series is null)
                return null;

            int index = series.Points.AddY(value);
            if (index < 0 || index >= series.Points.Count || !(series.Points[index] is DataPoint point))
                return null;

            if (BloombergStrategyImporter2.IsBlankText(dateFormat, 280, 'Ě'))
                HedgeSettingsForm.SetLabelToolTip<string, DataPointCustomProperties>(point, value.ToString(string.Empty), '¾', 173);
            else
                HedgeSettingsForm.SetLabelToolTip<string, DataPointCustomProperties>(point, string.Format(LabelStyleSetter.Ⴐ(424911864, 14L, 3), date.ToString(dateFormat), value.ToString(string.Empty)), 'é', 250);

            if (!BloombergStrategyImporter2.IsBlankText(toolTip, 206, 'Ì'))
                point.ToolTip = string.Format(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660161, 8, null), point.ToolTip, toolTip);

            point.IsValueShownAsLabel = false;
            point.Tag = value;
            point.Label = Math.Abs(value) < double.Epsilon ? ChartTextHelper.ႨႨ(8, 141280590, 3) : value.ToScaledString(1);
            return point;
        }

        private void OnRangeSliderDrag(object sender, MouseEventArgs e)
        {
            NRangeSlider slider = rangeSlider;
            int begin = (int)slider.Minimum;
            int end = (int)slider.Maximum;
            if (end - begin <= 1)
                return;

            int direction = e.Delta / 120;
            begin = (int)slider.Range.Begin;
            end = (int)slider.Range.End;
            if (Math.Abs(end - slider.Maximum) < double.Epsilon)
                begin += 2 * direction;
            else
            {
                begin += direction;
                end -= direction;
            }

            if (end > slider.Maximum)
                end = (int)slider.Maximum;
            if (begin < slider.Minimum)
                begin = (int)slider.Minimum;
            if (begin >= end)
                return;

            slider.Range = new Nevron.GraphicsCore.NRange1DD(begin, end);
        }

        private void HandleFocusChanged(object sender, EventArgs e)
        {
            chartHost.activeControl = null;
            if (Form.ActiveForm != FindForm())
                return;

            IntPtr handle = GetFocus();
            if (handle != IntPtr.Zero)
                chartHost.activeControl = Control.FromHandle(handle);

            chartHost.Chart.Focus();
        }

        private void ReleaseActiveControl(object sender, EventArgs e)
        {
            if (chartHost.activeControl is null)
                return;

            chartHost.activeControl.Focus();
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            HitTestResult hit = chartHost.Chart.HitTest(e.X, e.Y);
            if (hit == null || hit.ChartElementType != ChartElementType.LegendItem || !(hit.Object is LegendItem legendItem))
                return;

            Series series = chartHost.Chart.Series[legendItem.SeriesName];
            series.Enabled = !series.Enabled;
        }
    }
}
