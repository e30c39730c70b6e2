// Extensions the chart code calls on the D2D fork (074): they name StockChartDX.LineStyle, so they live here, not in 074.
using System.Drawing;
using unvell.D2DLib;

namespace StockChartDX
{
    internal static class D2DGraphicsExtensions
    {
        public static void DrawRectangle(D2DGraphics graph, D2DRect rect, D2DColor color, int width, LineStyle style)
        {
            graph.DrawRectangle(rect, color, width, style <= LineStyle.DashDotDot ? (D2DDashStyle)style : D2DDashStyle.Solid);
        }

        public static D2DColor ToD2DColor(this Color color)
        {
            return D2DColor.FromGDIColor(color);
        }

        public static D2DColor ToD2DColor(this int argb)
        {
            return D2DColor.FromGDIColor(Color.FromArgb(argb));
        }
    }
}
