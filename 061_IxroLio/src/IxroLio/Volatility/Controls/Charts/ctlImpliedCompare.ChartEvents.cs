/*
 * Handles the chart's user interaction: axis limits, focus hand-off, mouse-wheel narrowing of a
 * range slider, a crosshair readout of the values under the mouse, and a legend built by hand. The
 * code shares state through chartState, which holds the remembered focus control, the slider, the
 * crosshair, the series, the labels and the refresh timer. RefreshFocus stores the control that
 * held focus and ClearTrackingState reads it back. Mouse moves store the hover position and set
 * closeEvent, and the timer handler resets that signal. ResetMousePosition returns the hover
 * fields and the cursor to their idle values.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using VolatilityCharts;
using ChartCursor = System.Windows.Forms.DataVisualization.Charting.Cursor;
using ComparisonControl = IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
using ComparisonResources = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison;
using SkewnessResources = IxroLio.Volatility.Resources.CtlSkewness;
using ImpliedStandardResources = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard;
using ImpliedRealTimeResources = IxroLio.Volatility.Resources.ctlImpliedRealTime;
using AppResources = IxroLio.Volatility.Properties.Resources;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlImpliedCompare : UserControl
    {
        /// <summary>
        /// Sets all six axis limits in one call. The first three go through helpers on the first
        /// chart area's X and Y axes, and the last three are set directly on ChartAreas[0].
        /// </summary>
        private void ApplyAxisLimits(double xMinimum, double xMaximum, double yMinimum, double yMaximum, double y2Minimum, double y2Maximum)
        {
            CtlSkewnessSimplifiedView.SetAxisRange<Axis>(UiPropertyHelpers.GetChartAxisX<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, 'ʘ', 'ʞ')[0], 25, 86), xMinimum, 'Ɋ', 639);
            CtlSkewnessSimplifiedView.SetAxisRange<Axis>(UiPropertyHelpers.GetChartAxisX<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, 'Ż', 'Ž')[0], 253, 178), xMaximum, 'ȅ', 563);
            CtlSkewnessSimplifiedView.SetAxisRange<Axis>(ComparisonControl.GetChartAxis<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, 'Ϻ', 'ϼ')[0], 812, 804), yMinimum, 'ţ', 342);
            chart.ChartAreas[0].AxisY.Maximum = yMaximum;
            chart.ChartAreas[0].AxisY2.Minimum = y2Minimum;
            chart.ChartAreas[0].AxisY2.Maximum = y2Maximum;
        }

        /// <summary>
        /// Remembers which control held focus before the chart takes it. Nothing is recorded, and
        /// focus is left alone, unless this control's parent form is the active form.
        /// </summary>
        private void RefreshFocus(object sender, EventArgs e)
        {
            // Cleared first, so an early return leaves no stale control from an earlier call.
            chartState.HostControl = null;
            Form activeForm = SkewnessResources.GetActiveForm(609, 614);
            Form parentForm = ImpliedStandardResources.FindParentForm<Control>(this, 'Η', 899) as Form;
            if (activeForm != parentForm)
            {
                return;
            }

            IntPtr focused = GetFocus();
            // A zero handle means no focused window, so HostControl stays null and
            // ClearTrackingState later skips it.
            if (ctlVolatility.IntPtrNotEquals(focused, IntPtr.Zero, 39, 50))
            {
                chartState.HostControl = SerializationExtensions.GetControlFromHandle(focused, 432, 509);
            }
            chart.Focus();
        }

        /// <summary>
        /// Clears the crosshair and hover state, then acts on the control saved by RefreshFocus
        /// only if one was recorded.
        /// </summary>
        private void ClearTrackingState(object sender, EventArgs e)
        {
            ResetMousePosition();
            Control previousFocus = chartState.HostControl;
            if (previousFocus == null)
            {
                return;
            }
            SkewnessResources.IsControlUsable<Control>(chartState.HostControl, 'Ƃ', 433);
        }

        /// <summary>
        /// Turns each wheel notch into a one-step change on both ends of the slider range. A
        /// positive delta narrows the range and a negative one widens it.
        /// </summary>
        private void UpdateRangeFromSlider(object sender, MouseEventArgs e)
        {
            // Integer division by 120 gives whole notches. For example, 240 gives 2 and -120 gives
            // -1, while a partial delta such as 60 gives 0 and leaves the range unchanged.
            int step = ImpliedStandardResources.GetWheelDelta<MouseEventArgs>(e, 92, 26) / 120;
            int begin = (int)CtlRealTimeImpliedVolatility.GetSliderRange<NRangeSlider>(chartState.RangeSlider, 740, 743).Begin;
            int end = (int)CtlRealTimeImpliedVolatility.GetSliderRange<NRangeSlider>(chartState.RangeSlider, 688, 691).End;

            // For example, with begin 10, end 50 and step 2, the range becomes 12 to 48. With step
            // -2 it becomes 8 to 52, before clamping.
            begin += step;
            end -= step;
            // Widening can push the ends past the slider's limits, so end is clamped to the
            // maximum and begin to the minimum.
            if (end > StringTable.GetSliderMaximum<NRangeSlider>(chartState.RangeSlider, 638, 620))
            {
                end = (int)StringTable.GetSliderMaximum<NRangeSlider>(chartState.RangeSlider, 705, 723);
            }
            if (begin < GetMinimum<NRangeSlider>(chartState.RangeSlider, 'Ś', 'Ľ'))
            {
                begin = (int)chartState.RangeSlider.Minimum;
            }
            // A narrowing that would cross or meet the ends is dropped. For example, 10 to 13 with
            // step 2 gives 12 and 11, so the old range stays.
            if (begin < end)
            {
                chartState.RangeSlider.Range = new NRange1DD((double)begin, (double)end);
            }
        }

        /// <summary>
        /// Moves the chart cursor to the mouse and fills the labels with the date and values at the
        /// matching point. The hover position is then stored and closeEvent is signalled.
        /// </summary>
        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            // With the crosshair off, nothing moves and no labels change.
            if (!hasCrosshair)
            {
                return;
            }

            PointF position = default(PointF);
            ctlVolatilityCone.SetPointX(ref position, AppResources.GetMouseCoordinate<MouseEventArgs>(e, 252, 223), 405, 401);
            ctlVolatilityCone.SetPointY(ref position, AppResources.GetMouseCoordinate<MouseEventArgs>(e, 242, 214), '\u0387', 901); // key U+0387 (text tools fold it into U+00B7): SetPointY acts only on its pair
            SnapshotCache.SetCursorPosition<ChartCursor>(CtlSkewnessSimplifiedView.GetCursorX<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, 'Ȏ', 'Ȉ')[0], 655, 'ʪ'), position, true, 797, 837);

            ComparisonControl.ClearCrosshair<CrossHairHelper>(chartState.CrossHair, '\u001D', 20);
            double cursorX = VolatilityViewSettings.GetCursorPosition<ChartCursor>(CtlSkewnessSimplifiedView.GetCursorX<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, 'Ȓ', 'Ȕ')[0], 358, 'Ń'), 'ˀ', 'ʬ');
            // A NaN cursor X means there is no point under the cursor, so the labels keep their
            // last values.
            if (ImpliedRealTimeResources.IsNaNValue(cursorX, 430, 'Ǻ'))
            {
                return;
            }

            int pointCount = CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(chartState.PrimarySeries, 538, 592).Count;
            // The cursor X is one more than the point index. For example, a cursor X of 5 reads
            // point 4.
            int index = (int)ColorPickerForm.RoundOrCeil(cursorX - 1d, '͢', '̡');
            // The bound is checked only against the primary series. The other series are read at
            // the same index.
            if (index < 0 || index >= pointCount)
            {
                return;
            }

            // The point's X value is an OLE Automation date. It is shown using the X axis label
            // format, so the label matches the axis text.
            DateTime date = CtlRealTimeImpliedVolatility.ConvertFromOADate(ImpliedVolatilityChart2.GetXValue<DataPoint>(CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(chartState.PrimarySeries, 313, 371)[index], 'ʌ', 748), 420, 429);
            ctlVolatilityCone.SetControlText<string, Control>(secondaryLabel, ChartPartControl.FormatDate<string>(ref date, ComparisonResources.GetLabelFormat<LabelStyle>(CtlRealTimeImpliedVolatility.GetAxisLabelStyle<Axis>(UiPropertyHelpers.GetChartAxisX<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, 'ż', 'ź')[0], 654, 705), 'Ă', 316), '̮', '͢'), 731, 671), 283, 310);

            chartState.MaxLabel.Text = ComparisonResources.GetDataPointYValues<DataPoint>(CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(chartState.PrimarySeries, 14, 68)[index], 411, 459)[0].ToString(StringTable.LookupString(14L, 3, 1668618776, null), SnapshotCache.GetCulture('Ē', 258));
            chartState.AverageLabel.Text = compareSeries.Points[index].YValues[0].ToString(StringTable.LookupString(2L, 6, 1668618781, null), System.Globalization.CultureInfo.InvariantCulture);
            chartState.StatusLabel.Text = chartState.SecondarySeries.Points[index].YValues[0].ToString(StringTable.LookupString(8L, 6, 1668618781, null), System.Globalization.CultureInfo.InvariantCulture);
            statusLabel.Text = benchmarkSeries.Points[index].YValues[0].ToString(StringTable.LookupString(15L, 3, 1668618776, null), System.Globalization.CultureInfo.InvariantCulture);

            // These fields go back to -1 in ResetMousePosition when tracking is cleared.
            hoverX = e.X;
            hoverIndex = e.Y;
            closeEvent.Set();
        }

        /// <summary>
        /// Consumes the closeEvent signal that mouse moves set, while keeping timer ticks from
        /// overlapping.
        /// </summary>
        private void OnRefreshTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (chartState.RefreshTimer == null)
            {
                return;
            }

            // The timer is handed to this helper with false while the work runs. The finally block
            // sets Enabled back to true, even if closeEvent is null or the wait throws.
            IVCompareDataSerializationSupport.ConfigureTimer<System.Timers.Timer>(chartState.RefreshTimer, false, 896, 'Ώ');
            try
            {
                if (closeEvent == null)
                {
                    return;
                }
                // The wait is 1 ms, so a tick without a pending signal returns almost at once. A
                // signal that is found is reset so the next mouse move can set it again.
                if (ComparisonResources.WaitForHandle<WaitHandle>(closeEvent, 1, 'ʸ', '˅'))
                {
                    ImpliedVolatilityChart.ResetHandle<EventWaitHandle>(closeEvent, '̠', 'ͬ');
                }
            }
            finally
            {
                if (chartState.RefreshTimer != null)
                {
                    chartState.RefreshTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Puts the hover state back to idle: no crosshair, and -1 in both hover fields.
        /// </summary>
        private void ResetMousePosition()
        {
            ComparisonControl.ClearCrosshair<CrossHairHelper>(chartState.CrossHair, 'ȇ', 526);
            hoverX = -1;
            hoverIndex = -1;
            // Places the cursor one unit left of the X axis minimum, which is outside the plotted
            // range. For example, a minimum of 0 puts it at -1.
            CtlSkewnessSimplifiedView.GetCursorX<ChartArea>(ctlVolatilityCone.GetChartAreas<Chart>(chart, 'ʿ', 'ʹ')[0], 1016, 'ϝ').SetCursorPosition(chart.ChartAreas[0].AxisX.Minimum - 1d);
        }

        /// <summary>
        /// Replaces the chart's legend with one item per series, in series order. Each item copies
        /// that series' color, border width and dash style.
        /// </summary>
        private void BuildLegendItems(object sender, CustomizeLegendEventArgs e)
        {
            ImpliedVolatilityChart.GetLegendItems<CustomizeLegendEventArgs>(e, 339, 'ę').Clear();
            foreach (Series series in SerializationExtensions.GetSeriesCollection<Chart>(chart, 87, 31))
            {
                LegendItem item = new LegendItem();
                CtlRealTimeImpliedVolatility.SetLegendItemColors<LegendItem>(item, SnapshotCache.GetPointColor<DataPointCustomProperties>(series, 928, 1006), 447, 412);
                ChartPartControl.ApplyLegendItemStyle<LegendItem>(item, ImpliedVolatilityChart.GetBorderWidth<DataPointCustomProperties>(series, 387, 470), 655, 724);
                IVCompareDataSerializationSupport.SetBorderDashStyle<LegendItem>(item, ctlVolatility.GetBorderDashStyle<DataPointCustomProperties>(series, 62, 60), 'Ż', 'Į');
                ComparisonResources.SetLegendItemColor<LegendItem>(item, ImpliedStandardResources.GetPointColor<DataPointCustomProperties>(series, 291, 381), 883, '̖');
                SkewnessResources.SetLegendItemSeriesName<LegendItem, string>(item, CtlRealTimeImpliedVolatility.GetChartElementName<ChartNamedElement>(series, 566, 564), '͟', 798);

                // Area series show a filled rectangle in the legend, and every other chart type
                // shows a line.
                if (FrmTriggerLevels.GetChartType<Series>(series, 484, 483) == SeriesChartType.Area)
                {
                    UiPropertyHelpers.SetLegendImageStyle<LegendItem>(item, LegendImageStyle.Rectangle, 994, 906);
                }
                else
                {
                    UiPropertyHelpers.SetLegendImageStyle<LegendItem>(item, LegendImageStyle.Line, 343, 319);
                }

                // The first cell holds the series symbol with empty text, aligned to the right so
                // it sits next to the left-aligned name cell.
                ComparisonControl.AddLegendCell<LegendCellCollection, string>(GetLegendCells<LegendItem>(item, 'ɀ', 598), LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight, 754, 732);

                LegendCell cell = new LegendCell();
                ctlVolatilityCone.SetLegendAlignment<LegendCell>(cell, ContentAlignment.MiddleLeft, 'ȁ', 597);
                // Series for which IsSeriesEnabled returns true get accentColor, and the rest get
                // chartState.LineColor.
                cell.ForeColor = ImpliedVolatilityChart2.IsSeriesEnabled<Series>(series, 253, '¬') ? accentColor : chartState.LineColor;
                cell.Text = string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
                // Names of up to 22 characters are kept whole. A 25-character name becomes its
                // first 20 characters plus the looked-up suffix.
                if (cell.Text.Length > 22)
                {
                    cell.Text = cell.Text.Substring(0, 20) + StringTable.LookupString(15L, 5, 1668618474, null);
                }

                item.Cells.Add(cell);
                e.LegendItems.Add(item);
            }
        }
    }
}
