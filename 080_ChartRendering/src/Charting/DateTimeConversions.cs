/*
 * Static extension helpers for charting code. They cover: value checks against the fixed value
 * -987654321 and helper-defined tests; mapping LineStyle to D2D dash styles; converting between
 * DateTime and Julian dates through integer day-number formulas; ISO week numbers and Unix
 * milliseconds; a root of the mean squared deviation of a list; and length-prefixed copying of
 * MemoryStream contents. WriteStream and ReadIntoStream form a pair: the writer emits a length and
 * then that many bytes, and the reader expects that same layout. ToJulianDate and ToDateTime both
 * go through the private day-number helpers, so changes to one side must keep the other in step.
 */
namespace Charting
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using StockChartDX;
    using unvell.D2DLib;

    internal static class DateTimeConversions
    {
        /// <summary>
        /// Reference instant for ToUnixMilliseconds, at midnight UTC.
        /// </summary>
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsNearZero(this double a)
        {
            if (VolumeOverlayParameters.IsInvalidValue(a, 357, 314))
            {
                return true;
            }

            // double.Epsilon is the smallest positive double, so for a value of this size only an
            // exact match with -987654321 gives true.
            return Math.Abs(a - -987654321.0) < double.Epsilon;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsNearZeroSingle(this float a)
        {
            if (ChartUtilities.IsInvalidValue(a, '\u02D8', 745))
            {
                return true;
            }

            // As with the double version, only a value equal to -987654321f passes a comparison
            // against float.Epsilon.
            return ChartStateRecord.ComputeMagnitude(a - -987654321f, '\u00C6', '\u008C') < float.Epsilon;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsSignificant(this double a)
        {
            // A value that IsNearZero accepts is never significant, even when the infinity check
            // would pass it.
            if (IsNearZero(a))
            {
                return false;
            }

            return !OnExceptionEventArgs.IsInfiniteValue(a, 57, 'r');
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsSignificantSingle(this float a)
        {
            if (IsNearZeroSingle(a))
            {
                return false;
            }

            return !StockChartDX.Resources.Cursors.IsInfiniteValue(a, 895, 872);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static D2DDashStyle ToDashStyle(this LineStyle a)
        {
            // Values of 5 and above fall back to Solid. Lower values are cast unchanged, so
            // LineStyle members 0 to 4 must share their numbers with the matching D2DDashStyle
            // members.
            if ((int)a >= 5)
            {
                return D2DDashStyle.Solid;
            }

            return (D2DDashStyle)a;
        }

        private static void FromJulianDayNumber(int julianDay, ref short year, ref short month, ref short day)
        {
            // Integer-only conversion from a day number to a Gregorian date, relying on truncating
            // division. Trace for 2451545: n=68, i=99, j=11, k=1, and then year 2000, month 1, day
            // 1.
            var l = julianDay + 68569;
            var n = 4 * l / 146097;
            l -= (146097 * n + 3) / 4;
            var i = 4000 * (l + 1) / 1461001;
            l = l - 1461 * i / 4 + 31;
            var j = 80 * l / 2447;
            var k = l - 2447 * j / 80;
            l = j / 11;
            j = j + 2 - 12 * l;
            i = 100 * (n - 49) + i + l;
            year = (short)i;
            month = (short)j;
            day = (short)k;
        }

        private static int ToJulianDayNumber(int year, int month, int day)
        {
            // The sign of x only moves the final rounding by half a day for dates before 1900-02.
            // Trace for 2000-01-01: g=3500, m=30, result 2451545, which FromJulianDayNumber maps
            // back.
            var x = 100 * year + month - 190002.5;
            var sign = x < 0.0 ? -1 : 1;
            var g = (month + 9) / 12;
            g = 7 * (year + g) / 4;
            var m = 275 * month / 9;
            return (int)(367 * year - g + m + day + 1721014.5 - 0.5 * sign);
        }

        private static double ComputeJulianDate(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            // Milliseconds above 995 become 0 without carrying into the second, which matches the
            // clamp in ToDateTime.
            if (millisecond > 995)
            {
                millisecond = 0;
            }

            double dayNumber = ToJulianDayNumber(year, month, day);
            // The 0.5 ms offset places the value in the middle of its millisecond, so truncation
            // in ToDateTime recovers the same millisecond despite rounding error.
            var dayFraction = ((((millisecond + 0.5) / 1000.0 + second) / 60.0 + minute) / 60.0 + hour) / 24.0;
            // Julian dates start at noon, so midnight of day 2451545 (2000-01-01) gives 2451544.5.
            return dayNumber + dayFraction - 0.5;
        }

        public static DateTime ToDateTime(this double a)
        {
            // Zero and negative Julian dates have no DateTime mapping here and give MinValue.
            if (a <= 0.0)
            {
                return DateTime.MinValue;
            }

            var dayNumber = (int)a;
            var fraction = a - dayNumber;
            // Shifts from the noon-based day to a midnight-based day. For 2451544.5, the day
            // becomes 2451545 with fraction 0, which is 2000-01-01 00:00.
            if (fraction < 0.5)
            {
                fraction += 0.5;
            }
            else
            {
                dayNumber++;
                fraction -= 0.5;
            }

            short year = 0;
            short month = 0;
            short day = 0;
            FromJulianDayNumber(dayNumber, ref year, ref month, ref day);

            var hours = fraction * 24.0;
            var hour = (int)hours;
            fraction = hours - hour;

            var minutes = fraction * 60.0;
            var minute = (int)minutes;
            fraction = minutes - minute;

            var seconds = fraction * 60.0;
            var second = (int)seconds;
            fraction = seconds - second;

            var millisecond = fraction * 1000.0;
            if (millisecond > 995.0)
            {
                millisecond = 0.0;
            }

            // Out-of-range years are clamped rather than passed to the DateTime constructor, and
            // any date in year 9999 gives MaxValue.
            if (year <= 0)
            {
                return DateTime.MinValue;
            }

            if (year >= 9999)
            {
                return DateTime.MaxValue;
            }

            return new DateTime(year, month, day, hour, minute, second, (int)millisecond);
        }

        public static double ToJulianDate(this DateTime a)
        {
            // Date parts come from the helper calls and time parts from the DateTime fields. Kind
            // is not consulted, so local and UTC values convert alike.
            return ComputeJulianDate(
                ChartIndicator2.GetYear(ref a, 813, 883),
                ColoredAreaRenderer.GetMonth(ref a, 387, '\u018C'),
                VerticalLineIndicator.ExtractDay(ref a, 497, '\u01BF'),
                a.Hour,
                a.Minute,
                a.Second,
                a.Millisecond
            );
        }

        public static int GetIsoWeekOfYear(this DateTime a)
        {
            DayOfWeek dayOfWeek = PriceStyleEnumExtensions.GetCalendarDayOfWeek<Calendar>(
                AreaSeriesRenderer2.GetCalendar<CultureInfo>(DrawingTool.GetCulture(542, 613), '\u01B9', 418),
                a,
                946,
                '\u03B7'
            );
            // GetWeekOfYear with FirstFourDayWeek can give week 53 for late-December days that ISO
            // puts in week 1. Moving Monday to Wednesday forward by three days lands on that
            // week's Thursday or later, which fixes the ISO week. Example: Monday 2007-12-31
            // becomes 2008-01-03, which is week 1.
            if (dayOfWeek >= DayOfWeek.Monday && dayOfWeek <= DayOfWeek.Wednesday)
            {
                a = a.AddDays(3.0);
            }

            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(
                a,
                CalendarWeekRule.FirstFourDayWeek,
                DayOfWeek.Monday
            );
        }

        public static ulong ToUnixMilliseconds(this DateTime a)
        {
            var elapsed = StockChartDX.Resources.Images.GetTimeSpanBetween(a, UnixEpoch, 253, 240);
            // The elapsed span is rounded to a whole number before the cast to ulong.
            return (ulong)Math.Round(QuadrantLinesSeries.TimeSpanToUnit(ref elapsed, '\u0198', 446));
        }

        public static double StandardDeviation(this IList<double> values)
        {
            if (values == null || values.Count < 1)
            {
                // Null and empty lists give 0 instead of letting Average throw.
                return 0.0;
            }

            var average = values.Average();
            // Variance already applies ComputeRoot, so its result is returned unchanged.
            return Variance(values, average);
        }

        public static double Variance(this IList<double> values, double mean)
        {
            if (values == null || values.Count < 1)
            {
                return 0.0;
            }

            var sum = 0.0;
            for (var i = 0; i < values.Count; i++)
            {
                var difference = values[i] - mean;
                sum += difference * difference;
            }

            // Divides by the count, not count minus one. For {2, 4}, the mean is 3 and the squared
            // differences sum to 2, so 1 goes to ComputeRoot.
            sum /= values.Count;
            return OnMouseMoveEventArgs.ComputeRoot(sum, '\u02B1', '\u02EE');
        }

        public static void WriteStream(this BinaryWriter writer, MemoryStream stream)
        {
            if (writer == null)
            {
                // A null writer writes nothing at all, not even the length prefix.
                return;
            }

            var length = 0L;
            if (stream != null)
            {
                // Seeks to offset 0 from the beginning so the whole stream is copied, whatever its
                // current position.
                OnItemMouseEventArgs.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, '\u0132', 345);
                length = stream.Length;
            }

            // The length prefix is always written, as 0 for a null or empty stream, so the reader
            // can tell that no bytes follow.
            StockChartDX.Resources.Cursors.WriteValue<BinaryWriter>(writer, length, 422, 472);
            if (length < 1L)
            {
                return;
            }

            var buffer = new byte[length];
            stream.Read(buffer, 0, (int)length);
            writer.Write(buffer);
        }

        public static void ReadIntoStream(this BinaryReader reader, MemoryStream stream)
        {
            if (reader == null || stream == null)
            {
                return;
            }

            long length;
            try
            {
                // A failed length read ends the method quietly and leaves the target stream
                // untouched.
                length = PlotBox.ReadLong<BinaryReader>(reader, '\u02CD', 665);
            }
            catch
            {
                return;
            }

            // Lengths below 1 or above 536870912 bytes (2^29) are ignored, which limits the buffer
            // size allocated from untrusted input.
            if (length < 1L || length > 536870912L)
            {
                return;
            }

            try
            {
                var buffer = TPOOptionsReferenceLine.ReadBytes<BinaryReader>(reader, (int)length, 259, 331);
                // Writing starts at position 0 without changing the stream's length. A longer
                // existing stream keeps its bytes past the new data, and any exception during
                // reading or writing is swallowed.
                EmbeddedAssemblyLoader.SetStreamPosition<Stream>(stream, 0L, 34, 13);
                stream.Write(buffer, 0, (int)length);
            }
            catch
            {
            }
        }
    }
}
