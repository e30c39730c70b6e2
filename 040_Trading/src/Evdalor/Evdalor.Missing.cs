using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using zalneBex;
using Trading.Helpers;

namespace Evdalor
{
    /// <summary>
    /// Members of the Evdalor feed that its files use and that no file holds: the session fields
    /// set at login, the socket handlers, the position requests and the cancel-and-wait task.
    /// </summary>
    public partial class Evdalor : IDataFeed
    {
        /// <summary>Time of the login; connection files older than this are not read.</summary>
        internal DateTime m_minRegistryFileDateTime = DateTime.MinValue;

        /// <summary>Port of the history socket, from the login profile.</summary>
        internal int m_historyPort;

        /// <summary>Set by Enable/DisableRealTimeNotifications.</summary>
        private readonly ThreadSafeBool RealTimeNotifications = new ThreadSafeBool(true);

        /// <summary>Quotes of the datafeed socket go to the feed's quote handlers.</summary>
        private void OnQuoteReceived(Tick tick) => newQuoteHandler?.Invoke(tick);

        /// <summary>Books of the datafeed socket go to the feed's depth handlers.</summary>
        private void OnDepthReceived(MarketDepth depth) => updateMarketDepthHandler?.Invoke(depth);

        /// <summary>
        /// Order notifications of the trading socket are raised as this feed's; a fill also tells the
        /// portfolio handlers that the symbol's position changed.
        /// </summary>
        private void ManageTradingMsg(IDataFeed sender, RealMarketOrder order)
        {
            if (order == null)
                return;
            orderStatusHandler?.Invoke(this, order);
            if ((order.Status == OrderStatus.Filled || order.Status == OrderStatus.Partial) && order is SingleRealMarketOrder single)
                portfolioChangedHandler?.Invoke(single.Symbol);
        }

        private static void Invoke(Action action) => action();

        private void GetAllOpenPositions(Guid id, OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            new AllOpenPositionsState { Feed = this, RequestId = id, onCompleted = onCompleted }.LoadOpenPositions();
        }

        private void GetOpenPositionBySymbol(Guid id, SymbolSelection selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            new OpenPositionBySymbolRequest { Feed = this, RequestId = id, Selection = selection, onCompleted = onCompleted }.FetchPositionBySymbol();
        }

        private void GetSymbolsWithOpenPosition(Guid id, OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            new SymbolsOpenPositionRequest { Feed = this, RequestId = id, onCompleted = onCompleted }.FetchSymbolsWithOpenPosition();
        }

        private void GetOpenPositionByMultiLegSymbol(MultiLegSymbol selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            new EmptyPositionNotifier { Feed = this, onCompleted = onCompleted }.NotifyEmpty();
        }

        /// <summary>Step of a symbol whose ticks change with the price level (its TicksMap).</summary>
        private static double GetMinMultiLevelTick(SymbolSelection selection, double price) => selection.GetMinTick(price);

        /// <summary>The symbol of an instrument of the symbols file; its ticker is the instrument's Name.</summary>
        internal static SymbolSelection GetSymbolFromAnagraphyItem(InstrumentRecord item)
        {
            if (item == null || string.IsNullOrEmpty(item.Name))
                return null;
            SymbolSelection selection = new SymbolSelection
            {
                ID = item.Id,
                Symbol = item.Name,
                DataFeed = DATAFEED_NAME,
                Exchange = item.Exchange,
                Currency = item.Currency,
                strExpiry = item.ExpirationDate,
            };
            selection.Name = item.Symbol;
            return selection;
        }

        /// <summary>
        /// Sends the cancel and waits until the broker's notification ends the order; the caller bounds
        /// the wait (30 s).
        /// </summary>
        private void INT_CancelOrder(CancelOrderState state)
        {
            state.taskResult = CancelOrder(state.OrderID, out state.taskError);
            if (!state.taskResult)
                return;
            SingleRealMarketOrder order = GetSingleRealMarketOrderFromID(state.OrderID);
            while (order != null && order.Status != OrderStatus.Cancelled && order.Status != OrderStatus.NoExec && order.Status != OrderStatus.Filled)
                Thread.Sleep(50);
            state.oldNotify = order;
        }

        private sealed partial class AllOpenPositionsState
        {
            public Evdalor Feed;
            public OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted;
            public Guid RequestId;
        }

        /// <summary>State of one cancel-and-wait: the order, the outcome and the final notification.</summary>
        private sealed class CancelOrderState
        {
            public Guid OrderID;
            public Evdalor dfEvdalor;
            public bool taskResult;
            public string taskError;
            public SingleRealMarketOrder oldNotify;

            public Logger Logger => Logger.DFEvdalor;

            /// <summary>A cancel task that threw counts as failed, with the exception's message.</summary>
            internal void TaskDone(Task task)
            {
                if (!task.IsFaulted)
                    return;
                taskResult = false;
                taskError = task.Exception?.GetBaseException().Message;
            }
        }
    }

    /// <summary>The feed's order registry: orders prepared or sent stand in RealMarketOrder.Notifications.</summary>
    internal static class DataFeedManager
    {
        internal static RealMarketOrder GetPendingOrder(Guid orderID) => RealMarketOrder.GetByID(orderID);

        internal static string ErrorMessage(string context, string error) => $"{context} - {error}";
    }

    internal static class DataFeedAsyncConstants
    {
        internal const string MSG_ORDER_SENT_TO_SERVER = "Order {0} ({1}) sent to server";
    }

    /// <summary>The host's account settings; the order edit shows them on the control that edits the order.</summary>
    internal static class Settings
    {
        internal static void ShowAccountFields(Control parent)
        {
            parent.Show();
            parent.BringToFront();
        }
    }

    // The text of this resource entry is not in the source; it returns no text.
    internal static class Strings
    {
        internal static string DDDataFeedDoesNotProvideIVData => string.Empty;
    }
}

namespace Trading.Helpers
{
    internal static class ThreadSafeBoolExtensions
    {
        internal static void SetTrue(this ThreadSafeBool flag) => flag.Value = true;

        /// <summary>Waits until the flag is set; a negative timeout waits with no limit. False on timeout.</summary>
        internal static bool WaitForTrue(this ThreadSafeBool flag, int timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (!flag.Value)
            {
                if (timeout >= 0 && DateTime.Now >= end)
                    return false;
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
