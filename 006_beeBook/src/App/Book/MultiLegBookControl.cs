/*
 * Implements a Windows Forms order book for a multi-leg symbol, with its live values held in a
 * shared MultiLegState object whose thread-safe wrappers are created first in the constructor. The
 * constructor builds the designer layout and forces a window handle. It then picks colours from
 * the brightness of the Metro canvas colour, configures the grid as a read-only tree, fills the
 * order-type list and attaches every handler. Finally it posts a message to its own window. Most
 * properties simply forward to state, and the two Fire overrides route events to the multi-leg
 * handlers when any are attached, or to the base class otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using DataFeed;
using DataFeedUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;

using calneVo;
using zalneBex;
using beeUI;

namespace App.Book
{
	internal sealed partial class MultiLegBookControl : CtlBaseBook
	{
		/// <summary>
		/// Starts as null, not an empty list, so any reader has to handle a missing list.
		/// </summary>
		private readonly ThreadSafeObject<List<Guid>> pendingOrderIds = new ThreadSafeObject<List<Guid>>(null);
		/// <summary>
		/// Static, so one font object is shared by every instance of the control; only the size and
		/// style differ from the default UI font.
		/// </summary>
		private static readonly System.Drawing.Font headerFont =
			new System.Drawing.Font(UIExtensions.DefaultFont.Name, 11, System.Drawing.FontStyle.Regular);
		private bool isSubscribed = true;
		private int displayCount;
		private readonly ThreadSafeBool hasPendingOrders = new ThreadSafeBool(false);
		private readonly ThreadSafeObject<List<SingleRealMarketOrder>> marketOrders = new ThreadSafeObject<List<SingleRealMarketOrder>>(null);
		private readonly ThreadSafeBool isBusy = new ThreadSafeBool(false);

		/// <summary>
		/// Both sides start Neutral, the same initial value for bid and ask.
		/// </summary>
		private readonly ThreadSafeObject<BookHighlightStatus> bidHighlight = new ThreadSafeObject<BookHighlightStatus>(BookHighlightStatus.Neutral);
		private readonly ThreadSafeObject<BookHighlightStatus> askHighlight = new ThreadSafeObject<BookHighlightStatus>(BookHighlightStatus.Neutral);
		private BookSettingsControl settingsControl;
		/// <summary>
		/// These three colours are only defaults; the constructor replaces all of them based on the
		/// canvas brightness.
		/// </summary>
		private Color bidColor = Color.MediumSlateBlue;
		private Color askColor = Color.MediumVioletRed;
		private Color alternateTextColor = Color.Black;
		private beeBook.ButtonStyle buttonStyle;
		private bool isDirty;
		private bool isInitialized;
		private double? lastPrice;

		private IContainer components;
		private Panel contentPanel2;
		private Label bidLabel;
		private Label askLabel;
		private Label priceLabel;
		private Panel headerPanel;
		protected Label titleLabel;
		protected LabelX AveragePriceLabel;
		protected Label QuantityLabel;
		protected Label lastPriceLabel;
		private Panel contentPanel;
		protected Label LimitPriceLabel;
		private beeTableLayoutPanel layoutPanel;
		protected beeTableLayoutPanel buyButtonsLayout;
		private ButtonX buyButton;
		private Label orderLabel;
		private Label quantityLabel;
		protected ButtonX SubmitButton;
		protected IntegerInput QuantityInput;
		protected IntegerInput DisplayQuantityInput;
		private beeTableLayoutPanel inputTable;
		private ButtonX sellButton;
		private ButtonX cancelButton;
		protected TextBoxPriceControl priceBox;
		protected beeDoubleInput IncrementInput;
		protected Label ValueLabel;
		protected ComboBoxEx orderTypeCombo;
		private GridColumn priceColumn;
		private ToolStripMenuItem contextMenuItem;
		private ImageList imageList;
		private Panel leftPanel;
		private Panel bottomPanel;
		private Label cursorLabel;
		private Label buyPriceLabel;
		private Label headingLabel;
		private Line separatorLine;
		protected Label valueLabel;
		private Label sellPriceLabel;
		/// <summary>
		/// The constructor fills the thread-safe members of this object before anything else,
		/// because getters such as Datafeed and MidPrice dereference them without null checks.
		/// </summary>
		private beeBook.ButtonStyle.MultiLegState state = new beeBook.ButtonStyle.MultiLegState();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override IDataFeed Datafeed
		{
			get
			{
				// The data feed is chosen from the first leg only. If the symbol has no legs,
				// FirstOrDefault returns the default pair whose Key is null, so the getter returns
				// null rather than throwing.
				var symbol = state.SafeSymbol.Value;
				var symbolSelection = symbol == null ? null : symbol.FirstOrDefault<KeyValuePair<SymbolSelection, double>>().Key;

				return symbolSelection == null ? null : AvailableDataFeeds.GetBySymbolSelection(symbolSelection);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override MultiLegSymbol MLSymbol
		{
			get
			{
				return state.SafeSymbol.Value;
			}
			set
			{
				// The setter does not store the value directly; BindSymbol receives it, while the
				// getter reads state.SafeSymbol.
				BindSymbol(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool Connected
		{
			get
			{
				return state.IsActive;
			}
			set
			{
				state.IsActive = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ProfitLossPrice ProfitLossPriceType
		{
			get
			{
				return state.ProfitLoss;
			}
			set
			{
				state.ProfitLoss = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color BorderColor
		{
			get
			{
				return state.ResizePanel.BackColor;
			}
			set
			{
				// Color equality compares name and state as well as ARGB, so only the named
				// Transparent colour removes the padding. Any other colour, including a fully
				// transparent ARGB value, leaves a 3-pixel border.
				if (value == Color.FromName("Transparent"))
				{
					state.ResizePanel.Padding = new System.Windows.Forms.Padding(0);
				}
				else
				{
					state.ResizePanel.Padding = new System.Windows.Forms.Padding(3);
				}

				state.ResizePanel.BackColor = value;

				// The spacer is reset to the canvas colour on every set, so the border colour
				// shows only in the resize panel's padding.
				state.SpacerPanel.BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override object RequestTag
		{
			get
			{
				return state.Tag;
			}
			set
			{
				state.Tag = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private double MidPrice
		{
			get
			{
				// Bid is read from SafeAverage and ask from SafeTotal. For example, bid 10 and ask
				// 10.5 give 10.25, while a NaN bid returns the ask as is. Both start as NaN, so
				// the result is NaN until a value arrives. An infinite ask falls back to the bid,
				// but an infinite bid is not checked.
				double bid = state.SafeAverage.Value;
				double ask = state.SafeTotal.Value;
				if (double.IsNaN(bid))
					return ask;
				if (double.IsNaN(ask) || double.IsInfinity(ask))
					return bid;
				return (bid + ask) * 0.5;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override TextBoxPriceControl.PopupSide PricePopupSide
		{
			get
			{
				return priceBox.PopupSideInternal;
			}
			set
			{
				priceBox.PopupSideInternal = value;
			}
		}

		public MultiLegBookControl()
		{
			// These must exist before InitializeComponent, since any getter reached during layout
			// would otherwise dereference null; the HighlightColor set here is overwritten further
			// down.
			state.SafeSymbol = new ThreadSafeObject<MultiLegSymbol>(null);
			state.SafePosition = new ThreadSafeObject<OpenPosition>(null);
			state.SafeFlag = new ThreadSafeBool(false);
			state.SafeTotal = new ThreadSafeDouble(double.NaN);
			state.SafeAverage = new ThreadSafeDouble(double.NaN);
			state.HighlightColor = Color.White;
			state.Caption = string.Empty;
			state.ProfitLoss = ProfitLossPrice.MEDIAN;

			InitializeComponent();
			// CreateControl, CreateHandle and reading Handle ensure the window handle exists
			// before PostMessage targets it at the end of the constructor.
			CreateControl();

			if (!IsHandleCreated)
				CreateHandle();

			IntPtr intPtr = Handle;

			bidColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;

			// Brightness runs from 0 to 1. A white canvas (1.0) gives MediumVioletRed with black
			// highlight and text, while a dark canvas such as 0.2 gives HotPink with white
			// highlight and text.
			var measure = bidColor.GetBrightness();
			askColor = measure > 0.5 ?
				Color.MediumVioletRed
				: Color.HotPink;

			state.HighlightColor = measure > 0.5 ?
				Color.Black
				: Color.White;

			alternateTextColor = measure > 0.5 ?
				Color.Black
				: Color.White;

			// The grid is read-only with single-cell selection, and square tree buttons appear on
			// the primary grid only.
			state.Grid.Font = Font;
			state.Grid.TabStop = false;
			state.Grid.PrimaryGrid.ShowRowHeaders = false;
			state.Grid.PrimaryGrid.ColumnHeader.RowHeight = 22;
			state.Grid.PrimaryGrid.AllowEdit = false;
			state.Grid.PrimaryGrid.Expanded = true;
			state.Grid.PrimaryGrid.MultiSelect = false;
			state.Grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
			state.Grid.ExpandButtonType = ExpandButtonType.None;
			state.Grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			state.Grid.PrimaryGrid.ShowTreeButtons = true;
			state.Grid.PrimaryGrid.ShowTreeLines = true;
			state.Grid.PrimaryGrid.UseAlternateRowStyle = true;

			state.Grid.GetCellStyle += OnGridGetCellStyle;

			// The price and time columns exist in the layout but start hidden.
			priceColumn.Visible = false;
			state.TimeColumn.Visible = false;

			// Zero is the lowest value the increment input allows.
			IncrementInput.MinValue = 0;
			IncrementInput.Increment = 1;
			IncrementInput.AutoSetIncrement = true;
			IncrementInput.AutoSetDisplayFormat = true;

			// Every OrderType value is added in enum order. The first one is selected before the
			// handler is attached, so this initial selection does not raise OnOrderTypeChanged.
			orderTypeCombo.Items.Clear();
			foreach (OrderType orderType in Enum.GetValues(typeof(OrderType)))
				orderTypeCombo.Items.Add(orderType);
			if (orderTypeCombo.Items.Count > 0)
				orderTypeCombo.SelectedIndex = 0;
			orderTypeCombo.SelectedIndexChanged += OnOrderTypeChanged;

			buyButton.ColorTable = eButtonColor.Flat;
			state.CloseButton.ColorTable = eButtonColor.Flat;
			buyButton.HotTrackingStyle = eHotTrackingStyle.Color;
			state.CloseButton.HotTrackingStyle = eHotTrackingStyle.Color;

			// The hand cursor marks these labels as clickable; their Click handlers follow.
			buyPriceLabel.Cursor = Cursors.Hand;
			cursorLabel.Cursor = Cursors.Hand;
			buyPriceLabel.Click += OnLimitPriceChanged;
			cursorLabel.Click += OnStopPriceChanged;

			IncrementInput.ValueChanged += OnStopPriceInputChanged;
			priceBox.TextChanged += OnRefreshRequested;
			QuantityInput.ValueChanged += OnQuantityInputChanged;
			DisplayQuantityInput.ValueChanged += OnDisplayQuantityChanged;
			priceBox.OnValueChanged += OnLoaded;

			sellPriceLabel.Text = string.Empty;
			state.ValueLabel.Text = string.Empty;
			LimitPriceLabel.Text = string.Empty;

			LimitPriceLabel.Click += ApplyLimitPrice;
			QuantityLabel.Click += ApplyStopPrice;

			SubmitButton.CheckedChanged += OnButtonColorsChanged;
			state.ContextMenu.Opening += OnContextMenuOpening;
			state.PasteItem.Click += SetHighlightTwo;
			state.DeleteItem.Click += SetHighlightNone;
			state.EditItem.Click += SetHighlightOne;
			state.RefreshItem.Click += SetHighlightThree;
			state.ExportItem.Click += SetHighlightSix;
			titleLabel.Click += OnShowContextMenu;
			contextMenuItem.Click += OnOpenOrderManager;
			buyButton.Click += HandleSubmitOrderClick;
			state.CloseButton.Click += HandleSellOrderClick;
			cancelButton.Click += HandleClearPendingClick;
			sellButton.Click += OnEditOrderClick;
			state.ActionButton.Click += HandlePlaceOrderClick;
			buyButton.MouseEnter += OnNativeCommand1032;
			buyButton.MouseLeave += OnNativeCommand1033;
			state.CloseButton.MouseEnter += OnNativeCommand1034;
			state.CloseButton.MouseLeave += OnNativeCommand1035;

			// Assigning an empty ContextMenu means right-clicking these inputs shows no menu
			// items.
			IncrementInput.ContextMenu = new ContextMenu();
			DisplayQuantityInput.ContextMenu = new ContextMenu();
			QuantityInput.ContextMenu = new ContextMenu();

			// The handler is called directly with a null sender, so the initial button colours
			// match SubmitButton's checked state before it is ever toggled.
			UpdateButtonStyles2();
			SubmitButton.ColorTable = eButtonColor.Flat;
			OnButtonColorsChanged(null, EventArgs.Empty);
			// The message is posted rather than sent, so it is handled by the message loop after
			// the constructor has returned.
			UIExtensions.PostMessage(HWND, 1031u, IntPtr.Zero, IntPtr.Zero);
		}

		[System.Security.SecuritySafeCritical]
		static MultiLegBookControl()
		{
			// Runs once per type, before the first instance is built, so the shared button styles
			// are ready for every control.
			beeBook.ButtonsStyles.Initialize();
		}

		protected override bool FireOnPlaceOrder(MultiLegOrderRequest enableFast, double wbprice = default(double))
		{
			// When OnPlaceOrderMultiLeg has subscribers, its return value is the result and the
			// base path is skipped. Otherwise the request is cast to OrderRequest and handed to
			// the base implementation.
			return OnPlaceOrderMultiLeg != null ?
				OnPlaceOrderMultiLeg(this, enableFast, wbprice) : base.FireOnPlaceOrder((OrderRequest)enableFast, wbprice);
		}

		protected override void FireOnClearPendingOrders(bool replaceOpenOrders)
		{
			// Same routing as order placement: the multi-leg event receives the flag when
			// subscribed, otherwise the base class does.
			if (OnClearPendingOrders != null)
				OnClearPendingOrders(this, replaceOpenOrders);
			else
				base.FireOnClearPendingOrders(replaceOpenOrders);
		}
	}
}
