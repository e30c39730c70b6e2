/*
 * Provides helper routines that each run a switch-driven state loop: a starting state is set, some
 * transitions read fixed entries of static arrays held by other types, and the method ends when it
 * reaches its return case. Each helper chooses between a real computation (point.Y, Math.Ceiling,
 * D2DPoint.OffsetFrom, Encoding.Default) and a fallback value. The choice depends on whether the
 * xor of its two trailing arguments, minus a fixed constant, equals a loop counter that starts at
 * zero. Interval is a plain start/end pair whose ends default to NaN.
 */
namespace ChartRendering
{
    internal sealed partial class AssemblyResolver
    {
        /// <summary>
        /// The loop can end with one of two values: case 5 stores point.Y and case 1 stores a fixed
        /// float. The ref parameter is only read, never written.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static float GetPointY(ref System.Drawing.PointF point, short code, char marker)
        {
            float result = 0f;
            int counter = 0;
            int limit, offset, state;
            byte[] drawingTable = StockChartDX.OnUserDrawingCompleteEventArgs.ႭႣ;
            byte[] seriesTable = StockChartDX.OnSeriesMovedEventArgs.ႭႷ;
            char[] serializationTable = StockChartDX.DrawingObjectSerializationSupport.ႣႳ;
            char[] annotationTable = Annotations.ႣႠ;
            for (state = 6; ; )
            {
                switch (state)
                {
                    case 0:
                    case 7:
                    case 10:
                        // The test is zero only when (code ^ marker) - 27 equals counter. With
                        // counter reset to 0 by the default case, code 27 and marker '\0' pass it,
                        // since 27 ^ 0 - 27 is 0.
                        state = ((code ^ marker) - 27 ^ counter) == 0 ? seriesTable[48] : 1;
                        continue;
                    case 1:
                        result = 0.107090324f;
                        state = serializationTable[271] - 3888;
                        continue;
                    case 2:
                    case 3:
                        state = annotationTable[542] - 56864;
                        continue;
                    case 4:
                        return result;
                    case 5:
                        result = point.Y;
                        state = 9;
                        continue;
                    case 9:
                        counter = counter + 1;
                        limit = 350;
                        offset = 126;
                        // limit / 2 - offset is 175 - 126 = 49, so 175 < 49 is false. The loop
                        // therefore always moves to case 4 and returns whatever result holds.
                        state = 175 < limit / 2 - offset ? 7 : 4;
                        continue;
                    default:
                        counter = 0;
                        state = drawingTable[229] - 223;
                        continue;
                }
            }
        }

        /// <summary>
        /// Starting at state 1 falls into the default case, which zeroes counter and goes to the
        /// check in case 9. Math.Ceiling is applied only when marker ^ code is 120. Otherwise value
        /// is returned unchanged; for example, code 100 and marker 0 give -20 and skip the
        /// rounding.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double CeilingValue(double value, int code, short marker)
        {
            double result = 0d;
            int counter = 0;
            int state;
            byte[] seriesTable = StockChartDX.OnSeriesMovedEventArgs.ႭႷ;
            byte[] footprintTable = StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyleExtensions.ႭႥ;
            for (state = 1; ; )
            {
                switch (state)
                {
                    case 0:
                    case 5:
                    case 7:
                        counter = counter + 1;
                        state = 8;
                        continue;
                    case 2:
                        result = System.Math.Ceiling(value);
                        state = seriesTable[191];
                        continue;
                    case 3:
                    case 4:
                        state = 9;
                        continue;
                    case 6:
                        result = value;
                        state = 7;
                        continue;
                    case 8:
                        // marker * marker + marker equals marker * (marker + 1), a product of
                        // consecutive integers, and a short squared fits in int without overflow.
                        // The parity test is therefore always even, so this case always goes to 11
                        // and returns.
                        state = (marker * marker + marker) % 2 == 0 ? 11 : footprintTable[93] / 9;
                        continue;
                    case 9:
                        state = ((marker ^ code) - 120 ^ counter) == 0 ? 2 : 6;
                        continue;
                    case 11:
                        return result;
                    default:
                        counter = 0;
                        state = 9;
                        continue;
                }
            }
        }

