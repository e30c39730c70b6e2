/*
 * Draws one indicator data series on a stock chart panel with Direct2D, as points, histogram bars
 * or connected lines, and handles hit testing and selection of that series under the mouse.
 * SetValues stores a value list and a parallel list of per-index color codes under a lock. Draw,
 * the hit tests and GetMinMax read those lists back through the getters and map indices to pixels
 * through the owner's chart and panel. After the series, Draw calls DrawValueMarkers, which adds
 * small rectangles along the line only while the owner is selected. Each drawing and hit-test
 * method returns early when the chart or panel is absent, and Draw, TryBeginDrag and GetMinMax
 * pass caught exceptions to chart.ႭႰႼ instead of throwing them.
 */
namespace ChartRendering
{
    using StockChartDX;
    using System;
    using System.Collections.Generic;
    using unvell.D2DLib;

    internal sealed class PlotSeries
    {
        public int ZOrder;

        public D2DColor Color;

        /// <summary>
        /// Picks the drawing mode in Draw: Point and Histogram have their own branches, and any
        /// other style draws connected segments, with the dash pattern taken from
        /// DoubleUtil.ႳႭ(Style).
        /// </summary>
        public LineStyle Style;

        /// <summary>
        /// Used as the stroke width in every mode, and in Point mode also as the marker size and as
        /// the half-height checked against the graph bounds; the constructor sets it to 1.
        /// </summary>
        public int LineWidth;

        public string Label;

        public string Caption;

        /// <summary>
        /// Guards only the assignment and reading of the two list references; callers iterate the
        /// returned lists outside the lock.
        /// </summary>
        private readonly object syncRoot;

        /// <summary>
        /// May be null, in which case Panel and Chart are null and the drawing and hit-test methods
        /// return without doing anything.
        /// </summary>
        private readonly IndicatorObject owner;

        /// <summary>
        /// Its Values list runs parallel to values: entry i is cast to int and turned into the
        /// color used for point i in Draw.
        /// </summary>
        private SeriesBuilder.DataSeries colorSeries;

        private IList<double> values;

        public PlotSeries(IndicatorObject owner)
        {
            this.colorSeries = new SeriesBuilder.DataSeries();
            this.syncRoot = new object();
            this.Color = D2DColor.Black;
            this.LineWidth = 1;
            this.Label = string.Empty;
            this.Caption = string.Empty;
            this.owner = owner;
        }

        private ChartBackgroundRenderer Panel
        {
            get
            {
                // Null-conditional, so a missing owner yields null rather than throwing.
                return this.owner?.ChartId();
            }
        }

        private StockChartControl Chart
        {
            get
            {
                return this.owner?.Chart;
            }
        }

        public IList<double> GetValues()
        {
            lock (this.syncRoot)
            {
                return this.values;
            }
        }

        public IList<double> GetBufferedValues()
        {
            lock (this.syncRoot)
            {
                return this.colorSeries.Values;
            }
        }

