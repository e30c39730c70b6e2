/*
 * Extension helpers for the chart code: zero tests for float and double, line-style to Direct2D
 * dash mapping, conversion between DateTime and Julian dates, ISO week numbers, Unix milliseconds,
 * variance of a list, and length-prefixed copying of a MemoryStream through
 * BinaryWriter/BinaryReader. FromJulianDate and ToJulianDate rely on the private day-number
 * helpers, which keep a half-day offset between them. WriteStream and ReadStream form a pair: a
 * stream written by one is read back by the other from the same position in the binary data.
 * UnixEpoch is the only shared state, set once in the static constructor.
 */
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using unvell.D2DLib;

namespace ChartRendering
{
    internal static class DateConversionExtensions
    {
        /// <summary>
        /// Sets UnixEpoch as a UTC DateTime before any extension method runs.
        /// </summary>
        static DateConversionExtensions()
        {
            DateConversionExtensions.UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsZero(this double value)
        {
            // True if the helper flags the value, or if the difference from the fixed constant,
            // passed through the helper, is below double.Epsilon.
            if (StockChartDX.OnPanelsIndexesChangedArgs.IsInvalidValue(value, 935, 'κ'))
            {
                return true;
            }
            return FibonacciRetracementTool.AbsoluteValue(value - -9.87654321E+08, 224, 'ã') < double.Epsilon;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsZero(this float value)
        {
            if (AreaIndicator.IsInvalidValue(value, 670, 701))
            {
                return true;
            }
            return ScoreTracker.ToAbsolute(value - -9.8765434E+08f, 'ǆ', 402) < float.Epsilon;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsNotZero(this double value)
        {
            // Rejects anything IsZero accepts, and also values the infinite-value helper flags.
            return !value.IsZero() && !StockChartDX.PriceStyles.Settings.Interfaces.ICandleColorsParametersExtensions.IsInfiniteValue(value, 'Ι', 927);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsNotZero(this float value)
        {
            return !value.IsZero() && !AreaIndicator.IsInfiniteValue(value, 'ɘ', 525);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static D2DDashStyle ToDashStyle(this LineStyle style)
        {
            // Values at or above Custom fall back to Solid; lower values are cast directly, so the
            // two enums must share numbers up to that point.
            if ((int)style >= (int)D2DDashStyle.Custom)
            {
                return D2DDashStyle.Solid;
            }
            return (D2DDashStyle)style;
        }

        /// <summary>
        /// Integer-only day-number-to-calendar conversion; each division truncates. Trace for
        /// 2451545: num becomes 2520114, num2 68, num 36465, num3 99, num 337, num4 11, num5 1,
        /// then month 1 and year 2000, giving 2000-01-01.
        /// </summary>
        private static void JulianDayToDate(int julianDay, ref short year, ref short month, ref short day)
        {
            int num = julianDay + 68569;
            int num2 = 4 * num / 146097;
            num -= (146097 * num2 + 3) / 4;
            int num3 = 4000 * (num + 1) / 1461001;
            num = num - 1461 * num3 / 4 + 31;
            int num4 = 80 * num / 2447;
            int num5 = num - 2447 * num4 / 80;
            num = num4 / 11;
            num4 = num4 + 2 - 12 * num;
            num3 = 100 * (num2 - 49) + num3 + num;
            year = (short)num3;
            month = (short)num4;
            day = (short)num5;
        }

        private static int DateToJulianDay(int year, int month, int day)
        {
            // Only the sign of side is used; it subtracts 0.5 in the final sum, or adds it for
            // dates before the split point.
            double side = 100 * year + month - 190002.5;
            int sign = 1;
            if (side < 0.0)
            {
                sign = -1;
            }
            int num = (month + 9) / 12;
            num = 7 * (year + num) / 4;
            int num2 = 275 * month / 9;
            // Example: 2000-01-01 gives 734000 - 3500 + 30 + 1 + 1721014.5 - 0.5 = 2451545,
            // matching the JulianDayToDate trace.
            return (int)(367 * year - num + num2 + day + 1721014.5 - 0.5 * sign);
        }

        private static double ComposeJulianDate(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            int num;
            // Milliseconds above 995 are dropped to 0, matching the same rule in FromJulianDate.
            if (millisecond > 995)
            {
                num = 0;
            }
            else
            {
                num = millisecond;
            }
            // Adding 0.5 ms places the time in the middle of its millisecond before the truncating
            // split in FromJulianDate, and subtracting 0.5 moves the day start from noon to
            // midnight, so 2000-01-01 00:00 becomes just above 2451544.5.
            return (double)DateToJulianDay(year, month, day) + ((((((double)num + 0.5) / 1000.0 + (double)second) / 60.0 + (double)minute) / 60.0 + (double)hour) / 24.0) - 0.5;
        }

        public static DateTime FromJulianDate(this double julianDate)
        {
            // Zero and negative inputs map to DateTime.MinValue.
            if (julianDate <= 0.0)
            {
                return DateTime.MinValue;
            }
            int dayNumber = (int)julianDate;
            double fraction = julianDate - (double)dayNumber;
            // The day number here starts at noon: a fraction below 0.5 is the afternoon of that
            // civil day, so 2451545.25 gives 18:00 on 2000-01-01; 0.5 or more rolls over to the
            // next day number.
            if (fraction < 0.5)
            {
                fraction += 0.5;
            }
            else
            {
                dayNumber++;
                fraction -= 0.5;
            }
            double milliseconds = 0.0;
            short year = 0;
            short month = 0;
            short day = 0;
            JulianDayToDate(dayNumber, ref year, ref month, ref day);
            // Hours, minutes and seconds are each peeled off by truncation, and the remainder
            // carries into the next unit.
            double value = fraction * 24.0;
            int hours = (int)value;
            fraction = value - (double)hours;
            double value2 = fraction * 60.0;
            int minutes = (int)value2;
            fraction = value2 - (double)minutes;
            double value3 = fraction * 60.0;
            int seconds = (int)value3;
            fraction = value3 - (double)seconds;
            milliseconds = fraction * 1000.0;
            if (milliseconds > 995.0)
            {
                milliseconds = 0.0;
            }
            // Years outside the DateTime range clamp to MinValue or MaxValue; every date in year
            // 9999 also returns MaxValue.
            if (year <= 0)
            {
                return DateTime.MinValue;
            }
            if (year >= 9999)
            {
                return DateTime.MaxValue;
            }
            return new DateTime(year, month, day, hours, minutes, seconds, (int)milliseconds);
        }

        public static double ToJulianDate(this DateTime date)
        {
            return ComposeJulianDate(StockChartDX.KagiParameters.GetYear(ref date, 761, 752), CandleSeriesPainter.GetMonth(ref date, 626, 546), ImbalanceRenderer.GetDayOffset(ref date, 105, '\u0003'), date.Hour, date.Minute, date.Second, date.Millisecond);
        }

        public static int GetIsoWeekOfYear(this DateTime date)
        {
            DayOfWeek dayOfWeek = BarSeriesView.GetDayOfWeek<Calendar>(StockChartDX.TradesAndVolumesDisplayItemExtensions.GetCalendar<CultureInfo>(StockChartDX.ColoredAreaDataExtensions.GetCulture(62, 24), 'Ơ', 403), date, 'Ƅ', 'ǈ');
            // Monday to Wednesday are moved three days forward, so the Calendar's FirstFourDayWeek
            // numbering with Monday as first day gives the ISO week for dates near the year
            // boundary.
            if (dayOfWeek >= DayOfWeek.Monday && dayOfWeek <= DayOfWeek.Wednesday)
            {
                date = date.AddDays(3.0);
            }
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        public static ulong ToUnixTimeMilliseconds(this DateTime date)
        {
            TimeSpan span = RectangleTool.DateDifference(date, DateConversionExtensions.UnixEpoch, 455, 'ǫ');
            // The total is rounded to the nearest millisecond before the cast to ulong.
            double num = System.Math.Round(StockChartDX.OnFlatOpenPositionArgs.GetTotalMilliseconds(ref span, 1014, 'Ή'));
            return (ulong)num;
        }

        public static double Variance(this IList<double> values)
        {
            double avg = 0.0;
            // A null or empty list returns 0 rather than throwing from Average.
            if (values == null || values.Count < 1)
            {
                return 0.0;
            }
            avg = System.Linq.Enumerable.Average(values);
            return VarianceAround(values, avg);
        }

        public static double VarianceAround(this IList<double> values, double center)
        {
            double sum = 0.0;
            if (values == null || values.Count < 1)
            {
                return 0.0;
            }
            sum = 0.0;
            for (int i = 0; i < values.Count; i++)
            {
                double diff = values[i] - center;
                sum += diff * diff;
            }
            // Divides by Count, giving the population variance rather than the sample variance,
            // before the rounding helper is applied.
            sum /= (double)values.Count;
            return ImbalanceRenderer.RoundToTick(sum, 716, 'ʸ');
        }

        public static void WriteStream(this BinaryWriter writer, MemoryStream stream)
        {
            if (writer == null)
            {
                return;
            }
            long length = 0L;
            if (stream != null)
            {
                // The source is rewound first, so its whole content is written regardless of where
                // its position was.
                StockChartDX.OnChangeTimeframeArgs.Seek<Stream>(stream, 0L, SeekOrigin.Begin, 936, '΄');
                length = StockChartDX.OnOrderCancelledEventArgs.GetLength<Stream>(stream, 832, '̇');
            }
            // The length is always written, even 0 for a null stream, so ReadStream can read the
            // prefix in every case.
            SeriesCache.WriteValue<BinaryWriter>(writer, length, 875, 828);
            if (length < 1)
            {
                return;
            }
            byte[] buffer = new byte[length];
            // A single Read call is expected to fill the whole buffer.
            stream.Read(buffer, 0, (int)length);
            writer.Write(buffer);
        }

        public static void ReadStream(this BinaryReader reader, MemoryStream stream)
        {
            if (reader == null || stream == null)
            {
                return;
            }
            long length = 0L;
            try
            {
                // A failed length read leaves length at 0, which the range check below treats as
                // nothing to read.
                length = VolumeByPriceOverlay.ReadLong<BinaryReader>(reader, '\u008D', 241);
            }
            catch
            {
            }
            // Only lengths from 1 to 536870912 are accepted; any other value leaves the target
            // stream untouched.
            if (length >= 1 && length <= 536870912)
            {
                try
                {
                    object obj = BarSeriesView.ReadPayload<BinaryReader>(reader, (int)length, 872, 850);
                    // The payload is written from position 0 of the target, and any failure in
                    // reading or writing is ignored.
                    StockChartDX.VolumeByPriceParameters.BarColoringEnumExtensions.SetPosition<Stream>(stream, 0L, 'Ϳ', 777);
                    stream.Write((byte[])obj, 0, (int)length);
                }
                catch
                {
                }
            }
        }

		/// <summary>
		/// Reference point for ToUnixTimeMilliseconds, assigned in the static constructor.
		/// </summary>
		private static readonly DateTime UnixEpoch;
    }
}
