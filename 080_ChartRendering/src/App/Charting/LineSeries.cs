/*
 * Holds one indicator's value series, plus an optional color series per period, and draws it with
 * Direct2D over the chart's visible periods as a line, points or histogram bars, adding selection
 * markers while the indicator is selected. The owning indicator supplies the chart and the panel,
 * which map periods to x pixels and values to y pixels; drawing and hit-testing return early when
 * either is missing. SetValues swaps both lists under syncRoot, and readers fetch the references
 * under the same lock but then work on the lists they got without holding it. ProcessMouseDown
 * sets the indicator's selection, which decides whether Draw adds the markers. The static generic
 * helpers at the end run their single call at most once, and only when their key arguments match
 * the constant in the loop condition.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed class LineSeries
    {
        /// <summary>
        /// Guards only the swapping of values and valueStore.Values; it is not held while a fetched
        /// list is read.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Owner that supplies the chart and panel; when it is null, GetChart and GetPanel return
        /// null through the null-conditional calls and the callers bail out.
        /// </summary>
        private readonly ChartIndicator indicator;

        /// <summary>
        /// Series values indexed by period number, so index 0 lines up with the chart's first
        /// period.
        /// </summary>
        private IList<double> values;

        public string seriesName = string.Empty;

        public string tooltipText = string.Empty;

        public int seriesIndex;

        public D2DColor lineColor = D2DColor.Black;

        public int lineThickness = 1;

        public LineStyle lineStyle;

        /// <summary>
        /// Holds the optional per-period colors; Draw reads them by the same period index as
        /// values.
        /// </summary>
        private RaffRegressionDrawing.SeriesBuffer valueStore;

        public LineSeries(ChartIndicator owner)
        {
            indicator = owner;
        }

        private StockChartControl GetChart()
        {
            return indicator?.Chart;
        }

        private ChartCache GetPanel()
        {
            return indicator?.GetPanel();
        }

        /// <summary>
        /// Returns the current list reference. A later SetValues replaces the reference rather than
        /// editing this list, so a caller keeps a consistent list for its whole pass.
        /// </summary>
        public IList<double> ReadValues()
        {
            var obj = syncRoot;
            var lockTaken = false;
            try
            {
                // EnterLock sets lockTaken through the ref argument, so the finally block releases
                // only a lock that was actually entered.
                RaffRegressionDrawing.EnterLock(obj, ref lockTaken, 412, 393);
                return values;
            }
            finally
            {
                if (lockTaken)
                {
                    VerticalLineDrawing.ReleaseMonitor(obj, 210, 146);
                }
            }
        }

        /// <summary>
        /// Same locking pattern as ReadValues, applied to the color list held in valueStore.
        /// </summary>
        public IList<double> ReadValueStore()
        {
            var obj = syncRoot;
            var lockTaken = false;
            try
            {
                RaffRegressionDrawing.EnterLock(obj, ref lockTaken, 840, 861);
                return valueStore.Values;
            }
            finally
            {
                if (lockTaken)
                {
                    VerticalLineDrawing.ReleaseMonitor(obj, 438, 502);
                }
            }
        }

        /// <summary>
        /// Walks the periods from chart.ႣႳႳ through chart.ႣႣႰ inclusive and draws each usable value
        /// in the current lineStyle, then draws the selection markers. Any exception is handed to
        /// chart.ႨႰႼ, and drawing stops for this pass.
        /// </summary>
        public void Draw(D2DGraphics graphics)
        {
            ChartCache panel = GetPanel();
            StockChartControl chart = GetChart();
            if (graphics == null)
            {
                return;
            }
            if (panel == null)
            {
                return;
            }
            if (chart == null)
            {
                return;
            }
            try
            {
                // The color list may be null. When it is, every point falls back to lineColor.
                IList<double> series = ReadValues();
                IList<double> colors = ReadValueStore();
                if (series == null)
                {
                    return;
                }
                if (series.Count <= 0)
                {
                    return;
                }
                // The loop starts at period chart.ႣႳႳ and indexes series directly, so a series
                // shorter than that start has nothing to draw.
                if (series.Count < chart.ႣႳႳ)
                {
                    return;
                }
                // The starting previous point is only a placeholder: the line style's first
                // drawable point replaces it before any segment uses it.
                double x = chart.ႥႰႭ() - series.Count;
                double previousX = chart.XPixelFromPeriod((int)x, false);
                double previousY = panel.ValueToPixel(series[0]);
                double y = 0.0;
                // Pixel row of the value 0, used as the base of histogram bars.
                int zeroY = (int)panel.ValueToPixel(0.0);
                float top = (float)(panel.ChartTop + panel.Margin);
                float bottom = (float)panel.Bottom;
                // Adding 1 turns the inclusive last period into an exclusive loop bound.
                int lastPeriod = chart.ႣႣႰ + 1;
                double lastX = double.NegativeInfinity;
                bool first = true;
                for (int period = chart.ႣႳႳ; period < lastPeriod; period++)
                {
                    x = chart.XPixelFromPeriod(period, false);
                    if (!NumberChecks.ႠႠ(x))
                    {
                        continue;
                    }
                    // Draws only at strictly increasing x. When several periods map to the same
                    // pixel column, for example periods 10 and 11 both at x = 200.0, only the
                    // first is drawn and 11 is skipped.
                    if (x <= lastX)
                    {
                        continue;
                    }
                    lastX = x;
                    // Periods past the end of the series cannot have values, so the walk stops
                    // instead of skipping.
                    if (period >= series.Count)
                    {
                        break;
                    }
                    y = series[period];
                    // A skipped value leaves previousX and previousY unchanged, so the next line
                    // segment bridges the gap from the last drawn point.
                    if (NumberChecks.ႠႷ(y))
                    {
                        continue;
                    }
                    if (CursorController.IsInfinite(y, 'R', 92))
                    {
                        continue;
                    }
                    y = panel.ValueToPixel(y);
                    D2DColor color = lineColor;
                    // A per-point color only overrides lineColor when a color exists for this
                    // period and differs from transparent.
                    if (colors != null)
                    {
                        if (period < colors.Count)
                        {
                            Color c = StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.Ⴓ((int)colors[period], 768, 857);
                            D2DColor pointColor = ColorFactory.Ⴐ(CandlesImbalanceParameters.ႷႨ(ref c, 994, 913), QuadrantLinesDrawing.GetGreenChannel(ref c, 521, '\u0209'), OnSeriesMovedEventArgs.Ⴃ(ref c, 665, 690), 536, '\u022B');
                            if (ReferenceLineState.AreColorsDifferent(pointColor, D2DColor.Transparent, 859, '\u031F'))
                            {
                                // A color that has RGB but a zero alpha is forced to full opacity,
                                // so it still shows instead of vanishing.
                                if (pointColor.a < float.Epsilon)
                                {
                                    pointColor.a = 1f;
                                }
                                color = pointColor;
                            }
                        }
                    }
                    switch (lineStyle)
                    {
                        case LineStyle.Point:
                        {
                            float low = (float)(y - lineThickness);
                            float high = (float)(y + lineThickness);
                            // A point marker is drawn only when the whole range y ± lineThickness
                            // lies inside the panel. With top 20, bottom 300 and thickness 2, a
                            // point at y = 21 gives low 19 and is skipped.
                            if (low >= top && high <= bottom)
                            {
                                BitOps.Ⴍ<D2DGraphics>(graphics, new D2DPoint((float)x, (float)y), new D2DSize((float)lineThickness, (float)lineThickness), color, lineThickness, D2DDashStyle.Solid,
                                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\u009E', '\u00F3');
                            }
                            break;
                        }
                        // Draws a vertical bar at x from the value's pixel to the zero row, with
                        // both ends bounded by top and bottom through the helper calls.
                        case LineStyle.Histogram:
                        {
                            float barX = (float)x;
                            float baseY = (float)zeroY;
                            D2DDashStyle barDash = lineStyle == LineStyle.Histogram ? D2DDashStyle.Solid : NumberChecks.ႠႳ(lineStyle);
                            y = RectangleTool.CalculateLimit(StyleFlags.GreaterOf(y, top, '\u00F1', '\u0081'), bottom, 884, 887);
                            baseY = OnChangeTooltipArgs.Ⴓ(DrawingObject.Ⴄ(baseY, top, 86, 80), bottom, 534, '\u021F');
                            ITextEditorControl.ႥႥ<D2DGraphics>(graphics, (float)x, (float)y, barX, baseY, color, lineThickness, barDash,
                                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\u03B6', '\u03D5');
                            break;
                        }
                        default:
                        {
                            if (first)
                            {
                                first = false;
                                break;
                            }
                            float fromX = (float)previousX;
                            float fromY = (float)previousY;
                            // Histogram has its own case, so here the dash always comes from
                            // NumberChecks.ႠႳ(lineStyle).
                            D2DDashStyle dash = lineStyle == LineStyle.Histogram ? D2DDashStyle.Solid : NumberChecks.ႠႳ(lineStyle);
                            y = RectangleTool.CalculateLimit(StyleFlags.GreaterOf(y, top, '\u02C3', '\u02B3'), bottom, 802, 801);
                            // The start of the segment is clamped into [top, bottom]. Because y is
                            // also bounded before being stored as previousY, the next segment
                            // starts from the bounded point.
                            fromY = Math.Min(Math.Max(fromY, top), bottom);
                            graphics.DrawLine((float)x, (float)y, fromX, fromY, color, (float)lineThickness, dash,
                                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                            break;
                        }
                    }
                    // For the Point style y is not bounded, so a following line segment would
                    // start from the unclamped pixel.
                    previousY = y;
                    previousX = x;
                }
                DrawSelectionMarkers(graphics);
            }
            catch (Exception ex)
            {
                if (chart != null)
                {
                    chart.ႨႰႼ(ex);
                }
            }
        }

        /// <summary>
        /// Maps the pixel x to a period by truncating XValueFromPixel plus chart.ႣႳႳ, then reports
        /// a hit when point.y lies strictly within 10 px of that value's pixel. For a value pixel
        /// of 150, y = 141 hits and y = 140 does not.
        /// </summary>
        public bool IsPointOnSeries(D2DPoint point)
        {
            ChartCache panel = GetPanel();
            StockChartControl chart = GetChart();
            if (chart == null)
            {
                return false;
            }
            if (panel == null)
            {
                return false;
            }
            IList<double> series = ReadValues();
            if (series == null)
            {
                return false;
            }
            if (series.Count <= 0)
            {
                return false;
            }
            // The cast truncates toward zero, so a fractional position just left of period 0 still
            // maps to 0. The check that follows rejects only results below 0.
            int period = (int)(chart.XValueFromPixel(point.x) + chart.ႣႳႳ);
            if (period < 0)
            {
                return false;
            }
            if (period >= series.Count)
            {
                return false;
            }
            double y = panel.ValueToPixel(series[period]);
            double tolerance = 10.0;
            if (point.y - tolerance < y)
            {
                if (point.y + tolerance > y)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles a click on the series. A hit selects the indicator after calling chart.ႥႰႨ(). A
        /// miss deselects it only when chart.ႥႰႥ() is positive. A true result means the click was
        /// consumed, and only then are the panel and chart refreshed.
        /// </summary>
        public bool ProcessMouseDown(D2DPoint point)
        {
            ChartCache panel = GetPanel();
            StockChartControl chart = GetChart();
            if (chart == null)
            {
                return false;
            }
            if (panel == null)
            {
                return false;
            }
            if (indicator == null)
            {
                return false;
            }
            IList<double> series = ReadValues();
            // The series is fetched before these checks, but the result is still false for hidden
            // or not-yet-created indicators.
            if (!indicator.IsVisible)
            {
                return false;
            }
            if (!indicator.IsCreated)
            {
                return false;
            }
            if (series == null)
            {
                return false;
            }
            if (series.Count <= 0)
            {
                return false;
            }
            int period = (int)(chart.XValueFromPixel(point.x) + chart.ႣႳႳ);
            if (period < 0)
            {
                return false;
            }
            if (period >= series.Count)
            {
                return false;
            }
            // Histogram hits use the bar itself: the band runs from the value's pixel to the zero
            // line's pixel with no tolerance. Line hits use 10 px above and below the value's
            // pixel.
            bool isHistogram = lineStyle == LineStyle.Histogram;
            double tolerance = 10.0;
            if (isHistogram)
            {
                tolerance = 0.0;
            }
            double top = panel.ValueToPixel(series[period]) - tolerance;
            double bottom = panel.ValueToPixel(isHistogram ? 0.0 : series[period]) + tolerance;
            bool handled = false;
            if (point.y < StyleFlags.GreaterOf(top, bottom, '\u0151', '\u0121') && point.y >= RectangleTool.CalculateLimit(top, bottom, 115, 112))
            {
                chart.ႥႰႨ();
                indicator.Selected = true;
                handled = true;
            }
            else if (chart.ႥႰႥ() > 0)
            {
                indicator.Selected = false;
                handled = true;
            }
            if (!handled)
            {
                return false;
            }
            // Refresh runs only after the selection changed, so that Draw picks up the new
            // Selected state and adds or removes the markers.
            panel.InvalidateRender();
            chart.ႥႰႳ();
            return true;
        }

        /// <summary>
        /// Runs the same guards and period mapping as the other hit tests, and reports errors
        /// through chart.ႨႰႼ.
        /// </summary>
        public bool HitTest(D2DPoint point)
        {
            ChartCache panel = GetPanel();
            StockChartControl chart = GetChart();
            try
            {
                if (chart == null)
                {
                    return false;
                }
                if (panel == null)
                {
                    return false;
                }
                if (indicator == null)
                {
                    return false;
                }
                IList<double> series = ReadValues();
                if (series == null)
                {
                    return false;
                }
                if (series.Count <= 0)
                {
                    return false;
                }
                if (chart.ႥႤႷ().ႠႥ())
                {
                    return false;
                }
                if (!chart.ႣႳႷ)
                {
                    return false;
                }
                int period = (int)(chart.XValueFromPixel(point.x) + chart.ႣႳႳ);
                if (period < 0)
                {
                    return false;
                }
                if (period >= series.Count)
                {
                    return false;
                }
                panel.ValueToPixel(series[period]);
                return false;
            }
            catch (Exception ex)
            {
                if (chart != null)
                {
                    chart.ႨႰႼ(ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns NaN rather than throwing for a missing series or an out-of-range index, so
        /// callers can treat NaN as "no value".
        /// </summary>
        public double GetValueAt(int index)
        {
            IList<double> series = ReadValues();
            if (series == null)
            {
                return double.NaN;
            }
            if (index < 0 || index >= series.Count)
            {
                return double.NaN;
            }
            return series[index];
        }

        /// <summary>
        /// Replaces both lists together under the lock, so a reader never sees new values paired
        /// with old colors. The caller hands over the lists, which are stored by reference, not
        /// copied.
        /// </summary>
        public void SetValues(IList<double> newValues, IList<double> newColors)
        {
            object obj = syncRoot;
            bool lockTaken = false;
            try
            {
                RaffRegressionDrawing.EnterLock(obj, ref lockTaken, 16, 5);
                values = newValues;
                valueStore.Values = newColors;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }
        }

        /// <summary>
        /// Computes the minimum and maximum over startIndex through endIndex inclusive, skipping
        /// values rejected by NumberChecks.ႠႷ. It yields NaN for both when there is no series, an
        /// empty range or an exception.
        /// </summary>
        public void GetRange(int startIndex, int endIndex, out double min, out double max)
        {
            try
            {
                IList<double> series = ReadValues();
                if (series == null)
                {
                    min = (max = double.NaN);
                    return;
                }
                if (startIndex < 0)
                {
                    startIndex = 0;
                }
                // endIndex + 1 makes the end exclusive, and ClampLength bounds it against
                // series.Count.
                int end = RealTimeVolumeRenderer.ClampLength(endIndex + 1, series.Count, '\u0211', '\u027B');
                // Returning here guarantees at least one element, which the bottom-tested loop
                // below relies on.
                if (end <= startIndex)
                {
                    min = (max = double.NaN);
                    return;
                }
                // Seeded with the infinities so the first accepted value replaces both. If every
                // value in the range is rejected, min stays +Infinity and max stays -Infinity
                // rather than NaN.
                min = double.PositiveInfinity;
                max = double.NegativeInfinity;
                int index = startIndex;
                while (true)
                {
                    double value = series[index];
                    if (!NumberChecks.ႠႷ(value))
                    {
                        min = RectangleTool.CalculateLimit(min, value, 830, 829);
                        max = StyleFlags.GreaterOf(max, value, 'e', '\u0015');
                    }
                    index++;
                    if (index >= end)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                min = (max = double.NaN);
                GetChart()?.ႨႰႼ(ex);
            }
        }

        /// <summary>
        /// Draws small 8 px wide boxes along the series while the indicator is selected. The boxes
        /// are spaced at least 98 px apart so they stay sparse however many periods are visible.
        /// </summary>
        private void DrawSelectionMarkers(D2DGraphics graphics)
        {
            ChartCache panel = GetPanel();
            StockChartControl chart = GetChart();
            if (graphics == null)
            {
                return;
            }
            if (chart == null)
            {
                return;
            }
            if (panel == null)
            {
                return;
            }
            if (indicator == null)
            {
                return;
            }
            // Markers are drawn only while the indicator is selected by a click.
            if (!indicator.Selected)
            {
                return;
            }
            IList<double> series = ReadValues();
            if (series == null)
            {
                return;
            }
            if (series.Count < 1)
            {
                return;
            }
            float top = (float)(panel.ChartTop + panel.Margin);
            float bottom = (float)panel.Bottom;
            double x = chart.ႥႰႭ() - series.Count;
            // Seeds the spacing check with the pixel of the period at chart.ႥႰႭ() minus the series
            // length, the same starting x that Draw uses.
            double lastX = chart.XPixelFromPeriod((int)x, false);
            panel.ValueToPixel(series[0]);
            int counter = 0;
            int lastPeriod = chart.ႣႣႰ + 1;
            for (int period = chart.ႣႳႳ; period < lastPeriod; period++)
            {
                counter++;
                if (period >= series.Count)
                {
                    return;
                }
                double value = series[period];
                if (NumberChecks.ႠႷ(value))
                {
                    continue;
                }
                x = chart.XPixelFromPeriod(period, false) - 3.0;
                // After a marker at x = 100, lastX becomes 108, so the next marker needs x ≥ 198.
                // Periods closer than that are passed over.
                if (x - lastX < 90.0)
                {
                    continue;
                }
                lastX = x + 8.0;
                // The box is centered on the value's pixel, from 4 px above to 4 px below. Both
                // edges are then bounded by top and bottom, so a box near the panel edge is cut
                // short.
                double y = panel.ValueToPixel(value) - 4.0;
                double end = y + 8.0;
                y = RectangleTool.CalculateLimit(StyleFlags.GreaterOf(y, top, '\u00D3', '\u00A3'), bottom, 557, 558);
                float height = (float)AlertLineDirectionExtensions.Ⴍ(RectangleTool.CalculateLimit(StyleFlags.GreaterOf(end, top, '\u017A', '\u010A'), bottom, 967, 964) - y, 872, '\u0364');
                graphics.FillRectangle((float)x, (float)y, 8f, height, D2DColor.RGB(192, byte.MaxValue, byte.MaxValue, byte.MaxValue));
            }
        }

        [SecuritySafeCritical]
        internal static void SetItemVisible<T0>(T0 item, bool visible, char key1, short key2) where T0 : ToolStripItem
        {
            for (int i = 0; (key2 ^ key1) - 34 == i; i++)
            {
                item.Visible = visible;
            }
        }

        [SecuritySafeCritical]
        internal static bool TryAcquire<T0>(T0 flag, bool newValue, bool comparand, short key1, int key2) where T0 : calneVo.ThreadSafeBool
        {
            bool result = false;
            for (int i = 0; (key2 ^ key1) - 96 == i; i++)
            {
                result = flag.TestAndSet(newValue, comparand);
            }
            return result;
        }

        [SecuritySafeCritical]
        internal static void DrawPolygonShape<T0>(T0 graphics, D2DPoint[] points, D2DColor strokeColor, float strokeWidth, D2DDashStyle dashStyle, D2DColor fillColor, D2DCapStyle startCap, D2DCapStyle endCap, D2DCapStyle dashCap, D2DLineJoinStyle lineJoin, float[] dashes, int key1, short key2) where T0 : D2DGraphics
        {
            // Draws at most once, when key1 ^ key2 equals 111. key2 * key2 + key2 is a product of
            // consecutive integers and always even, so the break follows the first draw.
            for (int i = 0; (key1 ^ key2) - 111 == i; i++)
            {
                graphics.DrawPolygon(points, strokeColor, strokeWidth, dashStyle, fillColor, startCap, endCap, dashCap, lineJoin, dashes);
                int check = key2 * key2;
                check = key2 + check;
                if (check % 2 == 0)
                {
                    break;
                }
            }
        }

        [SecuritySafeCritical]
        internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, int key1, char key2) where T0 : TableLayoutPanel
        {
            TableLayoutStyleCollection styles = null;
            for (int i = 0; (key1 ^ key2) - 120 == i; i++)
            {
                styles = panel.ColumnStyles;
                if ((key2 * key2 + key2) % 2 != 0)
                {
                    break;
                }
            }
            return (TableLayoutColumnStyleCollection)styles;
        }

        /// <summary>
        /// Holds a thread-safe map from one double to another.
        /// </summary>
        internal sealed class CallbackCache
        {
            internal ConcurrentDictionary<double, double> cache;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order the fields freely, so this struct has no fixed
        /// memory layout for native interop.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ValueTag
        {
            internal int code;

            internal string label;
        }
    }
}
