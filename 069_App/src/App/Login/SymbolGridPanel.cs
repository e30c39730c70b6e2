/*
 * Hosts a virtual-mode grid of symbols, with a filter bar and header and footer panels that belong
 * to the shared loginState object. LoadSymbols fetches the symbol list and keeps it in
 * cachedSymbols, then sets the grid's virtual row count from it. Grid events such as
 * LoadVirtualRow, SortChanged and RefreshFilter are wired in the constructor to handlers on this
 * control. Setter methods store selection and category state only when the value actually changes,
 * and the StatusChanged event is stored in the categoryChanged field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using DataFeed;

namespace App.Login
{
    internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Filled by LoadSymbols; cachedSymbols is then assigned the same list reference rather
        /// than a copy.
        /// </summary>
        private List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> preloadedSymbols;
        private List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> cachedSymbols;
        /// <summary>
        /// isBusy is set true after a load, and nothing here clears it, so later plain LoadSymbols
        /// calls return early.
        /// </summary>
        private bool isBusy, descendingSort;
        /// <summary>
        /// -1 until SetSelectedRow stores another value.
        /// </summary>
        private int categoryId = -1;

        private IList<int> categoryIds;

        public Func<BrokerOrderParameters> OrderParametersProvider;

        private EventHandler categoryChanged;
        private Panel filterPanel;
        private Label titleLabel;
        private CheckBoxX filterCheckBox;
        private ButtonX actionButton;
        private beeSuperGrid grid;
        /// <summary>
        /// Shared holder for the header, content and footer panels, buttons, refresh timer,
        /// components and the parsed selected id.
        /// </summary>
        private LannoVia.ctlLogin.LoginControls loginState = new LannoVia.ctlLogin.LoginControls();

        public event EventHandler StatusChanged
        {
            add
            {
                // Lock-free subscribe: combine with a snapshot and publish only if the field still
                // holds that snapshot, otherwise retry with the value another thread wrote.
                EventHandler current = this.categoryChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.categoryChanged, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // Same compare-and-swap retry as add, using Delegate.Remove so concurrent
                // unsubscribes are not lost.
                EventHandler current = this.categoryChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.categoryChanged, reduced, previous);
                }
                while (current != previous);
            }
        }

        public SymbolGridPanel()
        {
            // Set before InitializeComponent so the selected id starts as "none" (-1).
            this.loginState.SelectedId = -1;
            this.InitializeComponent();
            this.DoubleBuffered = true;
            this.CreateControl();
            // CreateControl may leave the handle uncreated while the control is invisible, so the
            // handle is forced here.
            if (!this.IsHandleCreated) this.CreateHandle();
            this.filterCheckBox.Text = CellValueWriter.DecodeString(978, 994);
            this.filterCheckBox.Tooltip = CellValueWriter.DecodeString(999, 983);
            this.filterCheckBox.Click += this.OnRefreshRequested;
            MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            // The red channel of the Metro canvas picks light or dark panels: R = 240 gives
            // SystemColors.Control, R = 30 gives ControlDarkDark.
            this.loginState.HeaderPanel.BackColor = colorParameters.CanvasColor.R > 127 ? SystemColors.Control : SystemColors.ControlDarkDark;
            colorParameters = StyleManager.MetroColorGeneratorParameters;
            this.filterPanel.BackColor = colorParameters.CanvasColor.R > 127 ? SystemColors.ControlLight : SystemColors.ControlDark;
            this.loginState.ContentPanel.BackColor = SystemColors.Window;
            this.loginState.FooterPanel.BackColor = this.loginState.HeaderPanel.BackColor;
            this.grid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Font = this.Font;
            this.grid.Font = this.Font;
            // Several properties are set twice in this block and the later value wins: MultiSelect
            // ends false, ShowRowGridIndex and ShowToolTips end true, and the title ends hidden.
            this.grid.PrimaryGrid.MultiSelect = true;
            this.grid.PrimaryGrid.AllowEdit = false;
            this.grid.PrimaryGrid.AllowSelection = true;
            this.grid.PrimaryGrid.ShowToolTips = false;
            this.grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            this.grid.PrimaryGrid.ReadOnly = false;
            this.grid.PrimaryGrid.ShowRowGridIndex = false;
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.EnterKeySelectsNextRow = false;
            this.grid.PrimaryGrid.Title.Visible = true;
            this.grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            this.grid.PrimaryGrid.NoRowsText = LannoVia.Resources.LannoVia.GetNoRowsText();
            this.grid.PrimaryGrid.Title.Visible = false;
            this.grid.PrimaryGrid.RowHeaderVisibility = RowHeaderVisibility.PanelControlled;
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            this.grid.PrimaryGrid.ShowToolTips = true;
            this.grid.PrimaryGrid.FilterIgnoreMatchCase = true;
            this.grid.PrimaryGrid.FilterLevel = FilterLevel.All;
            this.grid.PrimaryGrid.FilterMatchType = FilterMatchType.RegularExpressions;
            this.grid.PrimaryGrid.Filter.RowHeight = 22;
            this.grid.PrimaryGrid.Filter.ShowToolTips = false;
            this.grid.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
            this.grid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new System.Drawing.Font(this.Font, this.Font.Style);
            this.grid.PrimaryGrid.Filter.Visible = true;
            // In virtual mode rows are filled on demand through LoadVirtualRow, so VirtualRowCount
            // decides how many rows exist.
            this.grid.PrimaryGrid.VirtualMode = true;
            this.grid.FilterPopupLoad += CachedDelegates.Instance.OnFilterPopupLoad;
            this.grid.FilterHelpOpening += CachedDelegates.Instance.OnFilterHelpOpening;
            this.grid.RefreshFilter += this.OnGridRefreshFilter;
            this.grid.SortChanged += this.UpdateVirtualRowCount;
            this.grid.LoadVirtualRow += this.FillVirtualRow;
            this.grid.GetCellFormattedValue += CachedDelegates.Instance.OnGetCellFormattedValue;
            this.grid.GetCellStyle += CachedDelegates.Instance.OnGetCellStyle;
            this.grid.RowDoubleClick += this.OnGridRowDoubleClick;
            this.grid.Scroll += this.HandleGridScroll;
            this.grid.KeyUp += this.HandleGridKeyDown;
            // Both due time and period are Timeout.Infinite, so the timer is created stopped and
            // does nothing until it is changed; its callback runs on a thread-pool thread.
            this.loginState.RefreshTimer = new System.Threading.Timer(this.AutoSizeGridColumns, null, Timeout.Infinite, Timeout.Infinite);
            this.actionButton.Click += CachedDelegates.Instance.OnActionButtonClick;
            this.loginState.LoadButton.Click += this.OnFormLoad;
            this.loginState.CategoryButton.Click += this.RaiseCategoryChanged;
            this.loginState.ResetButton.Click += this.ResetLoginControl;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each resource is nulled after disposal so a repeated Dispose(true) skips it.
                if (this.loginState.RefreshTimer != null)
                {
                    this.loginState.RefreshTimer.Dispose();
                    this.loginState.RefreshTimer = null;
                }
                if (this.loginState.Components != null)
                {
                    this.loginState.Components.Dispose();
                    this.loginState.Components = null;
                }
            }
            base.Dispose(disposing);
        }

        internal void ActivateColumnFilter()
        {
            // Focus first so the filter editor opens inside a focused grid; if no Symbol column is
            // found, nothing is opened.
            this.grid.Focus();
            var FilterColumn = this.grid.GetColumn(SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Symbol, null);
            if (FilterColumn != null)
                this.grid.PrimaryGrid.Filter.ActivateFilterEdit(FilterColumn);
        }

        public void SetGridMultiSelect(bool value) => this.grid.PrimaryGrid.MultiSelect = value;

        public void SetMultiSelect(bool value)
        {
            // Only a changed value is stored in descendingSort; an equal value returns with no
            // effect.
            if (value != this.descendingSort) { }
            else return;

            this.descendingSort = value;
        }

        public void SetSelectedRow(int value)
        {
            if (value != this.categoryId) { }
            else return;

            this.categoryId = value;
        }

        public void SetSelectedIds(IList<int> value)
        {
            // A null list is ignored when no list is stored; otherwise it clears the stored ids,
            // an empty list included.
            if (value == null)
            {
                if (this.categoryIds == null)
                    return;
            }
            else if (this.categoryIds != null
                && value.All(id => this.categoryIds.Contains(id))
                && this.categoryIds.All(id => value.Contains(id)))
            {
                return;
            }

            this.categoryIds = value;
        }

        public void SelectSymbol(DataFeed.SymbolSelection value)
        {
            if (value != null) { }
            else return;

            // A null selection or empty ID leaves the current SelectedId unchanged.
            if (string.IsNullOrEmpty(value.ID))
                return;

            // TryParse writes 0 on failure, which is then replaced by -1: "42" gives 42 and "AB"
            // gives -1.
            if (!int.TryParse(value.ID, out this.loginState.SelectedId))
                this.loginState.SelectedId = -1;
        }

        public void LoadSymbols(bool value = false)
        {
            // Passing true forces a reload even while isBusy is set.
            if (!value && this.isBusy)
                return;

            this.preloadedSymbols = SymbolManagerConnector.UnderlyingGrid.GetPreloadedSymbols(OrderEntryPanel.DecodeString(4, typeof(LannoVia.LannoVia.Message), 1719261206));
            this.cachedSymbols = this.preloadedSymbols;
            this.ApplyFilters();
            this.ApplyColumnSorting();
            // The count is first zeroed, then set to the list size, or 0 when no list was
            // returned.
            this.grid.PrimaryGrid.VirtualRowCount = 0;
            this.grid.PrimaryGrid.VirtualRowCount = this.cachedSymbols != null ? this.cachedSymbols.Count : 0;
            this.isBusy = true;
            GridStyle.AutoSizeColumns(this.grid.PrimaryGrid, this.Font);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool MatchesFilter(object filter, string text)
        {
            // A null filter matches everything. Otherwise the match is a case-insensitive
            // substring test on the trimmed filter: " ab " matches "XABY".
            if (filter == null)
                return true;
            return text.ToUpper().Contains(filter.ToString().Trim().ToUpper());
        }

        private static bool MatchesIntFilter(object filter, int value)
        {
            if (filter == null)
                return true;

            // Only a boxed int is used. Any other filter type, such as the string "5", or
            // int.MinValue itself, leaves the sentinel in place and matches every value.
            int filterValue = int.MinValue;
            if (filter is int)
            {
                filterValue = (int)filter;
            }

            if (filterValue == int.MinValue)
                return true;

            // The int is matched by its digits as a substring: filter 12 matches 3125, and -1
            // matches -15.
            return MatchesFilter(filterValue.ToString(), value.ToString());
        }
    }
}
