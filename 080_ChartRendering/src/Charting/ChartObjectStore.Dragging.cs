/*
 * Routes a pointer position from the chart surface to every stored chart object and, when the
 * renderer reports a hit, pans the value range vertically. ProcessPoint fans the point out to four
 * keyed collections, skipping null entries. HandleDrag either fans the point out to five
 * collections, or shifts BaseValue and LinearMin by the vertical distance since the last drag
 * step. It then stores the new y in Tolerance and asks the chart to refresh.
 */
using System;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class ChartObjectStore : IDisposable
    {
        /// <summary>
        /// Each collection is walked in a fixed order, and each entry receives its own handler call
        /// with the same point.
        /// </summary>
        public void ProcessPoint(D2DPoint point)
        {
            foreach (var entry in this.Indicators2)
            {
                var indicator = entry.Value;
                if (indicator == null) continue;
                indicator.OnMouseMove(point);
            }
            foreach (var entry in this.Lines)
            {
                var line = entry.Value;
                if (line == null) continue;
                line.OnPointerMove(point);
            }
            foreach (var entry in this.Annotations)
            {
                var annotation = entry.Value;
                if (annotation == null) continue;
                annotation.OnDoubleClick(point);
            }
            foreach (var entry in this.Indicators)
            {
                var orderLine = entry.Value;
                if (orderLine == null) continue;
                orderLine.OnMouseMove(point);
            }
        }

        /// <summary>
        /// Returns true only when a pan step was applied. Missing charts, misses, paused state and
        /// caught exceptions all return false.
        /// </summary>
        public bool HandleDrag(D2DPoint point, bool skipObjects)
        {
            if (Chart == null) return false;
            try
            {
                if (!Renderer.HitTest(point))
                {
                    // With skipObjects set, a miss is ignored entirely, and no stored object sees
                    // the point.
                    if (!skipObjects)
                    {
                        foreach (var entry in this.Indicators)
                        {
                            var orderLine = entry.Value;
                            if (orderLine == null) continue;
                            orderLine.OnMouseDown(point);
                        }
                        foreach (var entry in this.Indicators2)
                        {
                            var indicator = entry.Value;
                            if (indicator == null) continue;
                            indicator.HandleDoubleClick(point);
                        }
                        foreach (var entry in this.Lines)
                        {
                            var line = entry.Value;
                            if (line == null) continue;
                            line.OnPointerLeave(point);
                        }
                        foreach (var entry in this.Annotations)
                        {
                            var annotation = entry.Value;
                            if (annotation == null) continue;
                            annotation.OnMouseDown(point);
                        }
                        foreach (var entry in this.Annotations2)
                        {
                            var annotation = entry.Value;
                            if (annotation == null) continue;
                            annotation.OnMouseMove(point);
                        }
                    }
                    return false;
                }
                else
                {
                    if (IsPaused) return false;
                    // Tolerance holds the previous drag y, so delta is the pixel distance moved.
                    // Scale turns pixels into value units; a near-zero pixel range falls back to
                    // 1. Example: BaseValue 110, LinearMin 100, Height 500, LowerBound 0 gives
                    // scale 0.02. Moving from y 200 to 250 shifts both bounds by 1, to 111 and
                    // 101, so the span stays 10.
                    var delta = point.y - Tolerance;
                    var range = (float)(Height - LowerBound);
                    var scale = Math.Abs(range) > float.Epsilon ? (float)(BaseValue - LinearMin) / range : 1f;
                    IsSuspended = true;
                    BaseValue += delta * scale;
                    LinearMin += delta * scale;

                    // Saving the current y makes the next call measure only the new movement.
                    Tolerance = point.y;

                    Chart.RefreshSeries(true);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are handed to the chart rather than rethrown.
                Chart?.HandleException(ex);
            }

            return false;
        }
    }
}
