/*
 * Reports the index of a panel that was added or removed. It also holds an internal set of seven
 * theme colors and a helper that converts control-relative points to screen coordinates.
 */
using System;
using System.Runtime.InteropServices;
using unvell.D2DLib;

namespace StockChartDX
{
    public class OnPanelAddedRemovedEventArgs : EventArgs
    {
        /// <summary>
        /// PointToScreen shifts the point by the control's position on screen.
        /// </summary>
        internal static System.Drawing.Point ToScreenPoint<T0>(T0 control, System.Drawing.Point point, int key, int salt) where T0 : global::System.Windows.Forms.Control => control.PointToScreen(point);

        public int PanelIndex;

        [StructLayout(LayoutKind.Auto)]
        internal struct ThemeColors
        {
            internal D2DColor Background;
            internal D2DColor Foreground;
            internal D2DColor Border;
            internal D2DColor Fill;
            internal D2DColor Highlight;
            internal D2DColor Shadow;
            internal D2DColor Accent;
        }
    }
}
