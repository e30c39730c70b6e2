/*
 * Holds one trade's time, direction, price and volume, and a nested struct pairing a position with
 * a start and end colour. Two static helpers forward to D2DGraphics calls: one pushes a clip
 * rectangle, the other draws a polygon.
 */
namespace Charting
{
    using calneVo;
    using System;
    using System.Runtime.InteropServices;
    using unvell.D2DLib;

    internal sealed class TradeRecord
    {
        /// <summary>
        /// Pushes rect as a clip on g; Direct2D expects a matching pop on the same graphics
        /// afterwards.
        /// </summary>
        internal static void ApplyClipRect<T0>(T0 g, global::unvell.D2DLib.D2DRect rect, int key, char salt) where T0 : global::unvell.D2DLib.D2DGraphics => g.PushClip(rect);
        /// <summary>
        /// Hands every drawing argument to DrawPolygon unchanged and in the same order.
        /// </summary>
        internal static void RenderPolygon<T0>(T0 g, global::unvell.D2DLib.D2DPoint[] points, global::unvell.D2DLib.D2DColor color, float weight, global::unvell.D2DLib.D2DDashStyle dash, global::unvell.D2DLib.D2DColor fill, global::unvell.D2DLib.D2DCapStyle startCap, global::unvell.D2DLib.D2DCapStyle endCap, global::unvell.D2DLib.D2DCapStyle dashCap, global::unvell.D2DLib.D2DLineJoinStyle join, float[] dashes, int key, int salt) where T0 : global::unvell.D2DLib.D2DGraphics => g.DrawPolygon(points, color, weight, dash, fill, startCap, endCap, dashCap, join, dashes);

        public DateTime Time;

        public TimeAndSalesDirection Direction;

        public double Price;

        public double Volume;

        /// <summary>
        /// Auto layout lets the runtime reorder the fields, so this struct cannot be passed to
        /// native code as is.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ColorBand
        {
            internal double Position;

            internal D2DColor StartColor;

            internal D2DColor EndColor;
        }
    }
}
