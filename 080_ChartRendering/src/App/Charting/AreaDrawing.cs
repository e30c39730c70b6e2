/*
 * Draws a shaded region between two chart series and exports its settings. Draw gets a value list
 * for each series, walks the visible bars and collects pixel points for each line. Whenever the
 * two lines swap order, it closes the current polygon at their computed crossing and starts a new
 * one; GetSeriesValues and GetIntersection serve that loop. CreateColoredArea turns the same state
 * into a ColoredAreaData through GetSeriesIdentifier. The second series, alternate color, drawing
 * mode and id live in the shared style object, while the title, texts, first series and the other
 * two colors are plain fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed class AreaDrawing
    {
        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder these fields, so this struct has no fixed
        /// memory layout and cannot be passed to native code that expects one.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct BarSummary
        {
            internal int StartIndex;
            internal int EndIndex;
            internal DateTime StartTime;
            internal DateTime EndTime;
            internal double Low;
            internal double High;
            internal double Close;
            internal PriceRange PreviousBar;
            internal PriceRange CurrentBar;
            internal PriceRange NextBar;
            internal double Weight;
            internal bool IsValid;
        }

        private string title;

        private ChartDrawingObject series1;

        private string subtitle;

        private string label;

        private D2DColor fillColor;

        private D2DColor lineColor;

        /// <summary>
        /// Holds the second series (context), the alternate color (color), the drawing mode and the
        /// id that GetDrawingId returns, so those getters and setters read and write through this
        /// object rather than through fields of their own.
        /// </summary>
        private ChartState.StyleInfo style;

        /// <summary>
        /// Pre-increments the chart's AreaDrawingCount, so each new drawing on a chart gets the
        /// next number in its title; with a null chart the number stays 1 and no counter changes.
        /// </summary>
        public AreaDrawing(StockChartControl chart)
        {
            style = new ChartState.StyleInfo();
            style.correlationId = OnUserDrawingCompleteEventArgs.CreateId('Į', 'č');
            fillColor = D2DColor.Transparent;
            lineColor = D2DColor.Transparent;
            style.color = D2DColor.Transparent;
            int number = 1;
            if (chart != null)
            {
                number = ++chart.AreaDrawingCount;
            }
            SetTitle(string.Format(FootprintDrawingStyleExtensions.GetString(5L, 2, 1347869879), number.ToString()));
        }

        /// <summary>
        /// Runs the same setup as the other constructor, including bumping the chart counter, then
        /// replaces the generated id with the one passed in.
        /// </summary>
        public AreaDrawing(StockChartControl chart, Guid id)
        {
            style = new ChartState.StyleInfo();
            style.correlationId = OnUserDrawingCompleteEventArgs.CreateId('ă', 'Ġ');
            fillColor = D2DColor.Transparent;
            lineColor = D2DColor.Transparent;
            style.color = D2DColor.Transparent;
            int number = 1;
            if (chart != null)
            {
                number = ++chart.AreaDrawingCount;
            }
            SetTitle(AlertLineDirectionExtensions.FormatValue<object, string>(FootprintDrawingStyleExtensions.GetString(12L, 1, 1347869876), number.ToString(), 'Ϲ', 980));
            // This assignment must come after the CreateId call above, or the caller's id would be
            // overwritten.
            style.correlationId = id;
        }

        public Guid GetDrawingId()
        {
            return style.correlationId;
        }

        public string GetTitle()
        {
            return title;
        }

        public void SetTitle(string value)
        {
            title = value;
        }

        public ChartDrawingObject GetSeries1()
        {
            return series1;
        }

        public void SetSeries1(ChartDrawingObject value)
        {
            series1 = value;
        }

        public ChartDrawingObject GetSeries2()
        {
            return style.context;
        }

        public void SetSeries2(ChartDrawingObject value)
        {
            style.context = value as ChartDrawingObject;
        }

        public string GetSubtitle()
        {
            return subtitle;
        }

        public void SetSubtitle(string value)
        {
            subtitle = value;
        }

        public string GetLabel()
        {
            return label;
        }

        public void SetLabel(string value)
        {
            label = value;
        }

        public AreaDrawingMode GetDrawingMode()
        {
            return style.drawingMode;
        }

        public void SetDrawingMode(AreaDrawingMode value)
        {
            style.drawingMode = value;
        }

        public D2DColor GetFillColor()
        {
            return fillColor;
        }

        public void SetFillColor(D2DColor value)
        {
            fillColor = value;
        }

        public D2DColor GetLineColor()
        {
            return lineColor;
        }

        public void SetLineColor(D2DColor value)
        {
            lineColor = value;
        }

        public D2DColor GetAlternateColor()
        {
            return style.color;
        }

        public void SetAlternateColor(D2DColor value)
        {
            style.color = value;
        }

        /// <summary>
        /// Returns without drawing when graphics or either series is missing, either series is
        /// selected or not yet created, or the series sit on different or hidden panels. It also
        /// returns when the value lists differ in length or are empty, or when fewer than two bars
        /// are visible.
        /// </summary>
        public void Draw(D2DGraphics graphics)
        {
            if (graphics == null)
            {
                return;
            }
            ChartDrawingObject firstSeries = GetSeries1();
            if (firstSeries == null)
            {
                return;
            }
            ChartDrawingObject secondSeries = GetSeries2();
            if (secondSeries == null)
            {
                return;
            }
            if (firstSeries.GetIsSelected() || secondSeries.GetIsSelected())
            {
                return;
            }
            if (!firstSeries.IsCreated || !secondSeries.IsCreated)
            {
                return;
            }
            var panel = firstSeries.GetPanel();
            // Both lines are converted with one panel's PriceToY, so both series must share that
            // panel for the pixel positions to line up.
            if (panel != secondSeries.GetPanel() || panel == null || !panel.Visible)
            {
                return;
            }
            StockChartControl chart = panel.Chart;
            if (chart == null)
            {
                return;
            }
            // The subtitle picks the element read from the first series and the label picks it for
            // the second; CreateColoredArea pairs them the same way.
            IList<double> values1 = GetSeriesValues(firstSeries, GetSubtitle());
            IList<double> values2 = GetSeriesValues(secondSeries, GetLabel());
            if (values1 == null || values2 == null)
            {
                return;
            }
            if (values1.Count != values2.Count || values1.Count < 1)
            {
                return;
            }
            int count = values1.Count;
            // End is exclusive. With FirstVisibleBar 5 and LastVisibleBar 5, end is 6 and 5 + 1 >=
            // 6, so a single visible bar draws nothing.
            int end = chart.LastVisibleBar + 1;
            if (chart.FirstVisibleBar + 1 >= end)
            {
                return;
            }
            List<D2DPoint> upper = new List<D2DPoint>();
            List<D2DPoint> lower = new List<D2DPoint>();
            // Records whether y1 > y2 in pixels at the last kept bar; a change in this flag marks
            // the two lines crossing.
            bool isAbove = false;
            float prevX = float.NaN;
            float prevY1 = float.NaN;
            float prevY2 = float.NaN;
            // Scans forward for the first bar where both lines have a valid value, since the
            // polygon has to start from a real point. If none is found before end or the end of
            // the value lists, nothing is drawn.
            int index = chart.FirstVisibleBar;
            while (true)
            {
                if (index >= count)
                {
                    return;
                }
                // The pixel X is computed before the range check and is simply discarded when the
                // index is negative or past the data.
                float x = (float)chart.XPixelFromPeriod(index, false);
                bool inRange = index >= 0 && index < count;
                double value1 = inRange ? values1[index] : double.NaN;
                double value2 = inRange ? values2[index] : double.NaN;
                if (inRange && NumberChecks.IsValid(value1) && NumberChecks.IsValid(value2))
                {
                    float y1 = (float)panel.PriceToY(value1);
                    float y2 = (float)panel.PriceToY(value2);
                    upper.Add(new D2DPoint(x, y1));
                    lower.Add(new D2DPoint(x, y2));
                    isAbove = y1 > y2;
                    prevX = x;
                    prevY1 = y1;
                    prevY2 = y2;
                    break;
                }
                index++;
                if (index >= end)
                {
                    return;
                }
            }
            // Bars that are out of range or have an invalid value on either line are skipped
            // without closing the polygon, so the shading bridges such gaps straight across to the
            // next valid bar.
            for (index++; index < end; index++)
            {
                if (index < 0 || index >= count)
                {
                    continue;
                }
                float x = (float)chart.XPixelFromPeriod(index, false);
                double value1 = values1[index];
                double value2 = values2[index];
                if (!NumberChecks.IsValid(value1) || !NumberChecks.IsValid(value2))
                {
                    continue;
                }
                float y1 = (float)panel.PriceToY(value1);
                float y2 = (float)panel.PriceToY(value2);
                bool above = y1 > y2;
                if (above != isAbove)
                {
                    // Intersects the segments of both lines between the previous kept bar and this
                    // one, so the polygon closes exactly where the lines meet rather than at a
                    // bar.
                    D2DPoint crossing = GetIntersection(prevX, x, prevY1, y1, prevY2, y2);
                    // The capacity adds one slot for the crossing point.
                    List<D2DPoint> polygon = new List<D2DPoint>(upper.Count + lower.Count + 1);
                    polygon.AddRange(upper);
                    polygon.Add(crossing);
                    // Reversing the lower line makes the outline run right along the first line
                    // and back left along the second, so it closes without crossing itself.
                    lower.Reverse();
                    polygon.AddRange(lower);
                    D2DColor color;
                    // In two-color mode the color follows the side the finished segment was on:
                    // the alternate color when y1 > y2, otherwise the line color.
                    if (GetDrawingMode() == AreaDrawingMode.SingleColor)
                    {
                        color = GetFillColor();
                    }
                    else if (isAbove)
                    {
                        color = GetAlternateColor();
                    }
                    else
                    {
                        color = GetLineColor();
                    }
                    LineSeries.DrawPolygonShape<D2DGraphics>(graphics, polygon.ToArray(), color, 1f, D2DDashStyle.Solid, color, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 334, 289);
                    upper.Clear();
                    lower.Clear();
                    // The next polygon starts from the crossing unless GetIntersection returned
                    // NaN for a zero-width step or parallel segments; the current bar is then
                    // appended below it.
                    if (!HeatmapPriceStyle.IsPointNaN(ref crossing, 225, 'Õ'))
                    {
                        upper.Add(crossing);
                    }
                    isAbove = above;
                }
                upper.Add(new D2DPoint(x, y1));
                lower.Add(new D2DPoint(x, y2));
                prevX = x;
                prevY1 = y1;
                prevY2 = y2;
            }
            // Draws whatever remains after the last crossing, which is the whole area when the
            // lines never cross.
            if (upper.Count <= 0 || lower.Count <= 0)
            {
                return;
            }
            List<D2DPoint> area = new List<D2DPoint>(upper.Count + lower.Count);
            area.AddRange(upper);
            lower.Reverse();
            area.AddRange(lower);
            D2DColor areaColor;
            if (GetDrawingMode() == AreaDrawingMode.SingleColor)
            {
                areaColor = GetFillColor();
            }
            else if (isAbove)
            {
                areaColor = GetAlternateColor();
            }
            else
            {
                areaColor = GetLineColor();
            }
            graphics.DrawPolygon(area.ToArray(), areaColor, 1f, D2DDashStyle.Solid, areaColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Returns null when either series cannot be identified, for example when it has no chart
        /// or its historical series is not registered. Note that the line color is exported as
        /// ColorWhen1GreaterThan2 and the alternate color as ColorWhen1LessThan2.
        /// </summary>
        public ColoredAreaData CreateColoredArea()
        {
            ColoredAreaData data = new ColoredAreaData(this.GetDrawingId())
            {
                Name = GetTitle(),
                Series1 = GetSeriesIdentifier(GetSeries1(), GetSubtitle()),
                Series2 = GetSeriesIdentifier(GetSeries2(), GetLabel()),
                DrawingMode = GetDrawingMode(),
                Color = GetFillColor(),
                ColorWhen1GreaterThan2 = GetLineColor(),
                ColorWhen1LessThan2 = GetAlternateColor()
            };
            if (data.Series1 == null || data.Series2 == null)
            {
                return null;
            }
            return data;
        }

        /// <summary>
        /// Returns null for a null-bars candle series and for an object that is neither a candle
        /// series nor an indicator. For candle series, the normalized element text selects one of
        /// the extracted lists, and any text that matches none of the three comparisons falls
        /// through to list4.
        /// </summary>
        private static IList<double> GetSeriesValues(ChartDrawingObject drawingObject, string element)
        {
            IList<double> result = null;
            CandleCursorHandler candles = drawingObject as CandleCursorHandler;
            if (candles != null)
            {
                if (candles.Bars() == null)
                {
                    return null;
                }
                List<double> list0 = null;
                List<double> list1 = null;
                List<double> list2 = null;
                List<double> list3 = null;
                List<double> list4 = null;
                List<double> list5 = null;
                // Fills the six lists from the bars in one pass; only list1 through list4 are used
                // here.
                PointHelper.ExtractSeries<BarSerieInterface>(candles.Bars(), -1, ref list0, ref list1, ref list2, ref list3, ref list4, ref list5, 402, 497);
                string text = DisposeHelper.NormalizeKey<string>(element, 446, 500);
                if (PriceRange.IsSameText<string, string>(text, StockChartDX.Resources.Images.GetString(typeof(StockChartDX.Resources.Cursors), 6, 1336555792, '2'), 698, 'ˢ'))
                {
                    result = list1;
                }
                else if (PriceRange.IsSameText<string, string>(text, RaffRegressionDrawing.DecodeString(13, 13, 1142944136, 5), 27, 'C'))
                {
                    result = list2;
                }
                else if (PriceRange.IsSameText<string, string>(text, SeriesInfo.GetString(13L, 636144783, 8), 919, 'Ϗ'))
                {
                    result = list3;
                }
                else
                {
                    result = list4;
                }
            }
            ChartIndicator indicator = drawingObject as ChartIndicator;
            if (indicator != null)
            {
                LineSeries series;
                // For indicators the element names an entry in the dictionary from GetGlowColor;
                // an unknown name or a null entry leaves the result null, so Draw skips the area.
                if (indicator.GetGlowColor().TryGetValue(element, out series) && series != null)
                {
                    result = series.ReadValues();
                }
            }
            return result;
        }

        /// <summary>
        /// Treats each segment as a line y = m x + c through (x1, a1)–(x2, a2) and (x1, b1)–(x2,
        /// b2) and solves for where they meet. It returns NaN when x1 equals x2 or the slopes are
        /// equal.
        /// </summary>
        private static D2DPoint GetIntersection(float x1, float x2, float a1, float a2, float b1, float b2)
        {
            float num = x2 - x1;
            if (!NumberChecks.IsNotZero(num))
            {
                return D2DPoint.NaN;
            }
            float num2 = a2 - a1;
            float num3 = b2 - b1;
            // Example: with x 0 to 10, line a from 0 to 10 and line b from 10 to 0, slopes are 1
            // and -1, intercepts are 0 and 10, and the slope difference is -2.
            float num4 = num2 / num;
            float num5 = num3 / num;
            float y = a2 - (num4 * x2);
            float num6 = b2 - (num5 * x2);
            float num7 = num5 - num4;
            if (!NumberChecks.IsNotZero(num7))
            {
                return D2DPoint.NaN;
            }
            // Continuing the example, x = (0 - 10) / -2 = 5 and y = ((-1·0) - (1·10)) / -2 = 5,
            // the midpoint where the two segments cross.
            return new D2DPoint((y - num6) / num7, ((num5 * y) - (num4 * num6)) / num7);
        }

        /// <summary>
        /// Requires the object to sit on a panel with a chart. A candle series is identified by its
        /// Id only while the chart's HistoricalSeries contains that key; an indicator is identified
        /// by its Name. Anything else yields null.
        /// </summary>
        private static AreaSeriesIdentifier GetSeriesIdentifier(ChartDrawingObject drawingObject, string element)
        {
            StockChartControl stockChartControl = drawingObject?.GetPanel()?.Chart;
            if (stockChartControl == null)
            {
                return null;
            }
            AreaSeriesIdentifier areaSeriesIdentifier = new AreaSeriesIdentifier();
            CandleCursorHandler candles = drawingObject as CandleCursorHandler;
            if (candles != null)
            {
                if (stockChartControl.HistoricalSeries.ContainsKey(candles.Id()))
                {
                    areaSeriesIdentifier.HistoricalSeriesID = candles.Id();
                    areaSeriesIdentifier.Element = element;
                    return areaSeriesIdentifier;
                }
                return null;
            }
            ChartIndicator indicator = drawingObject as ChartIndicator;
            if (indicator != null)
            {
                areaSeriesIdentifier.IndicatorGroup = indicator.Name;
                areaSeriesIdentifier.Element = element;
                return areaSeriesIdentifier;
            }
            return null;
        }

        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used, so the resolver is registered before the constructors look up their title strings.
        /// </summary>
        [SecuritySafeCritical]
        static AreaDrawing()
        {
            TpoProfile.RegisterResourceResolver();
        }

        /// <summary>
        /// Sets the item's size only when key1 XOR key2 equals 63; for any other pair the call does
        /// nothing.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetToolStripItemSize<T0>(T0 item, System.Drawing.Size size, char key1, char key2) where T0 : ToolStripItem
        {
            if ((key1 ^ key2) == 63)
            {
                item.Size = size;
            }
        }

        /// <summary>
        /// Returns the current local time only when key XOR salt equals 3, otherwise DateTime's
        /// default value.
        /// </summary>
        [SecuritySafeCritical]
        internal static DateTime GetTimestamp(char key, int salt)
        {
            if ((key ^ salt) == 3)
            {
                return DateTime.Now;
            }
            return default(DateTime);
        }

        /// <summary>
        /// Returns the selection's GetMinTick result only when key2 XOR key1 equals 49; otherwise
        /// the input value comes back unchanged.
        /// </summary>
        [SecuritySafeCritical]
        internal static double ComputeMinTickValue<T0>(T0 selection, double value, short key1, char key2) where T0 : SymbolSelection
        {
            if ((key2 ^ key1) == 49)
            {
                return selection.GetMinTick(value);
            }
            return value;
        }
    }
}
