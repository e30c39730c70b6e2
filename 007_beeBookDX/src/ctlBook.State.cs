// ctlBook's constructor, Dispose, window messages and state: this part of the class is not in the source. Written from
// the pieces that read these members (ctlBook.cs, .2-.7, ctlBookDX_Subscription.cs, ctlBook.Designer.cs).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;

namespace beeBookDX
{
    public partial class ctlBook : CtlBaseBook
    {
        // the window messages the pieces post to the book; 1031-1034 are the buy/sell mouse-over messages PostButtonMessages names.
        // The first four are chosen here: WM_USER + 0x100 upwards, since Mono uses 1025-1030 itself (1025 mouse enter, 1027 BeginInvoke).
        protected const uint WM_UPDATE_PORTFOLIO = 0x0400 + 0x100;
        protected const uint WM_UPDATE_PENDING_QTY = 0x0400 + 0x101;
        protected const uint WM_UPDATE_BUTTONS_STYLE = 0x0400 + 0x102;
        protected const uint WM_QUOTE_REQUEST = 0x0400 + 0x103;
        protected const uint WM_BUTTON_BUY_MOUSE_ENTER = 1031;
        protected const uint WM_BUTTON_BUY_MOUSE_LEAVE = 1032;
        protected const uint WM_BUTTON_SELL_MOUSE_ENTER = 1033;
        protected const uint WM_BUTTON_SELL_MOUSE_LEAVE = 1034;

        protected readonly ThreadSafeObject<SymbolSelection> m_symbolSelection = new ThreadSafeObject<SymbolSelection>(null);
        protected SymbolSelection m_prevSymbolSelection;
        protected readonly ThreadSafeObject<NewSelectionData> m_newSelection = new ThreadSafeObject<NewSelectionData>(null);
        protected readonly ThreadSafeObject<Tick> m_currentTick = new ThreadSafeObject<Tick>(null);
        protected readonly ThreadSafeObject<OpenPosition> m_openPosition = new ThreadSafeObject<OpenPosition>(null);
        protected readonly ThreadSafeBool m_portfolioPositionShown = new ThreadSafeBool(false);
        protected readonly ThreadSafeDouble CurrentTickBid = new ThreadSafeDouble(double.NaN);
        protected readonly ThreadSafeDouble CurrentTickAsk = new ThreadSafeDouble(double.NaN);
        protected readonly ThreadSafeDouble CurrentTickLast = new ThreadSafeDouble(double.NaN);
        protected MarketDepth m_marketDepth;
        protected BookSettingsControl m_additionalSettings;
        protected int m_levels = 5;
        protected Guid m_lastProcessedTickID = Guid.Empty;
        protected bool m_askConfirm = true;
        protected bool m_showOffers;
        protected bool m_disposing;
        protected double m_profitLoss;
        protected double m_prevPLPrice;
        protected double m_prevTimeAndSalesPrice = double.NaN;
        protected double m_avgUpdateInterval;
        protected double? m_targetQty;
        protected string m_priceFormat;
        // the number formats of the quantities and values a derived book shows (039 OrderPortfolioBook); null: general format
        protected string m_quantityFormat;
        protected string m_valueFormat;
        // Environment.TickCount of the previous OnUpdate pass (0: none yet)
        private int pendingRequestCount;

        protected BookGridDX m_pricesGrid;
        protected BookMarketPressure m_marketPressure;
        protected TimeSalesView m_timeSalesGrid;
        protected PriceMicroChart m_microChart;

        /// <summary>The colours of the buy button (ButtonTheme) and of the sell button (SecondaryButtonStyle).</summary>
        protected ButtonStyle ButtonTheme;
        protected ButtonStyle SecondaryButtonStyle;

        public ctlBook()
        {
            InitializeComponent();

            m_pricesGrid = new BookGridDX { Dock = DockStyle.Fill, NumRows = m_levels };
            m_marketPressure = new BookMarketPressure { Dock = DockStyle.Bottom };
            ButtonStyleToken.tabContentPanel.Controls.Add(m_pricesGrid);
            ButtonStyleToken.tabContentPanel.Controls.Add(m_marketPressure);
            m_timeSalesGrid = new TimeSalesView { Dock = DockStyle.Fill };
            m_microChart = new PriceMicroChart { Dock = DockStyle.Top };
            tabContentPanel2.Controls.Add(m_timeSalesGrid);
            tabContentPanel2.Controls.Add(m_microChart);

            foreach (OrderType orderType in Enum.GetValues(typeof(OrderType)))
                cmbOrderType.Items.Add(orderType);
            cmbOrderType.SelectedIndex = 0;

            // the handlers the pieces hold and the designer does not wire
            m_pricesGrid.OnPriceClicked += OnPriceValueChanged;
            cmbOrderType.SelectedIndexChanged += OnOrderTypeChanged;
            txtQuantity.ValueChanged += QuantityChanged;
            txtQuantity.Validating += ValidateQuantity;
            txtPrice.TextChanged += PriceChanged;
            txtSmartMoveTicks.ValueChanged += SmartMoveTicksChanged;
            txtSmartMoveSeconds.ValueChanged += SmartMoveSecondsChanged;
            BuyButton.MouseEnter += BuyButtonMouseEnter;
            BuyButton.MouseLeave += BuyButtonMouseLeave;
            SellButton.MouseEnter += SellButtonMouseEnter;
            SellButton.MouseLeave += SellButtonMouseLeave;
            ApplySmartMoveStyle(this, EventArgs.Empty);
        }

