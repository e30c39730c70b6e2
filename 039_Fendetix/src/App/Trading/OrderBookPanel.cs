/*
 * Holds the state and public surface of an order book panel built on CtlBaseBook. Its fields cover
 * the symbol selection, open position, ticks, prices, a refresh timer and the WinForms and
 * DotNetBar controls that show the book and order entry. Most overridden properties are thin
 * pass-throughs to private fields, to the BookData style object or to child controls such as
 * PriceInput and bidPanel. FeedSource and SelectionValue read SelectionLock on every access
 * instead of keeping a copy. The two Fire methods call a subscribed handler when one is attached
 * and otherwise fall back to a shared raise helper.
 */
using calneVo;
using DataFeed;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Fendetix;

namespace App.Trading
{
    internal sealed partial class OrderBookPanel : CtlBaseBook
    {
        /// <summary>
        /// The feed is looked up again from the current SelectionLock value on every read, so a
        /// changed selection takes effect at once. Hidden serialization and Browsable(false) stop
        /// the designer from saving this property or showing it in the property grid, and every
        /// override below uses the same pair.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override IDataFeed FeedSource => Fendetix.Resources.beeBook.GetDatafeed<SymbolSelection>(SelectionLock.Value, ' ', '.');

        /// <summary>
        /// Being readonly, the handle can only be assigned during construction. HandleRef keeps its
        /// wrapper object alive for the length of a native call that receives it.
        /// </summary>
        protected readonly HandleRef WindowHandle;

        /// <summary>
        /// Read by FeedSource and SelectionValue. It is a separate store from chartSymbol, which
        /// backs Selection, so those two properties can report different selections.
        /// </summary>
        protected readonly ThreadSafeObject<SymbolSelection> SelectionLock;

        protected SymbolSelection CurrentSelection;

        protected readonly ThreadSafeObject<OpenPosition> CurrentPosition;

        protected int DepthLevels;

        protected int MaxRows;

        protected string Caption;

        protected bool IsConnected;

        protected bool IsInitialized;

        protected double? LastPrice3;

        protected Guid SessionId;

        protected ThreadSafeObject<Tick> LastTick;

        protected ThreadSafeObject<Tick> AskTick;

        protected List<double> PriceHistory;

        protected double LastPrice2;

        protected double AskPrice;

        protected DateTime LastUpdate;

        protected double LastPrice;

        protected ThreadSafeObject<BookState> LevelSource;

        protected System.Drawing.Color HighlightColor;

        internal beeBook.ButtonStyle BuyButtonStyle;

        internal beeBook.ButtonStyle ButtonLook;

        /// <summary>
        /// System.Threading.Timer runs its callbacks on thread-pool threads rather than the UI
        /// thread, so code reached from this timer must not touch controls directly.
        /// </summary>
        protected System.Threading.Timer RefreshTimer;

        protected readonly ThreadSafeBool IsBusy;

        protected bool IsPaused;

        protected readonly ThreadSafeBool IsDisposing;

        private FendetixClient cellCache;

        protected ThreadSafeDouble BidValue;

        protected ThreadSafeDouble PriceSlot;

        protected ThreadSafeDouble LastPriceValue;

        protected MarketDepth Depth;

        private SymbolSelection chartSymbol;

        private object contextCache;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel bidPanel;

        protected DevComponents.DotNetBar.PanelEx HeaderPanel;

        private System.Windows.Forms.Panel mainPanel;

        private DevComponents.DotNetBar.PanelEx headerPanel;

        protected beeUI.beeSuperGrid PriceGrid;

        private DevComponents.DotNetBar.SuperGrid.GridColumn priceColumn;

        private DevComponents.DotNetBar.SuperGrid.GridColumn sizeColumn;

        private DevComponents.DotNetBar.SuperTabItem depthTab;

        private DevComponents.DotNetBar.PanelEx chartPanel;

        protected DevComponents.DotNetBar.MicroChart DepthChart;

        private DevComponents.DotNetBar.SuperTabItem bookTab;

        protected beeUI.beeTableLayoutPanel ButtonLayout;

        private DevComponents.DotNetBar.ButtonX refreshButton2;

        private DevComponents.DotNetBar.ButtonX closeButton;

        private System.Windows.Forms.Label titleLabel;

        private System.Windows.Forms.Label statusLabel;

        protected DevComponents.DotNetBar.ButtonX CloseButton;

        protected DevComponents.Editors.IntegerInput LowerBoundInput;

        protected DevComponents.Editors.IntegerInput MaxQuantityInput;

        private beeUI.beeTableLayoutPanel inputLayout;

        private DevComponents.DotNetBar.ButtonX clearButton;

        private DevComponents.DotNetBar.ButtonX cancelAllButton;

        private DevComponents.DotNetBar.ButtonX refreshButton;

        protected DataFeedUI.TextBoxPriceControl PriceInput;

        protected beeUI.beeDoubleInput AmountInput;

        protected System.Windows.Forms.Label LowerBoundLabel;

        protected DevComponents.DotNetBar.Controls.ComboBoxEx OrderTypeCombo;

