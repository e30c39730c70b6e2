/*
 * A trading book control that keeps its market and order state in thread-safe wrappers and passes
 * most of its overridden settings through to child controls. Placing an order or clearing pending
 * orders goes to a subscribed event handler when there is one, and to a shared helper otherwise.
 * The selected symbol wrapper is read to get both the current selection and the data feed derived
 * from it. The micro-chart symbol, request tag and profit/loss price mode are all stored on the
 * SideColumn object. The border colour and the price popup side act on mainPanel and the
 * PriceInput box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DataFeedUI;

namespace App.Trading
{
	internal sealed partial class FendetixBookControl : CtlBaseBook
	{
		protected readonly HandleRef WindowHandle;

		/// <summary>
		/// Readonly reference to the wrapper; the symbol inside it is what Datafeed and
		/// SymbolSelection read.
		/// </summary>
		protected readonly ThreadSafeObject<SymbolSelection> SelectedSymbol;

		protected SymbolSelection CurrentSymbol;

		protected readonly ThreadSafeObject<DataFeed.OpenPosition> OpenPosition;

		protected int Precision;

		protected int Decimals;

		protected string Caption;

		protected bool ConfirmPending;

		protected bool IsActive;

		protected double? LastPrice2;

		protected Guid SessionId;

		protected ThreadSafeObject<Tick> LastTick;

		protected ThreadSafeObject<Tick> LatestTick;

		protected List<double> PriceHistory;

		protected double ChartPrice;

		protected double LastPrice;

		protected DateTime LastUpdate;

		protected double LastValue;

		protected ThreadSafeObject<ItemState> CaptureState;

		protected Color HighlightColor;

		internal beeBook.ButtonStyle BuyButtonStyle;

		internal beeBook.ButtonStyle SellButtonStyle;

		protected System.Threading.Timer RefreshTimer;

		protected readonly ThreadSafeBool IsRunning;

		protected bool IsReadOnly;

		protected readonly ThreadSafeBool IsConnected;

		protected ThreadSafeDouble BidPrice;

		protected ThreadSafeDouble AskPrice;

		protected ThreadSafeDouble LastTradePrice;

		protected MarketDepth Depth;

		private bool isInitialized;

		protected DevComponents.DotNetBar.PanelEx ContentPanel;

		private System.Windows.Forms.Panel chartPanel;

		protected beeUI.beeSuperGrid MainGrid;

		private DevComponents.DotNetBar.SuperGrid.GridColumn PriceColumn;

		private DevComponents.DotNetBar.SuperGrid.GridColumn sizeColumn;

		private DevComponents.DotNetBar.SuperTabItem BookTab;

		private DevComponents.DotNetBar.PanelEx chartPanel2;

		protected DevComponents.DotNetBar.MicroChart DepthChart;

		protected beeUI.beeTableLayoutPanel ButtonLayout;

		private DevComponents.DotNetBar.ButtonX ResetButton;

		private System.Windows.Forms.Label statusLabel;

		protected DevComponents.DotNetBar.ButtonX ActionButton;

		protected DevComponents.Editors.IntegerInput QuantityInput2;

		protected DevComponents.Editors.IntegerInput QuantityInput;

		private DevComponents.DotNetBar.ButtonX closeButton;

		protected TextBoxPriceControl PriceInput;

		protected beeUI.beeDoubleInput OrderQuantityInput;

		protected System.Windows.Forms.Label TitleLabel;

		protected DevComponents.DotNetBar.Controls.ComboBoxEx SymbolComboBox;

		protected beeUI.beeSuperGrid OrderGrid;

		protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderIdColumn;

		protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderSideColumn;

		protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderPriceColumn;

		protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderQuantityColumn;

		protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderStatusColumn;

		protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderTimeColumn;

		protected DevComponents.DotNetBar.SuperGrid.GridColumn OrderTypeColumn;

		private beeUI.beeTableLayoutPanel FooterLayout;

		private System.Windows.Forms.Label bidLabel;

		private System.Windows.Forms.Label askLabel;

		protected System.Windows.Forms.Label BidLabel;

		protected DevComponents.DotNetBar.LabelX TitleLabel2;

		protected System.Windows.Forms.Label BidLabel2;

		protected System.Windows.Forms.Label AskLabel;

		private System.Windows.Forms.Panel ContentPanel2;

		protected System.Windows.Forms.Label AmountLabel;

		protected beeUI.beeTableLayoutPanel BrushHelper;

		protected DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;

		private System.Windows.Forms.Label hintLabel;

		private System.Windows.Forms.ContextMenuStrip rowMenu;

		private System.Windows.Forms.ToolStripMenuItem copyMenuItem;

		private System.Windows.Forms.ToolStripMenuItem cancelMenuItem;

		private System.Windows.Forms.ToolStripMenuItem modifyMenuItem;

		private System.Windows.Forms.ImageList iconList;

		private DevComponents.DotNetBar.Controls.CheckBoxX AutoScrollCheck;

		private System.Windows.Forms.Label noteLabel;

		protected System.Windows.Forms.Label InfoLabel;

		private OptionChainForm.ControlFields SideColumn;

		/// <summary>
		/// When a handler is attached, its result is returned and the default helper never runs.
		/// Otherwise the request and price go to the default helper. A caller that leaves out price
		/// passes 0.0.
		/// </summary>
		protected override bool FireOnPlaceOrder(OrderRequest request, double price = 0.0)
		{
			if (OnPlaceOrder != null)
			{
				return OnPlaceOrder.Invoke(this, request, price);
			}
			// The extra constant arguments are passed unchanged to the helper.
			return KeyValueGridControl.PlaceOrderDefault<OrderRequest, object>(this, request, price, '\u02F3', 738);
		}

		/// <summary>
		/// Same handler-or-default choice as FireOnPlaceOrder, with clearAll passed along in both
		/// paths.
		/// </summary>
		protected override void FireOnClearPendingOrders(bool clearAll)
		{
			if (OnClearPendingOrders != null)
			{
				OnClearPendingOrders.Invoke(this, clearAll);
				// Returning here keeps the default clearing from running as well as the subscribed
				// handler.
				return;
			}
			ControlHelper.ClearPendingOrders<object>(this, clearAll, 163, 164);
		}

		/// <summary>
		/// Each of these overrides is hidden from the property grid and left out of
		/// designer-generated code, so none is set at design time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override IDataFeed Datafeed
		{
			get
			{
				// Looked up again from the current selected symbol on every read and not cached,
				// so it follows any change to the selection.
				return PortfolioBook.GetDataFeed<SymbolSelection>(this.SelectedSymbol.Value, 183, '\u00ED');
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override SymbolSelection SymbolSelection
		{
			get
			{
				return this.SelectedSymbol.Value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override SymbolSelection MicroChartSymbol
		{
			get
			{
				// The value lives on SideColumn, not in a field of this control. Outside code can
				// read it, but only this class or derived classes can set it.
				return this.SideColumn.SelectedSymbol;
			}
			protected set
			{
				this.SideColumn.SelectedSymbol = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int Levels
		{
			get
			{
				// The getter reads Precision, but the setter never writes Precision itself. It
				// passes the value to SetRowCount, so a read returns whatever that method leaves
				// in Precision.
				return this.Precision;
			}
			set
			{
				this.SetRowCount(value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Connected
		{
			get
			{
				// A plain flag backed by isInitialized. Setting it only stores the value and does
				// not connect or disconnect anything.
				return this.isInitialized;
			}
			set
			{
				this.isInitialized = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color BorderColor
		{
			get
			{
				return this.mainPanel.BackColor;
			}
			set
			{
				// Padding is set before the colour. If the colour equals the helper's transparent
				// colour, padding is 0 and no border shows. Any other colour gives 3 pixels of
				// padding on each side, and mainPanel's BackColor shows through that gap as the
				// border.
				this.mainPanel.Padding = new Padding((value == ChartOrderPanel.GetTransparentColor('\u0211', 562)) ? 0 : 3);
				this.mainPanel.BackColor = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override object RequestTag
		{
			get
			{
				// Stored as SideColumn.Owner, so whatever owner object is set there becomes the
				// request tag.
				return this.SideColumn.Owner;
			}
			set
			{
				this.SideColumn.Owner = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ProfitLossPrice ProfitLossPriceType
		{
			get
			{
				// Reads and writes SideColumn.PriceLines directly, with no conversion or check.
				return this.SideColumn.PriceLines;
			}
			set
			{
				this.SideColumn.PriceLines = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override TextBoxPriceControl.PopupSide PricePopupSide
		{
			get
			{
				// Both the getter and the setter go through helper calls that act on the
				// PriceInput box, so the popup side belongs to that control and not to this one.
				return ScopeMarkerAttribute.GetOpenPopupSide<TextBoxPriceControl>(this.PriceInput, 670, 765);
			}
			set
			{
				ScopeMarkerAttribute.SetOpenPopupSide<TextBoxPriceControl>(this.PriceInput, value, 993, 991);
			}
		}
	}
}
