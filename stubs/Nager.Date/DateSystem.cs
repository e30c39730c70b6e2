// Stand-in for the Nager.Date library (not served by any registry): weekends and national public
// holidays computed by rule (fixed dates, weekday-of-month dates, Easter-based dates and the
// observed/substitute-day rules) for the countries it knows.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nager.Date
{
    public enum CountryCode
    {
        CH,
        DE,
        GB,
        US,
    }

    public static class DateSystem
    {
        public static bool IsWeekend(DateTime date, CountryCode countryCode)
        {
            return date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
        }

        public static bool IsPublicHoliday(DateTime date, CountryCode countryCode)
        {
            // A New Year's Day on a Saturday is observed on 31 December of the year before.
            return GetPublicHolidays(date.Year, countryCode).Contains(date.Date)
                || (date.Month == 12 && GetPublicHolidays(date.Year + 1, countryCode).Contains(date.Date));
        }

        /// <summary>The dates on which the country's national public holidays fall (observed days included).</summary>
        private static IEnumerable<DateTime> GetPublicHolidays(int year, CountryCode countryCode)
        {
            DateTime easter = EasterSunday(year);
            switch (countryCode)
            {
                case CountryCode.US:
                    return new[] {
                        Observed(new DateTime(year, 1, 1)),
                        NthWeekday(year, 1, DayOfWeek.Monday, 3),     // Martin Luther King Jr. Day
                        NthWeekday(year, 2, DayOfWeek.Monday, 3),     // Washington's Birthday
                        LastWeekday(year, 5, DayOfWeek.Monday),       // Memorial Day
                        Observed(new DateTime(year, 7, 4)),
                        NthWeekday(year, 9, DayOfWeek.Monday, 1),     // Labor Day
                        NthWeekday(year, 10, DayOfWeek.Monday, 2),    // Columbus Day
                        Observed(new DateTime(year, 11, 11)),
                        NthWeekday(year, 11, DayOfWeek.Thursday, 4),  // Thanksgiving Day
                        Observed(new DateTime(year, 12, 25)),
                    }.Concat(year >= 2021 ? new[] { Observed(new DateTime(year, 6, 19)) } : new DateTime[0]);
                case CountryCode.GB:
                    DateTime xmas = new DateTime(year, 12, 25);
                    DateTime boxing = new DateTime(year, 12, 26);
                    // Christmas and Boxing Day falling on a weekend move to the next free weekdays.
                    if (xmas.DayOfWeek == DayOfWeek.Saturday) { xmas = xmas.AddDays(2); boxing = boxing.AddDays(2); }
                    else if (xmas.DayOfWeek == DayOfWeek.Sunday) { xmas = xmas.AddDays(2); }
                    else if (boxing.DayOfWeek == DayOfWeek.Saturday) { boxing = boxing.AddDays(2); }
                    return new[] {
                        NextWeekday(new DateTime(year, 1, 1)),
                        easter.AddDays(-2),                            // Good Friday
                        easter.AddDays(1),                             // Easter Monday
                        NthWeekday(year, 5, DayOfWeek.Monday, 1),      // Early May bank holiday
                        LastWeekday(year, 5, DayOfWeek.Monday),        // Spring bank holiday
                        LastWeekday(year, 8, DayOfWeek.Monday),        // Summer bank holiday
                        xmas,
                        boxing,
                    };
                case CountryCode.DE:
                    return new[] {
                        new DateTime(year, 1, 1),
                        easter.AddDays(-2),                            // Good Friday
                        easter.AddDays(1),                             // Easter Monday
                        new DateTime(year, 5, 1),
                        easter.AddDays(39),                            // Ascension Day
                        easter.AddDays(50),                            // Whit Monday
                        new DateTime(year, 10, 3),
                        new DateTime(year, 12, 25),
                        new DateTime(year, 12, 26),
                    };
                case CountryCode.CH:
                    return new[] {
                        new DateTime(year, 1, 1),
                        easter.AddDays(-2),                            // Good Friday
                        easter.AddDays(1),                             // Easter Monday
                        easter.AddDays(39),                            // Ascension Day
                        easter.AddDays(50),                            // Whit Monday
                        new DateTime(year, 8, 1),
                        new DateTime(year, 12, 25),
                        new DateTime(year, 12, 26),
                    };
            }
            return new DateTime[0];
        }

        /// <summary>Gregorian Easter Sunday (anonymous Gregorian algorithm).</summary>
        private static DateTime EasterSunday(int year)
        {
            int a = year % 19, b = year / 100, c = year % 100, d = b / 4, e = b % 4;
            int f = (b + 8) / 25, g = (b - f + 1) / 3, h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4, k = c % 4, l = (32 + 2 * e + 2 * i - h - k) % 7, m = (a + 11 * h + 22 * l) / 451;
            int month = (h + l - 7 * m + 114) / 31, day = (h + l - 7 * m + 114) % 31 + 1;
            return new DateTime(year, month, day);
        }

        // US rule: a Saturday holiday is observed on Friday, a Sunday one on Monday.
        private static DateTime Observed(DateTime d)
        {
            if (d.DayOfWeek == DayOfWeek.Saturday) return d.AddDays(-1);
            if (d.DayOfWeek == DayOfWeek.Sunday) return d.AddDays(1);
            return d;
        }

        private static DateTime NextWeekday(DateTime d)
        {
            while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) d = d.AddDays(1);
            return d;
        }

        private static DateTime NthWeekday(int year, int month, DayOfWeek day, int n)
        {
            DateTime d = new DateTime(year, month, 1);
            while (d.DayOfWeek != day) d = d.AddDays(1);
            return d.AddDays(7 * (n - 1));
        }

        private static DateTime LastWeekday(int year, int month, DayOfWeek day)
        {
            DateTime d = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            while (d.DayOfWeek != day) d = d.AddDays(-1);
            return d;
        }
    }

    public static class HolidaySystem
    {
        public static bool IsPublicHoliday(DateTime date, CountryCode countryCode)
        {
            return DateSystem.IsPublicHoliday(date, countryCode);
        }
    }

    public static class WeekendSystem
    {
        public static bool IsWeekend(DateTime date, CountryCode countryCode)
        {
            return DateSystem.IsWeekend(date, countryCode);
        }
    }
}
