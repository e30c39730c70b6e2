using System;
using System.Threading;

namespace DataFeed
{
    // Small helpers the part's code calls under these names; no class of these names is in the tree.
    // Written from their calls.

    /// <summary>Runs work on the thread pool.</summary>
    internal static class CustomThreadPool
    {
        internal static void RunAction(Action action) => ThreadPool.QueueUserWorkItem(_ => action());
    }

    /// <summary>The current time.</summary>
    internal static class SmDateTime
    {
        internal static DateTime UtcNow => DateTime.UtcNow;
    }

    /// <summary>Stores a time as its ticks and reads it back.</summary>
    internal static class Time
    {
        internal static long GetTicksFor(DateTime dt) => dt.Ticks;

        internal static DateTime GetDateTimeFrom(ulong ticks) => new DateTime((long)ticks);
    }
}

namespace DataFeed
{
    /// <summary>Builds a timeframe of one unit of a periodicity.</summary>
    internal static class PeriodicityExtensions
    {
        internal static PeriodicityPair CreatePeriodicityPair(this Periodicity periodicity) => new PeriodicityPair(periodicity, 1);
    }
}

namespace DataFeed
{
    /// <summary>Compare-and-set on a ThreadSafeBool, as its callers use it.</summary>
    internal static class ThreadSafeBoolExtensions
    {
        internal static bool CompareExchange(this calneVo.ThreadSafeBool flag, bool expected, bool value)
        {
            lock (flag)
            {
                if (flag.Value != expected)
                    return false;
                flag.Value = value;
                return true;
            }
        }

        internal static bool CompareAndSet(this calneVo.ThreadSafeBool flag, bool expected, bool value) => flag.CompareExchange(expected, value);

        internal static void SetValue(this calneVo.ThreadSafeBool flag, bool value) => flag.Value = value;
    }
}
