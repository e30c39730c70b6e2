/*
 * A Windows Forms order-book trading control derived from CtlBaseBook. It keeps market, selection
 * and tick state in plain fields and in thread-safe wrappers, which suits a control that can be
 * touched from feed or timer threads. The two Fire methods raise the order events: each calls the
 * subscribed delegate if there is one, otherwise a fallback helper. Most public properties hold no
 * state of their own and pass through to a backing field, to SharedSelection, or to child controls
 * such as OptionsPanel and PriceBox.
 */
using calneVo;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using beeBook;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        /// <summary>
        /// Readonly, so it can only be assigned in an initializer or a constructor.
        /// </summary>
        protected readonly System.Runtime.InteropServices.HandleRef WindowHandle;

        /// <summary>
        /// Both SelectedSymbol and DataFeedSource read this wrapper's Value, so it must be assigned
        /// in a constructor before either property is read, or they throw on a null reference.
        /// </summary>
        protected readonly ThreadSafeObject<SymbolSelection> SharedSelection;

        protected SymbolSelection CurrentSymbol = default;

        protected readonly ThreadSafeObject<OpenPosition> SharedPosition;

        /// <summary>
        /// LotSize returns this field, but the LotSize setter never writes it directly, so it
        /// changes only if ResizeGrid updates it.
        /// </summary>
        protected int DecimalPlaces = default;

        protected int Level = 0;

        protected string CurrencyCode;

        /// <summary>
        /// Separate from the IsActive property, which is backed by showHeader instead.
        /// </summary>
        protected bool IsActive2 = false;

        protected bool IsConnected = false;

        /// <summary>
        /// Nullable, so "no price yet" can be told apart from a price of zero. LastPrice2 and
        /// LastPrice cannot make that distinction.
        /// </summary>
        protected double? LastPrice3;

        protected Guid InstanceId = Guid.Empty;

        /// <summary>
        /// Unlike SharedSelection, the tick wrappers are not readonly and may be replaced as a
        /// whole.
        /// </summary>
        protected ThreadSafeObject<Tick> LastTick2;

        protected ThreadSafeObject<Tick> LastTick;

        protected List<double> PriceHistory;

        protected double MinPriceStep;

        protected double LastPrice2 = 0.0;

        protected DateTime LastUpdate;

        protected double AveragePrice = 0.0;

        protected ThreadSafeObject<OrderSnapshot> CellCache;

        protected System.Drawing.Color StatusColor;

        internal ButtonStyle BuyButtonStyle;

        internal ButtonStyle SellButtonStyle;

        /// <summary>
        /// Callbacks from System.Threading.Timer run on thread-pool threads, so any control access
        /// from them must be marshalled to the UI thread.
        /// </summary>
        protected System.Threading.Timer RefreshTimer;

        /// <summary>
        /// Readonly flags: the wrapper object stays the same and only its value changes.
        /// </summary>
        protected readonly ThreadSafeBool IsUpdating;

        protected bool IsInitialized = false;

        protected readonly ThreadSafeBool Busy;

        private FendetixClient controlSettings = default(FendetixClient);

        protected ThreadSafeDouble BestBid;

        protected ThreadSafeDouble AskPrice;

        protected ThreadSafeDouble LastPrice;

        protected global::DataFeed.MarketDepth Depth;

        /// <summary>
        /// Backing field for ActiveSymbol and null until set. Only this class and derived classes
        /// can set it, through the protected setter.
        /// </summary>
        private global::DataFeed.SymbolSelection selectedSymbol = null;

        /// <summary>
        /// Backing field for the IsActive property, despite its name.
        /// </summary>
        private bool showHeader = false;

        /// <summary>
        /// Backing store for UserData, which can replace it with any object, including null.
        /// </summary>
        private object DataLock;

        /// <summary>
        /// Designer container for components that need disposing along with the control.
        /// </summary>
        private global::System.ComponentModel.IContainer components;

        protected DevComponents.DotNetBar.PanelEx HeaderPanel;

        private global::System.Windows.Forms.Panel mainPanel;

        private DevComponents.DotNetBar.SuperTabControl TabControl;

        protected beeUI.beeSuperGrid OrdersGrid;

        private DevComponents.DotNetBar.SuperGrid.GridColumn priceColumn;

        private DevComponents.DotNetBar.SuperTabItem detailsTab;

        private DevComponents.DotNetBar.SuperTabControlPanel tabPanel;

        protected DevComponents.DotNetBar.MicroChart DepthChart;

        protected beeUI.beeTableLayoutPanel OrderLayout;

        private global::System.Windows.Forms.Label statusLabel;

        protected DevComponents.DotNetBar.ButtonX PlaceOrderButton;

        protected DevComponents.Editors.IntegerInput QuantityInput;

        protected DevComponents.Editors.IntegerInput CountInput;

        private DevComponents.DotNetBar.ButtonX CancelButton;

        private beeUI.beeTableLayoutPanel InputLayout;

        protected DataFeedUI.TextBoxPriceControl PriceBox;

        protected beeUI.beeDoubleInput PriceInput;

        private global::System.Windows.Forms.Label priceLabel;

        protected global::System.Windows.Forms.Label StatusLabel;

        private global::System.Windows.Forms.Label titleLabel;

        protected DevComponents.DotNetBar.Controls.ComboBoxEx OrderTypeCombo;

        protected beeUI.beeSuperGrid OrderGrid;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn HistoryTimeColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn QuantityColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn BidColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn quantityColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn HistoryQuantityColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn AskColumn;

        protected DevComponents.DotNetBar.SuperGrid.GridColumn TotalColumn;

        private global::System.Windows.Forms.Label BidLabel;

        private global::System.Windows.Forms.Label AskLabel;

        private global::System.Windows.Forms.Panel BidPanel;

        protected global::System.Windows.Forms.Label TimeLabel;

        private global::System.Windows.Forms.Panel bottomPanel;

        protected DevComponents.DotNetBar.LabelX TitleLabel;

        protected global::System.Windows.Forms.Label CellFormatter;

        private global::System.Windows.Forms.Panel ControlStrings;

        protected global::System.Windows.Forms.Label AmountLabel;

        private global::System.Windows.Forms.Panel ChangePanel;

        protected global::System.Windows.Forms.Label CountBytes;

        protected global::beeUI.beeTableLayoutPanel LayoutPanel;

        protected DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;

        private DevComponents.DotNetBar.ButtonX CloseButton;

        private global::System.Windows.Forms.Panel ContextPanel;

        private global::System.Windows.Forms.Label ContextLabel;

        private global::System.Windows.Forms.ContextMenuStrip ContextMenu;

        private global::System.Windows.Forms.ToolStripMenuItem BuyMenuItem;

        private global::System.Windows.Forms.ToolStripMenuItem SellMenuItem;

        private global::System.Windows.Forms.ToolStripMenuItem CancelMenuItem;

        private DevComponents.DotNetBar.Controls.CheckBoxX AutoRefreshCheck;

        protected global::System.Windows.Forms.Label HintLabel;

        /// <summary>
        /// Holds contentPanel and profitLossPrice, which HighlightColor and ProfitLossTarget read
        /// and write instead of fields on this control.
        /// </summary>
        private ProgressForm.FormControls OptionsPanel;

        /// <summary>
        /// Returns the subscriber's answer when one is attached, otherwise the fallback helper's.
        /// With several subscribers, a multicast Func returns only the last handler's result.
        /// </summary>
        protected override bool FireOnPlaceOrder(OrderRequest order, double price = 0.0)
        {
            // Copying the event to a local before the null check means an unsubscribe on another
            // thread between the check and the call cannot cause a null invocation.
            Func<object, OrderRequest, double, bool> orderToPlaceCallback = OnPlaceOrder;
            if (orderToPlaceCallback == null)
            {
                // Used only when nothing is subscribed to OnPlaceOrder. The order and price are
                // passed through unchanged.
                return ChannelNameFormatter.PlaceOrderFallback<OrderRequest, object>(this, order, price, 900, 928);
            }
            return orderToPlaceCallback(this, order, price);
        }

        /// <summary>
        /// Follows the same pattern as FireOnPlaceOrder: the subscriber if any, otherwise the
        /// fallback, never both.
        /// </summary>
        protected override void FireOnClearPendingOrders(bool clearAll)
        {
            Action<object, bool> orderToPlaceCallback = OnClearPendingOrders;
            if (orderToPlaceCallback != null)
            {
                orderToPlaceCallback(this, clearAll);
                // Without this return, the fallback below would also run after the subscribers had
                // handled the clear.
                return;
            }
            ChannelNameBuilder.ClearPendingFallback<object>(this, clearAll, '\u035B', 863);
        }

        /// <summary>
        /// Browsable(false) hides the property from the property grid, and Hidden stops the
        /// designer from serialising it. The same pair is used on each property below.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override DataFeed.IDataFeed DataFeedSource
        {
            get
            {
                // Computed afresh on every read from the current SharedSelection value, with
                // nothing cached.
                return Fendetix.Resources.beeBook.GetDataFeed<SymbolSelection>(SharedSelection.Value, '\u022B', '\u0225');
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override DataFeed.SymbolSelection SelectedSymbol
        {
            get
            {
                // Reads the thread-safe shared selection, a different source from ActiveSymbol,
                // which returns selectedSymbol.
                SymbolSelection result = SharedSelection.Value;
                return result;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override DataFeed.SymbolSelection ActiveSymbol
        {
            get
            {
                // Returns null until a derived class or this class assigns it.
                return selectedSymbol;
            }
            protected set
            {
                selectedSymbol = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override int LotSize
        {
            get
            {
                return DecimalPlaces;
            }
            set
            {
                // Delegates to ResizeGrid, so setting a value does not guarantee that the getter
                // returns it afterwards.
                ResizeGrid(value);
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override bool IsActive
        {
            get
            {
                return showHeader;
            }
            set
            {
                showHeader = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override System.Drawing.Color HighlightColor
        {
            get
            {
                // The colour is read from OptionsPanel.contentPanel; this control keeps no copy of
                // its own.
                System.Drawing.Color backColor = ChannelNameBuilder.GetControlBackColor<System.Windows.Forms.Control>(OptionsPanel.contentPanel, '\u01C9', 486);
                return backColor;
            }
            set
            {
                // A colour equal to the helper's default colour gives padding 0; any other colour
                // gives 3 on all four sides. For example, any non-default colour produces
                // Padding(3).
                int padding = ColorComparer.AreEqual(value, ControlEventBinder.GetDefaultColor('ƀ', '\u01D1'), 980, 975) ? 0 : 3;
                // Padding is applied before BackColor, so both change together in one set.
                FendetixOrderRequest.SetPadding<System.Windows.Forms.Control>(OptionsPanel.contentPanel, new System.Windows.Forms.Padding(padding), 882, 882);
                ((System.Windows.Forms.Control)OptionsPanel.contentPanel).BackColor = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override object UserData
        {
            get
            {
                // Returns the stored object as is, with no copying.
                return DataLock;
            }
            set
            {
                DataLock = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override DataFeed.ProfitLossPrice ProfitLossTarget
        {
            get
            {
                // Stored on OptionsPanel, so replacing OptionsPanel also changes what this getter
                // returns.
                return OptionsPanel.profitLossPrice;
            }
            set
            {
                // The local refers to this control; the value is written straight into
                // OptionsPanel.
                var owner = this;
                ProfitLossPrice profitLoss = value;
                owner.OptionsPanel.profitLossPrice = profitLoss;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override DataFeedUI.TextBoxPriceControl.PopupSide PopupAlignment
        {
            get
            {
                // No backing field: the value always comes from PriceBox.
                return EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetPopupSide<DataFeedUI.TextBoxPriceControl>(PriceBox, 903, '\u03FB');
            }
            set
            {
                // Written through to PriceBox, so the getter reflects it only if PriceBox keeps
                // it.
                OptionSelectionWindow.SetPopupSide<DataFeedUI.TextBoxPriceControl>(PriceBox, value, 807, 833);
            }
        }
    }
}
