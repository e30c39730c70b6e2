/*
 * Holds a Direct2D bitmap graphics object and its size for chart drawing, and releases that
 * graphics object once on disposal. All state lives in one shared RenderState instance, which the
 * getters and private setters read and write. The static helpers take key and tag arguments they
 * never read, and simply forward to WinForms, DotNetBar, Math or D2DPoint calls.
 */
using System;
using System.Security;
using System.Windows.Forms;

using unvell.D2DLib;

using DevComponents.DotNetBar;
using StockChartDX;


namespace ChartRendering
{
   
    internal sealed class RenderSurface : IDisposable
    {
        private readonly SpeedLinesOverlay.RenderState paramValue = new SpeedLinesOverlay.RenderState();

        public RenderSurface(D2DBitmapGraphics DBc, D2DSize size)
        {
            SetGraphics(DBc);
            paramValue.Size = size;
        }

        public D2DBitmapGraphics GetGraphics()
        {
            D2DBitmapGraphics result = paramValue.BitmapGraphics;
            return result;
        }

        private void SetGraphics(D2DBitmapGraphics value)
        {
            D2DBitmapGraphics value2 = value;
            paramValue.BitmapGraphics = value2;
        }

        public D2DSize GetSize()
        {
            D2DSize result = paramValue.Size;
            return result;
        }

        public bool IsEnabled()
        {
            bool isReady = paramValue.IsReady;
            return isReady;
        }

        private void SetReady(bool value)
        {
            bool value2 = value;
            paramValue.IsReady = value2;
        }
        
        /// <summary>
        /// The flag set at the end makes later calls return at once, so a second Dispose never
        /// disposes the graphics twice. With disposing false, only the flag is set and the graphics
        /// object is left alone.
        /// </summary>
        protected void ReleaseResources(bool disposing)
        {
            if (IsEnabled())
            {
                return;
            }

            if (disposing && GetGraphics() != null)
            {
                GetGraphics().Dispose();
                // Clearing the reference makes GetGraphics return null after release.
                SetGraphics(null);
            }

            SetReady(true);
        }

        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }

        [SecuritySafeCritical]
        internal static void SetButtonChecked<T>(T button, bool isChecked, int key, char tag) where T : ButtonItem
        {
            button.Checked = isChecked;
        }

        [SecuritySafeCritical]
        internal static Cursor GetCrossCursor(int key, int tag)
        {
            return Cursors.Cross;
        }

        [SecuritySafeCritical]
        internal static double FloorValue(double value, int key, char tag)
        {
            return Math.Floor(value);
        }

        [SecuritySafeCritical]
        internal static bool IsPointClicked(ref D2DPoint point, float x, float y, int tolerance, int key, short tag)
        {
            // Hit testing is left to D2DPoint.IsClicked with the given tolerance.
            return point.IsClicked(x, y, tolerance);
        }
    }
}
