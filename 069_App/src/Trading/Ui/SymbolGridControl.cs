/*
 * Shows a filterable, sortable symbol list in a virtual-mode grid hosted by an
 * OrderEntryPanel.LayoutControls instance. The constructor builds and themes the grid and picks
 * the header and host panel colours by testing a computed luminance against 127. It then wires the
 * grid, button and timer events. Reload fetches preloaded symbol data, applies column filters and
 * sorting, and sets VirtualRowCount from cachedSymbols, so the grid asks for rows through
 * on_get_cell. Callers push multi-select, current row, selected rows and selected symbol through
 * the public setters, and the select button's click goes to RaiseSelectionChanged.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Trading.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Backing delegate for SelectionChanged; the explicit add and remove accessors only
        /// combine into this field, so any code that raises the event has to invoke this field.
        /// </summary>
        private EventHandler selectionChanged;

        public event EventHandler SelectionChanged
        {
            add
            {
                this.selectionChanged += value;
            }
            remove
            {
                this.selectionChanged -= value;
            }
        }

        public SymbolGridControl()
        {
            // activeGrid is built before InitializeComponent, and both CurrentRow and
            // selectedSymbolId start at -1, the same value SetSelectedSymbol stores when an ID
            // fails to parse.
            this.activeGrid = new OrderEntryPanel.LayoutControls();
            this.activeGrid.CurrentRow = -1;
            this.selectedSymbolId = -1;
            this.InitializeComponent();
            this.DoubleBuffered = true;
            this.Refresh();
            // Creates the window handle inside the constructor instead of waiting for the control
            // to be shown.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            SymbolAccountForm.ApplyControlState(this.filterCheckBox, PropertyGridControl.IsAdminUser(342, 'Ŕ'), 258, 342);
            this.filterCheckBox.Checked = PropertyGridControl.IsAdminUser(471, 'Ǖ');
            // The handler is attached only after Checked has been assigned, so setting the initial
            // value does not fire HandleRefreshClick.
            this.filterCheckBox.CheckedChanged += this.HandleRefreshClick;

            Panel headerPanel = this.activeGrid.HeaderPanel;
            MetroColorGeneratorParameters colorParameters = QuoteRecord.GetMetroColorParameters(102, 23);
            // A luminance above 127 selects the first colour and anything else selects the second;
            // for example, 200 takes the first branch and 127 takes the second.
            headerPanel.BackColor = QuoteRecord.GetColorLuminance(LannoVia.ctlLogin.GetMetroColor(ref colorParameters, '³', '\u0090'), 976, 'Ϙ') > 127
                ? AccountSelectorPanel.GetDefaultColor(848, 819)
                : SymbolSelectionForm.GetHighlightColor('\r', 13);

            Panel hostPanel = this.gridHost;
            colorParameters = QuoteRecord.GetMetroColorParameters(366, 287);
            hostPanel.BackColor = QuoteRecord.GetColorLuminance(LannoVia.ctlLogin.GetMetroColor(ref colorParameters, '|', '_'), 558, 'Ȧ') > 127
                ? SymbolSelectionForm.GetHighlightColor('Ȃ', 515)
                : SymbolSelectionForm.GetColor('ƅ', 478);

            this.activeGrid.StatusPanel.BackColor = System.Net.Sockets.SocketExtensions.GetStatusColor(308, 352);
            // Copies the header colour, so it must run after the header panel's BackColor is set
            // above.
            this.contentPanel.BackColor = this.activeGrid.HeaderPanel.BackColor;

            GridPanel primaryGrid = this.activeGrid.Grid.PrimaryGrid;
            ApplyGridFont(primaryGrid, this.Font, 'ŷ', 273);
            this.activeGrid.Grid.Font = this.Font;
            primaryGrid.ShowRowHeaders = true;
            OrderEntryPanel.SetGridPanelOption(primaryGrid, false, 1, 102);
            primaryGrid.ReadOnly = true;
            OrderEntryPanel.SetGridPanelOption(primaryGrid, false, 591, 551);
            primaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            primaryGrid.ShowTreeButtons = false;
            SymbolSelectionForm.ApplyGridPanelOptions(primaryGrid, false, 1011, 'Τ');
            OrderEntryPanel.SetGridPanelOption(primaryGrid, false, 298, 323);
            ApplyGridPanelOptions(primaryGrid, false, 600, 546);
            // The group-by row is visible only while its text is set below, and it is hidden again
            // right after.
            primaryGrid.GroupByRow.Visible = true;
            primaryGrid.SelectionGranularity = SelectionGranularity.Row;
            SymbolAccountForm.SetGridPanelText(primaryGrid, LannoVia.Resources.LannoVia.ResourceText16(), 'Ƣ', 404);
            primaryGrid.GroupByRow.Visible = false;
            SymbolSelectionForm.SetRowHeaderVisibility(primaryGrid, RowHeaderVisibility.PanelControlled, 340, 'Ō');
            SymbolSelectionForm.ApplyGridPanelOptions(primaryGrid, true, 429, 'ǵ');
            ApplyGridPanelOptions(primaryGrid, true, 381, 262);
            ApplyGridPanelOptions(primaryGrid, true, 757, 649);
            primaryGrid.FilterLevel = FilterLevel.All;
            primaryGrid.FilterMatchType = FilterMatchType.Wildcards;
            primaryGrid.Filter.RowHeight = 22;
            this.activeGrid.Grid.PrimaryGrid.Filter.ShowToolTips = false;
            this.activeGrid.Grid.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
            this.activeGrid.Grid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(this.Font, this.Font.Style);
            this.activeGrid.Grid.PrimaryGrid.Filter.Visible = true;
            // In virtual mode the grid keeps no row data of its own; rows are filled on demand
            // through LoadVirtualRow, up to VirtualRowCount.
            this.activeGrid.Grid.PrimaryGrid.VirtualMode = true;

            this.activeGrid.Grid.FilterPopupOpening += FilterDelegateCache.Instance.OnFilterPopupOpening;
            this.activeGrid.Grid.FilterPopupLoad += FilterDelegateCache.Instance.OnFilterPopupLoad;
            this.activeGrid.Grid.FilterHelpOpening += FilterDelegateCache.Instance.OnFilterHelpOpening;
            this.activeGrid.Grid.RefreshFilter += this.HandleGridRefreshFilter;
            this.activeGrid.Grid.SortChanged += this.on_showing;
            this.activeGrid.Grid.LoadVirtualRow += this.on_get_cell;
            this.activeGrid.Grid.GetCellFormattedValue += FilterDelegateCache.Instance.OnGetCellFormattedValue;
            this.activeGrid.Grid.GetCellStyle += FilterDelegateCache.Instance.OnGetCellStyle;
            this.activeGrid.Grid.RowDoubleClick += this.HandleRowDoubleClick;
            this.activeGrid.Grid.Scroll += this.on_got_focus_ex;
            this.activeGrid.Grid.KeyUp += this.on_key_up;
            // Due time and period of -1 mean the timer is created stopped and never fires until it
            // is changed; its callback, timer_Tick, runs on a thread-pool thread, not the UI
            // thread.
            this.refreshTimer = new System.Threading.Timer(this.timer_Tick, null, -1, -1);
            this.activeGrid.RegisterButton.Click += FilterDelegateCache.Instance.LaunchRegistrationPage;
            this.actionButton.Click += this.HandleLoad;
            this.activeGrid.SelectButton.Click += this.RaiseSelectionChanged;
            this.logoBox.Click += this.HandleVisibilityChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed resources, the timer and the designer components, are released only on
            // explicit disposal, not from the finalizer path.
            if (disposing)
            {
                System.Threading.Timer timer = this.refreshTimer;
                if (timer != null)
                {
                    timer.Dispose();
                }
                this.refreshTimer = null;
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the grid focus and then opens the filter editor on the SYMBOL column; if that
        /// column is not found, only the focus change happens.
        /// </summary>
        internal void ShowColumnFilter()
        {
            this.activeGrid.Grid.Focus();
            GridColumn gridColumn = SymbolEditForm.FindGridColumn<object, beeSuperGrid, GridPanel>(this.activeGrid.Grid, SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SYMBOL, null, 278, 340) as GridColumn;
            bool flag = gridColumn != null;
            if (flag)
            {
                this.activeGrid.Grid.PrimaryGrid.Filter.ActivateFilterEdit(gridColumn);
            }
        }

        public void SetMultiSelect(bool multiSelect)
        {
            this.activeGrid.Grid.PrimaryGrid.MultiSelect = multiSelect;
        }

        /// <summary>
        /// Writes filtersEnabled only when the value differs, so passing the current value is a
        /// no-op.
        /// </summary>
        public void SetReloadPending(bool enabled)
        {
            bool flag = enabled == this.filtersEnabled;
            if (!flag)
            {
                this.filtersEnabled = enabled;
            }
        }

        /// <summary>
        /// Assigns CurrentRow only when it differs from the grid's current row.
        /// </summary>
        public void SetCurrentRow(int row)
        {
            bool flag = row == this.activeGrid.CurrentRow;
            if (!flag)
            {
                this.activeGrid.CurrentRow = row;
            }
        }

        /// <summary>
        /// Null rows with a null or empty excludedIds returns without change. When both lists are
        /// non-null and both All checks pass, excludedIds is kept. Otherwise rows replaces it, null
        /// included; for example, rows null with excludedIds [3] leaves excludedIds null.
        /// </summary>
        public void SetSelectedRows(IList<int> rows)
        {
            IdSetFilter filter = new IdSetFilter();
            filter.Grid = this;
            filter.AllowedIds = rows;
            if (filter.AllowedIds == null)
            {
                IList<int> current = this.excludedIds;
                if (current == null || current.Count < 1)
                {
                    return;
                }
            }
            if (filter.AllowedIds != null && this.excludedIds != null
                && filter.AllowedIds.All(filter.ContainsId)
                && this.excludedIds.All(filter.ContainsIdInSet))
            {
                return;
            }
            this.excludedIds = filter.AllowedIds;
        }

        /// <summary>
        /// A null selection or an empty ID leaves selectedSymbolId unchanged. An ID of "42" stores
        /// 42, while "ABC" makes TryParse write 0, which is then replaced by -1.
        /// </summary>
        public void SetSelectedSymbol(SymbolSelection selection)
        {
            bool flag = selection == null;
            if (!flag)
            {
                bool flag2 = string.IsNullOrEmpty(selection.ID);
                if (!flag2)
                {
                    bool flag3 = !int.TryParse(selection.ID, out this.selectedSymbolId);
                    if (flag3)
                    {
                        this.selectedSymbolId = -1;
                    }
                }
            }
        }

        public void Reload(bool force = false)
        {
            // Once loaded, only a forced call fetches and rebuilds the list again.
            if (!force && this.activeGrid.IsLoaded)
            {
                return;
            }

            this.preloadedSymbols = SymbolManagerConnector.UnderlyingGrid.GetPreloadedSymbols(OrderEntryPanel.GetPreloadOptions('P', 1, 1955416432));
            // Both fields now reference the same list object; no copy is made.
            this.cachedSymbols = this.preloadedSymbols;

            // Filtering runs before sorting.
            this.ApplyColumnFilters();
            this.SortPreloadedSymbols();

            // Dropping to 0 before setting the real count means the count always changes on a
            // reload, even when the new list has the same length; a null list leaves 0 rows.
            this.activeGrid.Grid.PrimaryGrid.VirtualRowCount = 0;
            this.activeGrid.Grid.PrimaryGrid.VirtualRowCount = (this.cachedSymbols != null) ? this.cachedSymbols.Count : 0;

            // Set after the row count, so later Reload(false) calls return early.
            this.activeGrid.IsLoaded = true;

            // Sizes the columns only after the row count is in place.
            GridStyle.AutoSizeColumns(this.activeGrid.Grid.PrimaryGrid, this.Font);
        }

        private IContainer components;

        private PanelEx headerPanel;

        private beeTableLayoutPanel contentLayout;

        private Panel gridHost;

        private PictureBox logoBox;

        private Label statusLabel;

        private Panel contentPanel;

        private PanelEx footerPanel;

        private beeTableLayoutPanel footerLayout;

        private DevComponents.DotNetBar.Controls.CheckBoxX filterCheckBox;

        private ButtonX actionButton;

        private OrderEntryPanel.LayoutControls activeGrid;

        /// <summary>
        /// The list returned by GetPreloadedSymbols on the last reload.
        /// </summary>
        private List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> preloadedSymbols;

        /// <summary>
        /// The list whose Count drives VirtualRowCount; it starts as the same reference as
        /// preloadedSymbols.
        /// </summary>
        private List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> cachedSymbols;

        /// <summary>
        /// Changed only by SetReloadPending, and only when the new value differs.
        /// </summary>
        private bool filtersEnabled;

        /// <summary>
        /// The id list last accepted by SetSelectedRows; it may be null.
        /// </summary>
        private IList<int> excludedIds;

        /// <summary>
        /// The parsed numeric ID from SetSelectedSymbol, or -1 when none is set or parsing failed.
        /// </summary>
        private int selectedSymbolId;

        /// <summary>
        /// Created stopped in the constructor, and disposed and set to null in Dispose.
        /// </summary>
        private System.Threading.Timer refreshTimer;

        private bool isEditing;

        public Func<BrokerOrderParameters> orderParametersProvider;
    }
}
