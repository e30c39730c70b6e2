/*
 * Routes pointer positions to the panels, overlays, indicators, annotations and markers held in
 * this class's dictionaries, and carries out a vertical drag that shifts CursorY and CollapsedSize
 * together. RenderLayers hands a location to each non-null entry's hover handler in a fixed order.
 * TryResizePanel offers the point to HitTester first, then continues a drag tracked in ColorState,
 * and otherwise passes it to the move handlers.
 */
using System;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class AxisScaleCalculator : IDisposable
    {
        /// <summary>
        /// Draws nothing itself: it calls OnMouseMove on panels, then UpdateHover on overlays,
        /// indicators and annotations, skipping null dictionary values.
        /// </summary>
        public void RenderLayers(D2DPoint mouseLocation)
        {
            foreach (var keyValuePair in this.Panels)
            {
                var panel = keyValuePair.Value;
                if (panel != null)
                    panel.OnMouseMove(mouseLocation);
            }
            foreach (var keyValuePair in this.Overlays)
            {
                var overlay = keyValuePair.Value;
                if (overlay != null)
                    overlay.UpdateHover(mouseLocation);
            }
            foreach (var keyValuePair in this.Indicators)
            {
                var indicator = keyValuePair.Value;
                if (indicator != null)
                    indicator.UpdateHover(mouseLocation);
            }
            foreach (var keyValuePair in this.Annotations)
            {
                var annotation = keyValuePair.Value;
                if (annotation != null)
                    annotation.UpdateHover(mouseLocation);
            }
        }

        public bool TryResizePanel(D2DPoint mouseLocation, bool notPaneMove)
        {
            if (this.Chart == null)
                return false;
            try
            {
                // The hit tester has priority, so when it consumes the point no drag step or
                // handle move happens.
                if (this.HitTester.HandleMouseDown(mouseLocation))
                    return true;
                if (this.ColorState.IsDragging)
                {
                    // Delta is measured from the y stored on the previous call, not from where the
                    // drag began.
                    float delta = mouseLocation.y - this.ColorState.LastY;
                    float scale = (float)(this.MaxValue - this.MinValue);
                    // The factor maps pixels to the CursorY/CollapsedSize span per value unit. For
                    // example, with MaxValue 110, MinValue 10, CursorY 400 and CollapsedSize 200,
                    // it is 200/100 = 2, so a 5 px move shifts both by 10. It falls back to 1
                    // unless the ScoreTracker result exceeds float.Epsilon.
                    if (ScoreTracker.ToAbsolute(scale, '˳', 679) > float.Epsilon)
                        scale = (float)(this.CursorY - this.CollapsedSize) / scale;
                    else
                        scale = 1f;
                    this.IsResizing = true;
                    this.CursorY += delta * scale;
                    this.CollapsedSize += delta * scale;
                    this.ColorState.LastY = mouseLocation.y;
                    this.Chart.Redraw(true);
                    return true;
                }
                // With notPaneMove set, handle moves are skipped entirely.
                if (notPaneMove)
                    return false;
                foreach (var keyValuePair in this.Annotations)
                {
                    var annotation = keyValuePair.Value;
                    if (annotation != null)
                        annotation.MoveHandle(mouseLocation);
                }
                foreach (var keyValuePair in this.Panels)
                {
                    var panel = keyValuePair.Value;
                    if (panel != null)
                        panel.ContainsPoint(mouseLocation);
                }
                foreach (var keyValuePair in this.Overlays)
                {
                    var overlay = keyValuePair.Value;
                    if (overlay != null)
                        overlay.MoveHandle(mouseLocation);
                }
                foreach (var keyValuePair in this.Indicators)
                {
                    var indicator = keyValuePair.Value;
                    if (indicator != null)
                        indicator.MoveHandle(mouseLocation);
                }
                foreach (var keyValuePair in this.Markers)
                {
                    var marker = keyValuePair.Value;
                    if (marker != null)
                        marker.MoveHandle(mouseLocation);
                }
                // Returns false even after the handlers ran; only the hit tester or a drag yields
                // true.
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions are reported and swallowed, so callers just see false.
                this.Chart?.ReportError(ex);
                return false;
            }
        }
    }
}