        /// <summary>
        /// Returns point shifted by dx and dy through D2DPoint.OffsetFrom when (code ^ marker) - 78
        /// equals the counter at case 5, and the default point otherwise.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static unvell.D2DLib.D2DPoint OffsetPoint(unvell.D2DLib.D2DPoint point, float dx, float dy, int code, short marker)
        {
            unvell.D2DLib.D2DPoint result = default(unvell.D2DLib.D2DPoint);
            int step = 0;
            int counter = 0;
            int limit, state;
            char[] directionTable = StockChartDX.AlertLineDirectionExtensions.Ⴀ;
            char[] colorTable = ColorResources.ႨႰ;
            char[] annotationTable = Annotations.ႣႠ;
            for (state = 6; ; )
            {
                switch (state)
                {
                    case 0:
                    case 3:
                        result = default(unvell.D2DLib.D2DPoint);
                        state = 4;
                        continue;
                    case 1:
                        result = unvell.D2DLib.D2DPoint.OffsetFrom(point, dx, dy);
                        state = 4;
                        continue;
                    case 2:
                        return result;
                    case 4:
                        counter = counter + 1;
                        step = 267;
                        state = 8;
                        continue;
                    case 5:
                        state = ((code ^ marker) - 78 ^ counter) == 0 ? 1 : 0;
                        continue;
                    case 6:
                        counter = 0;
                        state = colorTable[223] - 52031;
                        continue;
                    case 7:
                    case 11:
                        state = 5;
                        continue;
                    case 8:
                        limit = 537;
                        // step * 8 is 2136, so limit - step * 8 is -1599 and 4296 exceeds it.
                        // After either result assignment, the path 4, 8, 2 always returns.
                        state = 4296 > limit - step * 8 ? 2 : 10;
                        continue;
                    case 10:
                        state = annotationTable[447] - 54231;
                        continue;
                    default:
                        state = directionTable[107] - 28413;
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Holds a numeric range whose ends stay NaN until set. No ordering between Start and End is
    /// enforced, so Start may exceed End.
    /// </summary>
    internal sealed class Interval
    {
        private double start = double.NaN;
        private double end = double.NaN;

        public Interval(){}

        public Interval(double start, double end)
        {
            Start = start;
            End = end;
        }

        public double Start
        {
            get { return start; }
            set { start = value; }
        }

        public double End
        {
            get { return end; }
            set { end = value; }
        }

        /// <summary>
        /// Averages the two ends; for example, 2 and 6 give 4. If either end is still NaN, the
        /// result is NaN.
        /// </summary>
        public double Midpoint()
        {
            return (Start + End) * 0.5;
        }

        /// <summary>
        /// Runs once before the first use of Interval and invokes a static member on
        /// VolumeByPriceParameters.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static Interval()
        {
            StockChartDX.VolumeByPriceParameters.Ⴓ();
        }

        /// <summary>
        /// Ends with Encoding.Default if case 3 runs, or with null if case 7 runs. Which of the two
        /// follows the check at case 5 is read from static array entries. The check itself passes
        /// only when (marker ^ code) - 101 equals counter.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Text.Encoding ResolveEncoding(int code, char marker)
        {
            object encoding = null;
            int counter = 0;
            int state;
            char[] lineTable = StockChartDX.OnHLineDeletedEventArgs.ႣႭ;
            char[] quantityTable = StockChartDX.OnOrderQuantityChangeRequestedEventArgs.Ⴍ;
            int[] positionTable = StockChartDX.OpenPositionSettings.ႨႤ;
            char[] volumeTable = VolumeByPriceRenderer.CharTable;
            char[] segmentTable = LineSegment.CharTable;
            char[] footprintTable = StockChartDX.CandlesFootprintParameters.ႰႨ;
            for (state = 6; ; )
            {
                switch (state)
                {
                    case 0:
                    case 1:
                        state = 5;
                        continue;
                    case 2:
                    case 11:
                        counter = counter + 1;
                        // Because marker is a char, marker * marker + marker can exceed the int
                        // range and wrap. Wrapping modulo 2^32 keeps the parity of the product of
                        // consecutive integers, which is even, so this case always goes to case 4
                        // and returns.
                        state = (marker * marker + marker) % 2 == 0 ? 4 : segmentTable[309] - 34069;
                        continue;
                    case 3:
                        encoding = System.Text.Encoding.Default;
                        state = 11;
                        continue;
                    case 4:
                        // The as cast turns the stored object back into an Encoding, giving null
                        // when case 7 cleared it or when it was never set.
                        return encoding as System.Text.Encoding;
                    case 5:
                        state = ((marker ^ code) - 101 ^ counter) == 0 ? positionTable[138] - 30140 : quantityTable[218] - 18423;
                        continue;
                    case 6:
                        counter = 0;
                        state = 5;
                        continue;
                    case 7:
                        encoding = null;
                        state = volumeTable[35] - 31118;
                        continue;
                    case 8:
                        state = footprintTable[37] - 16231;
                        continue;
                    default:
                        state = lineTable[29] - 57274;
                        continue;
                }
            }
        }
    }
}
