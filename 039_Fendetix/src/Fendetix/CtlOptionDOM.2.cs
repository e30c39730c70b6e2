/*
 * Builds a depth-of-market trading control. The constructor wires the order buttons, menus,
 * quantity and smart-move editors, and two virtual-mode grids (the price ladder and time and
 * sales) to handlers defined elsewhere in the partial class, then colors the control from the
 * Metro canvas color. State that feed callbacks and timers may touch sits mostly in ThreadSafe
 * wrappers: the selected symbol, the open position, current ticks and bid/ask/last. Dispose stops
 * and releases the resize timer before clearing feed handlers and inner components. WndProc
 * handles private messages from 0x0401 to 0x040C, sent to the handle created in the constructor,
 * and runs them on the control's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeBook;
using beeUI;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using Fendetix.Properties;

namespace Fendetix
{
    public partial class CtlOptionDOM : CtlBaseBook
    {
        #region Private variables
        /// <summary>
        /// Starts as null inside a ThreadSafeObject; WndProc passes its Value to the asynchronous
        /// open-position lookup for the current symbol.
        /// </summary>
        private ThreadSafeObject<SymbolSelection> m_symbolSelection = new ThreadSafeObject<SymbolSelection>(null);

        private ThreadSafeObject<OpenPosition> m_openPosition = new ThreadSafeObject<OpenPosition>(null);

        /// <summary>
        /// Created stopped in the constructor, with due time and period both Infinite, so
        /// OnResizeTimer runs only after some code calls Change; Dispose clears this field before
        /// disposing the timer.
        /// </summary>
        private System.Threading.Timer m_resizeTimer;

        /// <summary>
        /// Default book depth; the constructor separately calls SetBookLevels(5), which matches
        /// this value.
        /// </summary>
        private int m_levels = 5;
        private readonly int m_decimalDigits = 5;
        /// <summary>
        /// Both this format and m_decimalDigits fix five decimal places, so 1.2345 is shown as
        /// "1.23450".
        /// </summary>
        private readonly string m_priceFormat = "{0:F5}";
        private bool m_askConfirm = true;
        /// <summary>
        /// Guid.Empty means no tick has been processed yet.
        /// </summary>
        private Guid m_lastProcessedTickID = Guid.Empty;
        private ThreadSafeObject<Tick> m_currentTick = new ThreadSafeObject<Tick>(null);
        private ThreadSafeObject<Tick> m_currentMicroChartTick = new ThreadSafeObject<Tick>(null);
        private List<double> m_microChartData = new List<double>();
        /// <summary>
        /// NaN stands for no earlier time-and-sales price, and any comparison against NaN is false.
        /// </summary>
        private double m_prevTimeAndSalesPrice = double.NaN;
        /// <summary>
        /// MinValue marks that no update has happened yet.
        /// </summary>
        private DateTime m_lastUpdate = DateTime.MinValue;
        private ThreadSafeObject<NewSelectionData> m_newSelection = new ThreadSafeObject<NewSelectionData>(new NewSelectionData());
        /// <summary>
        /// This gray only holds until the constructor replaces it with the Metro canvas color.
        /// </summary>
        private Color m_colorBackground = Color.FromArgb(90, 90, 90);
        private ThreadSafeBool m_portfolioPositionShown = new ThreadSafeBool(false);
        private ThreadSafeBool m_insideRefreshTimer = new ThreadSafeBool(false);
        /// <summary>
        /// Bid, ask and last all start as NaN and stay so until a tick supplies real prices.
        /// </summary>
        private ThreadSafeDouble CurrentTickBid = new ThreadSafeDouble(double.NaN);
        private ThreadSafeDouble CurrentTickAsk = new ThreadSafeDouble(double.NaN);
        private ThreadSafeDouble CurrentTickLast = new ThreadSafeDouble(double.NaN);
        private MarketDepth m_marketDepth = new MarketDepth();
        #endregion

        #region Constructor
        /// <summary>
        /// Does the whole setup with layout suspended and then resumes it. Handlers are attached
        /// before the grids are switched to virtual mode and before the theme is applied.
        /// </summary>
        public CtlOptionDOM()
        {            
            InitializeComponent();

            // Paired with ResumeLayout(true) at the end of the constructor, so the many property
            // changes below cause one layout pass instead of many.
            base.SuspendLayout();

            // Forces the native window to exist now, so Handle is valid for WindowHandle and
            // messages to it can be handled before the control is shown.
            if (!IsHandleCreated)
                CreateHandle();

            WindowHandle = new System.Runtime.InteropServices.HandleRef(this, this.Handle);

            #region Assign event handlers
            OrderControls.ctxMenuOrders.Opening += ctxMenuOrders_Opening;
            this.CancelMenuItem.Click += OnCancelMenuItemClick;
            this.chartMenuItem.Click += OnTicksValueChanged;
            OrderControls.ctxItemSeconds.Click += OnSecondsValueChanged;
            OrderControls.ctxItemSmartMove.Click += OnSmartMoveToggled;
            this.cancelMenuItem.Click += OnSmartMoveEnabledChanged;
            this.clearMenuItem.Click += OpenOrderManagerClicked;

            #region DataFeed Controls
            OrderControls.BtnSell.Click += new EventHandler(BtnSell_Click);
            OrderControls.BtnBuy.Click += new EventHandler(BtnBuy_Click);
            buyButton.Click += new EventHandler(BtnEditOrder_Click);
            btnCancelOrders.Click += new EventHandler(BtnCancelOrders_Click);
            sellButton.Click += new EventHandler(BtnFlatAll_Click);
            chkSmartMove.Click += new EventHandler(ApplySmartMoveTheme);
            AskLabel2.Click += ctxItemPLCurrent_Click;
            HeaderLabelThree.Click += ShowMenu;
            avgPricePanel.Click += ctxItemPLCurrent_Click;
            lblAvgPrice.Click += ctxItemPLCurrent_Click;
            OrderControls.lblPortfolioValue.Click += OnPortfolioLabelClick;
            lblPortfolioQty.Click += OnPortfolioLabelClick;
            cmbStrumento.SelectedIndexChanged += CmbStrumento_SelectedIndexChanged;
            OrderControls.BtnQuoteRequest.Click += BtnQuoteRequest_Click;
            #endregion

            OrderControls.chkDomTradingMode.CheckedChanged += TradingModeCheckedChanged;
            ShowOffersCheck.CheckedChanged += OneClickCheckedChanged;
            this.Resize += new EventHandler(CtlBook_Resize);

            // Fills the combo with every DataFeed.OrderType value in enum order and selects the
            // first. UpdatePriceEnabled is attached only afterwards, so this first selection does
            // not raise it.
            cmbOrderType.Items.Clear();
            foreach (OrderType ot in Enum.GetValues(typeof(DataFeed.OrderType)))
                cmbOrderType.Items.Add(ot);
            if (cmbOrderType.Items.Count > 0)
                cmbOrderType.SelectedIndex = 0;
            this.cmbOrderType.SelectedIndexChanged += UpdatePriceEnabled;


            // Validating can cancel focus loss on a bad quantity, while ValueChanged reacts to
            // each accepted change.
            this.txtQuantity.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateQuantity);
            this.txtQuantity.ValueChanged += new EventHandler(OnQuantityChanged);


            this.txtPrice.ValueChanged += new EventHandler(OnRefreshClick);
            this.txtSmartMoveTicks.ValueChanged += new EventHandler(OnSmartMoveTicksChanged);
            this.txtSmartMoveSeconds.ValueChanged += new EventHandler(OnSmartMoveSecondsChanged);
            #endregion

            m_prevSymbolSelection = null;
            AutoSwitch = false;

            BuyPanel.Text = m_profitLoss;
            OrderControls.lblPortfolioSymbol.Text = global::Fendetix.Resources.beeBook.LabelPortfolio;
            targetPanel.Text = string.Empty;
            OrderControls.lblPortfolioSymbol.Visible = true;
            targetPanel.Visible = true;
            lblTargetQty.Text = string.Empty;
            OrderControls.lblPortfolioSymbol.Text = global::Fendetix.Resources.beeBook.LabelTarget;
            amountCaptionLabel.Text = global::Fendetix.Resources.beeBook.LabelPortfolio;

            // Profit and loss is valued against the mid price unless changed later.
            ProfitLossPrice = ProfitLossPrice.Mid;


            #region Grid
            grdPrices2.Font = new System.Drawing.Font(Font.Name, 9, FontStyle.Regular);
            grdPrices2.AllowDrop = false;
            grdPrices2.PrimaryGrid.ShowRowHeaders = false;
            grdPrices2.PrimaryGrid.ColumnHeader.RowHeight = 22;
            grdPrices2.PrimaryGrid.AllowEdit = false;
            grdPrices2.PrimaryGrid.ReadOnly = true;
            grdPrices2.PrimaryGrid.MultiSelect = false;
            grdPrices2.CellClick += GrdPricesCellClick;
            grdPrices2.Enter += GrdPrices2_Enter;


            grdPrices2.ColumnHeaderDoubleClick += new EventHandler<GridColumnHeaderDoubleClickEventArgs>(grdPrices_ColumnHeaderDoubleClick);
            grdPrices2.CellActivated += new EventHandler<GridCellActivatedEventArgs>(grdPrices_CellActivated);

            LayoutColumns();

            //Setting levels before attaching events to avoid multiple refreshes.
            SetBookLevels(5);
            // In virtual mode the grid keeps no cell data of its own. Rows and cells come from
            // LoadVirtualRow, GetCellValue, GetCellFormattedValue and GetCellStyle on demand, so
            // these handlers are attached right after.
            grdPrices2.PrimaryGrid.VirtualMode = true;

            grdPrices2.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(SetGridRowTag);

            grdPrices2.GetCellValue += OnGridGetCellValue;
            grdPrices2.GetCellFormattedValue += OnCellFormattedValue;
            grdPrices2.GetCellStyle += OnCellStyleNeeded;

            //SuperGridControl ColumnID -> OptionDOM columnID
            this.columnAsk2.Tag = DOMColumns.Ask;
            this.columnAskOffers2.Tag = DOMColumns.AskLiquidity;
            this.columnAskQty2.Tag = DOMColumns.AskSize;
            this.columnBid2.Tag = DOMColumns.Bid;
            this.columnBidOffers2.Tag = DOMColumns.BidLiquidity;
            this.columnBidQty2.Tag = DOMColumns.BidSize;
            this.columnSeparator2.Tag = DOMColumns.PriceLadder;

            #region Time and sales
            grdTimeSales.Font = new System.Drawing.Font(Font.Name, 9, FontStyle.Regular);
            grdTimeSales.AllowDrop = false;
            grdTimeSales.PrimaryGrid.ShowRowHeaders = false;
            grdTimeSales.PrimaryGrid.ColumnHeader.RowHeight = 22;
            grdTimeSales.PrimaryGrid.AllowEdit = false;
            grdTimeSales.PrimaryGrid.ReadOnly = true;
            grdTimeSales.PrimaryGrid.MultiSelect = false;
            grdTimeSales.Enter += CtlBook_Enter;
            grdTimeSales.CellActivated += GrdTimeSales_CellActivated;
            grdTimeSales.GetCellFormattedValue += GridCellFormattedValueRequested;

            // Cells in the tag column are drawn as images from iconList, centered in the cell.
            OrderControls.m_gridTagColumn.RenderType = typeof(ImageGridCell);
            OrderControls.m_gridTagColumn.RenderParams = new Object[] { iconList, ImageSizeMode.CenterImage };

            // Time and sales also runs virtual, with rows from OnVirtualRowNeeded and values from
            // GridCellValueRequested.
            grdTimeSales.PrimaryGrid.VirtualMode = true;
            grdTimeSales.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(OnVirtualRowNeeded);
            grdTimeSales.GetCellValue += GridCellValueRequested;
            #endregion
            #endregion

            #region Context menus
            // An empty ContextMenu replaces the default text-box edit menu, so right-clicking
            // these editors shows nothing.
            txtQuantity.ContextMenu = new ContextMenu();
            txtSmartMoveSeconds.ContextMenu = new ContextMenu();
            txtSmartMoveTicks.ContextMenu = new ContextMenu();
            #endregion

            #region Button State
            OrderControls.BtnBuy.ColorTable = eButtonColor.OrangeWithBackground;
            OrderControls.BtnSell.ColorTable = eButtonColor.OrangeWithBackground;
            OrderControls.BtnBuy.HotTrackingStyle = eHotTrackingStyle.Image;
            OrderControls.BtnSell.HotTrackingStyle = eHotTrackingStyle.Image;

            OrderControls.BtnBuy.MouseEnter += new EventHandler(OnBuyButtonMouseEnter);
            OrderControls.BtnBuy.MouseLeave += new EventHandler(OnBuyButtonMouseLeave2);
            OrderControls.BtnSell.MouseEnter += new EventHandler(OnSellButtonMouseEnter2);
            OrderControls.BtnSell.MouseLeave += new EventHandler(OnSellButtonMouseLeave2);

            #endregion

            ApplyMetroColors();
            chkSmartMove.ColorTable = eButtonColor.OrangeWithBackground;
            // Called once here with a null sender to apply the smart-move button look for its
            // starting state, the same handler chkSmartMove.Click uses.
            ApplySmartMoveTheme(null, EventArgs.Empty);

            m_colorBackground = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;

            // One luminance value decides both the chart line color and the tab control box image.
            // For example, a shade of 200 gives a MidnightBlue line and a Black image, and a shade
            // of 40 gives Yellow and White.
            int shade = m_colorBackground.Luminance();
            //Inverts for dark background color
            microChart.LineChartStyle.LineColor = shade > 127 ? Color.MidnightBlue : Color.Yellow;

            microChart.BackColor = m_colorBackground;
            OrderControls.tlpTopSection.BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;

            //Color control based on back ground color
            tabControl.TabStripColor.Background.Colors = new Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Uses the same 127 threshold as the micro chart, so both stay readable on the same
            // background.
            tabControl.TabStripColor.ControlBoxDefault.Image = (shade > 127 ? Color.Black : Color.White);
            //Select the monitoring tab.
            tabControl.SelectedTabIndex = 0;

            // Both times are Infinite, so the timer is created without firing.
            m_resizeTimer = new System.Threading.Timer(new TimerCallback(OnResizeTimer), null, Timeout.Infinite, Timeout.Infinite);

            base.ResumeLayout(true);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Runs the teardown only when disposing is true, and always ends with base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                //Flag so that statechanged doesn't go on dispose
                m_disposing = true;

                // Turns the book off before anything is released, so updates stop first.
                EnableBook(false);
                AutoSwitch = false;

                //Get references before disposing so that the can be disposed after we dispose of components
                //this will fix the remaining source of invalid cross thread access.
                //Even though the events were unhooked, there was a remaining bug where the controls were
                //just being disposed and no sync object was used to prevent the access.
                System.Threading.Timer resizeTimer = m_resizeTimer;

                // The field is cleared before the timer is stopped, so any later read of
                // m_resizeTimer sees null while the local copy is shut down.
                m_resizeTimer = null;

                if (resizeTimer != null)
                {
                    // Stops further callbacks from being scheduled before the timer is disposed.
                    resizeTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    resizeTimer.Dispose();
                }
                


                #region Clear datafeed knowledge (cache and event handlers)

                // Removes feed subscriptions and cached feed data before the control's parts are
                // disposed.
                ClearFeed();

                #endregion

                #region Clear inner datafeed controls

                // Disposes the inner order controls' component container and sets it to null, so a
                // repeated Dispose skips this step.
                if (OrderControls.components != null)
                {
                    OrderControls.components.Dispose();
                    OrderControls.components = null;
                }
                
                #endregion
            }

            base.Dispose(disposing);
        }
        #endregion

        #region WndProc
        /// <summary>
        /// Messages from WM_USER+1 (0x0401) to 0x040C are handled here, and each handled case
        /// returns without calling base.WndProc. Any other message falls through to the base.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Returns early if there is no symbol. Otherwise it starts an asynchronous
                // open-position lookup with the request's UpdatePosition as callback and stores
                // the id it returns in expectedId.
                case 0x0401:
                    {
                        Symbol s = GetSymbol(true);
                        if (s == null)
                            return;
                        OpenPositionRequest request = new OpenPositionRequest();
                        request.Owner = this;
                        request.expectedId = Guid.Empty;
                        request.expectedId = s.GetOpenPositionBySymbolAsync(m_symbolSelection.Value, request.UpdatePosition);
                        return;
                    }
                // If the current symbol is a Tick it is first passed through the quote handler.
                // The quote request runs either way.
                case 0x0402:
                    if (GetSymbol() is Tick)
                        OnNewQuoteHandler((Tick)GetSymbol());
                    BtnQuoteRequest_Click(this, EventArgs.Empty);
                    return;
                // Messages 0x0403 to 0x040C each call a single UI method on this thread, such as
                // relaying out columns, focus handling, pending quantity, button hover styles or
                // price cells.
                case 0x0403:
                    LayoutColumns();
                    return;
                case 0x0404:
                    GrdPrices2_Enter(this, EventArgs.Empty);
                    return;
                case 0x0405:
                    CtlBook_Enter(this, EventArgs.Empty);
                    return;
                case 0x0406:
                    UpdatePendingQuantity();
                    return;
                case 0x0407:
                    OnBuyButtonMouseEnter2(this, EventArgs.Empty);
                    return;
                case 0x0408:
                    OnBuyButtonMouseLeave(this, EventArgs.Empty);
                    return;
                case 0x0409:
                    OnSellButtonMouseEnter(this, EventArgs.Empty);
                    return;
                case 0x040A:
                    OnSellButtonMouseLeave(this, EventArgs.Empty);
                    return;
                case 0x040B:
                    UpdateButtonStyles();
                    return;
                case 0x040C:
                    RefreshPriceCells();
                    return;
            }

            // Messages not listed above keep the default control behavior.
            base.WndProc(ref m);
        }
        #endregion
    }
}
