using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using renlaVel;
using zalneBex;

namespace Obbeno
{
    /// <summary>
    /// The feed's IDataFeed members: no file holds them (the feed's pieces hold only its closures and
    /// its futures cache writer). Written from the interface and the host's calls: names, events,
    /// ticks and symbol rules run; login starts the feed's session (FeedBridge, its queue AsyncLogger)
    /// and a subscription queues the bridge's request; the login control and the server calls behind
    /// the orders, positions and history are in no file, so those members answer as a feed that is
    /// not logged in (false or nothing, no error text).
    /// </summary>
    public partial class Obbeno : IDataFeed
    {
        private static readonly DataFeedConfig M_CONFIG = new DataFeedConfig
        {
            Features = DatafeedFeatures.Realtime | DatafeedFeatures.DOM | DatafeedFeatures.HistoricalData | DatafeedFeatures.Trade,
        };

        private bool m_connected;

        public DataFeedConfig CONFIG => M_CONFIG;
        public string DataFeedName => nameof(Obbeno);
        public string ShortDataFeedName => nameof(Obbeno);
        public IList<string> AllDataFeedNames => new List<string> { DataFeedName };

        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData;
        public event NewQuoteHandler OnNewQuote;
        public event UpdateMarketDepthHandler OnUpdateMarketDepth;
        public event OrderStatusNotificationHandler OnOrderStatusNotification;
        public event PortfolioChangedDelegate OnPortfolioChanged;
        public event EventHandler OnLogin;
        public event EventHandler OnLogOut;
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote;
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth;

        public void OrderConfirmationDisabled() { }
        public void ShowDisclaimers() { }

        // The feed's login control is in no file: the base control, which holds no parameters to validate.
        public LoginControl GetLoginControl() => new LoginControl();
        public bool ValidateLoginParameters(LoginControl ctl) => true;

        // Login starts the session as the bridge and its queue expect it (FeedBridge.Client, the bridge's loops,
        // the queue's worker; as FeedSession.Session, Start and CallQueue.StartWorker): the bridge sends no
        // credentials, each request opens its own connection to the server (FeedBridge.Connect).
        public bool Login(LoginControl ctl)
        {
            global::SymbolGrid.FeedBridge.Client = this;
            global::SymbolGrid.FeedBridge.Connected += OnBridgeTick;
            global::SymbolGrid.FeedBridge.StartThreads();
            global::SymbolGrid.AsyncLogger.StartWorker();
            m_connected = true;
            OnLogin?.Invoke(this, EventArgs.Empty);
            return true;
        }

        // Quotes reach the host only while real-time notifications are on (as the bridge's depth updates).
        private void OnBridgeTick(ConnectionState feed, Tick tick)
        {
            if (RealTimeNotifications.Value)
                OnNewQuote?.Invoke(tick);
        }

        public void LogOut()
        {
            bool wasConnected = m_connected;
            m_connected = false;
            if (!wasConnected)
                return;
            global::SymbolGrid.AsyncLogger.StopWorker();
            foreach (global::SymbolGrid.FeedBridge bridge in global::SymbolGrid.FeedBridge.Connections.Values)
                bridge.Disconnect();
            global::SymbolGrid.FeedBridge.StopThreads();
            global::SymbolGrid.FeedBridge.Connected -= OnBridgeTick;
            global::SymbolGrid.FeedBridge.Client = null;
            OnLogOut?.Invoke(this, EventArgs.Empty);
        }

        // A subscription is a bridge connection of its kind: the queue opens it and it sends the symbol, which its
        // lines carry back (FeedBridge.ParseTick, ParseMarketDepth); unsubscribing queues the close of those bridges.
        private void Open(SymbolSelection selection, ConnectionState kind, OnSubscriptionCompletedDelegate onComplete)
        {
            if (m_connected && selection != null)
                global::SymbolGrid.AsyncLogger.Enqueue(global::SymbolGrid.LogLevel.Connect, selection.Symbol, kind, null);
            onComplete?.Invoke(selection, m_connected ? SubscriptionConnectionResult.Pending : SubscriptionConnectionResult.NOT_CONNECTED);
        }

