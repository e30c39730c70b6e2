// The feed's members that its pieces use and no file declares (its constructors, connection part, event handlers and
// the IDataFeed members no piece holds), written from their uses. Left out of the build with the feed's pieces.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Trading;
using calneVo;
using DataFeed;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class OptionChainForm
    {
        /// <summary>Holds the feed an order values its crypto amount with (SingleRealOrder).</summary>
        internal sealed class FeedHolder
        {
            public global::Fendetix.Fendetix Feed;
        }
    }

    internal sealed partial class LoginPanel
    {
        /// <summary>The network of the last successful login (true: test), read by Reconnect.</summary>
        internal static bool? CachedLoginResult;
    }

    /// <summary>
    /// The feed's symbol picker (Fendetix.SelectSymbols): lists the exchange's symbols, without options when DisableOptions is set
    /// and only the filtered categories when FilterCategories holds any; OK returns the selected ones in MultipleSelection.
    /// </summary>
    internal sealed partial class OptionChainForm : SymbolSelectionWindow
    {
        private readonly ListBox symbolList = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };

        public bool DisableOptions { get; set; }
        public bool DisableLiveFeedSelections { get; set; }
        public bool DisableSymbolFilter { get; set; }
        public bool DisableCustomPortfolioMenu { get; set; }
        public SymbolSelection PreviousSymbol { get; set; }

        public OptionChainForm(global::Fendetix.Fendetix feed)
        {
            var okButton = new Button { Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(symbolList);
            Controls.Add(okButton);
            AcceptButton = okButton;
            Load += (sender, e) =>
            {
                foreach (var selection in global::Fendetix.Fendetix.SymbolSelections.Values)
                {
                    if (DisableOptions && selection.Strike > 0 || filterCategories.Count > 0 && !filterCategories.Contains(selection.CategoryID))
                        continue;
                    symbolList.Items.Add(selection);
                    if (PreviousSymbol != null && selection.Symbol == PreviousSymbol.Symbol)
                        symbolList.SelectedItems.Add(selection);
                }
            };
            FormClosing += (sender, e) => multipleSelection.AddRange(symbolList.SelectedItems.Cast<SymbolSelection>());
        }
    }

    internal sealed partial class StringResolver
    {
        internal static bool IsPaperTradingOnly(int key1 = 0, int key2 = 0) => beeSettings.brameDor.PaperTradingOnly;
        internal static void WaitForTask<T>(T task, char key1, int key2) where T : System.Threading.Tasks.Task => task.Wait();
    }

    internal sealed partial class HistoryParametersControl
    {
        internal static System.Threading.Tasks.Task DelayTask(int milliseconds, char key1, int key2) => System.Threading.Tasks.Task.Delay(milliseconds);
    }

    internal sealed partial class OptionChainForm
    {
        internal static double RoundValue(double value, int key1, int key2) => Math.Round(value);
        internal static void SetMonteCarloDefault(SymbolSelection selection, bool value, int key1, int key2) => selection.UseMontecarloMaxProfitLossAsDefault = value;
        internal static void ReadBarValues<T>(T bar, ref DateTime date, ref double open, ref double high, ref double low, ref double close, ref double volume, ref long ticks, int key1, char key2) where T : BarInterface
            => bar.GetValues(out date, out open, out high, out low, out close, out volume, out ticks);
        internal static void SetTickCount<T>(T bar, long count, int key1, int key2) where T : BarInterface => bar.TickCount = count;
    }

    internal sealed partial class LoginPanel
    {
        internal static DateTime AddDaysToDate(ref DateTime value, double days, int key1, int key2) => value.AddDays(days);
        /// <summary>Adds one trade to a trade bar: the first sets its date and open, high and low widen, close, volume and count follow.</summary>
        internal static void SetBarValues<T>(T bar, DateTime date, double open, double high, double low, double close, double volume, long ticks, int key1, char key2) where T : BarInterface
        {
            bool first = bar.Date == DateTime.MinValue;
            bar.SetValues(first ? date : bar.Date, first ? open : bar.Open, Math.Max(bar.High, high), Math.Min(bar.Low, low), close, bar.Volume + volume, bar.TickCount + ticks);
        }
    }

    internal sealed partial class PortfolioBook
    {
        internal static bool ValidateLogin(LoginForm2 control) => control.ValidateLoginParameters();
        internal static bool IsValidPriceValue(double value) => IsValidPriceValue(value, 0, 0);
    }

    internal sealed partial class ScopeMarkerAttribute
    {
        internal static DateTime AddHoursTo(ref DateTime value, double hours, int key1, int key2) => value.AddHours(hours);
        internal static bool CompareDates(DateTime first, DateTime second, int key1, char key2) => first != second;
        internal static void SetQuoteCurrencyTick(MarketDepth depth, double tick, char key1, char key2) => depth.QuoteCurrencyTick = tick;
    }

    internal sealed partial class TradingSessionSelection
    {
        internal sealed class IntLookup { }
        internal static DateTime GetBarDate<T>(T bar, int key1, int key2) where T : BarInterface => bar.Date;
        internal static double GetLastPrice(SymbolSelection selection) => TickCache.TryGetLast(selection);
        /// <summary>The currency's id in the exchange's currency table (-1 when unknown), as the mappers set CurrencyID.</summary>
        internal static int GetCurrencyCode(string currency, string key, char key1, int key2) => SymbolMapper.FindCurrency(currency)?.Checksum ?? -1;
    }

    internal sealed partial class OrderAmountRequest
    {
        internal static int GetDecimalPrecision(double value, int key1, int key2) => (decimal.GetBits((decimal)value)[3] >> 16) & 0xFF;
        internal static void SetHistoricalSymbol(SymbolSelection selection, SymbolSelection historical, int key1, int key2) => selection.HistoricalDataSymbol = historical;
        internal static int GetDepthRowCount(MarketDepth depth, int key1, int key2) => depth.BaseCurrencyDecimalDigits;
    }
}

