/*
 * Mouse-wheel input on an NRangeSlider shifts or narrows its selected range, and a range-slider
 * event handler copies the selected range onto the X axis of the first chart area. The wheel
 * handler clamps the new range before assigning it. The axis handler caps the end at the longest
 * series' point count and falls back to NaN limits when the range is empty.
 */
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts {
    internal sealed partial class PortfolioChartControl2 : global::IxroLio.UI.AbstractPartControl {
        private void OnRangeSliderMouseWheel(
            object sender,
            MouseEventArgs e
        ) {
            int begin = (int)ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 675, 737);
            int end = (int)ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 219, 154);
            // Range differences of one or less are left as they are.
            if (end - begin <= 1) {
                return;
            }
            // Integer division by 120 drops any remainder, so 240 gives 2 steps and 60 gives 0.
            int steps = AxisAccess.ႰႳ<MouseEventArgs>(e, 963, 955) / 120;
            begin = (int)PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, '\u0381', 1015).Begin;
            end = (int)PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, 'r', 4).End;
            // When end equals this slider value, only begin moves, by twice the steps; otherwise
            // both edges move inward by the steps.
            if (SecurityPricer.ComputeAbsoluteValue(
                end - ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 521, 584), 263, 326) < double.Epsilon) {
                begin += 2 * steps;
            } else {
                begin += steps;
                end -= steps;
            }
            // The end is capped at this slider value.
            if (end > ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 404, 469)) {
                end = (int)ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 261, 324);
            }
            if (begin < ((NRangeSlider)rangeSlider).Minimum) {
                begin = (int)((NRangeSlider)rangeSlider).Minimum;
            }
            // A range that would be empty or inverted is not assigned.
            if (begin >= end) {
                return;
            }
            ((NRangeSlider)rangeSlider).Range = new NRange1DD((double)begin, (double)end);
        }

        private void UpdateChartAxisRange(
            object sender,
            RangeSliderEventArgs e
        ) {
            int begin = (int)global::IxroLio.Portfolio.Properties.Resources.Ⴜ(
                PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, 'Ϡ', 918).Begin, 194, 'Ø');
            int end = (int)global::IxroLio.Portfolio.Properties.Resources.Ⴜ(
                PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, 'ΰ', 966).End, 906, 'ΐ');
            // Negative starts are raised to zero.
            if (begin < 0) {
                begin = 0;
            }
            int maxPoints = 0;
            // maxPoints ends as the result of folding each non-null series' point count through
            // RateRow.MaxOf.
            foreach (Series series in (Collection<Series>)SeriesAccessor.ႷႨ<Chart>(chart, 980, 948)) {
                if (series != null) {
                    maxPoints = RateRow.MaxOf(maxPoints,
                        ((Collection<DataPoint>)PortfolioSettingsPanel2.GetDataPoints<Series>(series, 524, 'Ɏ')).Count,
                        811, '\u030A');
                }
            }
            if (end > maxPoints) {
                end = maxPoints;
            }
            // For example, begin 5 and a capped end of 3 skip this branch.
            if (end > begin) {
                ((Collection<ChartArea>)chart.ChartAreas)[0].AxisX.Minimum = (double)begin;
                ((Collection<ChartArea>)chart.ChartAreas)[0].AxisX.Maximum = (double)end;
                return;
            }
            // NaN limits tell the Chart control to scale the axis automatically.
            PortfolioColorSettingsControl.SetMinimum<Axis>(
                PortfolioTabsControl.GetAxisX<ChartArea>(
                    ((Collection<ChartArea>)ChartAccess.ႭႤ<Chart>(chart, 493, 398))[0], 'Ħ', 'Ő'),
                double.NaN, 759, 741);
            ((Collection<ChartArea>)chart.ChartAreas)[0].AxisX.Maximum = double.NaN;
        }
    }
}
