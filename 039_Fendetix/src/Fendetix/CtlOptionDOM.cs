/*
 * Declares a book-style trading control built on CtlBaseBook, holding symbol and position state,
 * tick prices, micro chart data and the grids, buttons and labels it lays out. Shared state such
 * as the symbol selection, open position, current ticks and bid/ask/last prices sits in
 * thread-safe wrappers. Order placement and clearing of pending orders go to a subscribed handler
 * when one exists, and otherwise to the base raise methods. The properties read symbol data
 * through the wrapper, pass level changes to SetBookLevels, and turn a border color into header
 * panel padding and background.
 */
using calneVo;
using beeBook;
using beeHistoricalData;
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Fendetix
{
    public class CtlOptionDOM : CtlBaseBook
    {
        protected const int MAX_TIME_AND_SALES_ROWS = 100;
        protected const double AMOUNT_WARNING = 1000000.0;
        protected const int NUM_CHART_POINTS = 200;
        /// <summary>
        /// Equals the literal 3 that the BorderColor setter uses as header padding.
        /// </summary>
        protected const int COLORED_BORDER_WIDTH = 3;
        protected const double ORDER_PRICE_EPSILON = 1E-07;
        /// <summary>
        /// A HandleRef keeps its wrapper object reachable until a platform invoke call that uses
        /// the handle returns.
        /// </summary>
        protected readonly HandleRef WindowHandle;
        /// <summary>
        /// These values run from WM_USER + 1 (1025) to WM_USER + 12 (1036), the range Windows
        /// leaves for messages private to a window class.
        /// </summary>
        protected const uint WM_UPDATE_PORTFOLIO = 1025u;
        protected const uint WM_QUOTE_REQUEST = 1026u;
        protected const uint WM_RESIZE_COLUMNS = 1027u;
        protected const uint WM_ENTER_PRICES_GRID = 1028u;
        protected const uint WM_ENTER_TIMEANDSALES_GRID = 1029u;
        protected const uint WM_UPDATE_PENDING_QTY = 1030u;
        protected const uint WM_BUTTON_BUY_MOUSE_ENTER = 1031u;
        protected const uint WM_BUTTON_BUY_MOUSE_LEAVE = 1032u;
        protected const uint WM_BUTTON_SELL_MOUSE_ENTER = 1033u;
        protected const uint WM_BUTTON_SELL_MOUSE_LEAVE = 1034u;
        protected const uint WM_UPDATE_BUTTONS_STYLE = 1035u;
        protected const uint WM_PRICES_INVALIDATE_STYLE = 1036u;
        /// <summary>
        /// Readonly fixes only the wrapper itself; the selection inside can still be replaced
        /// through Value.
        /// </summary>
        protected readonly ThreadSafeObject<SymbolSelection> m_symbolSelection;
        protected SymbolSelection m_prevSymbolSelection;
        protected readonly ThreadSafeObject<OpenPosition> m_openPosition;
        protected int m_levels;
        protected int m_decimalDigits;
        protected string m_priceFormat;
        protected bool m_askConfirm;
        protected bool m_showOffers;
        protected double? m_targetQty;
        protected Guid m_lastProcessedTickID;
        protected ThreadSafeObject<Tick> m_currentTick;
        protected ThreadSafeObject<Tick> m_currentMicroChartTick;
        protected List<double> m_microChartData;
        protected double m_profitLoss;
        protected double m_prevPLPrice;
        protected double m_prevTimeAndSalesPrice;
        protected DateTime m_lastUpdate;
        protected double m_avgUpdateInterval;
        protected ThreadSafeObject<NewSelectionData> m_newSelection;
        protected Color m_colorBackground;
        internal ButtonStyle BuyButtonStyle;
        internal ButtonStyle SellButtonStyle;
        /// <summary>
        /// Written out in full because the unqualified Timer would name System.Windows.Forms.Timer
        /// here; callbacks of this timer run on a thread-pool thread, not on the UI thread.
        /// </summary>
        protected System.Threading.Timer m_resizeTimer;
        protected readonly ThreadSafeBool m_portfolioPositionShown;
        protected bool m_disposing;
        private bool confirmPending;
        protected readonly ThreadSafeBool m_insideRefreshTimer;
        protected ThreadSafeDouble CurrentTickBid;
        protected ThreadSafeDouble CurrentTickAsk;
        protected ThreadSafeDouble CurrentTickLast;
        protected MarketDepth m_marketDepth;
        private ProfitLossPrice profitLossPrice;
        private Panel HeaderPanel;
        protected PanelEx panelEx1;
        private SuperTabControl tabControl;
        private PanelEx tabPanel;
        protected beeSuperGrid grdTimeSales;
        private SuperTabItem timeSalesTab;
        private SuperTabControlPanel superTabPanel;
        protected MicroChart microChart;
        protected beeTableLayoutPanel layoutPanel;
        private Label bidLabel;
        private Label statusLabel;
        protected ButtonX chkSmartMove;
        protected IntegerInput txtSmartMoveTicks;
        protected IntegerInput txtSmartMoveSeconds;
        private beeTableLayoutPanel layoutPanel3;
        private ButtonX buyButton;
        private ButtonX btnCancelOrders;
        private ButtonX sellButton;
        protected TextBoxPriceControl txtPrice;
        protected beeDoubleInput txtQuantity;
        protected Label lblQuantity;
        private Label BidLabel2;
        protected ComboBoxEx cmbOrderType;
        protected beeSuperGrid grdPrices2;
        protected GridColumn columnBidOffers2;
        protected GridColumn columnBidQty2;
        protected GridColumn columnBid2;
        protected GridColumn columnSeparator2;
        protected GridColumn columnAsk2;
        protected GridColumn columnAskQty2;
        protected GridColumn columnAskOffers2;
        private beeTableLayoutPanel headerLayout;
        private Label BidLabel;
        private Label AskLabel;
        private Label AskLabel2;
        private Label HeaderLabelThree;
        private Panel BuyPanel;
        protected Label lblProfitLoss;
        private Panel avgPricePanel;
        protected LabelX lblAvgPrice;
        protected Label lblPortfolioQty;
        private Panel SellPanel;
        protected Label lblPendingQty;
        private Panel targetPanel;
        protected Label lblTargetQty;
        protected beeTableLayoutPanel beeTableLayoutPanel2;
        protected ComboBoxEx cmbStrumento;
        private ToolStripMenuItem contextMenuItem;
        private ToolStripMenuItem CancelMenuItem, chartMenuItem, cancelMenuItem;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem clearMenuItem;
        private ImageList iconList;
        private DevComponents.DotNetBar.Controls.CheckBoxX ShowOffersCheck;
        protected Label lblOrderAmount;
        private Label amountCaptionLabel;

        /// <summary>
        /// Returns the subscribed handler's result when OnPlaceOrder has a handler; with several
        /// handlers, a delegate invocation returns the last one's value. With no handler, the
        /// request goes to RaiseOnPlaceOrder instead, so exactly one of the two paths runs.
        /// </summary>
        protected override bool FireOnPlaceOrder(OrderRequest request, double limitPrice = 0.0)
        {
            if (OnPlaceOrder != null)
                return OnPlaceOrder(this, request, limitPrice);
            return RaiseOnPlaceOrder(this, request, limitPrice);
        }

        /// <summary>
        /// Same routing as FireOnPlaceOrder, with askConfirm passed through unchanged to whichever
        /// path runs.
        /// </summary>
        protected override void FireOnClearPendingOrders(bool askConfirm)
        {
            if (OnClearPendingOrders != null)
                OnClearPendingOrders(this, askConfirm);
            else
                RaiseOnClearPendingOrders(this, askConfirm);
        }

        /// <summary>
        /// Browsable(false) hides the property from the designer's property grid, and Hidden stops
        /// the designer from writing its value into generated initialization code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override IDataFeed Datafeed => m_symbolSelection.Value.Datafeed;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override SymbolSelection SymbolSelection => m_symbolSelection.Value;

        /// <summary>
        /// Only this class and derived classes can assign the micro chart symbol.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override SymbolSelection MicroChartSymbol { get; protected set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int Levels
        {
            get
            {
                return m_levels;
            }
            set
            {
                this.SetBookLevels(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool Connected { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color BorderColor
        {
            get
            {
                return this.HeaderPanel.BackColor;
            }

            set
            {
                // Color.Transparent gives Padding(0) and any other color gives 3 pixels on every
                // side; for example, Color.Red yields Padding(3). Color equality also compares the
                // color's name, so Color.FromArgb(0, 255, 255, 255) is not equal to
                // Color.Transparent and still gets padding 3.
                this.HeaderPanel.Padding = new Padding(value == Color.Transparent ? 0 : 3);
                this.HeaderPanel.BackColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override object RequestTag { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ProfitLossPrice ProfitLossPriceType
        {
            get
            {
                return this.profitLossPrice;
            }
            set
            {
                this.profitLossPrice = value;
            }
        }
    }
}
