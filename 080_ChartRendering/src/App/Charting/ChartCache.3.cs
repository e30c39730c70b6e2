/*
 * Routes a pointer position through the cache's Series, Overlays, Areas, Drawings and
 * AnnotationObjects collections. UpdateElements sends the point to each object and reports series
 * hits to Chart. HandleKeyDown runs a priority chain (HitTester, then SeriesElement annotations,
 * then areas, overlays and drawings, then ChartDrawingObject series), and the first handler that
 * claims the point ends the call.
 */
using System;
using System.Windows.Forms;
using unvell.D2DLib;

namespace App.Charting
{
    /// <summary>
    /// Represents a class responsible for handling mouse input for D2D controls in a stock chart application.
    /// </summary>
    internal sealed partial class ChartCache : IDisposable
    {
        /// <summary>
        /// Handles the event when the mouse pointer is moved over the chart control.
        /// </summary>
        /// <param name="point">The position of the mouse pointer.</param>
        public void UpdateElements(D2DPoint point)
        {
            // The loop never breaks, so when several series return true, each hit calls
            // SetLastHoveringPanel and the last one in enumeration order is reported last.
            foreach (var obj in this.Series)
            {
                var value = obj.Value;
                
                if (value == null)
                    continue;
                
                if (value.OnMouseDoubleClick(point))
                {
                    this.Chart?.SetLastHoveringPanel(value.Kind, value.GetName());
                }
            }
            
            // Every non-null overlay, area, drawing and annotation object gets the point, whatever
            // the series loop found.
            foreach (var obj in this.Overlays)
            {
                obj.Value?.SetMousePosition(point);
            }
            
            foreach (var obj in this.Areas)
            {
                obj.Value?.SetMousePosition(point);
            }
            
            foreach (var obj in this.Drawings)
            {
                obj.Value?.SetMousePosition(point);
            }
            
            foreach (var obj in this.AnnotationObjects)
            {
                obj.Value?.SetMousePosition(point);
            }
        }
        
        public void HandleKeyDown(Keys keys, D2DPoint point)
        {
            // Every later step that reports a result goes through Chart, so nothing runs without
            // it.
            if (this.Chart == null)
                return;

            // A true result consumes the input, while a null HitTester or a false result falls
            // through.
            if (this.HitTester?.MouseWheel(keys, point) == true)
            {
                return;
            }
            
            // This is cleared before any object is checked, so it stays disabled even after an
            // early return below.
            this.overlayParameters.IsEnable = false;
            
            // An empty key means no annotation claimed the point, and newValue is only used when
            // key is set.
            string key = string.Empty;
            double newValue = 0.0;
            
            foreach (var keyValue in this.AnnotationObjects)
            {
                var obj = keyValue.Value;
                
                // A null entry fails the type test too, so nulls are skipped here.
                if (!(obj is SeriesElement))
                    continue;
                
                obj.UpdateCursorOn(point);
                
                // A cursor hit records this object's key and AutoYAxisRange.Y, clears the flag and
                // stops the scan, so SetAutoYAxisRange is not tried for it.
                if (obj.CursorOn)
                {
                    key = obj.Key;
                    newValue = obj.AutoYAxisRange.Y;
                    
                    obj.CursorOn = false;
                    
                    break;
                }
                
                if (obj.SetAutoYAxisRange(point))
                {
                    key = obj.Key;
                    this.Chart.ResetAutoYAxisRange(key);
                    return;
                }
            }

            if (!string.IsNullOrEmpty(key))
            {
                this.Chart.ChartWasScrolled(key, newValue);
                return;
            }
            
            // While the chart reports scrolling, no area, overlay, drawing or series is updated.
            if (this.Chart.IsScrolling())
                return;

            // Areas, then overlays, then drawings get UpdateScroll, and the first object left
            // IsScrolled ends the call before later objects are updated.
            foreach (var keyValue in this.Areas)
            {
                var obj = keyValue.Value;
                
                if (obj == null)
                    continue;
                
                obj.UpdateScroll(point);
                
                if (obj.IsScrolled)
                    return;
            }

            foreach (var keyValue in this.Overlays)
            {
                var obj = keyValue.Value;
                
                if (obj == null)
                    continue;
                
                obj.UpdateScroll(point);
                
                if (obj.IsScrolled)
                    return;
            }

            foreach (var keyValue in this.Drawings)
            {
                var obj = keyValue.Value;
                
                if (obj == null)
                    continue;
                
                obj.UpdateScroll(point);
                
                if (obj.IsScrolled)
                    return;
            }

            // Only ChartDrawingObject series get OnMouseDown, and a locked one stops the scan.
            foreach (var keyValue in this.Series)
            {
                var obj = keyValue.Value;
                
                if (!(obj is ChartDrawingObject))
                    continue;
                
                obj.OnMouseDown(point);
                
                if (obj.IsLocked)
                    return;
            }
        }
    }
}
