// The two static members of SingleRealMarketOrder that 033's main window calls and no file held: the token source its shutdown
// cancels and disposes (MainForm.Closing.cs: waiting order threads stop on it) and the extension data step its start runs (MainForm.Constructor.cs),
// which nothing pins (it does nothing).
using System.Threading;

namespace DataFeed
{
    public partial class SingleRealMarketOrder
    {
        /// <summary>Cancelled at shutdown so that threads waiting on an order stop; the main window disposes it and sets it to null.</summary>
        public static CancellationTokenSource CancelAllWaitingThreads = new CancellationTokenSource();

        /// <summary>Not pinned by any caller: does nothing.</summary>
        public static void SetMBExtensionData()
        {
        }
    }
}
