/*
 * Groups one chart control with clip, bounds and hit rectangles, an index, a dirty flag and a
 * scale, as plain mutable fields.
 */
using System;

internal sealed class CharReaderHelper
{
    internal sealed class ChartRenderState
    {
        internal StockChartDX.StockChartControl Chart;
        internal unvell.D2DLib.D2DRect ClipRect;
        internal unvell.D2DLib.D2DRect BoundsRect;
        internal int Index;
        internal unvell.D2DLib.D2DRect HitRect;
        internal bool IsDirty;
        internal float Scale;

        internal ChartRenderState()
        {
        }
    }
}
