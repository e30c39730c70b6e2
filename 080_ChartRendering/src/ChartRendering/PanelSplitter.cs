/*
 * Draws a date strip below the chart panels and handles mouse input on it. DrawPanel lays out a
 * left and a right scroll button, date labels at period changes, and two handles at the first and
 * last visible bars with a shaded range between them. It stores those rectangles and the pixel
 * width of one bar in the shared cache. OnMouseDown, OnMouseMove and OnMouseUp hit-test the stored
 * rectangles to scroll one bar or to drag a handle or the whole range, so DrawPanel must have run
 * before the mouse handlers can react. dragTarget, lastMouseX and cache.IsCached carry the drag
 * state from one call to the next.
 */
using System;
using System.Collections.Generic;
using unvell.D2DLib;
using DataFeed;
using StockChartDX;


namespace ChartRendering
{
    internal sealed class PanelSplitter
    {
        /// <summary>
        /// Which part of the strip the current drag moves.
        /// </summary>
        enum DragTarget
        {
            None,
            StartHandle,
            EndHandle,
            Range
        }

        /// <summary>
        /// Stays None when no drag is active; StartDrag sets it and OnMouseUp clears it.
        /// </summary>
        private DragTarget dragTarget;

        private D2DRect scrollLeftRect;

        /// <summary>
        /// Mouse x at the start of the drag or at the last move that changed the bars; OnMouseMove
        /// measures its delta from here.
        /// </summary>
        private float lastMouseX;

        /// <summary>
        /// Holds the chart plus the rectangles and bar width that DrawPanel writes and the mouse
        /// handlers read.
        /// </summary>
        private DrawingObject2.RenderCache cache = new DrawingObject2.RenderCache();

        public PanelSplitter(StockChartControl chart)
        {
            cache.Chart = chart;
        }

        public bool IsDragging { get { return dragTarget != DragTarget.None; } }


