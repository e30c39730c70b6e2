/*
 * A WinForms control that shows orders in a grid, with filter state, the order list, status text
 * and the grid itself held on a helper object created in the constructor. The constructor fills
 * that helper before InitializeComponent, forces a window handle, colours the legend panels, tags
 * menu items with order statuses, builds and configures the grid, loads a saved column layout and
 * fills the account combo from connected data feeds. Work from other threads reaches the control
 * through three custom window messages that start a background load, bind a pending order list or
 * add an account. Pending values travel in ThreadSafeObject slots, which the message handlers
 * reset with Set and then use the value Set returns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed.Resources;
using DataFeed.Resources.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;


// ReSharper disable ArrangeAccessorOwnerBody

namespace DataFeed
{
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        #region Constants‎

        /// <summary>
        /// Slot for an order list waiting to be bound; it starts as null, and message 1026 resets
        /// it to null and binds any non-null list that Set returns.
        /// </summary>
        private readonly ThreadSafeObject<List<SingleRealMarketOrder>> orders;

        #endregion

        #region Static Fields

        /// <summary>
        /// Static, so every instance passes the same path to LoadColumnLayout.
        /// </summary>
        private static string ColumnLayoutPath;

        #endregion

        #region Instance Fields

        /// <summary>
        /// Column whose sort direction the constructor applies; it starts as AvgPrice.
        /// </summary>
        private ColumnKey activeColumn;

        private SingleRealMarketOrder selectedOrder;

        private IContainer components;

        private Label statusLabel;

        private Label statusLabel2;

        private Panel gridPanel;

        private Panel partialLongPanel;

        private Panel orderPanel;

        private ImageList imageList;

        private ToolStripMenuItem inBookMenuItem;

        private beeTableLayoutPanel layoutPanel2;

        private ToolStripMenuItem filtersMenuItem;
        private ButtonItem actionButton;
        private ButtonItem cancelledButton;
        private ButtonItem rejectedButton;

        /// <summary>
        /// Helper holding the symbol filter, orders, status text, busy and loaded flags, grid,
        /// content panel and window handle for this control.
        /// </summary>
        private LoginControl.LoginViewControls loginControl;
        #endregion

        #region Instance Properties

        /// <summary>
        /// 	Filtered asset symbols.
        /// </summary>
        /// <value>
        /// 	Filtered asset symbols.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override IList<string> FilterSymbols
        {
            get
            {
                // Returns the helper's own list, not a copy.
                return loginControl.Symbols;
            }
            set
            {
                // A null value clears the filter and always leads to a refresh.
                if (value == null)
                {
                    loginControl.Symbols = null;
                }
                else
                {
                    // Lists are compared as ";"-joined strings, so order matters: {"A","B"}
                    // against {"A","B"} gives "A;B" both times and returns without refreshing,
                    // while {"B","A"} gives "B;A" and refreshes.
                    var current = loginControl.Symbols != null ? string.Join(";", loginControl.Symbols) : string.Empty;
                    if (current == string.Join(";", value))
                        return;
                    // Stores a copy, so later edits to the caller's list do not change the filter.
                    loginControl.Symbols = new List<string>(value);
                }
                GridRefresh();
            }
        }

        /// <summary>
        /// 	Legend visibility. 
        /// </summary>
        /// <value>	
        /// 	Legend visibility.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool LegendVisible
        {
            get { return layoutPanel.Visible; }
            set
            {
                // Row 3 of layoutPanel2 is 24 pixels tall when the legend is shown and 0 when
                // hidden, so the layout gives the space back.
                layoutPanel2.RowStyles[3].Height = value ? 24 : 0;
                layoutPanel.Visible = value;
            }
        }

        /// <summary>
        /// 	Available filters context menu visibility.
        /// </summary>
        /// <value>
        /// 	Available filters context menu visibility.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool FiltersContextMenuAvailable
        {
            // Filters context-menu availability is the visibility of the helper's action button.
            get { return loginControl.ActionButton.Visible; }
            set
            {
                loginControl.ActionButton.Visible = value;
            }
        }

        #endregion

        #region Instance Methods

        #region FireOnUIChanged()

        /// <summary>
        /// 	Method to notify the manager that the UI status has changed.
        /// </summary>
        protected override void FireOnUIChanged()
        {
            // IsLoaded is false while the button Checked states are copied from the status
            // filters, and true again before the base notification runs.
            loginControl.IsLoaded = false;
            editButtonItem.Checked = StatusFilterWaiting;
            actionButton.Checked = StatusFilterPartiallyFilled;
            cancelButtonItem.Checked = StatusFilterFilled;
            cancelledButton.Checked = StatusFilterCancelled;
            rejectedButton.Checked = StatusFilterRejected;
            loginControl.IsLoaded = true;
            base.FireOnUIChanged();
        }

        #endregion

        #region ctlOrderManager()

        /// <summary>
        /// 	The all mighty
        /// 	Order Manager constructor.
        /// </summary>
        public ctlOrderManager()
        {
            // The helper must exist first, because its members are set before InitializeComponent.
            loginControl = new LoginControl.LoginViewControls();
            // Starts empty, so message 1026 binds nothing until a list is placed in the slot.
            orders = new ThreadSafeObject<List<SingleRealMarketOrder>>(null);
            loginControl.StatusText = new ThreadSafeObject<string>(string.Empty);
            loginControl.Orders = new List<SingleRealMarketOrder>();
            activeColumn = ColumnKey.AvgPrice;
            sortDirection = SortDirection.Descending;
            loginControl.Symbols = new List<string>();
            loginControl.IsBusy = true;
            loginControl.IsLoaded = true;
            InitializeComponent();

            Resources.CtlBaseBook.InitializeControl(this, 577, 563);

            // Creating the handle here makes Handle valid for the HandleRef built next, even
            // before the control is shown.
            if (!IsHandleCreated)
                CreateHandle();

            // HandleRef pairs the handle with this control, which keeps the control reachable
            // while the handle is used.
            loginControl.Handle = new HandleRef(this, Handle);

            gridPanel.BackColor = COLORS_INBOOK.Background;
            loginControl.ContentPanel.BackColor = COLORS_NOEXEC.Background;
            leftPanel.BackColor = COLORS_FILLED_LONG.Background;
            rightPanel.BackColor = COLORS_FILLED_SHORT.Background;
            partialLongPanel.BackColor = COLORS_PARTIAL_LONG.Background;
            orderPanel.BackColor = COLORS_PARTIAL_SHORT.Background;

            // Each menu item's Tag carries the OrderStatus it stands for.
            showFilledMenuItem.Tag = OrderStatus.InBasket;
            inBookMenuItem.Tag = OrderStatus.InBook;
            showCancelledMenuItem.Tag = OrderStatus.Partial;
            showRejectedMenuItem.Tag = OrderStatus.PartialAndConcluded;
            showWaitingMenuItem.Tag = OrderStatus.Filled;
            showPartialMenuItem.Tag = OrderStatus.Cancelled;
            editOrderMenuItem.Tag = OrderStatus.NoExec;

            // The same IsLoaded bracket as in FireOnUIChanged surrounds the Checked updates.
            loginControl.IsLoaded = false;
            cancelledButton.Checked = StatusFilterCancelled;
            actionButton.Checked = StatusFilterPartiallyFilled;
            cancelButtonItem.Checked = StatusFilterFilled;
            cancelledButton.Checked = StatusFilterCancelled;
            rejectedButton.Checked = StatusFilterRejected;
            loginControl.IsLoaded = true;

            // Columns must exist before the grid settings, the sort column lookup and the layout
            // load that follow.
            BuildColumns();

            loginControl.Grid.Font = Font;
            loginControl.Grid.PrimaryGrid.MultiSelect = true;
            loginControl.Grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            OpenInterestOptionPain.ApplyPanelSettings(loginControl.Grid.PrimaryGrid, true, 253, 227);
            loginControl.Grid.PrimaryGrid.NoRowsText = Resources.BaseOrderManager.MarketDepthSideText();
            // Moving a column, styling a cell and showing a cell tooltip are routed to this
            // control's handlers.
            loginControl.Grid.ColumnMoved += OnColumnLayoutChanged;
            loginControl.Grid.GetCellStyle += ApplyGridCellStyle;
            loginControl.Grid.GetCellToolTip += UpdateCellToolTip;
            m_askCancelConfirm = true;

            // Looks up the grid column for activeColumn; when none is found, no sort direction is
            // set.
            var column = MultiLegOrderRequest.GetGridColumn<object, GridPanel, beeSuperGrid>(loginControl.Grid, activeColumn, null, 244, 253) as GridColumn;
            if (column != null)
                column.SortDirection = sortDirection;

            // Loaded after the columns and sort are in place, so the saved layout applies to the
            // built columns.
            LoadColumnLayout(ColumnLayoutPath);

            // The combo is rebuilt with a localized first entry, which is selected, followed by
            // account strings.
            symbolComboBox.Items.Clear();

            symbolComboBox.Items.Add(global::DataFeed.Resources.DataFeed.LocalizedText001());
            symbolComboBox.SelectedIndex = 0;

            // m_accountsLocker is held while the feeds are read and m_accounts is updated.
            lock (m_accountsLocker)
            {
                foreach (var feed in DataManager.ConnectedDataFeeds)
                {
                    // Feeds that are null or have the CustomOrderManager feature are skipped, as
                    // are feeds whose account list is null or empty.
                    if (feed.Value == null || feed.Value.CONFIG.Features.HasFlag(DatafeedFeatures.CustomOrderManager))
                        continue;

                    var allAccounts = feed.Value.GetAllAccountStrings();
                    if (allAccounts == null || allAccounts.Count < 1)
                    {
                        continue;
                    }

                    foreach (var account in allAccounts)
                    {
                        // m_accounts gets each account string once, while the combo gets an entry
                        // every time an account is seen, so an account reported by two feeds is
                        // listed twice there.
                        if (!m_accounts.Contains(account))
                            m_accounts.Add(account);
                        symbolComboBox.Items.Add(account);
                    }
                    
                }
            }

            // Due time and period of -1 (Timeout.Infinite) create the timer stopped; it fires only
            // once it is changed elsewhere.
            refreshTimer = new System.Threading.Timer(ResetRefreshTimer, null, -1, -1);

            // Shows the grid with the initial state.
            GridRefresh();
        }

        #endregion

        #region Dispose()

        /// <summary>
        /// 	Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing"> </param>
        protected override void Dispose(bool disposing)
        {
            // Timer and components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (refreshTimer != null)
                {
                    // The field is cleared before Dispose, so code that checks refreshTimer for
                    // null no longer sees the timer.
                    var timer = refreshTimer;
                    refreshTimer = null;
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

        #endregion

        #region WndProc()

        /// <summary>
        /// 	Windows procedure redefinition.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 1025 to 1027 are WM_USER + 1 to + 3, since WM_USER is 0x400 (1024).
            switch ((uint)m.Msg)
            {
                case 1025:
                    // Handled here and not passed on to the base procedure.
                    StartBackgroundLoad();
                    return;

                case 1026:
                    {
                        // Takes the pending list and leaves the slot empty; a null return means no
                        // list was waiting.
                        var value = orders.Set(null);
                        if (value != null)
                            BindOrdersToGrid(value);
                        return;
                    }

                case 1027:
                    {
                        // Resets the status text slot to empty and passes the value Set returns to
                        // AddAccount.
                        var asked = loginControl.StatusText.Set(string.Empty);
                        AddAccount(asked);
                        return;
                    }

                default:
                    {
                        break;
                    }
            }

            // Any other message goes to the standard window procedure.
            base.WndProc(ref m);
        }

        #endregion


        #endregion
    }
}
