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
