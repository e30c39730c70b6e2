/*
 * Sets up and tears down a futures depth-of-market control and routes custom window messages to
 * it. The constructor first creates the shared state objects, then forces the window handle and
 * stores it in HWND. It then wires the menu, button, label and input events and configures two
 * virtual-mode grids: a price ladder and a time-and-sales list. Last, it colors the control from
 * the metro canvas color and creates a stopped resize timer. Dispose unsubscribes and stops that
 * timer. WndProc maps private message ids from 0x401 to 0x40C to handlers that run on the thread
 * owning the handle.
 */
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json.Linq;
using RestSharp;
using SymbolManagerConnector2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Fendetix
{
	public partial class CtlFutureDOM : CtlBaseBook
	{
		public CtlFutureDOM()
		{
			// The selection, position and tick holders start out holding null, and no instrument
			// is selected until a selection arrives.
			m_symbolSelection = new ThreadSafeObject<SymbolSelection>(null);
			m_openPosition = new ThreadSafeObject<OpenPosition>(null);
			m_levels = 5;
			m_decimalDigits = 5;
			m_priceFormat = "PRICE_FORMAT";
			m_askConfirm = true;
			m_lastProcessedTickID = Guid.Empty;
			m_currentTick = new ThreadSafeObject<Tick>(null);
			m_currentMicroChartTick = new ThreadSafeObject<Tick>(null);
			m_microChartData = new List<double>();
			// NaN compares unequal to every value, itself included, so any comparison against
			// these prices is false until a real price is stored.
			m_prevTimeAndSalesPrice = double.NaN;
			m_lastUpdate = DateTime.MinValue;
			m_newSelection = new ThreadSafeObject<NewSelectionData>(new NewSelectionData());
			m_colorBackground = Color.FromArgb(90, 90, 90);
			m_portfolioPositionShown = new ThreadSafeBool(false);
			m_insideRefreshTimer = new ThreadSafeBool(false);
			CurrentTickBid = new ThreadSafeDouble(double.NaN);
			CurrentTickAsk = new ThreadSafeDouble(double.NaN);
			CurrentTickLast = new ThreadSafeDouble(double.NaN);
			m_marketDepth = new MarketDepth();

			InitializeComponent();
			beeUI.Translation.Translate(this);

			// Creating the handle here means Handle is a real window before the control is shown,
			// so HWND holds a usable handle and messages sent to it can be processed right away.
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			HWND = new HandleRef(this, Handle);

			gridContextMenu.Opening += OnContextMenuOpening;
			menuItemRefreshStatus.Click += OnStatusRefresh;
			menuItemRefreshBook.Click += OnBookRefresh;
			clearMenuItem.Click += OnPriceCheck;
			menuItemVolume.Click += OnVolumeUpdate;
			menuItemOrderState.Click += OnOrderStateCheck;
			contextMenuItem.Click += OnOpenOrderClick;

			sellButton.Click += BtnSell_Click;
			buyButton.Click += BtnBuy_Click;
			btnEditOrder.Click += BtnEditOrder_Click;
			btnCancelOrders.Click += BtnCancelOrders_Click;
			btnClose.Click += BtnFlatAll_Click;
			chkSmartMove.CheckedChanged += ApplyColorScheme;
			lblAvgPriceCaption.Click += RefreshAveragePrice;
			lblAskLabel.Click += OnMenuButtonClick;
			lblLastTick.Click += RefreshLastTick;
			pnlAvgPrice.Click += RefreshAveragePrice;
			lblAvgPrice.Click += RefreshAveragePrice;
			pnlProfitLoss.Click += SyncQuantityFromPortfolio;
			lblPortfolioQty.Click += SyncQuantityFromPortfolio;
			cmbStrumento.SelectedIndexChanged += CmbStrumento_SelectedIndexChanged;
			btnQuoteRequest.Click += BtnQuoteRequest_Click;
			autoMoveCheckBox.CheckedChanged += ResetQuantityInput;
			chkTargetQuantity.CheckedChanged += UpdateQuantityInput;
			Resize += CtlBook_Resize;

			// The order type list holds every OrderType enum value in declaration order, and the
			// first one is selected by default.
			cmbOrderType.Items.Clear();
			foreach (OrderType orderType in Enum.GetValues(typeof(OrderType)))
			{
				cmbOrderType.Items.Add(orderType);
			}
			if (cmbOrderType.Items.Count > 0)
			{
				cmbOrderType.SelectedIndex = 0;
			}
			// The handler is attached only after index 0 is selected, so the initial selection
			// does not raise OnOrderTypeChanged.
			cmbOrderType.SelectedIndexChanged += OnOrderTypeChanged;

			txtQuantity.Validating += OnQuantityValidating;
			txtQuantity.ValueChanged += OnQuantityEnter;
			txtPrice.ValueChanged += OnRefreshRequested;
			txtSmartMoveTicks.ValueChanged += OnSmartMoveTicksEnter;
			txtSmartMoveSeconds.ValueChanged += OnSmartMoveSecondsEnter;

			m_prevSymbolSelection = null;
			HasInstrumentSelected = false;

			lblProfitLoss.Text = m_profitLoss.ToString(string.Empty);
			lblBidLabel.Text = "LABEL_TEXT_A";
			gridPanel.Text = string.Empty;
			lblBidLabel.Visible = true;
			gridPanel.Visible = true;
			lblQuoteCaption.Text = "LABEL_TEXT_A";
			lblBidLabel.Text = "LABEL_TEXT_B";
			lblTargetQty.Text = string.Empty;

			profitLossPrice = ProfitLossPrice.Mark;

			beeUI.GridStyle.SetSuperGridStyle(grdPrices2, grdPrices2.Font);
			grdPrices2.AllowDrop = false;
			grdPrices2.PrimaryGrid.ShowRowHeaders = false;
			grdPrices2.PrimaryGrid.ColumnHeader.RowHeight = 22;
			grdPrices2.PrimaryGrid.AllowEdit = false;
			grdPrices2.PrimaryGrid.ReadOnly = true;
			grdPrices2.PrimaryGrid.MultiSelect = false;
			grdPrices2.CellClick += OnDOMCellClick;
			grdPrices2.Enter += GrdPrices2_Enter;
			grdPrices2.ColumnHeaderDoubleClick += OnOffersHeaderDoubleClick;
			grdPrices2.CellActivated += OnPricesGridCellActivated;

			// LayoutPriceColumns and SetBookLevels(5) must run first. VirtualRowCount is copied
			// from the rows they create before virtual mode is switched on. Once virtual mode is
			// on, cell contents come from the GetCellValue, formatting and style handlers rather
			// than from stored cells.
			LayoutPriceColumns();
			SetBookLevels(5);

			grdPrices2.PrimaryGrid.VirtualRowCount = grdPrices2.PrimaryGrid.Rows.Count;
			grdPrices2.PrimaryGrid.VirtualMode = true;
			grdPrices2.LoadVirtualRow += SetGridRowTag;
			grdPrices2.GetCellValue += OnGetCellValue;
			grdPrices2.GetCellFormattedValue += OnGetCellFormattedValue;
			grdPrices2.GetCellStyle += OnGetCellStyle;

			// Each ladder column stores its DOMColumns value in Tag, so a column can be identified
			// from its Tag.
			columnAsk2.Tag = DOMColumns.Ask;
			columnAskOffers2.Tag = DOMColumns.AskOffers;
			columnAskQty2.Tag = DOMColumns.AskQty;
			columnBid2.Tag = DOMColumns.Bid;
			columnBidOffers2.Tag = DOMColumns.BidOffers;
			columnBidQty2.Tag = DOMColumns.BidQty;
			columnSeparator2.Tag = DOMColumns.Separator;

			beeUI.GridStyle.SetSuperGridStyle(grdTimeSales, grdTimeSales.Font);
			grdTimeSales.AllowDrop = false;
			grdTimeSales.PrimaryGrid.ShowRowHeaders = false;
			grdTimeSales.PrimaryGrid.ColumnHeader.RowHeight = 22;
			grdTimeSales.PrimaryGrid.AllowEdit = false;
			grdTimeSales.PrimaryGrid.ReadOnly = true;
			grdTimeSales.PrimaryGrid.MultiSelect = false;
			grdTimeSales.Enter += TimeSalesGridEnter;
			grdTimeSales.CellActivated += OnTimeSalesCellActivated;
			grdTimeSales.GetCellFormattedValue += OnGetCellFormattedValue2;
			// The side column draws an image from imlTradeSide, centered in the cell, instead of
			// text.
			columnTimeSalesSide.RenderType = typeof(beeUI.ImageGridCell);
			columnTimeSalesSide.RenderParams = new object[] { imlTradeSide, DevComponents.DotNetBar.SuperGrid.ImageSizeMode.CenterImage };
			grdTimeSales.PrimaryGrid.VirtualMode = true;
			grdTimeSales.LoadVirtualRow += OnGetVirtualRow;
			grdTimeSales.GetCellValue += OnGetCellValue2;

			// An empty ContextMenu replaces the default one, so right-clicking these inputs shows
			// no menu items.
			txtQuantity.ContextMenu = new ContextMenu();
			txtSmartMoveSeconds.ContextMenu = new ContextMenu();
			txtSmartMoveTicks.ContextMenu = new ContextMenu();

			buyButton.ColorTable = eButtonColor.Flat;
			sellButton.ColorTable = eButtonColor.Flat;
			buyButton.HotTrackingStyle = eHotTrackingStyle.Color;
			sellButton.HotTrackingStyle = eHotTrackingStyle.Color;
			buyButton.MouseEnter += OnBuyMouseEnter;
			buyButton.MouseLeave += OnBuyMouseLeave;
			sellButton.MouseEnter += OnSellMouseEnter;
			sellButton.MouseLeave += OnSellMouseLeave;
			UpdateButtonStyles();

			chkSmartMove.ColorTable = eButtonColor.Flat;
			ApplyColorScheme(null, EventArgs.Empty);

			// The stored background is replaced by the theme canvas color, and the line and
			// close-box colors follow its luminance. For example, a canvas with luminance 200 is
			// above 127, so the line is MidnightBlue and the close box is black. At 60 they become
			// Yellow and White.
			m_colorBackground = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			int luminance = m_colorBackground.Luminance();
			microChart.LineChartStyle.LineColor = luminance > 127 ? Color.MidnightBlue : Color.Yellow;
			microChart.BackColor = m_colorBackground;
			gridPanel2.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			superTabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
			superTabControl.TabStripColor.ControlBoxDefault.Image = luminance > 127 ? Color.Black : Color.White;
			superTabControl.SelectedTabIndex = 0;

			// Infinite due time and period create the timer stopped, so UpdateResizeTimer fires
			// only after Change is called with a finite due time.
			m_resizeTimer = new System.Threading.Timer(UpdateResizeTimer, null, Timeout.Infinite, Timeout.Infinite);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The disposing flag is set before Unsubscribe, so code that checks m_disposing
				// can tell that teardown has begun.
				m_disposing = true;
				Unsubscribe();

				// The field is cleared before the timer is stopped, so any later read of
				// m_resizeTimer sees null. Change with Infinite stops further callbacks from being
				// scheduled, but a callback already running may still finish.
				var resizeTimer = m_resizeTimer;
				m_resizeTimer = null;
				if (resizeTimer != null)
				{
					resizeTimer.Change(Timeout.Infinite, Timeout.Infinite);
					resizeTimer.Dispose();
				}

				if (components != null)
				{
					components.Dispose();
					components = null;
				}
			}
			// The base class is always disposed, including when disposing is false and only
			// unmanaged cleanup applies.
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// These ids start just above WM_USER (0x400), so they do not clash with standard
			// window messages.
			switch ((uint)m.Msg)
			{
				case 0x401:
				{
					// With no feed attached, the position request is dropped silently.
					if (Feed == null)
					{
						return;
					}
					var request = new OpenPositionRequestState();
					request.Owner = this;
					request.FeedId = Guid.Empty;
					// The async call receives request.UpdatePosition as its callback, and the id
					// it returns replaces the Empty placeholder on the request.
					request.FeedId = Feed.GetOpenPositionBySymbolAsync(m_symbolSelection.Value, request.UpdatePosition);
					return;
				}
				case 0x402:
				{
					// The as cast gives null when LastTick is not a Tick. In that case only the
					// quote request below is made.
					var lastTick = SymbolSelection.LastTick as Tick;
					if (lastTick != null)
					{
						OnNewQuoteHandler(lastTick);
					}
					BtnQuoteRequest_Click(this, EventArgs.Empty);
					return;
				}
				case 0x403:
					LayoutPriceColumns();
					return;
				case 0x404:
					GrdPrices2_Enter(this, EventArgs.Empty);
					return;
				case 0x405:
					TimeSalesGridEnter(this, EventArgs.Empty);
					return;
				case 0x406:
					UpdatePendingQuantity();
					return;
				case 0x407:
					OnBuyButtonMouseEnter(this, EventArgs.Empty);
					return;
				case 0x408:
					OnBuyButtonMouseLeave(this, EventArgs.Empty);
					return;
				case 0x409:
					OnSellButtonMouseEnter(this, EventArgs.Empty);
					return;
				case 0x40A:
					OnSellButtonMouseLeave(this, EventArgs.Empty);
					return;
				case 0x40B:
					ResetState();
					return;
				case 0x40C:
					ResetRowCells();
					return;
				// Any other message goes to the base handler so that normal window behavior
				// continues.
				default:
					base.WndProc(ref m);
					return;
			}
		}
	}
}
