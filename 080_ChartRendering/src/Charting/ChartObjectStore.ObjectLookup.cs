/*
 * Resolves a string key to one object in the chart's collections and reads or writes a property of
 * the object found there. Every method except GetIndicatorLines and RemoveIndicator first passes
 * the key through AreaSeriesRenderer.ToLowerText. It then probes Indicators2, Lines, Annotations,
 * Annotations2 and Indicators in a fixed order that differs between methods. The first hit decides
 * the result, so a key held in two dictionaries may resolve differently depending on the method.
 * Setters that move objects recompute pixel positions at once, and RemoveIndicator makes the Chart
 * drop series and refresh.
 */
namespace Charting
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using unvell.D2DLib;

    internal sealed partial class ChartObjectStore : IDisposable
    {
        /// <summary>
        /// Indicators2, Lines and Annotations entries report their own kind. Annotations2 entries
        /// are always otTextArea and Indicators entries always otOrder. An unknown key gives
        /// otUndefined.
        /// </summary>
        public StockChartDX.ObjectType GetObjectType(string a)
        {
            ChartIndicator2 indicator;
            DrawingTool tool;
            DrawingObjectBase drawingObject;

            a = AreaSeriesRenderer.ToLowerText<string>(a, 763, 'ˠ');
            if (Indicators2.TryGetValue(a, out indicator))
            {
                return indicator.Kind;
            }
            if (Lines.TryGetValue(a, out tool))
            {
                return tool.Kind;
            }
            if (Annotations.TryGetValue(a, out drawingObject))
            {
                return drawingObject.ObjectKind;
            }
            if (Annotations2.ContainsKey(a))
            {
                return StockChartDX.ObjectType.otTextArea;
            }
            if (Indicators.ContainsKey(a))
            {
                return StockChartDX.ObjectType.otOrder;
            }
            return StockChartDX.ObjectType.otUndefined;
        }

        /// <summary>
        /// Only annotations and text areas store a font. Indicators, lines and order lines return
        /// true but keep nothing, and unknown keys give false.
        /// </summary>
        public bool SetFont(string a, Font font)
        {
            DrawingObjectBase drawingObject;
            EmbeddedAssemblyLoader textArea;

            a = AreaSeriesRenderer.ToLowerText<string>(a, 173, '¶');
            if (Indicators2.ContainsKey(a))
            {
                return true;
            }
            if (Lines.ContainsKey(a))
            {
                return true;
            }
            if (Indicators.ContainsKey(a))
            {
                return true;
            }
            if (Annotations.TryGetValue(a, out drawingObject))
            {
                // The old font is disposed before the new instance is stored. A caller therefore
                // must not dispose a font after handing it in, and a font obtained from GetFont
                // becomes unusable once it is replaced here.
                Font oldFont = drawingObject.TextFont;
                if (oldFont != null)
                {
                    oldFont.Dispose();
                }
                drawingObject.TextFont = font;
                return true;
            }
            if (Annotations2.TryGetValue(a, out textArea))
            {
                Font oldFont = textArea.TextFont;
                if (oldFont != null)
                {
                    oldFont.Dispose();
                }
                textArea.TextFont = font;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The key is used as given, without normalisation. It is matched by
        /// FilterContext.MatchesKey against the indicator values instead of by dictionary lookup,
        /// and the first match supplies its name set. No match yields an empty list, never null.
        /// </summary>
        public List<string> GetIndicatorLines(string a)
        {
            FilterContext context = new FilterContext();
            context.Key = a;
            ChartIndicator2 indicator = Indicators2.Values.Where(context.MatchesKey).FirstOrDefault();
            if (indicator != null)
            {
                return indicator.GetNameSet().ToList();
            }
            return new List<string>();
        }

        /// <summary>
        /// Returns false when there is no chart or the key matches no indicator. Otherwise it
        /// removes each line name of the matched indicator and refreshes the chart once at the end.
        /// </summary>
        public bool RemoveIndicator(string a)
        {
            if (Chart == null)
            {
                return false;
            }

            List<string> lines = GetIndicatorLines(a);
            if (lines == null)
            {
                return false;
            }
            if (lines.Count < 1)
            {
                return false;
            }

            foreach (string name in lines)
            {
                ChartIndicator2 indicator;
                // Names no longer in Indicators2 are skipped, so a name listed twice or already
                // removed is not removed again.
                if (!Indicators2.TryGetValue(name, out indicator))
                {
                    indicator = null;
                }
                if (indicator == null)
                {
                    continue;
                }

                // RemoveChartIndicator returns a count. When that count is zero and more than one
                // series is still visible, this store's LowerBound is copied to the series index
                // that FindNearestSeriesIndex returns for the rounded LowerBound, unless that
                // index is -1. The series at ActiveIndex is then reapplied.
                int remaining = RemoveChartIndicator(name);
                Chart.RaiseDeleteSeries(name);
                if (remaining == 0 && Chart.CountVisibleSeries() > 1)
                {
                    int index = Chart.FindNearestSeriesIndex((int)OhlcSeriesPainter.RoundValue(LowerBound, '\u0012', 69));
                    if (index != -1)
                    {
                        Chart.seriesList[index].LowerBound = LowerBound;
                    }
                    Chart.ApplySeriesAt(ActiveIndex);
                }
            }

            // A single refresh after the loop covers all removed lines instead of one per line.
            Chart.RefreshSeries(false);
            return true;
        }

        /// <summary>
        /// Only annotations and text areas hold a font. Indicators, lines, order lines and unknown
        /// keys give null, as does a null entry.
        /// </summary>
        public Font GetFont(string a)
        {
            DrawingObjectBase drawingObject;
            EmbeddedAssemblyLoader textArea;

            a = AreaSeriesRenderer.ToLowerText<string>(a, 529, 'Ȋ');
            if (Indicators2.ContainsKey(a))
            {
                return null;
            }
            if (Lines.ContainsKey(a))
            {
                return null;
            }
            if (Indicators.ContainsKey(a))
            {
                return null;
            }
            if (Annotations.TryGetValue(a, out drawingObject))
            {
                if (drawingObject != null)
                {
                    return drawingObject.TextFont;
                }
                return null;
            }
            if (Annotations2.TryGetValue(a, out textArea))
            {
                if (textArea != null)
                {
                    return textArea.TextFont;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Checks text areas, lines, annotations and Indicators2 but not Indicators. An order-line
        /// key therefore gives false here even though GetObjectType reports it as otOrder.
        /// </summary>
        public bool ContainsObject(string a)
        {
            a = AreaSeriesRenderer.ToLowerText<string>(a, 657, 'ʊ');
            if (Annotations2.ContainsKey(a))
            {
                return true;
            }
            if (Lines.ContainsKey(a))
            {
                return true;
            }
            if (Annotations.ContainsKey(a))
            {
                return true;
            }
            if (Indicators2.ContainsKey(a))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A text area has only one anchor, so the second point is PointD.NaN. Keys in Indicators2
        /// and unknown keys give null, so callers must test the result.
        /// </summary>
        public LineSegment GetPoints(string a)
        {
            EmbeddedAssemblyLoader textArea;
            DrawingTool tool;
            DrawingObjectBase drawingObject;
            OrderLine orderLine;

            a = AreaSeriesRenderer.ToLowerText<string>(a, 618, 'ɱ');
            if (Annotations2.TryGetValue(a, out textArea))
            {
                return new LineSegment(textArea.AnchorPoint, StockChartDX.PointD.NaN);
            }
            if (Lines.TryGetValue(a, out tool))
            {
                return new LineSegment(tool.StartPoint, tool.EndPoint);
            }
            if (Annotations.TryGetValue(a, out drawingObject))
            {
                return new LineSegment(drawingObject.StartValue, drawingObject.EndValue);
            }
            if (Indicators.TryGetValue(a, out orderLine))
            {
                return new LineSegment(orderLine.StartValue, orderLine.EndValue);
            }
            return null;
        }

        /// <summary>
        /// The key is normalised as in the getters. X values are bar indices held as doubles.
        /// </summary>
        public bool SetPoints(string a, int x1, double y1, int x2, double y2)
        {
            EmbeddedAssemblyLoader textArea;
            DrawingTool tool;
            DrawingObjectBase drawingObject;

            a = AreaSeriesRenderer.ToLowerText<string>(a, 763, 'ˠ');
            // The chart check comes after normalisation but before any lookup. Without a chart
            // nothing is moved and the method returns false.
            if (Chart == null)
            {
                return false;
            }

            if (Annotations2.TryGetValue(a, out textArea))
            {
                // Text areas use only x1 and y1, and x2 and y2 are ignored. SyncPixelPoint must
                // follow the value change so that the drawn position matches the new anchor.
                textArea.AnchorPoint.Y = y1;
                textArea.AnchorPoint.X = x1;
                textArea.SyncPixelPoint();
                return true;
            }
            if (Lines.TryGetValue(a, out tool))
            {
                tool.StartPoint = new StockChartDX.PointD(x1, y1);
                tool.EndPoint = new StockChartDX.PointD(x2, y2);
                // Pixel points are recomputed from the new values before OnDetach is called.
                tool.UpdatePixelPoints();
                tool.OnDetach();
                return true;
            }
            if (Annotations.TryGetValue(a, out drawingObject))
            {
                drawingObject.StartValue = new StockChartDX.PointD(x1, y1);
                drawingObject.EndValue = new StockChartDX.PointD(x2, y2);
                drawingObject.ConvertValuesToPixels();
                // A horizontal line also takes its price from y1. For example, SetPoints(key, 10,
                // 101.5, 20, 99.0) stores both points and sets the price to 101.5.
                if (drawingObject.ObjectKind == StockChartDX.ObjectType.otHorizontalLine)
                {
                    HorizontalLineTool horizontalLine = drawingObject as HorizontalLineTool;
                    if (horizontalLine != null)
                    {
                        horizontalLine.SetPrice(y1);
                    }
                }
                return true;
            }
            // Indicators report success without any change. Order lines in Indicators are not
            // handled here and give false.
            if (Indicators2.ContainsKey(a))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For text areas, lines and annotations the flag is selectability, while for indicators it
        /// is IsVisible. Order lines and unknown keys give false.
        /// </summary>
        public bool GetFlag(string a)
        {
            EmbeddedAssemblyLoader textArea;
            DrawingTool tool;
            DrawingObjectBase drawingObject;
            ChartIndicator2 indicator;

            a = AreaSeriesRenderer.ToLowerText<string>(a, 581, 'ɞ');
            if (Annotations2.TryGetValue(a, out textArea))
            {
                return textArea.IsSelectable;
            }
            if (Lines.TryGetValue(a, out tool))
            {
                return tool.Selectable;
            }
            if (Annotations.TryGetValue(a, out drawingObject))
            {
                return drawingObject.Selectable;
            }
            if (Indicators2.TryGetValue(a, out indicator))
            {
                return indicator.IsVisible;
            }
            return false;
        }

        /// <summary>
        /// Only text areas and lines have text. Every other key, including an unknown one, gives an
        /// empty string, so an empty result does not tell a missing object apart from an empty
        /// label.
        /// </summary>
        public string GetText(string a)
        {
            EmbeddedAssemblyLoader textArea;
            DrawingTool tool;

            a = AreaSeriesRenderer.ToLowerText<string>(a, 701, 'ʦ');
            if (Annotations2.TryGetValue(a, out textArea))
            {
                return textArea.Text;
            }
            if (Lines.TryGetValue(a, out tool))
            {
                return tool.Label;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns true as soon as the key is found in text areas or lines, even when the stored
        /// entry is null and nothing is set.
        /// </summary>
        public bool SetText(string a, string text)
        {
            EmbeddedAssemblyLoader textArea;
            DrawingTool tool;

            a = AreaSeriesRenderer.ToLowerText<string>(a, 237, 'ö');
            if (Annotations2.TryGetValue(a, out textArea))
            {
                if (textArea != null)
                {
                    textArea.Text = text;
                }
                return true;
            }
            if (Lines.TryGetValue(a, out tool))
            {
                if (tool != null)
                {
                    tool.Label = text;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Text areas give their TextColor, and lines and annotations give their Color. Indicators,
        /// order lines and unknown keys give D2DColor.Transparent.
        /// </summary>
        public D2DColor GetColor(string a)
        {
            EmbeddedAssemblyLoader textArea;
            DrawingTool tool;
            DrawingObjectBase drawingObject;

            a = AreaSeriesRenderer.ToLowerText<string>(a, 82, 'I');
            if (Annotations2.TryGetValue(a, out textArea))
            {
                return textArea.TextColor;
            }
            if (Lines.TryGetValue(a, out tool))
            {
                return tool.Color;
            }
            if (Annotations.TryGetValue(a, out drawingObject))
            {
                return drawingObject.Color;
            }
            return D2DColor.Transparent;
        }
    }
}
