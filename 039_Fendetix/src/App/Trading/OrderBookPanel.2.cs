/*
 * Sets up an order book panel. The constructor gives its shared state thread-safe holders with
 * null or NaN defaults, gives the control a window handle, wires menus, buttons, inputs and two
 * virtual-mode grids to their handlers, and starts a refresh timer that is disabled. Dispose
 * pauses and disconnects the panel, then stops that timer. WndProc turns custom window messages
 * 1025 to 1037 into UI update calls, so any code holding WindowHandle can queue work on the thread
 * that owns the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Trading;

internal sealed partial class OrderBookPanel : CtlBaseBook
{
	public OrderBookPanel(FendetixClient service)
	{
		// Every shared field is given a value before InitializeComponent runs, so handlers fired
		// during designer setup never find these holders null.
		BookData = new Fendetix.Resources.beeBook.BookPanelStyle();
		SelectionLock = new ThreadSafeObject<SymbolSelection>(null);
		CurrentPosition = new ThreadSafeObject<OpenPosition>(null);
		DepthLevels = 5;
		MaxRows = 5;
		Caption = Convert.ToString(1L);
		IsConnected = true;
		SessionId = Guid.Empty;
		LastTick = new ThreadSafeObject<Tick>(null);
		AskTick = new ThreadSafeObject<Tick>(null);
		PriceHistory = new List<double>();
		// NaN here, and in the thread-safe doubles below, is the starting value for prices that
		// have not been set yet.
		AskPrice = double.NaN;
		LastUpdate = DateTime.MinValue;
		LevelSource = new ThreadSafeObject<BookState>(new BookState());
		HighlightColor = Color.FromArgb(90, 90, 90);
		IsBusy = new ThreadSafeBool(false);
		IsDisposing = new ThreadSafeBool(false);
		BidValue = new ThreadSafeDouble(double.NaN);
		PriceSlot = new ThreadSafeDouble(double.NaN);
		LastPriceValue = new ThreadSafeDouble(double.NaN);
		Depth = new MarketDepth();
		InitializeComponent();
		// The handle must exist before it is wrapped in WindowHandle, because the messages handled
		// in WndProc are posted to that handle.
		CreateControl();
		if (!IsHandleCreated)
		{
			CreateHandle();
		}
		WindowHandle = new HandleRef(this, Handle);
		cellCache = service;
		gridMenu.Opening += OnGridMenuOpening;
		pasteMenuItem.Click += OnPasteMenuClicked;
		deleteMenuItem.Click += OnDeleteMenuClicked;
		BookData.SaveLayoutMenuItem.Click += OnSaveLayoutClicked;
		BookData.LoadLayoutMenuItem.Click += OnLoadLayoutClicked;
		BookData.ResetLayoutMenuItem.Click += OnResetLayoutClicked;
		BookData.SettingsMenuItem.Click += OnSettingsClicked;
		refreshButton2.Click += PlaceSellOrder;
		closeButton.Click += PlaceOrder;
		clearButton.Click += EditPendingOrder;
		cancelAllButton.Click += ConfirmClearOrders;
		refreshButton.Click += PlaceMarketOrder;
		CloseButton.CheckedChanged += ThemeSelectionChanged;
		askLabel.Click += OnHeaderClicked;
		BookData.ApplyButton.Click += OnApplyClicked;
		spreadPanel.Click += OnSpreadClicked;
		BookData.HeaderPanel.Click += OnHeaderClicked;
		TitleLabel.Click += OnHeaderClicked;
		bidPanel2.Click += OnPriceClicked;
		PriceLabel.Click += OnPriceClicked;
		SymbolCombo.SelectedIndexChanged += OnSymbolChanged;
		closeButton2.Click += OnRefreshDisplay;
		BookData.ConfirmCheckBox.CheckedChanged += OnConfirmChanged;
		BookData.OptionCheckBox.CheckedChanged += OnOptionChanged;
		Click += OnPanelClicked;
		// OrderType values are listed and the first one is selected before OnOrderTypeChanged is
		// attached, so building the panel does not fire that handler.
		OrderTypeCombo.Items.Clear();
		foreach (OrderType orderType in Enum.GetValues(typeof(OrderType)))
		{
			OrderTypeCombo.Items.Add(orderType);
		}
		if (OrderTypeCombo.Items.Count > 0)
		{
			OrderTypeCombo.SelectedIndex = 0;
		}
		OrderTypeCombo.SelectedIndexChanged += OnOrderTypeChanged;
		AmountInput.Validating += OnValidating;
		AmountInput.ValueChanged += OnAmountChanged;
		PriceInput.ValueChanged += OnRefreshRequested;
		LowerBoundInput.ValueChanged += OnMinQuantityChanged;
		MaxQuantityInput.ValueChanged += OnMaxQuantityChanged;
		CurrentSelection = null;
		Modified = false;
		sizePanel.Text = LastPrice2.ToString(string.Empty);
		bidLabel.Text = Fendetix.Resources.beeBook.EmptyText();
		CellStyles.Text = string.Empty;
		bidLabel.Visible = true;
		CellStyles.Visible = true;
		emptyLabel.Text = Fendetix.Resources.beeBook.EmptyText();
		bidLabel.Text = Fendetix.Resources.beeBook.BidText();
		FooterLabel.Text = string.Empty;
		ProfitLossPriceType = ProfitLossPrice.MarkPrice;
		// The orders grid is styled as read-only with single selection and no row headers; the
		// price grid below is given the same settings.
		beeUI.GridStyle.SetSuperGridStyle(OrdersGrid, OrdersGrid.Font);
		OrdersGrid.AllowDrop = false;
		OrdersGrid.PrimaryGrid.ShowRowHeaders = false;
		OrdersGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
		OrdersGrid.PrimaryGrid.AllowEdit = false;
		OrdersGrid.PrimaryGrid.ReadOnly = true;
		OrdersGrid.PrimaryGrid.MultiSelect = false;
		OrdersGrid.CellClick += OnOrdersGridCellClick;
		OrdersGrid.Enter += OnOrdersGridEnter;
		OrdersGrid.ColumnHeaderDoubleClick += OnOrdersGridHeaderDoubleClick;
		OrdersGrid.CellActivated += OnOrdersGridCellActivated;
		UpdateDepthLayout();
		// The layout is refreshed and five rows are requested before virtual mode is switched on.
		// Virtual rows then take the grid's default row height.
		RefreshRowCount(5);
		OrdersGrid.PrimaryGrid.VirtualRowHeight = OrdersGrid.PrimaryGrid.DefaultRowHeight;
		OrdersGrid.PrimaryGrid.VirtualMode = true;
		OrdersGrid.LoadVirtualRow += SetRowTag;
		OrdersGrid.GetCellValue += HandleGetCellValue;
		OrdersGrid.GetCellFormattedValue += FormatCellValue;
		OrdersGrid.GetCellStyle += ApplyCellStyle;
		// Each orders-grid column stores a DOMColumns value in its Tag.
		OrderStatusColumn.Tag = DOMColumns.BidOrders;
		ColumnQuantity.Tag = DOMColumns.BidSize;
		OrderTimeColumn.Tag = DOMColumns.Price;
		AmountColumn.Tag = DOMColumns.AskSize;
		OrderIdColumn.Tag = DOMColumns.AskOrders;
		PriceColumn.Tag = DOMColumns.Volume;
		StatusColumn.Tag = DOMColumns.ProfitLoss;
		beeUI.GridStyle.SetSuperGridStyle(PriceGrid, PriceGrid.Font);
		PriceGrid.AllowDrop = false;
		PriceGrid.PrimaryGrid.ShowRowHeaders = false;
		PriceGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
		PriceGrid.PrimaryGrid.AllowEdit = false;
		PriceGrid.PrimaryGrid.ReadOnly = true;
		PriceGrid.PrimaryGrid.MultiSelect = false;
		PriceGrid.Enter += OnPriceGridEnter;
		PriceGrid.CellActivated += OnPriceGridCellActivated;
		PriceGrid.GetCellFormattedValue += FormatCellValue2;
		// Size cells draw images from iconList, stretched to fill the cell.
		sizeColumn.RenderType = typeof(ImageGridCell);
		sizeColumn.RenderParams = new object[2] { iconList, ImageSizeMode.StretchImage };
		PriceGrid.PrimaryGrid.VirtualMode = true;
		PriceGrid.LoadVirtualRow += AssignRowItem;
		PriceGrid.GetCellValue += GetCellValue;
		AmountInput.ContextMenu = new ContextMenu();
		MaxQuantityInput.ContextMenu = new ContextMenu();
		LowerBoundInput.ContextMenu = new ContextMenu();
		closeButton.ColorTable = eButtonColor.Flat;
		refreshButton2.ColorTable = eButtonColor.Flat;
		closeButton.HotTrackingStyle = eHotTrackingStyle.Image;
		refreshButton2.HotTrackingStyle = eHotTrackingStyle.Image;
		// Hovering over the two flat order buttons runs these enter and leave handlers, and the
		// hot-tracking style is set to image.
		closeButton.MouseEnter += OnQuickOrderClicked;
		closeButton.MouseLeave += OnCancelAllClicked;
		refreshButton2.MouseEnter += OnCloseClicked;
		refreshButton2.MouseLeave += OnResetClicked;
		ApplyButtonStyles();
		CloseButton.ColorTable = eButtonColor.Flat;
		// Called directly with a null sender to apply the current check state once at startup.
		ThemeSelectionChanged(null, EventArgs.Empty);
		HighlightColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
		// A canvas luminance of 127 or less gets a yellow chart line and a white control-box
		// image. A higher luminance gets midnight blue and black, so lines stay readable on both
		// dark and light themes.
		int num = HighlightColor.Luminance();
		DepthChart.LineChartStyle.LineColor = ((num <= 127) ? Color.Yellow : Color.MidnightBlue);
		DepthChart.BackColor = HighlightColor;
		mainPanel.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
		BookData.Ⴀ.TabStripColor.Background.Colors = new Color[1] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
		BookData.Ⴀ.TabStripColor.ControlBoxDefault.Image = ((num <= 127) ? Color.White : Color.Black);
		BookData.Ⴀ.SelectedTabIndex = 0;
		// A due time and period of -1 (infinite) create the timer stopped; OnRefreshTimer runs
		// only after something calls Change on it.
		RefreshTimer = new System.Threading.Timer(OnRefreshTimer, null, -1, -1);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The panel is paused and disconnected first, so no new updates arrive while its parts
			// are torn down.
			IsPaused = true;
			Disconnect();
			// The field is cleared before the timer is disposed, so code that reads RefreshTimer
			// afterwards sees null instead of a disposed timer. Change(-1, -1) halts further
			// callbacks before Dispose is called.
			System.Threading.Timer timer = RefreshTimer;
			RefreshTimer = null;
			if (timer != null)
			{
				timer.Change(-1, -1);
				timer.Dispose();
			}
			if (components != null)
			{
				components.Dispose();
				components = null;
			}
		}
		base.Dispose(disposing);
	}

	protected override void WndProc(ref Message m)
	{
		// Each message number from 1025 to 1037 is handled here and not passed to the base class;
		// any other message goes to base.WndProc.
		switch (m.Msg)
		{
		case 1025:
			// The open position for the selected symbol is requested asynchronously, with
			// binder.BindPosition as the callback. PositionId is set to Guid.Empty first and then
			// replaced with the value the request call returns.
			if (Datafeed != null)
			{
				OpenPositionBinder binder = new OpenPositionBinder();
				binder.Owner = this;
				binder.PositionId = Guid.Empty;
				binder.PositionId = Datafeed.GetOpenPositionBySymbolAsync(SelectionLock.Value, binder.BindPosition);
			}
			break;
		case 1026:
			// The current tick is applied only if it is a Tick, but the display is refreshed
			// either way.
			if (SymbolSelection.CurrentTick is Tick tick)
			{
				ApplyTick(tick);
			}
			OnRefreshDisplay(this, EventArgs.Empty);
			break;
		case 1027:
			UpdateDepthLayout();
			break;
		case 1028:
			OnOrdersGridEnter(this, EventArgs.Empty);
			break;
		case 1029:
			OnPriceGridEnter(this, EventArgs.Empty);
			break;
		case 1030:
			RefreshSpreadDisplay();
			break;
		case 1031:
			UpdatePositionDisplay(this, EventArgs.Empty);
			break;
		case 1032:
			UpdateOrdersDisplay(this, EventArgs.Empty);
			break;
		case 1033:
			UpdateBalanceDisplay(this, EventArgs.Empty);
			break;
		case 1034:
			UpdateStatusDisplay(this, EventArgs.Empty);
			break;
		case 1035:
			UpdateOrderButtonStyles();
			break;
		case 1036:
			ProcessGridRows();
			break;
		case 1037:
		{
			// A null or non-TimeAndSales value gives a row count of zero.
			TimeAndSales timeAndSales = SymbolSelection.TimeAndSales as TimeAndSales;
			// Setting the count to zero and then to the new count makes the virtual grid drop its
			// loaded rows and request them again. For example, going from 40 rows to 40 rows still
			// reloads all 40.
			PriceGrid.PrimaryGrid.VirtualRowCount = 0;
			PriceGrid.PrimaryGrid.VirtualRowCount = ((timeAndSales != null) ? timeAndSales.Count : 0);
			// Posting 1029 runs OnPriceGridEnter after this message has been handled, not inside
			// it.
			UIExtensions.PostMessage(WindowHandle, 1029u, IntPtr.Zero, IntPtr.Zero);
			break;
		}
		default:
			base.WndProc(ref m);
			break;
		}
	}
}
