/*
 * Defines the order-book (depth-of-market) control for futures: constants, custom window message
 * IDs, shared state, designer-created child controls, and overrides of the base book's properties
 * and event-raising hooks. The two Fire methods give a subscriber to this control's own
 * OnPlaceOrder or OnClearPendingOrders handler priority, and fall back to the CtlBaseBook
 * behaviour only when none is attached. Datafeed and SymbolSelection both read the current value
 * held in the m_symbolSelection wrapper. Levels writes through SetBookLevels and reads m_levels
 * back. BorderColor and RequestTag are kept on the columnMap host control rather than in fields of
 * this class.
 */
using calneVo;
using beeBook;
using beeUI;
using DataFeed;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Fendetix
{
    public partial class CtlFutureDOM : CtlBaseBook
    {
        protected const int MAX_TIME_AND_SALES_ROWS = 100;
        protected const double AMOUNT_WARNING = 1000000d;
        protected const int NUM_CHART_POINTS = 200;
        protected const int COLORED_BORDER_WIDTH = 3;
        /// <summary>
        /// Numeric tolerance kept with the other limits; nothing in this part of the class reads
        /// it.
        /// </summary>
        protected const double ORDER_PRICE_EPSILON = 1e-7d;

        protected readonly HandleRef HWND;

        /// <summary>
        /// Win32 reserves 1024 (WM_USER) as the first message ID that applications may define.
        /// These IDs run from 1025 to 1036, so they are private messages that cannot clash with
        /// system messages.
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
        /// Wrapped in ThreadSafeObject because Datafeed and SymbolSelection read it through .Value
        /// on each access. Callers therefore always see whichever selection is stored at that
        /// moment, not a copy taken earlier.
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
        internal beeBook.ButtonStyle BuyButtonStyle;
        internal beeBook.ButtonStyle SellButtonStyle;

        /// <summary>
        /// A System.Threading.Timer runs its callback on a thread-pool thread, not the UI thread,
        /// so control updates made from that callback must be marshalled back to the UI thread.
        /// </summary>
        protected System.Threading.Timer m_resizeTimer;
        protected readonly ThreadSafeBool m_portfolioPositionShown;
        protected bool m_disposing;
        private bool isInitialized;
        protected readonly ThreadSafeBool m_insideRefreshTimer;

        protected ThreadSafeDouble CurrentTickBid;
        protected ThreadSafeDouble CurrentTickAsk;
        protected ThreadSafeDouble CurrentTickLast;
        protected MarketDepth m_marketDepth;
        private SymbolSelection selectedSymbol;
        private bool isLoaded;
        private ProfitLossPrice profitLossPrice;

        /// <summary>
        /// Designer-managed container; the fields that follow are the child controls laid out on
        /// this control.
        /// </summary>
        private IContainer components;
        protected DevComponents.DotNetBar.PanelEx panelEx1;
        private Panel gridPanel2;
        private DevComponents.DotNetBar.SuperTabControl superTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel;
        private DevComponents.DotNetBar.PanelEx timeSalesPanel;
        protected beeSuperGrid grdTimeSales;
        private DevComponents.DotNetBar.SuperTabItem timeSalesTab;
        private DevComponents.DotNetBar.PanelEx microChartPanel;
        protected DevComponents.DotNetBar.MicroChart microChart;
        protected beeTableLayoutPanel layoutPanel;
        private DevComponents.DotNetBar.ButtonX buyButton;
        private Label lblSymbolName;
        protected DevComponents.DotNetBar.ButtonX chkSmartMove;
        protected DevComponents.Editors.IntegerInput txtSmartMoveTicks;
        protected DevComponents.Editors.IntegerInput txtSmartMoveSeconds;
        private beeTableLayoutPanel layoutPanel2;
        private DevComponents.DotNetBar.ButtonX btnClose;
        protected DataFeedUI.TextBoxPriceControl txtPrice;
        protected beeDoubleInput txtQuantity;
        private Label priceLabel;
        protected Label lblQuantity;
        protected DevComponents.DotNetBar.Controls.ComboBoxEx cmbOrderType;
        protected beeSuperGrid grdPrices2;
        protected DevComponents.DotNetBar.SuperGrid.GridColumn columnBidOffers2;
        protected DevComponents.DotNetBar.SuperGrid.GridColumn columnBidQty2;
        protected DevComponents.DotNetBar.SuperGrid.GridColumn columnBid2;
        protected DevComponents.DotNetBar.SuperGrid.GridColumn columnSeparator2;
        protected DevComponents.DotNetBar.SuperGrid.GridColumn columnAsk2;
        protected DevComponents.DotNetBar.SuperGrid.GridColumn columnAskQty2;
        protected DevComponents.DotNetBar.SuperGrid.GridColumn columnAskOffers2;
        private Label lblHeader;
        private Label lblBidLabel;
        private Label lblAskLabel;
        protected Label lblProfitLoss;
        protected DevComponents.DotNetBar.LabelX lblAvgPrice;
        private Panel pnlProfitLoss;
        protected Label lblPortfolioQty;
        protected Label lblPendingQty;
        private Panel gridPanel;
        protected Label lblTargetQty;
        protected beeTableLayoutPanel beeTableLayoutPanel2;
        protected DevComponents.DotNetBar.Controls.ComboBoxEx cmbStrumento;
        private Panel chartPanel;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem contextMenuItemFirst;
        private ToolStripMenuItem clearMenuItem;
        private ToolStripMenuItem contextMenuItem;
        private DevComponents.DotNetBar.Controls.CheckBoxX autoMoveCheckBox;
        protected Label lblOrderAmount;
        /// <summary>
        /// Host whose Panel shows the coloured border (through BackColor and Padding) and whose Tag
        /// stores RequestTag.
        /// </summary>
        private ControlHost columnMap;

        /// <summary>
        /// When a handler is attached, its boolean result is returned as is and the base
        /// implementation is skipped entirely. Without a handler, the request and limit price go
        /// unchanged to CtlBaseBook.
        /// </summary>
        protected override bool FireOnPlaceOrder(OrderRequest request, double limitPrice = 0)
        {
            if (OnPlaceOrder != null)
            {
                return OnPlaceOrder(this, request, limitPrice);
            }
            return base.FireOnPlaceOrder(request, limitPrice);
        }

        /// <summary>
        /// Same routing as FireOnPlaceOrder. The return after invoking the handler stops the base
        /// implementation from also running.
        /// </summary>
        protected override void FireOnClearPendingOrders(bool askConfirm)
        {
            if (OnClearPendingOrders != null)
            {
                OnClearPendingOrders(this, askConfirm);
                return;
            }
            base.FireOnClearPendingOrders(askConfirm);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataFeed.IDataFeed Datafeed
        {
            get
            {
                // Resolved through the current symbol selection on each read, so changing the
                // stored selection also changes the feed this property reports.
                DataFeed.IDataFeed datafeed = m_symbolSelection.Value.Datafeed;
                return datafeed;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override SymbolSelection SymbolSelection { get { return m_symbolSelection.Value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override SymbolSelection MicroChartSymbol
        {
            get
            {
                // Backed by its own field, separate from m_symbolSelection, so the micro chart can
                // follow a different symbol from the book. Only this class and its subclasses can
                // set it.
                return selectedSymbol;
            }
            protected set
            {
                selectedSymbol = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int Levels
        {
            get
            {
                // The getter returns the stored field, while the setter below goes through
                // SetBookLevels. What is read back therefore depends on what SetBookLevels writes
                // to m_levels.
                int levels = m_levels;
                return levels;
            }
           	set
           	{
           	    // Routed through SetBookLevels so that changing the level count goes through that
           	    // method, not a bare field assignment.
           	    SetBookLevels(value);
           	}
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Connected
        {
            get
            {
                // Plain flag with no side effects; setting it does not connect or disconnect
                // anything.
                return isLoaded;
            }
            set
            {
                isLoaded = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BorderColor
        {
            get
            {
                // The border is the host panel's background showing through its padding, so the
                // panel's BackColor doubles as the border colour.
                return columnMap.Panel.BackColor;
            }

            set
            {
                // Color.Empty removes the border by setting the padding to 0. Any other colour,
                // for example Color.Red, sets 3 pixels of padding on every side, and the panel's
                // red background fills that 3-pixel frame around its contents.
                int borderWidth = value == Color.Empty ? 0 : COLORED_BORDER_WIDTH;
                columnMap.Panel.Padding = new Padding(borderWidth);
                columnMap.Panel.BackColor = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override object RequestTag { get
            {
            // Stored on the host control's Tag, so it stays with columnMap and needs no backing
            // field of its own.
            return columnMap.Tag;
            }

            set {
               columnMap.Tag = value;
            } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ProfitLossPrice ProfitLossPriceType
        {
            // Simple backing field; assigning it triggers no recalculation of profit or loss here.
            get { return profitLossPrice; }
            set { profitLossPrice = value; }
        }
    }
}
