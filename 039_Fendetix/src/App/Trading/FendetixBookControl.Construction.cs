/*
 * Builds a trading book control that shows orders in one virtual grid and time-and-sales rows in a
 * second, with buttons, combos and numeric inputs for placing and editing orders. The constructor
 * sets the shared state, registers every UI handler, fills the order-type combo, configures both
 * grids and colours the depth chart. Window messages 1025 to 1037 (WM_USER + 1 to + 13) posted to
 * WindowHandle run refresh steps on the control's window thread, and one step queues the next.
 * Dispose releases the refresh timer and the designer components.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using beeUI;

namespace App.Trading
{
	internal sealed partial class FendetixBookControl : CtlBaseBook
	{
		/// <summary>
		/// The argument is expected to be a FendetixSocketClient. The "as" cast stores null in
		/// SideColumn.Form when it is anything else.
		/// </summary>
		public FendetixBookControl(FendetixSocketClient v)
		{
			// Thread-shared values are wrapped in ThreadSafe types. Prices start as NaN and
			// LastUpdate as DateTime.MinValue, so "no data yet" differs from a real zero price or
			// time.
			this.SideColumn = new OptionChainForm.ControlFields();
			this.SelectedSymbol = new ThreadSafeObject<SymbolSelection>(null);
			this.OpenPosition = new ThreadSafeObject<OpenPosition>(null);
			this.Precision = 5;
			this.Decimals = 5;
			this.Caption = LoginPanel.DecodeResourceStringWithForm(788259082, null, null, 2);
			this.ConfirmPending = true;
			this.SessionId = Guid.Empty;
			this.LastTick = new ThreadSafeObject<Tick>(null);
			this.LatestTick = new ThreadSafeObject<Tick>(null);
			this.PriceHistory = new List<double>();
			this.LastPrice = double.NaN;
			this.LastUpdate = DateTime.MinValue;
			this.CaptureState = new ThreadSafeObject<FendetixBookControl.ItemState>(new FendetixBookControl.ItemState());
			this.HighlightColor = Color.FromArgb(90, 90, 90);
			this.IsRunning = new ThreadSafeBool(false);
			this.IsConnected = new ThreadSafeBool(false);
			this.BidPrice = new ThreadSafeDouble(double.NaN);
			this.AskPrice = new ThreadSafeDouble(double.NaN);
			this.LastTradePrice = new ThreadSafeDouble(double.NaN);
			this.Depth = new MarketDepth();
			// InitializeComponent has to run before anything below, because every control that
			// gets a handler or setting here is created by it.
			this.InitializeComponent();
			OrderAmountRequest.InitializeControl<Control>(this, 758, 717);
			if (!ControlHelper.IsControlUsable<Control>(this, 380, 'Ś'))
			{
				base.CreateHandle();
			}
			// WindowHandle pairs the window handle with this control, so later PostMessage calls
			// such as the one in case 1037 reach this control's WndProc. The handle must exist by
			// this point.
			this.WindowHandle = new HandleRef(this, base.Handle);
			IDisposable disposable = v;
			// The "as" cast yields null when v is not a FendetixSocketClient, so SideColumn.Form
			// can be null.
			this.SideColumn.Form = (disposable as FendetixSocketClient);
			SymbolMapper2.AddOpeningHandler<ToolStripDropDown, CancelEventHandler>(this.rowMenu, new CancelEventHandler(this.OnRowMenuOpening), 'ť', 281);
			KeyValueGridControl.AddItemClickHandler<EventHandler, ToolStripItem>(this.copyMenuItem, new EventHandler(this.OnCopyMenuItemClick), 'Ϩ', 'Ϙ');
			KeyValueGridControl.AddItemClickHandler<EventHandler, ToolStripItem>(this.cancelMenuItem, new EventHandler(this.OnCancelMenuItemClick), 'İ', 'Ā');
			KeyValueGridControl.AddItemClickHandler<EventHandler, ToolStripItem>(this.menuItem3, new EventHandler(this.OnPasteMenuItemClick), 'Α', 'Ρ');
			KeyValueGridControl.AddItemClickHandler<EventHandler, ToolStripItem>(this.modifyMenuItem, new EventHandler(this.OnModifyMenuItemClick), 'ȥ', 'ȕ');
			KeyValueGridControl.AddItemClickHandler<EventHandler, ToolStripItem>(this.menuItem5, new EventHandler(this.OnClearMenuItemClick), 'ˀ', '˰');
			KeyValueGridControl.AddItemClickHandler<EventHandler, ToolStripItem>(this.ordersMenuItem, new EventHandler(this.OnRemoveMenuItemClick), 'Ƚ', 'ȍ');
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.ResetButton, new EventHandler(this.OnPlaceSellOrderClicked), 887, 887);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.orderButton, new EventHandler(this.OnPlaceBuyOrderClicked), 263, 263);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.rightButton, new EventHandler(this.OnEditLastOrderClicked), 734, 734);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.closeButton, new EventHandler(this.OnClearPendingOrdersClicked), 491, 491);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.middleButton, new EventHandler(this.OnPlaceMarketOrderClicked), 198, 198);
			OptionChainForm.AddButtonClickHandler<EventHandler, DevComponents.DotNetBar.ButtonX>(this.ActionButton, new EventHandler(this.OnActionButtonClick), 751, 'ʡ');
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.askLabel, new EventHandler(this.ShowAveragePrice), 763, 763);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.headerLabel, new EventHandler(this.OnStrikeLabelClick), 0, 0);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.valuePanel1, new EventHandler(this.LoadValueFromEditor), 311, 311);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.valuePanel3, new EventHandler(this.ShowAveragePrice), 481, 481);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.TitleLabel2, new EventHandler(this.ShowAveragePrice), 65, 65);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.valuePanel4, new EventHandler(this.SyncPriceInput), 654, 654);
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.BidLabel2, new EventHandler(this.SyncPriceInput), 776, 776);
			ControlHelper.AddSelectedIndexChangedHandler<EventHandler, ComboBox>(this.SymbolCombo, new EventHandler(this.OnSymbolComboChanged), 765, '˒');
			OptionChainForm.AddClickHandler<EventHandler, Control>(this.symbolButton, new EventHandler(this.OnCopyButtonClick), 621, 621);
			HistoryParametersControl.AddCheckedChangedHandler<EventHandler, DevComponents.DotNetBar.Controls.CheckBoxX>(this.optionCheck, new EventHandler(this.OnShowOptionsCheckChanged), 338, 288);
			HistoryParametersControl.AddCheckedChangedHandler<EventHandler, DevComponents.DotNetBar.Controls.CheckBoxX>(this.AutoScrollCheck, new EventHandler(this.OnAutoScrollCheckChanged), 19, 97);
			TradingSessionSelection.AddControlHandler<EventHandler, Control>(this, new EventHandler(this.StartRefreshTimer), 146, 201);
			// The combo is cleared and then filled with every OrderType enum value, so the order
			// types appear in the order they are declared in the enum.
			Fendetix.Resources.Fendetix.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.SymbolComboBox, '\u000B', 115).Clear();
			IEnumerator enumerator = (IEnumerator)TradingSessionSelection.GetItemEnumerator<Array>(ChartOrderPanel.GetEnumValues<Type>(typeof(OrderType), 1020, 958), 'ù', 194);
			try
			{
				while (enumerator.MoveNext())
				{
					OrderType orderType = (OrderType)enumerator.Current;
					Fendetix.Resources.Fendetix.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.SymbolComboBox, 'Ĝ', 356).Add(orderType);
				}
			}
			finally
			{
				// This finally block does what a foreach would do: it disposes the enumerator only
				// when it implements IDisposable.
				IDisposable enumeratorDisposable = enumerator as IDisposable;
				if (enumeratorDisposable != null)
				{
					enumeratorDisposable.Dispose();
				}
			}
			// Index 0 is chosen only when at least one item was added, so an empty OrderType list
			// never gets an out-of-range index.
			if (Fendetix.Resources.Fendetix.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.SymbolComboBox, '°', 200).Count > 0)
			{
				ControlHelper.SetSelectedIndex<ListControl>(this.SymbolComboBox, 0, 457, 413);
			}
			// OnOrderTypeChanged is attached only after the list is filled and the first item
			// selected, so those setup steps happen before this handler is registered.
			ControlHelper.AddSelectedIndexChangedHandler<EventHandler, ComboBox>(this.SymbolComboBox, new EventHandler(this.OnOrderTypeChanged), 675, 'ʌ');
			StringResolver.AddValidatingHandler<CancelEventHandler, Control>(this.OrderQuantityInput, new CancelEventHandler(this.ValidatePrice), '͒', '̝');
			StringResolver.AddValueChangedHandler<DevComponents.Editors.NumericInputBase, EventHandler>(this.OrderQuantityInput, new EventHandler(this.OnPriceInputLeave), 887, '̵');
			OrderAmountRequest.AddPriceChangedHandler<EventHandler, TextBoxPriceControl>(this.PriceInput, new EventHandler(this.OnRefreshRequested), 1000, 900);
			StringResolver.AddValueChangedHandler<DevComponents.Editors.NumericInputBase, EventHandler>(this.QuantityInput2, new EventHandler(this.OnMinQuantityChanged), 572, 'ɾ');
			StringResolver.AddValueChangedHandler<DevComponents.Editors.NumericInputBase, EventHandler>(this.QuantityInput, new EventHandler(this.OnMaxQuantityChanged), 933, 'ϧ');
			// The control starts with no current symbol and in the disconnected state, whatever
			// the socket client passed in.
			this.CurrentSymbol = null;
			OrderAmountRequest.SetConnectedState<CtlBaseBook>(this, false, 513, 605);
			ChartOrderPanel.SetControlText<Control, string>(this.valueLabel, Fendetix.Resources.Fendetix.FormatCurrency<string>(this.ChartPrice, string.Empty, '\u009F', 245), 606, 'ɼ');
			ChartOrderPanel.SetControlText<Control, string>(this.captionLabel2, Fendetix.Resources.beeBook.GetTextN(), 798, '̼');
			ChartOrderPanel.SetControlText<Control, string>(this.ContentPanel2, string.Empty, 697, 'ʛ');
			SymbolMapper2.SetVisible<Control>(this.captionLabel2, true, 241, 252);
			SymbolMapper2.SetVisible<Control>(this.ContentPanel2, true, 386, 399);
			ChartOrderPanel.SetControlText<Control, string>(this.noteLabel, Fendetix.Resources.beeBook.GetTextN(), 105, 'K');
			ChartOrderPanel.SetControlText<Control, string>(this.captionLabel2, Fendetix.Resources.beeBook.GetFendetixTimeResponseText(), 44, '\u000E');
			ChartOrderPanel.SetControlText<Control, string>(this.AmountLabel, string.Empty, 751, 'ˍ');
			TradingSessionSelection.SetProfitLossPriceType<CtlBaseBook>(this, ProfitLossPrice.TickSize, 'Ƽ', 'ǋ');
			TradingSessionSelection.SetGridFont<SuperGridControl, Font>(this.OrderGrid, ControlHelper.GetControlFont<Control>(this.OrderGrid, '˂', 'ʶ'), 721, 'ʄ');
			TradingSessionSelection.ApplyControlState<Control>(this.OrderGrid, false, 'ļ', 'Ċ');
			PortfolioBook.SetGridPanelOptions<GridPanel>(SymbolMapper2.GetPrimaryGrid<SuperGridControl>(this.OrderGrid, 265, 'Ŝ'), false, 909, 961);
			LoginPanel.SetRowHeight<GridColumnHeader>(OptionChainForm.GetColumnHeader<GridPanel>(SymbolMapper2.GetPrimaryGrid<SuperGridControl>(this.OrderGrid, 327, 'Ē'), 461, 408), 22, 721, 763);
			ScopeMarkerAttribute.SetGridPanelFlags<GridPanel>(SymbolMapper2.GetPrimaryGrid<SuperGridControl>(this.OrderGrid, 847, '̚'), false, 'ǎ', 497);
			PortfolioBook.SetGridContainerOptions<GridContainer>(SymbolMapper2.GetPrimaryGrid<SuperGridControl>(this.OrderGrid, 512, 'ɕ'), true, 356, 337);
			OptionChainForm.SetGridMultiSelect<GridPanel>(SymbolMapper2.GetPrimaryGrid<SuperGridControl>(this.OrderGrid, 33, 't'), false, 440, 'ǆ');
			this.OrderGrid.CellClick += new EventHandler<GridCellClickEventArgs>(this.OnGridCellClick);
			TradingSessionSelection.AddControlHandler<EventHandler, Control>(this.OrderGrid, new EventHandler(this.RefreshOrders), 153, 197);
			this.OrderGrid.ColumnHeaderDoubleClick += new EventHandler<GridColumnHeaderDoubleClickEventArgs>(this.OnOrderColumnHeaderDoubleClick);
			this.OrderGrid.CellActivated += new EventHandler<GridCellActivatedEventArgs>(this.OnOrderCellActivated);
			// Columns are sized and the row count set to 5 before virtual mode is switched on
			// below.
			this.ResizeGridColumns();
			this.SetRowCount(5);
			StringResolver.SetVirtualRowHeight<GridPanel>(SymbolMapper2.GetPrimaryGrid<SuperGridControl>(this.OrderGrid, 503, 'Ƣ'), ChartOrderPanel.GetGridMetric<GridPanel>(SymbolMapper2.GetPrimaryGrid<SuperGridControl>(this.OrderGrid, 940, 'Ϲ'), '͝', 831), 788, 768);
			// In virtual mode the order grid holds no row objects of its own. Rows and cell values
			// come on demand from TagGridRowIndex, OnGetCellValue, FormatCellValue and StyleCell.
			OrderAmountRequest.SetVirtualMode<GridPanel>(SymbolMapper2.GetPrimaryGrid<SuperGridControl>(this.OrderGrid, 996, 'α'), true, 'Ơ', 'Ƨ');
			this.OrderGrid.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(this.TagGridRowIndex);
			this.OrderGrid.GetCellValue += new EventHandler<GridGetCellValueEventArgs>(this.OnGetCellValue);
			this.OrderGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.FormatCellValue);
			this.OrderGrid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(this.StyleCell);
			// Each order column is tagged with a DOMColumns value, which ties the grid column to a
			// book column identifier without relying on its position.
			ControlHelper.SetElementTag<GridElement, object>(this.OrderStatusColumn, DOMColumns.DOMColumnVL, 108, 15);
			ControlHelper.SetElementTag<GridElement, object>(this.OrderTypeColumn, CtlBaseBook.DOMColumns.DOMColumnVB, 785, 882);
			ControlHelper.SetElementTag<GridElement, object>(this.OrderTimeColumn, CtlBaseBook.DOMColumns.DOMColumnBQ, 101, 6);
			ControlHelper.SetElementTag<GridElement, object>(this.OrderPriceColumn, CtlBaseBook.DOMColumns.DOMColumnBP, 51, 80);
			ControlHelper.SetElementTag<GridElement, object>(this.OrderIdColumn, CtlBaseBook.DOMColumns.DOMColumnAP, 617, 522);
			ControlHelper.SetElementTag<GridElement, object>(this.OrderSideColumn, CtlBaseBook.DOMColumns.DOMColumnAQ, 492, 399);
			ControlHelper.SetElementTag<GridElement, object>(this.OrderQuantityColumn, CtlBaseBook.DOMColumns.DOMColumnAL, 141, 238);
			// The time-and-sales grid is read-only, single-select and shows no row headers. Its
			// rows are also virtual and are supplied by FillVirtualRow and SupplyCellValue.
			GridStyle.SetSuperGridStyle(this.MainGrid, this.MainGrid.Font);
			this.MainGrid.AllowDrop = false;
			this.MainGrid.PrimaryGrid.ShowRowHeaders = false;
			this.MainGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
			this.MainGrid.PrimaryGrid.AllowEdit = false;
			this.MainGrid.PrimaryGrid.ReadOnly = true;
			this.MainGrid.PrimaryGrid.MultiSelect = false;
			this.MainGrid.Enter += new EventHandler(this.OnMainGridEnter);
			this.MainGrid.CellActivated += new EventHandler<GridCellActivatedEventArgs>(this.OnMainGridCellActivated);
			this.MainGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.FormatCellValue2);
			// sizeColumn draws images from iconList, centred in the cell, instead of text.
			this.sizeColumn.RenderType = typeof(ImageGridCell);
			this.sizeColumn.RenderParams = new object[]
			{
				this.iconList,
				ImageSizeMode.CenterImage
			};
			this.MainGrid.PrimaryGrid.VirtualMode = true;
			this.MainGrid.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(this.FillVirtualRow);
			this.MainGrid.GetCellValue += new EventHandler<GridGetCellValueEventArgs>(this.SupplyCellValue);
			// Each numeric input gets a new ContextMenu with no items, so right-clicking it shows
			// an empty menu.
			this.OrderQuantityInput.ContextMenu = new ContextMenu();
			this.QuantityInput.ContextMenu = new ContextMenu();
			this.QuantityInput2.ContextMenu = new ContextMenu();
			this.orderButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.ResetButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.orderButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
			this.ResetButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
			// The buy and sell buttons have separate enter and leave handlers, so each can change
			// its own look on hover.
			this.orderButton.MouseEnter += new EventHandler(this.OnBeginUpdate);
			this.orderButton.MouseLeave += new EventHandler(this.OnEndUpdate);
			this.ResetButton.MouseEnter += new EventHandler(this.OnSetRedraw);
			this.ResetButton.MouseLeave += new EventHandler(this.OnPaintRequest);
			this.UpdateButtonStyles2();
			this.ActionButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			// The action-button handler is called once directly with a null sender to apply its
			// start state, so it must not rely on the sender.
			this.OnActionButtonClick(null, EventArgs.Empty);
			this.HighlightColor = global::DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
			// The chart colours are chosen from the canvas luminance. With a value above 127, for
			// example 200, the line is MidnightBlue and the control box image Black. At 127 or
			// below, for example 40, they are Yellow and White.
			int num = global::calneVo.Extensions.Luminance(this.HighlightColor);
			this.DepthChart.LineChartStyle.LineColor = ((num > 127) ? Color.MidnightBlue : Color.Yellow);
			this.DepthChart.BackColor = this.HighlightColor;
			this.chartPanel.BackColor = global::DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
			this.chartTabs.TabStripColor.Background.Colors = new Color[]
			{
				global::DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor
			};
			this.chartTabs.TabStripColor.ControlBoxDefault.Image = ((num > 127) ? Color.Black : Color.White);
			this.chartTabs.SelectedTabIndex = 0;
			// A Timeout.Infinite (-1) due time and period create the timer without starting it.
			// StopRefreshTimer runs on a thread-pool thread once the timer is started.
			this.RefreshTimer = new System.Threading.Timer(new TimerCallback(this.StopRefreshTimer), null, -1, -1);
		}

		/// <summary>
		/// Runs once, before the first instance is built or any static member is used.
		/// </summary>
		[SecuritySafeCritical]
		static FendetixBookControl()
		{
			SymbolMapper2.EnsureResourceResolver();
			StringResolver.InitializeButtonStyles('̚', '͊');
		}

		/// <summary>
		/// When v is true the control is marked read-only and detached from its book before the
		/// timer and components are released.
		/// </summary>
		protected override void Dispose(bool v)
		{
			if (v)
			{
				this.IsReadOnly = true;
				OrderAmountRequest.DisconnectBook<CtlBaseBook>(this, 291, 343);
			}
			// The field is cleared before the timer is stopped and disposed, so code reading
			// RefreshTimer afterwards sees null and not a disposed timer.
			object timerObject = this.RefreshTimer;
			this.RefreshTimer = null;
			System.Threading.Timer timer = timerObject as System.Threading.Timer;
			if (timer != null)
			{
				KeyValueGridControl.ChangeTimer(timer, -1, -1, '!', 53);
				StringResolver.DisposeTimer<System.Threading.Timer>((System.Threading.Timer)timerObject, '¢', 164);
			}
			if (this.components != null)
			{
				this.components.Dispose();
				this.components = null;
			}
			base.Dispose(v);
		}

		/// <summary>
		/// Each custom message runs one update step on the window thread. Any other message goes to
		/// the base WndProc.
		/// </summary>
		protected override void WndProc(ref Message v)
		{
			switch ((uint)OrderAmountRequest.GetMessageId(ref v, '͂', '̢'))
			{
			case 1025u:
				// This case runs only when a data feed is present. Without one, message 1025 is
				// ignored.
				if (ControlHelper.GetDataFeed<CtlBaseBook>(this, 'Ƹ', 489) != null)
				{
					// The request object carries the owner and the id returned by the async
					// lookup. Its UpdatePosition method is the completion callback.
					FendetixBookControl.OpenPositionRequest request = new FendetixBookControl.OpenPositionRequest();
					request.owner = this;
					request.positionId = Guid.Empty;
					OnGetOpenPositionBySymbolAsyncCompletedDelegate onComplete = new OnGetOpenPositionBySymbolAsyncCompletedDelegate(request.UpdatePosition);
					request.positionId = ControlHelper.GetDataFeed<CtlBaseBook>(this, 'ʭ', 764).GetOpenPositionBySymbolAsync(this.SelectedSymbol.Value, onComplete);
				}
				break;
			case 1026u:
				{
					// The snapshot is used only when it is a Tick. OnCopyButtonClick runs either
					// way.
					Tick tick = OptionChainForm.GetSnapshot<SymbolSelection>(OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 85, 17), 355, 320) as Tick;
					if (tick != null)
					{
						this.OnTickReceived(tick);
					}
					this.OnCopyButtonClick(this, EventArgs.Empty);
					break;
				}
			case 1027u:
				this.ResizeGridColumns();
				break;
			case 1028u:
				this.RefreshOrders(this, EventArgs.Empty);
				break;
			case 1029u:
				this.OnMainGridEnter(this, EventArgs.Empty);
				break;
			case 1030u:
				this.RefreshSymbolLabel();
				break;
			case 1031u:
				this.BuyButtonMouseOver(this, EventArgs.Empty);
				break;
			case 1032u:
				this.BuyButtonDefault(this, EventArgs.Empty);
				break;
			case 1033u:
				this.SellButtonMouseOver(this, EventArgs.Empty);
				break;
			case 1034u:
				this.SellButtonDefault(this, EventArgs.Empty);
				break;
			case 1035u:
				this.UpdateButtonStyles2();
				break;
			case 1036u:
				this.RefreshOrderCells();
				break;
			case 1037u:
				{
					// The virtual row count is set to zero and then to the TimeAndSales count, or
					// left at zero when the lookup is not a TimeAndSales. For example, 250 entries
					// give 250 virtual rows.
					object timeAndSales = KeyValueGridControl.GetTimeAndSalesOf<SymbolSelection>(OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 398, 458), 570, 566);
					SymbolMapper2.GetPrimaryGrid<SuperGridControl>(this.MainGrid, 316, 'ũ').VirtualRowCount = 0;
					this.MainGrid.PrimaryGrid.VirtualRowCount = ((timeAndSales is TimeAndSales) ? ((TimeAndSales)timeAndSales).Count : 0);
					// Posting 1029 instead of calling OnMainGridEnter directly runs that step
					// after this message has been handled.
					UIExtensions.PostMessage(this.WindowHandle, 1029U, global::System.IntPtr.Zero, global::System.IntPtr.Zero);
					break;
				}
			default:
				base.WndProc(ref v);
				break;
			}
		}
	}
}
