/*
 * Sets up an order-book control that shows market depth and trades and lets the user place and
 * cancel orders. The constructor first fills the shared thread-safe state, then creates the native
 * window handle. It then wires menu, button, combo and input handlers, sets up two read-only
 * virtual-mode grids, and applies theme colours. It ends with a refresh timer that stays stopped
 * until it is started. Dispose stops and releases that timer. WndProc turns custom window messages
 * into UI refreshes, so the work runs on the thread that owns the handle.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO.Compression;

using beeBook;
using beeUI;
using calneVo;

using DataFeed;
using DataFeedUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System.Collections.Generic;
using zalneBex;
using beeSettings;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        int DecimalPlaces = 5, Level = 5;
        readonly bool IsActive2 = true;

        /// <summary>
        /// Shared wrappers, NaN prices and the empty snapshot are all set before
        /// InitializeComponent and any handler wiring, so later steps find non-null objects.
        /// </summary>
        public BookFeedControl(FendetixClient documentBook)
        {
            OptionsPanel = new ProgressForm.FormControls();
            // Both wrappers start out holding null, meaning no symbol is selected and no position
            // is known yet.
            SharedSelection = new ThreadSafeObject<SymbolSelection>(null);
            SharedPosition = new ThreadSafeObject<OpenPosition>(null);
            CurrencyCode = Converter.ToText(3L, '\u00FC', 551953589, 3);
            InstanceId = Guid.Empty;
            LastTick2 = new ThreadSafeObject<Tick>(null);
            LastTick = new ThreadSafeObject<Tick>(null);
            PriceHistory = new List<double>();
            // NaN marks "no price received yet", which a real price of zero could not do.
            LastPrice2 = double.NaN;
            LastUpdate = DateTime.MinValue;
            // The cache starts with an empty snapshot instead of null.
            CellCache = new ThreadSafeObject<OrderSnapshot>(new OrderSnapshot());
            StatusColor = Color.FromArgb(90, 90, 90);
            IsUpdating = new ThreadSafeBool(false);
            Busy = new ThreadSafeBool(false);
            // Bid, ask and last stay NaN until the first quote replaces them.
            BestBid = new ThreadSafeDouble(double.NaN);
            AskPrice = new ThreadSafeDouble(double.NaN);
            LastPrice = new ThreadSafeDouble(double.NaN);
            Depth = new MarketDepth();

            InitializeComponent();
            OptionSelectionWindow.CreateControlSafely<Control>(this, 882, 786);

            // Creating the handle now makes Handle valid inside the constructor. A HandleRef pairs
            // the handle with this control, which keeps the control reachable while the handle is
            // passed to native calls such as PostMessage.
            if (!this.IsHandleCreated) this.CreateHandle();
            WindowHandle = new HandleRef(this, Handle);
            
            // Stored here so it is in place when LoadControlSettings runs near the end of the
            // constructor.
            this.controlSettings = documentBook;

            // Context-menu items are hooked up first, then the buttons and labels of the options
            // panel and the main form.
            global::Fendetix.Resources.beeBook.AddOpeningHandler<CancelEventHandler, ToolStripDropDown>(ContextMenu, OnContextMenuOpening, 398, '\u01D3');
            LoginForm2.AddClickHandler<EventHandler, ToolStripItem>(BuyMenuItem, OnBuyMenuItemClick, 674, 698);
            LoginForm2.AddClickHandler<EventHandler, ToolStripItem>(SellMenuItem, OnSellMenuItemClick, 872, 880);
            LoginForm2.AddClickHandler<EventHandler, ToolStripItem>(OptionsPanel.pasteMenuItem, OnPasteMenuItemClick, 938, 946);
            LoginForm2.AddClickHandler<EventHandler, ToolStripItem>(CancelMenuItem, OnCancelMenuItemClick, 243, 235);
            LoginForm2.AddClickHandler<EventHandler, ToolStripItem>(OptionsPanel.deleteMenuItem, OnDeleteMenuItemClick, 941, 949);
            LoginForm2.AddClickHandler<EventHandler, ToolStripItem>(OptionsPanel.exportMenuItem, OnExportMenuItemClick, 15, 23);
            ControlEventBinder.AddClickHandler<EventHandler, Control>(OptionsPanel.closeButton, HandleSellClick, 428, '\u0198');
            ControlEventBinder.AddClickHandler<EventHandler, Control>(OptionsPanel.cancelButton, HandleBuyClick, 293, '\u0111');
            ControlEventBinder.AddClickHandler<EventHandler, Control>(OptionsPanel.refreshButton, OnRefreshButtonClick, 894, '\u034A');
            ControlEventBinder.AddClickHandler<EventHandler, Control>(CancelButton, HandleClearPendingOrders, 28, '(');
            ControlEventBinder.AddClickHandler<EventHandler, Control>(OptionsPanel.exportButton, HandleOrderRefresh, 310, '\u0102');
            // Clicking PlaceOrderButton runs ApplyThemeColors, the same method the constructor
            // calls directly after loading settings.
            ControlEventBinder.AddButtonClickHandler<EventHandler, ButtonX>(PlaceOrderButton, ApplyThemeColors, 478, '\u0181');
            ControlEventBinder.AddClickHandler<EventHandler, Control>(OptionsPanel.priceLabel, OnPriceLabelClick, 360, '\u015C');
            ControlEventBinder.AddClickHandler<EventHandler, Control>(OptionsPanel.totalLabel, OnTotalLabelClick, 416, '\u0194');
            // bottomPanel and TitleLabel share OnPriceLabelClick with the price label, so a click
            // on any of the three takes the same path.
            ControlEventBinder.AddClickHandler<EventHandler, Control>(bottomPanel, OnPriceLabelClick, 614, '\u0252');
            ControlEventBinder.AddClickHandler<EventHandler, Control>(TitleLabel, OnPriceLabelClick, 75, '\u007F');
            ControlEventBinder.AddClickHandler<EventHandler, Control>(OptionsPanel.rightPanel, OnRightPanelClick, 677, '\u0291');
            // CellFormatter shares OnRightPanelClick with the right panel.
            ControlEventBinder.AddClickHandler<EventHandler, Control>(CellFormatter, OnRightPanelClick, 812, '\u0318');

            EmbeddedAssemblyResolver.AddSelectionChangedHandler<EventHandler, ComboBox>(SymbolCombo, HandleSymbolComboChanged, 488, '\u01BE');

            ControlEventBinder.AddClickHandler<EventHandler, Control>(CloseButton, RefreshTradeView, 106, '^');

            FendetixOrderRequest.AddCheckedChangedHandler<CheckBoxX, EventHandler>(AutoRefreshCheck, OnAutoRefreshChanged, '\u022C', '\u024C');
            FendetixOrderRequest.AddCheckedChangedHandler<CheckBoxX, EventHandler>(OptionsPanel.enableCheckBox, OnEnableCheckChanged, '\u024F', '\u022F');
            ControlEventBinder.AddClickHandler<EventHandler, Control>(this, OnControlClick, 1021, '\u03C8');

            // The combo lists every OrderType enum value in declaration order.
            OrderTypeCombo.Items.Clear();
            foreach (var os in Enum.GetValues(typeof(OrderType))) OrderTypeCombo.Items.Add(os);
            if (OrderTypeCombo.Items.Count > 0) OrderTypeCombo.SelectedIndex = 0;
            // OrderTypeChanged is attached only after SelectedIndex is set to 0, so picking the
            // first entry at startup does not raise it.
            EmbeddedAssemblyResolver.AddSelectionChangedHandler<EventHandler, ComboBox>(OrderTypeCombo, OrderTypeChanged, 959, '\u03E9');

            // Price, quantity and count inputs each get their own change handler. PriceInput also
            // gets a validator, which runs before its value is accepted.
            ProgressForm.AddValidatingHandler<CancelEventHandler, Control>(PriceInput, ValidatePrice, 322, 327);
            ChannelNameBuilder.AddValueChangedHandler<NumericInputBase, EventHandler>(PriceInput, HandlePriceInputChanged, 146, 223);
            EmbeddedAssemblyResolver.ResourceAssemblyLoader.AddPriceChangedHandler<TextBoxPriceControl, EventHandler>(PriceBox, RefreshState, '8', 'S');
            ChannelNameBuilder.AddValueChangedHandler<NumericInputBase, EventHandler>(QuantityInput, QuantityInputEnter, 384, 461);
            ChannelNameBuilder.AddValueChangedHandler<NumericInputBase, EventHandler>(CountInput, LotSizeInputEnter, 974, 899);

            CurrentSymbol = null;

            ColorComparer.SetBookOption<CtlBaseBook>(this, false, 609, 529);

            // The labels receive their starting captions before any symbol is shown.
            BidPanel.Text = HelperMethods.ToCurrencyText<string>(MinPriceStep, string.Empty, 470, 463);
            AskLabel.Text = global::Fendetix.Resources.beeBook.GetPrimaryCaption();
            ChangePanel.Text = string.Empty;
            ControlEventBinder.SetVisible<Control>(AskLabel, true, 619, 614);
            ControlEventBinder.SetVisible<Control>(ChangePanel, true, 567, 570);
            CountBytes.Text = string.Empty;
            AskLabel.Text = global::Fendetix.Resources.beeBook.GetSecondaryCaption();
            OptionsPanel.statusMessageLabel.Text = global::Fendetix.Resources.beeBook.GetPrimaryCaption();
            EmbeddedAssemblyResolver.SetProfitLossPriceType<CtlBaseBook>(this, (ProfitLossPrice)6, 826, '\u0325');
            
            // The depth grid has no row headers, a 22-pixel header row, and no drag-drop or
            // editing.
            global::Fendetix.Resources.beeBook.SetGridFont<SuperGridControl, Font>(OrderGrid, ProgressForm.GetControlFont<Control>(OrderGrid, 816, 888), 451, 410);
            ChannelNameFormatter.SetAllowDrop<Control>(OrderGrid, false, 287, 260);
            OrderGrid.PrimaryGrid.ShowRowHeaders = false;
            OrderGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
            OptionSelectionWindow.SetAllowEdit<GridPanel>(OrderGrid.PrimaryGrid, false, 'R', 42);
            OrderGrid.PrimaryGrid.ReadOnly = true;
            OptionSelectionWindow.SetAllowEdit<GridPanel>(OrderGrid.PrimaryGrid, false, '\u00F7', 142);
            OrderGrid.CellClick += OnDepthCellClick;
            ChannelNameBuilder.AddResizeHandler<EventHandler, Control>(OrderGrid, OnDepthGridResize, '\u02A5', 687);
            OrderGrid.ColumnHeaderDoubleClick += OnDepthColumnHeaderDoubleClick;
            OrderGrid.CellActivated += OnDepthCellActivated;
            // Columns must exist before ResizeGrid can size the grid for five rows.
            CreateDepthColumns();
            ResizeGrid(5);
            Converter.SetDefaultRowHeight<GridPanel>(OrderGrid.PrimaryGrid, HelperMethods.GetDefaultRowHeight<GridPanel>(OrderGrid.PrimaryGrid, '\u03BB', 907), '\u02E6', 748);
            // In virtual mode the grid holds no row data. Each row, value, formatted text and
            // style comes from the four handlers attached next.
            global::Fendetix.Resources.Fendetix.SetVirtualMode<GridPanel>(OrderGrid.PrimaryGrid, true, 328, 307);

            OrderGrid.LoadVirtualRow += SetRowTag;
            OrderGrid.GetCellValue += FillCellValue;
            OrderGrid.GetCellFormattedValue += OnDepthCellFormattedValue;
            OrderGrid.GetCellStyle += OnDepthCellStyle;

            // Tags give each depth column a DOMColumns value from 0 to 6, which names the column
            // no matter where it is displayed.
            HistoryQuantityColumn.Tag = (DOMColumns)0;
            TotalColumn.Tag = (DOMColumns)1;
            AskColumn.Tag = (DOMColumns)2;
            BidColumn.Tag = (DOMColumns)3;
            HistoryTimeColumn.Tag = (DOMColumns)4;
            QuantityColumn.Tag = (DOMColumns)5;
            quantityColumn.Tag = (DOMColumns)6;

            // The trades grid gets the same read-only setup, allows single selection only, and
            // also runs in virtual mode.
            global::Fendetix.Resources.beeBook.SetGridFont<SuperGridControl, Font>(OrdersGrid, ProgressForm.GetControlFont<Control>(OrdersGrid, 442, 498), 1012, 941);
            OrdersGrid.AllowDrop = false;
            OrdersGrid.PrimaryGrid.ShowRowHeaders = false;
            OrdersGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
            OrdersGrid.PrimaryGrid.AllowEdit = false;
            OrdersGrid.PrimaryGrid.ReadOnly = true;
            OrdersGrid.PrimaryGrid.MultiSelect = false;
            OrdersGrid.Enter += OnOrdersGridEnter;
            OrdersGrid.CellActivated += OnOrdersCellActivated;
            OrdersGrid.GetCellFormattedValue += OnGetCellFormattedValue;
            // The third column draws images taken from iconList, using image size mode 2.
            OptionsPanel.thirdColumn.RenderType = typeof(ImageGridCell);
            OptionsPanel.thirdColumn.RenderParams = new Object[] { OptionsPanel.iconList, (ImageSizeMode)2 };
            OrdersGrid.PrimaryGrid.VirtualMode = true;
            OrdersGrid.LoadVirtualRow += OnOrdersLoadVirtualRow;
            OrdersGrid.GetCellValue += OnGetCellValue;

            // An empty ContextMenu on each numeric input makes a right-click show no menu.
            PriceInput.ContextMenu = new System.Windows.Forms.ContextMenu();
            CountInput.ContextMenu = new System.Windows.Forms.ContextMenu();
            QuantityInput.ContextMenu = new System.Windows.Forms.ContextMenu();

            // Both panel buttons share colour table 8 and hot-tracking style 2. Their enter and
            // leave handlers change how they look on hover.
            OptionsPanel.cancelButton.ColorTable = (eButtonColor)8;
            OptionsPanel.closeButton.ColorTable = (eButtonColor)8;

            OptionsPanel.cancelButton.HotTrackingStyle = (eHotTrackingStyle)2;
            OptionsPanel.closeButton.HotTrackingStyle = (eHotTrackingStyle)2;
          
            OptionsPanel.cancelButton.MouseEnter += ExecuteCommandFirst;
            OptionsPanel.cancelButton.MouseLeave += ExecuteCommandSecond;
            OptionsPanel.closeButton.MouseEnter += ExecuteCommandThird;
            OptionsPanel.closeButton.MouseLeave += ExecuteCommandFourth;

            // Settings are loaded before ApplyThemeColors runs, which gets a null sender and empty
            // args because no control raised it.
            LoadControlSettings();
            PlaceOrderButton.ColorTable = (eButtonColor)8;
            ApplyThemeColors(null, EventArgs.Empty);

            StatusColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // A luminance above 127, half of the 0–255 range, counts as a light background. A
            // white canvas (255) therefore gets a MidnightBlue chart line and a black control box,
            // while a dark canvas gets yellow and white.
            int i = calneVo.Extensions.Luminance(StatusColor);
            DepthChart.LineChartStyle.LineColor = i > 127 ? Color.MidnightBlue : Color.Yellow;
            DepthChart.BackColor = StatusColor;
            mainPanel.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;

            TabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            TabControl.TabStripColor.ControlBoxDefault.Image = i > 127 ? Color.Black : Color.White;
            TabControl.SelectedTabIndex = 0;

            // With both due time and period set to Infinite the timer never fires until something
            // calls Change on it.
            RefreshTimer = new System.Threading.Timer(OnRefreshTimerTick, null, Timeout.Infinite, Timeout.Infinite);
        }
        /// <summary>
        /// The timer is read into a local and the field set to null first, so other code reading
        /// RefreshTimer sees null from then on.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsInitialized = true;
                LoginForm2.DisconnectBook<CtlBaseBook>(this, '\u030F', 785);
                System.Threading.Timer timer = RefreshTimer;
                RefreshTimer = null;
                if (timer != null)
                {
                    // Change to Infinite stops further callbacks before the timer is disposed. A
                    // callback already running may still finish.
                    timer.Change(Timeout.Infinite, Timeout.Infinite);
                    ((IDisposable)timer).Dispose();
                    timer = null;
                }
                // Releases the designer-created components, then base disposal frees the handle.
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Message numbers 1025 to 1037 are WM_USER (1024) plus 1 to 13. Any other message goes to
        /// the base WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch ((uint)m.Msg)
            {
                // With no datafeed the message is dropped. Otherwise the position for the shared
                // selection is requested asynchronously, and the call's return value becomes the
                // request id.
                case 1025:
                    {
                        if (EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 934, 975) == null)
                        {
                            return;
                        }
                        OpenPositionRequest request = new OpenPositionRequest();
                        request.Owner = this;
                        request.PositionId = Guid.Empty;
                        request.PositionId = EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 299, 322)
                            .GetOpenPositionBySymbolAsync(SharedSelection.Value, new OnGetOpenPositionBySymbolAsyncCompletedDelegate(request.ApplyPosition));
                        return;
                    }
                case 1026:
                    {
                        // The current tick for the selection is processed only when it really is a
                        // Tick. The trade view refreshes either way.
                        object dataObject = FendetixOrderRequest.GetCurrentTick<SymbolSelection>(global::Fendetix.Resources.Fendetix.GetSelection<CtlBaseBook>(this, 242, 192), 827, 784);
                        if (dataObject is Tick tick)
                        {
                            ProcessTick(tick);
                        }
                        RefreshTradeView(this, EventArgs.Empty);
                        return;
                    }
                // Each of these messages maps onto exactly one refresh method.
                case 1027:
                    CreateDepthColumns();
                    return;
                case 1028:
                    OnDepthGridResize(this, EventArgs.Empty);
                    return;
                case 1029:
                    OnOrdersGridEnter(this, EventArgs.Empty);
                    return;
                case 1030:
                    RefreshPriceLabel();
                    return;
                case 1031:
                    UpdateOrderPanel(this, EventArgs.Empty);
                    return;
                case 1032:
                    UpdatePositionPanel(this, EventArgs.Empty);
                    return;
                case 1033:
                    UpdateHeaderPanel(this, EventArgs.Empty);
                    return;
                case 1034:
                    UpdateChartPanel(this, EventArgs.Empty);
                    return;
                case 1035:
                    UpdateButtonStyles();
                    return;
                case 1036:
                    RefreshOrders();
                    return;
                // A null result, or one that is not TimeAndSales, leaves the trades grid with zero
                // rows.
                case 1037:
                    {
                        TimeAndSales trades = ColorComparer.GetTimeAndSales<SymbolSelection>(global::Fendetix.Resources.Fendetix.GetSelection<CtlBaseBook>(this, 368, 322), 853, 824) as TimeAndSales;
                        // Setting zero first makes the row count change even when the trade count
                        // is the same, so the grid reloads its virtual rows.
                        OrdersGrid.PrimaryGrid.VirtualRowCount = 0;
                        OrdersGrid.PrimaryGrid.VirtualRowCount = trades != null ? trades.Count : 0;
                        // Posting 1029, rather than calling OnOrdersGridEnter directly, runs that
                        // handler after this message returns.
                        UIExtensions.PostMessage(WindowHandle, 1029u, IntPtr.Zero, IntPtr.Zero);
                        return;
                    }
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
