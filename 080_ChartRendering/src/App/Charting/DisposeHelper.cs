/*
 * Holds plain data with no behavior: a time, direction, amount and quantity, plus a nested struct
 * of drawing state with three Direct2D points and an angle.
 */
using calneVo;

using System;

using System.Runtime.InteropServices;

using unvell.D2DLib;

namespace App.Charting
{
    internal sealed class DisposeHelper
    {
        public DateTime Time;

        public TimeAndSalesDirection Direction;

        public double Amount;

        public double Quantity;

        /// <summary>
        /// Auto layout lets the runtime reorder these fields, so this struct cannot be marshaled to
        /// unmanaged code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct FanSettings
        {
            internal ChannelState Channel;

            internal ToolState Tool;

            internal D2DPoint Origin;

            internal D2DPoint FirstPoint;

            internal D2DPoint SecondPoint;

            internal float Angle;
        }
    }
}