        /// <summary>
        /// Draws nothing when the graphics or chart is null, or when there are no panels, no bars
        /// or no primary series.
        /// </summary>
        public void DrawPanel(D2DGraphics g)
        {
            if (g == null || cache.Chart == null)
                return;

            if (cache.Chart.Panels == null || cache.Chart.Panels.Count < 1)
                return;

            int count = cache.Chart.GetBarCount();

            if (count < 1)
                return;

            ChartDataLoader series = FindPrimarySeries();

            if (series == null)
                return;

            // The strip starts at the bottom edge of the panels and spans the full chart width at
            // TimeScaleHeight.
            D2DRect area = new D2DRect(0, cache.Chart.PanelsTop + cache.Chart.PanelsHeight, cache.Chart.ChartWidth, cache.Chart.TimeScaleHeight);

            g.FillRectangle(area, cache.Chart.BackGradientTop);

            g.DrawRectangle(area, cache.Chart.ScaleForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);


            // The buttons are square and 5px shorter than the strip; for example, a 20px strip
            // gives 15px buttons placed 3px below its top.
            float buttonSize = area.Height - 5;

            scrollLeftRect = new D2DRect(2, area.top + 3, buttonSize, buttonSize);

            // Narrows the area so labels and handles begin right of the left button.
            area.left = scrollLeftRect.right + 1;

            D2DPoint center = new D2DPoint(scrollLeftRect.left + scrollLeftRect.Width / 2f, scrollLeftRect.top + scrollLeftRect.Height / 2f);

            float inset = buttonSize * 0.33f;

            // The polyline runs from the tip to both far corners and back to the tip, which closes
            // a triangle pointing left.
            D2DPoint[] leftArrow = new D2DPoint[4] {
                new D2DPoint(scrollLeftRect.left + inset, center.y),
                new D2DPoint(scrollLeftRect.right - inset, scrollLeftRect.top + 2),
                new D2DPoint(scrollLeftRect.right - inset, scrollLeftRect.bottom - 2),
                new D2DPoint(scrollLeftRect.left + inset, center.y)
            };

            g.DrawLines(leftArrow, cache.Chart.ScaleForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            cache.SecondaryRect = new D2DRect(area.right - 2 - buttonSize, area.top + 3, buttonSize, buttonSize);

            D2DRect rightButton = cache.SecondaryRect;

            // The area now spans only the space between the buttons; it is stored below as
            // BoundsRect, the drag track.
            area.right = rightButton.left - 1;

            center = new D2DPoint(rightButton.left + rightButton.Width / 2f, rightButton.top + rightButton.Height / 2f);

            D2DPoint[] rightArrow = new D2DPoint[4] {
                new D2DPoint(rightButton.right - inset, center.y),
                new D2DPoint(rightButton.left + inset, scrollLeftRect.top + 2),
                new D2DPoint(rightButton.left + inset, scrollLeftRect.bottom - 2),
                new D2DPoint(rightButton.right - inset, center.y)
            };

            g.DrawLines(rightArrow, cache.Chart.ScaleForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            // The series display name serves as the DateTime format string, and its measured width
            // times 1.5 is used as the width of every label.
            string dateFormat = series.GetDisplayName();
            float labelWidth = cache.Chart.MeasureText(g, dateFormat, cache.Chart.Font).width * 1.5f;

            cache.BoundsRect = area;

            DateTime previousDate = DateTime.MinValue;
            // Leftmost x where the next label may start, which keeps labels from overlapping.
            float nextFreeX = scrollLeftRect.right + 3;

            float x = area.left;

            // Every bar gets an equal share of the track; for example, 600px over 300 bars gives
            // 2px per bar.
            float barWidth = area.Width / count;

            // A negative width here leaves the handle rectangles from the previous draw in place.
            if (barWidth < 0)
                return;

            // OnMouseMove divides pixel movement by this value to turn it into bars.
            cache.Scale = barWidth;

            for (int i = 0; i < count; i++)
            {
                // A label is drawn only if the bar lies past the previous label, the label fits
                // before the right edge, and the bar's date starts a new period. For example, with
                // 40px labels, a label at x=100 ends at 143, so the next one can start only at a
                // bar with x above 146.
                if (x > nextFreeX)
                {
                    D2DRect labelRect = new D2DRect(x + 3, area.top, labelWidth, area.Height);

                    if (labelRect.right < area.right)
                    {
                        DateTime date = CJulian.ToDateTime(cache.Chart.GetJDate(i));

                        if (!series.IsSamePeriod(previousDate, date))
                        {
                            g.DrawLine(x, area.top, x, area.bottom, cache.Chart.ScaleForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                            string txt = date.ToString(dateFormat);

                            g.DrawText(txt, cache.Chart.ScaleForeColor, cache.Chart.Font, labelRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, cache.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, cache.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);

                            nextFreeX = labelRect.right + 3;
                        }

                        // previousDate advances only for bars that passed both fit checks, so bars
                        // that are skipped are never compared.
                        previousDate = date;
                    }
                }

                x += barWidth;
            }

            // Handles are drawn in the scale color at 0.6 opacity.
            D2DColor handleColor = new D2DColor(0.6f, cache.Chart.ScaleForeColor);

            // Clamps the first visible bar into 0..count-1 so its handle always lands inside the
            // track.
            int first = cache.Chart.FirstVisibleBar;

            if (first < 0)
                first = 0;

            if (first >= count)
                first = count - 1;

            float startX = area.left + (first * barWidth);

            // The start handle is 5px wide and sits 2px right of the first visible bar's left
            // edge.
            cache.ClipRect = new D2DRect(startX + 2, area.top + 1, 5, area.Height - 2);

            g.FillRectangle(cache.ClipRect, handleColor);

            int last = cache.Chart.LastVisibleBar;

            if (last < 0)
                last = 0;

            if (last >= count)
                last = count - 1;

            float endX = area.left + (last * barWidth);

            cache.HitRect = new D2DRect(endX + 2, area.top + 1, 5, area.Height - 2);

            g.FillRectangle(cache.HitRect, handleColor);

            D2DColor rangeColor = new D2DColor(0.6f, cache.Chart.SelectionColor);

            // The selection fill spans from the start handle's right edge to the end handle's left
            // edge.
            g.FillRectangle(cache.ClipRect.right, area.top + 1, cache.HitRect.left - cache.ClipRect.right, area.Height - 2, rangeColor);

        }

        /// <summary>
        /// Hit-tests in a fixed order: the scroll buttons first, then the start handle, the end
        /// handle and the track. The buttons scroll by one bar without starting a drag. Returns
        /// true when the click was handled.
        /// </summary>
        public bool OnMouseDown(D2DPoint point)
        {
            if (cache.Chart == null)
                return false;

            if (LineOnCloseRenderer.IsPointInRect(ref scrollLeftRect, point, 8f, '\u027A', '\u026A'))
            {
                cache.Chart.ScrollLeft(1);
                return true;
            }

            if (LineOnCloseRenderer.IsPointInRect(ref cache.SecondaryRect, point, 8f, '\u03F9', '\u03E9'))
            {
                cache.Chart.ScrollRight(1);
                return true;
            }

            if (LineOnCloseRenderer.IsPointInRect(ref cache.ClipRect, point, 8f, '\u0225', '\u0235'))
            {
                StartDrag(DragTarget.StartHandle, point.x);
                return true;
            }

            if (LineOnCloseRenderer.IsPointInRect(ref cache.HitRect, point, 8f, '\u024E', '\u025E'))
            {
                StartDrag(DragTarget.EndHandle, point.x);
                return true;
            }

            // A click anywhere else on the track drags the whole visible range.
            if (cache.BoundsRect.Contains(point))
            {
                StartDrag(DragTarget.Range, point.x);

                return true;
            }

            return false;
        }

        /// <summary>
        /// IsCached is true only between StartDrag and this call, so the cursor is reset only when
        /// a drag actually ends; the return value reports whether one did.
        /// </summary>
        public bool OnMouseUp(D2DPoint point)
        {
            bool wasDragging = cache.IsCached;

            cache.IsCached = false;

            dragTarget = DragTarget.None;

            if (wasDragging && cache.Chart != null)
                cache.Chart.CursorController.SetCursor(MouseCursorEnum.MOUSE_DEFAULT);

            return wasDragging;
        }

        public bool OnMouseMove(D2DPoint point)
        {
            if (cache.Chart == null)
                return false;

            // With no drag active, the only response is the split cursor while hovering over
            // either handle.
            if (dragTarget == DragTarget.None)
            {
                if (LineOnCloseRenderer.IsPointInRect(ref cache.ClipRect, point, 8f, '\u00EB', '\u00FB') || LineOnCloseRenderer.IsPointInRect(ref cache.HitRect, point, 8f, '\u01E8', '\u01F8'))
                {
                    cache.Chart.CursorController.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
                    return true;
                }

                return false;
            }

            // Scale is zero before the first draw, and this guard avoids dividing by it.
            if (Math.Abs(cache.Scale) < float.Epsilon)
                return false;

            int items = cache.Chart.GetBarCount();

            if (items < 1)
                return false;

            // The delta is rounded to whole bars; for example, a 5px move at 2px per bar gives
            // 2.5, which Math.Round turns into 2. Because lastMouseX is not updated when the delta
            // is 0, small moves add up until they amount to a bar.
            int deltaBars = (int)Math.Round((point.x - lastMouseX) / cache.Scale);

            if (deltaBars == 0)
                return false;

            switch (dragTarget)
            {
                case DragTarget.StartHandle:
                    cache.Chart.CursorController.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);

                    // The start never goes below 0 and is kept at least one bar before the end.
                    cache.Chart.FirstVisibleBar = Math.Max(cache.Chart.FirstVisibleBar + deltaBars, 0);

                    if (cache.Chart.FirstVisibleBar >= cache.Chart.LastVisibleBar)
                        cache.Chart.FirstVisibleBar = cache.Chart.LastVisibleBar - 1;

                    break;

                case DragTarget.EndHandle:
                    cache.Chart.CursorController.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);

                    // The end never goes past the last bar and is kept at least one bar after the
                    // start.
                    cache.Chart.LastVisibleBar = Math.Min(cache.Chart.LastVisibleBar + deltaBars, items - 1);

                    if (cache.Chart.LastVisibleBar <= cache.Chart.FirstVisibleBar)
                        cache.Chart.LastVisibleBar = cache.Chart.FirstVisibleBar + 1;

                    break;

                case DragTarget.Range:
                    // Moving the range stops at either edge, and the delta is cut so both ends
                    // shift by the same count; for example, first=3 and a delta of -5 becomes -3.
                    if (deltaBars < 0 && cache.Chart.FirstVisibleBar <= 0)
                        return false;

                    if (deltaBars > 0 && cache.Chart.LastVisibleBar >= items - 1)
                        return false;

                    cache.Chart.CursorController.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);

                    deltaBars = deltaBars < 0 ? Math.Max(deltaBars, -cache.Chart.FirstVisibleBar) : Math.Min(deltaBars, items - 1 - cache.Chart.LastVisibleBar);

                    cache.Chart.FirstVisibleBar = Math.Max(cache.Chart.FirstVisibleBar + deltaBars, 0);

                    cache.Chart.LastVisibleBar = Math.Min(cache.Chart.LastVisibleBar + deltaBars, items - 1);

                    break;
            }

            // Re-enables each layer that reports a pending draw before the chart redraws.
            foreach (ChartBackgroundRenderer layer in cache.Chart.Layers)
            {
                if (layer != null && layer.HasPendingDraw)
                    layer.IsEnabled = true;
            }

            lastMouseX = point.x;

            // Flags the chart for a redraw and redraws at once, so the drag shows while the mouse
            // moves.
            cache.Chart.SetNeedsRedraw(true);

            cache.Chart.RedrawChart();

            return true;
        }

