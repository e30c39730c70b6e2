/*
 * Fills the band between two chart series with Direct2D polygons, splitting the band wherever the
 * two lines cross, and turns its settings into a ColoredAreaData record. DrawSeries gets each
 * series as a list of values through GetElementValues. It then walks the chart's periods,
 * collecting pixel points for both lines, and closes a polygon at every crossing that
 * GetIntersection locates. Name, Element and DrawingMode are stored in a shared
 * ChartPanel.AreaInfo, while the series, label and colours are plain fields. BuildColoredAreaData
 * depends on CreateSeriesIdentifier, which yields null when a series cannot be identified in its
 * chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using unvell.D2DLib;

using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace ChartRendering
{
    sealed class AreaIndicator
    {
        DrawingObject2 primarySeries;
        DrawingObject2 secondarySeries;
        string label;
        /// <summary>
        /// All three colours start as Transparent, so a polygon drawn before a colour is assigned
        /// leaves no visible fill.
        /// </summary>
        D2DColor color = D2DColor.Transparent;
        D2DColor colorWhen1GreaterThan2 = D2DColor.Transparent;
        D2DColor colorWhen1LessThan2 = D2DColor.Transparent;
        /// <summary>
        /// SeriesId, Name, Element and DrawingMode all read and write this object rather than
        /// fields of their own.
        /// </summary>
        ChartPanel.AreaInfo areaInfo = new ChartPanel.AreaInfo();

        /// <summary>
        /// Each construction with a chart pre-increments the chart's ႤႥႭ value and formats the
        /// result into Name. Without a chart, 1 is used instead.
        /// </summary>
        public AreaIndicator(StockChartControl chart)
        {
            areaInfo.Id = Guid.NewGuid();
            if (chart != null)
                Name = string.Format(HeatmapParameters.Ⴅ(5), (++chart.ႤႥႭ).ToString());
            else
                Name = string.Format(HeatmapParameters.Ⴅ(5), 1.ToString());
        }

        /// <summary>
        /// The Id generated first is replaced by styleID on the last line, so SeriesId returns
        /// styleID.
        /// </summary>
        public AreaIndicator(StockChartControl chart, Guid styleID)
        {
            areaInfo.Id = Guid.NewGuid();
            if (chart != null)
                Name = string.Format(HeatmapParameters.Ⴅ(7), (++chart.ႤႥႭ).ToString());
            else
                Name = string.Format(HeatmapParameters.Ⴅ(7), 1.ToString());
            areaInfo.Id = styleID;
        }

        public Guid SeriesId { get { return areaInfo.Id; } }

        public string Name
        {
            get { return areaInfo.Name; }
            set { areaInfo.Name = value; }
        }

        public DrawingObject2 PrimarySeries
        {
            get { return primarySeries; }
            set { primarySeries = value; }
        }

        public DrawingObject2 SecondarySeries
        {
            get { return secondarySeries; }
            set { secondarySeries = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Element is kept as areaInfo.Description and serves as the lookup key for the secondary
        /// series, while Label is the key for the primary series.
        /// </summary>
        public string Element
        {
            get { return areaInfo.Description; }
            set { areaInfo.Description = value; }
        }

        public AreaDrawingMode DrawingMode
        {
            get { return areaInfo.DrawingMode; }
            set { areaInfo.DrawingMode = value; }
        }

        public D2DColor Color
        {
            get { return color; }
            set { color = value; }
        }

        public D2DColor ColorWhen1GreaterThan2
        {
            get { return colorWhen1GreaterThan2; }
            set { colorWhen1GreaterThan2 = value; }
        }

        public D2DColor ColorWhen1LessThan2
        {
            get { return colorWhen1LessThan2; }
            set { colorWhen1LessThan2 = value; }
        }

        /// <summary>
        /// Returns without drawing on any failed precondition: a missing graphics object or series,
        /// a series being edited or not initialized, or mismatched or unusable value lists.
        /// </summary>
        public void DrawSeries(D2DGraphics g)
        {
            if (g == null) return;
            if (PrimarySeries == null) return;
            if (SecondarySeries == null) return;
            if (PrimarySeries.IsEditing()) return;
            if (SecondarySeries.IsEditing()) return;
            if (!PrimarySeries.IsInitialized) return;
            if (!SecondarySeries.IsInitialized) return;
            // Both series must share one non-null, enabled context, because every y pixel below is
            // mapped through the primary series' context only.
            if (PrimarySeries.GetContext() != SecondarySeries.GetContext()) return;
            if (PrimarySeries.GetContext() == null) return;
            if (!PrimarySeries.GetContext().IsEnabled) return;

            StockChartControl chart = PrimarySeries.GetContext().Chart as StockChartControl;
            if (chart == null) return;

            IList<double> s1 = GetElementValues(PrimarySeries, Label);
            IList<double> s2 = GetElementValues(SecondarySeries, Element);
            if (s1 == null || s2 == null) return;
            // The two value lists must be the same length and non-empty, since both are indexed
            // with the same period i.
            if (s1.Count != s2.Count) return;
            if (s1.Count < 1) return;

            int cnt = s1.Count;
            // For example, ႤႰႰ = 10 and ႤႤႣ = 20 give startPeriod 21, so periods 10 through 20 are
            // scanned. If ႤႰႰ is 20 or more, the method returns.
            int startPeriod = chart.ႤႤႣ + 1;
            if (chart.ႤႰႰ + 1 >= startPeriod) return;

            List<D2DPoint> pp = new List<D2DPoint>();
            List<D2DPoint> pv = new List<D2DPoint>();

            bool s1LargerS2 = false;
            float pox = float.NaN;
            float ps1 = float.NaN;
            float ps2 = float.NaN;

            // Scans forward from chart.ႤႰႰ for the first period that can seed the band. If none is
            // found before startPeriod or the end of the series, nothing is drawn.
            int i = chart.ႤႰႰ;
            while (true)
            {
                if (i >= cnt) return;
                float px = (float)chart.XPixelFromPeriod(i, false);
                bool inRange = i >= 0 && i < cnt;
                double vs1 = inRange ? s1[i] : 0;
                double vs2 = inRange ? s2[i] : 0;
                // A period seeds the band only when it is inside the lists and
                // DateConversionExtensions.IsNotZero returns false for both values.
                if (inRange && !DateConversionExtensions.IsNotZero(vs1) && !DateConversionExtensions.IsNotZero(vs2))
                {
                    float y1 = (float)PrimarySeries.GetContext().ValueToY(vs1);
                    float y2 = (float)PrimarySeries.GetContext().ValueToY(vs2);

                    pp.Add(new D2DPoint(px, y1));
                    pv.Add(new D2DPoint(px, y2));

                    // The side flag compares pixel y positions, not raw values, so its meaning
                    // depends on how ValueToY orients the axis.
                    s1LargerS2 = y1 > y2;
                    pox = px;
                    ps1 = y1;
                    ps2 = y2;
                    break;
                }

                i++;
                if (i >= startPeriod) return;
            }

            // Continues from the period after the seed. Each later period that passes the same
            // IsNotZero test extends both point lists.
            for (i++; i < startPeriod; i++)
            {
                if (i < 0 || i >= cnt) continue;

                float xx = (float)chart.XPixelFromPeriod(i, false);
                double yy = s1[i];
                double nyy = s2[i];
                if (DateConversionExtensions.IsNotZero(yy) || DateConversionExtensions.IsNotZero(nyy)) continue;
                float ny1 = (float)PrimarySeries.GetContext().ValueToY(yy);
                float ny2 = (float)PrimarySeries.GetContext().ValueToY(nyy);

                bool s1LargerS2OnPassed = ny1 > ny2;

                // The side flag has flipped, so the lines crossed between the previous point and
                // this one. The band drawn so far is closed at the crossing point.
                if (s1LargerS2 != s1LargerS2OnPassed)
                {
                    D2DPoint cp = GetIntersection(pox, xx, ps1, ny1, ps2, ny2);

                    List<D2DPoint> spsX = new List<D2DPoint>(pp.Count + pv.Count + 1);
                    spsX.AddRange(pp);
                    spsX.Add(cp);
                    // Reversing pv makes the outline run forward along series 1 and back along
                    // series 2, forming one closed shape.
                    pv.Reverse();
                    spsX.AddRange(pv);

                    D2DColor color;
                    // In two-colour mode, a band where series 1's y pixel was above series 2's
                    // takes ColorWhen1LessThan2; otherwise it takes ColorWhen1GreaterThan2.
                    if (DrawingMode == AreaDrawingMode.SingleColor)
                        color = Color;
                    else
                        color = s1LargerS2 ? ColorWhen1LessThan2 : ColorWhen1GreaterThan2;

                    g.DrawPolygon(spsX.ToArray(), color, 1f, D2DDashStyle.Solid, color,
                        D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null);

                    // The next band starts at the crossing point on the series 1 side, unless
                    // IsNaNPoint reports it. This happens when GetIntersection returned
                    // D2DPoint.NaN.
                    pp.Clear();
                    pv.Clear();
                    if (!ChartElement.IsNaNPoint(ref cp, 573, 545))
                        pp.Add(cp);

                    s1LargerS2 = s1LargerS2OnPassed;
                }

                // The current point is appended after any flush, so it belongs to the band that
                // follows the crossing.
                pp.Add(new D2DPoint(xx, ny1));
                pv.Add(new D2DPoint(xx, ny2));

                pox = xx;
                ps1 = ny1;
                ps2 = ny2;
            }

            // Draws the last band, which runs from the final crossing (or the seed) to the last
            // usable period.
            if (pp.Count > 0 && pv.Count > 0)
            {
                List<D2DPoint> sps = new List<D2DPoint>(pp.Count + pv.Count);
                sps.AddRange(pp);
                pv.Reverse();
                sps.AddRange(pv);

                D2DColor color;
                if (DrawingMode == AreaDrawingMode.SingleColor)
                    color = Color;
                else
                    color = s1LargerS2 ? ColorWhen1LessThan2 : ColorWhen1GreaterThan2;

                g.DrawPolygon(sps.ToArray(), color, 1f, D2DDashStyle.Solid, color,
                    D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null);
            }
        }

        public ColoredAreaData BuildColoredAreaData()
        {
            var styleToSave = new ColoredAreaData(SeriesId) {
                Name = Name,
                Series1 = CreateSeriesIdentifier(PrimarySeries, Label),
                Series2 = CreateSeriesIdentifier(SecondarySeries, Element),
                DrawingMode = DrawingMode,
                Color = Color,
                ColorWhen1GreaterThan2 = ColorWhen1GreaterThan2,
                ColorWhen1LessThan2 = ColorWhen1LessThan2,
            };

            // A record is produced only when both series resolve to identifiers; otherwise null is
            // returned.
            if (styleToSave.Series1 == null) return null;
            if (styleToSave.Series2 == null) return null;

            return styleToSave;
        }

        /// <summary>
        /// For a chart renderer, AreaParameters.Ⴜ fills the price lists from its primary series,
        /// and the normalized element key picks one of them. For an indicator, the plot with that
        /// element name supplies the values.
        /// </summary>
        static IList<double> GetElementValues(DrawingObject2 source, string element)
        {
                object result = null;

                ChartPanelRenderer renderer = source as ChartPanelRenderer;
                if (renderer != null)
                {
                    if (renderer.PrimarySeries() != null)
                    {
                        List<double> dates = null, main = null, high = null, low = null, close = null, volume = null;

                        AreaParameters.Ⴜ(renderer.PrimarySeries(), -1, ref dates, ref main, ref high, ref low, ref close, ref volume, 450, 504);

                        string key = HeatmapSeries.NormalizeKey(element, 294, 'ų') as string;
                        switch (key)
                        {
                            case Indicators.MainSeries: result = main; break;
                            case MCHighlowParameters.HighElement: result = high; break;
                            case MCHighlowParameters.LowElement: result = low; break;
                            // Any key that is not the main, high or low element falls back to the
                            // close list.
                            default: result = close; break;
                        }
                    }
                }
                else
                {
                    ChartIndicator indicator = source as ChartIndicator;
                    SeriesView plot;
                    if (indicator != null && indicator.GetPlots().TryGetValue(element, out plot) && plot != null)
                    {
                        result = plot.GetSeriesValues();
                    }
                }

                // Yields null when nothing matched or the result is not an IList<double>, which
                // makes DrawSeries return.
                return result as IList<double>;
        }

        /// <summary>
        /// Intersects the line from (lx1, ly1) to (lx2, ly) with the line from (lx1, ly1_2) to
        /// (lx2, ly2) using slope and intercept. For example, with x 0 to 10, y 0 to 10 against y
        /// 10 to 0, the slopes are 1 and -1 and the intercepts 0 and 10, giving denom -2 and the
        /// point (5, 5).
        /// </summary>
        static D2DPoint GetIntersection(float lx1, float lx2, float ly1, float ly, float ly1_2, float ly2)
        {
            float dx = lx2 - lx1;
            if (!DateConversionExtensions.IsNotZero(dx)) return D2DPoint.NaN;
            float myAngle = ((ly - ly1)) / dx;
            float myAngle2 = ((ly2 - ly1_2)) / dx;
            float yint = ly - myAngle * lx2;
            float yint2 = ly2 - myAngle2 * lx2;
            float denom = myAngle2 - myAngle;
            // Parallel lines, or a zero-width step caught above, return D2DPoint.NaN instead of
            // dividing by zero.
            if (!DateConversionExtensions.IsNotZero(denom)) return D2DPoint.NaN;
            else return new D2DPoint((yint - yint2) / denom, (myAngle2 * yint - myAngle * yint2) / denom);
        }

        /// <summary>
        /// Returns null when the source is missing, has no chart, or is neither a renderer nor an
        /// indicator. A renderer is identified by its chart id, and an indicator by its Label.
        /// </summary>
        static AreaSeriesIdentifier CreateSeriesIdentifier(DrawingObject2 source, string element)
        {
            if (source == null) return null;

            AxisScaleCalculator context = source.GetContext();
            StockChartControl stockChart = context != null ? context.Chart : null;
            if (stockChart == null) return null;

            AreaSeriesIdentifier ut = new AreaSeriesIdentifier();
            ChartPanelRenderer renderer = source as ChartPanelRenderer;
            if (renderer != null)
            {
                // The renderer's chart id must already be a key in the chart's ႼႼ map, or no
                // identifier is made.
                if (!source.GetContext().Chart.ႼႼ.ContainsKey(renderer.ChartId()))
                    return null;

                ut.HistoricalSeriesID = renderer.ChartId();
                ut.Element = element;
            }
            else
            {
                ChartIndicator indicator = source as ChartIndicator;
                if (indicator == null) return null;

                ut.IndicatorGroup = indicator.Label;
                ut.Element = element;
            }

            return ut;
        }
    }
}
