/*
 * Stores a time interval as two public DateTime fields and combines pairs of intervals. Intersect
 * compares starts and ends through a fixed chain of cases. When the two intervals are apart, it
 * returns both inputs unchanged in a new list. When they overlap, touch or coincide, it returns a
 * single interval covering their union. The list overload passes each adjacent pair of its list to
 * Intersect, in order.
 */
using System;
using System.Collections.Generic;

namespace fenviLin
{
    [Serializable]
    public class TimeInterval_Jalvizo
    {
        public DateTime Interval_start;
        public DateTime Interval_end;

        /// <summary>
        /// Leaves both fields at default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public TimeInterval_Jalvizo() { }
        public TimeInterval_Jalvizo(DateTime Start, DateTime eend) // only you can build it so that you force to give dateTime
        {
            Interval_start = Start;
            Interval_end = eend;
        }

        /// <summary>
        /// Nothing here checks that start precedes end, and the cases assume each interval is
        /// ordered. If no branch matches, the method returns null instead of a list, so callers
        /// must check for it.
        /// </summary>
        public static List<TimeInterval_Jalvizo> Intersect(TimeInterval_Jalvizo First, TimeInterval_Jalvizo second)
        {

            List<TimeInterval_Jalvizo> result;
            TimeInterval_Jalvizo merged;

            result = new List<TimeInterval_Jalvizo>();
            var FIRST_start = First.Interval_start;
            var SECOND_start = second.Interval_start;


            var FIRST_end = First.Interval_end;
            var SECOND_end = second.Interval_end;


            // First ends strictly before second starts, so there is no overlap and both original
            // objects, not copies, go into the result, First then second.
            if ((FIRST_start < SECOND_start) && (FIRST_end < SECOND_end) && (FIRST_end < SECOND_start)) // non si intersecano
            {
                result.Add(First);
                result.Add(second);
                return result;
            }

            // Mirror case with second entirely before First; the result order is still First, then
            // second.
            if ((SECOND_start < FIRST_start) && (SECOND_end < FIRST_end) && (SECOND_end < FIRST_start)) // non si instersecano
            {
                result.Add(First);
                result.Add(second);
                return result;
            }


            // Partial overlap with First leading, so the union runs from First's start to second's
            // end, e.g. [9:00,11:00] and [10:00,12:00] give [9:00,12:00].
            if ((FIRST_start < SECOND_start) && (FIRST_end < SECOND_end) && (SECOND_start < FIRST_end))
            {
                merged = new TimeInterval_Jalvizo(FIRST_start, SECOND_end);
                result.Add(merged);
                return result;
            }


            // Partial overlap with second leading, e.g. First [10:00,12:00] and second
            // [9:00,11:00] give [9:00,12:00].
            if ((SECOND_start < FIRST_start) && (SECOND_end < FIRST_end) && (FIRST_start < SECOND_end))
            {
                merged = new TimeInterval_Jalvizo(SECOND_start, FIRST_end);
                result.Add(merged);
                return result;
            }

            // Identical bounds yield a new instance with the same values rather than First itself.
            if ((FIRST_start == SECOND_start) && (FIRST_end == SECOND_end))
            {
                merged = new TimeInterval_Jalvizo(FIRST_start, FIRST_end);
                result.Add(merged);
                return result;
            }

            // Second lies strictly inside First, so First's bounds are the union.
            if ((FIRST_start < SECOND_start) && (FIRST_end > SECOND_end))
            {
                merged = new TimeInterval_Jalvizo(FIRST_start, FIRST_end);
                result.Add(merged);
                return result;
            }


            // First lies strictly inside second, so second's bounds are the union.
            if ((FIRST_start > SECOND_start) && (FIRST_end < SECOND_end))
            {
                merged = new TimeInterval_Jalvizo(SECOND_start, SECOND_end);
                result.Add(merged);
                return result;
            }

            // Same start and second is longer, so the result ends at second's end.
            if ((FIRST_start == SECOND_start) && (FIRST_end < SECOND_end))
            {
                merged = new TimeInterval_Jalvizo(FIRST_start, SECOND_end);
                result.Add(merged);
                return result;
            }

            // Same start and First is longer; DateTime.Compare orders by ticks exactly like the
            // operators used above.
            if ((DateTime.Compare(FIRST_start, SECOND_start) == 0) && (DateTime.Compare(FIRST_end, SECOND_end) > 0))
            {
                merged = new TimeInterval_Jalvizo(FIRST_start, FIRST_end);
                result.Add(merged);
                return result;
            }


            // Same end and First starts earlier, so First covers second.
            if ((DateTime.Compare(SECOND_end, FIRST_end) == 0) && (DateTime.Compare(FIRST_start, SECOND_start) < 0))
            {
                merged = new TimeInterval_Jalvizo(FIRST_start, FIRST_end);
                result.Add(merged);
                return result;
            }


            if ((DateTime.Compare(SECOND_end, FIRST_end) == 0) && (DateTime.Compare(FIRST_start, SECOND_start) > 0))
            {
                merged = new TimeInterval_Jalvizo(SECOND_start, FIRST_end);
                result.Add(merged);
                return result;
            }

            // The intervals touch end to start, e.g. [9:00,10:00] and [10:00,11:00] become
            // [9:00,11:00]. The disjoint test above uses strict <, so it does not catch this case.
            if ((DateTime.Compare(FIRST_start, SECOND_start) < 0) && (DateTime.Compare(FIRST_end, SECOND_start) == 0))
            {
                merged = new TimeInterval_Jalvizo(FIRST_start, SECOND_end);
                result.Add(merged);
                return result;
            }


            // Second ends exactly where First starts, so the two join into [second's start,
            // First's end].
            if ((DateTime.Compare(FIRST_end, SECOND_end) > 0) && (DateTime.Compare(SECOND_end, FIRST_start) == 0))
            {
                merged = new TimeInterval_Jalvizo(SECOND_start, FIRST_end);
                result.Add(merged);
                return result;
                
            }

            return null;
        }




        public static List<TimeInterval_Jalvizo> Inteserct(List<TimeInterval_Jalvizo> AtMarketIntervalLis)
        {
            int count;
            int k;
            // Count is the last index, so k runs over the pairs (0,1) through (Count-2,Count-1). A
            // list with zero or one items runs the loop zero times.
            count = AtMarketIntervalLis.Count - 1;
            for (k = 1; k <= count; k++)
            {
                Intersect(AtMarketIntervalLis[k - 1], AtMarketIntervalLis[k]);

            }
            return null;
        }
    }

}
