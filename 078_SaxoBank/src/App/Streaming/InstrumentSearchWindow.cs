/*
 * Builds and tears down a symbol search window over a SaxoBank connection and a RestClient. The
 * constructor stores both in searchState, fills one combo box with accounts, one with exchanges
 * and one with asset types, configures the two grids and the tree, derives colours from the canvas
 * luminance, wires the event handlers and then starts LoadSymbols2 on the thread pool. The refresh
 * timer is created dormant, so ScheduleSearch runs only after something reschedules it. Dispose
 * waits, for a bounded time, until busyFlag clears, and only then releases the timer and
 * components that the constructor and designer set up.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using RestSharp;
using AccountDetails = SaxoBank.AccountDetails;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
using Control = System.Windows.Forms.Control;
using Timer = System.Threading.Timer;

namespace App.Streaming
{
    internal sealed partial class InstrumentSearchWindow : SymbolSelectionWindow
    {
        #region Fields
        private static readonly SaxoBank.AssetType[] AssetTypes;
        private static readonly List<SaxoBank.AssetType> AssetTypes2;
        /// <summary>
        /// Only a starting value: the constructor's last styling step replaces it with RoyalBlue or
        /// LightSkyBlue.
        /// </summary>
        private Color AccentColor = SaxoBank.Resources.SaxoBank.GetDefaultColor(10, 26);
        /// <summary>
        /// Shared with work off the UI thread; Dispose polls it and delays teardown while it reads
        /// true.
        /// </summary>
        private readonly calneVo.ThreadSafeBool busyFlag = new calneVo.ThreadSafeBool(false);
        private beeUI.beeTableLayoutPanel mainLayout;
        private SuperTabControlPanel tabPanel;
        private SuperTabItem searchTab;
        private ButtonX actionButton;
        private beeUI.beeTableLayoutPanel buttonLayout;
        private System.Windows.Forms.Label statusLabel;
        private AdvTree symbolTree;
        private ColumnHeader NameColumnHeader;
        private NodeConnector treeNodeConnector;
        private DevComponents.DotNetBar.ElementStyle nodeStyle;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label EmptyLabel;
        private System.Windows.Forms.Label exchangeLabel;
        private ComboBoxEx exchangeComboBox;
        private beeUI.beeSuperGrid resultsGrid;
        private GridColumn gridColumn;
        private PanelEx headerPanel;
        private ColumnHeader descriptionColumnHeader;
        private SuperTabControlPanel ResultsTabPanel;
        private SuperTabItem exchangeTab;
        private beeUI.beeSuperGrid accountGrid;
        private GridColumn SymbolColumn;
        private GridColumn balanceColumn;
        /// <summary>
        /// Holds the window's shared state: title, bank, REST client, combo boxes, tab control,
        /// refresh timer and components.
        /// </summary>
        private AccountSelector.FormControls searchState;
        #endregion

        #region Constructor & destructor
        public InstrumentSearchWindow(SaxoBank.SaxoBank c, RestClient e)
        {
            // Replaced after handle creation by the LookupText result, so this value only matters
            // while InitializeComponent runs.
            searchState.Title = AccountSelector.DecodeString(1, 8, 985544360, 6);
            InitializeComponent();

            DoubleBuffered = true;
            // The icon path is resolved against the application base directory; when the file is
            // absent the form keeps its default icon and nothing throws.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AccountSelector.DecodeString(9, 24, 985544338, 3), AppHelpers.ResolveText(null, 595812566, 6, null));
            if (File.Exists(iconPath))
            {
                Icon = new System.Drawing.Icon(iconPath);
            }

            AuthFlow.EnsureCreated<Control>(this, 'F', 51);
            // Reading Handle forces the native window to exist before the background LoadSymbols2
            // task starts at the end of the constructor.
            if (!IsHandleCreated)
                CreateHandle();

            _ = Handle;

            searchState.Title = FrmSymbolSelection.LookupText() as string;

            searchState.Bank = c;
            searchState.RestClient = e;

            if (c != null)
            {
                if (c.accounts != null)
                {
                    // With no client details the default ID is empty, which can never match, so
                    // the first account is selected.
                    string defaultAccountID = c.clientDetails != null ? c.clientDetails.DefaultAccountID : string.Empty;

                    searchState.SymbolComboBox.Items.Clear();
                    // theIndex records where the default account lands in the filtered, sorted
                    // order; index counts the items added so far.
                    int theIndex = -1, index = 0;
                    // Accounts without a ClientKey are left out. Example: keys on B (default), A
                    // and C sort to A, B, C, giving theIndex 1.
                    foreach (AccountDetails account in c.accounts.Where(account => !string.IsNullOrEmpty(account.ClientKey)).OrderBy(account => account.AccountID))
                    {
                        searchState.SymbolComboBox.Items.Add(account);

                        if (!string.IsNullOrEmpty(defaultAccountID) && account.AccountID == defaultAccountID)
                        {
                            theIndex = index;
                        }

                        index += 1;
                    }

                    // Selection is set only when at least one account was added; without a default
                    // match it falls back to index 0.
                    if (searchState.SymbolComboBox.Items.Count > 0)
                        searchState.SymbolComboBox.SelectedIndex = theIndex >= 0 ? theIndex : 0;
                }

                if (c.exchanges != null)
                {
                    // Paired with the call in the finally block, which runs even if filling the
                    // list throws.
                    AccountSelector.ConfigureComboBox<ComboBox>(exchangeComboBox, 886, '\u0349');
                    try
                    {
                        exchangeComboBox.Items.Clear();

                        // Index 0 holds the title string, not an ExchangeDescription, so exchanges
                        // start at index 1.
                        exchangeComboBox.Items.Add(searchState.Title);
                        // Exchanges with a blank ExchangeID are skipped and the rest are sorted by
                        // ExchangeID.
                        foreach (SaxoBank.ExchangeDescription transactionExchange in c.exchanges.Where(transactionExchange => !string.IsNullOrWhiteSpace(transactionExchange.ExchangeID)).OrderBy(transactionExchange => transactionExchange.ExchangeID))
                        {
                            exchangeComboBox.Items.Add(transactionExchange);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures while filling are logged and swallowed, leaving whatever items
                        // were added before the exception.
                        PayloadAttribute.LogException(ClientDetailsPanel.GetLogger(624, '\u027E'), ex, 126, 'a');
                    }
                    finally
                    {
                        AccountSelector.ConfigureComboBox<ComboBox>(exchangeComboBox, 72, '\u0008');
                    }
                }

                // Holds every AssetType member in the order Enum.GetValues returns them.
                IEnumerable<SaxoBank.AssetType> assetTypes = Enum.GetValues(typeof(SaxoBank.AssetType)).Cast<SaxoBank.AssetType>();

                AccountSelector.ConfigureComboBox<ComboBox>(searchState.CurrencyComboBox, 836, '\u037B');
                try
                {
                    searchState.CurrencyComboBox.Items.Clear();

                    // As with exchanges, the title string occupies index 0 ahead of the asset
                    // types.
                    searchState.CurrencyComboBox.Items.Add(searchState.Title);
                    foreach (SaxoBank.AssetType assetType in assetTypes)
                    {
                        searchState.CurrencyComboBox.Items.Add(assetType);
                    }
                }
                catch (Exception ex)
                {
                    // Logged and not rethrown; the finally call below still runs.
                    PayloadAttribute.LogException(ClientDetailsPanel.GetLogger(16, '\u001E'), ex, 646, '\u0299');
                }
                finally
                {
                    AccountSelector.ConfigureComboBox<ComboBox>(searchState.CurrencyComboBox, 654, '\u02CE');
                }
            }

            // Due time and period are both Infinite, so ScheduleSearch never fires until the timer
            // is rescheduled with Change.
            searchState.RefreshTimer = new Timer(ScheduleSearch, null, Timeout.Infinite, Timeout.Infinite);

            // Account grid: same font as the window, not editable, whole-row selection and the
            // decoded no-rows text.
            accountGrid.Font = Font;
            NotBookedDetailPanel.SetShowRowHeaders<GridPanel>(accountGrid.PrimaryGrid, true, 756, 746);
            GridPanelConfigurator.SetEditOptions<GridPanel>(accountGrid.PrimaryGrid, false, 953, 1003);
            TradeRecord.ApplyGridOptions<GridContainer>(accountGrid.PrimaryGrid, true, 161, 181);
            FrmSymbolSelection.ConfigureGridPanel<GridPanel>(accountGrid.PrimaryGrid, false, 263, '\u017D');
            accountGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            AppHelpers.SetTreeButton<GridContainer>(accountGrid.PrimaryGrid, false, 812, 833);
            MarginOverviewPanel.SetShowTreeButtons<GridPanel>(accountGrid.PrimaryGrid, false, 565, 600);
            SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.SetTreeLines<GridPanel>(accountGrid.PrimaryGrid, false, 620, '\u022C');
            FrmSymbolSelection.ConfigureRowSelection<GridPanel>(accountGrid.PrimaryGrid, false, 2, 59);
            DocumentRecord.SetElementVisible<GridElement>(accountGrid.PrimaryGrid.GroupByRow, true, 323, 332);
            StreamingClient.SetSelectionGranularity<GridPanel>(accountGrid.PrimaryGrid, SelectionGranularity.Row, '\u0002', 'c');
            PayloadAttribute.SetNoRowsText<GridPanel, string>(accountGrid.PrimaryGrid, AccountSelector.DecodeString(2, 25, 985544368, 4), 965, 955);

            // Results grid gets the same base setup, then direct property settings enabling tree
            // buttons and lines.
            resultsGrid.Font = Font;
            NotBookedDetailPanel.SetShowRowHeaders<GridPanel>(resultsGrid.PrimaryGrid, true, 53, 43);
            GridPanelConfigurator.SetEditOptions<GridPanel>(resultsGrid.PrimaryGrid, false, 308, 358);
            TradeRecord.ApplyGridOptions<GridContainer>(resultsGrid.PrimaryGrid, true, 230, 242);
            FrmSymbolSelection.ConfigureGridPanel<GridPanel>(resultsGrid.PrimaryGrid, false, 533, '\u026F');
            resultsGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            AppHelpers.SetTreeButton<GridContainer>(resultsGrid.PrimaryGrid, true, 1010, 927);

            resultsGrid.PrimaryGrid.ShowTreeButtons = true;
            resultsGrid.PrimaryGrid.ShowTreeLines = true;
            // Enter does not move the selection to the next row in the results grid.
            resultsGrid.PrimaryGrid.EnterKeySelectsNextRow = false;
            resultsGrid.PrimaryGrid.GroupByRow.Visible = true;
            resultsGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            resultsGrid.PrimaryGrid.NoRowsText = AppHelpers.ResolveLabel(199655095, null, 4);
            ((SuperGridControl)accountGrid).PrimaryGrid.MultiSelect = supportMultiple;
            ((SuperGridControl)resultsGrid).PrimaryGrid.MultiSelect = supportMultiple;
            symbolTree.MultiSelect = supportMultiple;

            MetroColorGeneratorParameters m = StyleManager.MetroColorGeneratorParameters;
            // The canvas luminance picks contrasting colours: above 127 (say 200) text is black;
            // at 127 or below (say 60) it is white.
            int l = calneVo.Extensions.Luminance(m.CanvasColor);
            symbolTree.ForeColor = l > 127 ? Color.Black : Color.White;
            // Connector lines and node text match the tree's chosen foreground colour.
            treeNodeConnector.LineColor = symbolTree.ForeColor;
            nodeStyle.TextColor = symbolTree.ForeColor;
            searchState.OptionsGroup.BackColor = Color.Transparent;
            searchState.OptionsGroup.CanvasColor = Color.Transparent;
            buttonLayout.BackColor = Color.Transparent;
            // The tab strip background uses the metro canvas colour so it blends with the window.
            searchState.TabControl.TabStripColor.Background.Colors = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            searchState.TabControl.TabStripColor.ControlBoxDefault.Image = l > 127 ? Color.Black : Color.White;
            // Guards against an empty tab collection, where setting index 0 would be invalid.
            if (searchState.TabControl.Tabs.Count > 0)
                searchState.TabControl.SelectedTabIndex = 0;
            // Uses the same luminance threshold as the text colour.
            AccentColor = l > 127 ? Color.RoyalBlue : Color.LightSkyBlue;

            #region Event handlers
            actionButton.Click += ConfirmSelection;
            symbolTree.BeforeExpand += OnBeforeNodeSelect;
            symbolTree.NodeDoubleClick += OnNodeMouseUp;
            searchState.CurrencyComboBox.SelectedIndexChanged += OnTreeChanged;
            exchangeComboBox.SelectedIndexChanged += OnSelectionChanged;
            searchState.SearchTextBox.KeyUp += OnSearchKeyDown;
            // CancelButton's Click is routed to OnWindowShown.
            searchState.CancelButton.Click += OnWindowShown;
            accountGrid.CellDoubleClick += OnResultDoubleClick;
            resultsGrid.CellDoubleClick += OnGridCellDoubleClick;
            #endregion

            // The wait cursor is set before loading; the constructor returns without waiting for
            // LoadSymbols2.
            symbolTree.Cursor = Cursors.WaitCursor;
            Task.Run(new Action(LoadSymbols2));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Start of the 30000-tick wait budget measured with GetTickCount.
                int start = JsonRestSerializer.GetTickCount(647, 658);
                // While busyFlag is set, pause briefly and process pending events, then check the
                // budget. If the flag never clears, the loop exits once more than 30000 ticks have
                // passed and disposal continues regardless.
                while (GridPanelConfigurator.GetThreadSafeValue(busyFlag, 811, '\u030B'))
                {
                    CodeMarkerAttribute.Pause(10, 998, '\u03F3');
                    GridPanelConfigurator.ProcessPendingEvents('\u0129', 381);
                    if (JsonRestSerializer.GetTickCount(330, 351) - start > 30000)
                        break;
                }

                // Disposed before components and set to null, so a second Dispose call skips it.
                if (searchState.RefreshTimer != null)
                {
                    searchState.RefreshTimer.Dispose();
                    searchState.RefreshTimer = null;
                }

                // Nulled after disposal for the same reason as the timer.
                if (searchState.Components != null)
                {
                    searchState.Components.Dispose();
                    searchState.Components = null;
                }
            }

            // Runs on every call, including finalizer calls where disposing is false and the
            // managed cleanup above is skipped.
            base.Dispose(disposing);
        }
        #endregion
    }
}