        private void Close(SymbolSelection selection, ConnectionState kind)
        {
            foreach (global::SymbolGrid.FeedBridge bridge in global::SymbolGrid.FeedBridge.Connections.Values)
                if (bridge.GetFeed() == kind && bridge.GetSymbol().Trim() == selection?.Symbol)
                    global::SymbolGrid.AsyncLogger.Enqueue(global::SymbolGrid.LogLevel.Disconnect, string.Empty, kind, bridge);
        }

        public bool Reconnect() => m_connected;
        public bool IsConnected() => m_connected;
        // The protocol version the other feeds of the first commit report; with it the bridge reads an order line's broker
        // id and error text at fields 35 and 38 (FeedBridge.ProcessMessage).
        public int GetProtocolVersion() => 1;
        public Logger GetLoggerInstance() => Logger.DFObbeno;

        public AccountsDetailsControl GetAccountDetailsControl() => null;
        public void FillInfoFutureBlock(ctlInfoFutureBlock control) { }
        public UserControl GetOptionInfoControl(SymbolSelection symbol) => null;
        public ctlBasePortfolio GetPortfolioControl() => null;
        public ctlBaseOrderManager GetOrderManagerControl() => null;
        public CtlHistoryParameters GetHistoryParametersControl() => null;
        public ChartMarketOrderParameters GetChartMarketOrderParametersControl() => null;
        public ChartOrderParameters GetChartOrderParametersControl() => null;
        public StrategyOrderParameters GetStrategyOrderParametersControl() => null;
        public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol) => null;
        public BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol) => null;
        public CtlBaseBook CreateDOM(SymbolSelection symbol) => null;
        public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last) => null;

        public List<SymbolSelection> GetSymbolsWithOpenPosition() => new List<SymbolSelection>();
        public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection) => null;
        // No multi-leg positions: the empty position, as the other feeds give.
        public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection) => OpenPosition.Empty;

        public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();
            onCompleted?.Invoke(this, id, GetSymbolsWithOpenPosition());
            return id;
        }

        public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();
            onCompleted?.Invoke(this, id, GetOpenPositionBySymbol(Selection));
            return id;
        }

        public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();
            onCompleted?.Invoke(this, id, GetOpenPositionByMultiLegSymbol(Selection));
            return id;
        }

        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();
            onCompleted?.Invoke(this, id, new System.Collections.Concurrent.ConcurrentDictionary<SymbolSelection, OpenPosition>());
            return id;
        }

        public string GetAccountString(BrokerOrderParameters parameters) => parameters?.Account;
        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString)
            => accountString == null ? null : new BrokerOrderParameters { Account = accountString };
        public List<string> GetAccounts(string deposit) => new List<string>();
        // The deposits the selection dialog lists (SymbolSelectionDialog): none: this feed holds no deposits.
        public List<string> GetDeposits() => new List<string>();
        public List<string> GetAllAccountStrings() => new List<string>();
        public List<BrokerOrderParameters> GetAllAccounts() => new List<BrokerOrderParameters>();

        /// <summary>
        /// The symbol picker (SymbolSelectionDialog, the feed's selection window) shown modally with the flags' options; the
        /// symbols picked when it closes with OK, else an empty list (never null), as the other feeds' pickers.
        /// </summary>
        public List<SymbolSelection> SelectSymbols(SymbolSelectionFlags flags, SymbolSelection previousSymbol = null, List<int> filterCategories = null)
        {
            var picked = new List<SymbolSelection>();
            try
            {
                using (var window = new global::SymbolGrid.SymbolSelectionDialog(this))
                {
                    window.SupportMultiple = flags.HasFlag(SymbolSelectionFlags.MultiSelect);
                    window.ShowOnlyOptions = flags.HasFlag(SymbolSelectionFlags.OnlyOptions);
                    window.ShowOnlyPredefined = flags.HasFlag(SymbolSelectionFlags.OnlyPredefined);
                    window.ShowOnlyCustom = flags.HasFlag(SymbolSelectionFlags.OnlyCustom);
                    window.FilterCategories = filterCategories;
                    if (previousSymbol != null)
                        window.Initialize(previousSymbol);
                    if (window.ShowDialog() == DialogResult.OK)
                        picked.AddRange(window.MultipleSelection);
                }
            }
            catch (Exception ex)
            {
                Logger.DFObbeno.Error(ex);
            }
            return picked;
        }
        public SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, BrokerOrderParameters bop) => null;
        public void PreloadSymbolsList() { }
        public bool EditSymbol(SymbolSelection Selection) => false;
        public bool IsValidSymbol(MultiLegSymbol Selection) => Selection != null;
        public string GetSymbolIdentification(SymbolSelection Selection) => Selection?.Identifier;

        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true, OnSubscriptionCompletedDelegate onComplete = null) => Open(Selection, ConnectionState.Quotes, onComplete);
        public void UnSubscribe(SymbolSelection Selection) => Close(Selection, ConnectionState.Quotes);
        public void SubscribeMarketDepth(SymbolSelection Selection, int numRows, OnSubscriptionCompletedDelegate onComplete = null) => Open(Selection, ConnectionState.MarketDepth, onComplete);
        public void UnSubscribeMarketDepth(SymbolSelection Selection) => Close(Selection, ConnectionState.MarketDepth);
        public void RestartSubscription(SymbolSelection Selection) { }
        public void RestartMarketDepth(SymbolSelection Selection) { }
        public void QuoteRequest(SymbolSelection Selection) { }
        // The feed has no multi-leg quotes or depth: the caller is told at once (NotSupported), as BarChart and LannoVia do.
        public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
            => onComplete?.Invoke(Selection, SubscriptionConnectionResult.NotSupported);
        public void UnSubscribe(MultiLegSymbol Selection) { }
        public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
            => onComplete?.Invoke(Selection, SubscriptionConnectionResult.NotSupported);
        public void UnSubscribeMarketDepth(MultiLegSymbol Selection) { }
        public void RestartSubscription(MultiLegSymbol Selection) { }
        public void RestartMarketDepth(MultiLegSymbol Selection) { }
        public void QuoteRequest(MultiLegSymbol Selection) { }
        // The bridges open for quotes and depth, one a subscription.
        public int GetSubscribedCount() => global::SymbolGrid.FeedBridge.Connections.Count;
        public DateTime GetLastQuoteDateTime() => m_lastQuoteDateTime;
        public List<ConnectedItemInfo> GetConnectedItems() => new List<ConnectedItemInfo>();
        // The flag the bridge's depth updates and the feed's quotes are sent under.
        public void DisableRealTimeNotifications() => RealTimeNotifications.Value = false;
        public void EnableRealTimeNotifications() => RealTimeNotifications.Value = true;

        // Ticks follow the symbol's own tick table (038 SymbolSelection) and the symbol manager's
        // stepping (084 Connection), as the part's symbols come from the symbol manager.
        public double RoundTick(SymbolSelection Selection, double Price) => Selection == null ? Price : Selection.RoundTick(Price);
        public double GetMinTick(SymbolSelection Selection, double Price) => Selection == null ? 0d : Selection.GetMinTick(Price);
        public double GetNextTick(SymbolSelection selection, double price) => selection == null ? price : SymbolManagerConnector.Connection.GetNextTick(selection.GetMinTick, price);
        public double GetPrevTick(SymbolSelection selection, double price) => selection == null ? price : SymbolManagerConnector.Connection.GetPrevTick(selection.GetMinTick, price);
        public double RoundTick(MultiLegSymbol Selection, double Price) => Price;
        // The default tick the other feeds give a multi-leg symbol.
        public double GetMinTick(MultiLegSymbol Selection, double Price) => 0.001;
        public double GetNextTick(MultiLegSymbol selection, double price) => price;
        public double GetPrevTick(MultiLegSymbol selection, double price) => price;

        // No file holds the feed's rule: its symbols are told apart by feed and identifier.
        public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            if (s1 == null || s2 == null)
                return (s1 == null ? 0 : 1) - (s2 == null ? 0 : 1);
            int compare = string.CompareOrdinal(s1.DataFeed, s2.DataFeed);
            return compare != 0 ? compare : string.CompareOrdinal(s1.Identifier, s2.Identifier);
        }

        public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2) => CompareRealtimeSymbols(s1, s2);

        public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            Error = null;
            return null;
        }

        public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();
            onCompleted?.Invoke(this, id, GetHistory(Selection, out string error, HistoryContextID), error);
            return id;
        }

        public void StopHistory(Guid id) { }
        public string GetHistoricalDataFilteredWarningMessage() => null;

        public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete)
        {
            Guid id = Guid.NewGuid();
            onComplete?.Invoke(this, id, false, null, null);
            return id;
        }

        public OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = default(OptionsChainDownloadFlags), ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null) => null;
        public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false) => null;
        public Dividends GetDividends(SymbolSelection symbol) => null;
        public void CreatePredefinedVolatilitySurfaces(SymbolSelection selection) { }

        public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error) { OrderID = Guid.Empty; Error = null; return false; }
        public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error) { OrderID = Guid.Empty; Error = null; return false; }
        public bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages) { Error = null; return false; }
        public bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages) { Error = null; return false; }
        public bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error) { notification = null; Error = null; return false; }
        public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error) { notification = null; Error = null; return false; }
        public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error) { Error = null; return false; }
        public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error) { Error = null; return false; }
        public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error) { OrderID = Guid.Empty; Error = null; return false; }
        public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error) { OrderID = Guid.Empty; Error = null; return false; }

        public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
        {
            bool ok = ModifyOrder(PreviousOrderID, Request, out Guid orderId, out string error);
            OnComplete?.Invoke(PreviousOrderID, ok, orderId, error);
            return orderId;
        }

        public bool CancelOrder(Guid OrderID, out string Error) { Error = null; return false; }
        // The order editor and the server call behind it are in no file: the edit is refused and the caller told at once
        // (no request, no id), as BarChart's feed does.
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
        {
            OnComplete?.Invoke(false, null, Guid.Empty, null);
            return false;
        }

        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
            => EditOrder(PreviousOrderID, OnComplete);

        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete)
        {
            OnComplete?.Invoke(false, null, Guid.Empty, null);
            return false;
        }

        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
            => EditOrder(PreviousOrderID, OnComplete);
        public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error) { tpOrderID = slOrderID = Guid.Empty; Error = null; return false; }
        public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error) { tpOrderID = slOrderID = Guid.Empty; Error = null; return false; }

        // A limit order takes the price as its limit, a stop order as its stop, any other none (as LannoVia's feed).
        public void SetOrderPrice(OrderRequest Request, double LastPrice, double OrderPrice, OrderType OrderType)
        {
            if (Request == null)
                return;
            Request.LimitPrice = OrderType == OrderType.LIMIT ? OrderPrice : null;
            Request.StopPrice = OrderType == OrderType.STOP ? OrderPrice : null;
            Request.GenericOrderType = OrderType;
        }
        public void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, OrderType OrderType) { }
        // The feed's order-type names are in no file (its order controls, out, read them from hidden texts): no name, as
        // BarChart's feed gives.
        public string GetOrderType(OrderRequest Request) => string.Empty;
        public string GetOrderType(Guid OrderID) => string.Empty;
        public string GetOrderType(MultiLegOrderRequest Request) => string.Empty;
        public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol) => new List<SingleRealMarketOrder>();
        public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection) => new List<SingleRealMarketOrder>();
        public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID) => null;
        public MarginsItem GetMargins(OrderRequest Request) => null;
        public MarginsItem GetMargins(MultiLegOrderRequest Request) => null;
        public List<string> GetKIDs(OrderRequest Request) => null;
        public List<string> GetKIDs(MultiLegOrderRequest Request) => null;
        // A market order of the symbol: the quantity's sign is the side (as the other trading feeds build it); none without a
        // symbol or a quantity.
        public OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity)
        {
            if (Selection == null || double.IsNaN(Quantity) || Quantity == 0d)
                return null;
            return new OrderRequest
            {
                SymbolSelection = Selection,
                Side = Quantity > 0 ? Side.Buy : Side.Sell,
                Quantity = Math.Abs(Quantity),
                GenericOrderType = OrderType.MARKET,
            };
        }

        // The market order priced for its type.
        public OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitOrStopPrice, double currentPrice, OrderType OrderType)
        {
            OrderRequest request = GetDefaultMarketOrder(Selection, Quantity);
            SetOrderPrice(request, currentPrice, LimitOrStopPrice, OrderType);
            return request;
        }
        public MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity) => null;
        public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice, double currentPrice, OrderType OrderType) => null;
    }
}
