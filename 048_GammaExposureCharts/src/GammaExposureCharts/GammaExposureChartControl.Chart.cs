/*
 * Draws and rescales a gamma exposure chart with two chart areas that share one strike axis, both
 * kept in step with the view's strike range slider. Full redraws rebuild the series and the two
 * status titles. Light redraws only recompute gamma on the current Mode from the underlying's
 * price. Points carry their expiry and value in Tag and a tooltip. Axis ranges follow the slider,
 * with NaN handing an axis back to automatic scaling.
 */
namespace GammaExposureCharts
{
    using galdaLio;
    using beeSettings;
    using DataFeed;
    using IxroLio.GammaExposure.Classes;
    using IxroLio.GammaExposure.Resources;
    using IxroLio.UI;
    using Nevron.GraphicsCore;
    using System;
    using System.Windows.Forms.DataVisualization.Charting;

    internal sealed partial class GammaExposureChartControl : AbstractPartControl
    {
        #region Private Methods

        override protected void INT_FullRedraw()
        {
            // Clearing the series first means a redraw that returns early still leaves an empty
            // chart rather than stale points.
            ResetChartSeries();

            // The title text chosen here is what stays on screen if the method returns early
            // below.
            chart.Titles [2].Text = view.SignalsMenuItem.Enabled
                ? CtlStrikes.GetResourceText09() : CtlStrikes.GetResourceText08();
            chart.Titles [2].Visible = true;

            chart.Titles [3].Text = string.Empty;

            // The underlying check runs only when a strategy is set and NeedsFullRecalc reports
            // false.
            if (strategy != null && !GammaExposurePanel.NeedsFullRecalc(strategy, 609, '\u0275'))
            {
                var underlying = CtlStrikes.GetUserDefinedUnderlying(strategy, '\u033A', 819);
                string symbol = underlying == null
                    ? null
                    : SyntheticGexEstimator.GetSecuritySymbol<Security>(underlying, '\u0175', 374)?.Identifier;

                // A change of symbol ends the redraw after Label is assigned, so the status and
                // date titles are not written on this pass.
                if (symbol != Label)
                {
                    Label = symbol;
                    return;
                }
            }

            chart.Titles [2].Text = string.Format(CtlStrikes.GetResourceText05(), statusText);
            chart.Titles [3].Text = string.Format(CtlStrikes.GetResourceText01(), lastRefreshTime.ToString("dd/MM/yyyy"));

            // The status title shows only when there is no Mode, the signals menu item is enabled
            // and Iceberg.Charts.ShowLast is set. The date title mirrors it.
            chart.Titles [2].Visible = Mode == null && view.SignalsMenuItem.Enabled && Iceberg.Charts.ShowLast;
            chart.Titles [3].Visible = chart.Titles [2].Visible;
        }

        override protected void INT_Redraw()
        {
            // Without a Mode there is nothing to recompute, so the chart stays as it is.
            var last = Mode;

            if (null == last)
            {
                return;
            }

            var underlying = strategy == null ? null : CtlStrikes.GetUserDefinedUnderlying(strategy, '-', 37);

            // NaN is passed when there is no strategy or no user-defined underlying.
            last.ComputeGamma(underlying == null
                ? double.NaN
                : IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadSecurityPrice<Security>(underlying, 342, 369));
        }

        static private void ApplyPointTooltip(Series series, OptionChainTradingClassExpirySelection expiry, double mark, int tag)
        {
            // A null series or expiry adds no point at all.
            if (series is null || expiry == null)
            {
                return;
            }

            object mag = CtlViewGammaExposure.FormatScaled(mark, 2, 702, 708);
            // AddXY places the point at X = tag, Y = mark and returns its index, which is used to
            // reach the new point.
            var index = series.Points.AddXY(tag, mark);
            if (index >= 0)
            {
                var point = series.Points [index];

                if (!(point is DataPoint))
                {
                    return;
                }

                // The Tag pairs the expiry with the raw mark, so later code can read both without
                // parsing the label. The tooltip reads "series name: axis label: formatted mark".
                GammaExposurePanel.SetDataPointLabel<string, DataPointCustomProperties>(point as DataPoint, expiry.ToString(), '\u02F2', 751);
                (point as DataPoint).Tag = new Tuple<OptionChainTradingClassExpirySelection, double>(expiry, mark);

                (point as DataPoint).ToolTip = series.Name
                    + ": " +
                    (point as DataPoint).AxisLabel +
                    ": " +
                    (mag as String);
            }
        }

