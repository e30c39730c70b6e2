/*
 * Connects this data feed to the market data service and disconnects it again. Login checks the
 * login control and downloads user info XML from the configured server. It then reads host and
 * fundamentals server addresses from that XML, sets up the shared ddfplus connection and a new
 * client with event handlers, and starts a background symbols thread. LogOut undoes those steps in
 * reverse, and Reconnect runs LogOut, then Login, then applies the symbol list again. The account,
 * position, broker and portfolio members return empty or null results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using zalneBex;
using DataFeed;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Runtime.CompilerServices;

namespace BarChart
{
    public partial class BarChart : IDataFeed
    {
        /// <summary>
        /// Returns false on any failure, and any exception thrown inside is logged by the catch
        /// below and also gives false.
        /// </summary>
        public Boolean Login(LoginControl ctl)
        {
            try
            {
                // Cleared first, so m_LoginControl holds a control only after every step below has
                // succeeded; a failed Reconnect therefore leaves it null.
                m_LoginControl = null;
                // The as cast gives null both for a null ctl and for any other LoginControl type,
                // and both cases are rejected just below.
                SymbolSelection.LoginSettingsPanel loginCtl = ctl as SymbolSelection.LoginSettingsPanel;

                if (loginCtl == null)
                {
                    zalneBex.Logger.DFBarChart.Error("BarChart User Login failed, invalid login control");
                    return false;
                }

                // A null user name or password becomes an empty string, and both are escaped so
                // the query string stays well formed. XDocument.Load fetches the document
                // synchronously, so a network or parse error throws and ends in the catch.
                XElement loginResult = XDocument.Load(string.Format("https://{2}/getuserinfo?username={0}&password={1}", Uri.EscapeDataString(loginCtl.GetUserName() ?? string.Empty), Uri.EscapeDataString(loginCtl.GetPassword() ?? string.Empty), BarChartSettings.Default.UserInfoServer)).Element("UserInfo");

                if (loginResult == null)
                {
                    zalneBex.Logger.DFBarChart.Error("BarChart User Login failed, couldn´t get User Information");
                    return false;
                }

                // Only the first HostInfo element is read.
                XElement extendendData = loginResult.Elements("HostInfo").First();

                if (extendendData == null)
                {
                    zalneBex.Logger.DFBarChart.Error("BarChart User Login failed, couldn´t get Host Information");
                    return false;
                }

                // Value on a missing attribute throws NullReferenceException, which the catch
                // turns into a false result.
                String StreamLiveUpdates = extendendData.Attribute("StreamLiveUpdates").Value;
                String HistoricalServer = extendendData.Attribute("HistoricalServer").Value;

                if (string.IsNullOrEmpty(StreamLiveUpdates))
                {
                    zalneBex.Logger.DFBarChart.Error("BarChart User Login failed, host stream is null or empty" + StreamLiveUpdates);
                    return false;
                }

                if (string.IsNullOrEmpty(HistoricalServer))
                {
                    zalneBex.Logger.DFBarChart.Error("BarChart User Login failed, historical server is null or empty" + HistoricalServer);
                    return false;
                }

                XElement FundamentalsInfo = loginResult.Element("FundamentalsInfo");

                if (FundamentalsInfo == null)
                {
                    zalneBex.Logger.DFBarChart.Error("BarChart User Login failed, fundamentals server is null or empty");
                    return false;
                }

                // Each child is mapped by its type attribute to one of three address fields, and
                // unknown types are ignored. A later element of the same type overwrites an
                // earlier one, and a type that does not appear leaves its field unchanged.
                foreach (XElement server in FundamentalsInfo.Elements())
                {
                    String serverType = server.Attribute("type").Value;
                    String serverAddress = server.Attribute("address").Value;

                    if (serverType == "stream")
                        m_serverStream = serverAddress;
                    else if (serverType == "history")
                        m_serverHistory = serverAddress;
                    else if (serverType == "extra")
                        m_serverExtra = serverAddress;
                }

                #region Client_Connection
                zalneBex.Logger.DFBarChart.Info("BarChart Start() Main");

                // A new client is created on each login. Its three handlers are detached again in
                // LogOut.
                m_Client = new ddfplus.Client();
                m_Client.NewQuote += Client_NewQuote;
                m_Client.Error += Client_Error;
                m_Client.NewMessage += Client_NewMessage;

                // Connection is static and shared, so this subscription would be added twice if
                // Login ran again without LogOut in between; Reconnect keeps that pairing.
                ddfplus.Connection.StatusChange += Connection_StatusChange;
                ddfplus.Connection.Properties["ClientName"] = "YOUR_PRODUCT_ID";

                ddfplus.Connection.Username = loginCtl.GetUserName();
                ddfplus.Connection.Password = loginCtl.GetPassword();
                ddfplus.Connection.Mode = ddfplus.ConnectionMode.StreamingAndHistorical;
                // Server and port are cleared here rather than taken from the addresses read
                // above.
                ddfplus.Connection.Server = string.Empty;
                ddfplus.Connection.Port = 0;

                ddfplus.Connection.AutoClose = false;

                ddfplus.Connection.Changed = true;
                ddfplus.Connection.RefreshUserInfo();
                #endregion

                #region ThreadSymbols
                // The exit flag is reset so that a thread started after a LogOut runs again. The
                // event starts unsignalled.
                EXIT_SYMBOLS = false;
                m_changeSymbols = new AutoResetEvent(false);
                m_symbolsThread = new Thread(this.RunSymbolsThread) { Name = "BarChart.BarChart.UpdateSymbols", Priority = ThreadPriority.BelowNormal };
                #endregion

                // The thread is started only after the client, connection and event are all set
                // up.
                m_symbolsThread.Start();

                m_LoginControl = loginCtl;
                loginCtl.SaveLastLogin();

                // The null-conditional call makes having no subscribers harmless.
                loginCompleted?.Invoke(this, EventArgs.Empty);

                return true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFBarChart.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Steps run in this order: set the exit flag, wait for the symbols thread, then close the
        /// event, so the thread cannot wait on a handle that is already closed. The null checks let
        /// it run before any login, but Connection.Close is always called.
        /// </summary>
        public void LogOut()
        {
            zalneBex.Logger.DFBarChart.Info("BarChart LogOut() Received logout from DataFeed Manager.");

            EXIT_SYMBOLS = true;
            if (m_symbolsThread != null)
                m_symbolsThread.Join();

            if (m_changeSymbols != null)
            {
                m_changeSymbols.Close();
                m_changeSymbols = null;
            }

            if (m_Client != null)
            {
                m_Client.NewQuote -= Client_NewQuote;
                m_Client.Error -= Client_Error;
                m_Client.NewMessage -= Client_NewMessage;
                // Emptying the client's symbols here is why Reconnect has to apply the symbol list
                // again.
                m_Client.Symbols = string.Empty;
            }

            ddfplus.Connection.StatusChange -= Connection_StatusChange;
            ddfplus.Connection.Close();

            // The status is set directly because the StatusChange handler was removed above.
            CURRENT_STATUS = ddfplus.Net.Status.Disconnected;

            if (logOutHandler != null)
                logOutHandler(this, EventArgs.Empty);

        }

        /// <summary>
        /// Logs in again with the stored control and returns false if that fails. On success the
        /// symbol list is applied again while holding m_locker, so it is not changed at the same
        /// time.
        /// </summary>
        public Boolean Reconnect()
        {
            LogOut();

            if (!Login(m_LoginControl))
                return false;

            lock (m_locker)
            {
                SetClientSymbolsList();
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsConnected() => this.m_connected;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void DisableRealTimeNotifications() => this.RealTimeNotifications = false;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void EnableRealTimeNotifications() => this.RealTimeNotifications = true;

        /// <summary>
        /// This member and the other account, order and portfolio members below do nothing: they
        /// return null, an empty list, OpenPosition.Empty or an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public AccountsDetailsControl GetAccountDetailsControl()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void FillInfoFutureBlock(ctlInfoFutureBlock control)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public UserControl GetOptionInfoControl(DataFeed.SymbolSelection symbol)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<DataFeed.SymbolSelection> GetSymbolsWithOpenPosition()
        {
            return new List<DataFeed.SymbolSelection>();
        }

        /// <summary>
        /// Runs the synchronous version on a thread pool task and calls onCompleted from that
        /// thread with Guid.Empty as the request id. Guid.Empty is also returned at once, so the
        /// callback may run before or after the caller gets the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            System.Threading.Tasks.Task.Run(() =>
            {

                List<DataFeed.SymbolSelection> result = this.GetSymbolsWithOpenPosition();

                if (onCompleted != null)
                    onCompleted(
                        this, Guid.Empty, result
                    );

            });

            return Guid.Empty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OpenPosition GetOpenPositionBySymbol(DataFeed.SymbolSelection Selection)
        {
            return OpenPosition.Empty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetOpenPositionBySymbolAsync(DataFeed.SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {

            // Same pattern as above, so the callback always receives OpenPosition.Empty.
            System.Threading.Tasks.Task.Run(() =>
            {

                OpenPosition result = this.GetOpenPositionBySymbol(Selection);

                if (onCompleted != null)
                    onCompleted(
                        this, Guid.Empty, result
                    );

            });

            return Guid.Empty;

        }

        /// <summary>
        /// The callback receives a new, empty concurrent dictionary and Guid.Empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            System.Threading.Tasks.Task.Run(() =>
            {

                var result = new System.Collections.Concurrent.ConcurrentDictionary<DataFeed.SymbolSelection, OpenPosition>();

                if (onCompleted != null)
                    onCompleted(
                        this, Guid.Empty, result
                    );

            });

            return Guid.Empty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public String GetAccountString(BrokerOrderParameters parameters)
        {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(String accountString)
        {
            // No account string can be parsed, so the result is null for any input.
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ctlBasePortfolio GetPortfolioControl()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ctlBaseOrderManager GetOrderManagerControl()
        {
            return null;
        }
    }
}
