using System;
using System.IO;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using beeUI;
using beeSettings;
using renlaVel;
using zalneBex;
using calneVo;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using DataFeed;
using IB;
using IB.Resources;
using OrderEntry;

using IBApi;
namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Tears down the session in a fixed order: cancel requests while the sender still exists,
        /// stop the worker threads, then stop the sender and disconnect. Any exception is logged
        /// and not rethrown, and listeners are notified in every case.
        /// </summary>
        public void LogOut()
        {
            try
            {
                m_connected.Value = false;

                // ToList takes a snapshot of the keys, so the loop is not affected by changes to
                // m_accounts while it runs.
                foreach (string accountCode in m_accounts.Keys.ToList())
                {
                    // The field is read into a local on each pass so a concurrent null assignment
                    // cannot slip in between the check and the call.
                    var clientSender = m_clientSender;
                    if (clientSender != null)
                        clientSender.EnqueueBoolStringRequest(false, accountCode);
                }

                foreach (var kvp in m_positionSubscriptions)
                {
                    var clientSender = m_clientSender;
                    if (clientSender != null)
                        clientSender.EnqueueCancelDepth(kvp.Value);
                }

                //Cancel Market Data Stream if Any
                var subscriptionsData = INT_CreateSubscribersDataCopy();

                foreach (var kvp in subscriptionsData.tempSymbolIDs)
                {
                    if (kvp.Value == null)
                        continue;

                    SymbolSelection symbolToUnsub = null;
                    if (!subscriptionsData.tempSubscribersMap.TryGetValue(kvp.Key.ToString(), out symbolToUnsub))
                    {
                        symbolToUnsub = null;
                        continue;
                    }

                    if (symbolToUnsub == null)
                        continue;
                    
                    //Users have reported that the connection does not close and the application goes
                    //to infinite loop and even if user closes the application still connection is maintained.
                    //
                    //A fix is to loop until Subscribers count and keep Un-Subscribing it
                    for (int i = 0; i < kvp.Value.Subscribers; i++)
                    {
                        UnSubscribe(symbolToUnsub);
                    }
                }

                //Cancel Market Data Stream if Any
                foreach (var kvp in subscriptionsData.tempSymbolMarketDepthSubscribers)
                {
                    if (kvp.Value == null)
                        continue;

                    SymbolSelection symbolToUnsub = null;
                    if (!subscriptionsData.tempSubscribersMap.TryGetValue(kvp.Key.ToString(), out symbolToUnsub))
                    {
                        symbolToUnsub = null;
                        continue;
                    }

                    if (symbolToUnsub == null)
                        continue;

                    int count = 0;
                    // Runs once per counted depth subscriber, the same way as the market data
                    // loop.
                    while (count < kvp.Value.Subscribers)
                    {
                        UnSubscribeMarketDepth(symbolToUnsub);
                        count++;
                    }
                }
                subscriptionsData.Clear();
                subscriptionsData = null;

                // The flag is set before the joins so the workers can see it and finish. Each join
                // waits up to 10000 ms before aborting, so the six joins can take about 60 s in
                // the worst case.
                EXIT_THREADS.Value = true;

                //As By specs, these threads end with request end by themselves.
                //After calling EXIT_THREADS, they will be completed.
                if (m_historyThread != null)
                {
                    if (!m_historyThread.Join(10000))
                        m_historyThread.Abort();

                    m_historyThread = null;
                }

                if (m_asyncHistoryThread != null)
                {
                    if (!m_asyncHistoryThread.Join(10000))
                        m_asyncHistoryThread.Abort();

                    m_asyncHistoryThread = null;
                }

                if (m_contractDetailsThread != null)
                {
                    if (!m_contractDetailsThread.Join(10000))
                        m_contractDetailsThread.Abort();

                    m_contractDetailsThread = null;
                }

                if (m_updatePortfolioThread != null)
                {
                    if (!m_updatePortfolioThread.Join(10000))
                        m_updatePortfolioThread.Abort();

                    m_updatePortfolioThread = null;
                }

                if (m_realTimeNotifyThread != null)
                {
                    if (!m_realTimeNotifyThread.Join(10000))
                        m_realTimeNotifyThread.Abort();

                    m_realTimeNotifyThread = null;
                }

                if(m_openOrdersEvent !=null)
                {
                    m_openOrdersEvent.Dispose();
                    m_openOrdersEvent = null;
                }

                if (m_timerKeepAlive != null)
                {
                    m_timerKeepAlive.Dispose();
                    m_timerKeepAlive = null;
                }

                TicksCacheStorage.TerminateRemoteTicksCache();

                RequestDispatcher requestDispatcher = m_clientSender;
                if (requestDispatcher != null)
                    requestDispatcher.Stop();

                // Cleared after Stop so code that reads m_clientSender into a local sees null and
                // skips enqueuing.
                m_clientSender = null;

                if (IB_Client != null)
                    IB_Client.eDisconnect(true);

                // The processing thread is joined only after eDisconnect, using the same 10 s
                // limit.
                if (m_clientProcessingThread != null)
                {
                    if (!m_clientProcessingThread.Join(10000))
                        m_clientProcessingThread.Abort();

                    m_clientProcessingThread = null;
                }

                IB_Client = null;

                if (Signal != null)
                {
                    ByteStore reader = Signal as ByteStore;
                    if (reader != null)
                        reader.Dispose();
                }

                Signal = null;

                m_quotes.Clear();
                m_validQuotes.Clear();
                historyRequests.Clear();
                m_accounts.Clear();

                //Updated Time And Sales / Quotes to must write to SQL Table and hence they are not locked.
                TicksCacheStorage.SaveCache(m_ticksCache);



                //As By specs, History Request end will end, by themselves.
                //DataHistory requests are Timed where server will respond and send data.
                //We must not cancel, those requests as server is capable of saving those requests in queue.
                //IF they do not receive cancel request from client.
            }
            catch (Exception eab)

            {
                Logger.DFIB.Error(eab);
            }
            finally
            {
                // The handler is copied to a local before the null check and call. It is raised
                // even when teardown threw.
                EventHandler ev = accountEndEventHandler;
                if (ev != null)
                    ev(this, EventArgs.Empty);
            }
        }

        public bool Reconnect() { return INT_Reconnect(null); }
    }
}