        protected beeUI.beeSuperGrid OrdersGrid;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderIdColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn PriceColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn AmountColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn StatusColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderStatusColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderTimeColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn ColumnQuantity;

        private System.Windows.Forms.Label bidLabel;

        private System.Windows.Forms.Label askLabel;

        private System.Windows.Forms.Panel spreadPanel;

        private System.Windows.Forms.Panel sizePanel;

        protected System.Windows.Forms.Label SpreadLabel;

        protected DevComponents.DotNetBar.LabelX TitleLabel;

        private System.Windows.Forms.Panel bidPanel2;

        protected System.Windows.Forms.Label PriceLabel;

        private System.Windows.Forms.Panel askPanel;

        protected System.Windows.Forms.Label askLabel2;

        private System.Windows.Forms.Panel CellStyles;

        protected System.Windows.Forms.Label FooterLabel;

        protected beeUI.beeTableLayoutPanel LayoutPanel;

        protected DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;

        private DevComponents.DotNetBar.ButtonX closeButton2;

        private System.Windows.Forms.Panel toolbarPanel;

        private System.Windows.Forms.Label hintLabel;

        private System.Windows.Forms.ContextMenuStrip gridMenu;

        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;

        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;

        private System.Windows.Forms.ImageList iconList;

        private System.Windows.Forms.Label emptyLabel;

        protected System.Windows.Forms.Label MessageLabel;

        /// <summary>
        /// The members of this object are the storage for ProfitLossLimit and IsActive, which read
        /// and write them straight through without any copy held in this class.
        /// </summary>
        private Fendetix.Resources.beeBook.BookPanelStyle BookData;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override object UserData
        {
            get
            {
                return contextCache;
            }
            set
            {
                contextCache = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override SymbolSelection Selection
        {
            get
            {
                // chartSymbol is assigned only through the protected setter, so only this class or
                // a derived type can change what Selection reports.
                return chartSymbol;
            }
            protected set
            {
                chartSymbol = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override SymbolSelection SelectionValue => SelectionLock.Value;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override int RowLimit
        {
            get
            {
                // The getter returns DepthLevels, but the setter only forwards to RefreshRowCount.
                // A value read back after a set is therefore whatever RefreshRowCount leaves in
                // DepthLevels.
                return DepthLevels;
            }
            set
            {
                RefreshRowCount(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override ProfitLossPrice ProfitLossLimit
        {
            get
            {
                return BookData.ProfitLossPrice;
            }
            set
            {
                BookData.ProfitLossPrice = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool IsActive
        {
            get
            {
                return BookData.IsActive;
            }
            set
            {
                BookData.IsActive = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override DataFeedUI.TextBoxPriceControl.PopupSide PopupAlignment
        {
            get
            {
                // The getter and setter go through different helper types, but both act on
                // PriceInput, so the popup side lives in that control and not in this panel.
                return EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetPopupSide<DataFeedUI.TextBoxPriceControl>(PriceInput, 603, 'ȧ');
            }
            set
            {
                OptionSelectionWindow.SetPopupSide<DataFeedUI.TextBoxPriceControl>(PriceInput, value, 171, 205);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override System.Drawing.Color BackgroundColor
        {
            get
            {
                return bidPanel.BackColor;
            }
            set
            {
                // Any color other than Control.DefaultBackColor gets a 3-pixel padding, leaving a
                // visible colored border around the panel's contents. Setting DefaultBackColor
                // sets the padding to 0, so resetting the color also removes the border.
                bidPanel.Padding = new System.Windows.Forms.Padding(value != Control.DefaultBackColor ? 3 : 0);
                // The padding is applied before the color, so both change together on a single
                // set.
                bidPanel.BackColor = value;
            }
        }

        protected override bool FireOnPlaceOrder(DataFeed.OrderRequest orderRequest, double price = 0)
        {
            // A handler attached to OnPlaceOrder takes priority, and its boolean result is
            // returned as the outcome of the order request. price defaults to 0 when the caller
            // gives none.
            if ((Func<object, DataFeed.OrderRequest, double, bool>)OnPlaceOrder != null)
            {
                return ((Func<object, DataFeed.OrderRequest, double, bool>)OnPlaceOrder)(this, orderRequest, price);
            }
            // Reached only when no handler is attached. The request and price are then handed to
            // the shared raise helper, whose result is returned instead.
            return ChannelNameFormatter.RaisePlaceOrder<DataFeed.OrderRequest, object>(this, orderRequest, price, 513, 549);
        }

        protected override void FireOnClearPendingOrders(bool byExecution)
        {
            // Copying the delegate into a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            Action<object, bool> handler = OnClearPendingOrders;
            if (handler != null)
            {
                handler(this, byExecution);
                // Returning here stops the fallback helper from also running, so pending orders
                // are cleared through one path only.
                return;
            }
            // Runs only when OnClearPendingOrders has no subscriber, and passes byExecution
            // through unchanged.
            ChannelNameBuilder.RaiseClearPendingOrders<object>(this, byExecution, '˚', 734);
        }

    }
}
