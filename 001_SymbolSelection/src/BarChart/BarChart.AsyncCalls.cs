/*
 * Small holder classes run feed calls for BarChart and report their results through completion
 * delegates. Each class keeps its inputs in public fields, which the creator sets before calling
 * its one internal method. HistoryFetch and ModifyOrderCall call BarChart synchronously and then
 * pass the result to the stored callback. The implied-volatility and open-position holders call
 * their callback without querying the feed, so they report a failure, an empty result or null. The
 * three resolvers return a stored selection, or its Symbol, and ignore both of their arguments.
 */
#region Using Directives

using DataFeed;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using ddfplus;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Linq.Expressions;

#endregion Using Directives

namespace BarChart
{
    #region Datafeed Class

    public partial class BarChart : IDataFeed
    {
        #region -- History - Async --

        // Runs a history download and reports the result to the caller
        private sealed class HistoryFetch
        {
            /// <summary>
            /// GetHistory receives HistoryContextID, and the callback receives id so the caller can
            /// match the reply to its request.
            /// </summary>
            public BarChart Chart;
            public ChartSelection Selection;
            public Guid HistoryContextID;
            public OnGetHistoryAsyncCompletedDelegate onCompleted;
            public Guid id;

            /// <summary>
            /// The callback runs from the finally block, so it fires whether GetHistory returns or
            /// throws, and it gets either the bars or null.
            /// </summary>
            internal void FetchHistory()
            {
                string message = string.Empty;
                List<DataFeed.Bar> bars = null;
                try
                {
                    bars = Chart.GetHistory(Selection, out message, HistoryContextID);
                }
                catch (Exception ex)
                {
                    // When GetHistory throws, the error is logged and bars is reset to null, so
                    // the callback never gets partial data; message is replaced with text built
                    // from the exception.
                    global::SymbolSelection.AssemblyResolver.LogError(global::SymbolSelection.LoginSettingsPanel.GetDataFeedLogger(MAX_REALTIME_CONNECTIONS, 134), ex, 202, 171);
                    bars = null;
                    message = global::SymbolSelection.LoginSettingsPanel.GetExceptionText(ex, 14, '1');
                }
                finally
                {
                    // The field is copied to a local before the null check, so a change to
                    // onCompleted between the check and the call cannot lead to invoking null.
                    OnGetHistoryAsyncCompletedDelegate handler = onCompleted;
                    if (handler != null)
                    {
                        handler.Invoke(Chart, id, bars, message);
                    }
                }
            }
        }

        // Implied volatility history is not supported by this feed
        private sealed class ImpliedVolatilityNotifier
        {
            public OnGetImpliedVolatilityHistoryDelegate onComplete;
            public BarChart Chart;
            public Guid id;

            internal void NotifyImpliedVolatility()
            {
                // Waits for the task from DelayTask before reporting, so this call blocks its
                // thread until that task finishes.
                global::SymbolSelection.SymbolSettingsControl.WaitForTask(global::BarChart.Resources.BarChart.DelayTask(50, 187, 234), 40, 84);
                // Always reports false with null data; when onComplete is unset, nothing is
                // reported.
                onComplete?.Invoke(Chart, id, false, global::SymbolSelection.LoginSettingsPanel.DecodeString(604231132, 6, 0L, 7L), null);
            }
        }

        #endregion -- History - Async --

        #region -- Order Send/Modify/Cancel --

        #region - Modify Order - Async - (RA5)

        private sealed class ModifyOrderCall
        {
            public BarChart Chart;
            public Guid PreviousOrderID;
            public OrderRequest Request;
            public OnModifyOrderCompleteDelegate OnComplete;
            public Guid asyncID;

