/*
 * Connects the data feed to an IB gateway at the host and port read from the login panel, then
 * starts everything the session needs. The client socket and its signal object are created once
 * and reused across calls, and a failed connection replaces both. After connecting, a reader
 * thread pumps incoming messages while the method polls two flags set outside it. It then queues
 * the first requests through a RequestDispatcher and starts the history, contract details,
 * portfolio and notification threads and a keep-alive timer. Any exception is logged and the
 * method returns false.
 */
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using IB.Resources;
using IBApi;
using OrderEntry;
using System;
using System.Threading;
using Timer = System.Threading.Timer;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// will try to connect socket to the given host and port
        /// </summary>
        /// <param name="ctl">LoginControl</param>
        /// <returns>true on success</returns>
        public bool Login(LoginControl ctl)
        {
            // The permission check runs before any cast or connection attempt, so a refused user
            // gets an error that is logged and shown, with no socket touched.
            if (SymbolSelectionFile.HasUserPermission(UserPermissions.FENDETIX_ONLY, 912, 910))
            {
                string error = ResourceBatch.LocalizedText36;
                Logger.DFIB.Error(error);
                beeDialogs.ShowTaskMessage(ResourceBatch.LocalizedText18, error, true, null);
                return false;
            }

            // Any control other than a LoginPanel is rejected with false.
            LoginPanel loginControl = ctl as LoginPanel;
            if (loginControl == null)
                return false;

            bool loggedIn = false;

            // if exception occurs return false;
            try
            {
                int port = loginControl.ParsePassword();
                DateTime loginTime = DateTime.Now;

                // Signal and client are built only when missing, so a later Login reuses the
                // objects from an earlier successful one.
                if (Signal == null)
                    Signal = new ByteStore();

                if (IB_Client == null)
                    IB_Client = new EClientSocket(this, Signal);

                // Cleared before connecting, so a true value left from an earlier session
                // cannot end the wait.
                m_managedAccountsReceived.Value = false;
                IB_Client.eConnect(loginControl.GetUserName(), port, loginControl.ParseStatusValue());

                // Only non-local hosts get this extra pause before the connection state is
                // checked.
                if (!IsLocalHost(loginControl.GetUserName()))
                    Thread.Sleep(MATCH_SYMBOLS_INTERVAL);

                if (!IB_Client.IsConnected())
                {
                    loggedIn = false;
                    // A failed attempt disposes the old signal and builds a fresh signal and
                    // client, so the next Login starts from new objects. The return still passes
                    // through finally, but loggedIn is false there.
                    ByteStore oldSignal = Signal as ByteStore;
                    if (oldSignal != null)
                        oldSignal.Dispose();

                    Signal = new ByteStore();
                    IB_Client = new EClientSocket(this, Signal);
                    return false;
                }

                // Read only when no market rules are loaded yet.
                if (m_marketRules.Count < 1)
                    ReadRemoteTickCache();

                //Process console messages thread:
                var reader = new EReader(IB_Client, Signal);

                reader.Start();

                // Each pass blocks until the signal fires, then processes what the reader queued.
                // Errors are logged and the loop goes on, so one bad message does not end
                // processing. The loop ends once the client disconnects.
                this.m_clientProcessingThread = new Thread(() => {
                    while (IB_Client.IsConnected())
                    {

                        try
                        {

                            Signal.waitForSignal();

                            reader.processMsgs();
                        }
                        catch (Exception e)
                        {
                            Logger.DFIB.Error("ProcessChartMsgs: ошибка обработки входящих сообщений от IB-шлюза.", e);
                        }
                    }
                })
                { Name = "Reader Thread", IsBackground = true };
                this.m_clientProcessingThread.Start();

                // Waits at most 10000 ms for the connection-initiated flag. On timeout the login
                // goes on anyway.
                int connectionStartTicks = Environment.TickCount;
                while (!m_connectionInitiated.Value)
                {
                    Thread.Sleep(50);

                    if (Environment.TickCount - connectionStartTicks > 10000)
                        break;
                }

                m_multiLegMinTradeTime = DateTime.Now;
                // SpecifyKind only changes the Kind flag. The stored clock value is still the
                // local time read just above.
                m_multiLegMinTradeTime = DateTime.SpecifyKind(m_multiLegMinTradeTime, DateTimeKind.Utc);

                // The dispatcher must exist before the requests below. The ?. calls skip a request
                // only if it is null.
                m_clientSender = new RequestDispatcher(IB_Client);
                m_clientSender.AddDisconnected(new EventHandler(OnClientSenderDisconnected));
                LoadHistoryRequestsInfo();

                m_clientSender?.EnqueueCurrentTime();
                while (true)
                {
                    // The 30 seconds count from loginTime, taken before eConnect, so connect,
                    // pause and the 10 s wait all use up this budget. On timeout the client is
                    // disconnected and false is returned.
                    if ((DateTime.Now - loginTime).TotalSeconds > 30)
                    {
                        IB_Client.eDisconnect();
                        return false;
                    }

                    System.Threading.Thread.Sleep(1);

                    if (m_managedAccountsReceived.Value)
                        break;
                }

                m_clientSender?.EnqueueCancelFundamental(3);

                // One ID is taken here, kept in the field and sent with the request two lines
                // below.
                m_accountSummaryRequestID = Counters.ReadCounter();

                m_clientSender?.EnqueueIdRequest(3);

                m_clientSender?.EnqueueScannerRequest(m_accountSummaryRequestID, "All", AccountSummaryTags.GetAllTags());

                // Request the list of managed accounts
                m_clientSender?.EnqueueManagedAccounts();

                m_clientSender?.EnqueueCancelMarketData(1);

                // Requesting executions
                m_clientSender?.EnqueueExecutions(Counters.ReadCounter(), new ExecutionFilter());

                EXIT_THREADS.Value = false;

                // Start history thread in background for requests with no end date-time(current time will be used as endTime)
                m_historyThread = new Thread(THREAD_GetHistory) { Priority = ThreadPriority.BelowNormal, Name = "HistoryThreadFunc" };
                m_historyThread.Start();

                // Start history thread in background for requests with end date/time
                m_asyncHistoryThread = new Thread(THREAD_AsyncGetHistory) { Priority = ThreadPriority.BelowNormal, Name = "AsyncHistoryThreadFunc" };
                m_asyncHistoryThread.Start();

                this.m_openOrdersEvent = new ManualResetEvent(false);

                m_contractDetailsThread = new Thread(ContractDetailsThread)
                {
                    Name = "Contract Details Thread",
                    IsBackground = true
                };
                m_contractDetailsThread.Start();

                m_updatePortfolioThread = new Thread(UpdatePortfolioThread) { Name = "Update Portfolio Thread", Priority = ThreadPriority.BelowNormal };
                m_updatePortfolioThread.Start();

                m_realTimeNotifyThread = new Thread(RealTimeNotificationThread) { Name = "Realtime Notify Thread", Priority = ThreadPriority.BelowNormal };
                m_realTimeNotifyThread.Start();

                m_timerKeepAlive = new Timer(OnTimerKeepAlive, null, CHAIN_REQUEST_PARALLEL_TIMEOUT, CHAIN_REQUEST_PARALLEL_TIMEOUT);

                IBDataFeed.TicksCacheStorage.InitializeRemoteTicksCache();
                loggedIn = true;

                // An older server version only triggers a message. Login still counts as
                // successful.
                if (IB_Client.ServerVersion < 142)
                {
                    beeDialogs.ShowTaskMessage(ResourceBatch.LocalizedText49, ResourceBatch.LocalizedText48, false, null);
                }

                m_receivedErrorCode504.Value = false;
            }
            catch (Exception ex)
            {
                // On an exception loggedIn stays false, so finally skips the success steps and
                // false is returned.
                Logger.DFIB.Error(ex);
            }
            finally
            {
                if (loggedIn)
                {
                    Logger.DFIB.Info(ItemGridControl.ReadResourceString(79191857, 26, 4));
                    m_LoginControl = loginControl;
                    m_connected.Value = true;
                    // The handler is copied to a local first, so an unsubscribe between the null
                    // check and the call cannot cause a null invocation.
                    var eventHandlers = accountUpdateEventHandler;
                    if (eventHandlers != null)
                        eventHandlers(this, EventArgs.Empty);

                    // finally, Show disclaimer
                    ShowDisclaimers();
                }
            }
            return loggedIn;

        }
    }
}
