/*
 * Draws one indicator series onto a Direct2D chart surface and answers mouse queries against it.
 * The values and an optional parallel list of packed per-point colours live in a shared series
 * object, whose Source object serves as the lock; SetValues replaces both lists and the getters
 * read them under that lock. Draw, HitTest, BeginDrag and ProcessMouseMove resolve the chart and
 * axis scale through the parent indicator held as Parameters, and return early when either is
 * missing. BeginDrag sets the parent's IsFilled flag, which DrawHighlight reads at the end of Draw
 * to decide whether to paint marker boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class SeriesView
    {
        public int Offset;
        public D2DColor LineColor = D2DColor.Black;
        /// <summary>
        /// Selects the branch Draw takes. Point draws circles, Histogram draws vertical bars to the
        /// zero level, and any other value joins consecutive points with lines in that style's dash
        /// pattern.
        /// </summary>
        public LineStyle Style;
        /// <summary>
        /// Pen width in pixels. For Point style it is also the circle size and the margin that must
        /// fit inside the plot bounds.
        /// </summary>
        public int LineWidth = 1;
        public string Label = string.Empty;
        public string Description = string.Empty;

        /// <summary>
        /// LowerBand holds the plotted values and UpperBand the per-point colour codes; Source is
        /// used only as the lock object.
        /// </summary>
        private VolumeOverlayController.ComputedSeries series = new VolumeOverlayController.ComputedSeries();

        public SeriesView(ChartIndicator parent)
        {
            // A fresh object, so this view's lock is not shared with other views.
            this.series.Source = new object();
            this.series.Parameters = parent;
        }

        private StockChartControl Chart
        {
            get
            {
                ChartIndicator parent = this.series.Parameters;
                if (parent == null)
                {
                    return null;
                }
                return parent.Chart;
            }
        }

        private AxisScaleCalculator ScaleCalculator
        {
            get { return this.series.Parameters?.GetContext(); }
        }

        /// <summary>
        /// Returns the stored list reference itself. The lock orders the read against SetValues but
        /// does not cover later enumeration by the caller.
        /// </summary>
        public IList<double> GetSeriesValues()
        {
            lock (this.series.Source)
            {
                return this.series.LowerBand;
            }
        }

        public IList<double> GetOverlayValues()
        {
            lock (this.series.Source)
            {
                return this.series.UpperBand;
            }
        }

        #region Rendering methods

        public void Draw(D2DGraphics g)
        {
            AxisScaleCalculator scale = this.ScaleCalculator;
            StockChartControl chart = this.Chart;
            if (g == null || scale == null || chart == null)
            {
                return;
            }

            try
            {
                IList<double> values = this.GetSeriesValues();
                IList<double> colors = this.GetOverlayValues();

                if (values == null)
                {
                    return;
                }

                if (values.Count <= 0)
                {
                    return;
                }

                // Nothing is drawn when the data ends before the first visible period.
                if (values.Count < chart.StartPeriod)
                {
                    return;
                }

                // Seeds the previous-point position; for line styles the first plotted point
                // replaces it before any segment is drawn.
                double x = chart.GetVisiblePeriods() - values.Count;
                double lastX = chart.XPixelFromPeriod((int)x, false);
                double lastY = scale.ValueToY(values[0]);
                double y = 0.0;
                // Pixel row of value zero, the base that every histogram bar runs to.
                int zeroY = (int)scale.ValueToY(0.0);
                float top = (float)(scale.MinValue + scale.Padding);
                float bottom = (float)scale.MaxValue;
                int end = chart.EndPeriod + 1;
                double previousX = double.NegativeInfinity;
                bool first = true;

                for (int i = chart.StartPeriod; i < end; i++)
                {
                    x = chart.XPixelFromPeriod(i, false);
                    // Periods mapping to pixel zero, or to a column already used, are skipped, so
                    // periods squeezed into one column draw only once.
                    if (!DateConversionExtensions.IsNotZero(x))
                    {
                        continue;
                    }
                    if (x <= previousX)
                    {
                        continue;
                    }
                    previousX = x;
                    if (i >= values.Count)
                    {
                        continue;
                    }

                    y = values[i];
                    // Zero counts as missing data, like NaN. Because lastX and lastY are left
                    // unchanged, the next segment joins back to the last plotted point across the
                    // gap.
                    if (DateConversionExtensions.IsZero(y) || double.IsNaN(y))
                    {
                        continue;
                    }

                    y = scale.ValueToY(y);
                    D2DColor color = this.LineColor;
                    if (colors != null && i < colors.Count)
                    {
                        // Colour entries are doubles holding a packed integer, and the red and
                        // blue bytes are swapped when the Direct2D colour is built. For example,
                        // 255 unpacks to blue 255 and is drawn as pure red.
                        Color pointColor = Color.FromArgb((int)colors[i]);
                        D2DColor customColor = D2DColor.RGB(pointColor.B, pointColor.G, pointColor.R);
                        if (!customColor.Equals(D2DColor.Transparent))
                        {
                            // A zero alpha is raised to fully opaque, so any colour other than
                            // exactly Transparent still shows.
                            if (customColor.a < float.Epsilon)
                            {
                                customColor.a = 1f;
                            }
                            color = customColor;
                        }
                    }

                    LineStyle style = this.Style;
                    if (style == LineStyle.Point)
                    {
                        float pointTop = (float)(y - this.LineWidth);
                        float pointBottom = (float)(y + this.LineWidth);
                        // A point is drawn only when its whole circle lies between top and bottom;
                        // otherwise it is skipped rather than clipped.
                        if (pointTop >= top && pointBottom <= bottom)
                        {
                            g.DrawEllipse(new D2DPoint((float)x, (float)y), new D2DSize(this.LineWidth, this.LineWidth), color, this.LineWidth,
                                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                    }
                    else if (style == LineStyle.Histogram)
                    {
                        float x2 = (float)x;
                        float y2 = zeroY;
                        D2DDashStyle dash = this.Style == LineStyle.Histogram ? D2DDashStyle.Solid : DateConversionExtensions.ToDashStyle(this.Style);
                        // Both ends are clamped so a bar cannot extend past the plot bounds.
                        y = Math.Min(Math.Max(y, top), bottom);
                        y2 = Math.Min(Math.Max(y2, top), bottom);
                        g.DrawLine((float)x, (float)y, x2, y2, color, this.LineWidth, dash,
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }
                    else if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        float x2 = (float)lastX;
                        float y2 = (float)lastY;
                        D2DDashStyle dash = this.Style == LineStyle.Histogram ? D2DDashStyle.Solid : DateConversionExtensions.ToDashStyle(this.Style);
                        // Each segment runs back to the previous plotted point. Because y is
                        // clamped here, lastY also keeps the clamped value.
                        y = Math.Min(Math.Max(y, top), bottom);
                        y2 = Math.Min(Math.Max(y2, top), bottom);
                        g.DrawLine((float)x, (float)y, x2, y2, color, this.LineWidth, dash,
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    lastY = y;
                    lastX = x;
                }

                this.DrawHighlight(g);
            }
            catch (Exception ex)
            {
                // Failures are reported to the chart instead of escaping Draw; points after the
                // failing one are not drawn.
                chart.ReportError(ex);
            }
        }

        /// <summary>
        /// Maps the mouse x to a period index offset by StartPeriod, and reports a hit when the
        /// mouse lies within 10 pixels of that period's value. For example, a value at y 200 hits
        /// for any mouse y strictly between 190 and 210.
        /// </summary>
        public bool HitTest(D2DPoint p)
        {
            AxisScaleCalculator scale = this.ScaleCalculator;
            StockChartControl chart = this.Chart;
            if (chart == null || scale == null)
            {
                return false;
            }

            IList<double> values = this.GetSeriesValues();
            if (values == null)
            {
                return false;
            }
            if (values.Count <= 0)
            {
                return false;
            }
            int i = (int)(chart.XValueFromPixel(p.x) + chart.StartPeriod);
            if (i < 0)
            {
                return false;
            }
            if (i >= values.Count)
            {
                return false;
            }

            double y = scale.ValueToY(values[i]);
            double tolerance = 10.0;
            return p.y - tolerance < y && p.y + tolerance > y;
        }

        /// <summary>
        /// Selects or deselects the parent indicator through IsFilled. It returns true only when it
        /// assigned that flag, after first marking the scale dirty and requesting a redraw.
        /// </summary>
        public bool BeginDrag(D2DPoint p)
        {
            AxisScaleCalculator scale = this.ScaleCalculator;
            StockChartControl chart = this.Chart;
            if (chart == null || scale == null || this.series.Parameters == null)
            {
                return false;
            }

            IList<double> values = this.GetSeriesValues();
            if (!this.series.Parameters.IsEditable || !this.series.Parameters.IsInitialized)
            {
                return false;
            }
            if (values == null || values.Count <= 0)
            {
                return false;
            }
            int i = (int)(chart.XValueFromPixel(p.x) + chart.StartPeriod);
            if (i < 0 || i >= values.Count)
            {
                return false;
            }

            bool histogram = this.Style == LineStyle.Histogram;
            // A histogram is hit anywhere on its bar between the value and zero, with no slack;
            // other styles use a band of 10 pixels either side of the value.
            double tolerance = histogram ? 0.0 : 10.0;
            double top = scale.ValueToY(values[i]) - tolerance;
            double bottom = scale.ValueToY(histogram ? 0.0 : values[i]) + tolerance;
            bool changed = false;

            // Min and Max order the two edges, since either one can be the higher, as with bars on
            // either side of zero.
            if (p.y < Math.Max(top, bottom) && p.y >= Math.Min(top, bottom))
            {
                // Clicking on this series clears the chart's selection before marking the series
                // selected through IsFilled.
                chart.ClearSelection();
                this.series.Parameters.IsFilled = true;
                changed = true;
            }
            else if (chart.GetSelectedCount() > 0)
            {
                this.series.Parameters.IsFilled = false;
                changed = true;
            }

            if (!changed)
            {
                return false;
            }

            scale.MarkDirty();
            chart.RequestRedraw();
            return true;
        }

        /// <summary>
        /// Ignores moves while a drawing tool is active or mouse tracking is off, and reports any
        /// exception to the chart instead of throwing it.
        /// </summary>
        public bool ProcessMouseMove(D2DPoint p)
        {
            AxisScaleCalculator scale = this.ScaleCalculator;
            StockChartControl chart = this.Chart;
            try
            {
                if (chart == null || scale == null || this.series.Parameters == null)
                {
                    return false;
                }

                IList<double> values = this.GetSeriesValues();
                if (values == null || values.Count <= 0)
                {
                    return false;
                }
                if (chart.GetDrawingState().IsActive() || !chart.IsTrackingMouse)
                {
                    return false;
                }
                int i = (int)(chart.XValueFromPixel(p.x) + chart.StartPeriod);
                if (i < 0 || i >= values.Count)
                {
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                if (chart != null)
                {
                    chart.ReportError(ex);
                }
                return false;
            }
        }

        /// <summary>
        /// NaN marks a missing list or an out-of-range index; a stored zero is returned as is.
        /// </summary>
        public double GetValueAt(int index)
        {
            IList<double> values = this.GetSeriesValues();
            if (values == null)
            {
                return double.NaN;
            }
            if (index < 0)
            {
                return double.NaN;
            }
            if (index >= values.Count)
            {
                return double.NaN;
            }

            return values[index];
        }
        #endregion

        /// <summary>
        /// Stores both references under the lock. The lists are not copied, so later changes the
        /// caller makes to them appear in drawing.
        /// </summary>
        public void SetValues(IList<double> values, IList<double> overlay)
        {
            lock (this.series.Source)
            {
                this.series.LowerBand = values;
                this.series.UpperBand = overlay;
            }
        }

        /// <summary>
        /// Finds the smallest and largest non-zero values over the inclusive period range start to
        /// end, clamped to the data. For example, start -3 and end 9 with 5 values scans indexes 0
        /// to 4; an empty span or a missing list gives NaN for both.
        /// </summary>
        public void GetRange(int start, int end, out double min, out double max)
        {
            try
            {
                IList<double> values = this.GetSeriesValues();
                if (values == null)
                {
                    min = max = double.NaN;
                    return;
                }
                if (start < 0)
                {
                    start = 0;
                }
                int stop = Math.Min(end + 1, values.Count);
                if (stop <= start)
                {
                    min = max = double.NaN;
                    return;
                }

                min = double.PositiveInfinity;
                max = double.NegativeInfinity;
                for (int i = start; i < stop; i++)
                {
                    double value = values[i];
                    // Zeros and NaN entries are skipped. If every value in the span is zero, min stays +Infinity
                    // and max stays -Infinity rather than becoming NaN.
                    if (DateConversionExtensions.IsZero(value) || double.IsNaN(value))
                    {
                        continue;
                    }
                    min = Math.Min(min, value);
                    max = Math.Max(max, value);
                }
            }
            catch (Exception ex)
            {
                // Errors yield NaN for both bounds and are reported to the chart, if there is one.
                min = max = double.NaN;
                this.Chart?.ReportError(ex);
            }
        }

        /// <summary>
        /// Paints 8-pixel-wide marker boxes along the series when the parent's IsFilled flag is
        /// set, keeping them at least 90 pixels apart.
        /// </summary>
        private void DrawHighlight(D2DGraphics g)
        {
            AxisScaleCalculator scale = this.ScaleCalculator;
            StockChartControl chart = this.Chart;
            if (g == null || chart == null || scale == null)
            {
                return;
            }
            if (this.series.Parameters == null || !this.series.Parameters.IsFilled)
            {
                return;
            }

            IList<double> values = this.GetSeriesValues();
            if (values == null || values.Count < 1)
            {
                return;
            }

            float top = (float)(scale.MinValue + scale.Padding);
            float bottom = (float)scale.MaxValue;
            double x = chart.GetVisiblePeriods() - values.Count;
            double lastX = chart.XPixelFromPeriod((int)x, false);
            double y;
            int count = 0;
            int end = chart.EndPeriod + 1;

            for (int i = chart.StartPeriod; i < end; i++)
            {
                // count runs from 1 and counts the periods visited; boxes are placed at period i,
                // matching the drawn line.
                count++;
                if (i >= values.Count)
                {
                    // Stops at the end of the data instead of skipping, since no later period can
                    // have a value.
                    return;
                }
                double value = values[i];
                if (DateConversionExtensions.IsZero(value))
                {
                    continue;
                }
                x = chart.XPixelFromPeriod(i, false) - 3.0;
                // Spacing is measured from 8 pixels past the last box. With a box at x 100, lastX
                // becomes 108, so a period at 150 (gap 42) is skipped and one at 200 (gap 92) gets
                // the next box.
                if (x - lastX < 90.0)
                {
                    continue;
                }
                lastX = x + 8.0;
                // The box is centred vertically on the value, 4 pixels above and below it.
                y = scale.ValueToY(value) - 4.0;
                double y2 = y + 8.0;
                y = Math.Min(Math.Max(y, top), bottom);
                // Height is taken between the clamped edges, so a box near a bound shrinks instead
                // of spilling outside.
                float height = (float)Math.Abs(Math.Min(Math.Max(y2, top), bottom) - y);
                g.FillRectangle((float)x, (float)y, 8f, height, D2DColor.RGB(192, 255, 255, 255));
            }
        }
    }
}