            /// <summary>
            /// ModifyOrder runs to completion before the handler is checked, so the order is
            /// modified even when no one is listening.
            /// </summary>
            internal void ExecuteModifyOrder()
            {
                Guid newOrderID;
                string message;
                bool success = Chart.ModifyOrder(PreviousOrderID, Request, out newOrderID, out message);

                OnModifyOrderCompleteDelegate handler = OnComplete;
                if (handler == null)
                {
                    return;
                }
                // The helper receives asyncID together with the success flag, the new order ID and
                // the message, so the caller can link the reply to its request.
                global::BarChart.Resources.BarChart.InvokeOrderComplete<OnModifyOrderCompleteDelegate, string>(handler, asyncID, success, newOrderID, message, '΅', 'Λ');
            }
        }

        #endregion - Modify Order - Async - (RA5)

        #endregion -- Order Send/Modify/Cancel --

        #region -- Open Position - Async --

        private sealed class OpenPositionBySymbolNotifier
        {
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;
            public BarChart Chart;

            internal void NotifyOpenPositionBySymbol()
            {
                OnGetOpenPositionBySymbolAsyncCompletedDelegate handler = onCompleted;
                if (handler == null)
                {
                    return;
                }
                // Reports Guid.Empty rather than a request ID, together with an empty position,
                // without querying the feed.
                handler.Invoke(Chart, Guid.Empty, DataFeed.OpenPosition.Empty);
            }
        }

        private sealed class SymbolsWithOpenPositionNotifier
        {
            public OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted;
            public BarChart Chart;

            internal void NotifySymbolsWithOpenPosition()
            {
                OnGetSymbolsWithOpenPositionCompletedDelegate handler = onCompleted;
                if (handler == null)
                {
                    return;
                }
                // Passes a new empty list each time rather than null, so the handler can enumerate
                // it without a check.
                handler.Invoke(Chart, Guid.Empty, new List<DataFeed.SymbolSelection>());
            }
        }

        /// <summary>
        /// Behaves the same as OpenPositionBySymbolNotifier and reports an empty position with
        /// Guid.Empty.
        /// </summary>
        private sealed class OpenPositionBySymbolAsyncNotifier
        {
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;
            public BarChart Chart;

            internal void NotifyOpenPositionAsync()
            {
                OnGetOpenPositionBySymbolAsyncCompletedDelegate handler = onCompleted;
                if (handler == null)
                {
                    return;
                }
                handler.Invoke(Chart, Guid.Empty, DataFeed.OpenPosition.Empty);
            }
        }

        private sealed class AllOpenPositionsNotifier
        {
            public OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted;
            public BarChart Chart;

            internal void NotifyAllOpenPositions()
            {
                OnGetAllOpenPositionsAsyncCompletedDelegate handler = onCompleted;
                if (handler == null)
                {
                    return;
                }
                // Unlike the symbols notifier, this passes null for the positions, so handlers
                // must check for null before using the result.
                handler.Invoke(Chart, Guid.Empty, null);
            }
        }

        #endregion -- Open Position - Async --

        #region -- Symbol Conversions --

        private sealed class SymbolSelector
        {
            public DataFeed.SymbolSelection Selection2;

            /// <summary>
            /// Returns Selection2 whatever the key and old value are, and this signature fits the
            /// update delegate that ConcurrentDictionary.AddOrUpdate takes.
            /// </summary>
            internal DataFeed.SymbolSelection SelectSymbol(string oldk, DataFeed.SymbolSelection oldv)
            {
                return Selection2;
            }
        }

        private sealed class SelectionResolver
        {
            public DataFeed.SymbolSelection Selection;

            /// <summary>
            /// Replaces any existing value with Selection and ignores oldKey and oldValue.
            /// </summary>
            internal DataFeed.SymbolSelection ResolveSelection(string oldKey, DataFeed.SymbolSelection oldValue)
            {
                return Selection;
            }
        }

        private sealed class SymbolResolver
        {
            public DataFeed.SymbolSelection Selection3;

            /// <summary>
            /// Maps any old string value to Selection3.Symbol, and the result depends only on the
            /// field.
            /// </summary>
            internal string ResolveSymbol(string oldk, string oldv)
            {
                return Selection3.Symbol;
            }
        }

        #endregion -- Symbol Conversions --
    }
    #endregion DataFeed Class
}
