/*
 * Hover and drag handling for the distribution chart. Mouse moves either record the cursor in
 * SharedPoint and arm a one-shot refresh, or, while dragging, shift the strike range. The chart
 * paint handler reads that point, finds the nearest data point and writes both series' values into
 * two labels. The control paint handler draws price markers over the inner plot rectangle.
 * chartState.IsDragging is the shared switch that makes both paint handlers skip their hover and
 * marker work.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using ChartHelpers = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;
using ChartResolver = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver;
using ControlHelpers = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers;
using ResourceView = IxroLio.OpenInterest.Resources.CtlViewOpenInterest;
using ViewHelpers = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

namespace IxroLio.OpenInterest.Charts
{
    public partial class CtlDistribution : AbstractPartControl
    {
        private void HandleMouseMove(object e, MouseEventArgs m)
        {
            // Outside a drag, only the cursor is stored and the timer is set to fire once after
            // 100 ms, so rapid moves keep pushing the refresh back.
            if (!chartState.IsDragging)
            {
                SharedPoint.Value = m.Location;
                refreshTimer?.Change(100, -1);
                return;
            }

            ChartArea chartArea = ChartResolver.GetChartAreas(chartGex, 347, 339)[0];
            if (ControlHelpers.IsValidNumber(ViewHelpers.GetAxisValue(ChartHelpers.GetChartAxis(chartArea, '\u0352', 864), 736, '\u02D6'), 948, '\u03A3')
                && ControlHelpers.IsValidNumber(ViewHelpers.GetAxisValue(ChartHelpers.GetChartAxis(chartArea, '\u03B0', 898), 705, '\u02F6'), 297, '\u013E'))
            {
                return;
            }

            int mouseX = ControlHelpers.GetMouseValue(m, '\u00B2', 238);
            Size chartSize = ChartResolver.GetControlSize(chartGex, 299, '\u0148');
            // The area width is a percentage of the control width, and the plot offsets are
            // percentages of that area, hence the two divisions by 100.
            float areaWidth = ChartHelpers.GetElementDimension(ChartHelpers.GetChartAreaPosition(chartArea, 370, 284), 298, 333) * ControlHelpers.GetSizeComponent(ref chartSize, 870, '\u0350') / 100f;
            float plotLeft = ChartHelpers.GetElementDimension(ChartHelpers.GetChartAreaPosition(chartArea, 273, 382), 31, 119) * areaWidth / 100f;
            float plotWidth = ChartHelpers.GetElementDimension(ChartHelpers.GetChartAreaPosition(chartArea, 535, 632), 182, 209) * areaWidth / 100f;
            float plotRight = plotLeft + plotWidth;

            // Both the drag start and the current cursor must lie inside the plot's horizontal
            // span; a drag that starts or strays outside it is ignored.
            if (!(chartState.DragStartX >= plotLeft && chartState.DragStartX <= plotRight && mouseX >= plotLeft && mouseX <= plotRight))
            {
                return;
            }

            // The ratio is capped at 1 but not below, so a leftward drag can exceed one full range
            // width. For example, moving 50 px right across a 500 px plot with a range 20 wide
            // gives a shift of 2, and the range moves down by 2.
            double ratio = Math.Min((double)(mouseX - chartState.DragStartX) / (double)plotWidth, 1d);
            double shift = (((NRangeSlider)rangeSlider).Range.End - ((NRangeSlider)rangeSlider).Range.Begin) * ratio;
            if (UpdateStrikeRange(-shift, -shift, false))
            {
                // The start point advances only when the update is accepted, so rejected motion
                // adds up into the next attempt.
                chartState.DragStartX = mouseX;
            }
        }

        private void ResetHover(object e, EventArgs m)
        {
            // Disarms the pending refresh so a late tick cannot repaint hover labels after they
            // are cleared.
            refreshTimer?.Change(-1, -1);
            ViewHelpers.SetControlLabel(labelViewOpenInterest, string.Empty, 168, 142);
            ViewHelpers.SetControlLabel(labelFilterStrategies, string.Empty, 955, 925);
            // The host control is passed once to IsControlUsable and then dropped, so a later
            // reset does not repeat the call.
            if (hostControl != null)
            {
                ViewHelpers.IsControlUsable(hostControl, 667, 648);
                hostControl = null;
            }
            chartState.IsDragging = false;
        }

        private void HandleChartPaint(object e, ChartPaintEventArgs m)
        {
            try
            {
                // During a drag, negative infinity is passed for the strip's offset and the hover
                // labels are not updated.
                if (chartState.IsDragging)
                {
                    if (borderStrip != null)
                    {
                        ControlHelpers.SetIntervalOffset(borderStrip, double.NegativeInfinity, '\u03DC', '\u03F8');
                    }
                    return;
                }

                Series valueSeries = ViewHelpers.GetChartSeries(chartGex, 576, '\u0220')[0];
                Series otherSeries = ViewHelpers.GetChartSeries(chartGex, 102, '\u0006')[1];
                // location comes from SharedPoint, which the mouse-move handler fills. If its X
                // equals DefaultLocation's X, there is no cursor to resolve.
                Point location = SharedPoint.Set(DefaultLocation);
                if (valueSeries == null || otherSeries == null)
                {
                    return;
                }

                Point unset = DefaultLocation;
                if (ChartHelpers.GetPointX(ref location, 5, '[') == ChartHelpers.GetPointX(ref unset, 908, '\u03D2'))
                {
                    return;
                }

                ChartArea chartArea = ChartResolver.GetChartAreas(chartGex, 176, 184)[0];
                // Converts the cursor's pixel X into an axis value so it can be matched against
                // the data points' values.
                double xValue = ChartHelpers.ConvertAxisPixelValue(ChartHelpers.GetChartAxis(chartArea, '\u0306', 820), ChartHelpers.GetPointX(ref location, 319, '\u0161'), '\u03D3', '\u0398');

                DataPointCollection points = ResourceView.GetPoints(valueSeries, 31, '!');
                int index;
                calneVo.Extensions.FindNearest(points.Select<DataPoint, double>(ChartCallbacks.Instance.SelectValue).ToList(), xValue, out index);
                // An index outside the first series means no nearest point was found, and the
                // hover display is cleared.
                if (index < 0 || index >= points.Count)
                {
                    ClearChart();
                    return;
                }

                DataPoint valuePoint = points[index];
                // The same index is used on the second series, so both series must line up point
                // for point. A shorter second series throws here, and the exception is logged by
                // the catch below.
                DataPoint otherPoint = ResourceView.GetPoints(otherSeries, 978, '\u03EC')[index];

                Action<DataPoint, System.Windows.Forms.Label> updateLabel = ChartCallbacks.Instance.SetPointLabel;
                updateLabel(valuePoint, labelViewOpenInterest);
                updateLabel(otherPoint, labelFilterStrategies);

                // The strip follows the hovered point's X only when isDirty is set.
                if (isDirty && borderStrip != null && valuePoint != null)
                {
                    borderStrip.IntervalOffset = valuePoint.XValue;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void HandlePaint(object e, PaintEventArgs m)
        {
            try
            {
                // Nothing is drawn in the designer, during a drag, or without a main underlying to
                // price.
                if (DesignMode || chartState.IsDragging || strategy?.UserDefinedMainUnderlying == null)
                {
                    return;
                }

                Chart chart = chartGex;
                ChartArea chartArea = ChartResolver.GetChartAreas(chart, 27, 19)[0];

                Size chartSize = ChartResolver.GetControlSize(chart, 1023, '\u039C');
                float areaWidth = ChartHelpers.GetElementDimension(ChartHelpers.GetChartAreaPosition(chartArea, 323, 301), 539, 636) * ControlHelpers.GetSizeComponent(ref chartSize, 883, '\u0345') / 100f;
                chartSize = ChartResolver.GetControlSize(chart, 133, '\u00E6');
                float markerOffset = ChartHelpers.GetElementDimension(ChartHelpers.GetChartAreaPosition(chartArea, 845, 803), 561, 600) * ControlHelpers.GetSizeComponent(ref chartSize, 568, '\u020F') / 100f;
                chartSize = ChartResolver.GetControlSize(chart, 918, '\u03F5');
                float areaHeight = ChartHelpers.GetElementDimension(ChartHelpers.GetChartAreaPosition(chartArea, 450, 428), 179, 217) * ControlHelpers.GetSizeComponent(ref chartSize, 77, 'z') / 100f;

                float plotLeft = ChartHelpers.GetElementDimension(ChartHelpers.GetChartAreaPosition(chartArea, 948, 987), 841, 801) * areaWidth / 100f;
                float plotWidth = ChartHelpers.GetElementDimension(ChartHelpers.GetChartAreaPosition(chartArea, 434, 477), 61, 90) * areaWidth / 100f;
                float plotTop = ChartHelpers.GetElementDimension(ChartHelpers.GetChartAreaPosition(chartArea, 51, 92), 401, 504) * areaHeight / 100f;
                // The plot height is read directly from InnerPlotPosition, while the other three
                // plot values go through the helper.
                float plotHeight = chartArea.InnerPlotPosition.Height * areaHeight / 100f;
                // Coordinates are rounded, not truncated, to whole pixels.
                Rectangle plotArea = new Rectangle((int)Math.Round((double)plotLeft), (int)Math.Round((double)plotTop), (int)Math.Round((double)plotWidth), (int)Math.Round((double)plotHeight));

                double last = strategy.UserDefinedMainUnderlying.Last;
                PrimaryMarker?.Paint(m.Graphics, Font, plotArea, last, (double)markerOffset);

                DateTime analysisDate = strategy.GetPreferredAnalysisDate();
                double theoPrice = strategy.UserDefinedMainUnderlying.GetNetPrice(DateTime.Now, analysisDate, last);
                // The second marker is drawn only when the theoretical price differs from last by
                // more than one tick. With last 100, a net price of 100.03 and MinTick 0.05, it is
                // not drawn.
                if (Math.Abs(theoPrice - last) > strategy.UserDefinedMainUnderlying.MinTick)
                {
                    SecondaryMarker?.Paint(m.Graphics, Font, plotArea, theoPrice, (double)markerOffset);
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged and swallowed so a failed paint does not propagate out
                // of the handler.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
