namespace App.Charting
{
    /// <summary>
    /// Channel values are doubles with no range check here, so any scale the caller uses is kept as
    /// is.
    /// </summary>
    internal sealed class ColorRgb
    {
        public double Red;

        public double Green;

        public double Blue;

        /// <summary>
        /// The key parameters are not used; this only returns Delegate.Remove of value from source.
        /// </summary>
        internal static System.Delegate RemoveDelegate<TSource, TValue>(TSource source, TValue value, short keyA, char keyB)
            where TSource : System.Delegate
            where TValue : System.Delegate
        {
            return System.Delegate.Remove(source, value);
        }

        /// <summary>
        /// Writes the value as eight bytes through BinaryWriter.Write(double).
        /// </summary>
        internal static void WriteDouble<T>(T bw, double val, char keyA, char keyB)
            where T : System.IO.BinaryWriter
        {
            bw.Write(val);
        }

        /// <summary>
        /// Draws the given bitmap into the destination rectangle.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="visuals"></param>
        /// <param name="destinationRectangle"></param>
        /// <param name="bitmapOpacity"></param>
        /// <param name="bitmapInterpolationMode"></param>
        internal static void DrawBitmapInto<TGraphics, TBitmap>(
        TGraphics graphics,
        TBitmap visuals,
        unvell.D2DLib.D2DRect destinationRectangle,
        float bitmapOpacity,
        unvell.D2DLib.D2DBitmapInterpolationMode bitmapInterpolationMode,
        short keyA,
        short keyB)
            where TGraphics : unvell.D2DLib.D2DGraphics
            where TBitmap : unvell.D2DLib.D2DBitmapGraphics
        {
            graphics.DrawBitmap(visuals, destinationRectangle, bitmapOpacity, bitmapInterpolationMode);
        }

        /// <param name="tabPage"></param>
        /// <param name="tabIndex"></param>
        internal static void SetTabIndex<T>(T tabPage, int tabIndex, short keyA, int keyB)
            where T : System.Windows.Forms.Control
        {
            tabPage.TabIndex = tabIndex;
        }
    }

    internal sealed class UiControlHelper
    {
        public ColorRgb Channels;

        /// <summary>
        /// Throws InvalidCastException when contents is neither null nor a string; null returns
        /// true.
        /// </summary>
        internal static bool IsNullOrEmptyText<T>(T contents, short keyA, char keyB)
            where T : class
        {
            return string.IsNullOrEmpty((string)(object)contents);
        }

        /// <summary>
        /// Sets the checked state of the given check box
        /// </summary>
        /// <typeparam name="T">The check box type</typeparam>
        /// <param name="item">The check box to update</param>
        /// <param name="value">The new checked state</param>
        internal static void SetChecked<T>(T item, bool value, short keyA, int keyB)
            where T : System.Windows.Forms.CheckBox
        {
            // Setting Checked raises the check box's change events when the state differs.
            item.Checked = value;
        }
    }
}
