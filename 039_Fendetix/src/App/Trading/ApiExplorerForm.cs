/*
 * Provides a trading book control: a partial class on CtlBaseBook that holds market state,
 * including symbol selection, ticks, prices, depth and open position, next to the grid, chart and
 * order-entry controls. Order placement and clearing of pending orders go first to any subscribed
 * event handler and otherwise to shared default helpers. The designer-hidden overrides mostly
 * proxy other state: several read and write a private field, and others forward to child controls
 * such as AmountOptions.mainPanel, AmountOptions.state and PriceInput. Several values shared
 * across threads are wrapped in ThreadSafe holders, while others such as CurrentSymbol and
 * MaxDepthLevel are plain fields.
 */
namespace App.Trading
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using DataFeed;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.DotNetBar.SuperGrid;
	using DevComponents.Editors;
	using beeUI;
	using beeBook;
	using calneVo;

	internal sealed partial class ApiExplorerForm : CtlBaseBook
	{
		protected readonly HandleRef WindowHandle;

		/// <summary>
		/// Backs both the SymbolSelection property and Datafeed; each read goes through Value, so
		/// callers always see the current selection rather than a copy taken earlier.
		/// </summary>
		protected readonly ThreadSafeObject<SymbolSelection> SelectedSymbol;

		protected SymbolSelection CurrentSymbol;

		protected readonly ThreadSafeObject<OpenPosition> OpenPosition;

		/// <summary>
		/// Returned by the Levels getter, but the Levels setter never assigns it directly; a new
		/// level shows up here only if UpdateGridHeight stores it.
		/// </summary>
		protected int MaxDepthLevel;

		protected int CellIndexOffset;

		protected string Caption;

		protected bool IsActive2;

		protected bool IsDirty;

		protected double? LastPrice2;

		protected Guid SessionId;

		protected ThreadSafeObject<Tick> BidTick;

		protected ThreadSafeObject<Tick> LatestTick;

		protected List<double> PriceHistory;

		protected double LastBid;

		protected double LastPrice;

		protected DateTime LastUpdateTime;

		protected double AskPrice2;

		protected ThreadSafeObject<MarketState> OrderStateHolder;

		protected Color HighlightColor;

		internal ButtonStyle ActionButtonStyle;

		internal ButtonStyle ButtonStyle;

		protected System.Threading.Timer RefreshTimer;

		protected readonly ThreadSafeBool IsActive;

		protected bool IsInitialized;

		private bool stateFlag;

		protected readonly ThreadSafeBool IsClosingFlag;

		private FendetixSocketClient client;

		protected ThreadSafeDouble BidPrice;

		protected ThreadSafeDouble AskPrice;

		protected ThreadSafeDouble DisplayedQuantity;

		protected MarketDepth Depth;

		/// <summary>
		/// Backing store for MicroChartSymbol, which outside code can read but only this class or
		/// derived classes can set.
		/// </summary>
		private SymbolSelection secondarySelection;

		/// <summary>
		/// Backing store for Connected; this class sets it only through the property.
		/// </summary>
		private bool isEnabled;

		private ProfitLossPrice profitLossLevel;

		protected PanelEx ContentPanel;

		private Panel ContentPanel2;

		private SuperTabControlPanel TabPanel;

		protected beeSuperGrid BidGrid;

		private GridColumn TimeColumn;

		private GridColumn priceColumn;

		private GridColumn PriceColumn2;

		private GridColumn DirectionColumn;

		private SuperTabItem tabItem;

		protected MicroChart DepthChart;

		protected beeTableLayoutPanel LayoutPanel;

		private ButtonX SubmitButton;

		private Label TitleLabel;

		protected ButtonX ActionButton;

		protected IntegerInput QuantityInput2;

		protected IntegerInput QuantityInput;

		private beeTableLayoutPanel priceLayout;

		protected DataFeedUI.TextBoxPriceControl PriceInput;

		protected beeDoubleInput QuantityInput3;

		private Label priceLabel;

		protected Label TitleLabel2;

		private Label statusLabel;

		protected ComboBoxEx OrderTypeCombo;

		protected beeSuperGrid Grid;

		protected GridColumn KeyColumn;

		protected GridColumn PriceColumn;

		protected GridColumn AskColumn2;

		protected GridColumn AskColumn;

		protected GridColumn ValueColumn;

		protected GridColumn SizeColumn;

		protected GridColumn TailColumn;

		private Label spreadLabel;

		private Label TotalLabel;

		private Label InfoLabel;

		private Panel SpacerPanel;

		protected Label ProfitLabel;

		private Panel footerPanel;

		protected LabelX HeaderLabel;

		protected Label BidLabel;

		private Panel chartPanel;

		protected Label AmountLabel;

		protected Label ChangeLabel;

		protected beeTableLayoutPanel LayoutPanel2;

		protected ComboBoxEx SymbolCombo;

		private ToolStripMenuItem menuItem1;

		private ToolStripMenuItem menuItem4;

		private ToolStripMenuItem menuItem5;

		private ToolStripMenuItem symbolMenuItem;

		private CheckBoxX AmountCheck;

		protected Label StatusLabel;

		/// <summary>
		/// Holds two things proxied by this control's properties: mainPanel, whose colour and
		/// padding back BorderColor, and state, which backs RequestTag.
		/// </summary>
		private ControlHelper.AmountOptionsView AmountOptions;

		/// <summary>
		/// A subscribed OnPlaceOrder handler decides the result, and its bool is returned as is.
		/// Without a subscriber, the shared default helper places the order instead. The amount
		/// defaults to 0.0 when the caller omits it.
		/// </summary>
		protected override bool FireOnPlaceOrder(OrderRequest request, double amount = 0.0)
		{
			if (this.OnPlaceOrder != null)
			{
				return this.OnPlaceOrder(this, request, amount);
			}
			return KeyValueGridControl.PlaceOrderDefault<OrderRequest, object>(this, request, amount, 'Æ', 215);
		}

		/// <summary>
		/// The early return after calling a subscribed handler makes the handler replace the
		/// default clearing, so the two never both run.
		/// </summary>
		protected override void FireOnClearPendingOrders(bool clearAll)
		{
			if (this.OnClearPendingOrders != null)
			{
				this.OnClearPendingOrders(this, clearAll);
				return;
			}
			ControlHelper.ClearPendingOrders<object>(this, clearAll, 686, 681);
		}

		/// <summary>
		/// Computed on every read from the current SelectedSymbol value, so changing the selection
		/// changes the feed returned without any cached state here.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override IDataFeed Datafeed => PortfolioBook.GetDataFeed<SymbolSelection>(this.SelectedSymbol.Value, 566, 'ɬ');

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override SymbolSelection SymbolSelection
		{
			get
			{
				return this.SelectedSymbol.Value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override SymbolSelection MicroChartSymbol
		{
			get
			{
				return this.secondarySelection;
			}
			protected set
			{
				this.secondarySelection = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int Levels
		{
			get
			{
				return this.MaxDepthLevel;
			}
			// Routes the change through UpdateGridHeight so the grid is resized for the new number
			// of depth levels.
			set
			{
				this.UpdateGridHeight(value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Connected
		{
			get
			{
				return this.isEnabled;
			}
			set
			{
				this.isEnabled = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color BorderColor
		{
			get
			{
				// The colour is read from AmountOptions.mainPanel, the same control the setter
				// paints, not from this control.
				return global::Fendetix.Resources.Fendetix.GetBackColor<Control>(this.AmountOptions.mainPanel, 384, 385);
			}
			// Padding is set before the colour and depends on it: a transparent value gives
			// Padding(0), so content fills mainPanel. Any other colour, such as red, gives
			// Padding(3), which leaves a 3-pixel red band on every side that acts as the border.
			set
			{
				int padding;
				if (ControlHelper.ColorsEqual(value, ChartOrderPanel.GetTransparentColor('ź', 345), 322, 'Ů'))
				{
					padding = 0;
				}
				else
				{
					padding = 3;
				}
				ControlHelper.SetControlPadding<Control>(this.AmountOptions.mainPanel, new Padding(padding), 'ǥ', 399);
				this.AmountOptions.mainPanel.BackColor = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object RequestTag
		{
			get
			{
				// Tag is forwarded to AmountOptions.state, so this property never sets this
				// control's own Tag.
				return this.AmountOptions.state;
			}
			set
			{
				ApiExplorerForm obj = this;
				object tag = value;
				obj.AmountOptions.state = tag;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ProfitLossPrice ProfitLossPriceType
		{
			get
			{
				return this.profitLossLevel;
			}
			set
			{
				this.profitLossLevel = value;
			}
		}

		/// <summary>
		/// No value is stored here: both accessors go straight to PriceInput, so the property
		/// always reflects the price box's own popup side.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DataFeedUI.TextBoxPriceControl.PopupSide PricePopupSide
		{
			get
			{
				return ScopeMarkerAttribute.GetOpenPopupSide<DataFeedUI.TextBoxPriceControl>(this.PriceInput, 548, 583);
			}
			set
			{
				ScopeMarkerAttribute.SetOpenPopupSide<DataFeedUI.TextBoxPriceControl>(this.PriceInput, value, 619, 597);
			}
		}
	}
}
