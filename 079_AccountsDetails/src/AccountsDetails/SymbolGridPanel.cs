/*
 * Shows a list of preloaded symbols in a virtual-mode SuperGrid that has a column filter row, with
 * a select-all checkbox and several buttons. The constructor themes the panels and configures the
 * grid. It wires the grid's filter, sort, row-loading, click, scroll and key events, plus the
 * button click events. It also creates a timer that stays idle until its schedule is changed.
 * LoadSymbols fetches the full symbol list, runs the filter and sort steps, and sizes the virtual
 * grid from displayedSymbols. The grid then requests each row's contents through its
 * LoadVirtualRow handler. The small setters store a value only when it differs from the one
 * already held.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
using beeUI;

namespace AccountsDetails
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Returns true when value is null. Otherwise it takes the value's string form, trims it
        /// and upper-cases it, then checks whether the text resolved from the text argument
        /// contains it: a value of " abc " is looked up as "ABC".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool MatchesText(object value, string text)
        {
            return value == null || ResolveFolderName<string>(text, '̓', 837).Contains(ChartOrderPanel.GetStringValue<object>(value, 'ï', '·').Trim().ToUpper());
        }

        /// <summary>
        /// Full list returned by UnderlyingGrid.GetPreloadedSymbols(SymbolFilter.ALL), refilled on
        /// each load that is not skipped.
        /// </summary>
        private List<UnderlyingGrid.PreloadedSymbolData> preloadedSymbols;
        /// <summary>
        /// Rows the grid shows; its Count becomes the virtual row count, and a null list counts as
        /// zero rows.
        /// </summary>
        private List<UnderlyingGrid.PreloadedSymbolData> displayedSymbols;
        /// <summary>
        /// Set by the first completed LoadSymbols; while true, later calls return at once unless
        /// force is passed.
        /// </summary>
        private bool columnsAutoSized;
        private bool filterEnabled;
        /// <summary>
        /// Starts at -1 both here and in the constructor; SetCurrentRow overwrites it.
        /// </summary>
        private int pendingCount = -1;
        /// <summary>
        /// Null means no id list has been stored yet.
        /// </summary>
        private IList<int> allowedCategoryIds;
        /// <summary>
        /// Created with Timeout.Infinite for both due time and period, so FinishLoad does not run
        /// until the timer is rescheduled.
        /// </summary>
        private System.Threading.Timer refreshTimer;

        public Func<BrokerOrderParameters> OrderParametersProvider;

        private EventHandler filterChangedHandler;
        private beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Panel filterPanel;
        private System.Windows.Forms.Panel footerPanel;
        private System.Windows.Forms.Label statusLabel;
        private CheckBoxX selectAllCheckBox;
        private beeSuperGrid symbolGrid;
        private ButtonX applyButton;
        private NamedEntry.LoginPanelControls controls;

        /// <summary>
        /// Subscriptions are stored in filterChangedHandler without a lock: read the current
        /// delegate, build the combined one, and publish it with CompareExchange. If another thread
        /// replaced the field in the meantime, the loop retries against the newer value so neither
        /// change is lost.
        /// </summary>
        public event EventHandler RowsRefreshed
        {
            add
            {
                EventHandler current = filterChangedHandler;

                EventHandler combined;
                EventHandler original;
                do
                {
                    original = current;
                    combined = (EventHandler)(NamedEntry.CombineHandlers<Delegate, Delegate>(original, value, 'ȇ', 'ɗ'));
                    current = Interlocked.CompareExchange(ref filterChangedHandler, combined, original);
                }
                while (current != original);
            }
            // Mirrors add: the reduced delegate is published only if the field still holds the
            // value it was built from.
            remove
            {
                EventHandler current = filterChangedHandler;

                EventHandler reduced;
                EventHandler original;
                do
                {
                    original = current;
                    reduced = (EventHandler)(RemoveDelegate<Delegate, Delegate>(original, value, 'ɤ', 562));
                    current = Interlocked.CompareExchange(ref filterChangedHandler, reduced, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// PageIndex -1 marks that no symbol id has been parsed yet.
        /// </summary>
        public SymbolGridPanel()
        {
            controls = new NamedEntry.LoginPanelControls(); pendingCount = -1;
            MetroColorGeneratorParameters colorParameters;
            controls.PageIndex = -1;
            InitializeComponent();
            this.DoubleBuffered = true;
            PrepareControl<Control>(this, 61, 124);
            // Forces the window handle to exist before the checkbox and grid are configured below.
            if (!OblaRel.frmMIFID2.IsHandleCreatedFor<Control>(this, 'Ǘ', 'ǜ'))
            {
                CreateHandle();
            }
            FeedHelpers.SetControlState<Control>(selectAllCheckBox, SymbolSelectionForm.ShouldSkipPrompt(822, 882), '\u0003', '1');
            SymbolSelectionForm.SetCheckedState<CheckBoxX>(selectAllCheckBox, SymbolSelectionForm.ShouldSkipPrompt(603, 543), 938, 993);
            NamedEntry.AddCheckedChanged<EventHandler, CheckBoxX>(selectAllCheckBox, OnFilterChanged, 'Ġ', 309);

            System.Windows.Forms.Panel headerPanel = controls.HeaderPanel;
            colorParameters = SymbolSelectionForm.GetMetroColorParameters(540, 625);
            // A luminance of the canvas color above 127 picks the first theme color for the
            // header; 127 or less picks the second.
            BrokerOrderForm.SetControlBackColor<Control>(headerPanel, BrokerOrderForm.GetColorLuminance(NamedEntry.GetCanvasColor(ref colorParameters, 314, 'ż'), 403, 493) > 127 ? BalanceGridControl.GetThemeColor(95, 101) : BalanceGridControl.GetThemeColor(762, 707), '΋', 'Μ');
            System.Windows.Forms.Panel filterHost = filterPanel;
            colorParameters = SymbolSelectionForm.GetMetroColorParameters(102, 11);
            BrokerOrderForm.SetControlBackColor<Control>(filterHost, BrokerOrderForm.GetColorLuminance(NamedEntry.GetCanvasColor(ref colorParameters, 825, 'Ϳ'), 257, 383) > 127 ? BalanceGridControl.GetThemeColor(259, 312) : BalanceGridControl.PickStateColor(182, 'é'), 'Ο', 'Έ');
            BrokerOrderForm.SetControlBackColor<Control>(controls.ButtonPanel, StrategyParametersForm.ResolveColor(489, 431), 'ȥ', 'Ȳ');
            // The footer copies the header's back color, so this line must stay after the header
            // color is set.
            BrokerOrderForm.SetControlBackColor<Control>(footerPanel, AccountTabsControl.GetBackColor<Control>(controls.HeaderPanel, 'ſ', 302), '˞', 'ˉ');

            ProgressForm.SetDefaultFont<Font, GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'ˀ', 658), GetControlFont<Control>(this, 'ú', 225), 753, 'ʶ');
            ComponentHelpers.SetGridFont<Font, SuperGridControl>(symbolGrid, GetControlFont<Control>(this, '\u008A', 145), 'ƣ', 'ƅ');
            ComponentHelpers.ConfigureGridPanelVisibility<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'ɿ', 557), true, 965, 'ξ');
            FeedHelpers.SetGridPanelOptions<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '̨', 890), false, 24, 106);
            OblaRel.Properties.Resources.SetContainerOption<GridContainer>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '\t', 91), true, 67, 51);

            FeedHelpers.SetGridPanelOptions<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '̴', 870), false, 503, 388);
            FeedHelpers.SetExpandButtonType<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'ȿ', 621), ExpandButtonType.Circle, 'ȭ', 590);
            ChartOrderPanel.SetShowTreeButton<GridContainer>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'Đ', 322), false, 293, 380);

            ComponentHelpers.ConfigureGridPanelVisibility<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '́', 851), false, 447, 'ǃ');
            SymbolSelectionControl.SetGridPanelFlags<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '0', 98), false, '\u009E', '\u008E');
            NamedEntry.ConfigureGridPanel<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'ğ', 333), false, 'ʙ', 655);

            BalanceGridControl.SetElementVisible<GridElement>(NamedEntry.GetGroupByRow<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '\u0001', 83), 'ő', 347), true, 'ȟ', 621);
            SetSelectionGranularity<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'ð', 162), SelectionGranularity.Row, 81, 'h');
            SymbolSelectionControl.SetNoRowsText<string, GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'Ɨ', 453), OblaRel.Resources.Zenvirel.NoSymbolsText(), '˕', 728);
            BalanceGridControl.SetElementVisible<GridElement>(NamedEntry.GetGroupByRow<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '\u0090', 194), 'ξ', 948), false, '̀', 882);

            SymbolSelectionControl.SetGroupRowHeaderVisibility<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '̴', 870), RowHeaderVisibility.PanelControl, 650, 'ʬ');
            SymbolSelectionControl.SetGridPanelFlags<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'ƚ', 456), true, ')', '8');
            FeedHelpers.SetGridPanelOptions<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '}', 47), true, 988, 936);

            FeedHelpers.SetGridPanelOptions<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'ͧ', 821), true, 761, 652);
            // Filter text is matched as regular expressions across all filter levels, so
            // characters such as '.' or '*' in typed text act as patterns.
            symbolGrid.PrimaryGrid.FilterLevel = FilterLevel.All;
            symbolGrid.PrimaryGrid.FilterMatchType = FilterMatchType.RegularExpressions;
            symbolGrid.PrimaryGrid.Filter.RowHeight = 22;
            symbolGrid.PrimaryGrid.Filter.ShowToolTips = false;
            symbolGrid.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
            symbolGrid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(this.Font, this.Font.Style);
            symbolGrid.PrimaryGrid.Filter.Visible = true;
            // In virtual mode the grid keeps no rows of its own; each row is filled on demand
            // through the LoadVirtualRow handler using displayedSymbols.
            symbolGrid.PrimaryGrid.VirtualMode = true;
            symbolGrid.FilterPopupOpening += FilterDelegateCache.Instance.OnFilterPopupOpening;
            symbolGrid.FilterPopupLoad += FilterDelegateCache.Instance.OnFilterPopupLoad;
            symbolGrid.FilterHelpOpening += FilterDelegateCache.Instance.OnFilterHelpOpening;
            symbolGrid.RefreshFilter += OnRefreshFilter;
            symbolGrid.SortChanged += OnGridLoaded;
            symbolGrid.LoadVirtualRow += FillVirtualRow;
            symbolGrid.GetCellFormattedValue += FilterDelegateCache.Instance.OnGetCellFormattedValue;
            symbolGrid.GetCellStyle += FilterDelegateCache.Instance.OnGetCellStyle;
            symbolGrid.RowDoubleClick += OnRowDoubleClick;
            symbolGrid.Scroll += OnGridScroll;
            symbolGrid.KeyUp += OnGridKeyDown;

            refreshTimer = new System.Threading.Timer(FinishLoad, null, Timeout.Infinite, Timeout.Infinite);

            controls.OkButton.Click += FilterDelegateCache.Instance.OpenAccountLink;
            applyButton.Click += OnRefreshClick;
            controls.CancelButton.Click += OnSelectionConfirmed;
            controls.LogoBox.Click += OnHideInfoPanel;
        }

        /// <summary>
        /// Timer and components are released only on an explicit dispose; nulling the fields makes
        /// a second call skip them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (refreshTimer != null)
                {
                    AccountTabsControl.DisposeTimer<System.Threading.Timer>(refreshTimer, 'Ř', 'ĥ');
                    refreshTimer = null;
                }
                if (controls.Components != null)
                {
                    controls.Components.Dispose();
                    controls.Components = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Focuses the grid first, then opens the filter editor on the SYMBOL column; if that
        /// column is not found as a GridColumn, only the focus change happens.
        /// </summary>
        internal void ActivateColumnFilter()
        {
            ComponentHelpers.TryFocusControl<Control>(symbolGrid, 549, 614);
            if (FeedHelpers.FindGridColumn<GridPanel, beeSuperGrid, object>(symbolGrid, UnderlyingGrid.SecuritiesColumns.SYMBOL, null, '̍', '́') is GridColumn gridColumn)
            {
                symbolGrid.PrimaryGrid.Filter.ActivateFilterEdit(gridColumn);
            }
        }

        public void SetMultiSelect(bool multiSelect)
        {
            OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, 'ί', 1021).MultiSelect = multiSelect;
        }

        public void SetSuppressUpdates(bool value)
        {
            if (value != filterEnabled)
            {
                filterEnabled = value;
            }
        }

        public void SetCurrentRow(int value)
        {
            if (value != pendingCount)
            {
                pendingCount = value;
            }
        }

        /// <summary>
        /// Compares the new ids with the stored ones as sets: each side must contain every element
        /// of the other. Order and duplicates are ignored, so stored [1,2,2] and new [2,1] count as
        /// equal and the stored list is kept.
        /// </summary>
        public void SetSelectedSymbols(IList<int> ids)
        {
            // A null list while nothing is stored yet changes nothing and keeps the current
            // field.
            if (ids == null && allowedCategoryIds == null)
            {
                return;
            }
            // A null ids while a list is stored skips this check and clears the field below; a
            // non-null ids while nothing is stored is simply stored.
            if (ids != null && allowedCategoryIds != null && ids.All(e => allowedCategoryIds.Contains(e)) && allowedCategoryIds.All(e => ids.Contains(e)))
            {
                return;
            }
            allowedCategoryIds = ids;
        }

        /// <summary>
        /// Returns early when selection compares equal to null or when the helper check on its ID
        /// returns true; otherwise the ID is parsed into controls.PageIndex.
        /// </summary>
        public void SelectSymbol(SymbolSelection selection)
        {
            if (BalanceGridControl.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(selection, null, 'ǰ', 441)
                || LoginPanel.HasValueOrFile<string>(selection.ID, 'Ύ', 'ο'))
            {
                return;
            }

            if (!ChartMarketOrderPanel.TryParseInt<string>(selection.ID, ref controls.PageIndex, 538, 623))
            {
                // A failed parse resets PageIndex to -1 instead of keeping whatever the parse
                // attempt left in it; an ID such as "42" would leave 42.
                controls.PageIndex = -1;
            }
        }

        /// <summary>
        /// The first call loads; later calls do nothing unless force is true. For example,
        /// LoadSymbols() twice loads once, and LoadSymbols(true) reloads every time.
        /// </summary>
        public void LoadSymbols(bool force = false)
        {
            if (!force && columnsAutoSized)
            {
                return;
            }

            preloadedSymbols = UnderlyingGrid.GetPreloadedSymbols(SymbolFilter.ALL);
            // Both fields point to the same list at first; the filter and sort steps below start
            // from it.
            displayedSymbols = preloadedSymbols;

            ApplyColumnFilters();
            BuildSortedSymbols();

            // The count goes through zero first, so it always changes, even when the new count
            // equals the old one.
            SymbolSelectionControl.SetVirtualRowCount<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, ' ', 114), 0, 752, 717);
            SymbolSelectionControl.SetVirtualRowCount<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '˴', 678), displayedSymbols?.Count ?? 0, 586, 631);

            // Set before the column autosize, and a later unforced call is skipped even if
            // autosizing throws.
            columnsAutoSized = true;
            GridStyle.AutoSizeColumns(symbolGrid.PrimaryGrid, this.Font);
        }
    }
}
