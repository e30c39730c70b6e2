/*
 * Looks up chart elements by string key across several keyed collections (Lines, Candles, Markers,
 * Labels, plus DrawingCache for coordinates). It can remove an element from the Chart, read or
 * write the Y value of its first or second anchor point, or convert it to a DrawingObject. The
 * coordinate methods normalize the key with NormalizeText first and then probe the collections in
 * a fixed order, so when the same key sits in more than one collection the earlier one wins.
 * RemoveByKey instead scans each collection with KeyEquals and stops at the first match.
 * Coordinate getters return NaN, and setters return false, when no collection holds the key.
 */
using StockChartDX;
using System;
using System.Collections.Generic;

namespace ChartRendering
{
    internal sealed partial class ChartBackgroundRenderer : IDisposable
    {
        /// <summary>
        /// Collections are scanned in the order Lines, Candles, Markers, then Labels. The method
        /// returns true after handling the first matching key, so at most one element is handled
        /// per call, and it returns false when nothing matched. Each branch returns right after
        /// TryRemove, so enumeration never continues over a collection that was just changed.
        /// </summary>
        public bool RemoveByKey(string a)
        {
            foreach (KeyValuePair<string, DrawingObject3> keyValuePair in this.Lines)
            {
                if (!OnExceptionEventArgs.KeyEquals<string, string>(keyValuePair.Key, a, 'È', 129))
                {
                    continue;
                }
                object value = keyValuePair.Value;
                // Alert lines and horizontal lines are removed through RemoveHorizontalLine; every
                // other line kind goes through RemoveObject, both by Id.
                if ((value as DrawingObject3).Kind == ObjectType.otAlertLine || ((DrawingObject3)value).Kind == ObjectType.otHorizontalLine)
                {
                    this.Chart.RemoveHorizontalLine(((DrawingObject3)value).Id);
                }
                else
                {
                    this.Chart.RemoveObject((value as DrawingObject3).Id);
                }
                // For lines, candles and markers alike, the steps run in the same order: chart
                // removal, then removal from the collection, then Dispose.
                this.Lines.TryRemove(keyValuePair.Key, out _);
                (value as DrawingObject3).Dispose();
                return true;
            }

            foreach (KeyValuePair<string, DrawingLayer> keyValuePair in this.Candles)
            {
                if (!OnExceptionEventArgs.KeyEquals<string, string>(keyValuePair.Key, a, 'Ɗ', 451))
                {
                    continue;
                }
                DrawingLayer value = keyValuePair.Value;
                this.Chart.RemoveObject(value.Id);
                this.Candles.TryRemove(keyValuePair.Key, out _);
                value.Dispose();
                return true;
            }

            foreach (KeyValuePair<string, AxisLayer> keyValuePair in this.Markers)
            {
                if (!OnExceptionEventArgs.KeyEquals<string, string>(keyValuePair.Key, a, 'ϲ', 955))
                {
                    continue;
                }
                AxisLayer value = keyValuePair.Value;
                this.Chart.RemoveObject(value.Id);
                this.Markers.TryRemove(keyValuePair.Key, out _);
                value.Dispose();
                return true;
            }

            foreach (KeyValuePair<string, DrawingObject2> keyValuePair in this.Labels)
            {
                if (!OnExceptionEventArgs.KeyEquals<string, string>(keyValuePair.Key, a, '˸', 689))
                {
                    continue;
                }
                // Label keys that contain the resolved string are skipped, and the scan moves on
                // to the next label.
                if (ErrorChannelTool.TextContains<string, string>(keyValuePair.Key, ElementState.ResolveString(1699189214, 8, 0, 't'), 274, 'Ŗ'))
                {
                    continue;
                }
                // A matching label is not taken out of Labels here; the original key is passed to
                // ReselectObjects and the call reports success.
                this.ReselectObjects(a);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the Y of the element's first anchor: Point for a marker, Point1 for a candle,
        /// StartPoint for a line or cached entry. For example, a key held in both Markers and Lines
        /// yields the marker's Point.Y.
        /// </summary>
        public double GetYCoordinate(string a)
        {
            a = RectangleDrawing.NormalizeText<string>(a, 704, 648);
            AxisLayer marker;
            if (this.Markers.TryGetValue(a, out marker))
            {
                return marker.Point.Y;
            }
            DrawingLayer candle;
            if (this.Candles.TryGetValue(a, out candle))
            {
                return candle.Point1.Y;
            }
            DrawingObject3 line;
            if (this.Lines.TryGetValue(a, out line))
            {
                return line.StartPoint.Y;
            }
            LineInfo cached;
            if (this.DrawingCache.TryGetValue(a, out cached))
            {
                return cached.StartPoint.Y;
            }
            // NaN signals a missing key, so callers must test it with double.IsNaN rather than ==,
            // because NaN never equals itself.
            return double.NaN;
        }

        /// <summary>
        /// Counterpart of GetYCoordinate for the second anchor (Point2 or EndPoint). Markers have a
        /// single Point, so for a marker both getters return the same value.
        /// </summary>
        public double GetYPosition(string a)
        {
            a = RectangleDrawing.NormalizeText<string>(a, 842, 770);
            AxisLayer marker;
            if (this.Markers.TryGetValue(a, out marker))
            {
                return marker.Point.Y;
            }
            DrawingLayer candle;
            if (this.Candles.TryGetValue(a, out candle))
            {
                return candle.Point2.Y;
            }
            DrawingObject3 line;
            if (this.Lines.TryGetValue(a, out line))
            {
                return line.EndPoint.Y;
            }
            LineInfo cached;
            if (this.DrawingCache.TryGetValue(a, out cached))
            {
                return cached.EndPoint.Y;
            }
            return double.NaN;
        }

        /// <summary>
        /// Writes c into the same field that GetYCoordinate reads, probing in the same order, so a
        /// later GetYCoordinate with the same key returns c.
        /// </summary>
        public bool SetYCoordinate(string a, double c)
        {
            a = RectangleDrawing.NormalizeText<string>(a, 777, 833);
            AxisLayer marker;
            if (this.Markers.TryGetValue(a, out marker))
            {
                marker.Point.Y = c;
                return true;
            }
            DrawingLayer candle;
            if (this.Candles.TryGetValue(a, out candle))
            {
                candle.Point1.Y = c;
                return true;
            }
            DrawingObject3 line;
            if (this.Lines.TryGetValue(a, out line))
            {
                line.StartPoint.Y = c;
                return true;
            }
            LineInfo cached;
            if (this.DrawingCache.TryGetValue(a, out cached))
            {
                cached.StartPoint.Y = c;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirrors SetYCoordinate for the second anchor, the field that GetYPosition reads for
        /// candles, lines and cached entries.
        /// </summary>
        public bool SetYPosition(string a, double c)
        {
            a = RectangleDrawing.NormalizeText<string>(a, 545, 617);
            AxisLayer marker;
            if (this.Markers.TryGetValue(a, out marker))
            {
                return true;
            }
            DrawingLayer candle;
            if (this.Candles.TryGetValue(a, out candle))
            {
                candle.Point2.Y = c;
                return true;
            }
            DrawingObject3 line;
            if (this.Lines.TryGetValue(a, out line))
            {
                line.EndPoint.Y = c;
                return true;
            }
            LineInfo cached;
            if (this.DrawingCache.TryGetValue(a, out cached))
            {
                cached.EndPoint.Y = c;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Probes Lines, Candles, then Markers, the reverse of the coordinate methods' order, and
        /// never consults DrawingCache or Labels, so a key held only in the cache returns null.
        /// </summary>
        public DrawingObject FindDrawing(string a)
        {
            a = RectangleDrawing.NormalizeText<string>(a, 613, 557);
            DrawingObject3 line;
            if (!this.Lines.TryGetValue(a, out line))
            {
                line = null;
            }
            if (line != null)
            {
                return line.ToDrawingObject();
            }
            DrawingLayer candle;
            if (!this.Candles.TryGetValue(a, out candle))
            {
                candle = null;
            }
            if (candle != null)
            {
                return candle.ToDrawingObject();
            }
            AxisLayer marker;
            if (!this.Markers.TryGetValue(a, out marker))
            {
                marker = null;
            }
            if (marker != null)
            {
                return marker.ToDrawingObject();
            }
            return null;
        }
    }
}
