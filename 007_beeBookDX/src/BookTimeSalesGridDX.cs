using System;
using System.Drawing;
using calneVo;
using DataFeed;
using unvell.D2DLib;
using BitmapRendering;

namespace beeBookDX
{
    /// <summary>
    /// Holds the proxy wrappers and the cached drawing state BookGridDX calls under this name; the
    /// string table LookupText reads is not in the source, so it returns no text.
    /// </summary>
    internal static class BookTimeSalesGridDX
    {
        internal sealed class CachedState
        {
            internal D2DSize size;
            internal BitmapCanvas surface;
            internal float scale;
            internal ThreadSafeObject<MarketDepth> depth;
            internal int threadId;
            internal SymbolSelection symbol;
        }

        internal sealed class ScrollState
        {
            internal double ratio;
            internal long offset;
        }

        internal static string LookupText(int id, int length, object arg1, object arg2) => "";

        // (key ^ salt) 46 and 47 set one of the control's two colours (the designer passes both for orderAmountLabel); which
        // is which is not pinned, and every colour ctlBook's designer passes here is Color.Empty.
        internal static void SetColors<T0>(T0 control, Color color, char key, int salt) where T0 : System.Windows.Forms.Control { }

        internal static bool IsValidNumber(double value, int key1, int key2) => double.IsNaN(value);

        internal static double AbsoluteValue(double value, int key1, int key2) => Math.Abs(value);

        internal static int GetRectangleHeight(ref Rectangle rect, int key1, int key2) => rect.Height;

        internal static D2DColor InvertColor(ref D2DColor color, int key1, char key2) => color.Inverse();

        internal static D2DColor AddColors(D2DColor c1, D2DColor c2, int key1, int key2) => c1 + c2;

        internal static Color MakeColor(int red, int green, int blue, char key1, int key2) => Color.FromArgb(red, green, blue);

        internal static void DrawLineSegment<T0>(T0 g, float x1, float y1, float x2, float y2, D2DColor color, float weight, D2DDashStyle dashStyle, D2DCapStyle startCap, D2DCapStyle endCap, D2DCapStyle dashCap, D2DLineJoinStyle lineJoin, float[] customDashes, int key1, int key2) where T0 : D2DGraphics
            => g.DrawLine(x1, y1, x2, y2, color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes);

        internal static TypeCode GetTypeCodeOf<T0>(T0 type, int key1, int key2) where T0 : Type => Type.GetTypeCode(type);

        internal static void DisposeBitmapGraphics(D2DBitmapGraphics graphics, int key1, int key2) => graphics.Dispose();
    }
}
