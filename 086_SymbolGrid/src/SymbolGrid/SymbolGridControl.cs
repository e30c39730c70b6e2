/*
 * Lists preloaded symbol records in a DotNetBar SuperGrid that runs in virtual mode, with a filter
 * row that ignores case and accepts wildcards. LoadSymbols fetches the full list, narrows it
 * through ApplyFilters and ApplyColumnSorting into filteredSymbols, and sets the grid's virtual
 * row count from that list. The grid then asks FillVirtualRow for each row it needs. The public
 * setters only store selection, sort and filter state, skipping equal values, and do not touch the
 * grid themselves. Handlers for SymbolChosen live in the shared gridState object, which the
 * constructor creates before any other setup.
 */
namespace SymbolGrid {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;

    internal sealed partial class SymbolGridControl : UserControl {
        /// <summary>
        /// Full list from the last LoadSymbols call; null until the first load.
        /// </summary>
        private List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> allSymbols;
        /// <summary>
        /// Rows actually shown; its count becomes the grid's virtual row count.
        /// </summary>
        private List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> filteredSymbols;
        /// <summary>
        /// Set once a load completes, so later LoadSymbols calls without the force flag return at
        /// once.
        /// </summary>
        private bool hasLoadedSymbols;
        private bool hasActiveFilter;
        private IList<int> selectedIds;
        /// <summary>
        /// -1 means no current symbol; it is set in the constructor and whenever an ID fails to
        /// parse.
        /// </summary>
        private int currentSymbolId;
        private System.Threading.Timer refreshTimer;
        public Func<SymbolCache.LoadContext> ItemFactory;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private beeUI.beeSuperGrid superGrid;
        private CheckBoxX filterCheckBox;
        private beeUI.beeTableLayoutPanel footerLayoutPanel;
        private Panel headerPanel;
        private Panel accentPanel;
        private Label emptyMessageLabel;
        private Label rightLabel;
        private Panel bottomPanel;
        private Label bottomLabel;
        private QuoteSnapshot.ButtonBarControls gridState;

