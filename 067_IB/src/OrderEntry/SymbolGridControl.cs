/*
 * A WinForms control that shows a preloaded list of symbols in a virtual-mode, read-only,
 * filterable SuperGrid. The constructor builds the layout, colours the panels from the current
 * canvas luminance, configures the grid and wires its events before any data is loaded. ReloadGrid
 * fetches the symbol list, runs the column filters and sort, then sets the virtual row count so
 * the grid asks PopulateVirtualRow for rows on demand. The public setters only record selection
 * state in fields, and FilterChanged keeps its subscriber list with lock-free compare-and-swap
 * updates.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;
using System.Linq;
using System.ComponentModel;
using IB;
using SymbolManagerConnector;

namespace OrderEntry
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        public Func<BrokerOrderParameters> BrokerOrderParametersProvider;
        /// <summary>
        /// Backing delegate for FilterChanged; it is changed only through the compare-exchange
        /// loops in the add and remove accessors.
        /// </summary>
        private System.EventHandler refreshHandler;

        private List<UnderlyingGrid.PreloadedSymbolData> preloadedSymbols; // Symbol list from UnderlyingGrid for filtering
        /// <summary>
        /// Starts as the same list reference as preloadedSymbols; its Count sets the virtual row
        /// count, and a null list gives zero rows.
        /// </summary>
        private List<UnderlyingGrid.PreloadedSymbolData> displayedSymbols;
        private bool gridLoaded; // Underlying grid loaded
        private bool isBusy;
        /// <summary>
        /// -1 means no pending row; the constructor sets this before anything else can run.
        /// </summary>
        private int pendingSelectionId;
        /// <summary>
        /// May be null; SetSelectedIds replaces it only when the new set of ids differs.
        /// </summary>
        private IList<int> categoryIds;
        /// <summary>
        /// Holds the numeric ID taken from SelectSymbol, or -1 when there is none or the ID is not
        /// a number.
        /// </summary>
        private int pendingCount;
        private System.Threading.Timer refreshTimer; //Symbol Grid Filter timer
        private bool isInitialized;
        private IContainer components;
        private beeTableLayoutPanel contentLayout;
        private Panel leftPanel;
        private Panel centerPanel;
        private Label titleLabel;
        private Panel footerPanel;
        private PanelEx buttonPanel;
        private ButtonX okButton;
        private ButtonX actionButton;
        private OptionChainSelectionSnapshot.DisclaimerControls gridHost;

        /// <summary>
        /// Both accessors retry until no other thread has changed refreshHandler between the read
        /// and the swap, so concurrent subscribe calls cannot lose a handler.
        /// </summary>
        public event EventHandler FilterChanged
        {
            add
            {
                System.EventHandler a = refreshHandler;
                System.EventHandler b2;
                do
                {
                    b2 = a;
                    // Combine returns a new delegate and leaves b2 unchanged, so b2 is still a
                    // valid comparand for the exchange.
                    System.EventHandler c2 = (System.EventHandler)System.Delegate.Combine(b2, value);
                    // The exchange stores c2 only if the field still equals b2 and returns the
                    // value it found; any other result means another thread won, and the loop
                    // retries from that value.
                    a = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref refreshHandler, c2, b2);
                } while ((object)a != b2);
            }
            remove
            {
                EventHandler b2;
                EventHandler a = refreshHandler;
                do
                {
                    b2 = a;
                    // Removing a handler that is not subscribed returns the same list, and
                    // removing the last one gives null.
                    EventHandler c2 = (System.EventHandler)System.Delegate.Remove(b2, value);
                    a = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref refreshHandler, c2, b2);
                }
                while ((object)a != b2);
            }
        }

        /// <summary>
        /// Without a true argument the list is fetched only once: the first ReloadGrid() loads it,
        /// later calls do nothing, and ReloadGrid(true) fetches it again.
        /// </summary>
        public void ReloadGrid(bool b = false)
        {
            if (!gridLoaded || b)
            {
                preloadedSymbols = UnderlyingGrid.GetPreloadedSymbols(IB.ctlBookSettings.DecodeString(1, 1650086700, null));
                displayedSymbols = preloadedSymbols;

                // Both steps run before the row count is read below, so the count matches the list
                // they leave in displayedSymbols.
                ApplyColumnFilters();
                ApplySortOrder();
                // Dropping to 0 first makes the count change even when the new list has the same
                // length as the old one.
                gridHost.GridControl.PrimaryGrid.VirtualRowCount = 0;
                gridHost.GridControl.PrimaryGrid.VirtualRowCount = displayedSymbols != null ? displayedSymbols.Count : 0;
                gridLoaded = true;
                // Column sizes are fitted only after the row count is set.
                beeUI.GridStyle.AutoSizeColumns(gridHost.GridControl.PrimaryGrid, Font);
            }
        }

        public SymbolGridControl()
        {
            // gridHost is created first, ahead of InitializeComponent and every later step that
            // uses it.
            gridHost = new OptionChainSelectionSnapshot.DisclaimerControls();

            pendingSelectionId = -1;
            pendingCount = -1;

            InitializeComponent();

            DoubleBuffered = true;
            CreateControl();

            //Without this the 2nd time this grid is displayed it won't have a prop 'handle' for any controls within and settings won't take
            if (!IsHandleCreated)
                CreateHandle();
            // Reading Handle also forces handle creation; the value itself is not used.
            var handle = Handle;

            // The handler is attached after Checked is assigned, so the initial value does not
            // raise HandleSettingsChanged.
            var b1 = gridHost.AcceptCheckBox;
            b1.Visible = OptionChainSelectionSnapshot.IsAdminUser(841, 852);
            b1.Checked = OptionChainSelectionSnapshot.IsAdminUser(613, 632);
            b1.CheckedChanged += HandleSettingsChanged;

            MetroColorGeneratorParameters colorParameters = DataFeedSettingsPanel.GetMetroColorParameters(75, 115);
            // A canvas luminance above 127 picks the first colour and 127 or less picks the
            // second; the colour parameters are passed by ref.
            leftPanel.BackColor = IB.SerializationSupport.Luminance(IB.SerializationSupport.GetCanvasColor(ref colorParameters, 1018, 'Ϣ'), 76, 'j') > 127
                ? IB.frmLoginNotice.GetWindow(386, 'Ɨ')
                : IB.Resources.frmCustomFilterExpiries.PickColor('Ξ', 951);

            colorParameters = DataFeedSettingsPanel.GetMetroColorParameters(825, 769);
            centerPanel.BackColor = IB.SerializationSupport.Luminance(IB.SerializationSupport.GetCanvasColor(ref colorParameters, 109, 'u'), 650, 'ʬ') > 127
                ? IB.Properties.Resources.GetWindow('ų', 366)
                : DisclaimerForm.PickHighlightColor('Z', 117);

            gridHost.ContentPanel.BackColor = SymbolSelectionPanel.PickStateColor(100, 15);
            // The footer copies the left panel's colour, so this has to follow the assignment
            // above.
            footerPanel.BackColor = leftPanel.BackColor;
            IB.Properties.Resources.CreateColumns<System.Drawing.Font, GridPanel>(gridHost.GridControl.PrimaryGrid, Font, 542, 522);
            IB.ctlBookSettings.SetFont<System.Drawing.Font, SuperGridControl>(gridHost.GridControl, Font, 149, 'è');
            gridHost.GridControl.PrimaryGrid.ShowRowHeaders = true;
            SymbolSelectionPanel.ApplyGridPanelOptions(gridHost.GridControl.PrimaryGrid, false, 112, 'j');
            // The grid is read-only with whole-row selection, and rows are opened through
            // double-click handling instead of editing.
            gridHost.GridControl.PrimaryGrid.ReadOnly = true;
            AccountDetailsView.ApplyGridOptions(gridHost.GridControl.PrimaryGrid, false, 'ə', 549);
            IB.Resources.ResourceBatch.Ⴍ<GridPanel>(gridHost.GridControl.PrimaryGrid, (ExpandButtonType)2, 245, '\u008C');
            GenericHelpers.SetExpanded<GridContainer>(gridHost.GridControl.PrimaryGrid, false, '¯', 230);
            SymbolSelectionPanel.ApplyGridPanelOptions(gridHost.GridControl.PrimaryGrid, false, 187, '\u00A0');
            AccountDetailsView.ApplyGridOptions(gridHost.GridControl.PrimaryGrid, false, 'Ͱ', 781);
            ExpirySelectionForm.SetShowInsertRow<GridPanel>(gridHost.GridControl.PrimaryGrid, false, '\u0381', 'ρ');
            IB.ctlBookSettings.SetVisible<GridElement>(IB.Properties.Resources.GetGroupByRow<GridPanel>(gridHost.GridControl.PrimaryGrid, 770, 848), true, 'ʱ', '˚');
            gridHost.GridControl.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            gridHost.GridControl.PrimaryGrid.NoRowsText = IB.Resources.ResourceBatch.ႠႷ();
            IB.ctlBookSettings.SetVisible<GridElement>(IB.Properties.Resources.GetGroupByRow<GridPanel>(gridHost.GridControl.PrimaryGrid, 99, 49), false, 'ơ', 'Ǌ');
            AccountDetailsView.SetGroupRowHeaderVisibility(gridHost.GridControl.PrimaryGrid, (RowHeaderVisibility)1, 507, 477);
            // Column filtering, the visible filter row and case-matching options are set together;
            // applying the filter is handled in HandleGridRefreshFilter.
            gridHost.GridControl.PrimaryGrid.EnableFiltering = true;
            gridHost.GridControl.PrimaryGrid.EnableRowFiltering = true;
            ItemGridControl.ApplyFilterMatchCase(gridHost.GridControl.PrimaryGrid, true, 959, '΅');
            gridHost.GridControl.PrimaryGrid.FilterLevel = (FilterLevel)5;
            gridHost.GridControl.PrimaryGrid.FilterMatchType = (FilterMatchType)3;
            GenericHelpers.SetRowHeight<GridFilter>(gridHost.GridControl.PrimaryGrid.Filter, 22, 918, 920);

            gridHost.GridControl.PrimaryGrid.Filter.ShowToolTips = false;
            gridHost.GridControl.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
            gridHost.GridControl.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(this.Font, this.Font.Style);

            gridHost.GridControl.PrimaryGrid.Filter.Visible = true;
            // In virtual mode the grid keeps no rows of its own and raises LoadVirtualRow for each
            // row it needs, up to the VirtualRowCount that ReloadGrid sets.
            gridHost.GridControl.PrimaryGrid.VirtualMode = true;
            gridHost.GridControl.PrimaryGrid.DeactivateFilterPopup();

            // Filter popup, cell formatting and cell style handlers come from the shared
            // DelegateCache instance, not from this control.
            gridHost.GridControl.FilterPopupOpening += DelegateCache.Instance.OnFilterPopupOpening;
            gridHost.GridControl.FilterPopupLoad += DelegateCache.Instance.OnFilterPopupLoad;
            gridHost.GridControl.FilterHelpOpening += DelegateCache.Instance.OnFilterHelpOpening;

            // These handlers belong to this control: they cover filter refresh, sort changes, row
            // loading, double-click and scrolling.
            gridHost.GridControl.RefreshFilter += HandleGridRefreshFilter;
            gridHost.GridControl.SortChanged += UpdateVirtualRowCount;
            gridHost.GridControl.LoadVirtualRow += PopulateVirtualRow;
            gridHost.GridControl.GetCellFormattedValue += DelegateCache.Instance.OnCellFormattedValue;
            gridHost.GridControl.GetCellStyle += DelegateCache.Instance.OnCellStyle;
            gridHost.GridControl.RowDoubleClick += HandleRowDoubleClick;
            gridHost.GridControl.Scroll += OnGridScroll;

            gridHost.GridControl.KeyUp += this.OnGridKeyDown;

            // The timer is created stopped, with infinite due time and period, so
            // AutoSizeGridColumns runs only after a Change call with a finite due time, and then
            // on a thread-pool thread.
            refreshTimer = new System.Threading.Timer(AutoSizeGridColumns, null, Timeout.Infinite, Timeout.Infinite);

            gridHost.OkButton.Click += DelegateCache.Instance.OpenAccountPage;
            okButton.Click += HandleReloadClick;
            actionButton.Click += RaiseChanged;
            gridHost.LogoBox.Click += HandleVisibleChanged;
        }

        /// <summary>
        /// The timer is stopped and its reference dropped, and components are disposed once and set
        /// to null so a repeat call skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (refreshTimer != null)
                {
                    refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    refreshTimer = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Focuses the grid and looks up the SYMBOL column; if the lookup finds nothing, no filter
        /// editor is opened.
        /// </summary>
        internal void ActivateColumnFilter()
        {
            IB.frmLoginNotice.Focus<Control>(gridHost.GridControl, 'Ψ', 927);
            GridElement b = IB.Resources.ResourceBatch.GetColumnByID<beeSuperGrid, GridPanel, object>(gridHost.GridControl, UnderlyingGrid.SecuritiesColumns.SYMBOL, null, 577, 'ɶ');

            if (!ReferenceEquals(b, null))
            {
                gridHost.GridControl.PrimaryGrid.Filter.ActivateFilterEdit(b as GridColumn);
            }
        }

        public void SetMultiSelect(bool b)
        {
            gridHost.GridControl.PrimaryGrid.MultiSelect = b;
        }

        /// <summary>
        /// Stores the flag in isBusy; assigning only when the value differs has the same result as
        /// always assigning.
        /// </summary>
        public void SetMultiSelectFlag(bool b)
        {
            if (b != isBusy)
                isBusy = b;
        }

        public void SetSelectedRowIndex(int b)
        {
            if (b != pendingSelectionId)
                pendingSelectionId = b;
        }

        /// <summary>
        /// Ids are compared as sets, ignoring order and duplicates: {1,2} against {2,1} or {1,1,2}
        /// returns early, while null against a list replaces the field.
        /// </summary>
        public void SetSelectedIds(IList<int> b)
        {
            if (b == null && categoryIds == null)
                return;

            if (b != null && categoryIds != null
                && b.All(a => categoryIds.Contains(a))
                && categoryIds.All(a => b.Contains(a)))
                return;

            categoryIds = b;
        }

        /// <summary>
        /// A null selection or an empty ID returns early and leaves the previous pendingCount in
        /// place.
        /// </summary>
        public void SelectSymbol(SymbolSelection b)
        {
            if (b == null || string.IsNullOrEmpty(b.ID))
                return;

            // TryParse writes straight into the field: "42" stores 42, while "X1" fails and
            // TryParse leaves 0, so the fallback resets the field to -1.
            if (!int.TryParse(b.ID, out pendingCount))
            {
                pendingCount = -1;
            }
        }

        /// <summary>
        /// A null pattern matches everything; otherwise the trimmed pattern is uppercased and
        /// tested as a substring, so " ab" matches "xABy".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static bool ContainsIgnoreCase(object b, string a)
        {
            return (b == null) ? true : a.ToUpper().Contains(b.ToString().Trim().ToUpper());
        }
    }
}
