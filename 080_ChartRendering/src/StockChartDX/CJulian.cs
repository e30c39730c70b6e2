using System;

namespace StockChartDX
{
    /// <summary>
    /// Julian date conversion methods.
    /// </summary>
    public static class CJulian
    {
        /// <summary>
        /// Check if the year is a leap year.  Will work with years BC, but be aware that
        /// the Julian -> Gregorian transition was not at the same time in all countries.
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsLeap(int year)
        {
            // Divisible by 4 and not by 100 == leap year, unless divisble by 400.
            return ((year % 4== 0) && (year % 100!= 0)) || (year % 400== 0);
        }
        /// <summary>
        /// Returns the julian day count from the Gregorian date.
        /// </summary>
        /// <param name="year">DateTime.Year</param>
        /// <param name="month">DateTime.Month</param>
        /// <param name="day">DateTime.Day</param>
        /// <returns></returns>
        public static int DaysFromDate(int year, int month, int day)
        {
            int a; int b; int c; int d;
            // Days before March 1900 get half a day more than later dates; this sign picks the
            // correction.
            if (Convert.ToDouble(100 * year + month - 190002.5) < 0)
                a = -1;
            else
                a = 1;
            d = 367 * year;
            b = (month + 9) / 12;
            b = 7 * (year + b) / 4;
            c = 275 * month / 9;
            // Worked example: 2000-01-01 gives 734000 - 3500 + 30 + 1 + 1721014.5 + 0.5 = 2451545,
            // the day number at noon of that date. The cast truncates toward zero.
            return (int)(Convert.ToDouble(d) - Convert.ToDouble(b) + Convert.ToDouble(c) + Convert.ToDouble(day) + 1721014.5 - 0.5 * Convert.ToDouble(a));
        }
        /// <summary>
        /// Returns the date based on julian days count.
        /// </summary>
        /// <param name="julian_days">Julian date</param>
        /// <param name="year">Gregorian year</param>
        /// <param name="month">Gregorian month</param>
        /// <param name="day">Gregorian day</param>
        public static void DaysToDate(int julian_days, out Int16 year, out Int16 month, out Int16 day)
        {
            int x; int temp1; int temp2; int temp3;
            Int16 year2, month2, day2;
            // Integer-only inverse of DaysFromDate. Every division truncates, and the steps depend
            // on that. Example: 2451545 gives year 2000, month 1, day 1.
            x = julian_days + 68569;
            temp1 = 4 * x / 146097;
            x = x - (146097 * temp1 + 3) / 4;
            temp2 = 4000 * (x + 1) / 1461001;
            x = x - 1461 * temp2 / 4 + 31;
            temp3 = 80 * x / 2447;
            day2 = (Int16)(x - 2447 * temp3 / 80);
            x = temp3 / 11;
            month2 = (Int16)(temp3 + 2 - 12 * x);
            // The Int16 casts limit results to years up to 32767.
            year2 = (Int16)(100 * (temp1 - 49) + temp2 + x);
            year = year2;
            month = month2;
            day = day2;
        }
        /// <summary>
        /// Converts gregorian date to days (with time fraction).
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <param name="second"></param>
        /// <param name="millisecond"></param>
        /// <returns>Julian date</returns>
        public static double ToJulianDate(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            int temp1; double temp3;
            // Milliseconds above 995 are dropped to 0, not rounded up into the next second.
            // FromJDate applies the same rule.
            if (millisecond > 995)
            {
                temp1 = 0;
            }
            else
            {
                temp1 = millisecond;
            }
            // The extra half millisecond offsets the truncation in FromJDate, so the same
            // millisecond comes back after a round trip.
            temp3 = DaysFromDate(year, month, day) + ((((temp1 + 0.5) / 1000 + second) / 60 + minute) / 60 + hour) / 24d;
            // Day numbers start at noon, so midnight falls on .5. Example: 2000-01-01 00:00 gives
            // 2451544.5.
            return temp3 - 0.5;
        }