        /// <summary>
        /// Each pass builds a new delegate from the value last read and stores it only if
        /// ClickHandler still holds that value. Otherwise it retries with the newer value, so two
        /// subscriptions made at the same time are not lost and no lock is taken.
        /// </summary>
        public event EventHandler SymbolChosen {
            add {
                EventHandler current = this.gridState.ClickHandler;
                EventHandler previous;
                do {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.gridState.ClickHandler, combined, previous);
                } while (current != previous);
            }
            // Same retry loop as add; removing a handler that was never added leaves the delegate
            // unchanged, and the loop ends after one pass.
            remove {
                EventHandler current = this.gridState.ClickHandler;
                EventHandler previous;
                do {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.gridState.ClickHandler, reduced, previous);
                } while (current != previous);
            }
        }

        public SymbolGridControl() {
            // gridState is created first because later steps read its ContentPanel and buttons; -1
            // marks no sort order and no current symbol.
            this.gridState = new QuoteSnapshot.ButtonBarControls();
            this.gridState.SortOrder = -1;
            this.currentSymbolId = -1;
            this.InitializeComponent();
            this.DoubleBuffered = true;
            SymbolSelectionForm.RefreshControl(this, '͟', 878);
            // When this call returns false, CreateHandle forces the window handle to exist now
            // rather than on first show.
            if (!QuoteSnapshot.TryFocusControl(this, 'Ȏ', 564)) {
                this.CreateHandle();
            }
            OrderEntryPanel.SetControlState(this.filterCheckBox, SymbolSelectionForm.IsAdminUser(338, 'ĸ'), 558, 525);
            SymbolSelectionForm.SetCheckBoxChecked(this.filterCheckBox, SymbolSelectionForm.IsAdminUser(515, 'ɩ'), 'ƕ', 503);
            // Subscribed only after the initial checked state is set, so that setup does not run
            // OnViewStateChanged.
            this.filterCheckBox.CheckedChanged += new EventHandler(this.OnViewStateChanged);
            MetroColorGeneratorParameters parameters = SymbolSelectionHolder.BuildMetroColorParameters(181, 140);
            // A luminance result above 127 selects the first colour and anything else the second;
            // the accent colour below uses the same test.
            this.headerPanel.BackColor = OrderRecord.GetColorLuminance(Messages.GetCanvasColor(ref parameters, 600, 'ɋ'), 'ό', 971) > 127 ? BrokerOrderSelectionWindow.GetDefaultColor('·', '¤') : Obbeno.Resources.Errors.GetDarkPanelColor(716, '˸');
            parameters = SymbolSelectionHolder.BuildMetroColorParameters(876, 853);
            this.accentPanel.BackColor = OrderRecord.GetColorLuminance(Messages.GetCanvasColor(ref parameters, 669, 'ʎ'), 'υ', 962) > 127 ? CellWriter.GetAccentColor('\u0011', 105) : CellWriter.GetAccentColor('ĳ', 324);
            this.gridState.ContentPanel.BackColor = CellWriter.GetAccentColor('ą', 380);
            this.bottomPanel.BackColor = SymbolSelectionForm.GetControlBackColor(this.headerPanel, 'ɘ', 585);
            Messages.SetDefaultFont(this.superGrid.PrimaryGrid, this.Font, 330, 'Č');
            LiquiditySummary.ApplyGridFont(this.superGrid, this.Font, 1001, 1002);
            QuoteSnapshot.ApplyGridPanelOptions(this.superGrid.PrimaryGrid, true, '̢', '̡');
            OrderEntryPanel.SetGridEditable(this.superGrid.PrimaryGrid, false, 116, 95);
            OrderEntryPanel.SetReadOnly(this.superGrid.PrimaryGrid, true, '˭', 680);
            Messages.ApplyPanelSetting(this.superGrid.PrimaryGrid, false, 'ɂ', 545);
            LiquiditySummary.SetExpandButtonType(this.superGrid.PrimaryGrid, ExpandButtonType.Circle, 219, 'ì');
            SymbolSelectionForm.SetShowTreeButton(this.superGrid.PrimaryGrid, false, 'X', 39);
            Messages.ApplyPanelFlag(this.superGrid.PrimaryGrid, false, 'Ǘ', 419);
            Messages.ApplyPanelFlag(this.superGrid.PrimaryGrid, false, 'Ė', 355);
            Messages.ApplyPanelFlag(this.superGrid.PrimaryGrid, false, '˵', 643);
            SymbolSelectionForm.SetGridElementVisible(Obbeno.Resources.Obbeno.GetPanelElement(this.superGrid.PrimaryGrid, 78, '-'), true, 'Ŷ', 374);
            OrderRecord.SetSelectionGranularity(this.superGrid.PrimaryGrid, SelectionGranularity.Row, 802, 785);
            CellWriter.SetPanelText(this.superGrid.PrimaryGrid, Obbeno.Resources.Obbeno.GetPanelText(), 74, 'r');
            SymbolSelectionForm.SetGridElementVisible(Obbeno.Resources.Obbeno.GetPanelElement(this.superGrid.PrimaryGrid, 933, 'φ'), false, 'Ʈ', 430);
            OrderEntryPanel.SetRowHeaderVisibility(this.superGrid.PrimaryGrid, RowHeaderVisibility.PanelControlled, 'ǭ', 'Ɓ');
            QuoteSnapshot.ApplyGridPanelOptions(this.superGrid.PrimaryGrid, true, 'ɠ', 'ɤ');
            Messages.ApplyPanelSetting(this.superGrid.PrimaryGrid, true, 'ƙ', 509);
            // Filter matches ignore case, accept wildcards and apply to rows on every level.
            this.superGrid.PrimaryGrid.FilterIgnoreMatchCase = true;
            this.superGrid.PrimaryGrid.FilterLevel = FilterLevel.AllLevels;
            this.superGrid.PrimaryGrid.FilterMatchType = FilterMatchType.Wildcards;
            this.superGrid.PrimaryGrid.Filter.RowHeight = 22;
            this.superGrid.PrimaryGrid.Filter.ShowToolTips = false;
            this.superGrid.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
            this.superGrid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(this.Font, this.Font.Style);
            this.superGrid.PrimaryGrid.Filter.Visible = true;
            // In virtual mode the grid keeps no row objects of its own; it raises LoadVirtualRow,
            // handled by FillVirtualRow, for each row it must show.
            this.superGrid.PrimaryGrid.VirtualMode = true;
            this.superGrid.FilterPopupLoad += new EventHandler<GridFilterPopupLoadEventArgs>(FilterCache.Instance.OnFilterPopupLoad);
            this.superGrid.FilterHelpOpening += new EventHandler<GridFilterHelpOpeningEventArgs>(FilterCache.Instance.OnFilterHelpOpening);
            this.superGrid.RefreshFilter += new EventHandler<GridRefreshFilterEventArgs>(this.OnGridRefreshFilter);
            this.superGrid.SortChanged += new EventHandler<GridEventArgs>(this.OnGridInitialized);
            this.superGrid.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(this.FillVirtualRow);
            this.superGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(FilterCache.Instance.OnGetCellFormattedValue);
            this.superGrid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(FilterCache.Instance.OnGetCellStyle);
            this.superGrid.RowDoubleClick += new EventHandler<GridRowDoubleClickEventArgs>(this.OnRowDoubleClick);
            this.superGrid.Scroll += new EventHandler<GridScrollEventArgs>(this.OnGridScroll);
            this.superGrid.KeyUp += new KeyEventHandler(this.HandleGridKeyDown);
            // A due time and period of -1 create the timer stopped, so AutoSizeGridColumns runs
            // only after something calls Change on it.
            this.refreshTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.AutoSizeGridColumns), null, -1, -1);
            this.gridState.OkButton.Click += new EventHandler(FilterCache.Instance.OpenAccountPage);
            this.gridState.CancelButton.Click += new EventHandler(this.ReloadSymbols);
            this.gridState.HelpButton.Click += new EventHandler(this.OnItemsChanged);
            this.gridState.LogoPictureBox.Click += new EventHandler(this.OnPanelCollapsed);
        }

        /// <summary>
        /// Each resource is set to null after disposal, so a second Dispose call skips it.
        /// </summary>
        protected override void Dispose(bool b) {
            if (b) {
                if (this.refreshTimer != null) {
                    this.refreshTimer.Dispose();
                    this.refreshTimer = null;
                }
                if (this.gridState.Components != null) {
                    this.gridState.Components.Dispose();
                    this.gridState.Components = null;
                }
            }
            base.Dispose(b);
        }

        /// <summary>
        /// Focuses the grid, then opens the filter editor on the security name column. If the
        /// lookup returns anything other than a GridColumn, including null, only the focus change
        /// happens.
        /// </summary>
        internal void ActivateNameFilter() {
            QuoteSnapshot.TryFocusControl(this.superGrid, 'ȇ', 572);
            object e = LiquiditySummary.FindGridColumn<GridPanel, beeUI.beeSuperGrid, object>(this.superGrid, SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SecurityName, null, 'Ł', 294);
            if (e is GridColumn) {
                this.superGrid.PrimaryGrid.Filter.ActivateFilterEdit((GridColumn)e);
            }
        }

        public void SetMultiSelect(bool b) {
            this.superGrid.PrimaryGrid.MultiSelect = b;
        }

        /// <summary>
        /// Stores the flag only; nothing here reapplies the filters.
        /// </summary>
        public void SetActiveFilter(bool b) {
            if (b == this.hasActiveFilter) {
                return;
            }
            this.hasActiveFilter = b;
        }

        /// <summary>
        /// Stores the value only; the grid is not re-sorted here.
        /// </summary>
        public void SetSortOrder(int b) {
            if (b == this.gridState.SortOrder) {
                return;
            }
            this.gridState.SortOrder = b;
        }

        public void SetSelectedIds(IList<int> b) {
            // A null list while no selection is stored is a no-op.
            if (b == null && this.selectedIds == null) return;
            // Lists with the same distinct IDs count as equal whatever their order or duplicates,
            // so [1, 2, 2] and [2, 1] keep the stored list. Each Contains call scans a list, so
            // this check grows with the product of both lengths.
            if (b != null && this.selectedIds != null
                && b.All(id => this.selectedIds.Contains(id))
                && this.selectedIds.All(id => b.Contains(id)))
                return;

            // Every other case, including null replacing a list, stores the caller's reference as
            // it is, so later changes to that list show through here.
            this.selectedIds = b;
        }

        public void SetCurrentSymbol(DataFeed.SymbolSelection b) {
            if (b == null)
                return;
            // A blank ID keeps the previous currentSymbolId, unlike a non-numeric ID, which resets
            // it.
            if (OrderEntryPanel.IsNullOrBlank(b.ID, 560, 528))
                return;
            // An ID such as "ABC" fails to parse and resets currentSymbolId to -1, while "42"
            // stores 42.
            if (!int.TryParse(b.ID, out this.currentSymbolId)) {
                this.currentSymbolId = -1;
            }
        }

        /// <summary>
        /// Passing true forces a reload even after an earlier load has completed.
        /// </summary>
        public void LoadSymbols(bool b = false) {
            if (this.hasLoadedSymbols && !b) {
                return;
            }

            this.allSymbols = SymbolManagerConnector.UnderlyingGrid.GetPreloadedSymbols(StringTable.DecodeString(null, typeof(Obbeno.Obbeno.af), 466516816, 0));
            // filteredSymbols starts as the same list as allSymbols, and the filter and sort steps
            // then work from it.
            this.filteredSymbols = this.allSymbols;
            this.ApplyFilters();
            this.ApplyColumnSorting();
            // The count is set to zero first and then to the filtered count, so the value always
            // changes on a reload even when both counts match. A null filtered list leaves zero
            // rows.
            LineSplitter.SetVirtualRowCount(this.superGrid.PrimaryGrid, 0, 14, 123);
            LineSplitter.SetVirtualRowCount(this.superGrid.PrimaryGrid, this.filteredSymbols != null ? this.filteredSymbols.Count : 0, 775, 882);
            // The flag is set only after the grid is updated, so an exception above leaves a later
            // call free to retry.
            this.hasLoadedSymbols = true;
            // Columns are sized after the row count is set.
            beeUI.GridStyle.AutoSizeColumns(this.superGrid.PrimaryGrid, this.Font);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool MatchesString(object b, string f) {
            // A null value or a blank filter never matches.
            if (b == null || OrderEntryPanel.IsNullOrBlank(f, 636, 604))
            {
                return false;
            }
            // The value is trimmed and upper-cased before the membership test, so " abc " is
            // tested as "ABC"; ToUpper follows the current culture.
            return Obbeno.Resources.Obbeno.GetFilterValues(f, 819, 850).Contains(b.ToString().Trim().ToUpper());
        }
    }
}
