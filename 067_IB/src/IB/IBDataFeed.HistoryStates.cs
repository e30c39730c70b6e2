/*
 * Holds small state-carrying helper classes for the IB feed's callbacks, timers and tasks. One
 * class runs a batch over chart selections, fetching option and futures chains with fixed pauses
 * and then showing a summary. Others close forms, create the auto-reconnect timer, reduce history
 * bars to one close per UTC day, filter tick-keyed pairs against a cutoff, and return fixed values
 * for dictionary updates. The rest align bar times, register multi-leg market-data subscriptions,
 * run an order edit with its completion callback, and wire an order-edit control whose events set
 * a shared completion flag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using renlaVel;
using zalneBex;
using beeNetwork;
using beeSettings;
using beeUI;
using DataFeed;
using IBApi;
using MySql.Data.MySqlClient;
using Bar = DataFeed.Bar;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        private sealed partial class ChartSelectionState
        {
            internal void Run()
            {
                // These three counters feed the summary text shown after the loop.
                int selectionsHandled = 0;
                int optionChainsFound = 0;
                int futuresChainsFound = 0;
                foreach (var selection in lista.Selections)
                {
                    // Null entries are skipped without being counted as handled.
                    if (selection == null || selection.SymbolSelection == null)
                        continue;
                    selectionFilter.ApplyStatusText($"{selection.SymbolSelection.Symbol}");
                    selectionsHandled++;
                    // Requests the option chain and then waits 1.5 seconds, blocking this thread,
                    // before checking whether the progress form is closing.
                    OptionChain oc = feed.GetOptionChain(selection.SymbolSelection, OptionsChainDownloadFlags.Default, null, null);
                    Task tt = Task.Delay(1500);
                    tt.Wait();
                    // Breaking here skips the futures request and progress update, but the
                    // selection was already counted as handled.
                    if (selectionFilter.IsClosing()) break;
                    var fList = feed.GetFuturesChain(selection.SymbolSelection, false);
                    // The futures count grows only when no options were found, so each selection
                    // adds to at most one of the two counts.
                    if (oc != null && oc.OptionsCount > 0) optionChainsFound++;
                    else if (fList != null && fList.Count > 0) futuresChainsFound++;
                    selectionFilter.UpdateProgress(selectionsHandled, lista.Selections.Count);
                    // A 2 second pause, then a second closing check; breaking here skips
                    // UploadContractsCache for this selection.
                    Task ss = Task.Delay(2000);
                    ss.Wait();
                    if (selectionFilter.IsClosing()) break;
                    UploadContractsCache();
                }
                // Once the loop ends, the form is closed and a summary built from the file name
                // and the three counts is shown.
                selectionFilter.IsClosing();
                selectionFilter.CloseFormSafely();
                string res = string.Format(Resources.ResourceBatch.LocalizedText25, Path.GetFileName(fileName2), selectionsHandled, optionChainsFound, futuresChainsFound);
                beeDialogs.ShowTaskMessage(Resources.ResourceBatch.LocalizedText26, res, true, null);
            }
        }

        private sealed class PreviousMessageCloser
        {
            public Form previousMessage;

            /// <summary>
            /// previousMessage must be set before this is called.
            /// </summary>
            internal void ClosePreviousMessage()
            {
                previousMessage.Close();
            }
        }

        internal sealed class DisconnectedFormCloser
        {
            public Form fDisconnected;

            internal void CloseDisconnectedForm()
            {
                fDisconnected.Close();
            }
        }

        private sealed class AutoReconnectTimerFactory
        {
            public IBDataFeed Owner;
            public IBDataFeed.AutoReconnectData autoReconnectData;

            /// <summary>
            /// An existing timer is returned unchanged; a new one is made only when t is null. It
            /// passes autoReconnectData as state to Owner.OnTimerAutoReconnect and uses the same
            /// interval for due time and period, so it fires repeatedly.
            /// </summary>
            internal System.Threading.Timer CreateReconnectTimer(System.Threading.Timer t)
            {
                if (t != null)
                    return t;
                return new System.Threading.Timer(new TimerCallback(Owner.OnTimerAutoReconnect), autoReconnectData, ERROR_1100_AUTO_RECONNECT_INTERVAL, ERROR_1100_AUTO_RECONNECT_INTERVAL);
            }
        }

        internal sealed class ImpliedVolatilityHistoryHandler
        {
            public Guid reqId;
            public OnGetImpliedVolatilityHistoryDelegate onComplete;
            public IBDataFeed Owner;

            internal void HandleHistory(IDataFeed sender, Guid id, List<Bar> bars, string s)
            {
                // Replies for other request ids are ignored so several handlers can share one
                // history event.
                if (id != reqId)
                    return;

                // Any error text, or null bars, is reported as failure with no values.
                if (!string.IsNullOrEmpty(s) || bars == null)
                {
                    onComplete?.Invoke(Owner, reqId, false, s, null);
                    return;
                }

                // Keeps the close of the first bar met for each UTC calendar day. For example, if
                // two bars fall on the same UTC day, only the earlier one in the list is kept.
                // ToUniversalTime treats Local and Unspecified times as local and leaves Utc times
                // unchanged.
                Dictionary<DateTime, double> values = new Dictionary<DateTime, double>();
                foreach (Bar bar in bars)
                {
                    DateTime barTime = bar.Date;
                    barTime = barTime.ToUniversalTime();
                    DateTime day = barTime.Date;
                    if (!values.ContainsKey(day))
                        values.Add(day, bar.Close);
                }
                onComplete?.Invoke(Owner, reqId, true, null, values);
            }
        }

        private sealed class OlderThanFilter
        {
            public DateTime Cutoff;

            /// <summary>
            /// Keys are compared with Cutoff.Ticks, so they must be DateTime tick counts; a key
            /// equal to the cutoff is excluded.
            /// </summary>
            internal bool IsBeforeCutoff(KeyValuePair<long, string> t)
            {
                return t.Key < Cutoff.Ticks;
            }
        }

        private sealed class OlderThanCutoffFilter
        {
            public DateTime Cutoff;

            internal bool IsBeforeSecondCutoff(KeyValuePair<long, string> t)
            {
                return t.Key < Cutoff.Ticks;
            }
        }

        private sealed class AfterCutoffFilter
        {
            public DateTime Cutoff;

            /// <summary>
            /// Strictly greater, so a key exactly at the cutoff does not pass.
            /// </summary>
            internal bool IsAfterCutoff(KeyValuePair<long, string> t)
            {
                return t.Key > Cutoff.Ticks;
            }
        }

        internal sealed class HistoryContext
        {
            public Guid historyContextID;

            /// <summary>
            /// Both arguments are ignored; with this (key, old value) shape, any stored value is
            /// replaced by historyContextID.
            /// </summary>
            internal Guid SelectContextId(int oldk, Guid oldv)
            {
                return historyContextID;
            }
        }

        private sealed class HistoryRequestState
        {
            public bool keepUpToDate;
            public int formatDate;

            /// <summary>
            /// Like SelectFormatDate, it ignores its inputs and returns the stored field.
            /// </summary>
            internal bool SelectKeepUpToDate(int oldk, bool oldv)
            {
                return keepUpToDate;
            }

            internal int SelectFormatDate(int oldk, int oldv)
            {
                return formatDate;
            }
        }

        private sealed class BarTimeAligner
        {
            public int timeframeSeconds;

            /// <summary>
            /// Daily and weekly bars both map to 23:59:59 of the bar's own date, so a weekly bar is
            /// not moved to its week's end.
            /// </summary>
            internal DateTime AlignBarTime(DateTime barDt)
            {
                if (timeframeSeconds == 604800 || timeframeSeconds == 86400)
                {
                    DateTime endOfDay = barDt.Date;
                    return endOfDay.AddSeconds(86399d);
                }

                // For 2592000 seconds, the result is the month's last day at 23:59:59. For
                // example, a bar in February of a leap year becomes the 1st at 23:59:59, then
                // March 1, then February 29 at 23:59:59. The new DateTime has Unspecified kind.
                if (timeframeSeconds == 2592000)
                {
                    DateTime monthEnd = new DateTime(barDt.Year, barDt.Month, 1, 23, 59, 59, 0);
                    monthEnd = monthEnd.AddMonths(1);
                    return monthEnd.AddDays(-1d);
                }

                // Other timeframes add one bar length, so a 300 second bar at 10:00:00 ends at
                // 10:05:00.
                return barDt.AddSeconds(timeframeSeconds);
            }
        }

        internal sealed class MultiLegSubscriptionWorker
        {
            public IBDataFeed Owner;
            public MultiLegSymbol Selection;
            public OnMultiLegSubscriptionCompletedDelegate onComplete;

            internal void Subscribe2()
            {
                try
                {
                    Contract contract = Owner.GetMultiLegContract(Selection);
                    // Without a contract, the caller is told NOT_CONNECTED and nothing is
                    // registered.
                    if (contract == null)
                    {
                        onComplete?.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                        return;
                    }

                    MultiLegSubscriber subscriber = new MultiLegSubscriber() { Symbol = Selection, Contract = contract };
                    // The (key, old) => old update keeps any earlier subscriber, so comparing Uuid
                    // shows whether this call inserted the new one.
                    MultiLegSubscriber existing = m_multiLegSubscriptions.AddOrUpdate(Selection.Identifier, subscriber, (key, old) => old);
                    // Only the first subscriber for an identifier seeds a zeroed tick and enqueues
                    // the market-data request; later calls reuse it.
                    if (existing.Uuid == subscriber.Uuid)
                    {
                        MultiLegTick tick = new MultiLegTick(Selection, 0d, DateTime.MinValue, 0d, 0d, 0d, 0d, 0d);
                        m_multiLegsQuotes.AddOrUpdate(existing.id, tick, (key, old) => old);
                        Owner.m_clientSender?.EnqueueMarketData(existing.id, existing.Contract, string.Empty, false, false, null);
                    }

                    // Callbacks are kept in a set keyed by the surviving subscriber's id, so every
                    // caller's delegate joins the same set and a repeated delegate is stored once.
                    Tuple<MultiLegSymbol, HashSet<OnMultiLegSubscriptionCompletedDelegate>> callbacks = new Tuple<MultiLegSymbol, HashSet<OnMultiLegSubscriptionCompletedDelegate>>(Selection, new HashSet<OnMultiLegSubscriptionCompletedDelegate>());
                    callbacks = Owner.m_multilegSubscriptionsCallbacks.AddOrUpdate(existing.id, callbacks, (key, old) => old);
                    if (callbacks != null && callbacks.Item2 != null)
                        callbacks.Item2.Add(onComplete);

                    // The caller always gets Pending here. An exception thrown earlier is only
                    // logged, so in that case the caller may get no result.
                    onComplete?.Invoke(Selection, SubscriptionConnectionResult.Pending);
                }
                catch (Exception ex)
                {
                    Logger.DFIB.Error(ex);
                }
            }
        }

        private sealed class MultiLegSubscriberNotifier
        {
            public IBDataFeed Owner;
            public IBDataFeed.MultiLegSubscriber subscriber;

            internal void SendSubscription()
            {
                // Re-sends the stored subscriber's market-data request with the same arguments as
                // the first subscription.
                Owner.m_clientSender?.EnqueueMarketData(subscriber.id, subscriber.Contract, string.Empty, false, false, null);
            }
        }

        internal sealed class DurationFormatter
        {
            public bool Result;
            public IBDataFeed Owner;
            public Guid PreviousOrderID;
            public MultiLegOrderRequest Request;
            public Guid OrderID;
            public string Error;
            public Action<bool, MultiLegOrderRequest, Guid, string> OnComplete;

            /// <summary>
            /// Stores the edit result, new order id and error in fields for RaiseComplete. An
            /// exception becomes a false result carrying its message.
            /// </summary>
            internal void ExecuteEdit()
            {
                try
                {
                    Result = Owner.INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
                }
                catch (Exception ex)
                {
                    Error = ex.Message;
                    Result = false;
                    Logger.DFIB.Error(ex);
                }
            }

            /// <summary>
            /// The Task argument is unused. The call reports the fields set by ExecuteEdit, so it
            /// must run after that finishes.
            /// </summary>
            internal void RaiseComplete(Task t)
            {
                OnComplete?.Invoke(Result, Request, OrderID, Error);
            }
        }

        private sealed partial class EditOrderContext
        {
            public CtlGenericEditOrder EditControl;
            public IBDataFeed Feed;
            public Rectangle parentPosition;
            public UserControl parentControl;
            public ThreadSafeBool editComplete;
            public MultiLegOrderRequest editedRequest;
            public MultiLegOrderRequest originalRequest;
            public SingleRealMarketOrder oldNotify;
            public bool Result;
            public MultiLegOrderRequest Request;
            public Guid PreviousOrderID;
            public Guid OrderID;
            public string Error;
            public Action<bool, MultiLegOrderRequest, Guid, string> OnComplete;
            public MethodInvoker Invoker;

            /// <summary>
            /// Overlays a new editor on the parent at parentPosition's location and size, then
            /// loads originalRequest. It is a WinForms control, so this must run on the thread that
            /// owns parentControl.
            /// </summary>
            internal void ShowEditDialog()
            {
                CtlGenericEditOrder editor = new CtlGenericEditOrder(Feed);
                editor.Location = new Point(parentPosition.Left, parentPosition.Top);
                editor.Size = parentPosition.Size;
                EditControl = editor;
                parentControl.Controls.Add(EditControl);
                EditControl.OnCancel += new EventHandler<EventArgs>(OnCancelEdit);
                EditControl.OnSubmit += new EventHandler<EventArgs>(OnSubmitEdit);
                EditControl.Disposed += new EventHandler(OnEditControlDisposed);
                EditControl.SetOrderRequest(originalRequest);
                EditControl.BringToFront();
                EditControl.Show();
            }

            /// <summary>
            /// Cancel signals completion and leaves editedRequest unchanged.
            /// </summary>
            internal void OnCancelEdit(object ss, EventArgs ee)
            {
                editComplete.Value = true;
            }

            internal void OnSubmitEdit(object ss, EventArgs ee)
            {
                // The as cast leaves editedRequest null if the editor's result is not a
                // MultiLegOrderRequest.
                editedRequest = EditControl.Result as MultiLegOrderRequest;
                editComplete.Value = true;
            }

            /// <summary>
            /// Disposal also signals completion, so anything waiting on editComplete is released
            /// even when neither cancel nor submit fired.
            /// </summary>
            internal void OnEditControlDisposed(object ss, EventArgs ee)
            {
                EditControl = null;
                editComplete.Value = true;
            }
        }
    }
}