        public override SymbolSelection SymbolSelection => m_symbolSelection.Value;

        public override IDataFeed Datafeed => FindDataFeed();

        public override int Levels
        {
            get { return m_levels; }
            set { SetBookLevels(value); }
        }

        protected bool IsConnected => Connected;

        protected IDataFeed FindDataFeed()
        {
            var selection = m_symbolSelection.Value;
            return selection == null ? null : AvailableDataFeeds.GetBySymbolSelection(selection);
        }

        private static bool IsPriceValid(double value) => value.IsValidPrice();

        private static int ComputeSignAndDigits(double value) => value.GetDecimalDigits();

        // the host's handlers (OnPlaceOrder, OnClearPendingOrders) take the book's orders; without one the shared default
        // sends them to the book's feed
        protected override bool FireOnPlaceOrder(OrderRequest request, double limitPrice = 0)
        {
            var onPlaceOrder = OnPlaceOrder;
            return onPlaceOrder != null ? onPlaceOrder(this, request, limitPrice) : Default_OnPlaceOrder(this, request, limitPrice);
        }

        protected override void FireOnClearPendingOrders(bool askConfirm)
        {
            var onClearPendingOrders = OnClearPendingOrders;
            if (onClearPendingOrders != null)
                onClearPendingOrders(this, askConfirm);
            else
                Default_OnClearPendingOrders(this, askConfirm);
        }

        protected override void WndProc(ref Message m)
        {
            switch ((uint)m.Msg)
            {
                case WM_UPDATE_PORTFOLIO:
                    UpdatePortfolio();
                    UpdateButtonStyles2();
                    return;
                case WM_UPDATE_PENDING_QTY:
                    UpdatePendingQuantity();
                    return;
                case WM_UPDATE_BUTTONS_STYLE:
                    UpdateButtonStyles2();
                    return;
                case WM_QUOTE_REQUEST:
                    Datafeed?.QuoteRequest(SymbolSelection);
                    return;
                case WM_BUTTON_BUY_MOUSE_ENTER:
                    OnBuyMouseOver(this, EventArgs.Empty);
                    return;
                case WM_BUTTON_BUY_MOUSE_LEAVE:
                    OnBuyMouseLeave(this, EventArgs.Empty);
                    return;
                case WM_BUTTON_SELL_MOUSE_ENTER:
                    OnSellMouseOver(this, EventArgs.Empty);
                    return;
                case WM_BUTTON_SELL_MOUSE_LEAVE:
                    OnSellMouseLeave(this, EventArgs.Empty);
                    return;
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            m_disposing = true;
            if (disposing)
            {
                Disconnect();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>The ticks OnUpdate takes from m_currentTick in one pass.</summary>
        protected sealed class TickCollector
        {
            public List<Tick> Ticks;

            // takes the pending tick into Ticks and leaves none pending
            public Tick CollectTick(Tick tick)
            {
                Ticks.Add(tick);
                return null;
            }
        }

        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public bool AcceptTickPrice(Tick tick) => tick != null;
        }

        /// <summary>The book's price line (the time and sales tab): the prices OnNewMicroChartQuote adds.</summary>
        protected sealed class PriceMicroChart : MicroChart
        {
            public void Clear()
            {
                DataPoints.Clear();
                Invalidate();
            }

            public void AddPrice(double price)
            {
                DataPoints.Add(price);
                Invalidate();
            }
        }

        /// <summary>
        /// Stand-in for the time and sales grid (its class is not in the source): it holds the symbol the book shows and
        /// repaints when the book refreshes it.
        /// </summary>
        protected sealed class TimeSalesView : Control
        {
            public SymbolSelection Symbol { get; set; }

            public void InvalidateAndUpdate()
            {
                Invalidate();
                Update();
            }
        }
    }
}
