/*
 * A WinForms user control that shows preloaded symbols in a virtual-mode SuperGrid. The
 * constructor styles the grid and its panels from the luminance of the current metro canvas
 * colour, then wires grid events to row loading, formatting, filtering and button handlers.
 * LoadSymbols fetches symbols for SQLFilter and sets the virtual row count from the filtered list,
 * so the grid requests rows on demand through FillVirtualRow. Setters store the selected index,
 * category ids and parsed symbol id, and a disabled threading timer kept on the host is released
 * in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

using IB;
using IB.Resources;

using SymbolManagerConnector;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// preloadedSymbols holds the list from GetPreloadedSymbols, and filteredSymbols starts as
        /// that same list reference; the Count of filteredSymbols is what sets the grid's virtual
        /// row count.
        /// </summary>
        List<UnderlyingGrid.PreloadedSymbolData> preloadedSymbols;
        List<UnderlyingGrid.PreloadedSymbolData> filteredSymbols;

        /// <summary>
        /// isFiltered becomes true after the first LoadSymbols, and later calls then return at once
        /// unless they pass ignore as true.
        /// </summary>
        bool isFiltered;
        bool isDisclaimerShown;

        /// <summary>
        /// -1 means nothing is selected, both here and in selectedSymbolId.
        /// </summary>
        int selectedIndex = -1;
        IList<int> categoryIds;
        int selectedSymbolId = -1;
        bool isDirty;

        public Func<BrokerOrderParameters> OrderParametersProvider;

        /// <summary>
        /// Backing delegate for the SelectionChanged event; it is replaced as a whole on every add
        /// or remove.
        /// </summary>
        EventHandler confirmedHandler;

        Label statusLabel;
        PictureBox logoPictureBox;
        Panel bottomPanel;
        Label footerLabel;
        Panel footerPanel;
        Label hintLabel;
        CheckBoxX filterCheckBox;
        ButtonX actionButton;

        ContractSerializer.MainFormControls gridHost = new ContractSerializer.MainFormControls();

        public event EventHandler SelectionChanged
        {
            // Lock-free add: combine the handler with a snapshot, and CompareExchange publishes
            // the result only if the field still equals that snapshot; otherwise the loop retries
            // with the newer value, so a handler added on another thread at the same moment is not
            // lost.
            add
            {
                EventHandler current = confirmedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref confirmedHandler, combined, previous);
                }
                while (current != previous);
            }
            // Same retry loop for removal; if value is not subscribed, Delegate.Remove returns the
            // snapshot unchanged and the exchange succeeds on the first pass.
            remove
            {
                EventHandler current = confirmedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref confirmedHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        public SymbolGridPanel()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            this.Refresh();
            // A handle is created only when none exists yet, so the control has its window handle
            // before the constructor returns.
            if (!this.IsHandleCreated)
                this.CreateHandle();

            // Only admin users see the filter checkbox, and it starts checked for them; the
            // handler is attached after Checked is set, so setting it here does not fire
            // HandleGridRefresh.
            filterCheckBox.Visible = SymbolEditForm.IsAdminUser();
            filterCheckBox.Checked = SymbolEditForm.IsAdminUser();
            filterCheckBox.CheckedChanged += HandleGridRefresh;

            Panel footer = gridHost.FooterPanel;
            MetroColorGeneratorParameters colorParameters = ContractSerializer.GetMetroColorParameters();
            // A canvas luminance above 127 picks the light footer colour: for example, 200 gives
            // GetLightFooterColor, while 127 or lower gives GetDefaultColor.
            footer.BackColor = HistoricalDataProgressForm.GetColorLuminance(colorParameters.CanvasColor) > 127
                ? ResourceLookup.GetLightFooterColor()
                : HistoricalDataProgressForm.GetDefaultColor();

            Panel side = gridHost.SidePanel;
            colorParameters = ContractSerializer.GetMetroColorParameters();
            // The side panel uses the same threshold of 127 on a freshly fetched set of
            // parameters.
            side.BackColor = HistoricalDataProgressForm.GetColorLuminance(colorParameters.CanvasColor) > 127
                ? ctlBookSettings.GetLightSideColor()
                : FrmDisclaimer.GetDarkSideColor();

            bottomPanel.BackColor = Color.IndianRed;
            // This copies the host footer colour, so it must run after that colour is assigned
            // above.
            footerPanel.BackColor = gridHost.FooterPanel.BackColor;

            GridPanel primaryGrid = gridHost.DataGrid.PrimaryGrid;

            SerializationSupport.SetPanelFont(primaryGrid, this.Font);
            StyleEventDispatcher.SetGridFont(gridHost.DataGrid, this.Font);
            FrmDisclaimer.SetPanelFlag(primaryGrid, true);
            MarketDataState.ApplyPanelOptions(primaryGrid, false);
            StyleEventDispatcher.SetContainerFlag(primaryGrid, true);
            SymbolSelectionSerializer.ConfigureGridPanel(primaryGrid, false);
            primaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            ControlHelpers.SetContainerOption(primaryGrid, false);
            MarketDataState.ApplyPanelOptions(primaryGrid, false);
            ColumnAccessor.SetPanelOption(primaryGrid, false);
            MarketDataState.ApplyPanelOptions(primaryGrid, false);
            primaryGrid.GroupByRow.Visible = true;
            primaryGrid.SelectionGranularity = SelectionGranularity.Row;
            primaryGrid.NoRowsText = CharResources.GetNoRowsText();
            primaryGrid.GroupByRow.Visible = false;
            primaryGrid.GroupRowHeaderVisibility = RowHeaderVisibility.PanelControlled;
            primaryGrid.EnableFiltering = true;
            MarketDataState.ApplyPanelOptions(primaryGrid, true);
            SymbolSelectionSerializer.ConfigureGridPanel(primaryGrid, true);
            primaryGrid.FilterLevel = FilterLevel.All;
            // Filter text is treated as a regular expression at every filter level.
            primaryGrid.FilterMatchType = FilterMatchType.RegularExpressions;

            primaryGrid.Filter.RowHeight = 22;
            primaryGrid.Filter.ShowToolTips = false;
            primaryGrid.Filter.ShowPanelFilterExpr = false;
            primaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(this.Font, this.Font.Style);
            primaryGrid.Filter.Visible = true;
            // In virtual mode the grid keeps no row objects; it raises LoadVirtualRow for each
            // visible row, up to the VirtualRowCount set in LoadSymbols.
            primaryGrid.VirtualMode = true;

            gridHost.DataGrid.FilterPopupLoad += OnFilterPopupLoad;
            gridHost.DataGrid.FilterHelpOpening += OnFilterHelpOpening;
            gridHost.DataGrid.RefreshFilter += HandleRefreshFilter;
            gridHost.DataGrid.SortChanged += RefreshVirtualRowCount;
            gridHost.DataGrid.LoadVirtualRow += FillVirtualRow;
            gridHost.DataGrid.GetCellFormattedValue += OnGetCellFormattedValue;
            gridHost.DataGrid.GetCellStyle += OnGetCellStyle;
            gridHost.DataGrid.RowDoubleClick += HandleRowDoubleClick;
            gridHost.DataGrid.Scroll += OnGridScrolled;
            gridHost.DataGrid.KeyUp += OnKeyDown;

            // A due time and period of -1 leave the timer disabled, so AutoSizeColumnsAfterLoad
            // runs only after something changes the timer.
            MarshalByRefObject marshalByRefObject = new System.Threading.Timer(AutoSizeColumnsAfterLoad, null, -1, -1);
            gridHost.RefreshTimer = marshalByRefObject as System.Threading.Timer;

            gridHost.ApplyButton.Click += OpenLoginPage;
            gridHost.CancelButton.Click += HandleLoad;
            actionButton.Click += OnSelectionChanged;
            logoPictureBox.Click += HandleCheckedChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (gridHost.RefreshTimer != null)
                {
                    // References are cleared after disposal, so a second Dispose call skips them.
                    gridHost.RefreshTimer.Dispose();
                    gridHost.RefreshTimer = null;
                }

                if (gridHost.Components != null)
                {
                    gridHost.Components.Dispose();
                    gridHost.Components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Focuses the grid and looks up the Underlying column; the filter editor opens only when
        /// the element found is a GridColumn, and nothing happens otherwise.
        /// </summary>
        internal void ActivateColumnFilter()
        {
            gridHost.DataGrid.Focus();
            GridElement currentCell = StyleEventDispatcher.FindColumnElement(
                gridHost.DataGrid, UnderlyingGrid.SecuritiesColumns.Underlying, null);

            if (currentCell is GridColumn)
                gridHost.DataGrid.PrimaryGrid.Filter.
                    ActivateFilterEdit((GridColumn)currentCell);
        }

        public void SetMultiSelect(bool value)
        {
            gridHost.DataGrid.PrimaryGrid.MultiSelect = value;
        }

        public void SetFilterActive(bool value)
        {
            if (value != isDisclaimerShown)
                isDisclaimerShown = value;
            else
                return;
        }

        public void SetSelectedIndex(int value)
        {
            if (value != selectedIndex)
                selectedIndex = value;
            else
                return;
        }

        /// <summary>
        /// Lists count as equal when each element of one appears in the other, ignoring order and
        /// duplicates: {1,2,2} and {2,1} keep the stored list. Any other input, null included,
        /// replaces the stored reference.
        /// </summary>
        public void ApplySelectedIds(IList<int> ids)
        {
            // A null list while no list is stored changes nothing.
            if (ids == null && categoryIds == null)
                return;

            if (ids != null && categoryIds != null &&
                ids.All(i => categoryIds.Contains(i)) &&
                categoryIds.All(i => ids.Contains(i)))
                return;

            categoryIds = ids;
        }

        public void SelectSymbol(SymbolSelection selectedSymbolTag)
        {
            if (selectedSymbolTag == null)
                return;
            if (string.IsNullOrEmpty(selectedSymbolTag.ID))
                return;
            // TryParse writes straight into the field: "42" gives 42, and "abc" gives 0, which is
            // then replaced by -1. A null tag or empty ID leaves the field unchanged.
            if (!int.TryParse(selectedSymbolTag.ID, out selectedSymbolId))
                this.selectedSymbolId = -1;
        }

        public void LoadSymbols(bool ignore = false)
        {
            if (!ignore && this.isFiltered) return;

            preloadedSymbols = UnderlyingGrid.GetPreloadedSymbols(this.SQLFilter);
            filteredSymbols = preloadedSymbols;

            RebuildFilteredSymbols();
            BuildSortedSymbolList();
            // Setting zero before the real count means the count changes even when the new list
            // has the same length as the old one.
            gridHost.DataGrid.PrimaryGrid.VirtualRowCount = 0;
            // A null filtered list yields zero rows.
            gridHost.DataGrid.PrimaryGrid.VirtualRowCount = filteredSymbols != null ? filteredSymbols.Count : 0;
            isFiltered = true;

            beeUI.GridStyle.AutoSizeColumns(gridHost.DataGrid.PrimaryGrid, this.Font);
        }

        /// <summary>
        /// A null value matches anything. Otherwise the trimmed, upper-cased value must be a
        /// substring of the upper-cased text: " ab " against "Xabc" checks "AB" in "XABC" and
        /// returns true, and a blank value always matches.
        /// </summary>
        static bool ContainsIgnoreCase(object value, string text)
        {
            if (value == null)
                return true;

            return text.ToUpper().Contains(value.ToString().Trim().ToUpper());
        }

        /// <summary>
        /// The value is unboxed as int; any other boxed type, such as a long or a string, throws,
        /// is caught and becomes int.MinValue, which counts as a match just as int.MinValue itself
        /// does.
        /// </summary>
        static bool MatchesValue(object value, int target)
        {
            if (value == null)
                return true;

            int number = int.MinValue;
            try
            {
                number = (int)value;
            }
            catch
            {
                number = int.MinValue;
            }

            if (number == int.MinValue)
                return true;

            // The comparison is on decimal strings, with the target as the text searched: a value
            // of 12 against a target of 3125 checks "12" in "3125" and returns true.
            return ContainsIgnoreCase(number.ToString(), target.ToString());
        }
    }
}
