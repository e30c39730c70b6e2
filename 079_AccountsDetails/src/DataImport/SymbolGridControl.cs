/*
 * Hosts a symbol grid in a user control. The constructor styles the grid panels, switches the
 * primary grid to virtual mode and wires grid, button and timer events to handlers of this class.
 * ReloadSymbols fills preloadedSymbols, points filteredSymbols at the same list, runs column
 * filtering and sorting, then sets the virtual row count so the grid asks for rows through the
 * LoadVirtualRow handler. SetSelectedIndex, SetMultiSelectEnabled, SetSelectedSymbolIds and
 * SelectSymbol only record state in fields, returning early on unchanged or unusable input.
 * ReloadSymbols skips its work once gridHost reports loaded, unless forced.
 */
namespace DataImport 
{    
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using OblaRel;
    using SymbolManagerConnector;
    using beeUI;

    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Full list returned by UnderlyingGrid.GetPreloadedSymbols; it is replaced on every
        /// non-skipped ReloadSymbols call.
        /// </summary>
        private List<UnderlyingGrid.PreloadedSymbolData> preloadedSymbols;
        /// <summary>
        /// List the virtual row count is taken from; ReloadSymbols first assigns it the same
        /// reference as preloadedSymbols, and a null value yields a row count of 0.
        /// </summary>
        private List<UnderlyingGrid.PreloadedSymbolData> filteredSymbols;
        private bool filterActive;
        private int selectedIndex;
        /// <summary>
        /// Ids last accepted by SetSelectedSymbolIds; it may be null or empty, and both cases count
        /// as "nothing selected" there.
        /// </summary>
        private IList<int> categoryIds;
        /// <summary>
        /// Holds the numeric ID parsed by SelectSymbol, or -1 when the last usable ID was not an
        /// integer; the constructor also starts it at -1.
        /// </summary>
        private int retryCount;
        /// <summary>
        /// Created in the constructor with due time and period of -1 (Timeout.Infinite), so
        /// ResetLayout is not called until the timer is changed elsewhere; disposed and nulled in
        /// Dispose.
        /// </summary>
        private System.Threading.Timer refreshTimer;
        public Func<BrokerOrderParameters> OrderParametersProvider;
        /// <summary>
        /// Backing delegate for the SelectionChanged event; the accessors below replace it
        /// atomically rather than mutating it.
        /// </summary>
        private EventHandler acceptHandler;
        private PanelEx headerPanel;
        private beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Panel filterPanel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label statusLabel2;
        private PictureBox iconBox;
        private System.Windows.Forms.Panel footerPanel;
        private System.Windows.Forms.Label countLabel;
        private CheckBoxX filterCheckBox;
        private ButtonX applyButton;
        private ButtonX cancelButton;
        /// <summary>
        /// Owns the grid control, its top and bottom panels, the action button and the components
        /// container that Dispose releases.
        /// </summary>
        private SymbolDetailsPanel.FormControls gridHost;

