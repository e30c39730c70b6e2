/*
 * Handles a dropped IB connection and the history-request entry points. When the connection
 * closes, OnConnectionClosed marks the feed disconnected and shows one disconnect notice. If
 * auto-reconnect is enabled, it also snapshots the subscriptions and starts a one-shot timer. Each
 * OnTimerAutoReconnect tick uses up one retry and calls INT_Reconnect, rescheduling through
 * BeginAutoReconnect until it succeeds or the retries run out. The shared flags m_reconnecting,
 * m_disconnectedWindowShown and m_autoReconnectErrorShown keep reconnect cycles and dialogs from
 * stacking. History requests are queued, cancelled by looking up historyRequestMap, and the
 * request info is saved to and loaded from a count-prefixed binary file.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using DataFeed;
using IBApi;
using zalneBex;
using beeUI;
using IB.Resources;
using beeSettings;
using calneVo;
using System.Threading;
using System.Text;
using System.Timers;
using beeNetwork;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using OrderEntry;
using Bar = DataFeed.Bar;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Timer callback, so it runs off the UI thread. The state is the AutoReconnectData given
        /// to the timer in BeginAutoReconnect, and each tick is one reconnect attempt.
        /// </summary>
        private void OnTimerAutoReconnect(object state)
        {
            try
            {
                // The one-shot timer has already fired, so it is taken out of its slot and
                // disposed before any new timer is installed for the next attempt.
                var timer = m_timerAutoReconnect.Set(null);
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
                // A success notice left from an earlier reconnect is closed through Invoke,
                // because a form must be closed on its own UI thread and not on this timer thread.
                Form previousMessage = m_autoReconnectSuccessMessageWindow.Set(null);
                if (previousMessage != null)
                {
                    if (!previousMessage.IsDisposed)
                    {
                        if (!previousMessage.Disposing)
                        {
                            previousMessage.Invoke(new MethodInvoker(delegate { previousMessage.Close(); }));
                        }
                    }
                }
                // With no data there is nothing to retry. Clearing m_reconnecting lets a later
                // OnConnectionClosed start a fresh cycle.
                var autoReconnectData = state as AutoReconnectData;
                if (autoReconnectData == null)
                {
                    m_reconnecting.Value = false;
                    Logger.DFIB.Error(ResourceBatch.LocalizedText17);
                    beeDialogs.ShowTaskError(ResourceBatch.LocalizedText18, ResourceBatch.LocalizedText17, false, null);
                    return;
                }

                // The retry count goes down before it is tested. If retry starts at 3, attempts
                // run when it reaches 2, 1 and 0, and the next tick sees -1 and gives up.
                autoReconnectData.retry--;
                if (autoReconnectData.retry >= 0)
                {
                    if (!INT_Reconnect(autoReconnectData.subscriptionData))
                    {
                        // A failed attempt schedules another tick with the same object, so the
                        // lowered retry count and the subscription snapshot carry over.
                        BeginAutoReconnect(autoReconnectData);
                        return;
                    }

                    // Success ends the cycle. The subscription snapshot is no longer needed once
                    // INT_Reconnect has used it.
                    m_reconnecting.Value = false;
                    var subscribers = autoReconnectData.subscriptionData;
                    if (subscribers != null) { subscribers.Clear(); }
                    autoReconnectData.subscriptionData = null;
                    Logger.DFIB.Fatal(ResourceBatch.LocalizedText27);

                    // The flag is cleared, so later reconnects show no success notice until
                    // something sets it again.
                    if (m_showAutoReconnectResult)
                    {
                        m_showAutoReconnectResult = false;
                        Form autoReconnectSuccessMessage = beeDialogs.ShowTaskMessage(ResourceBatch.LocalizedText28,
                            ResourceBatch.LocalizedText27, false, null);

                        if (autoReconnectSuccessMessage != null)
                        {
                            autoReconnectSuccessMessage.FormClosing += autoReconnectSuccessMessage_OnFormClosing;
                            // The window is stored so that the start of the next
                            // OnTimerAutoReconnect can close it.
                            m_autoReconnectSuccessMessageWindow.Value = autoReconnectSuccessMessage;
                        }

                        // The connection is back, so the earlier connection-lost notice is closed
                        // on its UI thread.
                        var disconnectWindow = m_disconnectedMessageWindow.Value;
                        if (disconnectWindow != null)
                        {
                            if (!disconnectWindow.IsDisposed)
                            {
                                if (!disconnectWindow.Disposing)
                                {
                                    disconnectWindow.Invoke((MethodInvoker)disconnectWindow.Close);
                                }
                            }
                        }
                    }
                    return;
                }

                // Retries are used up: the cycle ends and a reconnect can start again on the next
                // closure.
                m_reconnecting.Value = false;
                Logger.DFIB.Error(ResourceBatch.LocalizedText11);

#pragma warning disable 4014
                // Only the caller that flips the flag from false to true shows the error, so
                // repeated failures do not stack dialogs. If no form comes back, the flag is reset
                // at once so a later failure can still show one.
                if (m_autoReconnectErrorShown.TestAndSet(false, true))
#pragma warning restore 4014
                {
                    var message = beeDialogs.ShowTaskError(ResourceBatch.LocalizedText18, ResourceBatch.LocalizedText11,
                        false, null);

                    if (message != null)
                    {
                        message.FormClosed += autoReconnectErrorMessage_OnFormClosed;
                    }
                    else
                    {
                        m_autoReconnectErrorShown.Value = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and kept from escaping the timer thread. No new timer is
                // scheduled by a call that throws.
                Logger.DFIB.Error(e);
            }
        }
        private void BeginAutoReconnect(AutoReconnectData autoReconnectData)
        {
            // The due time is 3000 ms and the period is Infinite, so each timer fires once and a
            // new one is needed for every attempt.
            m_timerAutoReconnect.TestAndSet(x => x != null, x => new System.Threading.Timer(OnTimerAutoReconnect, autoReconnectData,
                (int)TimeSpan.FromSeconds(3).TotalMilliseconds, System.Threading.Timeout.Infinite));
        }
        /// <summary>
        /// Called with the error code and message of the closed connection.
        /// </summary>
        private void OnConnectionClosed(int errorCode, string errorMsg)
        {
            m_connected.Value = false;

            // The setting is read once, so the notice text and the action below agree.
            bool autoReconnect = beeSettings.IB.AutoReconnect;

            // show connection lost message
            if (m_disconnectedWindowShown.TestAndSet(false, true))
            {
                // The notice text depends on whether a reconnect will follow.
                string message = autoReconnect ? ResourceBatch.LocalizedText46 :
                    ResourceBatch.LocalizedText45;
                Form disconnectedMessage = beeDialogs.ShowTaskMessage(ResourceBatch.LocalizedText47, message, false, null);

                if (disconnectedMessage != null)
                {
                    disconnectedMessage.FormClosing += disconnectedMessage_OnFormClosing;
                    m_disconnectedMessageWindow.Value = disconnectedMessage;
                }
            }

            if (autoReconnect)
            {
                // Only the first closure in a cycle starts reconnecting. Later closures are
                // ignored until OnTimerAutoReconnect clears m_reconnecting.
                if (m_reconnecting.TestAndSet(false, true))
                {
                    // The subscriptions are copied now so INT_Reconnect can restore them after the
                    // connection is back.
                    var autoReconnectData = new AutoReconnectData { subscriptionData = INT_CreateSubscribersDataCopy() };

                    BeginAutoReconnect(autoReconnectData);
                }
            }
            else
            {
                // Without auto-reconnect, the failure is only logged and reported.
                Logger.DFIB.ErrorFormat(ResourceBatch.LoggingConnectToServerFailMessage_, errorCode.ToString(), errorMsg);
                beeDialogs.ShowTaskError(ResourceBatch.LocalizedText18, ResourceBatch.LocalizedText11, false, null);
            }
        }
        /// <summary>
        /// The property locks on this for both get and set. The notice appears only on a
        /// false-to-true change, so setting true twice shows it once.
        /// </summary>
        private bool PacingViolationWarning
        {
            get
            {
                lock (this)
                {
                    return m_pacingViolationWarning;
                }
            }
            set
            {
                lock (this)
                {
                    if (!m_pacingViolationWarning && value)
                    {
                        try
                        {
                            if (pacingViolationWindow != null)
                            {
                                pacingViolationWindow.ShowNotice();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure to show the notice is logged, so the flag below is still
                            // updated.
                            Logger.DFIB.Error(string.Empty, ex);
                        }
                    }

                    m_pacingViolationWarning = value;
                }
            }
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            // The synchronous path hands straight to the standard history loader.
            return INT_GetHistoryStandard(Selection, out Error, HistoryContextID);
        }
        public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted)
        {
            // A null Selection passes null on instead of throwing here.
            AdjustFTMIBFutures(Selection != null ? Selection.SymbolSelection : null);
            AsyncHistoryRequest request = new AsyncHistoryRequest { Selection = Selection, HistoryContextID = HistoryContextID, onCompleted = onCompleted };

            // The request is only queued. The returned id identifies it to the caller.
            m_asyncHistoryRequests.Enqueue(request);
            return request.id;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void StopHistory(Guid id)
        {
            // An empty id matches no request, so it is logged and ignored.
            if (id == Guid.Empty)
            {
                Logger.DFIB.Error("Historical data downloading is being stopped from the FeedUI.Utils module.");
                return;
            }

            // Linear search of historyRequestMap by Guid value. Only the first matching key is
            // cancelled, and then the method returns.
            foreach (var req in historyRequestMap)
            {
                if (req.Value == id)
                {
                    Logger.DFIB.DebugFormat("InterruptDownload InterruptDownload  reqId {0}", req.Key.ToString());
                    m_clientSender.EnqueueCancelRealTime(req.Key);

                    return;
                }
            }
            Logger.DFIB.ErrorFormat(ResourceBatch.ErrorCannotFindRequestIDToStopDownloading_, id.ToString());
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public CtlHistoryParameters GetHistoryParametersControl()
        {
            return new DataFeedSettingsPanel();
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetHistoricalDataFilteredWarningMessage()
        {
            return ResourceBatch.LocalizedText19;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete)
        {
            // Implied volatility is built from 1000 daily bars, with no live updating, which are
            // passed through FormatHistoricalVolatility.
            AdjustFTMIBFutures(underlyingSymbol);

            ChartSelection selection = new ChartSelection()
            {
                SymbolSelection = underlyingSymbol,
                BarsCount = 1000,
                DatafeedKeepUpToDate = false,
                Periodicity = Periodicity.Daily,
                Interval = 1
            };

            Guid reqId = Guid.Empty;
            OnGetHistoryAsyncCompletedDelegate ongetHistory = delegate (IDataFeed dataFeed, Guid id, List<Bar> history, string error)
            {
                FormatHistoricalVolatility.GetHistoricalVolatility(this, reqId, onComplete, history, error);
            };
            // we track a synthetic request ID here because there is no hard link from the anonymous delegate function
            // back to the original request
            AsyncHistoryRequest request = new AsyncHistoryRequest
            {
                Selection = selection, ImpliedVolatility = true, onCompleted = ongetHistory
            };
            // The delegate captures the variable reqId and not its value, so assigning it here
            // before queueing means the callback sees this request's id.
            reqId = request.id;
            m_asyncHistoryRequests.Enqueue(request);

            return reqId;
        }

        /// <summary>
        /// The file holds an Int32 count followed by that many pairs of an Int64 key and a
        /// length-prefixed UTF-8 string. The entries are read into a new dictionary, which replaces
        /// the field only after a full read. A read error leaves an empty dictionary, and a missing
        /// file leaves the field unchanged.
        /// </summary>
        private void LoadHistoryRequestsInfo()
        {
            string path = Path.Combine(FilePaths.SettingsFolder, "HistoryRequestsInfo.dat");

            if (File.Exists(path))
            {
                try
                {
                    using (var fs = File.Open(path, FileMode.Open))
                    using (var reader = new BinaryReader(fs, Encoding.UTF8))
                    {
                        var info = new ConcurrentDictionary<long, string>();
                        int count = reader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            long key = reader.ReadInt64();
                            info[key] = reader.ReadString();
                        }
                        historyRequestsInfo = info;
                    }
                }
                catch
                {
                    historyRequestsInfo = new ConcurrentDictionary<long, string>();
                }
            }
        }

        private void SaveHistoryRequestsInfo()
        {
            string path = Path.Combine(FilePaths.SettingsFolder, "HistoryRequestsInfo.dat");

            try
            {
                // FileMode.Create overwrites any earlier file, and any failure is silently
                // ignored.
                using (var fs = File.Open(path, FileMode.Create))
                using (var writer = new BinaryWriter(fs, Encoding.UTF8))
                {
                    // ToArray takes a snapshot, so the written count matches the pairs that follow
                    // even if the dictionary changes meanwhile.
                    var entries = historyRequestsInfo != null ? historyRequestsInfo.ToArray() : new KeyValuePair<long, string>[0];
                    writer.Write(entries.Length);
                    foreach (var entry in entries)
                    {
                        writer.Write(entry.Key);
                        // A null value is written as an empty string, so LoadHistoryRequestsInfo
                        // reads it back as an empty string.
                        writer.Write(entry.Value ?? string.Empty);
                    }
                }
            }
            catch { }
        }
    }
}
