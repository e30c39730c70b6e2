namespace Charting
{
    using System;
    using System.Collections.Generic;
    using DataFeed;
    using StockChartDX;
    using unvell.D2DLib;

    /// <summary>
    /// The colored area item. Draws the area between two series and creates the ColoredAreaData
    /// that is saved in the templates.
    /// </summary>
    internal sealed partial class ColoredAreaRenderer
    {
        internal static float GetFontHeight(global::System.Drawing.Font font, char key, int salt) => font.GetHeight();
        internal static int GetMonth(ref global::System.DateTime value, int key, char salt) => value.Month;
        internal static float ReadFloat<T0>(T0 reader, int key, int salt) where T0 : global::System.IO.BinaryReader => reader.ReadSingle();

        private readonly Guid _guid;
        private string _name;
        private ChartIndicator2 _series1;
        private string _element1;
        private D2DColor _colorWhen1GreaterThan2;
        private OnHLineMovedEventArgs.SeriesStyleState _parameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColoredAreaRenderer"/> class.
        /// </summary>
        public ColoredAreaRenderer(StockChartControl stockChartControl)
        {
            this._parameters = new OnHLineMovedEventArgs.SeriesStyleState();
            this._guid = Guid.NewGuid();
            this._parameters.Color = D2DColor.Transparent;
            this._colorWhen1GreaterThan2 = D2DColor.Transparent;
            this._parameters.ColorWhen1LessThan2 = D2DColor.Transparent;
            var num = 1;
            if (stockChartControl != null)
            {
                // Increments the chart's counter, so every new area takes the next number for its
                // default name.
                num = ++stockChartControl.refreshInterval;
            }
            this.Name = string.Format(ColoredAreaRenderer.Resources.DefaultName, num.ToString());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColoredAreaRenderer"/> class.
        /// </summary>
        public ColoredAreaRenderer(StockChartControl stockChartControl, Guid guid)
        {
            this._parameters = new OnHLineMovedEventArgs.SeriesStyleState();
            // A fresh Guid is made here and then replaced by the given guid at the end of the
            // constructor.
            this._guid = Guid.NewGuid();
            this._parameters.Color = D2DColor.Transparent;
            this._colorWhen1GreaterThan2 = D2DColor.Transparent;
            this._parameters.ColorWhen1LessThan2 = D2DColor.Transparent;
            var num = 1;
            if (stockChartControl != null)
            {
                num = ++stockChartControl.refreshInterval;
            }
            this.Name = string.Format(ColoredAreaRenderer.Resources.DefaultName, num.ToString());
            // Keeps the caller's identifier, so an area loaded from a template keeps its saved
            // identity.
            this._guid = guid;
        }

        /// <summary>
        /// Gets the identifier of this area.
        /// </summary>
        public Guid SeriesId
        {
            get { return this._guid; }
        }

        /// <summary>
        /// Gets or sets the 'name' property.
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Gets or sets the first series in the pair.
        /// </summary>
        public ChartIndicator2 Series1
        {
            get { return this._series1; }
            set { this._series1 = value; }
        }

        /// <summary>
        /// Gets or sets the element of the first series.
        /// </summary>
        public string Element1
        {
            get { return this._element1; }
            set { this._element1 = value; }
        }

        /// <summary>
        /// Gets or sets the second series (compared to series1).
        /// </summary>
        public ChartIndicator2 Series2
        {
            get { return this._parameters.Series2; }
            set { this._parameters.Series2 = value; }
        }

        /// <summary>
        /// Gets or sets the element of the second series.
        /// </summary>
        public string Element2
        {
            get { return this._parameters.Element2; }
            set { this._parameters.Element2 = value; }
        }

        /// <summary>
        /// Gets or sets how the area between the two series is colored.
        /// </summary>
        public AreaDrawingMode DrawingMode
        {
            get { return this._parameters.DrawingMode; }
            set { this._parameters.DrawingMode = value; }
        }

        /// <summary>
        /// The color of the area between the two series.
        /// </summary>
        public D2DColor Color
        {
            get { return this._parameters.Color; }
            set { this._parameters.Color = value; }
        }

        /// <summary>
        /// The fill color when series 1 is greater than series 2.
        /// </summary>
        public D2DColor ColorWhen1GreaterThan2
        {
            get { return this._colorWhen1GreaterThan2; }
            set { this._colorWhen1GreaterThan2 = value; }
        }

        /// <summary>
        /// The fill color when series 1 is less than series 2.
        /// </summary>
        public D2DColor ColorWhen1LessThan2
        {
            get { return this._parameters.ColorWhen1LessThan2; }
            set { this._parameters.ColorWhen1LessThan2 = value; }
        }

        /// <summary>
        /// Draws the colored area.
        /// </summary>
        /// <param name="renderSurface">The render surface.</param>
        public void DrawArea(D2DGraphics renderSurface)
        {
            if (renderSurface == null || this.Series1 == null || this.Series2 == null)
            {
                return;
            }

            if (this.Series1.GetDisposed() || this.Series2.GetDisposed())
            {
                return;
            }

            if (!this.Series1.IsEnabled || !this.Series2.IsEnabled)
            {
                return;
            }

            // Both series must be on the same, visible panel.
            if (this.Series1.GetHost() != this.Series2.GetHost() || this.Series1.GetHost() == null || !this.Series1.GetHost().IsVisible)
            {
                return;
            }

            var chartControl = this.Series1.GetHost().Chart;
            if (chartControl == null)
            {
                return;
            }

            IList<double> upper_series = GetSeriesValues(this.Series1, this.Element1);
            IList<double> lower_series = GetSeriesValues(this.Series2, this.Element2);
            if ((upper_series == null) || (lower_series == null))
            {
                // Could not find one of the two series, abort!
                return;
            }

            // Make sure both series have the same length.
            if (upper_series.Count != lower_series.Count || upper_series.Count < 1)
            {
                return;
            }

            int n = upper_series.Count;
            int maxPeriod = chartControl.LastIndex + 1;
            // At least two periods must be visible to make an area.
            if (chartControl.FirstVisibleIndex + 1 >= maxPeriod)
            {
                return;
            }

            List<D2DPoint> polygon1 = new List<D2DPoint>();
            List<D2DPoint> polygon2 = new List<D2DPoint>();

            // Find the first period where both series hold valid values.
            int period = chartControl.FirstVisibleIndex;
            float x;
            double value1;
            double value2;
            // Scans forward until both series hold significant values at the same period. Periods
            // before the data are skipped, and the scan stops once it passes the end of the data.
            while (true)
            {
                if (period >= n)
                {
                    return;
                }

                bool inRange = period >= 0;
                x = (float)chartControl.XPixelFromPeriod(period, false);
                value1 = inRange ? upper_series[period] : 0;
                value2 = inRange ? lower_series[period] : 0;
                // The period is advanced before the bounds test, so the main loop below starts at
                // the period after the first valid one.
                period++;
                if (period >= maxPeriod)
                {
                    return;
                }

                if (inRange && DateTimeConversions.IsSignificant(value1) && DateTimeConversions.IsSignificant(value2))
                {
                    break;
                }
            }

            float y1 = (float)this.Series1.GetHost().YPixelFromValue(value1);
            float y2 = (float)this.Series1.GetHost().YPixelFromValue(value2);
            polygon1.Add(new D2DPoint(x, y1));
            polygon2.Add(new D2DPoint(x, y2));
            // Compares pixel rows, not values. Screen Y grows downward, so y1 > y2 means series 1
            // is drawn below series 2.
            bool comp = y1 > y2;
            float lastX1 = x;
            float lastY1 = y1;
            float lastY2 = y2;

            // Periods outside the data or holding insignificant values are skipped, and the
            // polygon is bridged straight across them to the next valid point.
            for (; period < maxPeriod; ++period)
            {
                if (period < 0)
                {
                    continue;
                }

                if (period >= n)
                {
                    continue;
                }

                float currentX = (float)chartControl.XPixelFromPeriod(period, false);
                double currentValue1 = upper_series[period];
                double currentValue2 = lower_series[period];
                if (DateTimeConversions.IsSignificant(currentValue1) == false)
                {
                    // Garbage value in series 1.
                    continue;
                }

                if (DateTimeConversions.IsSignificant(currentValue2) == false)
                {
                    // Garbage value in series 2.
                    continue;
                }

                float currentY1 = (float)this.Series1.GetHost().YPixelFromValue(currentValue1);
                float currentY2 = (float)this.Series1.GetHost().YPixelFromValue(currentValue2);
                bool _comp = currentY1 > currentY2;

                // The series crossed: close the current area at the crossing point.
                if (_comp != comp)
                {
                    // Uses the last valid point and the current point as two segments, one per
                    // series. For example, x 10 to 20 with series 1 going 100 to 80 and series 2
                    // going 90 to 95 meet at about x 14, y 93.
                    D2DPoint intersection = GetIntersection(lastX1, currentX, lastY1, currentY1, lastY2, currentY2);
                    var final_polygon = new List<D2DPoint>(polygon1.Count + polygon2.Count + 1);
                    final_polygon.AddRange(polygon1);
                    final_polygon.Add(intersection);
                    polygon2.Reverse();
                    final_polygon.AddRange(polygon2);

                    // Draw the current filled area so far.
                    D2DColor color = this.DrawingMode == AreaDrawingMode.Always ? this.Color : (comp ? this.ColorWhen1LessThan2 : this.ColorWhen1GreaterThan2);
                    renderSurface.DrawPolygon(final_polygon.ToArray(), color, 1f, D2DDashStyle.Solid, color, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null);

                    // A NaN crossing point, returned when segments are vertical or parallel, is
                    // left out so that no invalid vertex starts the next polygon.
                    polygon1.Clear();
                    polygon2.Clear();
                    if (!float.IsNaN(intersection.x) && !float.IsNaN(intersection.y))
                    {
                        polygon1.Add(intersection);
                    }

                    // The new side only applies after the closed area has been drawn with the old
                    // one.
                    comp = _comp;
                }

                polygon1.Add(new D2DPoint(currentX, currentY1));
                polygon2.Add(new D2DPoint(currentX, currentY2));
                lastX1 = currentX;
                lastY1 = currentY1;
                lastY2 = currentY2;
            }

            // Draws the last open area. It has no closing crossing point, so it just joins series
            // 1 forward and series 2 backward.
            if (polygon1.Count > 0 && polygon2.Count > 0)
            {
                var final_polygon = new List<D2DPoint>(polygon1.Count + polygon2.Count);
                final_polygon.AddRange(polygon1);
                polygon2.Reverse();
                final_polygon.AddRange(polygon2);
                D2DColor color = this.DrawingMode == AreaDrawingMode.Always ? this.Color : (comp ? this.ColorWhen1LessThan2 : this.ColorWhen1GreaterThan2);
                renderSurface.DrawPolygon(final_polygon.ToArray(), color, 1f, D2DDashStyle.Solid, color, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// Creates the data contract of this area, which can be saved via templates.
        /// </summary>
        /// <returns>Returns ColoredAreaData, or null if one of the series can't be identified.</returns>
        public ColoredAreaData BuildAreaData()
        {
            var data = new ColoredAreaData(this.SeriesId)
            {
                Name = this.Name,
                Series1 = CreateSeriesIdentifier(this.Series1, this.Element1),
                Series2 = CreateSeriesIdentifier(this.Series2, this.Element2),
                DrawingMode = this.DrawingMode,
                Color = this.Color,
                ColorWhen1GreaterThan2 = this.ColorWhen1GreaterThan2,
                ColorWhen1LessThan2 = this.ColorWhen1LessThan2
            };
            if (data.Series1 == null || data.Series2 == null)
            {
                return null;
            }
            return data;
        }

        #region Private Functions
        /// <summary>
        /// This function finds the element of the series and returns the array of values in it.
        /// </summary>
        /// <param name="series">The series to search in.</param>
        /// <param name="element">The element name.</param>
        /// <returns>Returns IList of doubles.</returns>
        private static IList<double> GetSeriesValues(ChartIndicator2 series, string element)
        {
            IList<double> result = null;
            // AverageTrueRangeIndicator is handled as a bar series. The element picks open, high,
            // low or close, and any unknown element name falls back to close.
            var source = series as AverageTrueRangeIndicator;
            if (source != null)
            {
                BarSerieInterface bars = source.GetLineWidth();
                if (bars == null)
                {
                    return null;
                }

                List<double> dates = null, open = null, high = null, low = null, close = null, volume = null;
                // A -1 argument is passed so GetDataArrays fills all six lists. Only the one
                // matching the element is returned.
                bars.GetArrays(-1, ref dates, ref open, ref high, ref low, ref close, ref volume);
                // The element is lowercased before it is compared, so the resource strings are
                // expected in lowercase. A null element throws here.
                string value = element.ToLower();
                if (value == ColoredAreaRenderer.Resources.SeriesTextHistOpen)
                {
                    result = open;
                }
                else if (value == ColoredAreaRenderer.Resources.SeriesTextHistHigh)
                {
                    result = high;
                }
                else if (value == ColoredAreaRenderer.Resources.SeriesTextHistLow)
                {
                    result = low;
                }
                else
                {
                    result = close;
                }

                return (result);
            }

            var indicator = series as ChartIndicator;
            if (indicator != null)
            {
                ChartSeries chartSeries;
                // A failed lookup leaves chartSeries null, which makes the result null and stops
                // the drawing.
                indicator.GetSeries().TryGetValue(element, out chartSeries);
                result = chartSeries?.GetValues();
            }

            return (result);
        }

        /// <summary>
        ///  Gets the D2DPoint at the intersection of these 2 lines extended if required.
        /// </summary>
        private static D2DPoint GetIntersection(float x1, float x2, float y1a, float y2a, float y1b, float y2b)
        {
            float dx = x2 - x1;
            // Two points at the same x give no slope, which also prevents a divide by zero.
            if (!DateTimeConversions.IsSignificantSingle(dx))
            {
                return D2DPoint.NaN;
            }

            float dy = y2a - y1a;
            float dy2 = y2b - y1b;
            float s1 = dy / dx;
            float s2 = dy2 / dx;
            float yint1 = y2a - s1 * x2;
            float yint2 = y2b - s2 * x2;
            float div = s2 - s1;

            // Lines are parallel. No intersection, so return default.
            if (!DateTimeConversions.IsSignificantSingle(div))
            {
                return D2DPoint.NaN;
            }

            // x is (b1 - b2) / (s2 - s1). y comes from the same lines, written as (s2*b1 - s1*b2)
            // / (s2 - s1).
            return new D2DPoint((yint1 - yint2) / div, (s2 * yint1 - s1 * yint2) / div);
        }

        /// <summary>
        /// Gets the series identifier of an indicator, so the area can be stored.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="name">Name of the element.</param>
        /// <returns>Returns an Series identifier.</returns>
        private static AreaSeriesIdentifier CreateSeriesIdentifier(ChartIndicator2 series, string name)
        {
            if (series == null)
            {
                return null;
            }

            // Without a host chart the series cannot be resolved again when the template is
            // loaded, so no identifier is made.
            var chartControl = series.GetHost()?.Chart;
            if (chartControl == null)
            {
                return null;
            }

            var result = new AreaSeriesIdentifier();
            var historic = series as AverageTrueRangeIndicator;
            if (historic != null)
            {
                // A bar series is only stored when its key is present in the chart's ColoredAreas
                // map, and that key becomes its saved identifier.
                if (!chartControl.ColoredAreas.ContainsKey(historic.GetPrimaryColor()))
                {
                    return null;
                }

                result.HistoricalSeriesID = historic.GetPrimaryColor();
                result.Element = name;
                return result;
            }

            var indicator = series as ChartIndicator;
            if (indicator == null)
            {
                return null;
            }

            // Indicators are identified by name, so renaming an indicator breaks the saved
            // reference.
            result.IndicatorGroup = indicator.Name;
            result.Element = name;
            return result;
        }
        #endregion
    }
}
