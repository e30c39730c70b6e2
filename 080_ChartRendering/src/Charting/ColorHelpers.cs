/*
 * Wraps color creation and text measurement for both D2DLib and System.Drawing. The nested
 * StyleSettings groups the fill, outline, opacity, thickness, radius and bounds used to draw one
 * styled element.
 */
using unvell.D2DLib;

namespace Charting
{
    internal sealed class ColorHelpers
    {
        [System.Security.SecuritySafeCritical]
        internal static D2DColor MakeD2DColor(int red, int green, int blue, short key1, int key2)
        {
            return D2DColor.FromArgb(red, green, blue);
        }

        [System.Security.SecuritySafeCritical]
        internal static D2DSize MeasureTextSize<T0, T1, T2>(T0 graphics, T1 text, T2 fontName, float fontSize, DWriteFontWeight weight, DWriteFontStyle style, DWriteFontStretch stretch, char key1, char key2) where T0 : D2DGraphics where T1 : class where T2 : class
        {
            // The generic arguments are cast through object to string, so a non-string reference
            // type throws InvalidCastException here.
            return graphics.MeasureTextExt((string)(object)text, (string)(object)fontName, fontSize, weight, style, stretch);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color MakeColor(int red, int green, int blue, short key1, int key2)
        {
            // Alpha is fixed at 255, and each component outside 0–255 throws ArgumentException.
            return System.Drawing.Color.FromArgb(red, green, blue);
        }

        internal sealed class StyleSettings
        {
            internal int Index;
            internal double Opacity;
            internal double Thickness;
            internal double Radius;
            internal D2DColor FillColor;
            internal D2DColor OutlineColor;
            internal D2DRect Bounds;
        }
    }
}
