/*
 * Finds option expiries, each the third Friday of a month, which is the only Friday on days 15 to
 * 21. Normal mode steps day by day strictly after or before the start date and keeps its time of
 * day, while Future mode anchors on month boundaries instead.
 */
using System;

namespace OptionPricing
{
    internal static class ExpiryCalculator
    {
        /// <summary>
        /// Categories 2, 5 and 8 map to Future; every other id, including zero or negative ones,
        /// maps to Normal.
        /// </summary>
        public static elbeRen.Expiries.ExpiryMode ResolveExpiryMode(int categoryId)
        {
            if (categoryId == 2)
                return elbeRen.Expiries.ExpiryMode.Future;
            else if (categoryId == 5)
                return elbeRen.Expiries.ExpiryMode.Future;
            else if (categoryId == 8)
                return elbeRen.Expiries.ExpiryMode.Future;
            else
                return elbeRen.Expiries.ExpiryMode.Normal;
        }

        public static DateTime NextExpiryDate(DateTime startDate, elbeRen.Expiries.ExpiryMode expMode)
        {
            DateTime curTs = startDate.AddDays(1);

            if (expMode == elbeRen.Expiries.ExpiryMode.Future)
            {
                // Rewinds to day 1 and finds the first Friday (day 1 to 7), then adds 21 days to
                // reach day 22 to 28 of the same month, just past the window, so the loop returns
                // next month's third Friday at midnight.
                curTs = startDate.AddDays(-startDate.Date.Day + 1);

                while (curTs.Date.DayOfWeek != DayOfWeek.Friday)
                {
                    curTs = curTs.Date.AddDays(1);
                }

                curTs = curTs.Date.AddDays(21);
            }

            int curDay = curTs.Day;
            DayOfWeek curDow = curTs.DayOfWeek;

            while (true)
            {
                if (curDay >= 15 && curDay <= 21 && curDow == DayOfWeek.Friday)
                {
                    return curTs;
                }

                curTs = curTs.AddDays(1);
                curDay = curTs.Day;
                curDow = curTs.DayOfWeek;
            }
        }

        public static DateTime PreviousExpiryDate(DateTime startDate, elbeRen.Expiries.ExpiryMode expMode)
        {
            DateTime curTs = startDate.AddDays(-1);

            if (expMode == elbeRen.Expiries.ExpiryMode.Future)
            {
                // Yields the third Friday of the start date's own month at midnight, even when the
                // start date falls earlier in that month.
                return NextExpiryDate(startDate.Date.AddMonths(-1), elbeRen.Expiries.ExpiryMode.Future);
            }

            int curDay = curTs.Day;
            DayOfWeek curDow = curTs.DayOfWeek;

            while (true)
            {
                if (curDay >= 15 && curDay <= 21 && curDow == DayOfWeek.Friday)
                {
                    return curTs;
                }

                curTs = curTs.AddDays(-1);
                curDay = curTs.Day;
                curDow = curTs.DayOfWeek;
            }
        }
    }
}
