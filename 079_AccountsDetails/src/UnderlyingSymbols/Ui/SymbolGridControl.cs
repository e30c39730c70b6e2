/*
 * A WinForms user control that shows preloaded underlier symbols in a virtual-mode SuperGrid with
 * a filter row, themed panels and export/cancel buttons. The constructor styles the panels and
 * grid and wires the grid events, so that rows are produced on demand by PopulateVirtualRow.
 * Callers push selection, filter IDs and multi-select settings in through public setters, which
 * store them in the shared columnState. RefreshGrid loads the symbol list once, or again when
 * forced, and sets the virtual row count from it. SymbolsChanged subscribers are added and removed
 * through lock-free compare-and-swap loops.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using beeUI;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManagerConnector;
using DataFeed;
using System.Drawing.Printing;
using beeSettings;
using System.Data.SqlClient;

namespace UnderlyingSymbols.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// The list of preloaded underlier symbol data
        /// </summary>
        private List<UnderlyingGrid.PreloadedSymbolData> allSymbols;

        /// <summary>
        /// The list whose count becomes the grid's VirtualRowCount in RefreshGrid; it starts as the
        /// same list object as allSymbols.
        /// </summary>
        private List<UnderlyingGrid.PreloadedSymbolData> preloadedSymbols;

        /// <summary>
        /// Flag set through SetSelectionLocked.
        /// </summary>
        private bool isRefreshing;

        /// <summary>
        /// The timer used to auto-size the grid columns
        /// </summary>
        private System.Threading.Timer refreshTimer;

        public Func<BrokerOrderParameters> OrderParametersProvider;

        private PanelEx headerPanel;
        private Panel headerPanel2;
        private Panel contentPanel;
        private Label statusLabel2;
        private Panel bottomPanel;
        private Label statusLabel;
        private PanelEx buttonPanel;
        private CheckBoxX filterCheckBox;
        private beeSuperGrid symbolGrid;
        private ButtonX exportButton;
        private ButtonX cancelButton;
        /// <summary>
        /// Shared per-control state: selection index and ID, filter IDs, loaded flag, the
        /// SymbolsChanged delegate, child controls and the components container.
        /// </summary>
        private ControlHelper.ColumnState columnState;

        /// <summary>
        /// Adds a handler without a lock. Each pass combines the handler with the delegate last
        /// read, then swaps the result in only if the field still holds that delegate. If another
        /// thread changed the field in between, CompareExchange returns the newer delegate and the
        /// loop retries with it.
        /// </summary>
        public void AddSymbolsChangedHandler(EventHandler handler)
        {
            EventHandler current = columnState.SymbolsChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref columnState.SymbolsChanged, combined, previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        /// <summary>
        /// Mirror of AddSymbolsChangedHandler using Delegate.Remove. Removing a handler that is not
        /// subscribed leaves the delegate unchanged, and removing the last handler leaves the field
        /// null.
        /// </summary>
        public void RemoveSymbolsChangedHandler(EventHandler handler)
        {
            EventHandler current = columnState.SymbolsChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref columnState.SymbolsChanged, remaining, previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        public SymbolGridControl()
        {
            // -1 marks "nothing selected" for both index and ID, and is set before any setup runs.
            columnState.SelectedIndex = -1;
            columnState.SelectedId = -1;
            GeometryHelpers();
            DoubleBuffered = true;
            OblaRel.ctlBookSettings.ApplyControlStyle<Control>(this, 'À', 207);
            if (!FocusIfHandleCreated<Control>(this, 'ȉ', 531))
            {
                // Forces the window handle to exist when the call above reports it has not been
                // created.
                CreateHandle();
            }

            SymbolSelectionForm.SetControlState<Control>(filterCheckBox, SymbolEntryControl.HasAdminRights(881, '\u0344'), '5', 42);
            ButtonHelpers.SetCheckBoxValue<CheckBoxX>(filterCheckBox, SymbolEntryControl.HasAdminRights(217, 'ì'), 639, 622);
            ButtonHelpers.AddCheckedChangedHandler<CheckBoxX, EventHandler>(filterCheckBox, new EventHandler(HandleRefreshRequested), 903, 968);

            MetroColorGeneratorParameters colorParameters = GridInitializer.GetMetroColorParameters(1012, 999);
            // The header gets the first theme color when the canvas brightness is above 127 and
            // the second color otherwise. The content panel below follows the same rule.
            ButtonHelpers.SetBackColor<Control>(headerPanel2,
                ControlUtil.GetColorBrightness(SymbolEntryControl.GetCanvasColor(ref colorParameters, '˥', 717), '\u008C', 197) > 127
                    ? ButtonHelpers.GetThemeColor(849, 768)
                    : ButtonHelpers.GetThemeColor(235, 187),
                'Ǭ', 491);
            colorParameters = GridInitializer.GetMetroColorParameters(182, 165);
            ButtonHelpers.SetBackColor<Control>(contentPanel,
                ControlUtil.GetColorBrightness(SymbolEntryControl.GetCanvasColor(ref colorParameters, 'ø', 208), '\u0013', 90) > 127
                    ? GridCellAccess.GetAccentColor(734, 715)
                    : ButtonHelpers.GetThemeColor(399, 477),
                'Ȳ', 565);
            ButtonHelpers.SetBackColor<Control>(bottomPanel, ControlUtil.GetBorderColor(362, 304), '̧', 800);
            ButtonHelpers.SetBackColor<Control>(columnState.TitlePanel, OblaRel.ctlBookSettings.GetBackColor<Control>(headerPanel2, 67, '8'), '\u0019', 30);

            GridPanel grid = symbolGrid.PrimaryGrid;
            ControlHelper.ApplyGridFont<GridPanel, Font>(grid, Font, 989, 917);
            NumericHelpers.SetControlFont<Font, SuperGridControl>(symbolGrid, Font, '\u0092', 255);
            OblaRel.frmMIFID2.SetGridOption<GridPanel>(grid, true, 'Ύ', 1021);
            NumericHelpers.SetGridFlag<GridPanel>(grid, false, '͓', '͛');
            GridEventAccess.SetContainerOption<GridContainer>(grid, true, 209, 138);
            ControlStyler.SetGridStyleOption<GridPanel>(grid, false, 712, 658);
            GridCellAccess.SetExpandButtonType<GridPanel>(grid, ExpandButtonType.Square, 489, 'ƒ');
            ControlHelper.SetContainerFlag<GridContainer>(grid, false, 96, 36);
            OblaRel.frmMIFID2.SetGridOption<GridPanel>(grid, false, 'ĩ', 349);
            NumericHelpers.SetGridFlag<GridPanel>(grid, false, 'ȧ', 'Ȯ');
            NumericHelpers.SetGridFlag<GridPanel>(grid, false, '\u000E', '\u0004');
            NumericHelpers.SetElementVisible<GridElement>(GridEventAccess.GetHeaderElement<GridPanel>(grid, 'ϔ', 977), true, 524, 556);
            SymbolEntryControl.SetSelectionGranularity<GridPanel>(grid, SelectionGranularity.Row, 309, 363);
            ControlHelper.SetGridText<string, GridPanel>(grid, OblaRel.Resources.Zenvirel.GetEmptyGridText(), 431, 393);
            NumericHelpers.SetElementVisible<GridElement>(GridEventAccess.GetHeaderElement<GridPanel>(grid, 'ʠ', 677), false, 923, 955);
            OblaRel.Properties.Resources.SetRowHeaderVisibility<GridPanel>(grid, RowHeaderVisibility.PanelControlled, 309, 'ī');
            OblaRel.frmMIFID2.SetGridOption<GridPanel>(grid, true, 'ǩ', 412);
            NumericHelpers.SetGridFlag<GridPanel>(grid, true, 'ϫ', 'Ϡ');

            // Filtering ignores case, uses wildcard matching and applies at all levels. The filter
            // row is shown without tooltips or the panel filter expression.
            grid.FilterIgnoreMatchCase = true;
            grid.FilterLevel = FilterLevel.All;
            grid.FilterMatchType = FilterMatchType.Wildcards;
            grid.Filter.RowHeight = 22;
            grid.Filter.ShowToolTips = false;
            grid.Filter.ShowPanelFilterExpr = false;
            grid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(Font, Font.Style);
            grid.Filter.Visible = true;
            // In virtual mode the grid holds no row objects. It asks LoadVirtualRow for each
            // visible row, up to VirtualRowCount.
            grid.VirtualMode = true;

            symbolGrid.FilterPopupLoad += DelegateCache.Instance.OnFilterPopupLoad;
            symbolGrid.FilterHelpOpening += DelegateCache.Instance.OnFilterHelpOpening;
            symbolGrid.RefreshFilter += ControlHelpers;
            // A sort change re-derives the virtual row count, so rows are requested again in the
            // new order.
            symbolGrid.SortChanged += UpdateVirtualRowCount;
            symbolGrid.LoadVirtualRow += PopulateVirtualRow;
            symbolGrid.GetCellFormattedValue += DelegateCache.Instance.OnGetCellFormattedValue;
            symbolGrid.GetCellStyle += DelegateCache.Instance.OnGetCellStyle;
            symbolGrid.RowDoubleClick += OnRowDoubleClick;
            symbolGrid.Scroll += OnGridScroll;
            symbolGrid.KeyUp += OnGridKeyDown;

            // Both the due time and the period are infinite, so the timer does not fire until its
            // schedule is changed elsewhere.
            refreshTimer = new System.Threading.Timer(AutoSizeGridColumns, null, Timeout.Infinite, Timeout.Infinite);

            columnState.LoginLink.Click += DelegateCache.Instance.OpenWebLogin;
            exportButton.Click += ControlSetup;
            cancelButton.Click += CharLookup;
            columnState.HideButton.Click += OnPanelHidden;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer and the components container are nulled after disposal, so a second
                // Dispose call skips them.
                if (refreshTimer != null)
                {
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }

                if (columnState.Components != null)
                {
                    columnState.Components.Dispose();
                    columnState.Components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Activates the filter edit cell of the symbol column
        /// </summary>
        internal void ActivateColumnFilter()
        {
            // Focuses the grid first so that the filter edit can take input.
            FocusIfHandleCreated<Control>(symbolGrid, 'Ƕ', 493);
            object column = SymbolSelectionForm.GetColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, UnderlyingGrid.SecuritiesColumns.symbolType, null, 863, 'ͷ');
            GridColumn gridColumn = column as GridColumn;
            // When no symbol column is found, or the result is not a GridColumn, the call does
            // nothing.
            if (gridColumn != null)
            {
                this.symbolGrid.PrimaryGrid.Filter.ActivateFilterEdit(gridColumn);
            }
        }

        /// <summary>
        /// Sets whether or not multiple selection is allowed in the grid
        /// </summary>
        public void SetMultiSelect(bool multiSelect)
        {
            symbolGrid.PrimaryGrid.MultiSelect = multiSelect;
        }

        public void SetSelectionLocked(bool locked)
        {
            // The value is written only when it differs from the current flag.
            if (locked == isRefreshing)
            {
                return;
            }

            isRefreshing = locked;
        }

        /// <summary>
        /// Sets the selected index
        /// </summary>
        public void SetSelectedIndex(int selectedIndex)
        {
            // Repeating the current index returns early.
            if (selectedIndex == columnState.SelectedIndex)
            {
                return;
            }

            columnState.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Sets the symbol IDs the rows are filtered by
        /// </summary>
        /// <param name="symbolIds">
        /// The list of underlier symbol IDs, or null to clear the filter
        /// </param>
        public void ApplyRowFilter(IList<int> symbolIds)
        {
            // Clearing when no filter is set, or only an empty one, changes nothing.
            if (symbolIds == null && (columnState.FilterIds == null || columnState.FilterIds.Count < 1))
            {
                return;
            }

            // Set comparison: each list must contain every ID of the other, so order and
            // duplicates are ignored. For example, [1, 2, 2] against a stored [2, 1] is treated as
            // equal, and the stored list is kept.
            if (symbolIds != null && columnState.FilterIds != null
                && symbolIds.All(id => columnState.FilterIds.Contains(id)) && columnState.FilterIds.All(id => symbolIds.Contains(id)))
            {
                return;
            }

            // Stores the caller's list reference itself. Null clears a non-empty filter.
            columnState.FilterIds = symbolIds;
        }

        /// <summary>
        /// Sets the symbol to select in the grid
        /// </summary>
        /// <param name="symbolSelection">The symbol to select</param>
        public void SelectSymbol(SymbolSelection symbolSelection)
        {
            if (symbolSelection == null)
            {
                return;
            }

            // A null selection or a blank ID leaves the previous SelectedId in place.
            string id = symbolSelection.ID;
            if (string.IsNullOrWhiteSpace(id))
            {
                return;
            }

            // "42" selects ID 42. A non-numeric ID such as "ABC" fails to parse and falls back to
            // -1, meaning no selection.
            if (!int.TryParse(id, out columnState.SelectedId))
            {
                columnState.SelectedId = -1;
            }
        }

        /// <summary>
        /// Reloads the preloaded symbols and refreshes the grid unless it is already loaded
        /// </summary>
        /// <param name="forceLoad">
        /// True to reload the symbols even when the grid is already loaded
        /// </param>
        public void RefreshGrid(bool forceLoad = false)
        {
            // Once loaded, later calls return early unless forceLoad is true.
            if (!forceLoad && columnState.IsLoaded)
            {
                return;
            }

            allSymbols = UnderlyingGrid.GetPreloadedSymbols("https://feedstatus.example:443/");
            preloadedSymbols = allSymbols;

            // Column filters and the sort are applied before the row count is set, so the count
            // reflects their result.
            ApplyColumnFilters();
            ApplySymbolSort();
            // Setting the count to 0 first means the count property changes even when a reload
            // yields the same number of rows. A null list gives 0 rows.
            symbolGrid.PrimaryGrid.VirtualRowCount = 0;
            symbolGrid.PrimaryGrid.VirtualRowCount = preloadedSymbols != null ? preloadedSymbols.Count : 0;
            // Marked loaded only after the rows are in place. Column auto-sizing follows.
            columnState.IsLoaded = true;
            beeUI.GridStyle.AutoSizeColumns(symbolGrid.PrimaryGrid, this.Font);
        }

        /// <summary>
        /// Returns true for a null value, so a null cell passes the check. Otherwise the value is
        /// trimmed and upper-cased, then searched for inside the normalized text. Only the value
        /// side is upper-cased here; for example, a value of " ab " becomes "AB" before the search.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool ContainsIgnoreCase(object value, string text)
        {
            if (value == null)
            {
                return true;
            }

            return NormalizeSymbol<string>(text, 911, 'α').Contains(value.ToString().Trim().ToUpper());
        }
    }
}