        /// <summary>
        /// Looks only at layers with a pending draw and only at ChartDataLoader labels with a
        /// non-null GetTextColor. The first such series is taken, and a later one replaces it only
        /// when IsPeriodicityBefore says its periodicity comes first, so ties keep the earlier
        /// series. Returns null if no series qualifies.
        /// </summary>
        ChartDataLoader FindPrimarySeries()
        {
            ChartDataLoader result = null;
            PeriodicityPair resultPeriodicity = null;

            foreach (ChartBackgroundRenderer layer in cache.Chart.Layers)
            {
                if (layer == null || !layer.HasPendingDraw)
                    continue;

                foreach (KeyValuePair<string, DrawingObject2> item in layer.Labels)
                {
                    ChartDataLoader series = item.Value as ChartDataLoader;

                    if (series == null)
                        continue;

                    if (series.GetTextColor() == null)
                        continue;

                    PeriodicityPair periodicity = new PeriodicityPair(series.GetTextColor().Periodicity, series.GetTextColor().Interval);

                    if (result == null || result.GetTextColor() == null)
                    {
                        result = series;
                        resultPeriodicity = periodicity;
                    }
                    else if (FibonacciTimeZonesDrawing.IsPeriodicityBefore(periodicity, resultPeriodicity, 'f', 'D'))
                    {
                        result = series;
                        resultPeriodicity = periodicity;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Sets IsCached, which OnMouseUp reads as its drag-active flag.
        /// </summary>
        private void StartDrag(DragTarget target, float x)
        {
            dragTarget = target;

            lastMouseX = x;

            cache.IsCached = true;
        }

        /// <summary>
        /// Writes the selection's trading hours for the date into the ref arguments only when the
        /// key check passes; otherwise the refs keep the values the caller passed in.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ApplyTradingHours<T>(T selection, DateTime date, ref TimeSpan start, ref TimeSpan end, ref bool isOpen, int firstKey, int secondKey) where T : SymbolSelection
        {
            if ((secondKey ^ firstKey) - 65 == 0)
                selection.GetTradingHours(date, out start, out end, out isOpen);
        }

        /// <summary>
        /// Disposes the item only when the key check passes; otherwise the item is left as it is.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void DisposeAll<T>(T item, int firstKey, char secondKey) where T : D2DObject
        {
            if ((secondKey ^ firstKey) - 86 == 0)
                item.Dispose();
        }
    }
}
