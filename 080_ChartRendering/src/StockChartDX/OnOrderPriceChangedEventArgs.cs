/*
 * Event data carrying an order's Key and its new Price, plus generic helpers that read a control's
 * Height and write a float through a BinaryWriter.
 */
using System;

namespace StockChartDX
{
    public class OnOrderPriceChangedEventArgs:EventArgs
    {
        internal static int GetControlOffset<T0>(T0 control, int key, int salt) where T0 : global::System.Windows.Forms.Control => control.Height;
        internal static void WriteValue<T0>(T0 writer, float value, int key, char salt) where T0 : global::System.IO.BinaryWriter => writer.Write(value);

        public string Key;
        public double Price;
    }
}