        /// <summary>
        /// Add and remove use a compare-and-swap loop: the combined or reduced delegate is stored
        /// only if acceptHandler still equals the value read, otherwise the loop retries with the
        /// newer value, so concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add
            {
                EventHandler handler = this.acceptHandler;
                EventHandler previous;
                do
                {
                    previous = handler;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.acceptHandler, combined, previous);
                }
                while (handler != previous);
            }
            remove
            {
                EventHandler handler = this.acceptHandler;
                EventHandler previous;
                do
                {
                    previous = handler;
                    EventHandler combined = (EventHandler)Delegate.Remove(previous, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.acceptHandler, combined, previous);
                }
                while (handler != previous);
            }
        }

        public SymbolGridControl()
        {
            gridHost = new SymbolDetailsPanel.FormControls();
            // -1 marks no selection; SetSelectedIndex compares against this value, so setting -1
            // again is a no-op.
            selectedIndex = -1;
            retryCount = -1;
            InitializeComponent();
            base.DoubleBuffered = true;
            AccountTabsControl.PrepareControl<Control>(this, 'ˤ', 657);
            // CreateHandle runs only when this check returns false, so the handle exists before
            // the grid and panel setup that follows.
            if (!IsControlHandleCreated<Control>(this, 163, '£'))
            {
                base.CreateHandle();
            }
            SymbolSelectionForm.ApplyControlFlags<Control>(filterCheckBox, frmMIFID2.GetDefaultFlag(158, 'õ'), 403, 424);
            StrategyOrderEditor.SetCheckBoxChecked<CheckBoxX>(filterCheckBox, frmMIFID2.GetDefaultFlag(697, '˒'), 626, 561);
            OblaRel.Properties.Resources.AttachCheckBoxHandler<EventHandler, CheckBoxX>(filterCheckBox, new EventHandler(this.HandleFilterChanged), 'ý', 185);
            MetroColorGeneratorParameters colorParameters = StrategyOrderEditor.GetMetroColorParameters(12, 84);
            OblaRel.Resources.Zenvirel.SetBackColor<Control>(filterPanel, AccountTabsControl.ColorLuminance(SymbolSelectionForm.GetCanvasColor(ref colorParameters, 767, 703), 638, 621) > 127 ? ControlFinder.GetAlternatePanelColor(407, 391) : OblaRel.Resources.Zenvirel.GetPanelColor(590, 568), 107, 87);
            colorParameters = StrategyOrderEditor.GetMetroColorParameters(67, 27);
            OblaRel.Resources.Zenvirel.SetBackColor<Control>(gridHost.TopPanel, AccountTabsControl.ColorLuminance(SymbolSelectionForm.GetCanvasColor(ref colorParameters, 1001, 937), 806, 821) > 127 ? OblaRel.Resources.Zenvirel.GetPanelColor(501, 386) : ControlFinder.GetAlternatePanelColor(911, 926), 260, 312);
            OblaRel.Resources.Zenvirel.SetBackColor<Control>(footerPanel, OblaRel.Resources.Zenvirel.GetPanelColor(21, 109), 298, 278);
            // The bottom panel takes the back color read from filterPanel, so it must run after
            // filterPanel's color is set above.
            OblaRel.Resources.Zenvirel.SetBackColor<Control>(gridHost.BottomPanel, ControlFinder.GetBackColor<Control>(filterPanel, 696, 'ʇ'), 738, 734);
            frmMIFID2.SetPanelFont<GridPanel, Font>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 540, 'ɬ'), NameValuePair.GetControlFont<Control>(this, 201, 188), 456, 393);
            OblaRel.Properties.Resources.SetGridFont<Font, SuperGridControl>(gridHost.GridControl, NameValuePair.GetControlFont<Control>(this, 990, 939), 954, 'ν');
            SymbolSelectionForm.SetShowRowHeaders<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 575, 'ɏ'), true, 'ǎ', 489);
            LoginPanel.ConfigureGridPanel<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 500, 'Ƅ'), false, 116, '\u0002');
            AccountTabsControl.SetGridReadOnly<GridContainer>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 70, '6'), true, 'Ͷ', 808);
            LoginPanel.ConfigureGridPanel<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 809, '\u0359'), false, 842, '\u033D');
            AccountTabsControl.SetExpandButtonType<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 483, 'Ɠ'), (ExpandButtonType)2, 520, 'ɣ');
            ctlBookSettings.SetContainerOption<GridContainer>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 537, 'ɩ'), false, 'Ǩ', 436);
            StrategyOrderEditor.ConfigureGridPanel<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 8, 'x'), false, 75, 120);
            OrderEntryPanel.ApplyGridPanelOptions<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 913, 'ϡ'), false, 408, 432);
            StrategyOrderEditor.ConfigureGridPanel<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 121, '\t'), false, 578, 630);
            ControlFinder.SetElementFlag<GridElement>(frmMIFID2.GetPanelElement<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 539, 'ɫ'), 409, 'Ƌ'), true, 'Ȅ', 577);
            OblaRel.Resources.Zenvirel.SetSelectionGranularity<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 885, '\u0305'), SelectionGranularity.Row, 540, 'ɟ');
            ControlFinder.SetPanelText<GridPanel, string>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 974, 'ξ'), OblaRel.Resources.Zenvirel.GetPanelText(), 1021, 903);
            ControlFinder.SetElementFlag<GridElement>(frmMIFID2.GetPanelElement<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 339, 'ģ'), 480, 'ǲ'), false, 'ʐ', 725);
            OblaRel.Properties.Resources.SetRowHeaderVisibility<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 54, 'F'), (RowHeaderVisibility)1, 960, 1023);
            OrderEntryPanel.ApplyGridPanelOptions<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 880, '\u0300'), true, 829, 788);
            OrderEntryPanel.ApplyGridPanelOptions<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 678, '˖'), true, 447, 405);
            OrderEntryPanel.ApplyGridPanelOptions<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 192, '°'), true, 925, 950);
            SettingsHelper.SetFilterLevel<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 781, 'ͽ'), (FilterLevel)5, 'ɼ', 565);
            AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 401, 'ǡ').FilterMatchType = (FilterMatchType)3;
            SuperGridControl superGridControl = (SuperGridControl)gridHost.GridControl;
            // Filter row settings are set directly on the DevComponents PrimaryGrid; the filter
            // row is then made visible so users can type per-column filters.
            superGridControl.PrimaryGrid.Filter.RowHeight = 22;
            superGridControl.PrimaryGrid.Filter.ShowToolTips = false;
            superGridControl.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
            // A new Font built from this control's font and style is given to the filter column
            // headers.
            superGridControl.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new System.Drawing.Font(this.Font, this.Font.Style);
            ((GridElement)superGridControl.PrimaryGrid.Filter).Visible = true;
            // In virtual mode the grid holds no row objects; it raises LoadVirtualRow (handled by
            // FillVirtualRow) for each row it needs, up to the virtual row count set in
            // ReloadSymbols.
            superGridControl.PrimaryGrid.VirtualMode = true;
            superGridControl.FilterPopupLoad += new EventHandler<GridFilterPopupLoadEventArgs>(EventBindings.Instance.OnFilterPopupLoad);
            superGridControl.FilterHelpOpening += new EventHandler<GridFilterHelpOpeningEventArgs>(EventBindings.Instance.OnFilterHelpOpening);
            // Grid events are routed either to this control's handlers or to the shared
            // EventBindings.Instance; sorting triggers UpdateRowCount, and the grid's KeyUp is
            // handled by OnGridKeyDown.
            superGridControl.RefreshFilter += this.HandleGridRefreshFilter;
            superGridControl.SortChanged += this.UpdateRowCount;
            superGridControl.LoadVirtualRow += this.FillVirtualRow;
            superGridControl.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(EventBindings.Instance.OnCellFormattedValueNeeded);
            superGridControl.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(EventBindings.Instance.OnCellStyleNeeded);
            superGridControl.RowDoubleClick += this.HandleRowDoubleClick;
            superGridControl.Scroll += this.OnGridScroll;
            ((Control)gridHost.GridControl).KeyUp += this.OnGridKeyDown;
            refreshTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.ResetLayout), null, -1, -1);
            ((Control)gridHost.ActionButton).Click += new EventHandler(EventBindings.Instance.OnLaunchUserMail);
            // Apply runs HandleLoad, Cancel runs OnRowActivated and clicking the icon runs
            // HandleLayoutChanged.
            applyButton.Click += this.HandleLoad;
            cancelButton.Click += this.OnRowActivated;
            iconBox.Click += this.HandleLayoutChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is disposed only once and the field is nulled, so a second Dispose
                // call skips it.
                if (refreshTimer != null)
                {
                    MarketOrderForm.DisposeTimer<System.Threading.Timer>(refreshTimer, 478, 'Ǥ');
                    refreshTimer = null;
                }
                // The components container is disposed only when present, then cleared so later
                // calls find null.
                if (gridHost.Components != null)
                {
                    gridHost.Components.Dispose();
                }
                this.gridHost.Components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Focuses the grid and opens the filter editor on the SYMBOL column; if that column is not
        /// found, nothing beyond the focus change happens.
        /// </summary>
        internal void ActivateColumnFilter()
        {
            ControlFinder.FocusControl<Control>(gridHost.GridControl, 'ϣ', 'Ϥ');
            GridColumn column = (GridColumn)(object)ctlBookSettings.FindColumn<beeSuperGrid, GridPanel, object>(gridHost.GridControl, (object)UnderlyingGrid.SecuritiesColumns.SYMBOL, null, 'ξ', 948);
            if (column == null)
            {
                return;
            }
            ((SuperGridControl)gridHost.GridControl).PrimaryGrid.Filter.ActivateFilterEdit(column);
        }

        public void SetGridMultiSelect(bool value)
        {
            AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 659, 'ˣ').MultiSelect = value;
        }

        /// <summary>
        /// Only stores the flag in filterActive, returning early when it already has that value.
        /// </summary>
        public void SetMultiSelectEnabled(bool value)
        {
            if (value == filterActive)
            {
                return;
            }
            filterActive = value;
        }

        /// <summary>
        /// Only stores the index; an unchanged value returns early.
        /// </summary>
        public void SetSelectedIndex(int value)
        {
            if (value == selectedIndex)
            {
                return;
            }
            selectedIndex = value;
        }

        /// <summary>
        /// Replaces categoryIds unless the new list is equivalent to the current one. Both null or
        /// empty: return (for example new null with current empty keeps the empty list). Both
        /// non-null: the context predicates are applied to every id of each list in turn, and if
        /// both checks pass the old list is kept. Any other case, such as new null with current
        /// {5}, stores the new value.
        /// </summary>
        public void SetSelectedSymbolIds(IList<int> value)
        {
            FilterContext context = new FilterContext();
            context.Owner = this;
            context.Ids = value;
            if (context.Ids == null && (categoryIds == null || categoryIds.Count < 1))
            {
                return;
            }
            if (context.Ids != null && categoryIds != null && context.Ids.All(new Func<int, bool>(context.IsInCurrentIds)) && categoryIds.All(new Func<int, bool>(context.IsInNewIds)))
            {
                return;
            }
            categoryIds = context.Ids;
        }

        public void SelectSymbol(SymbolSelection value)
        {
            // Nothing changes for a value the helper treats as equal to null or for an ID with no
            // text, so retryCount keeps its previous value in those cases.
            if (SettingsHelper.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(value, null, 347, 258))
            {
                return;
            }
            if (SettingsHelper.HasNoText<string>(value.ID, 'ȣ', 'Ȏ'))
            {
                return;
            }
            // Int32.TryParse writes 0 to its out argument on failure, so the next line resets it
            // to -1: "42" stores 42, while "ABC" ends as -1.
            if (Int32.TryParse(value.ID, out retryCount))
            {
                return;
            }
            retryCount = -1;
        }

        /// <summary>
        /// Without force, a grid already marked loaded is left alone; pass true to rebuild from
        /// fresh data.
        /// </summary>
        public void ReloadSymbols(bool force = false)
        {
            if (!force && gridHost.IsLoaded)
            {
                return;
            }
            preloadedSymbols = UnderlyingGrid.GetPreloadedSymbols(OrderEntryPanel.DecodeString(679496539, 4, typeof(StrategyOrderEditor)));
            // filteredSymbols starts as the same reference as the full list before filtering and
            // sorting run.
            filteredSymbols = preloadedSymbols;

            this.ApplyColumnFilters();
            this.SortGridRows();
            // The count is set to 0 and then to the filtered count, so the second assignment is a
            // change even when the new count equals the previous one.
            NameValuePair.SetVirtualRowCount<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 144, 'à'), 0, 437, 393);
            NameValuePair.SetVirtualRowCount<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.GridControl, 980, 'Τ'), filteredSymbols?.Count ?? 0, 81, 109);
            // The loaded flag is set only after the rows are in place; column widths are then
            // fitted to the current font.
            gridHost.IsLoaded = true;
            GridStyle.AutoSizeColumns(((SuperGridControl)gridHost.GridControl).PrimaryGrid, this.Font);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool MatchesFilter(object value, string filter)
        {
            if (value == null)
            {
                return true;
            }
            return StrategyOrderEditor.ToUpperString<string>(filter, 'Ć', 'ĭ').Contains(SymbolSelectionForm.ToStringValue<object>(value, 'ȟ', 562).Trim().ToUpper());
        }
    }
}
