// Stand-in for the Itenso Time Period library (not served by any registry): time ranges, a collection of
// periods with its span and summed duration, and a combiner that merges overlapping or touching periods.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Itenso.TimePeriod
{
    public interface ITimePeriod
    {
        DateTime Start { get; }
        DateTime End { get; }
        TimeSpan Duration { get; }
    }

    public interface ITimePeriodContainer : IList<ITimePeriod>, ITimePeriod
    {
    }

    public interface ITimePeriodCollection : ITimePeriodContainer
    {
        TimeSpan TotalDuration { get; }
    }

    public class TimeRange : ITimePeriod
    {
        public TimeRange() : this(DateTime.MinValue, DateTime.MaxValue, false) { }

        public TimeRange(DateTime start, DateTime end, bool isReadOnly)
        {
            // The earlier moment is always the start.
            Start = start <= end ? start : end;
            End = start <= end ? end : start;
        }

        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
        public TimeSpan Duration { get { return End - Start; } }
    }

    public class TimePeriodCollection : List<ITimePeriod>, ITimePeriodCollection
    {
        public TimePeriodCollection() { }

        public DateTime Start { get { return Count == 0 ? DateTime.MinValue : this.Min(p => p.Start); } }
        public DateTime End { get { return Count == 0 ? DateTime.MaxValue : this.Max(p => p.End); } }

        /// <summary>From the earliest start to the latest end (zero when empty).</summary>
        public TimeSpan Duration { get { return Count == 0 ? TimeSpan.Zero : End - Start; } }

        /// <summary>The sum of the durations of all periods.</summary>
        public TimeSpan TotalDuration { get { return new TimeSpan(this.Sum(p => p.Duration.Ticks)); } }
    }

    public class TimePeriodCombiner<T> where T : ITimePeriod, new()
    {
        /// <summary>
        /// Merges periods that overlap or touch into one range each; the result is sorted by start.
        /// </summary>
        public virtual ITimePeriodCollection CombinePeriods(ITimePeriodContainer periods)
        {
            TimePeriodCollection result = new TimePeriodCollection();
            if (periods == null)
                return result;
            DateTime start = DateTime.MinValue, end = DateTime.MinValue;
            bool open = false;
            foreach (ITimePeriod p in periods.Where(p => p != null).OrderBy(p => p.Start))
            {
                if (open && p.Start <= end)
                {
                    if (p.End > end)
                        end = p.End;
                    continue;
                }
                if (open)
                    result.Add(new TimeRange(start, end, false));
                start = p.Start;
                end = p.End;
                open = true;
            }
            if (open)
                result.Add(new TimeRange(start, end, false));
            return result;
        }
    }
}
