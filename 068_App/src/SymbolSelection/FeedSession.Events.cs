using System.Collections.Generic;
using DataFeed;

namespace App.SymbolSelection
{
    // The feed session's port kinds, cache states and event handler types, written from their callers.
    internal enum FeedPort
    {
        Level1,
        Lookup,
        Level2,
        Admin,
        Derivative
    }

    internal sealed partial class FeedSession
    {
        internal enum CacheState
        {
            Pending,
            Loading,
            Loaded,
            Failed,
            EofOnly,
            BeginOnly,
            Special,
            SpecialWithTicks,
            Insert,
            Modify,
            Snapshot,
            Finish
        }

        internal delegate void StateChangedHandler(string key, ByteTable table);

        internal delegate void ConnectionWorker2(string key, List<DataFeed.SymbolSelection> symbols);

        internal delegate void ErrorHandler(string key, OptionChain chain);
    }
}

namespace App.SymbolSelection
{
    internal sealed partial class FeedSession
    {
        internal static bool JoinThread<T0>(T0 thread, int timeout, int key1, int key2) where T0 : class
        {
            return ((System.Threading.Thread)(object)thread).Join(timeout);
        }
    }
}
