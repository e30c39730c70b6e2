using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using renlaVel;
using zalneBex;

namespace DataFeed
{
    /// <summary>
    /// The bars and prices a chart draws: one asset (ChartSources.SingleAsset) or a composite of
    /// several (ChartSources.CompositeAsset). Written from the members the two sources override.
    /// </summary>
    public abstract partial class IChartSource : ICloneable, IDisposable
    {
        public ChartSelection Selection2 { get; set; }

        protected bool disposedValue;

        /// <summary>The listeners of the source's history: data, quotes and bars.</summary>
        public HistoryContextEvents HistoricalEvents;

        public event UpdateMarketDepthHandler OnUpdateMarketDepth;
        public event OrderStatusNotificationHandler OnOrderStatusNotification;
        public event PortfolioChangedDelegate OnPortfolioChanged;

        protected void FireOnDataAvailable(Guid id, BarSerie bars) => HistoricalEvents?.FireOnDataAvailable(id, bars);
        protected void FireOnNewQuote(Guid id, Tick tick, int affectedBars) => HistoricalEvents?.FireOnNewQuote(id, tick, affectedBars);
        protected void FireOnBarClose(Guid id, int totalBarsInSeries) => HistoricalEvents?.FireOnBarClose(id, totalBarsInSeries);
        protected void FireOnBarsUpdated(Guid id, int affectedBars) => HistoricalEvents?.FireOnBarsUpdated(id, affectedBars);
        protected void FireOnUpdateMarketDepth(MarketDepth marketDepth) => OnUpdateMarketDepth?.Invoke(marketDepth);
        protected internal void FireOnOrderStatusNotification(IDataFeed sender, RealMarketOrder order) => OnOrderStatusNotification?.Invoke(sender, order);
        protected void FireOnPortfolioChanged(SymbolSelection symbol) => OnPortfolioChanged?.Invoke(symbol);

        /// <summary>Passes on the status of an order placed outside the chart to the chart's listeners.</summary>
        public void NotifyExternalOrderStatus(RealMarketOrder order) => FireOnOrderStatusNotification(null, order);

        public abstract object Clone();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        internal abstract void WriteState(BinaryWriter writer);

        public abstract BarSerie GetBars();
        public abstract ComboRealMarketOrder CreateNewComboOrder(double quantity, double stopLimitPrice = double.NaN, OrderSmartMove smartMove = null);
        public abstract DateTime GetFirstBarDateTime();
        public abstract DateTime GetNextBarDateTime();
        public abstract Dividends GetDividends();
        public abstract Guid GetID();
        public virtual Guid GetMarginsAsync(RealMarketOrder order, Action<Guid, MarginsItem> OnComplete)
        {
            return Guid.Empty;
        }
        public abstract IChartSourceAssetsSettingsControl GetAssetsSettingsControl();
        public abstract IList<string> GetRequiredDataFeeds();
        public abstract List<RealMarketOrder> GetPendingOrders();
        public abstract OpenPosition GetOpenPosition();
        public abstract OrdersFeatures GetSupportedOrdersFeatures();
        public abstract PeriodicityPair GetTimeFrame();
        public abstract ProfitLossPrice GetProfitLossPriceType();
        public abstract Tick GetRealTimeSnapshot();
        public abstract bool AddTrailingStop(double amount, double risk);
        public abstract bool CanHaveHistoricalDataDifferencesFromBroker();
        public abstract bool CancelOrder(Guid id, out bool removeOrderFromChart);
        public abstract bool CancelPendingOrders();
        public abstract bool ChangeOrdersSymbol(SymbolSelection ordersSymbol);
        public abstract bool ChangeTrailingStop(double portfolioQty, double orderPrice);
        public abstract bool ClearTrailingStop();
        public abstract bool EditOrderPriceQuantity(ref Guid id, double price, double quantity);
        public abstract bool HaveNegativePrices();
        public abstract bool IsEqual(IChartSource rhs, bool symbolsOnly = false);
        public abstract bool IsInSession(DateTime dt);
        public abstract bool IsLoading();
        public abstract bool IsValidPrice(double? price);
        public abstract bool NeedIntradayXAxisLabels();
        public abstract bool NonIntegerOrdersQuantity();
        public abstract bool SaveHistory(ref List<Bar> bars);
        public abstract bool SetBarsCount(int count);
        public abstract bool SetFirstBarDateTime(DateTime dt);
        public abstract bool SetHistoricalDataFromList(List<Bar> bars);
        public abstract bool SetProfitLossPriceType(ProfitLossPrice priceType);
        public abstract bool SetTimeFrame(PeriodicityPair timeFrame);
        public abstract bool Start();
        public abstract bool Stop();
        public abstract double CalculateBrokerCostsPerTrade(double quantity, double price);
        public abstract double GetCurrentTrailingStopPrice();
        public abstract double GetMinTick(double price = double.NaN);
        public abstract double GetMultiplier();
        public abstract double GetNextTick(double price);
        public abstract double GetPendingQuantity();
        public abstract double GetPrevTick(double price);
        public abstract double RoundTick(double price);
        public abstract int GetBarsCount();
        public abstract int GetDecimalDigits();
        public abstract string DisplayAmount(double amount);
        public abstract string GetChartName(bool displaySymbol);
        public abstract string GetChartSubName(bool displaySymbol, bool displayAccount);
        public abstract string GetChartSymbolKey();
        public abstract string GetDocumentTitle();
        public abstract void ChangeOrderPrice(Guid id, double price, out bool removeOrderFromChart);
        public abstract void ChangeOrderQuantity(Guid id, Control parentControl, Point location, out bool removeOrderFromChart);
        public abstract void QuoteRequest();
        public abstract void ShowMarketOrderDialog(Side orderSide, Control parentControl, Point location, Action<RealMarketOrder> OnOrderCreated);
        public abstract void ShowStopLimitOrderDialog(Side orderSide, double price, bool withBrackets, double lastPrice, Control parentControl, Point location, Action<RealMarketOrder> OnOrderCreated);
    }

    /// <summary>
    /// The settings panel of a chart source's assets, shown in the chart selection forms.
    /// Written from the members its panels override.
    /// </summary>
    public abstract partial class IChartSourceAssetsSettingsControl : UserControl
    {
        public abstract int IdealWidth { get; }
        public abstract int IdealHeight { get; }
        public abstract bool Changed { get; }
        public abstract bool CanSubmit { get; }
        public abstract bool CanCancel { get; }
        public abstract void Initialize(IChartSource source);
        public abstract bool ApplyTo(IChartSource source);

        public event EventHandler OnCancel;
        public event EventHandler OnContinue;

        protected void FireOnCancel() => OnCancel?.Invoke(this, EventArgs.Empty);
        protected void FireOnContinue() => OnContinue?.Invoke(this, EventArgs.Empty);
    }
}
