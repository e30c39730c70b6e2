/*
 * Resolves a chart object by name across five keyed collections (Panels, Overlays, Indicators,
 * Markers and Annotations) and reads or writes its type, font, anchor points, editable flag, text
 * or color. Each accessor first normalizes the name with HeatmapSeries.NormalizeKey, then probes
 * the collections in its own fixed order, so a name held in more than one collection resolves to
 * the first match. RemoveNamedItems relies on GetPanelNames to turn a tag into a list of panel
 * aliases, removes each alias from this calculator and from Chart, and then updates the layout
 * once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using unvell.D2DLib;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class AxisScaleCalculator : IDisposable
    {
        /// <summary>
        /// Probe order is Panels, Overlays, Indicators, Markers, Annotations. Markers and
        /// annotations carry no type of their own, so they map to otText and otOrder, and an
        /// unknown name gives otUndefined.
        /// </summary>
        public ObjectType GetObjectType(string name)
        {
            // Every public lookup here normalizes the name first.
            name = HeatmapSeries.NormalizeKey<string>(name, 908, 'ϙ');
            if (this.Panels.TryGetValue(name, out var panel))
            {
                return panel.Kind;
            }
            if (this.Overlays.TryGetValue(name, out var overlay))
            {
                return overlay.Type;
            }
            if (this.Indicators.TryGetValue(name, out var indicator))
            {
                return indicator.Type;
            }
            if (this.Markers.ContainsKey(name))
            {
                return ObjectType.otText;
            }
            return this.Annotations.ContainsKey(name) ? ObjectType.otOrder : ObjectType.otUndefined;
        }

        /// <summary>
        /// Panels, overlays and annotations report success without storing the font. For indicators
        /// and markers the previous font is disposed before the new one is assigned, so the stored
        /// object takes ownership of the passed Font. A null font clears the slot after disposing
        /// the old one.
        /// </summary>
        public bool SetFont(string name, Font font)
        {
            name = HeatmapSeries.NormalizeKey<string>(name, 256, 'ŕ');
            if (this.Panels.ContainsKey(name))
            {
                return true;
            }
            if (this.Overlays.ContainsKey(name))
            {
                return true;
            }
            if (this.Annotations.ContainsKey(name))
            {
                return true;
            }
            if (this.Indicators.TryGetValue(name, out var indicator))
            {
                Font oldFont = indicator.Font;
                if (oldFont != null)
                {
                    oldFont.Dispose();
                }
                indicator.Font = font;
                return true;
            }
            if (this.Markers.TryGetValue(name, out var marker))
            {
                Font oldMarkerFont = marker.Font;
                if (oldMarkerFont != null)
                {
                    oldMarkerFont.Dispose();
                }
                marker.Font = font;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the first panel whose MatchesTag accepts the tag is used, and its aliases become
        /// the result. With no match the result is an empty list, never null.
        /// </summary>
        public List<string> GetPanelNames(string tag)
        {
            var filter = new AxisScaleCalculator.TagFilter();
            filter.Tag = tag;
            var panel = Enumerable.FirstOrDefault(Enumerable.Where(this.Panels.Values, filter.MatchesTag));
            if (panel == null)
            {
                return new List<string>();
            }
            return Enumerable.ToList<string>(panel.GetAliases());
        }

        /// <summary>
        /// Returns false when there is no Chart or the tag yields no names.
        /// </summary>
        public bool RemoveNamedItems(string tag)
        {
            if (this.Chart == null)
            {
                return false;
            }
            List<string> names = this.GetPanelNames(tag);
            if (names == null || names.Count < 1)
            {
                return false;
            }
            foreach (string panelName in names)
            {
                // Aliases missing from Panels, or mapped to a null panel, are skipped without
                // touching the chart.
                if (!this.Panels.TryGetValue(panelName, out var panel) || panel == null)
                {
                    continue;
                }
                // A nonzero RemoveLayer result skips the min-value carry-over and reselection for
                // that name. The panel is still removed from Chart either way.
                int removed = this.RemoveLayer(panelName);
                this.Chart.RemovePanel(panelName);
                if (removed != 0)
                {
                    continue;
                }
                // With more than one panel left, this calculator's MinValue is copied to the
                // calculator at the index FindPanelIndex returns for the rounded MinValue (skipped
                // on -1), and the panel at SelectedIndex is reselected.
                if (this.Chart.GetPanelCount() > 1)
                {
                    int index = this.Chart.FindPanelIndex((int)MathHelpers.Round(this.MinValue, 530, 592));
                    if (index != -1)
                    {
                        this.Chart.ScaleCalculators[index].MinValue = this.MinValue;
                    }
                    this.Chart.SelectPanel(this.SelectedIndex);
                }
            }
            // Layout is refreshed once after the loop, and true is returned even if every alias
            // was skipped.
            this.Chart.UpdateLayout(false);
            return true;
        }

        /// <summary>
        /// Only indicators and markers hold fonts. Panels, overlays, annotations and unknown names
        /// give null. The returned instance is the stored one, which a later SetFont call disposes.
        /// </summary>
        public Font GetFont(string name)
        {
            name = HeatmapSeries.NormalizeKey<string>(name, 516, 'ɑ');
            if (this.Panels.ContainsKey(name))
            {
                return null;
            }
            if (this.Overlays.ContainsKey(name))
            {
                return null;
            }
            if (this.Annotations.ContainsKey(name))
            {
                return null;
            }
            if (this.Indicators.TryGetValue(name, out var indicator))
            {
                return indicator != null ? indicator.Font : null;
            }
            if (this.Markers.TryGetValue(name, out var marker))
            {
                return marker != null ? marker.Font : null;
            }
            return null;
        }

        /// <summary>
        /// Checks Markers, Overlays, Indicators and Panels. A name present only in Annotations
        /// gives false.
        /// </summary>
        public bool HasName(string name)
        {
            name = HeatmapSeries.NormalizeKey<string>(name, 578, 'ȗ');
            if (this.Markers.ContainsKey(name))
            {
                return true;
            }
            if (this.Overlays.ContainsKey(name))
            {
                return true;
            }
            if (this.Indicators.ContainsKey(name))
            {
                return true;
            }
            if (this.Panels.ContainsKey(name))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A marker has a single position, so its end point is PointD.NaN. Panels and unknown names
        /// give null rather than a pair.
        /// </summary>
        public AxisScaleCalculator.PointPair GetPoints(string name)
        {
            name = HeatmapSeries.NormalizeKey<string>(name, 942, 'ϻ');
            if (this.Markers.TryGetValue(name, out var marker))
            {
                return new AxisScaleCalculator.PointPair(marker.Position, PointD.NaN);
            }
            if (this.Overlays.TryGetValue(name, out var overlay))
            {
                return new AxisScaleCalculator.PointPair(overlay.StartPoint, overlay.EndPoint);
            }
            if (this.Indicators.TryGetValue(name, out var indicator))
            {
                return new AxisScaleCalculator.PointPair(indicator.StartPoint, indicator.EndPoint);
            }
            if (this.Annotations.TryGetValue(name, out var annotation))
            {
                return new AxisScaleCalculator.PointPair(annotation.StartPoint, annotation.EndPoint);
            }
            return null;
        }

        /// <summary>
        /// The int X values are widened to doubles. Unlike the getters, this returns false when
        /// Chart is null, even for a known name.
        /// </summary>
        public bool SetPoints(string name, int startX, double startY, int endX, double endY)
        {
            name = HeatmapSeries.NormalizeKey<string>(name, 942, 'ϻ');
            if (this.Chart == null)
            {
                return false;
            }
            if (this.Markers.TryGetValue(name, out var marker))
            {
                // Markers use only the start point; the end arguments are ignored.
                marker.Position.Y = startY;
                marker.Position.X = startX;
                marker.Invalidate();
                return true;
            }
            if (this.Overlays.TryGetValue(name, out var overlay))
            {
                overlay.StartPoint = new PointD(startX, startY);
                overlay.EndPoint = new PointD(endX, endY);
                // Overlays are recalculated from the new points before being invalidated so the
                // redraw uses the updated geometry.
                overlay.Recalculate();
                overlay.Invalidate();
                return true;
            }
            if (this.Indicators.TryGetValue(name, out var indicator))
            {
                indicator.StartPoint = new PointD(startX, startY);
                indicator.EndPoint = new PointD(endX, endY);
                indicator.Recalculate();
                // Indicators are recalculated but not invalidated here. A horizontal line also
                // pushes startY as its value when it is a ChartItem; for example, SetPoints(n, 0,
                // 101.5, 10, 99) sets the value to 101.5 and ignores endY for that value.
                if (indicator.Type == ObjectType.otHorizontalLine)
                {
                    AxisScaleCalculator.ChartItem item = (object)indicator as AxisScaleCalculator.ChartItem;
                    if (item != null)
                    {
                        item.SetValue(startY);
                    }
                }
                return true;
            }
            // Panels accept the call without changing anything, while annotations are not handled
            // and give false.
            if (this.Panels.ContainsKey(name))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Annotations and unknown names report false.
        /// </summary>
        public bool GetFlag(string name)
        {
            name = HeatmapSeries.NormalizeKey<string>(name, 64, '\u0015');
            if (this.Markers.TryGetValue(name, out var marker))
            {
                return marker.IsEditable;
            }
            if (this.Overlays.TryGetValue(name, out var overlay))
            {
                return overlay.IsEditable;
            }
            if (this.Indicators.TryGetValue(name, out var indicator))
            {
                return indicator.IsEditable;
            }
            if (this.Panels.TryGetValue(name, out var panel))
            {
                return panel.IsEditable;
            }
            return false;
        }

        /// <summary>
        /// Only markers and overlays carry text. Every other name, known or not, gives an empty
        /// string.
        /// </summary>
        public string GetText(string name)
        {
            name = HeatmapSeries.NormalizeKey<string>(name, 1014, 'Σ');
            if (this.Markers.TryGetValue(name, out var marker))
            {
                return marker.Text;
            }
            if (this.Overlays.TryGetValue(name, out var overlay))
            {
                return overlay.Text;
            }
            return string.Empty;
        }

        public bool SetText(string name, string text)
        {
            name = HeatmapSeries.NormalizeKey<string>(name, 447, 'Ǫ');
            // A null entry under the key falls through to the next collection instead of throwing.
            // The text itself may be null.
            if (this.Markers.TryGetValue(name, out var marker) && marker != null)
            {
                marker.Text = text;
                return true;
            }
            if (this.Overlays.TryGetValue(name, out var overlay) && overlay != null)
            {
                overlay.Text = text;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overlays compute their color through GetColor(), while markers and indicators expose a
        /// stored Color. Panels, annotations and unknown names give Transparent.
        /// </summary>
        public D2DColor GetColor(string name)
        {
            name = HeatmapSeries.NormalizeKey<string>(name, 143, 'Ú');
            if (this.Markers.TryGetValue(name, out var marker))
            {
                return marker.Color;
            }
            if (this.Overlays.TryGetValue(name, out var overlay))
            {
                return overlay.GetColor();
            }
            if (this.Indicators.TryGetValue(name, out var indicator))
            {
                return indicator.Color;
            }
            return D2DColor.Transparent;
        }
    }
}
