/*
 * Reads and changes the style, layer and position values of named chart objects held in several
 * keyed collections of this store, and removes such objects. Each accessor first passes the name
 * through AreaSeriesRenderer.ToLowerText and then probes the collections in a fixed order, so a
 * name present in more than one collection is served by the first match. Only DrawingObjectBase
 * entries in Annotations carry stroke, width and fill; the other kinds are accepted by those
 * setters without change. When no collection holds the name, getters return a fixed default such
 * as Solid, 0, fsTransparent, zOrderBack or NaN.
 */
using System.Collections.Generic;

using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class ChartObjectStore
    {
        /// <summary>
        /// Probes Annotations2, then Lines, then Annotations; the first collection holding the name
        /// gets the color and the rest are not checked. Annotations2 entries take it as TextColor.
        /// Returns false only when none of the three holds the name.
        /// </summary>
        public bool TrySetColor(string name, D2DColor color)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 512, 'ț');

            if (Annotations2.TryGetValue(name, out EmbeddedAssemblyLoader annotation))
            {
                annotation.TextColor = color;
                return true;
            }

            if (Lines.TryGetValue(name, out DrawingTool line))
            {
                line.Color = color;
                return true;
            }

            if (Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                drawing.Color = color;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only Annotations entries have a stroke here; names found elsewhere and names found
        /// nowhere both yield Solid, so the result cannot tell a missing object apart.
        /// </summary>
        public LineStyle GetLineStyle(string name)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 52, '/');

            if (!Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                return LineStyle.Solid;
            }

            return drawing.Stroke;
        }

        /// <summary>
        /// Returns true for a name in Annotations2 or Lines even though nothing is changed there,
        /// so callers see success for every known object; false means the name is in none of the
        /// three collections.
        /// </summary>
        public bool TrySetLineStyle(string name, LineStyle style)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 523, 'Ȑ');

            if (!Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                if (Annotations2.ContainsKey(name))
                {
                    return true;
                }

                if (Lines.ContainsKey(name))
                {
                    return true;
                }

                return false;
            }

            drawing.Stroke = style;

            return true;
        }

        /// <summary>
        /// Returns 0 both for unknown names and for names kept outside Annotations.
        /// </summary>
        public int GetLineWidth(string name)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 635, 'ɠ');

            if (!Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                return 0;
            }

            return drawing.LineWidth;
        }

        /// <summary>
        /// Same pattern as TrySetLineStyle: the width is stored only on Annotations entries, while
        /// names in Annotations2 or Lines still report true.
        /// </summary>
        public bool TrySetLineWidth(string name, int width)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 183, '¬');

            if (!Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                if (Annotations2.ContainsKey(name))
                {
                    return true;
                }

                if (Lines.ContainsKey(name))
                {
                    return true;
                }

                return false;
            }

            drawing.LineWidth = width;

            return true;
        }

        /// <summary>
        /// Lookup order here is Annotations2, Annotations, Lines, unlike TrySetZOrder, which checks
        /// Lines before Annotations; the two differ only for a name stored in both. Each kind keeps
        /// its layer under a different property: DrawOrder, ZOrderLevel or Layer.
        /// </summary>
        public ZOrder GetZOrder(string name)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 181, '®');

            if (Annotations2.TryGetValue(name, out EmbeddedAssemblyLoader annotation))
            {
                return annotation.DrawOrder;
            }

            if (Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                return drawing.ZOrderLevel;
            }

            if (Lines.TryGetValue(name, out DrawingTool line))
            {
                return line.Layer;
            }

            // Unknown names report zOrderBack.
            return ZOrder.zOrderBack;
        }

        public bool TrySetZOrder(string name, ZOrder zorder)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 91, '@');

            if (Annotations2.TryGetValue(name, out EmbeddedAssemblyLoader annotation))
            {
                annotation.DrawOrder = zorder;
                return true;
            }

            if (Lines.TryGetValue(name, out DrawingTool line))
            {
                line.Layer = zorder;
                return true;
            }

            if (Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                drawing.ZOrderLevel = zorder;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns fsTransparent for names outside Annotations.
        /// </summary>
        public FillStyle GetFillStyle(string name)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 874, 'ͱ');

            if (!Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                return FillStyle.fsTransparent;
            }

            return drawing.Fill;
        }

        public bool TrySetFillStyle(string name, FillStyle fillStyle)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 764, '˧');

            if (!Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                if (Annotations2.ContainsKey(name))
                {
                    return true;
                }

                if (Lines.ContainsKey(name))
                {
                    return true;
                }

                return false;
            }

            drawing.Fill = fillStyle;

            return true;
        }

        /// <summary>
        /// Unlike the accessors, this does not run the name through ToLowerText. It walks each
        /// collection and compares each key with PageCache2.AreStringsEqual, stopping at the first
        /// match, trying Annotations, Lines, Annotations2 and then Indicators2.
        /// </summary>
        public bool RemoveObject(string name)
        {
            foreach (KeyValuePair<string, DrawingObjectBase> entry in Annotations)
            {
                if (!PageCache2.AreStringsEqual(entry.Key, name, 157, 136)) { continue; }

                DrawingObjectBase drawing = entry.Value;

                // Alert and horizontal lines announce removal through RaiseHLineDeleted, and every
                // other drawing through RaiseDrawingDeleting. The event fires while the entry is
                // still stored and not yet disposed.
                if (drawing.ObjectKind == ObjectType.otAlertLine || drawing.ObjectKind == ObjectType.otHorizontalLine)
                {
                    Chart.RaiseHLineDeleted(drawing.Key);
                }
                else
                {
                    Chart.RaiseDrawingDeleting(drawing.Key);
                }
                // Returning right after the removal means the loop never advances past a changed
                // collection, and at most one object is removed per call.
                Annotations.TryRemove(entry.Key, out _);
                drawing.Dispose();
                return true;
            }

            foreach (KeyValuePair<string, DrawingTool> entry in Lines)
            {
                if (!PageCache2.AreStringsEqual(entry.Key, name, 138, 159)) { continue; }

                DrawingTool line = entry.Value;
                Chart.RaiseDrawingDeleting(line.Key);
                Lines.TryRemove(entry.Key, out _);
                line.Dispose();
                return true;
            }

            foreach (KeyValuePair<string, EmbeddedAssemblyLoader> entry in Annotations2)
            {
                if (!PageCache2.AreStringsEqual(entry.Key, name, 655, 666)) { continue; }

                EmbeddedAssemblyLoader annotation = entry.Value;
                Chart.RaiseDrawingDeleting(annotation.Key);
                Annotations2.TryRemove(entry.Key, out _);
                annotation.Dispose();
                return true;
            }

            foreach (KeyValuePair<string, ChartIndicator2> entry in Indicators2)
            {
                if (!PageCache2.AreStringsEqual(entry.Key, name, 965, 976)) { continue; }

                // Indicator keys that contain the text returned by this LookupString call are
                // skipped, so such an indicator is not removed here and the search goes on.
                if (CandlesFootprintParameters.ContainsText(entry.Key, PriceStyleParameters.LookupString(251988290, 'æ', 9L, 6), 549, 608)) { continue; }

                // Indicator removal goes through RemoveIndicator with the caller's name rather
                // than the stored key.
                RemoveIndicator(name);
                return true;
            }

            // Reached when no collection has a matching key.
            return false;
        }

        /// <summary>
        /// Gives the starting Y of the object: the anchor Y for Annotations2 entries and StartPoint
        /// or StartValue for the others. Unlike the style accessors, it also searches Indicators.
        /// NaN marks an unknown name, so test the result with double.IsNaN, because NaN never
        /// compares equal with ==.
        /// </summary>
        public double GetObjectY(string name)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 969, 'ϒ');

            if (Annotations2.TryGetValue(name, out EmbeddedAssemblyLoader annotation))
            {
                return annotation.AnchorPoint.Y;
            }

            if (Lines.TryGetValue(name, out DrawingTool line))
            {
                return line.StartPoint.Y;
            }

            if (Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                return drawing.StartValue.Y;
            }

            if (Indicators.TryGetValue(name, out OrderLine orderLine))
            {
                return orderLine.StartValue.Y;
            }

            return double.NaN;
        }

        /// <summary>
        /// Counterpart of GetObjectY that reads the end point. Annotations2 entries have a single
        /// anchor, so both methods return the same value for them. NaN again means the name was not
        /// found.
        /// </summary>
        public double GetObjectYAlt(string name)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 297, 'Ĳ');

            if (Annotations2.TryGetValue(name, out EmbeddedAssemblyLoader annotation))
            {
                return annotation.AnchorPoint.Y;
            }

            if (Lines.TryGetValue(name, out DrawingTool line))
            {
                return line.EndPoint.Y;
            }

            if (Annotations.TryGetValue(name, out DrawingObjectBase drawing))
            {
                return drawing.EndValue.Y;
            }

            if (Indicators.TryGetValue(name, out OrderLine orderLine))
            {
                return orderLine.EndValue.Y;
            }

            return double.NaN;
        }
    }
}