        /// <summary>
        /// cMin and cMax shift the slider's current begin and end. The end is clamped to
        /// slider.Maximum before it is converted.
        /// </summary>
        private void ApplyAxisRange(int cMin, int cMax,
            bool refresh = true)
        {
            var slider = view.StrikeRangeSlider;
            int begin, end;

            begin = (int)CtlTradingClassExpiry.ApplyMathOperation(
                GammaExposurePanel.ApplyMathOperation(slider.Range.Begin + cMin,
                    CtlTradingClassExpiry.GetRangeSliderValue(slider, 881, 775), 16, 28), 732, 741);
            end = (int)CtlTradingClassExpiry.ApplyMathOperation(
                Math.Min(slider.Range.End + cMax, slider.Maximum), 249, 192);

            // An empty or inverted range is ignored, so the slider and axes keep their previous
            // values.
            if (end <= begin)
            {
                return;
            }

            // When both converted differences fall below double.Epsilon, nothing is changed and
            // there is no refresh.
            if (CtlTradingClassExpiry.ApplyMathOperation(slider.Range.Begin - begin, 155, 161) < double.Epsilon
                && CtlTradingClassExpiry.ApplyMathOperation(slider.Range.End - end, 754, 712) < double.Epsilon)
            {
                return;
            }

            slider.Range
                = new NRange1DD(begin, end);

            // Both chart areas get the same X limits so their strikes stay aligned. In the else
            // branch, NaN returns the axes to automatic scaling.
            if (CtlTradingClassExpiry.ApplyMathOperation(slider.Range.Begin
                    - CtlTradingClassExpiry.GetRangeSliderValue(slider, 872, 798), 957, 903) > double.Epsilon
                || CtlTradingClassExpiry.ApplyMathOperation(slider.Range.End
                    - slider.Maximum, 653, 695) > double.Epsilon)
            {
                chart.ChartAreas[0].AxisX.Minimum = begin;
                chart.ChartAreas[0].AxisX.Maximum = end;

                chart.ChartAreas[1].AxisX.Minimum = begin;
                chart.ChartAreas[1].AxisX.Maximum = end;
            }
            else
            {
                chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                chart.ChartAreas[0].AxisX.Maximum = double.NaN;

                chart.ChartAreas[1].AxisX.Minimum = double.NaN;
                chart.ChartAreas[1].AxisX.Maximum = double.NaN;
            }

            // The secondary Y scale is recalculated after the X range changes.
            beeUI.UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0d, true);

            // Passing refresh false lets a caller apply several changes before a single repaint.
            if (refresh)
            {
                chart.Refresh();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Widens the slider to its full Minimum to Maximum span, clears fixed X limits on both
        /// areas, then rescales and repaints.
        /// </summary>
        public void ResetChartScales()
        {
            chart.ChartAreas[0].AxisX.Minimum
                = double.NaN;
            chart.ChartAreas[0].AxisX.Maximum
                = double.NaN;

            chart.ChartAreas[1].AxisX.Minimum
                = double.NaN;
            chart.ChartAreas[1].AxisX.Maximum
                = double.NaN;

            view.StrikeRangeSlider.Range = new NRange1DD(
                view.StrikeRangeSlider.Minimum, view.StrikeRangeSlider.Maximum);
            chart.ResetAutoValues();
            beeUI.UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0d, true);

            chart.Refresh();
        }
        #endregion
    }
}
