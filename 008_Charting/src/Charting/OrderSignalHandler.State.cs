using System;
using System.Collections.Generic;
using calneVo;
using jallaLix;

namespace Charting
{
    /// <summary>
    /// Not in the source: the handler's state, which the other pieces use and no piece
    /// declares. Each type follows the uses in OrderSignalHandler*.cs.
    /// </summary>
    internal sealed partial class OrderSignalHandler
    {
        /// <summary>Net position the chart markers follow (set from strategyStatus.PortfolioQty).</summary>
        private readonly ThreadSafeDouble netPosition = new ThreadSafeDouble(0d);
        /// <summary>True while the strategy holds a position (netPosition is not 0).</summary>
        internal readonly ThreadSafeBool IsRunning = new ThreadSafeBool(false);
        /// <summary>True when signals are shown live (not suppressed, no trades handed in); hides the base progress flag, which the pieces name as base.isRunning.</summary>
        private new bool isRunning;
        /// <summary>Record of the last bar a signal was drawn on (a later signal on the same or an earlier bar is skipped); hides the base trade counter, which the pieces name as base.barIndex. Starts at -1, below the first record: the pieces refuse an entry at or before it, so 0 would refuse bar 0.</summary>
        private new readonly ThreadSafeObject<int> barIndex = new ThreadSafeObject<int>(-1);
        /// <summary>Set when the strategy's run fails (the panel clears it on the next start).</summary>
        internal readonly ThreadSafeBool ErrorRaised = new ThreadSafeBool(false);
        /// <summary>The panel's "never ask" choice: stop without asking.</summary>
        internal bool isStopRequested;
        private PrinoTec.EasyScript.StrategyStatus strategyStatus;
        /// <summary>Sell and short scripts (the second and third scripts of StrategyStatus).</summary>
        private string entrySignal;
        private string exitSignal;
        private string statusMessage;
        internal bool hasChanges;
        /// <summary>While true, a new signal is also sent out (trading room, social feed, popup, status bar, log).</summary>
        internal bool IsDeferred;
        private PrinoTec.EasyScript.Trade lastTrade;
        private double lastClosePrice;
        private int lastBarIndex;
        private string lastMessage;
        private frmSignalNotification notificationForm;
        internal readonly StrategyHost chartHost = new StrategyHost();

        /// <summary>The strategy panel creates the handler with its notification window.</summary>
        internal OrderSignalHandler(frmSignalNotification notification)
        {
            notificationForm = notification;
        }

        /// <summary>The running strategy: its script and the scripts and trades it was started with.</summary>
        internal sealed class StrategyHost
        {
            public PrinoTec.EasyScript.Script Script;
            /// <summary>Buy and cover scripts (the first and fourth scripts of StrategyStatus).</summary>
            public string BuyScript;
            public string CoverScript;
            public List<PrinoTec.EasyScript.Trade> Trades;
            public string StatusText;
            public bool UseOpenPosition;
            public bool SuppressSignals;
            public readonly ThreadSafeObject<Guid> StrategyId = new ThreadSafeObject<Guid>(Guid.Empty);
            public readonly ThreadSafeObject<string> LastSignal = new ThreadSafeObject<string>(string.Empty);
            public readonly ThreadSafeObject<DateTime> LastBarTime = new ThreadSafeObject<DateTime>(DateTime.MinValue);
            /// <summary>Time of the last notification (a new one is due after 5 seconds).</summary>
            public readonly ThreadSafeObject<DateTime> Ⴀ = new ThreadSafeObject<DateTime>(DateTime.MinValue);
        }
    }
}
