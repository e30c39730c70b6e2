/*
 * Fills the region between two chart series over the visible periods, using Direct2D polygons.
 * Draw gets one value list per series with GetValues and converts each valid period to pixel
 * points. Each time the two curves swap order it closes the current polygon at their crossing,
 * found with GetIntersectionPoint, and starts a new one. CreateData copies the settings into a
 * ColoredAreaData; GetSeriesIdentifier turns each series into a historical-series or indicator
 * reference, and the copy fails if either side can't be resolved.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    /// <summary>
    /// Provides a mean to draw a colored area between two series.
    /// <para>Customization options include series 1, series 2, the element taken from each series, and how to color the area: with one color,<br />
    /// or with one color if curve 1 is above curve 2 and another if curve 1 is below curve 2.</para>
    /// </summary>
    internal sealed class ColoredAreaDrawing
    {
        private readonly Guid _id;
        private string _name;
        private DrawingObject2 _series1;
        private DrawingObject2 _series2;
        private string _series1Element;
        private string _series2Element;
        private AreaDrawingMode _drawingMode;
        private D2DColor _color;
        private D2DColor _colorWhen1GreaterThan2;
        private D2DColor _colorWhen1LessThan2;

        /// <summary>
        /// A null chart gives the number 1 in the default name; otherwise the chart's spawn counter
        /// is incremented first, so each new drawing on that chart gets the next number.
        /// </summary>
        public ColoredAreaDrawing(StockChartControl chart)
        {
            _id = Guid.NewGuid();
            _color = D2DColor.Transparent;
            _colorWhen1GreaterThan2 = D2DColor.Transparent;
            _colorWhen1LessThan2 = D2DColor.Transparent;
            var id = (chart != null ? ++chart._nbrOfSpawnedAreaDrawingObjects : 1);
            Name = String.Format(DefaultDrawingObjectNameTemplates.AreaDrawingObject, id);
        }

        /// <summary>
        /// Takes the id from groupID instead of a new Guid, and always appends " (1)" to the
        /// numbered default name.
        /// </summary>
        public ColoredAreaDrawing(StockChartControl chart, Guid groupID)
        {
            _color = D2DColor.Transparent;
            _colorWhen1GreaterThan2 = D2DColor.Transparent;
            _colorWhen1LessThan2 = D2DColor.Transparent;
            var id = (chart != null ? ++chart._nbrOfSpawnedAreaDrawingObjects : 1);
            Name = string.Format(DefaultDrawingObjectNameTemplates.AreaDrawingObject, id) + String.Format(" ({0})", 1);
            _id = groupID;
        }

        public Guid Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public DrawingObject2 Series1
        {
            get { return _series1; }
            set { _series1 = value; }
        }

        public DrawingObject2 Series2
        {
            get { return _series2; }
            set { _series2 = value; }
        }

        public string Series1Element
        {
            get { return _series1Element; }
            set { _series1Element = value; }
        }

        public string Series2Element
        {
            get { return _series2Element; }
            set { _series2Element = value; }
        }

        public AreaDrawingMode DrawingMode
        {
            get { return _drawingMode; }
            set { _drawingMode = value; }
        }

        public D2DColor Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public D2DColor ColorWhen1GreaterThan2
        {
            get { return _colorWhen1GreaterThan2; }
            set { _colorWhen1GreaterThan2 = value; }
        }

        public D2DColor ColorWhen1LessThan2
        {
            get { return _colorWhen1LessThan2; }
            set { _colorWhen1LessThan2 = value; }
        }

        /// <summary>
        /// Nothing is drawn unless both series are live and active and sit on the same visible
        /// chart panel. Both Y conversions use Series1's panel, which the same-panel check makes
        /// valid for Series2. Points are collected per run in which one curve stays on the same
        /// side; each run is filled as its own polygon.
        /// </summary>
        public void Draw(D2DGraphics g)
        {
            if (g == null)
                return;
            if (Series1 == null || Series2 == null)
                return;
            if (Series1.IsDisposed2() || Series2.IsDisposed2())
                return;
            if (!Series1.IsActive || !Series2.IsActive)
                return;
            if (Series1.ChartId() == null || !Series1.ChartId().IsVisible)
                return;
            if (Series1.ChartId() != Series2.ChartId())
                return;

            StockChartControl chart = Series1.ChartId().Chart;
            if (chart == null)
                return;

            IList<double> values1 = GetValues(Series1, Series1Element);
            IList<double> values2 = GetValues(Series2, Series2Element);
            if (values1 == null || values2 == null)
                return;
            // Values are matched by index, so both series must have the same non-zero length.
            if (values1.Count != values2.Count || values1.Count < 1)
                return;

            int count = values1.Count;
            // toPeriod is one past the last period drawn; if the first visible period plus one
            // already reaches it, there is no range to fill.
            int toPeriod = chart.RightOffsetInPeriods + 1;
            if (chart.HorizontalOffsetInPeriods + 1 >= toPeriod)
                return;

            List<D2DPoint> Series1Points = new List<D2DPoint>();
            List<D2DPoint> Series2Points = new List<D2DPoint>();
            bool series1bigger = false;
            float barX = float.NaN;
            float series1First = float.NaN;
            float series2First = float.NaN;

            int i = chart.HorizontalOffsetInPeriods;
            float x;
            double value1;
            double value2;
            // Skips leading periods where either value is invalid, so the first stored point is a
            // real one. If every period up to toPeriod or the end of the data is invalid, nothing
            // is drawn.
            do
            {
                // Indexes below zero give NaN and are skipped like invalid values. The loop also
                // returns once i reaches toPeriod, so a first valid point in the very last period
                // draws nothing.
                if (i >= count)
                    return;
                x = (float)chart.XPixelFromPeriod(i, false);
                value1 = (i >= 0 && i < count) ? values1[i] : double.NaN;
                value2 = (i >= 0 && i < count) ? values2[i] : double.NaN;
                i++;
                if (i >= toPeriod)
                    return;
            }
            while (!DoubleUtil.IsValid(value1) || !DoubleUtil.IsValid(value2));

            float firstY1 = (float)Series1.ChartId().GetPixelFromValue(value1);
            float firstY2 = (float)Series1.ChartId().GetPixelFromValue(value2);
            Series1Points.Add(new D2DPoint(x, firstY1));
            Series2Points.Add(new D2DPoint(x, firstY2));
            // Compares pixel Y, not values; a larger Y for series 1 later selects
            // ColorWhen1LessThan2.
            series1bigger = firstY1 > firstY2;
            barX = x;
            series1First = firstY1;
            series2First = firstY2;

            // Out-of-range or invalid periods are skipped without ending the run, so a gap is
            // bridged by a straight edge rather than splitting the polygon.
            for (; i < toPeriod; i++)
            {
                if (i < 0 || i >= count)
                    continue;

                float currentX = (float)chart.XPixelFromPeriod(i, false);
                double currentValue1 = values1[i];
                double currentValue2 = values2[i];
                if (!DoubleUtil.IsValid(currentValue1) || !DoubleUtil.IsValid(currentValue2))
                    continue;

                float y1 = (float)Series1.ChartId().GetPixelFromValue(currentValue1);
                float y2 = (float)Series1.ChartId().GetPixelFromValue(currentValue2);
                bool bigger = y1 > y2;

                // The curves crossed between the previous stored point and this one, so the run so
                // far is closed off at the crossing.
                if (bigger != series1bigger)
                {
                    var barPoint = GetIntersectionPoint(barX, currentX, series1First, y1, series2First, y2);
                    var points = new List<D2DPoint>(Series1Points.Count + Series2Points.Count + 1);
                    points.AddRange(Series1Points);
                    points.Add(barPoint);
                    // Reversing series 2 lets the outline go forward along series 1, through the
                    // crossing, and back along series 2, which closes the shape. The list is
                    // cleared right after, so reversing it in place is harmless.
                    Series2Points.Reverse();
                    points.AddRange(Series2Points);

                    // Uses series1bigger before it is updated, so the colour belongs to the run
                    // that just ended. In Series1_Series2 mode one colour fills every run.
                    D2DColor color = DrawingMode == AreaDrawingMode.Series1_Series2
                        ? Color
                        : (series1bigger ? ColorWhen1LessThan2 : ColorWhen1GreaterThan2);
                    g.DrawPolygon(points.ToArray(), color, 1f, D2DDashStyle.Solid, color, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null);

                    Series1Points.Clear();
                    Series2Points.Clear();
                    // The crossing becomes the first point of the next run, so neighbouring
                    // polygons meet there. A NaN crossing is not carried over.
                    if (!float.IsNaN(barPoint.X))
                        Series1Points.Add(barPoint);
                    series1bigger = bigger;
                }

                Series1Points.Add(new D2DPoint(currentX, y1));
                Series2Points.Add(new D2DPoint(currentX, y2));
                barX = currentX;
                series1First = y1;
                series2First = y2;
            }

            // Fills the last run, which is still open when the loop ends.
            if (Series1Points.Count <= 0 || Series2Points.Count <= 0)
                return;

            var area = new List<D2DPoint>(Series1Points.Count + Series2Points.Count);
            area.AddRange(Series1Points);
            Series2Points.Reverse();
            area.AddRange(Series2Points);

            D2DColor areaColor = DrawingMode == AreaDrawingMode.Series1_Series2
                ? Color
                : (series1bigger ? ColorWhen1LessThan2 : ColorWhen1GreaterThan2);
            g.DrawPolygon(area.ToArray(), areaColor, 1f, D2DDashStyle.Solid, areaColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Returns null when either series can't be turned into an identifier, for example when it
        /// has no chart or isn't a known loader or indicator.
        /// </summary>
        public ColoredAreaData CreateData()
        {
            ColoredAreaData data = new ColoredAreaData(this.Id)
            {
                Name = this.Name,
                Series1 = GetSeriesIdentifier(this.Series1, this.Series1Element),
                Series2 = GetSeriesIdentifier(this.Series2, this.Series2Element),
                DrawingMode = DrawingMode,
                Color = Color,
                ColorWhen1GreaterThan2 = ColorWhen1GreaterThan2,
                ColorWhen1LessThan2 = ColorWhen1LessThan2,
            };

            if (data.Series1 == null || data.Series2 == null)
                return null;

            return data;
        }

        /// <summary>
        /// Returns null for a series that is neither a ChartDataLoader nor an IndicatorObject, for
        /// a loader with no line style, and for an indicator with no entry named element.
        /// </summary>
        private static IList<double> GetValues(DrawingObject2 series, string element)
        {
            var loader = series as ChartDataLoader;
            if (loader != null)
            {
                if (loader.GetLineStyle() == null)
                    return null;

                List<double> column1 = null;
                List<double> column2 = null;
                List<double> column3 = null;
                List<double> column4 = null;
                List<double> column5 = null;
                List<double> column6 = null;
                // LoadBarArrays fills the six column lists through ref. Only columns 2 to 5 can be
                // returned below.
                PriceRange.LoadBarArrays<BarSerieInterface>(loader.GetLineStyle(), -1, ref column1, ref column2, ref column3, ref column4, ref column5, ref column6, '|', 40);

                // The normalized element name is compared with three resolved strings to pick
                // column2, column3 or column4. Any other name falls through to column5.
                var key = RectangleDrawing.NormalizeText(element, 60, 116) as string;
                if (key == TpoProfile.ResolveString(775985679, typeof(EllipseDrawingObject), 0, element))
                    return column2;
                if (key == ChartDataLoader.LevelBucket.Decode(16902021, 8L, null, 8))
                    return column3;
                if (key == ElementState.ResolveString(1699189153, 10, 7, 'Ö'))
                    return column4;
                return column5;
            }

            var indicator = series as IndicatorObject;
            if (indicator == null)
                return null;

            PlotSeries entry;
            // An element missing from the indicator's entries leaves entry null, so the method
            // returns null rather than throwing.
            if (!indicator.GetEntries().TryGetValue(element, out entry))
                entry = null;

            return entry != null ? entry.GetValues() : null;
        }

        /// <summary>
        /// Treats each series as a straight line between x0 and x1, y = slope·x + intercept, and
        /// solves for the x where they meet. Example: x0=0, x1=10, series 1 from 0 to 10 and series
        /// 2 from 10 to 0 give slopes 1 and -1, intercepts 0 and 10, b=-2, so the crossing is (5,
        /// 5).
        /// </summary>
        private static D2DPoint GetIntersectionPoint(float x0, float x1, float y1Start, float y1End, float y2Start, float y2End)
        {
            var delta = x1 - x0;
            // Two points at the same X give no slope, so NaN is returned instead of dividing by
            // zero.
            if (!DoubleUtil.IsNonZero(delta))
                return D2DPoint.NaN;

            var slope1 = (y1End - y1Start) / delta;
            var slope2 = (y2End - y2Start) / delta;
            var intercept1 = y1End - slope1 * x1;
            var intercept2 = y2End - slope2 * x1;
            var b = slope2 - slope1;

            // Parallel segments (equal slopes) never cross; NaN is returned.
            if (!DoubleUtil.IsNonZero(b))
                return D2DPoint.NaN;

            // Y is slope1·x + intercept1 with x substituted, rearranged over the same divisor b.
            return new D2DPoint((intercept1 - intercept2) / b, (slope2 * intercept1 - slope1 * intercept2) / b);
        }

        /// <summary>
        /// A loader is referenced by its ChartId and only when the chart's HistoricalSeries
        /// contains that key. An indicator is referenced by its Name. Either way the element name
        /// is stored with it.
        /// </summary>
        private static AreaSeriesIdentifier GetSeriesIdentifier(DrawingObject2 series, string element)
        {
            StockChartControl chart = series != null ? series.ChartId()?.Chart : null;
            if (chart == null)
                return null;

            var identifier = new AreaSeriesIdentifier();
            var loader = series as ChartDataLoader;
            if (loader != null)
            {
                if (!series.ChartId().Chart.HistoricalSeries.ContainsKey(loader.ChartId()))
                    return null;

                identifier.HistoricalSeriesID = loader.ChartId();
                identifier.Element = element;
                return identifier;
            }

            var indicator = series as IndicatorObject;
            if (indicator == null)
                return null;

            identifier.IndicatorGroup = indicator.Name;
            identifier.Element = element;
            return identifier;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime choose the field order. The struct groups a selection
        /// set, change and position event handlers, and the combo items they relate to.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct SubscriptionState
        {
            internal HashSet<SymbolSelection> Selections;
            internal EventHandler<SymbolSelection> SelectionChanged;
            internal EventHandler<int> IndexChanged;
            internal EventHandler Changed;
            internal EventHandler<int> PositionChanged;
            internal EventHandler Refreshed;
            internal ComboItem LabelItem;
            internal ComboItem ValueItem;
            internal ComboItem UnitItem;
            internal ComboBoxItem PrimaryItem;
            internal ComboBoxItem SecondaryItem;
        }
    }
}
