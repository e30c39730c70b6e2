using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Win32;

using calneVo;

using renlaVel;

using zalneBex;

using DataFeed;

using App.SymbolSelection;

namespace IQFeed
{
    /// <summary>
    ///     Class that provides ability to work with IqFeed datafeed
    /// </summary>
    public partial class IQFeed : IDataFeed
    {
        internal static readonly char[] CommaSeparators;
        internal static readonly string[] ConfigTokens;
        internal static readonly char[] LineSeparators;

        public const int MAX_REALTIME_CONNECTIONS = 300;

        public const string DATAFEED_NAME = "IQFeed";

        // The feed protocol version the level 1 connection asks for.
        internal const string ProtocolLevel = "6.2";

        // The address of the feed's local service: the IQFeedHost application setting, this machine by default.
        internal static string Host => System.Configuration.ConfigurationManager.AppSettings["IQFeedHost"] ?? "127.0.0.1";

        private static readonly DataFeedConfig _CONFIG;

        private static readonly string[] _ALL_DATA_FEED_NAMES;

        private readonly string _dataFeedFolder = string.Empty;
        internal readonly ThreadSafeBool realTimeEnabled = new ThreadSafeBool(true);
        private SubscriptionManager _subscriptionManager;

        // dict {symbol => bars}
        private readonly ConcurrentDictionary<string, FeedSession.ByteTable> loadedSymbolsHistory;

        // dict {symbols' asset class => symbols}
        private readonly ConcurrentDictionary<string, List<SymbolSelection>> loadedSymbolsLists;

        // dict {symbol => option chain}
        private readonly ConcurrentDictionary<string, OptionChain> loadedOptions;

        private FeedSocketClient.SessionState state = new FeedSocketClient.SessionState();

        static IQFeed()
        {
            SubscriptionManager.RegisterResourceResolver();
            CommaSeparators = new[] { ',' };
            ConfigTokens = new[] { LoginPanel.LookupCachedString(null, 1, 559566445, null) };
            LineSeparators = new[] { '\n' };
            _CONFIG = new DataFeedConfig
            {
                Features = (DatafeedFeatures)16818434,
                HistoryDefaultBarsCount = 250,
                HistoryParallelHistoryCount = 16,
                HistoryTimeout = 60*1000
            };
            _ALL_DATA_FEED_NAMES = new[] { SelectionWindowHelpers.LookupString(typeof(SubscriptionManager), 7, 1477613972) };
        }

        public IQFeed()
        {
            this.state.LastQuoteTime = DateTime.MinValue;

            this.loadedSymbolsHistory = new ConcurrentDictionary<string, FeedSession.ByteTable>();
            this.loadedSymbolsLists = new ConcurrentDictionary<string, List<SymbolSelection>>();
            this.loadedOptions = new ConcurrentDictionary<string, OptionChain>();

            var connectorPath = FeedSession.CombinePath<string, string, string, string>(
                QuoteRecord.GetFolderPath(Environment.SpecialFolder.ProgramFiles, 'ć', 313),
                LoginPanel.LookupCachedString(null, 0, 559565520, null),
                SelectionWindowHelpers.LookupString(typeof(OpenPositionBySymbolCompletion), 8, 1477613979),
                LoginPanel.LookupCachedString(null, 3, 559565525, null),
                266,
                'ģ');

            this._dataFeedFolder = SelectionWindowHelpers.FileExists<string>(connectorPath, 894, '͆') ? connectorPath : string.Empty;
        }


        public DataFeedConfig CONFIG => _CONFIG;

        /// <summary>
        ///     Resolved Name of Data Feed
        /// </summary>
        public string DataFeedName => SelectionWindowHelpers.LookupString(typeof(StringTable), 6, 1477613973);

        /// <summary>
        ///     Short Name of Data Feed
        /// </summary>
        public string ShortDataFeedName => SelectionWindowHelpers.LookupString(typeof(SubscriptionManager.DelayedNotifier), 1, 1477613970);

        /// <summary>
        ///     Names of all supported Data Feeds for this type of connection
        /// </summary>
        public IList<string> AllDataFeedNames => _ALL_DATA_FEED_NAMES;

        /// <summary>
        ///     Event Fired When New Quote for Subscribed Selection is available
        /// </summary>
        public event NewQuoteHandler OnNewQuote;

        /// <summary>
        ///     Internal Function to execute NewQuote event
        /// </summary>
        /// <param name="quote"></param>
        internal void ProcessTick(Tick quote)
        {
            if (!SelectionWindowHelpers.GetThreadSafeValue<ThreadSafeBool>(realTimeEnabled, 145, 154) || quote == null)
                return;

            this.state.LastQuoteTime = quote.Time;

            var onQuote = OnNewQuote;
            if (onQuote == null) return;
            onQuote(quote);
        }

        /// <summary>
        ///     Event Fired When market depth data has been updated for subscribed symbol
        /// </summary>
        public event UpdateMarketDepthHandler OnUpdateMarketDepth;

        /// <summary>
        ///     Event Fired When Order Status Notification Is Received
        /// </summary>
        public event OrderStatusNotificationHandler OnOrderStatusNotification;

        /// <summary>
        ///     Event Fired When Portfolio Information Changes
        /// </summary>
        public event PortfolioChangedDelegate OnPortfolioChanged;

        /// <summary>
        ///     Event Fired when will be successful login
        /// </summary>
        public event EventHandler OnLogin
        {
            add { AddHandler(ref state.LoginHandlers, value); }
            remove { RemoveHandler(ref state.LoginHandlers, value); }
        }

        /// <summary>
        ///     Event Fired when the plugin lost its connection to datafeed
        /// </summary>
        public event EventHandler OnLogOut
        {
            add { AddHandler(ref state.LogOutHandlers, value); }
            remove { RemoveHandler(ref state.LogOutHandlers, value); }
        }

        /// <summary>
        ///     Event Fired when historical data was updated by background logic
        /// </summary>
        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData;

        /// <summary>
        ///     Event Fired was there was new quote for multi leg symbol
        /// </summary>
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            add { AddHandler(ref state.MultiLegQuoteHandlers, value); }
            remove { RemoveHandler(ref state.MultiLegQuoteHandlers, value); }
        }