        public void Draw(D2DGraphics graphics)
        {
            var panel = this.Panel;
            var chart = this.Chart;

            // Nothing can be mapped to pixels without both the panel and the chart, so drawing is
            // skipped entirely.
            if (graphics == null || panel == null || chart == null)
            {
                return;
            }

            try
            {
                // The two lists are fetched by separate lock acquisitions, so a SetValues call
                // between them can pair the values of one update with the colors of another.
                var lines = this.GetValues();
                var lines2 = this.GetBufferedValues();

                if (lines == null || lines.Count <= 0)
                {
                    return;
                }

                // A list shorter than the loop's starting index chart.ႣႰႰ has nothing in the drawn
                // range.
                if (lines.Count < chart.ႣႰႰ)
                {
                    return;
                }

                // Pixel row of price zero, used as the base of every histogram bar.
                var zeroY = (int)panel.PriceToPixel(0.0);

                // Vertical pixel bounds of the plot area; histogram and line points are clamped
                // into this range, and point markers outside it are not drawn.
                var graphTop = (float)(panel.MinValue + panel.PriceStep);
                var graphBottom = (float)panel.BaseLine;

                // The loop's end is exclusive, so adding 1 makes chart.ႣႣႨ itself the last index
                // drawn.
                var endIndex = chart.ႣႣႨ + 1;

                // Starting at negative infinity lets the first valid x pass the
                // strictly-increasing test below.
                var previousX = double.NegativeInfinity;
                var first = true;
                var lastX = 0.0;
                var lastY = 0.0;

                for (var i = chart.ႣႰႰ; i < endIndex; i++)
                {
                    var nextX = chart.XPixelFromPeriod(i, false);

                    if (!DoubleUtil.ႳႤ(nextX))
                    {
                        continue;
                    }

                    // Indices that map to the same or an earlier pixel column than the last
                    // accepted one are skipped, so at most one point is drawn per increasing x
                    // position. previousX is updated before the value checks, so an index with an
                    // unusable value still claims its column.
                    if (nextX <= previousX)
                    {
                        continue;
                    }

                    previousX = nextX;

                    // Breaking here rather than continuing ends the walk once the list runs out,
                    // since later indices are larger.
                    if (i >= lines.Count)
                    {
                        break;
                    }

                    var value = lines[i];

                    // Skipped points do not update lastX and lastY, so in line mode the next valid
                    // point is joined to the last drawn one, bridging the gap.
                    if (DoubleUtil.ႳႠ(value) || KagiChartPainter.IsInfiniteValue(value, 338, 356))
                    {
                        continue;
                    }

                    value = panel.PriceToPixel(value);

                    var lineColor = this.Color;

                    // Without a color entry for this index the series color stays in force.
                    if (lines2 != null && i < lines2.Count)
                    {
                        var stockColor = OnPanelAddedRemovedEventArgs.Ⴍ((int)lines2[i], 'Ȝ', 546);
                        var pointColor = OnHLineMovedEventArgs.Ⴓ(
                            OnIndicatorPropertiesClickedEventArgs.Ⴗ(ref stockColor, 'ŷ', 280),
                            PointAndFigureParameters.ႠႭ(ref stockColor, '͜', 'ͤ'),
                            EquiVolumeShadowParameters.Ⴜ(ref stockColor, 311, 294),
                            'Ĳ',
                            264);

                        if (SmoothedValueCache.CompareColors(pointColor, D2DColor.Transparent, 356, 'Ĩ'))
                        {
                            // A per-point color whose alpha is effectively zero is raised to full
                            // opacity, since D2D alpha runs from 0 to 1, so it still shows.
                            if (pointColor.a < float.Epsilon)
                            {
                                pointColor.a = 1f;
                            }

                            lineColor = pointColor;
                        }
                    }

                    var style = this.Style;

                    if (style == LineStyle.Point)
                    {
                        var top = (float)(value - this.LineWidth);
                        var bottom = (float)(value + this.LineWidth);

                        // Example: LineWidth 2 and a value at pixel 100 give a 98 to 102 extent,
                        // drawn only if that whole span lies between graphTop and graphBottom;
                        // partly clipped markers are dropped rather than cut.
                        if (top >= graphTop && bottom <= graphBottom)
                        {
                            OnChangeBarsCountArgs.Ⴅ(
                                graphics,
                                new D2DPoint((float)nextX, (float)value),
                                new D2DSize(this.LineWidth, this.LineWidth),
                                lineColor,
                                this.LineWidth,
                                D2DDashStyle.Solid,
                                D2DCapStyle.Flat,
                                D2DCapStyle.Flat,
                                D2DCapStyle.Round,
                                D2DLineJoinStyle.Miter,
                                null,
                                645,
                                713);
                        }
                    }
                    else if (style == LineStyle.Histogram)
                    {
                        // The bar is a vertical line at x = nextX from the value's pixel to the
                        // zero row, with both ends clamped into the plot area.
                        var barX = (float)nextX;
                        float barY = zeroY;

                        value = Math.Min(Math.Max(value, graphTop), graphBottom);
                        barY = Math.Min(Math.Max(barY, graphTop), graphBottom);

                        LineDrawer.Ⴈ(
                            graphics,
                            (float)nextX,
                            (float)value,
                            barX,
                            barY,
                            lineColor,
                            this.LineWidth,
                            D2DDashStyle.Solid,
                            D2DCapStyle.Flat,
                            D2DCapStyle.Flat,
                            D2DCapStyle.Round,
                            D2DLineJoinStyle.Miter,
                            null,
                            898,
                            946);
                    }
                    else if (first)
                    {
                        // The first drawable point only seeds lastX and lastY, because a segment
                        // needs two ends.
                        first = false;
                    }
                    else
                    {
                        var fromX = (float)lastX;
                        var fromY = (float)lastY;
                        var dashStyle = DoubleUtil.ႳႭ(this.Style);

                        // The segment's two ends are clamped separately, and lastY below keeps the
                        // clamped value, so the next segment starts where this one ended on
                        // screen.
                        value = Math.Min(Math.Max(value, graphTop), graphBottom);
                        fromY = Math.Min(Math.Max(fromY, graphTop), graphBottom);

                        graphics.DrawLine(
                            (float)nextX,
                            (float)value,
                            fromX,
                            fromY,
                            lineColor,
                            this.LineWidth,
                            dashStyle,
                            D2DCapStyle.Flat,
                            D2DCapStyle.Flat,
                            D2DCapStyle.Round,
                            D2DLineJoinStyle.Miter,
                            null);
                    }

                    lastY = value;
                    lastX = nextX;
                }

                // Markers are drawn last so they sit on top of the series.
                this.DrawValueMarkers(graphics);
            }
            catch (Exception ex)
            {
                chart.ႭႰႼ(ex);
            }
        }