namespace Fendetix.Resources
{
    /// <summary>GetStringJ/K/L read the part's string resources, which are not in the source: no text.</summary>
    internal sealed partial class Fendetix
    {
        internal static string GetStringJ() => "";
        internal static string GetStringK() => "";
        internal static string GetStringL() => "";
        internal static string GetPaperTradingMessage(int key1 = 0, int key2 = 0) => DataFeedUtils.GetPaperTradingOnlyMessage();
        internal static void LogError(zalneBex.Logger logger, string message, int key1, char key2) => logger.Error(message);
        internal static Tick ProcessTick(Tick tick, int key1, char key2) => TickCache.ProcessTick(tick);
        internal static void ApplyMarketDepthSettings(MarketDepth depth, int decimalDigits, int key1, int key2) => depth.BaseCurrencyDecimalDigits = decimalDigits;
        internal static T GetHistoricalSymbolSelection<T>(T selection, int key1, char key2) where T : SymbolSelection => selection.HistoricalDataSymbol as T;
    }
}

namespace Fendetix
{
    public partial class Fendetix
    {
        // the exchange's order states and instrument kinds the order updates compare with
        private const string STATUS_OPEN = "open";
        private const string STATUS_CANCELLED = "cancelled";

        private static class Core
        {
            internal const string OPTION = nameof(InstrumentKindValue.option);
            internal const string FUTURE = nameof(InstrumentKindValue.future);
        }

        /// <summary>The broker order types SetOrderPrice writes into an order request.</summary>
        internal enum agWebOrderType { agWebOrderLimit, agWebOrderStop, agWebOrderMarket }

        /// <summary>The margins of an index instrument (the same lists as BuildMargins: no other index logic is in the source).</summary>
        private MarginsItem BuildIndexMargins(TradingGetMarginsResult result, bool isBuy, double amount, double rate, string symbol) => BuildMargins(result, isBuy, amount, rate, symbol);

        // decoder keys (typeof) named by the socket client
        internal sealed class PositionClosure { }
        internal sealed class CurrencyFilter { }

        /// <summary>The feed's error texts (its resource table is not in the source: they give no text).</summary>
        internal static class ResourcesFeed
        {
            internal static string IMP_MEM34 => string.Empty;
            internal static string UABINORDER => string.Empty;
            internal static string NOINTERFACE => string.Empty;
            internal static string ERRONED => string.Empty;
            /// <summary>Runs the callback on a pool thread, never inline.</summary>
            internal static void CurrentExecuter(Action action) => System.Threading.Tasks.Task.Run(action);
        }

        internal sealed class RequestMarker { }

        private sealed partial class ModifyOrderState
        {
            public Fendetix Owner;
            public Guid OrderId;
            public OrderRequest Request;
            public OnModifyOrderCompleteDelegate Callback;
            public Guid CallbackId;
        }

        private static readonly zalneBex.Logger _logger = zalneBex.Logger.DFFendetix;

        static Fendetix()
        {
            ChannelNames = new[] { DATAFEED_NAME };
            feedConfig = new DataFeedConfig();
            // minute resolutions the bars are fetched at (TryConvertInterval merges them into the requested interval)
            BarIntervals = new List<int> { 1 };
            SymbolSelections = new ConcurrentDictionary<string, SymbolSelection>();
            LastPrices = new ConcurrentDictionary<string, double>();
        }

        public Fendetix()
        {
            lastHeartbeat = new ThreadSafeObject<DateTime>(DateTime.MinValue);
            symbolSelections = new ConcurrentDictionary<string, SymbolSelection>();
            marketDepths = new ConcurrentDictionary<string, MarketDepth>();
            orderCache = new ConcurrentDictionary<string, SingleRealMarketOrder>();
            subscriptionIds = new ConcurrentDictionary<string, List<Guid>>();
            isActive = new ThreadSafeBool(true);
            closing = new ThreadSafeBool(false);
            isEnabled = new ThreadSafeBool(true);
            positionStore = new PortfolioBook.SharedCaches();
            instance = this;
        }

        public LoginControl GetLoginControl() => new LoginForm2();

        public bool Login(LoginControl ctl)
        {
            if (ctl == null || !ctl.ValidateLoginParameters())
                return false;
            return Initialize(beeSettings.Fendetix.Envirnment == 0);
        }

