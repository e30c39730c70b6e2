/*
 * Implements the data feed's startup and login against the XRemoting session. The constructor
 * fills the shared orderCache and the private collections before any session exists. Login checks
 * the user's permission, prepares the session and proxy, and builds a LoginBag. It logs in once to
 * learn the login mode, then logs in again with the account-code data that mode needs. Only when
 * the session reports logged in does it create a message queue routed to RouteMessage, subscribe
 * two order streams on it, and start a thread running ProcessMessages; finally it shows any
 * trading notice and raises loginCompleted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AccountsDetails;
using calneVo;
using DataFeed;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        public const string DATAFEED_NAME = "Zenvirel Trading Bridge";
        public const string SHORT_DATAFEED_NAME = "Zenvirel";
        /// <summary>
        /// Both names are held in a static array, so AllDataFeedNames hands out the same array to
        /// every instance.
        /// </summary>
        private static readonly string[] dataFeedNames = { DATAFEED_NAME, SHORT_DATAFEED_NAME };
        protected static string invalidFilenameRegex;
        protected const string NOT_ASSIGNED = "Not Assigned";
        internal static ProgressForm ActiveComponent;
        private static readonly DatafeedFeatures _datafeedfeatures = new DatafeedFeatures();
        /// <summary>
        /// Static, so every instance returns the same configuration object through CONFIG.
        /// </summary>
        private static readonly DataFeedConfig config = new DataFeedConfig();
        public static List<string> DerivateMarkets;
        private XRemoting.Flow.Subscription ordersSubscription;
        /// <summary>
        /// These are concurrent dictionaries, so they can be read and written from more than one
        /// thread, such as the message thread that Login starts.
        /// </summary>
        private readonly ConcurrentDictionary<string, OrderEntry> quoteEntries;
        private readonly ConcurrentDictionary<string, OrderEntry> depthEntries;
        private readonly ConcurrentDictionary<string, MarketDepth> marketDepths;
        private readonly ConcurrentDictionary<string, XRemoting.Data.Order> orders;
        private readonly ThreadSafeObject<string> lastMessage;
        private readonly ThreadSafeObject<DateTime> lastUpdate;
        private FileImporter importer;
        /// <summary>
        /// Created and started only by Login, and only after the session reports logged in.
        /// </summary>
        private Thread messageThread;
        private NewQuoteHandler newQuote;
        private PortfolioChangedDelegate portfolioChanged;
        private EventHandler loginCompleted;
        private OnUpdateHistoricalDataDelegate updateHistoricalData;
        private NewMultiLegQuoteHandler newMultiLegQuote;
        private UpdateMultiLegMarketDepthHandler updateMultiLegMarketDepth;

        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the failure code after a failed
        /// SetFocus call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetFocus", SetLastError = true)]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        #region CONFIG
        public DataFeedConfig CONFIG => config;
        #endregion

        public string DataFeedName => DATAFEED_NAME;
        public string ShortDataFeedName => SHORT_DATAFEED_NAME;

        public IList<string> AllDataFeedNames => dataFeedNames;

        /// <summary>
        /// Every collection and flag is built here, so they exist before Login runs or any message
        /// arrives. The starting state is running, not loaded, not busy, messages enabled, not
        /// refreshing, and dirty.
        /// </summary>
        public OblaRel()
        {
            // orderCache has to be assigned before the lines below set its properties.
            orderCache = new BrokerOrderForm.WindowState();
            quoteEntries = new ConcurrentDictionary<string, OrderEntry>();
            depthEntries = new ConcurrentDictionary<string, OrderEntry>();
            marketDepths = new ConcurrentDictionary<string, MarketDepth>();
            orderCache.SelectionsByKey = new ConcurrentDictionary<string, Tuple<SymbolSelection, OpenPosition>>();
            orders = new ConcurrentDictionary<string, XRemoting.Data.Order>();
            orderCache.MarketOrdersByKey = new ConcurrentDictionary<string, SingleRealMarketOrder>();
            // The last message starts empty and the last update starts at DateTime.MinValue, which
            // mean that nothing has been received yet.
            lastMessage = new ThreadSafeObject<string>(string.Empty);
            lastUpdate = new ThreadSafeObject<DateTime>(DateTime.MinValue);
            orderCache.IsRunning = new ThreadSafeBool(true);
            orderCache.IsLoaded = new ThreadSafeBool(false);
            orderCache.IsBusy = new ThreadSafeBool(false);
            orderCache.MessagesEnabled = new ThreadSafeBool(true);
            orderCache.QuantitiesByKey = new ConcurrentDictionary<string, int>();
            orderCache.PricesByKey = new ConcurrentDictionary<string, double>();
            orderCache.SymbolCache = new SymbolSelectionCache();
            orderCache.Messages = new ConcurrentQueue<XRemoting.Data.Message>();
            orderCache.IsRefreshing = new ThreadSafeBool(false);
            orderCache.IsDirty = true;
        }

        public void OrderConfirmationDisabled()
        {
        }

        public void ShowDisclaimers()
        {
        }

        /// <summary>
        /// Returns a cached resource string rather than DataFeedName.
        /// </summary>
        public override string ToString() => ComponentHelpers.ResolveCachedString(1714043278, 1, null);

        /// <summary>
        /// Makes sure the main form exists first, then returns a new LoginPanel on each call.
        /// </summary>
        public LoginControl GetLoginControl()
        {
            EnsureMainForm();
            return new LoginPanel();
        }

        public bool ValidateLoginParameters(LoginControl ctl)
        {
            // A null control is rejected without calling the validator.
            if (ctl is null)
                return false;
            else
                return NamedEntry.ValidateLogin<LoginControl>(ctl, 90, 'N');
        }

        /// <summary>
        /// The result is read from XRemoting.Session.LoggedIn at the end, not from a local flag.
        /// Exceptions from the main block are logged and control falls through to that check.
        /// Earlier returns give false when the permission is missing, when the control is not a
        /// LoginPanel, or when the first session call reports failure.
        /// </summary>
        public bool Login(LoginControl ctl)
        {
            try
            {
                // The permission is checked before the session is touched, so a user without
                // BrokerTrading gets an error dialog and nothing else changes.
                if (!SymbolSelectionForm.HasUserPermission(UserPermissions.BrokerTrading, '\u030E', 821))
                {
                    AccountTabsControl.LogDebug<zalneBex.Logger, object>(AccountTabsControl.GetDfZenvirelLogger(225, 219), NamedEntry.DecodeString(1292040302, null, 2, 10), 897, '\u03C5');
                    string permissionMessage = global::OblaRel.Resources.Zenvirel.LocalizedStringTwentyThree();
                    SymbolGridPanel.LogError<object, zalneBex.Logger>(AccountTabsControl.GetDfZenvirelLogger(527, 565), permissionMessage, 199, 239);
                    BrokerOrderForm.ShowTaskErrorForm<string, string, IWin32Window>(global::OblaRel.Resources.Zenvirel.LocalizedStringTwenty(), permissionMessage, true, null, 744, 641);
                    return false;
                }

                EnsureMainForm();
                // The refresh flag is cleared before a new session starts.
                AccountTabsControl.SetThreadSafeValue<ThreadSafeBool>(orderCache.IsRefreshing, false, 728, 653);

                // The as cast gives null for any LoginControl that is not a LoginPanel, which is
                // logged and returns false.
                LoginPanel login_form = ctl as LoginPanel;
                if (login_form == null)
                {
                    SymbolGridPanel.LogError<object, zalneBex.Logger>(AccountTabsControl.GetDfZenvirelLogger(952, 898), BrokerOrderForm.DecodeString(6, typeof(frmMIFID2), 1185398942, 17), 813, 773);
                    return false;
                }

                // A remembered login runs RequestReset through RunAction; otherwise only the data
                // directory is prepared.
                if (login_form.RememberLogin)
                {
                    SymbolSelectionControl.RunAction<Action>(new Action(RequestReset), '\u0293', 640);
                }
                else
                {
                    PrepareDataDirectory();
                }

                // The session runs in Real execution mode, and the default proxy and credentials
                // are set before either login call.
                BrokerOrderForm.InitSession(XRemoting.OrderExecutionMode.Real, '\u0297', '\u02B5');
                SymbolGridPanel.SetSessionProxy<System.Net.IWebProxy>(ChartMarketOrderPanel.GetDefaultProxy('\u0219', '\u0204'), 181, 231);
                global::OblaRel.Properties.Resources.GetSessionProxy(658, 742).Credentials = (System.Net.ICredentials)AccountTabsControl.GetDefaultCredential(3, 26);

                string userName = login_form.UserName;
                // User names that fail the MatchText test are padded on the left with '0' to 8
                // characters, so "1234" becomes "00001234".
                if (!global::OblaRel.Properties.Resources.MatchText<string, string>(userName, NamedEntry.DecodeString(1292040314, null, 6, 12), 226, 187))
                {
                    userName = BalanceGridControl.PadLeftText<string>(userName, 8, '0', '\u0320', 804);
                }

                // The bag carries the user name, the password as PIN and the birth date into the
                // first session call.
                XRemoting.Data.LoginBag login_parameters = new XRemoting.Data.LoginBag();
                NamedEntry.SetLoginBag<string, XRemoting.Data.LoginBag>(login_parameters, userName, 947, '\u0380');
                global::OblaRel.Properties.Resources.SetLoginPin<XRemoting.Data.LoginBag, string>(login_parameters, login_form.Password, 690, 682);
                ComponentHelpers.SetBirthDay<XRemoting.Data.LoginBag>(login_parameters, login_form.BirthDate, 230, 132);

                SymbolSelectionForm.LoginSession<XRemoting.Data.LoginBag>(login_parameters, 263, 366);
                // Login continues only when HasValueOrFile returns true for the server-error text.
                // Otherwise that text is logged and false is returned.
                if (LoginPanel.HasValueOrFile<string>(ChartMarketOrderPanel.GetServerError<XRemoting.Data.LoginBag>(login_parameters, 497, 410), '\u02D7', '\u02E6'))
                {
                    AccountTabsControl.LogDebug<zalneBex.Logger, object>(AccountTabsControl.GetDfZenvirelLogger(210, 232), ComponentHelpers.ResolveCachedString(1714043652, 1, null), 526, '\u024A');
                }
                else
                {
                    SymbolGridPanel.LogError<object, zalneBex.Logger>(AccountTabsControl.GetDfZenvirelLogger(304, 266), ChartMarketOrderPanel.GetServerError<XRemoting.Data.LoginBag>(login_parameters, 672, 715), 539, 563);
                    return false;
                }

                // In Pin mode the session supplies two 1-based positions, and the characters of
                // AccountCode at those positions are sent. For example, positions 3 and 5 send
                // AccountCode[2] and AccountCode[4]. A bad position throws, is only logged, and
                // the second login still runs.
                if (frmMIFID2.GetLoginMode<XRemoting.Data.LoginBag>(login_parameters, '\u0358', '\u0360') == XRemoting.LoginMode.Pin)
                {
                    try
                    {
                        AccountTabsControl.SetPasswordCharacters<XRemoting.Data.LoginBag>(login_parameters, ChartOrderPanel.GetCharAt<string>(login_form.AccountCode, ChartOrderPanel.GetFirstCharacterPosition<XRemoting.Data.LoginBag>(login_parameters, '\u0278', '\u0248') - 1, 984, 942), 141, 251);
                        AccountTabsControl.SetPasswordCharacters<XRemoting.Data.LoginBag>(login_parameters, ChartOrderPanel.GetCharAt<string>(login_form.AccountCode, StrategyParametersForm.GetSecondCharacterPosition<XRemoting.Data.LoginBag>(login_parameters, 620, '\u0212') - 1, 163, 213), 410, 493);
                    }
                    catch (Exception ex)
                    {
                        LoginPanel.LogError<Exception, zalneBex.Logger>(AccountTabsControl.GetDfZenvirelLogger(130, 184), ex, 978, 987);
                    }
                }
                else
                {
                    // Outside Pin mode the whole account code goes into the bag through
                    // SetLoginBag.
                    NamedEntry.SetLoginBag<string, XRemoting.Data.LoginBag>(login_parameters, login_form.AccountCode, 278, '\u0122');
                }

                // A failure on the second call is only logged; whether login succeeded is decided
                // afterwards by IsSessionLoggedIn.
                try
                {
                    SymbolSelectionForm.LoginSession<XRemoting.Data.LoginBag>(login_parameters, 120, 17);
                    if (!LoginPanel.HasValueOrFile<string>(ChartMarketOrderPanel.GetServerError<XRemoting.Data.LoginBag>(login_parameters, 898, 1001), '\u038B', '\u03BA'))
                    {
                        SymbolGridPanel.LogError<object, zalneBex.Logger>(AccountTabsControl.GetDfZenvirelLogger(567, 525), ChartMarketOrderPanel.GetServerError<XRemoting.Data.LoginBag>(login_parameters, 501, 414), 41, 1);
                    }
                }
                catch (Exception ex)
                {
                    LoginPanel.LogError<Exception, zalneBex.Logger>(AccountTabsControl.GetDfZenvirelLogger(910, 948), ex, 882, 891);
                }

                if (NamedEntry.IsSessionLoggedIn(655, '\u02A4'))
                {
                    // Messages taken from this queue are handed to RouteMessage, and both order
                    // subscriptions below feed into it.
                    orderCache.Queue = SymbolGridPanel.CreateMessageQueue<XRemoting.Flow.AutoDispatchQueue.MessageDequeuedDelegate>(new XRemoting.Flow.AutoDispatchQueue.MessageDequeuedDelegate(RouteMessage), 946, 919);

                    XRemoting.Data.OrdersFilter filter = new XRemoting.Data.OrdersFilter();
                    // The filter's start date is the current time at login.
                    frmMIFID2.SetDateFrom<XRemoting.Data.OrdersFilter>(filter, StrategyParametersForm.GetCurrentTime(995, '\u03A5'), 816, '\u0351');

                    // OrdersComplete is kept in ordersSubscription and OrdersDone in
                    // orderCache.ActiveSubscription, both on the same queue and filter.
                    ordersSubscription = StrategyParametersForm.SubscribeToQueue<XRemoting.Flow.MessageQueue, XRemoting.Data.OrdersFilter>(XRemoting.Flow.SubscriptionType.OrdersComplete, XRemoting.Flow.SubscribeUpdateModes.OnceAndIterative, orderCache.Queue, filter, 887, 880);
                    orderCache.ActiveSubscription = StrategyParametersForm.SubscribeToQueue<XRemoting.Flow.MessageQueue, XRemoting.Data.OrdersFilter>(XRemoting.Flow.SubscriptionType.OrdersDone, XRemoting.Flow.SubscribeUpdateModes.OnceAndIterative, orderCache.Queue, filter, 942, 937);

                    // The birthday is saved only after the session is logged in.
                    login_form.SaveBirthday();
                    // ProcessMessages runs on its own thread so Login can return while messages
                    // keep being handled. A new thread is created on each successful login.
                    messageThread = new Thread(new ThreadStart(ProcessMessages)) { Name = BrokerOrderForm.DecodeString(4, typeof(AccountTabsControl.SelectAccountState), 1185399652, 20) };
                    messageThread.Start();
                    zalneBex.Logger.DFZenvirel.Debug(ComponentHelpers.ResolveCachedString(1714043763, 6, null));
                }
                else
                {
                    zalneBex.Logger.DFZenvirel.Error(ComponentHelpers.ResolveCachedString(1714043726, 0, null));
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFZenvirel.Error(ex);
            }

            // Session state is checked outside the try, so the notice and loginCompleted still
            // happen if an exception came after the session logged in.
            if (XRemoting.Session.LoggedIn)
            {
                if (!string.IsNullOrEmpty(XRemoting.Session.InformativaTrading))
                {
                    zalneBex.Logger.DFZenvirel.Info(string.Concat(ComponentHelpers.ResolveCachedString(1714043739, 4, null), XRemoting.Session.InformativaTrading, BrokerOrderForm.DecodeString(3, typeof(OcoOrderPair), 1185399623, 11)));

                    // The notice is normalized before the comparison: line breaks and other
                    // sequences are replaced, then the text is trimmed and lowercased.
                    string informativeText = XRemoting.Session.InformativaTrading
                        .Replace(Environment.NewLine, NamedEntry.DecodeString(1292040258, null, 2, 11))
                        .Replace(AccountTabsControl.LookupString(null, 4, 1658870874, null), NamedEntry.DecodeString(1292040261, null, 5, 14))
                        .Replace(BrokerOrderForm.DecodeString(7, typeof(ProgressForm.ProgressCallbackState), 1185399619, 14), NamedEntry.DecodeString(1292040261, null, 5, 15))
                        .Replace(NamedEntry.DecodeString(1292040268, null, 8, 3), NamedEntry.DecodeString(1292040261, null, 5, 11))
                        .Trim()
                        .ToLower();

                    // A match opens frmMIFID2 as a modal dialog; any other text is shown unchanged
                    // in a task message.
                    if (informativeText == ComponentHelpers.ResolveCachedString(1714043554, 5, null))
                    {
                        // The using block disposes the form once ShowDialog returns.
                        using (frmMIFID2 formMentions = new frmMIFID2())
                        {
                            formMentions.ShowDialog();
                        }
                    }
                    else
                    {
                        beeUI.beeDialogs.ShowTaskMessage(DataFeedName, XRemoting.Session.InformativaTrading, true, null);
                    }
                }
                // Raised only when logged in; the null-conditional call skips it when no handler
                // is attached.
                loginCompleted?.Invoke(this, EventArgs.Empty);
            }
            return XRemoting.Session.LoggedIn;
        }
    }
}