        /// <summary>
        /// Returns true when the point lies within 10 pixels of the series value in the column
        /// under it. Example: a value at pixel 200 matches point.y 205 (195 &lt; 200 &lt; 215) but
        /// not point.y 210, since 200 is not below 200.
        /// </summary>
        public bool HitTestLine(D2DPoint point)
        {
            var panel = this.Panel;
            var chart = this.Chart;

            if (chart == null)
            {
                return false;
            }

            if (panel == null)
            {
                return false;
            }

            var lines = this.GetValues();
            if (lines == null)
            {
                return false;
            }

            if (lines.Count <= 0)
            {
                return false;
            }

            // Converts the x pixel to an index relative to chart.ႣႰႰ and truncates it toward zero
            // before the bounds checks.
            var x = (int)(chart.XValueFromPixel(point.x) + chart.ႣႰႰ);

            if (x < 0)
            {
                return false;
            }

            if (x >= lines.Count)
            {
                return false;
            }

            var y = panel.PriceToPixel(lines[x]);

            var value = 10.0;

            if (point.y - value >= y)
            {
                return false;
            }

            if (point.y + value <= y)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Selects the owner when the point falls on the series and deselects it when the click
        /// misses and chart.ႷႷႷ() is positive. When either happens it marks the panel dirty, calls
        /// chart.ႷႷႠ() and returns true; otherwise it returns false.
        /// </summary>
        public bool TryDragPoint(D2DPoint point)
        {
            var panel = this.Panel;
            var chart = this.Chart;

            if (chart == null || panel == null)
            {
                return false;
            }

            if (this.owner == null)
            {
                return false;
            }

            var lines = this.GetValues();

            // Hidden or inactive indicators cannot be selected this way.
            if (!this.owner.IsVisible)
            {
                return false;
            }

            if (!this.owner.IsActive)
            {
                return false;
            }

            if (lines == null)
            {
                return false;
            }

            if (lines.Count <= 0)
            {
                return false;
            }

            var i = (int)(chart.XValueFromPixel(point.x) + chart.ႣႰႰ);

            if (i < 0)
            {
                return false;
            }

            if (i >= lines.Count)
            {
                return false;
            }

            var style = this.Style == LineStyle.Histogram;

            // A histogram is hit anywhere between its value and the zero row with no margin, while
            // other styles accept a band of 10 pixels above and below the value.
            var offset = style ? 0.0 : 10.0;
            var top = panel.PriceToPixel(lines[i]) - offset;
            var bottom = panel.PriceToPixel(style ? 0.0 : lines[i]) + offset;

            var changed = false;

            // Taking the max and min makes the test work whichever way the band's ends are ordered
            // on screen. The band includes its lower edge and excludes its upper one.
            if (point.y < Math.Max(top, bottom) && point.y >= Math.Min(top, bottom))
            {
                // chart.ႷႷႭ() runs before the owner is marked selected.
                chart.ႷႷႭ();

                this.owner.Selected = true;

                changed = true;
            }
            else if (chart.ႷႷႷ() > 0)
            {
                this.owner.Selected = false;

                changed = true;
            }

            if (changed)
            {
                panel.MarkDirty();
                chart.ႷႷႠ();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the same guards and index mapping as the other hit tests, calls PriceToPixel for
        /// the value under the point, and returns false on every path, including when an exception
        /// is caught.
        /// </summary>
        public bool TryBeginDrag(D2DPoint point)
        {
            var panel = this.Panel;
            var chart = this.Chart;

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

                if (this.owner == null)
                {
                    return false;
                }

                var lines = this.GetValues();

                if (lines == null)
                {
                    return false;
                }

                if (lines.Count <= 0)
                {
                    return false;
                }

                // Bails out when chart.ႷႰႣ().ႠႣ() is true or the chart's ႣႰႠ flag is false.
                if (chart.ႷႰႣ().ႠႣ())
                {
                    return false;
                }

                if (!chart.ႣႰႠ)
                {
                    return false;
                }

                var i = (int)(chart.XValueFromPixel(point.x) + chart.ႣႰႰ);

                if (i < 0)
                {
                    return false;
                }

                if (i >= lines.Count)
                {
                    return false;
                }

                panel.PriceToPixel(lines[i]);

                return false;
            }
            catch (Exception ex)
            {
                chart?.ႭႰႼ(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns NaN for a missing list or an index outside 0..Count-1, so callers can treat a
        /// gap and an out-of-range index alike.
        /// </summary>
        public double GetValueAt(int index)
        {
            var points = this.GetValues();

            if (points == null)
            {
                return double.NaN;
            }

            if (index < 0)
            {
                return double.NaN;
            }

            if (index >= points.Count)
            {
                return double.NaN;
            }

            return points[index];
        }

        /// <summary>
        /// Stores both references under the lock without copying, so later changes the caller makes
        /// to these lists show up in the next draw.
        /// </summary>
        public void SetValues(IList<double> source, IList<double> colors)
        {
            lock (this.syncRoot)
            {
                this.values = source;
                this.colorSeries.Values = colors;
            }
        }

        /// <summary>
        /// Scans indices from firstSeries, raised to 0 if negative, up to an exclusive end that
        /// VolumeProfileCalculator.SelectSmaller picks from lastPeriod + 1 and the list count. A
        /// missing list, an empty range or an exception gives NaN for both. If every value in range
        /// is skipped, minimum stays positive infinity and maximum negative infinity.
        /// </summary>
        public void GetMinMax(int firstSeries, int lastPeriod, out double minimum, out double maximum)
        {
            try
            {
                var storedLines = this.GetValues();

                if (storedLines == null)
                {
                    minimum = maximum = double.NaN;
                    return;
                }

                if (firstSeries < 0)
                {
                    firstSeries = 0;
                }

                var lastSeries = VolumeProfileCalculator.SelectSmaller(lastPeriod + 1, storedLines.Count, 'ď', 375);

                if (lastSeries <= firstSeries)
                {
                    minimum = maximum = double.NaN;
                    return;
                }

                minimum = double.PositiveInfinity;
                maximum = double.NegativeInfinity;

                for (var i = firstSeries; i < lastSeries; i++)
                {
                    var value = storedLines[i];

                    if (DoubleUtil.ႳႠ(value))
                    {
                        continue;
                    }

                    minimum = Math.Min(minimum, value);
                    maximum = Math.Max(maximum, value);
                }
            }
            catch (Exception ex)
            {
                minimum = maximum = double.NaN;
                this.Chart?.ႭႰႼ(ex);
            }
        }

        /// <summary>
        /// Draws 8 by 8 pixel rectangles centred on the series value, spaced along x so that
        /// markers are at least 90 pixels apart.
        /// </summary>
        private void DrawValueMarkers(D2DGraphics graphics)
        {
            var panel = this.Panel;
            var chart = this.Chart;

            if (graphics == null || panel == null || chart == null)
            {
                return;
            }

            if (this.owner == null)
            {
                return;
            }

            // Markers show only while the owner is selected, which TryDragPoint sets when the line
            // is hit.
            if (!this.owner.Selected)
            {
                return;
            }

            var lines = this.GetValues();

            if (lines == null)
            {
                return;
            }

            if (lines.Count < 1)
            {
                return;
            }

            var graphTop = (float)(panel.MinValue + panel.PriceStep);
            var graphBottom = (float)panel.BaseLine;

            // Seeds the spacing test with the pixel of period chart.ႷႷႳ() minus the list count.
            var previousX = chart.XPixelFromPeriod((int)(chart.ႷႷႳ() - lines.Count), false);
            var endIndex = chart.ႣႣႨ + 1;
            var index = 0;

            for (var i = chart.ႣႰႰ; i < endIndex; i++)
            {
                // The counter starts at 1 and advances on every iteration, including skipped ones,
                // and it, not i, gives the marker's x position.
                index++;

                if (i >= lines.Count)
                {
                    return;
                }

                var value = lines[i];

                if (DoubleUtil.ႳႠ(value))
                {
                    continue;
                }

                var nextX = chart.XPixelFromPeriod(index, false) - 3.0;

                // After a marker is drawn, previousX becomes its right edge (nextX + 8), so the
                // next one needs a gap of at least 90 pixels beyond that edge.
                if (nextX - previousX < 90)
                {
                    continue;
                }

                previousX = nextX + 8;

                // The rectangle spans 4 pixels above to 4 pixels below the value's pixel; both
                // edges are clamped into the plot area and the height is taken from their
                // difference through ChartMath.AbsoluteOffset.
                var startY = panel.PriceToPixel(value) - 4;
                var lineBottom = startY + 8;

                startY = Math.Min(Math.Max(startY, graphTop), graphBottom);
                var height = (float)ChartMath.AbsoluteOffset(Math.Min(Math.Max(lineBottom, graphTop), graphBottom) - startY, 'Ϗ', 1008);

                graphics.FillRectangle((float)nextX, (float)startY, 8f, height, D2DColor.RGB(192, 255, 255, 255));
            }
        }

        [System.Security.SecuritySafeCritical]
        static PlotSeries()
        {
            VolumeByPriceParameters.Ⴓ();
        }

        [System.Security.SecuritySafeCritical]
        internal static string NormalizeKey<T0>(T0 value, short key, int seed) where T0 : class
        {
            return ((string)(object)value).ToUpper();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ArePointsEqual(D2DPoint first, D2DPoint second, char key, int seed)
        {
            return first == second;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 tick, char key, int seed) where T0 : DataFeed.Tick
        {
            return tick.SymbolSelection;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColumnCount<T0>(T0 panel, int columnCount, int key, int seed) where T0 : System.Windows.Forms.TableLayoutPanel
        {
            panel.ColumnCount = columnCount;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order the fields, so this struct cannot be marshaled to
        /// unmanaged code.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ScaledValue
        {
            internal DragTarget Anchor;
            internal float Offset;
        }
    }
}