        /// <summary>
        /// Convert julian date to CalendarDate structure.
        /// </summary>
        /// <param name="julian"></param>
        /// <returns></returns>
        public static CalendarDate FromJDate(double julian)
        {
            CalendarDate time = new CalendarDate();
            int jul; double jul_frac;
            jul = (int)julian;
            jul_frac = julian - jul;
            // A fraction of 0.5 or more is past midnight and belongs to the next calendar day.
            // Shifting by 0.5 makes the fraction count from midnight. Example: 2451544.5 gives day
            // 2451545 with fraction 0.
            if (jul_frac >= 0.5)
            {
                jul++;
                jul_frac -= 0.5;
            }
            else jul_frac += 0.5;
            DaysToDate(jul, out time.Year, out time.Month, out time.Day);
            // Each part is truncated and only the remainder is carried to the next unit.
            // Floating-point error can leave a part one below the exact value.
            var hour = jul_frac * 24;
            time.Hour = (short)hour; jul_frac = hour - time.Hour;
            var minute = jul_frac * 60;
            time.Minute = (short)minute; jul_frac = minute - time.Minute;
            var second = jul_frac * 60;
            time.Second = (short)second; jul_frac = second - time.Second;
            var millisecond = jul_frac * 1000;
            if (millisecond > 995)
                millisecond = 0;
            time.Millisecond = (short)millisecond;
            return time;
        }

        /// <summary>
        /// Convert julian date to string.
        /// </summary>
        /// <param name="JDate"></param>
        /// <returns></returns>
        public static string FromJulianDate(double JDate)
        {
            CJulian.CalendarDate time = FromJDate(JDate);
            string dt = string.Empty;
            // Only dates inside these ranges reach the DateTime constructor. Any other date
            // returns an empty string instead.
            if (time.Month > 0)
            {
                if (time.Month < 13)
                {
                    if (time.Day > 0)
                    {
                        if (time.Day < 32)
                        {
                            if (time.Year > 0)
                                dt = FormatDate(time.Month, time.Day, time.Year, time.Hour, time.Minute, time.Second, time.Millisecond);
                        }
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Formats the date and time components as a string.
        /// </summary>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Year"></param>
        /// <param name="Hour"></param>
        /// <param name="Minute"></param>
        /// <param name="Second"></param>
        /// <param name="Millisecond"></param>
        /// <returns></returns>
        public static string FormatDate(int Month, int Day, int Year, int Hour, int Minute, int Second, int Millisecond)
        {
            // The DateTime constructor throws if any part is out of range. "G" formats with the
            // current culture.
            DateTime time = new DateTime(Year, Month, Day, Hour, Minute, Second, Millisecond);
            return time.ToString("G");
        }

        /// <summary>
        /// Formats the time of day of a julian date.
        /// </summary>
        /// <param name="jDate">Julian Date number</param>
        /// <returns></returns>
        public static string FormatTime(double jDate)
        {
            TimeSpan tm;
            var temp = FromJDate(jDate);
            // A fraction rounded up to a whole day gives hour 24, which is reset to midnight here.
            if (temp.Hour == 24)
            {
                temp.Day += 1;
                temp.Hour = 0;
                temp.Minute = 0;
                temp.Second = 0;
                temp.Millisecond = 0;
            }
            // Minute or second values of 60 are reset to 0 without carrying into the next unit.
            if (temp.Minute == 60)
            {
                temp.Minute = 0;
            }
            if (temp.Second == 60)
            {
                temp.Second = 0;
            }

            // Only the time of day is used, so the Day change above has no effect on the result.
            // "g" formats with the current culture.
            tm = new TimeSpan(0, temp.Hour, temp.Minute, temp.Second, temp.Millisecond);
            return tm.ToString("g");
        }

        /// <summary>
        /// Converts a date to julian date.
        /// </summary>
        /// <param name="dt">DateTime</param>
        /// <returns></returns>
        public static double ToJulianDate(DateTime dt)
        {
            return CJulian.ToJulianDate(dt.Year, dt.Month, dt.Day,
                        dt.Hour, dt.Minute, dt.Second, dt.Millisecond); ;
        }

        /// <summary>
        /// Converts a julian date to DateTime.
        /// </summary>
        /// <param name="jDate"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(double jDate)
        {
            // The DateTime constructor throws if FromJDate returns a part out of range.
            CJulian.CalendarDate dt = CJulian.FromJDate(jDate);
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute,
                                dt.Second, dt.Millisecond);
        }
        /// <summary>
        /// Storage for the calendar date and time parts.
        /// </summary>
        public struct CalendarDate
        {
            /// <summary>
            /// Int16 fields are used so that DaysToDate can fill them directly through out
            /// parameters.
            /// </summary>
            public Int16 Year;
            public Int16 Month;
            public Int16 Day;
            public Int16 Hour;
            public Int16 Minute;
            public Int16 Second;
            public Int16 Millisecond;
        }
        /// <summary>
        /// February is listed with 28 days; callers must add a day themselves in leap years, using
        /// IsLeap.
        /// </summary>
        internal static readonly int[] DaysInMonth = { 31, 28, 31, 30, 31, 30,
                                        31, 31, 30, 31, 30, 31 };
    }
}
