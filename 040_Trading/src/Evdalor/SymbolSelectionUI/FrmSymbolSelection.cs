/*
 * Implements a symbol picker dialog that shows instrument records in a virtual-mode SuperGrid,
 * which asks for each row by index through LoadVirtualRow instead of holding rows itself.
 * RefreshInstruments copies MarketCache.Instruments, then narrows the list with ApplyFilters and
 * orders it with ApplySorting. The grid's filter row, the preset combo and the show-only-options
 * toggle each trigger a forced refresh, while a sort change only re-orders the current list. The
 * user submits with the submit button, two Enter presses in a row or a double-click. GetSelections
 * then turns the selected rows into SymbolSelection objects, and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using Trading.Helpers;

namespace Evdalor.SymbolSelectionUI {
    public partial class FrmSymbolSelection : DataFeed.SymbolSelectionWindow {
        /// <summary>
        /// Preset filters listed in the combo. Each sets the FilterValue of one column, chosen by
        /// its ColumnKind tag. The entry whose Value is null clears the filters and is selected by
        /// default. Every entry except the last targets the Symbol column, and the last targets
        /// ExpirationDate.
        /// </summary>
        private static FilterOption[] filterOptions = new FilterOption[] {
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage30(), Column = ColumnKind.Symbol, Value = null },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage36(), Column = ColumnKind.Symbol, Value = MarketDataFeed.LookupString(325514023, '4', 3) },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage32(), Column = ColumnKind.Symbol, Value = MarketDataFeed.LookupString(325514004, 'ê', 3) },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage34(), Column = ColumnKind.Symbol, Value = MarketDataFeed.LookupString(325513991, 'Ñ', 0) },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage40(), Column = ColumnKind.Symbol, Value = MarketDataFeed.LookupString(325514228, '\u0097', 2) },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage33(), Column = ColumnKind.Symbol, Value = MarketDataFeed.LookupString(325514232, '\u000B', 2) },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage39(), Column = ColumnKind.Symbol, Value = MarketDataFeed.LookupString(325514218, '\u0007', 7) },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage31(), Column = ColumnKind.Symbol, Value = MarketDataFeed.LookupString(325514180, 'r', 1) },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage37(), Column = ColumnKind.Symbol, Value = MarketDataFeed.LookupString(325514172, '\u000F', 8) },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage38(), Column = ColumnKind.Symbol, Value = MarketDataFeed.LookupString(325514168, '¨', 6) },
            new FilterOption { Label = global::Evdalor.Resources.Evdalor.GetMessage35(), Column = ColumnKind.ExpirationDate, Value = MarketDataFeed.LookupString(325514171, 'B', 2) }
        };

        /// <summary>
        /// Feed passed in by the caller. RefreshInstruments hands it to MarketCache.StartSession
        /// when the cache is empty, and GetSelection copies its default account into each selection
        /// it returns.
        /// </summary>
        private Evdalor dataFeed;
        /// <summary>
        /// This initial value is replaced in the constructor by a colour picked from the canvas
        /// luminance.
        /// </summary>
        private Color accentColor = global::Evdalor.Resources.ErrorMessages.ChooseStatusColor('κ', 1022);
        /// <summary>
        /// A fresh copy of MarketCache.Instruments taken on each refresh, so later changes to the
        /// cache do not alter the list being shown.
        /// </summary>
        private List<InstrumentRecord> allInstruments;
        /// <summary>
        /// The list the virtual grid indexes into: grid row i shows visibleInstruments[i].
        /// ApplyFilters and ApplySorting replace it with a new list rather than changing it in
        /// place.
        /// </summary>
        private List<InstrumentRecord> visibleInstruments;
        private IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private PanelEx panelEx;
        private ButtonX cancelButton;
        private beeUI.beeSuperGrid grid;
        private GridColumn searchColumn;
        private GridColumn settlementColumn;
        private GridColumn exchangeColumn;
        private ComboBoxEx optionsCombo;
        private global::Evdalor.Controls.CtlLogin.ViewState viewState;

        /// <summary>
        /// The handle is created before any handler is attached, because the timer callback and the
        /// queued focus action both marshal calls onto the form's thread.
        /// </summary>
        public FrmSymbolSelection(Evdalor datafeed) {
            // Caption selects the row to preselect, so it is cleared before anything can read it;
            // Initialize sets it later.
            viewState.Caption = string.Empty;
            InitializeComponent();
            DoubleBuffered = true;

            // The icon is loaded from a path under the application base directory only if that
            // file exists; otherwise the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, QuoteSnapshot.DecodeString(3, 1, 1590636563, 7), MarketDataFeed.LookupString(325514105, '\u008C', 5));
            if (File.Exists(iconPath)) {
                Icon = new Icon(iconPath);
            }

            PriceSnapshot.SuspendAndCreate<Control>(this, 752, 745);
            // Forcing the handle here lets Invoke and BeginInvoke work before the form is first
            // shown.
            if (!IsHandleCreated) {
                CreateHandle();
            }
            _ = Handle;

            dataFeed = datafeed;

            MetroColorGeneratorParameters parameters = MetricsSnapshot.GetMetroColorParameters('͘', 855);
            int luminance = global::Evdalor.Controls.CtlLogin.GetColorLuminance(parameters.CanvasColor, 'ƕ', 475);
            // A light canvas (luminance above 127) gets the theme colour, and a dark one gets the
            // status colour. For example, a luminance of 200 selects the theme colour.
            accentColor = luminance > 127 ? QuoteSnapshot.GetThemeColor('϶', 983) : global::Evdalor.Resources.ErrorMessages.ChooseStatusColor('š', 293);

            grid.Font = Font;
            InstrumentRecord.ApplyGridPanelHeaders<GridPanel>(grid.PrimaryGrid, true, '˛', 718);
            ConfigLoader.ConfigureGridPanel<GridPanel>(grid.PrimaryGrid, false, '̵', 798);
            ControlUtilities.SetReadOnly<GridContainer>(grid.PrimaryGrid, true, 'Y', 82);
            ConfigLoader.ConfigureGridPanel<GridPanel>(grid.PrimaryGrid, false, 'Ê', 231);
            grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            InstrumentRecord.ApplyTreeButton<GridContainer>(grid.PrimaryGrid, false, 'Δ', 964);
            InstrumentRecord.ApplyGridPanelHeaders<GridPanel>(grid.PrimaryGrid, false, 'ɼ', 618);
            InstrumentRecord.ApplyGridPanelOptions<GridPanel>(grid.PrimaryGrid, false, 'ĥ', 270);
            ConfigLoader.ConfigureGridPanel<GridPanel>(grid.PrimaryGrid, false, 'ǟ', 497);
            ControlUtilities.SetVisible<GridElement>(UiHelpers.GetGroupByRow<GridPanel>(grid.PrimaryGrid, 430, 415), true, 1011, 938);
            grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            grid.PrimaryGrid.NoRowsText = QuoteSnapshot.DecodeString(2, 7, 1590637035, 7);
            ControlUtilities.SetVisible<GridElement>(UiHelpers.GetGroupByRow<GridPanel>(grid.PrimaryGrid, 512, 561), false, 280, 321);
            grid.PrimaryGrid.GroupRowHeaderVisibility = RowHeaderVisibility.PanelControlled;
            ConfigLoader.ConfigureGridPanel<GridPanel>(grid.PrimaryGrid, true, 'ϫ', 964);
            InstrumentRecord.ApplyGridPanelOptions<GridPanel>(grid.PrimaryGrid, true, 'Ȕ', 568);
            ConfigLoader.ConfigureGridPanel<GridPanel>(grid.PrimaryGrid, true, 'ı', 257);
            // These grid settings only shape the filter row. In virtual mode the rows are filtered
            // by ApplyFilters, which does case-insensitive substring matching, once the grid
            // raises RefreshFilter.
            grid.PrimaryGrid.FilterLevel = FilterLevel.All;
            grid.PrimaryGrid.FilterMatchType = FilterMatchType.Wildcards;
            grid.PrimaryGrid.Filter.RowHeight = 22;
            UiHelpers.SetShowToolTips<GridFilter>(grid.PrimaryGrid.Filter, false, 945, 947);
            PriceSnapshot.SetShowPanelFilterExpr<GridFilter>(grid.PrimaryGrid.Filter, false, 'W', 123);
            grid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(Font, Font.Style);
            ControlUtilities.SetVisible<GridElement>(grid.PrimaryGrid.Filter, true, 866, 827);
            // In virtual mode the grid keeps no row data and raises LoadVirtualRow for each index
            // below VirtualRowCount when that row is needed.
            grid.PrimaryGrid.VirtualMode = true;

            // The grid's filter popup and filter help events are passed to helpers with true, so
            // the filter-row text together with RefreshFilter is the way filtering takes place.
            grid.FilterPopupOpening += (sender, e) => ValueHelpers.SetFilterPopupCancel<GridFilterPopupOpeningEventArgs>(e, true, 621, 575);
            grid.FilterPopupLoad += (sender, e) => InstrumentRecord.ApplyFilterPopupCancel<GridFilterPopupLoadEventArgs>(e, true, 'Ġ', 'ŷ');
            grid.FilterHelpOpening += (sender, e) => ValueHelpers.SetFilterHelpCancel<GridFilterHelpOpeningEventArgs>(e, true, 927, 930);
            grid.RefreshFilter += OnRefreshFilter;
            grid.SortChanged += OnSortChanged;
            grid.LoadVirtualRow += OnLoadVirtualRow;
            grid.RowDoubleClick += OnRowDoubleClick;
            grid.Scroll += OnGridScroll;
            grid.KeyUp += OnGridKeyUp;

            // Each column's Tag holds the ColumnKind that the filter, sort and row-loading
            // switches read. A column without a ColumnKind tag fails the cast, and the surrounding
            // catch blocks then skip it.
            exchangeColumn.Tag = ColumnKind.Exchange;
            settlementColumn.Tag = ColumnKind.SettlementDate;
            viewState.QuantityColumn.Tag = ColumnKind.Currency;
            viewState.SizeColumn.Tag = ColumnKind.ExpirationDate;
            searchColumn.Tag = ColumnKind.Name;
            viewState.NameColumn.Tag = ColumnKind.Venue;
            viewState.PriceColumn.Tag = ColumnKind.Symbol;

            optionsCombo.Items.Clear();
            // The presets are shown sorted by label. The default is then found in the combo by
            // object reference, so this reordering does not affect which entry is chosen.
            foreach (FilterOption option in filterOptions.OrderBy(o => o.Label)) {
                optionsCombo.Items.Add(option);
            }
            if (optionsCombo.Items.Count > 0) {
                FilterOption defaultOption = filterOptions.FirstOrDefault(o => o.Value == null);
                if (defaultOption != null) {
                    int index = optionsCombo.Items.IndexOf(defaultOption);
                    if (index >= 0) {
                        optionsCombo.SelectedIndex = index;
                    }
                }
            }
            // The handler is attached after the default index is set, so that choosing the default
            // does not run OnOptionChanged and a forced reload before the first load.
            optionsCombo.SelectedIndexChanged += OnOptionChanged;
            viewState.SubmitButton.Click += OnSubmitClick;

            // Due time and period of -1 create the timer disarmed. OnGridScroll arms it for a
            // single run.
            viewState.Poller = new System.Threading.Timer(OnAutoSizeTimer, null, -1, -1);
            // This load is not forced, so it is skipped if viewState.Active is already set.
            RefreshInstruments(false);
            // Focusing the filter cell is queued through DelayedActions instead of running during
            // construction.
            calneVo.DelayedActions.AddAction(100, new Action(BeginFocusSearchFilter));
        }

        /// <summary>
        /// The poller is disposed first so that no further timer callback is started. A callback
        /// already running checks IsDisposed before it posts any work.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (viewState.Poller != null) {
                    viewState.Poller.Dispose();
                }
                viewState.Poller = null;
                if (components != null) {
                    components.Dispose();
                }
                components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stores the incoming selection's Symbol as Caption, or null when no selection is given.
        /// OnLoadVirtualRow compares Caption with each record's Venue to preselect rows.
        /// </summary>
        public override void Initialize(DataFeed.SymbolSelection Selection) {
            viewState.Caption = Selection != null ? Selection.Symbol : null;
        }

        protected override void SetShowOnlyOptions(bool v) {
            // Setting the same value again returns early and skips a forced reload.
            if (v == showOnlyOptions) {
                return;
            }
            showOnlyOptions = v;
            RefreshInstruments(true);
        }

        protected override void SetSupportMultiple(bool v) {
            grid.PrimaryGrid.MultiSelect = v;
        }

        /// <summary>
        /// A null filter matches every record, and empty text never matches a non-null filter.
        /// Otherwise the trimmed filter is tested as an upper-cased substring of the text. For
        /// example, the filter " ab " becomes "AB", which is found in "XABY".
        /// </summary>
        private static bool MatchesText(object filterValue, string text) {
            if (filterValue == null) {
                return true;
            }
            if (string.IsNullOrEmpty(text)) {
                return false;
            }
            return text.ToUpper().Contains(filterValue.ToString().Trim().ToUpper());
        }

        /// <summary>
        /// A DateTime filter is compared by calendar date only, so the time of day is ignored. Any
        /// other filter value is matched as text against the date formatted with a fixed format
        /// string.
        /// </summary>
        private static bool MatchesDate(object filterValue, DateTime? date) {
            if (filterValue == null) {
                return true;
            }
            if (!date.HasValue) {
                return false;
            }
            if (Type.GetTypeCode(filterValue.GetType()) == TypeCode.DateTime) {
                return ((DateTime)filterValue).Date == date.Value.Date;
            }
            return MatchesText(filterValue.ToString(), date.Value.ToString(QuoteSnapshot.DecodeString(1, 6, 1590637030, 5)));
        }

        /// <summary>
        /// Starts from visibleInstruments, which RefreshInstruments has just reset to the full
        /// list. Each enabled column with a non-null FilterValue adds one more Where clause, so the
        /// filters combine with AND.
        /// </summary>
        private void ApplyFilters() {
            if (visibleInstruments == null) {
                return;
            }
            IEnumerable<InstrumentRecord> filtered = visibleInstruments;
            if (showOnlyOptions) {
                // With showOnlyOptions set, only records whose Venue is a key in UNDERLYINGS_DATA
                // are kept. Null records are dropped here and nowhere else.
                filtered = visibleInstruments.Where(r => r != null && Evdalor.UNDERLYINGS_DATA.ContainsKey(r.Venue));
            }
            foreach (GridColumn column in grid.PrimaryGrid.Columns) {
                if (column == null || column.FilterValue == null) {
                    continue;
                }
                if (!ControlUtilities.GetFilteringEnabled<GridColumn>(column, 'ˡ', 'ʤ')) {
                    continue;
                }
                try {
                    // Each Where clause captures its own loop column, because foreach declares a
                    // new variable on each pass. FilterValue is read only when the query runs,
                    // which happens at ToList at the end of this method.
                    switch ((ColumnKind)column.Tag) {
                    case ColumnKind.Venue:
                        filtered = filtered.Where(r => MatchesText(column.FilterValue, r.Venue));
                        break;
                    case ColumnKind.Name:
                        filtered = filtered.Where(r => MatchesText(column.FilterValue, r.Name));
                        break;
                    case ColumnKind.Symbol:
                        filtered = filtered.Where(r => MatchesText(column.FilterValue, r.Symbol));
                        break;
                    case ColumnKind.ExpirationDate:
                        filtered = filtered.Where(r => MatchesText(column.FilterValue, r.ExpirationDate));
                        break;
                    case ColumnKind.SettlementDate:
                        filtered = filtered.Where(r => MatchesDate(column.FilterValue, r.SettlementDate));
                        break;
                    case ColumnKind.Exchange:
                        filtered = filtered.Where(r => MatchesText(column.FilterValue, r.Exchange));
                        break;
                    case ColumnKind.Currency:
                        filtered = filtered.Where(r => MatchesText(column.FilterValue, r.Currency));
                        break;
                    }
                } catch {
                }
            }
            // All the predicates run here. The result becomes the new visibleInstruments.
            visibleInstruments = filtered.ToList();
        }

        /// <summary>
        /// Builds one ordering from SortColumns in the order they are listed. The first active
        /// column becomes OrderBy and each later one becomes ThenBy. For example, Exchange
        /// ascending followed by Symbol descending produces
        /// OrderBy(Exchange).ThenByDescending(Symbol).
        /// </summary>
        private void ApplySorting() {
            if (visibleInstruments == null) {
                return;
            }
            if (grid.PrimaryGrid.SortColumns == null) {
                return;
            }
            IOrderedEnumerable<InstrumentRecord> ordered = null;
            foreach (GridColumn column in grid.PrimaryGrid.SortColumns) {
                if (column == null || column.SortDirection == SortDirection.None) {
                    continue;
                }
                try {
                    bool ascending = column.SortDirection == SortDirection.Ascending;
                    switch ((ColumnKind)column.Tag) {
                    case ColumnKind.Exchange:
                        ordered = ordered == null
                            ? (ascending ? visibleInstruments.OrderBy(r => r.Exchange) : visibleInstruments.OrderByDescending(r => r.Exchange))
                            : (ascending ? ordered.ThenBy(r => r.Exchange) : ordered.ThenByDescending(r => r.Exchange));
                        break;
                    case ColumnKind.SettlementDate:
                        ordered = ordered == null
                            ? (ascending ? visibleInstruments.OrderBy(r => r.SettlementDate) : visibleInstruments.OrderByDescending(r => r.SettlementDate))
                            : (ascending ? ordered.ThenBy(r => r.SettlementDate) : ordered.ThenByDescending(r => r.SettlementDate));
                        break;
                    case ColumnKind.Currency:
                        ordered = ordered == null
                            ? (ascending ? visibleInstruments.OrderBy(r => r.Currency) : visibleInstruments.OrderByDescending(r => r.Currency))
                            : (ascending ? ordered.ThenBy(r => r.Currency) : ordered.ThenByDescending(r => r.Currency));
                        break;
                    case ColumnKind.ExpirationDate:
                        ordered = ordered == null
                            ? (ascending ? visibleInstruments.OrderBy(r => r.ExpirationDate) : visibleInstruments.OrderByDescending(r => r.ExpirationDate))
                            : (ascending ? ordered.ThenBy(r => r.ExpirationDate) : ordered.ThenByDescending(r => r.ExpirationDate));
                        break;
                    case ColumnKind.Name:
                        ordered = ordered == null
                            ? (ascending ? visibleInstruments.OrderBy(r => r.Name) : visibleInstruments.OrderByDescending(r => r.Name))
                            : (ascending ? ordered.ThenBy(r => r.Name) : ordered.ThenByDescending(r => r.Name));
                        break;
                    case ColumnKind.Venue:
                        ordered = ordered == null
                            ? (ascending ? visibleInstruments.OrderBy(r => r.Venue) : visibleInstruments.OrderByDescending(r => r.Venue))
                            : (ascending ? ordered.ThenBy(r => r.Venue) : ordered.ThenByDescending(r => r.Venue));
                        break;
                    case ColumnKind.Symbol:
                        ordered = ordered == null
                            ? (ascending ? visibleInstruments.OrderBy(r => r.Symbol) : visibleInstruments.OrderByDescending(r => r.Symbol))
                            : (ascending ? ordered.ThenBy(r => r.Symbol) : ordered.ThenByDescending(r => r.Symbol));
                        break;
                    }
                } catch {
                }
            }
            // When no column has an active sort direction, the list is sorted by Name in ascending
            // order.
            if (ordered == null) {
                ordered = visibleInstruments.OrderBy(r => r.Name);
            }
            visibleInstruments = ordered.ToList();
        }

        private void OnOptionChanged(object sender, EventArgs e) {
            FilterOption option = optionsCombo.SelectedItem as FilterOption;
            if (option == null) {
                return;
            }
            // All enabled column filters are cleared first, so a preset replaces the current
            // filters instead of adding to them.
            foreach (GridColumn column in grid.PrimaryGrid.Columns) {
                if (column != null && ControlUtilities.GetFilteringEnabled<GridColumn>(column, 'ϛ', 'Ξ')) {
                    column.FilterValue = null;
                }
            }
            // Only the first enabled column whose tag matches the preset gets its value, because
            // of the break. A preset with a null Value leaves every filter cleared.
            foreach (GridColumn column in grid.PrimaryGrid.Columns) {
                if (column == null || !ControlUtilities.GetFilteringEnabled<GridColumn>(column, 'ʹ', '̱')) {
                    continue;
                }
                try {
                    if ((ColumnKind)column.Tag == option.Column) {
                        column.FilterValue = option.Value;
                        break;
                    }
                } catch {
                }
            }
            RefreshInstruments(true);
        }

        /// <summary>
        /// An unforced call is skipped once a load has set Active, so only forced calls reload
        /// after that. A session is started with dataFeed only when the cache is null or empty.
        /// </summary>
        private void RefreshInstruments(bool force = false) {
            if (!force && viewState.Active) {
                return;
            }
            if (MarketCache.Instruments == null || MarketCache.Instruments.Count < 1) {
                MarketCache.StartSession(dataFeed);
            }
            allInstruments = new List<InstrumentRecord>(MarketCache.Instruments);
            visibleInstruments = allInstruments;
            ApplyFilters();
            ApplySorting();
            // Setting the count to zero first makes the grid discard the rows it has loaded, so
            // they are fetched again even when the new count equals the old one.
            grid.PrimaryGrid.VirtualRowCount = 0;
            grid.PrimaryGrid.VirtualRowCount = visibleInstruments != null ? visibleInstruments.Count : 0;
            viewState.Active = true;
            beeUI.GridStyle.AutoSizeColumns(grid.PrimaryGrid, Font);
        }

        /// <summary>
        /// Only the list already filtered is re-sorted here; the filters are not run again. The
        /// count is reset the same way as in RefreshInstruments so that every visible row reloads
        /// in the new order.
        /// </summary>
        private void OnSortChanged(object sender, GridEventArgs e) {
            ApplySorting();
            grid.PrimaryGrid.VirtualRowCount = 0;
            grid.PrimaryGrid.VirtualRowCount = visibleInstruments != null ? visibleInstruments.Count : 0;
        }

        /// <summary>
        /// Requests outside the current list are ignored, which covers a grid that asks for rows
        /// while a reload is under way.
        /// </summary>
        private void OnLoadVirtualRow(object sender, GridVirtualRowEventArgs e) {
            if (e == null || e.Index < 0 || visibleInstruments == null || e.Index >= visibleInstruments.Count) {
                return;
            }
            InstrumentRecord record = visibleInstruments[e.Index];
            if (record == null) {
                return;
            }
            // The record is kept on the row so that GetSelection can read it later without looking
            // it up by index.
            e.GridRow.Tag = record;
            foreach (GridCell cell in e.GridRow.Cells) {
                if (cell == null || cell.GridColumn == null) {
                    continue;
                }
                try {
                    switch ((ColumnKind)cell.GridColumn.Tag) {
                    case ColumnKind.Venue:
                        cell.Value = record.Venue;
                        break;
                    case ColumnKind.Name:
                        cell.Value = record.Name;
                        break;
                    case ColumnKind.Symbol:
                        cell.Value = record.Symbol;
                        break;
                    case ColumnKind.ExpirationDate:
                        cell.Value = record.ExpirationDate;
                        break;
                    case ColumnKind.SettlementDate:
                        // Settlement dates are shown as formatted text, and a missing date is
                        // shown as an empty cell.
                        cell.Value = record.SettlementDate.HasValue
                            ? record.SettlementDate.Value.ToString(QuoteSnapshot.DecodeString(14, 5, 1590637025, 2))
                            : string.Empty;
                        break;
                    case ColumnKind.Exchange:
                        cell.Value = record.Exchange;
                        break;
                    case ColumnKind.Currency:
                        cell.Value = record.Currency;
                        break;
                    }
                    // While Caption is set, every loaded row is selected when its Venue equals
                    // Caption and deselected when it does not. This check runs again for each cell
                    // in the row.
                    if (!string.IsNullOrEmpty(viewState.Caption)) {
                        e.GridRow.IsSelected = record.Venue == viewState.Caption;
                        if (e.GridRow.IsSelected) {
                            e.GridRow.EnsureVisible(true);
                        }
                    }
                } catch {
                }
            }
        }

        private void OnGridScroll(object sender, GridScrollEventArgs e) {
            if (e == null || e.ScrollEventArgs == null) {
                return;
            }
            // Every vertical scroll event moves the one-shot timer to 500 ms from now. Columns are
            // therefore auto-sized only after scrolling has stopped for half a second.
            if (e.ScrollEventArgs.ScrollOrientation == ScrollOrientation.VerticalScroll) {
                viewState.Poller?.Change(500, -1);
            }
        }

        private void OnGridKeyUp(object sender, KeyEventArgs e) {
            if (visibleInstruments == null) {
                return;
            }
            Keys key = e.KeyCode;
            // A first Enter only sets IsLocked. A second Enter with no other key in between
            // selects the cells and submits. For example, Enter then Enter submits, while Enter,
            // Down, Enter only sets the lock again.
            if (key == Keys.Enter) {
                if (viewState.IsLocked) {
                    BracketOrderForm.SelectAllCells<GridPanel>(grid.PrimaryGrid, 645, 679);
                    OnSubmitClick(this, EventArgs.Empty);
                    return;
                }
                viewState.IsLocked = true;
                return;
            }
            // The A key clears the lock, and Ctrl+A selects every row in the grid.
            if (key == Keys.A) {
                viewState.IsLocked = false;
                if (e.Control) {
                    grid.PrimaryGrid.SelectAll();
                }
                return;
            }
            viewState.IsLocked = false;
        }

        /// <summary>
        /// Runs on a timer thread. It disarms the timer first so that one burst of scrolling leads
        /// to a single resize.
        /// </summary>
        private void OnAutoSizeTimer(object state) {
            System.Threading.Timer timer = viewState.Poller;
            if (timer != null) {
                timer.Change(-1, -1);
            }
            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated) {
                return;
            }
            BeginInvoke(new MethodInvoker(() => beeUI.GridStyle.AutoSizeColumns(grid.PrimaryGrid, Font)));
        }

        private DataFeed.SymbolSelection GetSelection(GridRow row) {
            try {
                // Returns null when either helper check on the form returns true, before any row
                // is read.
                if (QuoteSnapshot.IsControlActive<Control>(this, 'Ǆ', 'ƫ') || MarketDataFeed.IsControlAvailable<Control>(this, 'ĥ', 'ě')) {
                    return null;
                }
                // When called off the form's thread, this runs itself again on that thread through
                // the helper and returns the result captured by the delegate.
                if (InvokeRequired) {
                    DataFeed.SymbolSelection invoked = null;
                    QuoteSnapshot.InvokeDelegate<Control, Delegate>(this, new MethodInvoker(() => invoked = GetSelection(row)), 703, 716);
                    return invoked;
                }
                InstrumentRecord record = row.Tag as InstrumentRecord;
                if (record == null) {
                    return null;
                }
                // The record is turned into a SymbolSelection. Each selection gets its own copy of
                // the feed's default account, or null if the feed or the account is missing.
                DataFeed.SymbolSelection selection = Evdalor.GetSymbolFromAnagraphyItem(record);
                if (selection != null) {
                    selection.BrokerOrderParameters = dataFeed?.m_defaultAccount?.CreateCopy();
                }
                return selection;
            } catch (Exception ex) {
                zalneBex.Logger.DFObbeno.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fills result from the grid's selected rows. A null list returns at once, before the form
        /// is disabled. The form is disabled while the progress window is shown, and the finally
        /// block always closes the progress window and enables the form again.
        /// </summary>
        public void GetSelections(List<DataFeed.SymbolSelection> result) {
            if (result == null) {
                return;
            }
            Enabled = false;
            // Pumps pending messages so the form repaints as disabled before the long loop begins.
            Application.DoEvents();
            DataFeed.FrmSymbolsCreation progress = new DataFeed.FrmSymbolsCreation();
            result.Clear();
            progress.Show();
            try {
                HashSet<int> securityIds = new HashSet<int>();
                int total = 0;
                int done = 0;
                // The first pass over the selected rows only counts them, so progress can be
                // reported as done out of total. For example, with three selected rows of which
                // one yields null, result holds two selections and progress still reaches 3 of 3.
                foreach (object item in grid.PrimaryGrid.GetSelectedRows()) {
                    total++;
                }
                foreach (object item in grid.PrimaryGrid.GetSelectedRows()) {
                    GridRow row = item as GridRow;
                    if (row == null) {
                        continue;
                    }
                    // The progress window shows the value in searchColumn's cell for the row being
                    // processed.
                    UiHelpers.ShowSymbolMessage<DataFeed.FrmSymbolsCreation, string>(progress, row.Cells[searchColumn].Value as string, 'ȣ', 559);
                    DataFeed.SymbolSelection selection = GetSelection(row);
                    if (selection != null) {
                        result.Add(selection);
                        if (selection.SecurityID > 0) {
                            securityIds.Add(selection.SecurityID);
                        }
                    }
                    done++;
                    progress.NotifyProgress(total, done);
                }
                // The HashSet removes duplicate security IDs, and IDs of zero or less are never
                // added. The last-use date is then updated in one call for all of them.
                SymbolManagerConnector.UnderlyingGrid.UpdateLastUseDateForSymbols(securityIds.ToArray());
            } catch (Exception ex) {
                zalneBex.Logger.DFObbeno.Error(ex);
            } finally {
                progress.Close();
                progress.Dispose();
                Enabled = true;
            }
        }

        /// <summary>
        /// If nothing could be converted, the dialog stays open. In single-selection mode only the
        /// first selection is assigned to Selection.
        /// </summary>
        private void OnSubmitClick(object sender, EventArgs e) {
            GetSelections(multipleSelection);
            if (multipleSelection.Count <= 0) {
                return;
            }
            if (!supportMultiple) {
                Selection = multipleSelection[0];
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Lays out a panel holding a table. Row 0 has the hint label and the preset combo, row 1
        /// has the grid spanning four columns, and row 2 has the submit and cancel buttons. Columns
        /// appear in the order they are added. The cancel button closes the dialog through its
        /// DialogResult and never reaches the submit handler.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSymbolSelection));
            panelEx = new PanelEx();
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            viewState.SubmitButton = new ButtonX();
            cancelButton = new ButtonX();
            grid = new beeUI.beeSuperGrid();
            viewState.NameColumn = new GridColumn();
            searchColumn = new GridColumn();
            viewState.PriceColumn = new GridColumn();
            viewState.SizeColumn = new GridColumn();
            settlementColumn = new GridColumn();
            exchangeColumn = new GridColumn();
            viewState.QuantityColumn = new GridColumn();
            viewState.HintLabel = new Label();
            optionsCombo = new ComboBoxEx();
            panelEx.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // panelEx
            // 
            panelEx.CanvasColor = Color.Empty;
            panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add(tableLayoutPanel);
            panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx, QuoteSnapshot.DecodeString(8, 27, 1590636590, 1));
            panelEx.Name = QuoteSnapshot.DecodeString(6, 16, 1590636583, 8);
            panelEx.Style.Alignment = StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx.Style.Border = eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, ConfigLoader.DecodeString(null, 8, 8, 939903858));
            tableLayoutPanel.Controls.Add(viewState.SubmitButton, 2, 2);
            tableLayoutPanel.Controls.Add(cancelButton, 3, 2);
            tableLayoutPanel.Controls.Add(grid, 0, 1);
            tableLayoutPanel.Controls.Add(viewState.HintLabel, 0, 0);
            tableLayoutPanel.Controls.Add(optionsCombo, 1, 0);
            tableLayoutPanel.Name = ConfigLoader.DecodeString(null, 13, 4, 939903870);
            // 
            // submit button
            // 
            viewState.SubmitButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(viewState.SubmitButton, ConfigLoader.DecodeString(null, 5, 2, 939903859));
            viewState.SubmitButton.Name = ConfigLoader.DecodeString(null, 7, 1, 939903856);
            viewState.SubmitButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cancelButton
            // 
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cancelButton, QuoteSnapshot.DecodeString(15, 18, 1590636588, 6));
            cancelButton.Name = QuoteSnapshot.DecodeString(13, 25, 1590636587, 1);
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // grid
            // 
            grid.BackColor = global::Evdalor.Resources.ErrorMessages.ChooseStatusColor('˪', 681);
            tableLayoutPanel.SetColumnSpan(grid, 4);
            resources.ApplyResources(grid, MarketDataFeed.LookupString(325513894, '\u000E', 3));
            grid.ExpandButtonType = ExpandButtonType.None;
            grid.ForeColor = global::Evdalor.Resources.ErrorMessages.ChooseStatusColor('ͨ', 810);
            grid.LicenseKey = MarketDataFeed.LookupString(325513766, '´', 3);
            grid.Name = MarketDataFeed.LookupString(325513892, 'É', 1);
            grid.PrimaryGrid.Columns.Add(viewState.NameColumn);
            grid.PrimaryGrid.Columns.Add(searchColumn);
            grid.PrimaryGrid.Columns.Add(viewState.PriceColumn);
            grid.PrimaryGrid.Columns.Add(viewState.SizeColumn);
            grid.PrimaryGrid.Columns.Add(settlementColumn);
            grid.PrimaryGrid.Columns.Add(exchangeColumn);
            grid.PrimaryGrid.Columns.Add(viewState.QuantityColumn);
            // 
            // name column
            // 
            viewState.NameColumn.AllowEdit = false;
            viewState.NameColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            viewState.NameColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            resources.ApplyResources(viewState.NameColumn, MarketDataFeed.LookupString(325513898, 'ä', 4));
            viewState.NameColumn.Name = QuoteSnapshot.DecodeString(12, 4, 1590637044, 2);
            viewState.NameColumn.ReadOnly = true;
            // 
            // searchColumn
            // 
            searchColumn.AllowEdit = false;
            searchColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
            searchColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            resources.ApplyResources(searchColumn, QuoteSnapshot.DecodeString(2, 30, 1590636997, 2));
            searchColumn.Name = ConfigLoader.DecodeString(null, 0, 5, 939903799);
            searchColumn.ReadOnly = true;
            // 
            // price column
            // 
            viewState.PriceColumn.AllowEdit = false;
            viewState.PriceColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            viewState.PriceColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            resources.ApplyResources(viewState.PriceColumn, ConfigLoader.DecodeString(null, 7, 2, 939903749));
            viewState.PriceColumn.Name = MarketDataFeed.LookupString(325514094, '[', 2);
            viewState.PriceColumn.ReadOnly = true;
            // 
            // size column
            // 
            viewState.SizeColumn.AllowEdit = false;
            viewState.SizeColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            viewState.SizeColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            resources.ApplyResources(viewState.SizeColumn, QuoteSnapshot.DecodeString(4, 22, 1590636626, 2));
            viewState.SizeColumn.Name = QuoteSnapshot.DecodeString(5, 7, 1590636995, 1);
            viewState.SizeColumn.ReadOnly = true;
            // 
            // settlementColumn
            // 
            settlementColumn.AllowEdit = false;
            settlementColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            settlementColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            resources.ApplyResources(settlementColumn, ConfigLoader.DecodeString(null, 10, 6, 939903809));
            settlementColumn.Name = ConfigLoader.DecodeString(null, 10, 5, 939903749);
            settlementColumn.ReadOnly = true;
            // 
            // exchangeColumn
            // 
            exchangeColumn.AllowEdit = false;
            exchangeColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            exchangeColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            resources.ApplyResources(exchangeColumn, QuoteSnapshot.DecodeString(1, 13, 1590636615, 4));
            exchangeColumn.Name = MarketDataFeed.LookupString(325514064, 'Ó', 1);
            exchangeColumn.ReadOnly = true;
            // 
            // quantity column
            // 
            viewState.QuantityColumn.AllowEdit = false;
            viewState.QuantityColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            viewState.QuantityColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            resources.ApplyResources(viewState.QuantityColumn, MarketDataFeed.LookupString(325514063, ' ', 1));
            viewState.QuantityColumn.Name = QuoteSnapshot.DecodeString(12, 19, 1590637010, 1);
            viewState.QuantityColumn.ReadOnly = true;
            // 
            // hint label
            // 
            resources.ApplyResources(viewState.HintLabel, QuoteSnapshot.DecodeString(0, 9, 1590636966, 0));
            viewState.HintLabel.Name = QuoteSnapshot.DecodeString(11, 0, 1590636960, 6);
            // 
            // optionsCombo
            // 
            optionsCombo.DisplayMember = MarketDataFeed.LookupString(325513827, '1', 1);
            resources.ApplyResources(optionsCombo, ConfigLoader.DecodeString(null, 10, 8, 939903771));
            optionsCombo.DrawMode = DrawMode.OwnerDrawFixed;
            optionsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            optionsCombo.FormattingEnabled = true;
            optionsCombo.Name = ConfigLoader.DecodeString(null, 1, 6, 939903765);
            optionsCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // FrmSymbolSelection
            // 
            resources.ApplyResources(this, MarketDataFeed.LookupString(325513834, '\u007F', 7));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx);
            Name = MarketDataFeed.LookupString(325514063, '\u000E', 4);
            panelEx.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Every edit in the filter row forces a full reload from the cache, which runs the filters
        /// and the sort again.
        /// </summary>
        private void OnRefreshFilter(object sender, GridRefreshFilterEventArgs e) {
            RefreshInstruments(true);
        }

        /// <summary>
        /// The double-clicked row is selected, which in multi-select mode adds it to the rows
        /// already selected, and then the dialog submits.
        /// </summary>
        private void OnRowDoubleClick(object sender, GridRowDoubleClickEventArgs e) {
            if (e == null || e.GridRow == null) {
                return;
            }
            e.GridRow.IsSelected = true;
            OnSubmitClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// The focus call is marshalled onto the form's thread through the invoke helper, because
        /// DelayedActions may run it from another thread.
        /// </summary>
        private void BeginFocusSearchFilter() {
            QuoteSnapshot.InvokeDelegate<Control, Delegate>(this, new MethodInvoker(FocusSearchFilter), 621, 542);
        }

        /// <summary>
        /// Opens the filter editor on searchColumn so the user can type a search as soon as the
        /// dialog appears.
        /// </summary>
        private void FocusSearchFilter() {
            QuoteSnapshot.IsControlActive<Control>(grid, 'ʩ', '˙');
            grid.PrimaryGrid.Filter.ActivateFilterEdit(searchColumn);
        }

        /// <summary>
        /// A preset shown in the combo. ToString returns Label, which is the text the combo
        /// displays. A null Value clears the column's filter.
        /// </summary>
        private sealed class FilterOption {
            public string Label;
            public ColumnKind Column;
            public string Value;

            public override string ToString() {
                return Label;
            }
        }
    }
}
