/*
 * Resolves a chart object by name across the cache's five name-keyed collections (Series,
 * Overlays, Areas, Drawings, AnnotationObjects) and reads or changes its type, font, points,
 * visibility, text or colour. Each method probes the collections in its own fixed order and acts
 * on the first hit, so a name present in two collections is handled by whichever is checked first.
 * Members that a kind of object lacks are answered with a neutral result: null, empty string,
 * Transparent or false. SelectObject is the exception: it removes every series in a name's alias
 * group and then tells the owning chart to rebuild its panels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class ChartCache : IDisposable
    {
        /// <summary>
        /// Probes Series, Overlays, Areas, Drawings and then AnnotationObjects. Drawings and
        /// annotations have no stored type, so every entry there reports otTextArea or otOrder
        /// respectively. An unknown name gives otUndefined.
        /// </summary>
        public ObjectType GetObjectType(string name)
        {
            ChartDrawingObject series;
            if (this.Series.TryGetValue(name, out series))
                return series.Kind;
            ChartElement overlay;
            if (this.Overlays.TryGetValue(name, out overlay))
                return overlay.Type;
            ChartObjectBase area;
            if (this.Areas.TryGetValue(name, out area))
                return area.Type;
            if (this.Drawings.ContainsKey(name))
                return ObjectType.otTextArea;
            if (this.AnnotationObjects.ContainsKey(name))
                return ObjectType.otOrder;
            return ObjectType.otUndefined;
        }

        /// <summary>
        /// Series, overlays and annotations report success without storing the font. For areas and
        /// drawings, the previous font is disposed before the new one is assigned, so the element
        /// then owns the passed font and the caller must not dispose it.
        /// </summary>
        public bool SetFont(string name, Font font)
        {
            if (this.Series.ContainsKey(name))
                return true;
            if (this.Overlays.ContainsKey(name))
                return true;
            if (this.AnnotationObjects.ContainsKey(name))
                return true;
            ChartObjectBase area;
            if (this.Areas.TryGetValue(name, out area))
            {
                Font oldFont = area.Font;
                if (oldFont != null)
                    oldFont.Dispose();
                area.Font = font;
                return true;
            }
            MarkerElement marker;
            if (this.Drawings.TryGetValue(name, out marker))
            {
                Font oldFont = marker.Font;
                if (oldFont != null)
                    oldFont.Dispose();
                marker.Font = font;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a filter on the name and takes the first series it matches, returning that
        /// series' aliases. When nothing matches, an empty list is returned rather than null.
        /// </summary>
        public List<string> GetGroupNames(string name)
        {
            FilterContext filter = new FilterContext();
            filter.Name = name;
            ChartDrawingObject match = this.Series.Values.Where(filter.Matches).FirstOrDefault();
            if (match == null)
                return new List<string>();
            return match.GetAliases().ToList();
        }

        /// <summary>
        /// Despite the name, this removes each series in the name's alias group from the cache and
        /// notifies the chart. It returns false without doing anything when there is no chart or
        /// the group is empty.
        /// </summary>
        public bool SelectObject(string name)
        {
            if (this.Chart == null)
                return false;
            List<string> groupNames = this.GetGroupNames(name);
            if (groupNames == null || groupNames.Count < 1)
                return false;
            foreach (string seriesName in groupNames)
            {
                ChartDrawingObject series;
                // Aliases that are not in Series, or that map to a null entry, are skipped, so a
                // partly stale alias list still processes the rest.
                if (!this.Series.TryGetValue(seriesName, out series) || series == null)
                    continue;
                int removed = this.RemoveSeries(seriesName);
                this.Chart.OnSeriesRemoved(seriesName);
                // Panel realignment runs only when RemoveSeries reports a nonzero count and more
                // than one panel exists. It finds the panel whose top matches this cache's rounded
                // ChartTop and copies ChartTop onto it; -1 means no panel matched.
                if (removed != 0 && this.Chart.GetPanelCount() > 1)
                {
                    int index = this.Chart.GetPanelIndexByTop((int)KagiSeriesRenderer.RoundPrice(this.ChartTop, 'r', 101));
                    if (index != -1)
                        this.Chart.PanelCaches[index].ChartTop = this.ChartTop;
                    this.Chart.SetActivePanel(this.ActiveCount);
                }
            }
            // Panels are refreshed once, after the whole group has been processed, and not once
            // per removed series.
            this.Chart.UpdatePanels(false);
            return true;
        }

        /// <summary>
        /// Mirrors SetFont: only areas and drawings carry a font. Null is returned for every other
        /// kind, for unknown names and for null entries.
        /// </summary>
        public Font GetFont(string name)
        {
            if (this.Series.ContainsKey(name))
                return null;
            if (this.Overlays.ContainsKey(name))
                return null;
            if (this.AnnotationObjects.ContainsKey(name))
                return null;
            ChartObjectBase area;
            if (this.Areas.TryGetValue(name, out area))
            {
                if (area == null)
                    return null;
                return area.Font;
            }
            MarkerElement marker;
            if (this.Drawings.TryGetValue(name, out marker))
            {
                if (marker == null)
                    return null;
                return marker.Font;
            }
            return null;
        }

        /// <summary>
        /// AnnotationObjects is not consulted here, so an annotation name yields false even though
        /// GetObjectType reports otOrder for it.
        /// </summary>
        public bool HasObject(string name)
        {
            if (this.Drawings.ContainsKey(name))
                return true;
            if (this.Overlays.ContainsKey(name))
                return true;
            if (this.Areas.ContainsKey(name))
                return true;
            if (this.Series.ContainsKey(name))
                return true;
            return false;
        }

        /// <summary>
        /// A drawing has a single anchor, so its second point is PointD.NaN. Null, not an empty
        /// segment, signals an unknown name.
        /// </summary>
        public LineSegment GetPointPair(string name)
        {
            MarkerElement marker;
            if (this.Drawings.TryGetValue(name, out marker))
                return new LineSegment(marker.Position, PointD.NaN);
            ChartElement overlay;
            if (this.Overlays.TryGetValue(name, out overlay))
                return new LineSegment(overlay.Point1, overlay.Point2);
            ChartObjectBase area;
            if (this.Areas.TryGetValue(name, out area))
                return new LineSegment(area.Point1, area.Point2);
            SeriesElement annotation;
            if (this.AnnotationObjects.TryGetValue(name, out annotation))
                return new LineSegment(annotation.Point1, annotation.Point2);
            return null;
        }

        /// <summary>
        /// The integer x values become the X of double-based points. Drawings use only x1 and y1,
        /// and the later pair is ignored. A missing Chart makes every call fail, even for objects
        /// that never touch it.
        /// </summary>
        public bool SetPoints(string name, int x1, double y1, int x2, double y2)
        {
            if (this.Chart == null)
                return false;
            MarkerElement marker;
            if (this.Drawings.TryGetValue(name, out marker))
            {
                // Both coordinates are written before UpdatePosition, so the marker recomputes
                // from the complete new anchor.
                marker.Position.Y = y1;
                marker.Position.X = x1;
                marker.UpdatePosition();
                return true;
            }
            ChartElement overlay;
            if (this.Overlays.TryGetValue(name, out overlay))
            {
                overlay.Point1 = new PointD(x1, y1);
                overlay.Point2 = new PointD(x2, y2);
                // Derived point data is recomputed from the new endpoints before Invalidate
                // requests a redraw that uses it.
                overlay.UpdatePoints();
                overlay.Invalidate();
                return true;
            }
            ChartObjectBase area;
            if (this.Areas.TryGetValue(name, out area))
            {
                area.Point1 = new PointD(x1, y1);
                area.Point2 = new PointD(x2, y2);
                area.UpdatePoints();
                // Horizontal lines also receive y1 as their price after the point update. The cast
                // is checked, so an otHorizontalLine area of another class only gets its points
                // changed.
                if (area.Type == ObjectType.otHorizontalLine)
                {
                    FontHelper horizontalLine = (object)area as FontHelper;
                    if (horizontalLine != null)
                        horizontalLine.SetPrice(y1);
                }
                return true;
            }
            // Series cannot be repositioned this way; the call reports success without changing
            // them.
            if (this.Series.ContainsKey(name))
                return true;
            return false;
        }

        /// <summary>
        /// Annotations and unknown names both read as not visible.
        /// </summary>
        public bool IsVisible(string name)
        {
            MarkerElement marker;
            if (this.Drawings.TryGetValue(name, out marker))
                return marker.Visible;
            ChartElement overlay;
            if (this.Overlays.TryGetValue(name, out overlay))
                return overlay.Visible;
            ChartObjectBase area;
            if (this.Areas.TryGetValue(name, out area))
                return area.Visible;
            ChartDrawingObject series;
            if (this.Series.TryGetValue(name, out series))
                return series.IsVisible;
            return false;
        }

        /// <summary>
        /// Only drawings and overlays hold text. Areas, series, annotations and unknown names give
        /// string.Empty.
        /// </summary>
        public string GetText(string name)
        {
            MarkerElement marker;
            if (this.Drawings.TryGetValue(name, out marker))
                return marker.Text;
            ChartElement overlay;
            if (this.Overlays.TryGetValue(name, out overlay))
                return overlay.Text;
            return string.Empty;
        }

        public bool SetText(string name, string text)
        {
            MarkerElement marker;
            // A drawing key with a null entry falls through to the overlay lookup and, failing
            // that, returns false.
            if (this.Drawings.TryGetValue(name, out marker) && marker != null)
            {
                marker.Text = text;
                return true;
            }
            ChartElement overlay;
            if (this.Overlays.TryGetValue(name, out overlay))
            {
                // A null overlay entry still returns true, although no text is stored.
                if (overlay != null)
                    overlay.Text = text;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overlays expose colour through GetColor rather than a property. Series, annotations and
        /// unknown names give Transparent.
        /// </summary>
        public D2DColor GetColor(string name)
        {
            MarkerElement marker;
            if (this.Drawings.TryGetValue(name, out marker))
                return marker.Color;
            ChartElement overlay;
            if (this.Overlays.TryGetValue(name, out overlay))
                return overlay.GetColor();
            ChartObjectBase area;
            if (this.Areas.TryGetValue(name, out area))
                return area.Color;
            return D2DColor.Transparent;
        }

        /// <summary>
        /// Only drawings, overlays and areas accept a colour. Series and annotations return false,
        /// like unknown names.
        /// </summary>
        public bool SetColor(string name, D2DColor color)
        {
            MarkerElement marker;
            if (this.Drawings.TryGetValue(name, out marker))
            {
                marker.Color = color;
                return true;
            }
            ChartElement overlay;
            if (this.Overlays.TryGetValue(name, out overlay))
            {
                overlay.SetColor(color);
                return true;
            }
            ChartObjectBase area;
            if (this.Areas.TryGetValue(name, out area))
            {
                area.Color = color;
                return true;
            }
            return false;
        }
    }
}
