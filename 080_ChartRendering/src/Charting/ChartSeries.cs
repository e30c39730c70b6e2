/*
 * Holds one plotted series of values for an owning indicator and draws it on a Direct2D surface as
 * points, vertical histogram bars or joined line segments. The owner's host panel maps prices to Y
 * pixels and gives the vertical bounds, and the chart maps period indices to X pixels and gives
 * the visible index range. SetValues stores the value list and an optional per-index colour list
 * under a lock, and each reader fetches those references through the locked getters before working
 * on them. DrawSeries walks the visible range, clips to the panel and ends with
 * DrawSelectionMarkers. The hit tests and GetMinMax map a pixel or an index range back onto the
 * same value list.
 */
using System;
using System.Collections.Generic;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class ChartSeries
    {
        public int Index;
        public D2DColor Color;
        /// <summary>
        /// Selects the drawing mode in DrawSeries: Point, Histogram, or any other value for a line
        /// whose dash pattern comes from DateTimeConversions.ToDashStyle.
        /// </summary>
        public LineStyle Style;
        /// <summary>
        /// Used as the stroke thickness in every mode and also as the ellipse size in Point mode.
        /// </summary>
        public int Width;
        public string Name;
        public string Title;

        /// <summary>
        /// Held only while a list reference is read or replaced, so DrawSeries and the hit tests
        /// iterate the fetched lists outside the lock.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly ChartIndicator owner;
        private IList<double> values;
        /// <summary>
        /// Per-index colours stored as doubles and cast to int as ARGB values in DrawSeries; entry
        /// i colours the value at index i.
        /// </summary>
        private IList<double> colors;

        /// <summary>
        /// The owner may be null, in which case Chart and Panel are null and drawing, hit tests and
        /// markers return early.
        /// </summary>
        public ChartSeries(ChartIndicator owner)
        {
            this.Color = D2DColor.Black;
            this.Width = 1;
            this.Name = String.Empty;
            this.Title = String.Empty;
            this.owner = owner;
        }

        private StockChartControl Chart
        {
            get
            {
                return owner?.Chart;
            }
        }

        private ChartObjectStore Panel
        {
            get
            {
                if(owner == null)
                {
                    return null;
                }

                return owner.GetHost();
            }
        }

        public IList<double> GetValues()
        {
            lock(syncRoot)
            {
                return values;
            }
        }

        public IList<double> GetCachedValues()
        {
            lock(syncRoot)
            {
                return colors;
            }
        }

        /// <summary>
        /// Both references are replaced within one lock acquisition; the caller's lists are stored
        /// by reference, so later changes to them are seen by the drawing code.
        /// </summary>
        public void SetValues(IList<double> seriesValues, IList<double> colorValues)
        {
            lock(syncRoot)
            {
                values = seriesValues;
                colors = colorValues;
            }
        }

        /// <summary>
        /// Returns NaN instead of throwing when no list is set or the index is outside 0..Count-1,
        /// for example -1 or Count.
        /// </summary>
        public double GetValueAt(int index)
        {
            IList<double> seriesValues = GetValues();

            if(seriesValues == null || index < 0 || index >= seriesValues.Count)
            {
                return double.NaN;
            }

            return seriesValues[index];
        }

        public void DrawSeries(D2DGraphics g)
        {
            ChartObjectStore panel = Panel;
            StockChartControl chart = Chart;

            if(g == null || panel == null || chart == null)
            {
                return;
            }

            try
            {
                IList<double> seriesValues = GetValues();
                IList<double> colorValues = GetCachedValues();

                if(seriesValues == null || seriesValues.Count <= 0)
                {
                    return;
                }

                // Nothing can be drawn when the list ends before the first visible period; a Count
                // equal to FirstVisibleIndex passes this check and stops at the first in-range
                // index inside the loop.
                if(seriesValues.Count < chart.FirstVisibleIndex)
                {
                    return;
                }

                // Baseline for histogram bars, truncated to a whole pixel before it is clamped.
                int zeroY = (int)panel.PriceToY(0d);
                // top and bottom form the vertical clip range that every drawing mode respects.
                float top = (float)(panel.LowerBound + panel.Offset);
                float bottom = (float)panel.Height;
                int end = chart.LastIndex + 1;
                // Starting at negative infinity accepts the first significant X; later indices
                // whose X does not move past it, such as several periods on one pixel, are
                // skipped, so only the first of them is drawn.
                double lastX = double.NegativeInfinity;
                double prevX = 0d;
                double prevY = 0d;
                bool first = true;

                for(int i = chart.FirstVisibleIndex; i < end; i++)
                {
                    double x = chart.XPixelFromPeriod(i, false);

                    if(!DateTimeConversions.IsSignificant(x) || x <= lastX)
                    {
                        continue;
                    }

                    lastX = x;

                    if(i >= seriesValues.Count)
                    {
                        break;
                    }

                    double value = seriesValues[i];

                    // Near-zero and infinite values are gaps: nothing is drawn and prevX/prevY
                    // keep the last drawn point, so the next line segment joins across the gap.
                    if(DateTimeConversions.IsNearZero(value) || double.IsInfinity(value))
                    {
                        continue;
                    }

                    double y = panel.PriceToY(value);
                    D2DColor color = Color;

                    // A per-index colour replaces Color unless it converts to exactly transparent;
                    // its channels are passed to MakeD2DColor in B, G, R order, and a zero alpha
                    // is forced to opaque.
                    if(colorValues != null && i < colorValues.Count)
                    {
                        System.Drawing.Color gdiColor = System.Drawing.Color.FromArgb((int)colorValues[i]);
                        D2DColor barColor = ColorHelpers.MakeD2DColor(gdiColor.B, gdiColor.G, gdiColor.R, 582, 536);

                        if(IsDifferent(barColor, D2DColor.Transparent))
                        {
                            if(barColor.a < float.Epsilon)
                            {
                                barColor.a = 1f;
                            }

                            color = barColor;
                        }
                    }

                    if(Style == LineStyle.Point)
                    {
                        // A point is drawn only when its whole vertical extent of Width above and
                        // below the value lies between top and bottom.
                        if((float)(y - Width) >= top && (float)(y + Width) <= bottom)
                        {
                            g.DrawEllipse(new D2DPoint((float)x, (float)y), new D2DSize(Width, Width), color, Width, D2DDashStyle.Solid);
                        }
                    }
                    else if(Style == LineStyle.Histogram)
                    {
                        // Both bar ends are clamped, so a value above the panel gives a bar that
                        // stops at top.
                        y = Math.Min(Math.Max(y, top), bottom);
                        float baseY = Math.Min(Math.Max(zeroY, top), bottom);

                        g.DrawLine((float)x, (float)y, (float)x, baseY, color, Width, D2DDashStyle.Solid,
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }
                    else if(first)
                    {
                        first = false;
                    }
                    else
                    {
                        float fromX = (float)prevX;
                        float fromY = (float)prevY;
                        D2DDashStyle dashStyle = DateTimeConversions.ToDashStyle(Style);

                        // Both segment ends are clamped in Y, and the clamped y is what the next
                        // segment starts from; in Point mode the stored y is unclamped.
                        y = Math.Min(Math.Max(y, top), bottom);
                        fromY = Math.Min(Math.Max(fromY, top), bottom);

                        g.DrawLine((float)x, (float)y, fromX, fromY, color, Width, dashStyle,
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    prevY = y;
                    prevX = x;
                }

                // Drawn after the series so the selection squares sit on top of it.
                DrawSelectionMarkers(g);
            }
            catch(Exception ex)
            {
                // An exception ends drawing partway and is passed to the chart instead of
                // propagating.
                chart.HandleException(ex);
            }
        }

        /// <summary>
        /// Draws 8-pixel squares along the series only while the owner is selected; a square at
        /// markerX sets lastMarkerX to markerX + 8, and the next needs a gap of at least 90, so a
        /// square at 100 blocks any other before 198.
        /// </summary>
        private void DrawSelectionMarkers(D2DGraphics g)
        {
            ChartObjectStore panel = Panel;
            StockChartControl chart = Chart;

            if(g == null || chart == null || panel == null || owner == null || !owner.Selected)
            {
                return;
            }

            IList<double> seriesValues = GetValues();

            if(seriesValues == null || seriesValues.Count < 1)
            {
                return;
            }

            float top = (float)(panel.LowerBound + panel.Offset);
            float bottom = (float)panel.Height;
            // The starting spacing reference is the X of the period given by GetVisibleCount2
            // minus Count, so squares near that position are suppressed.
            double lastMarkerX = chart.XPixelFromPeriod(chart.GetVisibleCount2() - seriesValues.Count, false);
            int end = chart.LastIndex + 1;
            int counter = 0;

            for(int i = chart.FirstVisibleIndex; i < end; i++)
            {
                counter++;

                // Returns rather than breaks, which ends the marker pass at the end of the list.
                if(i >= seriesValues.Count)
                {
                    return;
                }

                double value = seriesValues[i];

                // Only near-zero values are skipped here; infinite values still reach PriceToY.
                if(DateTimeConversions.IsNearZero(value))
                {
                    continue;
                }

                double markerX = chart.XPixelFromPeriod(i, false) - 3d;

                if(markerX - lastMarkerX < 90d)
                {
                    continue;
                }

                lastMarkerX = markerX + 8d;

                // The square spans value Y minus 4 to plus 4, with both edges clamped; a square
                // entirely outside the panel gets height 0.
                double markerY = panel.PriceToY(value) - 4d;
                double markerBottom = markerY + 8d;

                markerY = Math.Min(Math.Max(markerY, top), bottom);
                float height = (float)Math.Abs(Math.Min(Math.Max(markerBottom, top), bottom) - markerY);

                g.FillRectangle((float)markerX, (float)markerY, 8f, height, D2DColor.RGB(192, 255, 255, 255));
            }
        }

        /// <summary>
        /// The index is XValueFromPixel plus FirstVisibleIndex, truncated toward zero; a hit needs
        /// the point strictly within 10 pixels of the value's Y, so a value at 200 accepts Y from
        /// just above 190 to just below 210.
        /// </summary>
        public bool HitTestLine(D2DPoint point)
        {
            ChartObjectStore panel = Panel;
            StockChartControl chart = Chart;

            if(chart == null || panel == null)
            {
                return false;
            }

            IList<double> seriesValues = GetValues();

            if(seriesValues == null || seriesValues.Count <= 0)
            {
                return false;
            }

            int index = (int)(chart.XValueFromPixel(point.x) + chart.FirstVisibleIndex);

            if(index < 0 || index >= seriesValues.Count)
            {
                return false;
            }

            double y = panel.PriceToY(seriesValues[index]);
            double tolerance = 10d;

            return point.y - tolerance < y && point.y + tolerance > y;
        }

        /// <summary>
        /// Selects or deselects the owner from a click and returns true whenever the selection was
        /// set either way, after invalidating the panel and chart; it returns false only when
        /// nothing changed.
        /// </summary>
        public bool HitTestMarker(D2DPoint point)
        {
            ChartObjectStore panel = Panel;
            StockChartControl chart = Chart;

            if(chart == null || panel == null || owner == null)
            {
                return false;
            }

            IList<double> seriesValues = GetValues();

            if(!owner.IsEnabled || !owner.IsVisible)
            {
                return false;
            }

            if(seriesValues == null || seriesValues.Count <= 0)
            {
                return false;
            }

            int index = (int)(chart.XValueFromPixel(point.x) + chart.FirstVisibleIndex);

            if(index < 0 || index >= seriesValues.Count)
            {
                return false;
            }

            bool isHistogram = Style == LineStyle.Histogram;
            // Histograms test the band from the value's Y to the zero line with no padding, and
            // other styles test 10 pixels either side of the value's Y.
            double padding = isHistogram ? 0d : 10d;
            double y1 = panel.PriceToY(seriesValues[index]) - padding;
            double y2 = panel.PriceToY(isHistogram ? 0d : seriesValues[index]) + padding;
            bool changed = false;

            // The band is half-open: its smaller Y edge counts as inside and its larger edge does
            // not.
            if(point.y < Math.Max(y1, y2) && point.y >= Math.Min(y1, y2))
            {
                chart.ResetDirtyFlags();
                owner.Selected = true;
                changed = true;
            }
            else if(chart.CountIndicatorEntries() > 0)
            {
                owner.Selected = false;
                changed = true;
            }

            if(!changed)
            {
                return false;
            }

            panel.Invalidate();
            chart.InvalidateIfSet();
            return true;
        }

        public bool HitTestHandle(D2DPoint point)
        {
            ChartObjectStore panel = Panel;
            StockChartControl chart = Chart;

            try
            {
                if(chart == null || panel == null || owner == null)
                {
                    return false;
                }

                IList<double> seriesValues = GetValues();

                if(seriesValues == null || seriesValues.Count <= 0)
                {
                    return false;
                }

                // Continues only while editing is enabled in the chart settings or a drag is in
                // progress.
                if(!chart.GetSettings().IsEditingEnabled() && !chart.isDragging)
                {
                    return false;
                }

                int index = (int)(chart.XValueFromPixel(point.x) + chart.FirstVisibleIndex);

                if(index < 0 || index >= seriesValues.Count)
                {
                    return false;
                }

                return false;
            }
            catch(Exception ex)
            {
                if(chart != null)
                {
                    chart.HandleException(ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Scans startIndex through endIndex inclusive, clamping the start to 0 and the stop to
        /// Count; start -5, end 9 and Count 6 scan indices 0 to 5.
        /// </summary>
        public void GetMinMax(int startIndex, int endIndex, out double min, out double max)
        {
            try
            {
                IList<double> seriesValues = GetValues();

                if(seriesValues == null)
                {
                    min = max = double.NaN;
                    return;
                }

                if(startIndex < 0)
                {
                    startIndex = 0;
                }

                int stop = Math.Min(endIndex + 1, seriesValues.Count);

                // A missing list or an empty clamped range gives NaN for both outputs.
                if(stop <= startIndex)
                {
                    min = max = double.NaN;
                    return;
                }

                min = double.PositiveInfinity;
                max = double.NegativeInfinity;

                for(int i = startIndex; i < stop; i++)
                {
                    double value = seriesValues[i];

                    // Near-zero values are ignored, so a range made only of them leaves min at
                    // positive infinity and max at negative infinity rather than NaN; infinite
                    // values are not filtered here.
                    if(DateTimeConversions.IsNearZero(value))
                    {
                        continue;
                    }

                    min = Math.Min(min, value);
                    max = Math.Max(max, value);
                }
            }
            catch(Exception ex)
            {
                // Both outputs must be assigned before leaving, so a failure gives NaN for both
                // and is reported to the chart if there is one.
                min = max = double.NaN;

                StockChartControl chart = Chart;

                if(chart != null)
                {
                    chart.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Compares all four channels exactly as floats, so nearly equal colours still count as
        /// different.
        /// </summary>
        private static bool IsDifferent(D2DColor first, D2DColor second)
        {
            return first.a != second.a || first.r != second.r || first.g != second.g || first.b != second.b;
        }
    }
}