        /// <summary>
        ///     Event fired when there is need to update multi leg Market Depth info in the chart
        /// </summary>
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            add { AddHandler(ref state.MultiLegDepthHandlers, value); }
            remove { RemoveHandler(ref state.MultiLegDepthHandlers, value); }
        }

        private static void AddHandler<T>(ref T field, T value) where T : class
        {
            T current = field, previous;
            do
            {
                previous = current;
                var combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref field, combined, previous);
            } while (current != previous);
        }

        private static void RemoveHandler<T>(ref T field, T value) where T : class
        {
            T current = field, previous;
            do
            {
                previous = current;
                var reduced = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref field, reduced, previous);
            } while (current != previous);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public LoginControl GetLoginControl() => new LoginPanel();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsConnected() => state.Client != null && state.Client.IsConnected();

        public bool Login(LoginControl ctl)
        {
            if (!QuoteRecord.IsAdmin(94, 'D') && SelectionWindowHelpers.HasUserPermission((UserPermissions)86, 553, 592))
            {
                var permissionMessage = Resources.IQFeed.LookupText17();
                SubscriptionManager.LogMessage<object, Logger>(Resources.IQFeed.GetLogger(417, 415), permissionMessage, 'ͭ', 892);
                QuoteRecord.ShowTaskError<IWin32Window, string, string>(Resources.IQFeed.LookupText13(), permissionMessage, true, null, 216, 210);
                return false;
            }

            if (SubscriptionManager.IsNullOrEmptyValue<string>(_dataFeedFolder, 'Ȣ', 'ȟ')
                || !SelectionWindowHelpers.FileExists<string>(_dataFeedFolder, 639, 'ɇ'))
            {
                QuoteRecord.ShowTaskError<IWin32Window, string, string>(Resources.IQFeed.LookupText13(), Resources.IQFeed.LookupText12(), true, null, 929, 939);
                return false;
            }

            if (!(ctl is LoginPanel ls)) return false;

            var arguments = new StringBuilder();
            FeedSocketClient.AppendValue<object, StringBuilder, string>(arguments,
                                                                        SelectionWindowHelpers.LookupString(typeof(SymbolListContext), 0, 1477615343),
                                                                        SelectionWindowHelpers.LookupString(typeof(FeedPort), 8, 1477615249),
                                                                        938, 1000);
            FeedSocketClient.AppendValue<object, StringBuilder, string>(arguments,
                                                                        SelectionWindowHelpers.LookupString(typeof(OpenPositionCompletion), 2, 1477615325),
                                                                        SubscriptionManager.ToStringValue<object>(
                                                                            Resources.IQFeed.GetAssemblyVersion<AssemblyName>(
                                                                                Resources.IQFeed.GetAssemblyName<Assembly>(LoginPanel.GetOwnAssembly('Ã', 225), 'Ń', 321),
                                                                                'ǯ', 474),
                                                                            'ˀ', 'ˉ'),
                                                                        755, 689);
            FeedSocketClient.AppendValue<object, StringBuilder, string>(arguments, LoginPanel.LookupCachedString(null, 4, 559565602, null), ls.GetUserName(), 823, 885);
            FeedSocketClient.AppendValue<object, StringBuilder, string>(arguments, LoginPanel.LookupCachedString(null, 6, 559565618, null), ls.GetPassword(), 215, 149);

            SubscriptionManager.StartProcess<string, string>(_dataFeedFolder,
                                                            FeedSocketClient.TrimText<string>(SubscriptionManager.ToStringValue<object>(arguments, 'Ģ', 'ī'), 822, 855),
                                                            422, 479);

            Resources.IQFeed.Pause(100, 971, 915);

            var connected = false;
            FeedSession.SetFlag<ThreadSafeBool>(ThreadRegistry.StopRequested, false, 243, 'ë');

            this.state.Client = new FeedSocketClient(ref connected);

            if (!connected)
            {
                SubscriptionManager.LogMessage<object, Logger>(Resources.IQFeed.GetLogger(941, 915),
                                                              SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.CachedPage), 0, 1477615311),
                                                              'ʺ', 680);
                QuoteRecord.ShowTaskError<IWin32Window, string, string>(Resources.IQFeed.LookupText13(), Resources.IQFeed.LookupText11(), true, null, 592, 602);
                return connected;
            }

            var startTime = QuoteRecord.GetTickSince('ǚ', 'Ɛ');
            while (!this.state.Client.IsConnected() && QuoteRecord.GetTickSince('Ö', '\u009C') - startTime <= 10000)
            {
                Resources.IQFeed.Pause(50, 272, 328);
            }

            Resources.IQFeed.GetLogger(365, 339).Info(LoginPanel.LookupCachedString(null, 8, 559565583, null));

            try
            {
                this.state.HistoryReady = new AutoResetEvent(false);
                this.state.SymbolsReady = new AutoResetEvent(false);
                this.state.OptionsReady = new AutoResetEvent(false);

                this._subscriptionManager = new SubscriptionManager(this);
                this.state.Session = new FeedSession(ls.GetRememberMe(), this._subscriptionManager);

                this.state.Session.stateChanged += new FeedSession.StateChangedHandler(this.StoreHistory);
                this.state.Session.priceChanged += new FeedSession.ConnectionWorker2(this.StoreSymbolList);
                this.state.Session.errorOccurred += new FeedSession.ErrorHandler(this.StoreOptionChain);
            }
            catch (Exception ex)
            {
                Logger.DFIQFeed.Error(ex);
            }
            finally
            {
                var onLogin = this.state.LoginHandlers;
                if (onLogin != null)
                {
                    onLogin(this, EventArgs.Empty);
                }
            }

            return connected;
        }

        public void LogOut()
        {
            if (this._subscriptionManager != null)
            {
                this._subscriptionManager.Dispose();
                this._subscriptionManager = null;
            }

            if (this.state.Session != null)
            {
                this.state.Session.Dispose();
                this.state.Session = null;
            }

            if (this.state.Client != null)
            {
                this.state.Client.Dispose();
                this.state.Client = null;
            }

            FeedSession.SetFlag<ThreadSafeBool>(ThreadRegistry.StopRequested, true, 981, 'ύ');

            if (this.state.Worker != null)
            {
                var worker = this.state.Worker;
                this.state.Worker = null;

                if (!FeedSession.JoinThread<Thread>(worker, 10000, 683, 670))
                {
                    FeedSession2.AbortThread<Thread>(worker, 'ô', 116);
                }
            }

            if (this.state.HistoryReady != null)
            {
                FeedSession2.CloseHandle<WaitHandle>(this.state.HistoryReady, 324, 281);
                this.state.HistoryReady = null;
            }

            if (this.state.SymbolsReady != null)
            {
                FeedSession2.CloseHandle<WaitHandle>(this.state.SymbolsReady, 716, 657);
                this.state.SymbolsReady = null;
            }

            if (this.state.OptionsReady != null)
            {
                FeedSession2.CloseHandle<WaitHandle>(this.state.OptionsReady, 98, 63);
                this.state.OptionsReady = null;
            }

            var onLogOut = this.state.LogOutHandlers;
            if (onLogOut != null)
            {
                onLogOut(this, EventArgs.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool Reconnect()
        {
            return true;
        }

        public bool ValidateLoginParameters(LoginControl ctl)
        {
            if (!(ctl is LoginPanel ls)) return false;

            return FeedSession2.ValidateLogin<LoginControl>(ls, 491, 'ƃ');
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool EditSymbol(SymbolSelection Selection) => false;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void FillInfoFutureBlock(ctlInfoFutureBlock control)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public AccountsDetailsControl GetAccountDetailsControl() => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<string> GetAccounts(string deposit) => new List<string>();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetAccountString(BrokerOrderParameters parameters) => string.Empty;

        /// <summary>
        ///     Allows to get additional DOM Settings control from Datafeed. If there are no additional settings plugin should return
        ///     null.
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol) => null;

        /// <summary>
        ///     Plugin should return all orders string used for each deposit and have special analog in Datafeed
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<string> GetAllAccountStrings() => new List<string>();

        /// <summary>
        ///     return all account in datafeed that are used in plugin
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<BrokerOrderParameters> GetAllAccounts() => new List<BrokerOrderParameters>();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString) => null;

        /// <summary>
        ///     Get dividends object for certain security
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public Dividends GetDividends(SymbolSelection symbol)
        {
            if (symbol == null) return null;

            return SymbolManagerConnector.Connection.GetDividendsObjectBySecurityID(symbol.SecurityID);
        }

        public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false)
        {
            if (selection == null) return null;

            if (state.Session == null)
            {
                return null;
            }

            var stream_type = state.Session.BuildSymbolKey(selection);
            if (SubscriptionManager.IsNullOrEmptyValue<string>(stream_type, '̥', '̘')) return null;

            List<SymbolSelection> result = null;

            var startTime = QuoteRecord.GetTickSince('ǵ', 'ƿ');

            while (true)
            {
                if (state.SymbolsReady != null)
                {
                    FeedSession2.WaitFor<WaitHandle>(state.SymbolsReady, 100, 886, '̙');
                }

                if (!this.loadedSymbolsLists.TryGetValue(stream_type, out result))
                {
                    result = null;
                }

                if (result != null)
                {
                    break;
                }

                if (Environment.TickCount - startTime > 30000) // timeout
                {
                    break;
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Logger GetLoggerInstance() => Resources.IQFeed.GetLogger(776, 822);

        /// <summary>
        /// Method to download current options chain for selection.
        /// The main parameters are
        /// <b>Selection.ExpirationDate</b>
        /// <b>Selection.PutCallFlag</b>
        /// <b>SymbolsToDownload.MonthlyExpirations </b>
        /// </summary>
        /// <param name="selection">Symbol to download option chain. Should be type of <i>Future Option</i> or <i>Stock Option</i></param>
        /// <param name="flags">flags with additional instructions for current download</param>
        /// <param name="OnProgress">delegate to notifier about progress</param>
        /// <returns>return s option chain collection. If there is something went wrong - returns null</returns>
        public OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = 0, ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            if (selection == null) return null;
            var downloader = this.state.Session;
            if (downloader == null) return null;
            var stream_type_ = downloader.BuildOptionKey(selection);
            if (SubscriptionManager.IsNullOrEmptyValue<string>(stream_type_, 'Ƙ', 'ƥ')) return null;

            OptionChain result = null;

            var tc = QuoteRecord.GetTickSince('Ƅ', 'ǎ');

            while (true)
            {
                if (state.OptionsReady != null)
                {
                    FeedSession2.WaitFor<WaitHandle>(state.OptionsReady, 100, 657, '˾');
                }

                if (!this.loadedOptions.TryGetValue(stream_type_, out result))
                {
                    result = null;
                }

                if (result != null) break;
                if ((Environment.TickCount - tc) > (30 * 1000)) break;
            }

            if (result != null)
            {
                OpenInterest.LoadOpenInterest(selection, result);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CreatePredefinedVolatilitySurfaces(SymbolSelection selection)
        {
            // Not implemented
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public UserControl GetOptionInfoControl(SymbolSelection symbol)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int GetProtocolVersion() => 6;

        public string GetSymbolIdentification(SymbolSelection Selection)
        {
            if (Selection == null) return String.Empty;

            return string.Format(LoginPanel.LookupCachedString(null, 5, 559565589, null),
                                 Selection.Symbol,
                                 SelectionWindowHelpers.LookupString(typeof(BarValueSelector), 3, 1477613968));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void PreloadSymbolsList() => SubscriptionManager.ReadSharedData(563, 'ɼ');

        public List<SymbolSelection> SelectSymbols(SymbolSelectionFlags flags,
                                                   SymbolSelection previousSymbol = null,
                                                   List<int> filterCategories = null)
        {
            var results = new List<SymbolSelection>();

            try
            {
                using (var selectionForm = new SelectionWindowHelpers(this, state.Session))
                {
                    SubscriptionManager.ApplySelectionWindowOptions<SymbolSelectionWindow>(selectionForm, Resources.IQFeed.IsFlagSet<Enum, Enum>(flags, SymbolSelectionFlags.MultiSelect, 'x', '\u0002'), 740, '˚');
                    SubscriptionManager.ApplySelectionWindowOptions<SymbolSelectionWindow>(selectionForm, Resources.IQFeed.IsFlagSet<Enum, Enum>(flags, SymbolSelectionFlags.OnlyOptions, 'Ⱥ', 'ɀ'), 284, 'ģ');
                    SubscriptionManager.ApplyPredefinedFilters<SymbolSelectionWindow>(selectionForm, Resources.IQFeed.IsFlagSet<Enum, Enum>(flags, SymbolSelectionFlags.OnlyPredefined, 'ʯ', '˕'), 'u', 97);
                    SubscriptionManager.ApplyPredefinedFilters<SymbolSelectionWindow>(selectionForm, Resources.IQFeed.IsFlagSet<Enum, Enum>(flags, SymbolSelectionFlags.OnlyCustom, 'ʕ', '˯'), 'ϓ', 966);
                    selectionForm.FilterCategories = filterCategories;
                    if (previousSymbol != null)
                    {
                        selectionForm.PreviousSymbol = previousSymbol;
                    }

                    if (selectionForm.ShowDialog() == DialogResult.OK)
                    {
                        results.AddRange(selectionForm.MultipleSelection);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFIQFeed.Error(ex);
            }
            return results;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, BrokerOrderParameters bop)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ShowDisclaimers() {}

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString() => SelectionWindowHelpers.LookupString(typeof(OpenPositionCompletion), 7, 1477613972);

        /// <summary>
        ///     Function to compare 2 symbols
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            if (s1 == null) return(s2 == null) ? 0 : -1;
            if (s2 == null) return 1;

            var result = string.Compare(s1.DataFeed, s2.DataFeed);
            return (result != 0) ? result : string.Compare(s1.Identifier, s2.Identifier);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2) => CompareRealtimeSymbols(s1, s2);

        public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            Error = string.Empty;
            List<Bar> result = null;

            try
            {
                var history = this.LoadHistory(Selection, HistoryContextID);
                if (history != null)
                {
                    result = history.Bars;

                    if (!SubscriptionManager.IsNullOrEmptyValue<string>(history.Title, ';', '\u0006'))
                    {
                        Error = history.Title;
                    }
                }
            }
            catch (Exception ex)
            {
                Error = FeedSession2.GetErrorText<Exception>(ex, '\u001B', 106);
                SelectionWindowHelpers.LogError<Exception, Logger>(Resources.IQFeed.GetLogger(255, 192), ex, 15, 51);
                result = null;
            }
            finally
            {
                if (result == null)
                {
                    result = new List<Bar>();
                }
            }

            return result;
        }

        public Guid GetHistoryAsync(ChartSelection Selection,
                                    Guid HistoryContextID,
                                    OnGetHistoryAsyncCompletedDelegate onCompleted)
        {
            var context = new HistoryRequestContext
            {
                feed = this,
                selection = Selection,
                historyContextId = HistoryContextID,
                onCompleted = onCompleted,
                requestId = FeedSocketClient.CreateGuid(623, 531)
            };

            SelectionWindowHelpers.QueueAction<Action>(new Action(context.ExecuteHistoryRequest), 292, 287);

            return context.requestId;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void StopHistory(Guid id)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public CtlHistoryParameters GetHistoryParametersControl() => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetHistoricalDataFilteredWarningMessage() => string.Empty;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol,
                                                OnGetImpliedVolatilityHistoryDelegate onComplete)
        {
            var context = new ImpliedVolatilityContext
            {
                onComplete = onComplete,
                feed = this,
                volatilityRequestId = FeedSocketClient.CreateGuid(933, 985)
            };

            SelectionWindowHelpers.QueueAction<Action>(new Action(context.RunImpliedVolatilityRequest), 21, 46);
            return context.volatilityRequestId;
        }

        private FeedSession.ByteTable LoadHistory(ChartSelection selection, Guid historyContextId)
        {
            var result = new FeedSession.ByteTable();

            try
            {
                if (selection == null || selection.SymbolSelection == null || state.Session == null)
                {
                    result.Title = SelectionWindowHelpers.LookupString(typeof(FeedSession.ConnectionWorker), 1, 1477615423);
                    return result;
                }

                string key;
                switch ((int)selection.Periodicity)
                {
                    case -3:
                    case -2:
                    case 0:
                        key = state.Session.BuildChartKey(selection);
                        break;
                    case 1:
                    case 2:
                        key = state.Session.CreateChartLabel(selection);
                        break;
                    case 3:
                        key = state.Session.CreateChartDisplayKey(selection);
                        break;
                    case 4:
                        key = state.Session.CreateChartCacheKey(selection);
                        break;
                    case 5:
                        key = state.Session.CreateChartKey(selection);
                        break;
                    default:
                        result.Title = SelectionWindowHelpers.LookupString(typeof(FeedSession.ConnectionWorker), 1, 1477615473);
                        return result;
                }

                if (SubscriptionManager.IsNullOrEmptyValue<string>(key, 'ϫ', 'ϖ'))
                {
                    result.Title = LoginPanel.LookupCachedString(null, 0, 559565594, null);
                    return result;
                }

                FeedSession.ByteTable cached = null;
                var startTime = QuoteRecord.GetTickSince('̠', 'ͪ');

                while (true)
                {
                    if (state.HistoryReady != null)
                    {
                        FeedSession2.WaitFor<WaitHandle>(state.HistoryReady, 100, 231, '\u0088');
                    }

                    if (!this.loadedSymbolsHistory.TryGetValue(key, out cached))
                    {
                        cached = null;
                    }

                    if (cached != null || QuoteRecord.GetTickSince('±', 'û') - startTime > 30000)
                    {
                        break;
                    }
                }

                if (cached == null || cached.Bars == null)
                {
                    result.Title = SelectionWindowHelpers.LookupString(typeof(FeedSession.PendingSymbol), 5, 1477615469);
                    return result;
                }

                cached.Bars.Sort();

                var periodicity = (int)selection.Periodicity;
                if (periodicity == -3 || periodicity == -2)
                {
                    var series = new List<Bar>[5];
                    long volumeLimit = selection.Interval * selection.BarsCount * 5;
                    var loadedVolume = 0d;

                    for (var i = 0; i < 5; i++)
                    {
                        var chartSelection = new ChartSelection
                        {
                            SymbolSelection = selection.SymbolSelection,
                            BarsCount = 100000
                        };

                        switch (i)
                        {
                            case 0:
                                chartSelection.Periodicity = 0;
                                chartSelection.Interval = 1;
                                break;
                            case 1:
                                chartSelection.Periodicity = Periodicity.Minutely;
                                chartSelection.Interval = 1;
                                break;
                            case 2:
                                chartSelection.Periodicity = Periodicity.Minutely;
                                chartSelection.Interval = 5;
                                break;
                            case 3:
                                chartSelection.Periodicity = Periodicity.Minutely;
                                chartSelection.Interval = 30;
                                break;
                            case 4:
                                chartSelection.Periodicity = Periodicity.Daily;
                                chartSelection.Interval = 1;
                                break;
                        }

                        if (i == 0)
                        {
                            series[0] = cached.Bars;
                        }
                        else
                        {
                            series[i] = this.GetHistory(chartSelection, out var error, historyContextId);

                            if (!SubscriptionManager.IsNullOrEmptyValue<string>(error, 'ǭ', 'ǐ'))
                            {
                                result.Title = error;
                            }
                        }

                        loadedVolume += series[i].Sum(BarValueSelector.valueSelector ?? (BarValueSelector.valueSelector = BarValueSelector.Instance.SelectValue));
                        if (loadedVolume > volumeLimit) break;
                    }

                    var merged = BarSerieInterface.MergeMultiTimeFrame(series);

                    if (merged == null || merged.Count < 1)
                    {
                        result.Title = SelectionWindowHelpers.LookupString(typeof(SymbolListContext), 5, 1477615469);
                        return result;
                    }

                    var bars = new List<Bar>();
                    BarInterface current = new Bar(DateTime.MinValue, 0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);

                    foreach (Bar tick in merged)
                    {
                        if (Resources.IQFeed.DatesDiffer(Resources.IQFeed.GetDate<BarInterface>(current, 809, '̐'), DateTime.MinValue, 979, 1005)
                            && periodicity == -3)
                        {
                            var currentDate = Resources.IQFeed.GetDate<BarInterface>(current, 843, 'Ͳ');
                            var currentDay = FeedSession2.GetDatePart(ref currentDate, 933, 974);
                            var tickDate = Resources.IQFeed.GetDate<BarInterface>(tick, 545, 'Ș');

                            if (Resources.IQFeed.DatesDiffer(currentDay, FeedSession2.GetDatePart(ref tickDate, 1003, 896), 907, 949))
                            {
                                bars.Add((Bar)current);
                                current = new Bar(tick);
                                continue;
                            }
                        }

                        FeedSession2.UpdateBarTime<BarInterface>(current, Resources.IQFeed.GetDate<BarInterface>(tick, 353, 'Ř'), '¯', 'ù');

                        var price = Resources.IQFeed.GetVolume<BarInterface>(tick, 58, 75);
                        if (QuoteRecord.GetBarValue<BarInterface>(current, 90, '\u0018') < double.Epsilon)
                        {
                            QuoteRecord.SetBarValue<BarInterface>(current, price, 869, '͂');
                        }

                        SelectionWindowHelpers.SetBarPrices<BarInterface>(current, FeedSession.PickMax(price, QuoteRecord.GetBarValue<BarInterface>(current, 696, '˻'), 895, 881), 266, 'ŏ');
                        QuoteRecord.SetBarValue<BarInterface>(current, LoginPanel.MinOf(price, QuoteRecord.GetBarValue<BarInterface>(current, 739, 'ʧ'), 117, 30), 983, 'Ͽ');
                        SelectionWindowHelpers.SetBarPrices<BarInterface>(current, price, 1021, 'λ');
                        current.Volume = Resources.IQFeed.GetVolume<BarInterface>(current, 721, 673) + tick.Volume;

                        while (current.Volume > selection.Interval)
                        {
                            var overflow = current.Volume - selection.Interval;
                            current.Volume = selection.Interval;

                            bars.Add((Bar)current);
                            current = new Bar(tick.Date, price, price, price, price, overflow, 1L);
                        }
                    }

                    if (current.Date != DateTime.MinValue)
                    {
                        bars.Add((Bar)current);
                    }

                    result.Bars = bars;
                }
                else if (periodicity != 0 || selection.Interval == 1)
                {
                    result.Bars = cached.Bars;
                }
                else
                {
                    var count = 0;
                    BarInterface bar = new Bar(DateTime.MinValue, 0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);

                    foreach (Bar tick in cached.Bars)
                    {
                        FeedSession2.UpdateBarTime<BarInterface>(bar, Resources.IQFeed.GetDate<BarInterface>(tick, 611, 'ɚ'), 'ʼ', '˪');

                        var price = Resources.IQFeed.GetVolume<BarInterface>(tick, 938, 987);
                        if (QuoteRecord.GetBarValue<BarInterface>(bar, 947, 'ϱ') < double.Epsilon)
                        {
                            QuoteRecord.SetBarValue<BarInterface>(bar, price, 523, 'Ȭ');
                        }

                        SelectionWindowHelpers.SetBarPrices<BarInterface>(bar, FeedSession.PickMax(price, QuoteRecord.GetBarValue<BarInterface>(bar, 121, ':'), 698, 692), 769, '\u0344');
                        QuoteRecord.SetBarValue<BarInterface>(bar, LoginPanel.MinOf(price, QuoteRecord.GetBarValue<BarInterface>(bar, 789, '͑'), 721, 698), 809, '́');
                        SelectionWindowHelpers.SetBarPrices<BarInterface>(bar, price, 571, 'ɽ');
                        QuoteRecord.SetBarValue<BarInterface>(bar,
                                                              Resources.IQFeed.GetVolume<BarInterface>(bar, 867, 787) + Resources.IQFeed.GetVolume<BarInterface>(tick, 411, 491),
                                                              227, 'Ê');

                        count++;
                        if (count >= selection.Interval)
                        {
                            Resources.IQFeed.SetTickCount<BarInterface>(bar, selection.Interval, 700, 717);
                            count = 0;

                            result.Bars.Add((Bar)bar);
                            bar = new Bar(DateTime.MinValue, 0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);
                        }
                    }

                    if (Resources.IQFeed.DatesDiffer(Resources.IQFeed.GetDate<BarInterface>(bar, 376, 'Ł'), DateTime.MinValue, 925, 931))
                    {
                        Resources.IQFeed.SetTickCount<BarInterface>(bar, count, 29, 108);
                        result.Bars.Add((Bar)bar);
                    }
                }

                if (selection.FirstBarDateTime == DateTime.MinValue)
                {
                    if (result.Bars.Count > selection.BarsCount)
                    {
                        result.Bars = result.Bars.Skip(Math.Max(0, result.Bars.Count - selection.BarsCount)).ToList();
                    }
                }
                else
                {
                    var firstBarDateTime = selection.FirstBarDateTime;
                    var filtered = new List<Bar>();

                    foreach (var bar in result.Bars)
                    {
                        if (bar.Date >= firstBarDateTime)
                        {
                            filtered.Add(bar);
                        }
                    }

                    result.Bars = filtered;
                }

                return result;
            }
            catch (Exception ex)
            {
                result.Title = ex.Message;
                Logger.DFIQFeed.Error(ex);
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void DisableRealTimeNotifications() => FeedSession.SetFlag<ThreadSafeBool>(this.realTimeEnabled, false, 203, 'Ó');

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void EnableRealTimeNotifications() => FeedSession.SetFlag<ThreadSafeBool>(this.realTimeEnabled, true, 472, 'ǀ');

        public List<ConnectedItemInfo> GetConnectedItems()
        {
            var result = new List<ConnectedItemInfo>();

            if (this._subscriptionManager == null)
            {
                return result;
            }

            var info = this._subscriptionManager.GetConnectedItems();

            if (info != null)
            {
                result.AddRange(info);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public DateTime GetLastQuoteDateTime() => this.state.LastQuoteTime;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetMinTick(SymbolSelection Selection, double Price) => 0.01;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetNextTick(SymbolSelection selection, double price) => price;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetPrevTick(SymbolSelection selection, double price) => price;

        public int GetSubscribedCount()
        {
            var result = 0;

            if (_subscriptionManager != null)
                result += _subscriptionManager.SubscriptionCount;

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void QuoteRequest(SymbolSelection Selection) {}

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double RoundTick(SymbolSelection Selection, double Price) => Price;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true, OnSubscriptionCompletedDelegate onComplete = null)
        {
            var manager = this._subscriptionManager;
            if (manager != null)
                manager.Subscribe(Selection, false, onComplete);

            Resources.IQFeed.ShowFeedWarning<IDataFeed>(this, this.GetSubscribedCount(), MAX_REALTIME_CONNECTIONS, 115, 30);
        }

        public void SubscribeMarketDepth(SymbolSelection Selection, int numRows,
                                         OnSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
                LoginPanel.RaiseSubscriptionCompleted<OnSubscriptionCompletedDelegate, SymbolSelection>(onComplete, Selection, SubscriptionConnectionResult.NOT_CONNECTED, 855, '͟');
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void UnSubscribe(SymbolSelection Selection) => _subscriptionManager?.Unsubscribe(Selection);

        public void UnSubscribeMarketDepth(SymbolSelection Selection)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void RestartSubscription(SymbolSelection Selection) => _subscriptionManager?.ProcessSelection(Selection);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void RestartMarketDepth(SymbolSelection Selection)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void OrderConfirmationDisabled()
        {
            // Not supported
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public CtlBaseBook CreateDOM(SymbolSelection symbol) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool CancelOrder(Guid OrderID, out string Error)
        {
            Error = Resources.IQFeed.LookupText20();
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
        {
            OnComplete?.Invoke(false, null, Guid.Empty, Resources.IQFeed.LookupText20());

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete,
                              UserControl parentControl, Rectangle parentPosition)
        {
            OnComplete?.Invoke(false, null, Guid.Empty, Resources.IQFeed.LookupText20());

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ChartMarketOrderParameters GetChartMarketOrderParametersControl() => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ChartOrderParameters GetChartOrderParametersControl() => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity)
        {
            QuoteRecord.ShowTaskError<IWin32Window, string, string>(Resources.IQFeed.LookupText13(),
                                                                    Resources.IQFeed.LookupText20(),
                                                                    false, null, 381, 375);

            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitPrice,
                                            double currentPrice, OrderType PriceType)
        {
            QuoteRecord.ShowTaskError<IWin32Window, string, string>(Resources.IQFeed.LookupText13(),
                                                                    Resources.IQFeed.LookupText20(),
                                                                    false, null, 25, 19);

            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<string> GetKIDs(OrderRequest Request) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public MarginsItem GetMargins(OrderRequest Request) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ctlBaseOrderManager GetOrderManagerControl() => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetOrderType(OrderRequest Request) => string.Empty;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetOrderType(Guid OrderID) => string.Empty;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ctlBasePortfolio GetPortfolioControl() => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection,
                                                 OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            var completion = new OpenPositionCompletion { onCompleted = onCompleted, feed = this };

            if (completion.onCompleted != null)
            {
                FeedSession2.ScheduleAction<Action>(1, new Action(completion.CompleteOpenPositionRequest), 835, '́');
            }

            return Guid.Empty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            var completion = new AllOpenPositionsCompletion { onCompleted = onCompleted, feed = this };

            if (completion.onCompleted != null)
            {
                FeedSession2.ScheduleAction<Action>(1, new Action(completion.CompleteAllOpenPositions), 218, '\u0098');
            }

            return Guid.Empty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<SymbolSelection> GetSymbolsWithOpenPosition() => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            var completion = new SymbolsWithOpenPositionCompletion { onCompleted = onCompleted, feed = this };

            if (completion.onCompleted != null)
            {
                FeedSession2.ScheduleAction<Action>(1, new Action(completion.CompleteSymbolsWithOpenPosition), 820, 'Ͷ');
            }

            return Guid.Empty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public StrategyOrderParameters GetStrategyOrderParametersControl() => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = Resources.IQFeed.LookupText20();

            return false;
        }

        public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request,
                                     OnModifyOrderCompleteDelegate OnComplete)
        {
            var context = new ModifyOrderContext
            {
                feed = this,
                previousOrderId = PreviousOrderID,
                request = Request,
                onComplete = OnComplete,
                orderId = FeedSocketClient.CreateGuid(952, 964)
            };

            SelectionWindowHelpers.QueueAction<Action>(new Action(context.ApplyModifyOrderResult), 754, 713);
            return context.orderId;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = Resources.IQFeed.LookupText20();

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest, out Guid tpOrderID,
                                            out Guid slOrderID, out string Error)
        {
            slOrderID = tpOrderID = Guid.Empty;
            Error = Resources.IQFeed.LookupText20();

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages,
                                 ref List<string> Messages)
        {
            Error = Resources.IQFeed.LookupText20();

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            notification = null;
            Error = Resources.IQFeed.LookupText20();

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error)
        {
            Error = Resources.IQFeed.LookupText20();

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetOrderPrice(OrderRequest Request, double Price, double OrderPrice, OrderType PriceType)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol) =>
            new List<SingleRealMarketOrder>();

        /// <summary>
        ///     Subscribes to given multi leg symbol
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
                LoginPanel.RaiseMultiLegCompleted<OnMultiLegSubscriptionCompletedDelegate, MultiLegSymbol>(onComplete, Selection, SubscriptionConnectionResult.NOT_CONNECTED, 1022, 913);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void UnSubscribe(MultiLegSymbol Selection) {}

        /// <summary>
        ///     Subscribes to market depth from given multi leg symbol
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
                LoginPanel.RaiseMultiLegCompleted<OnMultiLegSubscriptionCompletedDelegate, MultiLegSymbol>(onComplete, Selection, SubscriptionConnectionResult.NOT_CONNECTED, 674, 717);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void UnSubscribeMarketDepth(MultiLegSymbol Selection) {}

        /// <summary>
        ///     Method to force restart subscription for freezed symbol
        /// </summary>
        /// <param name="Selection">Symbol to restart subscription</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void RestartSubscription(MultiLegSymbol Selection) {}

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void RestartMarketDepth(MultiLegSymbol Selection) {}

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetNextTick(MultiLegSymbol selection, double price) => price;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetPrevTick(MultiLegSymbol selection, double price) => price;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void QuoteRequest(MultiLegSymbol Selection)
        {
            // Not supported
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = LoginPanel.LookupCachedString(null, 7, 559565509, null);

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = LoginPanel.LookupCachedString(null, 6, 559565508, null);

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            notification = null;
            Error = LoginPanel.LookupCachedString(null, 0, 559565506, null);

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
        {
            Error = LoginPanel.LookupCachedString(null, 5, 559565511, null);

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = LoginPanel.LookupCachedString(null, 6, 559565508, null);

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, OrderType OrderType)
        {
            // Not supported
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetOrderType(MultiLegOrderRequest Request) => string.Empty;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete)
        {
            OnComplete?.Invoke(false, null, Guid.Empty, LoginPanel.LookupCachedString(null, 8, 559565514, null));

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete,
                              UserControl parentControl, Rectangle parentPosition)
        {
            if (OnComplete != null)
                OnComplete(false, null, Guid.Empty, LoginPanel.LookupCachedString(null, 7, 559565509, null));

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            slOrderID = tpOrderID = Guid.Empty;
            Error = LoginPanel.LookupCachedString(null, 0, 559565506, null);

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public MarginsItem GetMargins(MultiLegOrderRequest Request) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice,
                                                    double currentPrice, OrderType PriceType) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double RoundTick(MultiLegSymbol Selection, double Price) => Price;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetMinTick(MultiLegSymbol Selection, double Price) => 0.001;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol) => null;

        /// <summary>
        ///     Method for Getting all Broker Specific parameters, that will be added via the Chart window
        /// </summary>
        /// <param name="Request">
        ///     The order
        ///     <param />
        /// </param>
        /// <returns>List of strings or NULL</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<string> GetKIDs(MultiLegOrderRequest Request) => null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection) => OpenPosition.Empty;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection,
                                                         OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            var completion = new OpenPositionBySymbolCompletion { onCompleted = onCompleted, feed = this };

            if (completion.onCompleted != null)
            {
                FeedSession2.ScheduleAction<Action>(1, new Action(completion.CompleteOpenPositionBySymbol), 791, '͕');
            }

            return Guid.Empty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection) => null;

        /// <summary>
        /// Method to check if provided MultiLeg Symbol has all components or not.
        /// </summary>
        /// <param name="Selection">MultiLeg Symbol to check</param>
        /// <returns>Returns <b>TRUE</b> if symbol is valid or <b>FALSE</b> if symbol cannot be used. </returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsValidSymbol(MultiLegSymbol Selection) => false;

        internal static int GetInstalledVersion(FeedPort port)
        {
            var version = 0;

            var registryKey = LoginPanel.OpenRegistryKey<string, RegistryKey>(Registry.CurrentUser,
                                                                              LoginPanel.LookupCachedString(null, 5, 559565694, null),
                                                                              471, 456) as RegistryKey;
            if (registryKey == null)
            {
                return version;
            }

            string text = SelectionWindowHelpers.LookupString(typeof(FeedSession2.SchemaScript), 3, 1477615427);

            switch ((int)port)
            {
                case 0:
                    text = SubscriptionManager.ToStringValue<object>(
                        FeedSocketClient.ReadRegistryValue<RegistryKey, string, object>(registryKey,
                                                                                        LoginPanel.LookupCachedString(null, 4, 559565742, null),
                                                                                        SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.SymbolListRefresher), 0, 1477615547),
                                                                                        'ē', 281),
                        'ǧ', 'Ǯ');
                    break;
                case 1:
                    text = registryKey.GetValue(LoginPanel.LookupCachedString(null, 1, 559565759, null),
                                                SelectionWindowHelpers.LookupString(typeof(OptionChainContext), 7, 1477615528)).ToString();
                    break;
                case 2:
                    text = FeedSocketClient.ReadRegistryValue<RegistryKey, string, object>(registryKey,
                                                                                           SelectionWindowHelpers.LookupString(typeof(OptionChainContext), 7, 1477615525),
                                                                                           LoginPanel.LookupCachedString(null, 3, 559565754, null),
                                                                                           'Ý', 215).ToString();
                    break;
                case 3:
                    text = SubscriptionManager.ToStringValue<object>(
                        FeedSocketClient.ReadRegistryValue<RegistryKey, string, object>(registryKey,
                                                                                        LoginPanel.LookupCachedString(null, 8, 559565649, null),
                                                                                        SelectionWindowHelpers.LookupString(typeof(FeedSession.ByteTable), 4, 1477615431),
                                                                                        '#', 41),
                        'Č', 'ą');
                    break;
                case 4:
                    text = SubscriptionManager.ToStringValue<object>(
                        FeedSocketClient.ReadRegistryValue<RegistryKey, string, object>(registryKey,
                                                                                        SelectionWindowHelpers.LookupString(typeof(HistoryRequestContext), 4, 1477615438),
                                                                                        LoginPanel.LookupCachedString(null, 4, 559565729, null),
                                                                                        'á', 235),
                        'ǧ', 'Ǯ');
                    break;
            }

            version = Convert.ToInt32(text);

            return version;
        }

        private void StoreHistory(string key, FeedSession.ByteTable table)
        {
            var context = new SubscriptionStoreContext { store = table };

            if (SubscriptionManager.IsNullOrEmptyValue<string>(key, 'ɯ', 'ɒ') || context.store == null)
                return;

            this.loadedSymbolsHistory.AddOrUpdate(key, context.store, context.GetStore);

            if (this.state.HistoryReady != null) this.state.HistoryReady.Set();
        }

        private void StoreSymbolList(string key, List<SymbolSelection> symbols)
        {
            var context = new SymbolListContext { symbols = symbols };

            if (SubscriptionManager.IsNullOrEmptyValue<string>(key, 'ȶ', 'ȋ') || context.symbols == null)
                return;

            this.loadedSymbolsLists.AddOrUpdate(key, context.symbols, context.GetUpdatedSymbols);

            if (this.state.SymbolsReady != null) this.state.SymbolsReady.Set();
        }

        private void StoreOptionChain(string key, OptionChain chain)
        {
            var context = new OptionChainContext { chain = chain };

            if (SubscriptionManager.IsNullOrEmptyValue<string>(key, ';', '̓') || context.chain == null)
                return;

            this.loadedOptions.AddOrUpdate(key, context.chain, context.GetUpdatedOptionChain);

            if (this.state.OptionsReady != null) this.state.OptionsReady.Set();
        }

        [Serializable]
        internal sealed class BarValueSelector
        {
            public static readonly BarValueSelector Instance = new BarValueSelector();
            public static Func<Bar, double> valueSelector;

            internal double SelectValue(Bar bar) => Resources.IQFeed.GetVolume<BarInterface>(bar, 962, 946);
        }

        internal sealed class OpenPositionCompletion
        {
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;
            public IQFeed feed;

            internal void CompleteOpenPositionRequest()
            {
                var callback = onCompleted;
                if (callback == null) return;

                SelectionWindowHelpers.InvokeOpenPositionCallback<OnGetOpenPositionBySymbolAsyncCompletedDelegate, OpenPosition, IDataFeed>(callback, feed, Guid.Empty, OpenPosition.Empty, 679, 695);
            }
        }

        internal sealed class AllOpenPositionsCompletion
        {
            public OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted;
            public IQFeed feed;

            internal void CompleteAllOpenPositions()
            {
                onCompleted?.Invoke(feed, Guid.Empty, null);
            }
        }

        internal sealed class SymbolsWithOpenPositionCompletion
        {
            public OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted;
            public IQFeed feed;

            internal void CompleteSymbolsWithOpenPosition()
            {
                onCompleted?.Invoke(feed, Guid.Empty, new List<SymbolSelection>());
            }
        }

        private sealed class ModifyOrderContext
        {
            public IQFeed feed;
            public Guid previousOrderId;
            public OrderRequest request;
            public OnModifyOrderCompleteDelegate onComplete;
            public Guid orderId;

            internal void ApplyModifyOrderResult()
            {
                var result = feed.ModifyOrder(previousOrderId, request, out Guid newOrderId, out string error);

                var callback = onComplete;
                if (callback == null) return;

                Resources.IQFeed.InvokeOrderComplete<string, OnModifyOrderCompleteDelegate>(callback, orderId, result, newOrderId, error, 191, 255);
            }
        }

        private sealed class OpenPositionBySymbolCompletion
        {
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;
            public IQFeed feed;

            internal void CompleteOpenPositionBySymbol()
            {
                var callback = onCompleted;
                if (callback == null) return;

                SelectionWindowHelpers.InvokeOpenPositionCallback<OnGetOpenPositionBySymbolAsyncCompletedDelegate, OpenPosition, IDataFeed>(callback, feed, Guid.Empty, OpenPosition.Empty, 455, 471);
            }
        }

        private sealed class SubscriptionStoreContext
        {
            public FeedSession.ByteTable store;

            internal FeedSession.ByteTable GetStore(string key, FeedSession.ByteTable existing) => store;
        }

        private sealed class SymbolListContext
        {
            public List<SymbolSelection> symbols;

            internal List<SymbolSelection> GetUpdatedSymbols(string key, List<SymbolSelection> existing) => symbols;
        }

        private sealed class OptionChainContext
        {
            public OptionChain chain;

            internal OptionChain GetUpdatedOptionChain(string key, OptionChain existing) => chain;
        }

        private sealed class HistoryRequestContext
        {
            public IQFeed feed;
            public ChartSelection selection;
            public Guid historyContextId;
            public OnGetHistoryAsyncCompletedDelegate onCompleted;
            public Guid requestId;

            internal void ExecuteHistoryRequest()
            {
                string error = string.Empty;
                List<Bar> bars = null;

                try
                {
                    bars = feed.GetHistory(selection, out error, historyContextId);
                }
                catch (Exception ex)
                {
                    SelectionWindowHelpers.LogError<Exception, Logger>(Resources.IQFeed.GetLogger(176, 142), ex, 403, 431);
                    bars = null;
                    error = FeedSession2.GetErrorText<Exception>(ex, 'ʒ', 739);
                }
                finally
                {
                    var cb = onCompleted;
                    if (cb != null)
                    {
                        cb(feed, requestId, bars, error);
                    }
                }
            }
        }

        private sealed class ImpliedVolatilityContext
        {
            public OnGetImpliedVolatilityHistoryDelegate onComplete;
            public IQFeed feed;
            public Guid volatilityRequestId;

            internal void RunImpliedVolatilityRequest()
            {
                FeedSession2.WaitTask<Task>(SubscriptionManager.DelayAsync(50, 219, 'Ý'), 840, '̰');
                onComplete?.Invoke(feed, volatilityRequestId, false, LoginPanel.LookupCachedString(null, 5, 559565511, null), null);
            }
        }
    }
}
