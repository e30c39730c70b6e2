/*
 * Reads and writes display properties (line style, line width, z-order, fill style and vertical
 * position) of chart objects that the cache keeps in several name-keyed dictionaries, and removes
 * objects by name. Each accessor probes the dictionaries in a fixed order and acts on the first
 * one that holds the name, so a name stored in more than one dictionary resolves to whichever
 * comes first for that method. Getters fall back to a default value when no dictionary matches,
 * and setters return false. RemoveObject detaches a match from Chart, drops it from its dictionary
 * and then disposes it.
 */
using StockChartDX;
using System;
using System.Collections.Generic;

namespace App.Charting
{
    internal sealed partial class ChartCache : IDisposable
    {
        /// <summary>
        /// Only Areas is consulted, so a name held in Drawings or Overlays gets Solid, exactly like
        /// an unknown name; Solid alone does not tell the caller the name exists.
        /// </summary>
        public LineStyle GetLineStyle(string name)
        {
            ChartObjectBase chartObject;
            bool flag = Areas.TryGetValue(name, out chartObject);
            LineStyle result;
            if (flag)
            {
                result = chartObject.LineStyle;
            }
            else
            {
                result = LineStyle.Solid;
            }
            return result;
        }

        /// <summary>
        /// Only an Areas entry receives the new style. A name found only in Drawings or Overlays
        /// still yields true with nothing written, and false means none of the three dictionaries
        /// holds it; Series and AnnotationObjects are not searched.
        /// </summary>
        public bool SetLineStyle(string name, LineStyle lineStyle)
        {
            ChartObjectBase chartObject;
            bool flag = Areas.TryGetValue(name, out chartObject);
            bool result;
            if (flag)
            {
                chartObject.LineStyle = lineStyle;
                result = true;
            }
            else
            {
                bool flag2 = Drawings.ContainsKey(name);
                if (flag2)
                {
                    result = true;
                }
                else
                {
                    bool flag3 = Overlays.ContainsKey(name);
                    if (flag3)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 0 comes back for every name not in Areas, drawings and overlays included, so 0 is only a
        /// real width when the caller knows the name is an area.
        /// </summary>
        public int GetLineWidth(string name)
        {
            ChartObjectBase chartObject;
            bool flag = Areas.TryGetValue(name, out chartObject);
            int result;
            if (flag)
            {
                result = chartObject.LineWidth;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Same lookup chain as SetLineStyle: an area is updated, a drawing or overlay name is
        /// acknowledged with true without a write, and anything else gives false.
        /// </summary>
        public bool SetLineWidth(string name, int lineWidth)
        {
            ChartObjectBase chartObject;
            bool flag = Areas.TryGetValue(name, out chartObject);
            bool result;
            if (flag)
            {
                chartObject.LineWidth = lineWidth;
                result = true;
            }
            else
            {
                bool flag2 = Drawings.ContainsKey(name);
                if (flag2)
                {
                    result = true;
                }
                else
                {
                    bool flag3 = Overlays.ContainsKey(name);
                    if (flag3)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Probe order is Drawings, then Areas, then Overlays. For example, a name present in both
        /// Drawings and Areas returns the marker's z-order and never reaches the area.
        /// </summary>
        public ZOrder GetZOrder(string name)
        {
            MarkerElement marker;
            bool flag = Drawings.TryGetValue(name, out marker);
            ZOrder result;
            if (flag)
            {
                result = marker.ZOrder;
            }
            else
            {
                ChartObjectBase chartObject;
                bool flag2 = Areas.TryGetValue(name, out chartObject);
                if (flag2)
                {
                    result = chartObject.ZOrder;
                }
                else
                {
                    ChartElement element;
                    bool flag3 = Overlays.TryGetValue(name, out element);
                    if (flag3)
                    {
                        result = element.ZOrder;
                    }
                    else
                    {
                        // zOrderBack for a missing name looks the same as an object that really
                        // sits at the back.
                        result = ZOrder.zOrderBack;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The order here is Drawings, Overlays, Areas, which differs from GetZOrder. If a name is
        /// in both Areas and Overlays, this writes the overlay while GetZOrder reads the area, so a
        /// read after the write returns the area's unchanged value.
        /// </summary>
        public bool SetZOrder(string name, ZOrder zOrder)
        {
            MarkerElement marker;
            bool flag = Drawings.TryGetValue(name, out marker);
            bool result;
            if (flag)
            {
                marker.ZOrder = zOrder;
                result = true;
            }
            else
            {
                ChartElement element;
                bool flag2 = Overlays.TryGetValue(name, out element);
                if (flag2)
                {
                    element.ZOrder = zOrder;
                    result = true;
                }
                else
                {
                    ChartObjectBase chartObject;
                    bool flag3 = Areas.TryGetValue(name, out chartObject);
                    if (flag3)
                    {
                        chartObject.ZOrder = zOrder;
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only Areas is consulted; any other name reads as fsTransparent.
        /// </summary>
        public FillStyle GetFillStyle(string name)
        {
            ChartObjectBase chartObject;
            bool flag = Areas.TryGetValue(name, out chartObject);
            FillStyle result;
            if (flag)
            {
                result = chartObject.FillStyle;
            }
            else
            {
                result = FillStyle.fsTransparent;
            }
            return result;
        }

        /// <summary>
        /// Same chain as the other area-only setters: Areas is written, Drawings and Overlays only
        /// produce true, otherwise false.
        /// </summary>
        public bool SetFillStyle(string name, FillStyle fillStyle)
        {
            ChartObjectBase chartObject;
            bool flag = Areas.TryGetValue(name, out chartObject);
            bool result;
            if (flag)
            {
                chartObject.FillStyle = fillStyle;
                result = true;
            }
            else
            {
                bool flag2 = Drawings.ContainsKey(name);
                if (flag2)
                {
                    result = true;
                }
                else
                {
                    bool flag3 = Overlays.ContainsKey(name);
                    if (flag3)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the accessors, which use exact key lookup, removal scans every key and compares
        /// it with PriceRange.IsSameText, so cost grows with the number of entries. Dictionaries
        /// are searched in the order Areas, Overlays, Drawings, Series, and the first match ends
        /// the call.
        /// </summary>
        public bool RemoveObject(string name)
        {
            foreach (KeyValuePair<string, ChartObjectBase> keyValuePair in Areas)
            {
                bool flag = PriceRange.IsSameText(keyValuePair.Key, name, 954, 'Ϣ');
                if (flag)
                {
                    ChartObjectBase chartObject = keyValuePair.Value;
                    // Alert lines and horizontal lines also have a line alert registered on Chart
                    // under the same Id, which is cleared before the object itself is removed.
                    bool flag2 = chartObject.ObjectType == ObjectType.otAlertLine || chartObject.ObjectType == ObjectType.otHorizontalLine;
                    if (flag2)
                    {
                        Chart.RemoveLineAlert(chartObject.Id);
                    }
                    // Steps run as detach from Chart, remove from the dictionary, then dispose,
                    // and the method returns at once so the foreach never continues over a changed
                    // collection.
                    Chart.RemoveObjectById(chartObject.Id);
                    // The stored key is removed rather than the caller's name, because the match
                    // came from IsSameText and the two strings may differ.
                    Areas.TryRemove(keyValuePair.Key, out _);
                    chartObject.Dispose();
                    return true;
                }
            }
            foreach (KeyValuePair<string, ChartElement> keyValuePair2 in Overlays)
            {
                // Overlays follow the same detach, remove, dispose sequence, without any line
                // alert step.
                bool flag3 = PriceRange.IsSameText(keyValuePair2.Key, name, 156, 'Ä');
                if (flag3)
                {
                    ChartElement element = keyValuePair2.Value;
                    Chart.RemoveObjectById(element.Id);
                    Overlays.TryRemove(keyValuePair2.Key, out _);
                    element.Dispose();
                    return true;
                }
            }
            foreach (KeyValuePair<string, MarkerElement> keyValuePair3 in Drawings)
            {
                // Drawings are handled the same way as overlays.
                bool flag4 = PriceRange.IsSameText(keyValuePair3.Key, name, 426, 'ǲ');
                if (flag4)
                {
                    MarkerElement marker = keyValuePair3.Value;
                    Chart.RemoveObjectById(marker.Id);
                    Drawings.TryRemove(keyValuePair3.Key, out _);
                    marker.Dispose();
                    return true;
                }
            }
            // Series entries are neither removed from the dictionary nor disposed here. A matching
            // key that does not contain the text returned by SeriesInfo.GetString is handed to
            // SelectObject and reported as true; a matching key that does contain it is skipped
            // and the scan goes on.
            foreach (KeyValuePair<string, ChartDrawingObject> keyValuePair4 in Series)
            {
                bool flag5 = PriceRange.IsSameText(keyValuePair4.Key, name, 1023, 'Χ');
                if (flag5)
                {
                    bool flag6 = !LocalizedStrings.ContainsText(keyValuePair4.Key, SeriesInfo.GetString(8L, 636144690, 3), 891, 797);
                    if (flag6)
                    {
                        // The caller's name is passed on, not the stored key that matched.
                        SelectObject(name);
                        return true;
                    }
                }
            }
            // false means no dictionary had a match that led to removal or selection.
            return false;
        }

        /// <summary>
        /// Probe order is Drawings, Overlays, Areas, AnnotationObjects. A marker has a single
        /// Point, while the other kinds report the Y of their start point.
        /// </summary>
        public double GetY(string name)
        {
            MarkerElement marker;
            bool flag = Drawings.TryGetValue(name, out marker);
            double y;
            if (flag)
            {
                y = marker.Point.Y;
            }
            else
            {
                ChartElement element;
                bool flag2 = Overlays.TryGetValue(name, out element);
                if (flag2)
                {
                    y = element.StartPoint.Y;
                }
                else
                {
                    ChartObjectBase chartObject;
                    bool flag3 = Areas.TryGetValue(name, out chartObject);
                    if (flag3)
                    {
                        y = chartObject.StartPoint.Y;
                    }
                    else
                    {
                        SeriesElement seriesElement;
                        bool flag4 = AnnotationObjects.TryGetValue(name, out seriesElement);
                        if (flag4)
                        {
                            y = seriesElement.StartPoint.Y;
                        }
                        else
                        {
                            // NaN marks an unknown name. Test it with double.IsNaN, because NaN
                            // compares unequal even to itself.
                            y = double.NaN;
                        }
                    }
                }
            }
            return y;
        }

        /// <summary>
        /// Same probe order as GetY, but reads end points. For a marker the result equals GetY,
        /// since a marker has only its one Point.
        /// </summary>
        public double GetAltY(string name)
        {
            MarkerElement marker;
            bool flag = Drawings.TryGetValue(name, out marker);
            double y;
            if (flag)
            {
                y = marker.Point.Y;
            }
            else
            {
                ChartElement element;
                bool flag2 = Overlays.TryGetValue(name, out element);
                if (flag2)
                {
                    // An overlay's EndPoint is used here, where GetY reads its StartPoint.
                    y = element.EndPoint.Y;
                }
                else
                {
                    ChartObjectBase chartObject;
                    bool flag3 = Areas.TryGetValue(name, out chartObject);
                    if (flag3)
                    {
                        y = chartObject.EndPoint.Y;
                    }
                    else
                    {
                        SeriesElement seriesElement;
                        bool flag4 = AnnotationObjects.TryGetValue(name, out seriesElement);
                        if (flag4)
                        {
                            y = seriesElement.EndPoint.Y;
                        }
                        else
                        {
                            y = double.NaN;
                        }
                    }
                }
            }
            return y;
        }

        /// <summary>
        /// Writes the same field GetY reads, found in the same order, so GetY on the same name
        /// returns value afterwards. End points are not touched, so GetAltY stays unchanged for
        /// every kind except markers.
        /// </summary>
        public bool SetY(string name, double value)
        {
            MarkerElement marker;
            bool flag = Drawings.TryGetValue(name, out marker);
            bool result;
            if (flag)
            {
                marker.Point.Y = value;
                result = true;
            }
            else
            {
                ChartElement element;
                bool flag2 = Overlays.TryGetValue(name, out element);
                if (flag2)
                {
                    element.StartPoint.Y = value;
                    result = true;
                }
                else
                {
                    ChartObjectBase chartObject;
                    bool flag3 = Areas.TryGetValue(name, out chartObject);
                    if (flag3)
                    {
                        chartObject.StartPoint.Y = value;
                        result = true;
                    }
                    else
                    {
                        SeriesElement seriesElement;
                        bool flag4 = AnnotationObjects.TryGetValue(name, out seriesElement);
                        if (flag4)
                        {
                            seriesElement.StartPoint.Y = value;
                            result = true;
                        }
                        else
                        {
                            // false means none of the four dictionaries holds the name and nothing
                            // was written.
                            result = false;
                        }
                    }
                }
            }
            return result;
        }
    }
}
