/*
 * Event data carrying a mouse position as two floats, plus static helpers that forward color
 * scaling and linear gradient brush creation to D2DLib.
 */
using unvell.D2DLib;

namespace StockChartDX
{
    public class OnMouseButtonEventArgs : System.EventArgs
    {
        public float X;
        public float Y;

        internal static D2DColor ScaleColor(D2DColor color, float factor, int key1, short key2)
        {
            // Relies on D2DColor's multiplication operator with the float factor.
            return color * factor;
        }

        /// <summary>
        /// The type parameter is constrained to D2DDevice, so any D2DDevice subtype can be passed.
        /// </summary>
        internal static D2DLinearGradientBrush CreateGradientBrush<T0>(T0 device, D2DPoint startPoint, D2DPoint endPoint,
            D2DGradientStop[] gradientStops, D2DGradientExtendMode extendMode, D2DGradientGamma gamma, short key1, int key2)
            where T0 : D2DDevice
        {
            return device.CreateLinearGradientBrush(startPoint, endPoint, gradientStops, extendMode, gamma);
        }
    }
}