        public bool IsConnected() => client != null && client.IsConnected();

        /// <summary>
        /// Connects the socket client to the exchange (addresses from Fendetixsetting), hooks the feed's handlers, signs in
        /// and loads the instruments; the queued subscriptions run on the worker thread.
        /// </summary>
        private bool Initialize(bool isTestNet)
        {
            closing.Value = false;
            client = new FendetixSocketClient(isTestNet);
            client.AddError(HandleError);
            client.AddConnected(HandleOpened);
            client.AddClosed(HandleClosed);
            client.AddMessage(HandleMessage);
            client.AddStatus(Subscribe2);
            client.AddIndexHandler(OnIndexSubscription);
            client.AddQuoteHandler(OnQuoteSubscription);
            client.AddTradesHandler(OnTradesSubscription);
            client.AddTickerHandler(OnTickerSubscription);
            client.AddBookHandler(OnBookUpdate);
            client.AddHistoricalHandler(HandleHistoricalData);
            client.AddOrder(ApplyOpenOrderUpdate);
            client.AddPosition(UpdatePosition);
            client.AddGeneralHandler(ProcessAllInstruments);
            if (!client.IsConnected() || !client.TryConnect(out FendetixError error))
            {
                LogOut();
                return false;
            }
            LoginPanel.CachedLoginResult = isTestNet;
            worker = new Thread(ProcessQueuedActions) { IsBackground = true };
            worker.Start();
            PreloadSymbolsList();
            return true;
        }

        private void HandleError(object sender, ErrorEventArgs e) => _logger.Error(e.Message, e.Exception);

        // The socket's open: no piece pins what the feed did on it (the hello and sign-in are sent by the client itself), so it does nothing.
        private void HandleOpened(object sender, EventArgs e) { }

        private void HandleClosed(object sender, CloseEventArgs e) => _logger.InfoFormat("{0} {1}", e.Code, e.Reason);

        private void HandleMessage(object sender, MessageEventArgs e) => lastHeartbeat.Value = DateTime.UtcNow;

        private void Subscribe2(object sender, string status) => _logger.Info(status);

        // the queued subscription steps: the same work as the closures of RestartSubscription (19.cs) and the book's SubscribeDepthState
        private void TrySubscribeWebSocket(SymbolSelection selection) => new InstrumentQueueWorker { Selection = selection, Owner = this }.RunPending();

        private void TrySubscribeMarketDepth(SymbolSelection selection) => new SubscribeDepthState { Selection = selection, Owner = this, Count = 5 }.Notify();

        private void TryUnSubscribeWebSocket(SymbolSelection selection) => new InstrumentQueueWorker { Selection = selection, Owner = this }.Process();

        /// <summary>The open position of every symbol that has one (GetAllOpenPositionsAsync).</summary>
        private ConcurrentDictionary<SymbolSelection, OpenPosition> GetAllOpenPositions()
        {
            var result = new ConcurrentDictionary<SymbolSelection, OpenPosition>();
            foreach (var selection in GetSymbolsWithOpenPosition())
                result[selection] = GetOpenPositionBySymbol(selection);
            return result;
        }

        /// <summary>Minute bars of a chart selection (the exchange's chart data, merged to the interval).</summary>
        private List<Bar> GetBarsForSelection(ChartSelection selection, out string error) => GetChartBars(selection, out _, out error);

        /// <summary>A market order of the selection: the quantity's sign gives the side (none for zero).</summary>
        public OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity)
        {
            if (Selection == null || Quantity == 0.0)
                return null;
            var request = new FendetixClient.ByteTables
            {
                SymbolSelection = Selection,
                Quantity = Math.Abs(Quantity),
                Side = Quantity > 0.0 ? Side.Buy : Side.Sell
            };
            SetOrderPrice(request, double.NaN, double.NaN, OrderType.MARKET);
            return request;
        }

        public OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitOrStopPrice, double currentPrice, OrderType OrderType)
        {
            OrderRequest request = GetDefaultMarketOrder(Selection, Quantity);
            SetOrderPrice(request, currentPrice, LimitOrStopPrice, OrderType);
            return request;
        }

        // no order editor or key information documents for this feed are in the source (as for multi-leg orders)
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
        {
            if (OnComplete != null)
                OnComplete.Invoke(false, null, Guid.Empty, ResourcesFeed.IMP_MEM34);
            return false;
        }

        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
            => EditOrder(PreviousOrderID, OnComplete);

        public ChartMarketOrderParameters GetChartMarketOrderParametersControl() => null;
        public ChartOrderParameters GetChartOrderParametersControl() => new App.Trading.ChartOrderPanel(this);
        public List<string> GetKIDs(OrderRequest Request) => null;

        public void ShowDisclaimers() { }
        // The protocol version the other feeds of the first commit report.
        public int GetProtocolVersion() => 1;
        public zalneBex.Logger GetLoggerInstance() => _logger;
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            add => multiLegDepthHandler += value;
            remove => multiLegDepthHandler -= value;
        }
    }
}
