namespace Charting
{
    using calneVo;
    using System;
    using System.Runtime.InteropServices;
    using unvell.D2DLib;

    /// <summary>
    /// One time-and-sales trade; fields are public and mutable.
    /// </summary>
    internal sealed class TradeRecord
    {
        public DateTime Time;

        public TimeAndSalesDirection Direction;

        public double Price;

        public double Volume;

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder fields, so this struct must not be passed to
        /// native code or marshalled.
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
