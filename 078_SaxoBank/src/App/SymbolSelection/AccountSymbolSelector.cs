/*
 * Builds a symbol-selection window for one account. The constructor fills the account, exchange
 * and asset-type lists from the SaxoBank object, styles the instrument grid and the result grid,
 * and picks text and highlight colours from the metro canvas luminance. It then wires the event
 * handlers and starts LoadSearchResults on a background task. A refresh timer is created idle, and
 * Dispose waits while loadingFlag is set before it releases the timer and the result components.
 */
using SaxoBank.Resources.Forms;
using calneVo;
using zalneBex;
using beeSettings;
using beeUI;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using SaxoBank;
using SaxoBank.Resources;
using SaxoBank.Resources.Controls.AccountDetails;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.SymbolSelection
{
    internal sealed partial class AccountSymbolSelector : DataFeed.SymbolSelectionWindow
    {
        private static readonly AssetType[] AssetTypes = new AssetType[]
        {
            AssetType.AswDebt, AssetType.AswForexFutures, AssetType.AswIndex, AssetType.AswInstrument, AssetType.AswStockIndexFutures, AssetType.ContractFutures, AssetType.FuturesOption, AssetType.FxOption, AssetType.MutualFund, AssetType.StockIndexOption
        };

        private static readonly List<AssetType> AssetTypeList = new List<AssetType>() { AssetType.StockIndexOption, AssetType.FuturesOption, AssetType.FxOption };

        /// <summary>
        /// Holds the SaxoBank account passed to the constructor; the RestClient parameter of the
        /// same name goes to ResultTabItems.RestClient instead.
        /// </summary>
        private SaxoBank.SaxoBank client = null;
        /// <summary>
        /// Created with infinite due time and period, so it never fires until something changes it;
        /// it is released in Dispose.
        /// </summary>
        private System.Threading.Timer refreshTimer;

        /// <summary>
        /// Starts false; Dispose polls it and delays teardown for as long as it stays true, up to a
        /// limit.
        /// </summary>
        private readonly ThreadSafeBool loadingFlag;

        private PanelEx contentPanel2;
        private beeTableLayoutPanel layoutPanel;
        private SuperTabControl tabControl;
        private SuperTabControlPanel firstTabPanel;
        private SuperTabControlPanel ResultTabPanel;
        private ButtonX actionButton;
        private GroupPanel groupPanel;
        private DevComponents.AdvTree.AdvTree ExchangeTree;
        private DevComponents.AdvTree.ColumnHeader columnHeader;
        private beeTableLayoutPanel formLayout;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label exchangeLabel;
        private ComboBoxEx assetTypeBox;
        private ComboBoxEx exchangeBox;
        private GridColumn nameColumn;
        private GridColumn codeColumn;
        private DevComponents.AdvTree.ColumnHeader descriptionColumnHeader;
        private PanelEx contentPanel;
        private beeSuperGrid InstrumentGrid;
        private GridColumn SymbolColumn;
        private GridColumn NameColumn;
        private GridColumn currencyColumn;
        private AccountSettingsControl.ControlSet ResultTabItems;

        public AccountSymbolSelector(SaxoBank.SaxoBank account, RestSharp.RestClient client)
        {
            // These two values are set before InitializeComponent and are replaced later in the
            // constructor: the caption once the handle exists, and the colour once the canvas
            // luminance is known.
            ResultTabItems.AllItemsText = ControlUtilities.DecodeText(1, 1392414133, null);
            ResultTabItems.HighlightColor = AccountDetailsPanel.GetDefaultColor(556, 606);

            loadingFlag = new ThreadSafeBool(false);

            InitializeComponent();

            DoubleBuffered = true;

            // The icon path is the application base directory plus two decoded parts; the icon is
            // loaded only when that file exists, otherwise the default icon stays.
            var icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ControlUtilities.DecodeText(4, 1392414098, null), ControlUtilities.DecodeTextCached(3, null, 498817681));

            if (Checks.FileExists(icon, 177, 209))
                this.Icon = new System.Drawing.Icon(icon as string);

            ArgumentChecks.Apply(this, 'ƈ', 'ǻ');

            // Forces the window handle to exist before the lists are filled and before the
            // background load is started at the end of the constructor.
            if (!this.IsHandleCreated)
                CreateHandle();
            var handle = Handle;

            ResultTabItems.AllItemsText = FrmSymbolSelection.GetAllItemsCaption();

            this.client = account;
            ResultTabItems.RestClient = client;
            if (account != null)
            {
                if (account.Clients != null)
                {
                    // With no Packages object the default ID is empty, and the match test below
                    // runs against that empty value.
                    var defaultAccountId = account.Packages != null ? account.Packages.DefaultAccountID : string.Empty;

                    ResultTabItems.AccountBox.Items.Clear();
                    // -1 means no account matched the default ID, and then the first account is
                    // selected. If the third account in ClientKey order matches, scrollingAccounts
                    // becomes 2.
                    var scrollingAccounts = -1;
                    var lastIndexAccount = 0;
                    // Accounts missing an AccountID or ClientKey are skipped, and the rest are
                    // listed in ClientKey order, so indexes count only listed accounts.
                    foreach (var item in account.Clients.Where(a => a.AccountID != null && a.ClientKey != null).OrderBy(a => a.ClientKey))
                    {
                        ResultTabItems.AccountBox.Items.Add(item);
                        // Each match overwrites the earlier one, so when several accounts match,
                        // the last one in sorted order is selected.
                        if (!Checks.FileExists(defaultAccountId, 346, 261) && Checks.ContainsText(item.AccountID, defaultAccountId, 'ƪ', 413))
                            scrollingAccounts = lastIndexAccount;

                        ++lastIndexAccount;
                    }
                    // Setting SelectedIndex is skipped on an empty list, where any index would be
                    // out of range.
                    if (ResultTabItems.AccountBox.Items.Count > 0)
                        ResultTabItems.AccountBox.SelectedIndex = scrollingAccounts >= 0 ? scrollingAccounts : 0;
                }

                if (account.Exchanges != null)
                {
                    // BeginUpdate and EndUpdate bracket the refill so the box redraws once.
                    // EndUpdate sits in finally, so drawing resumes even when an exception is
                    // logged and swallowed, which may leave a partly filled list.
                    this.exchangeBox.BeginUpdate();

                    try
                    {
                        this.exchangeBox.Items.Clear();
                        // The all-items caption goes first, so index 0 means no exchange filter
                        // and real exchanges start at index 1.
                        this.exchangeBox.Items.Add(ResultTabItems.AllItemsText);
                        // Exchanges without an ID or name are left out, and the rest are sorted by
                        // name.
                        foreach (var item in account.Exchanges.Where(e => e.ExchangeId != null && e.Name != null).OrderBy(e => e.Name))
                            this.exchangeBox.Items.Add(item);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Error(ex);
                    }
                    finally
                    {
                        this.exchangeBox.EndUpdate();
                    }
                }

                // Every value of the AssetType enum is offered, not only the members of the static
                // arrays above.
                IEnumerable<AssetType> instrumentTypes = typeof(AssetType).GetEnumValues().Cast<AssetType>();

                this.assetTypeBox.BeginUpdate();
                try
                {
                    this.assetTypeBox.Items.Clear();
                    this.assetTypeBox.Items.Add(ResultTabItems.AllItemsText);
                    foreach (var item in instrumentTypes)
                        this.assetTypeBox.Items.Add(item);
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(ex);
                }
                finally
                {
                    this.assetTypeBox.EndUpdate();
                }
            }

            // Infinite due time and period keep the callback from running until the timer is
            // rearmed.
            refreshTimer = new System.Threading.Timer(OnRefreshTimer, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

            this.InstrumentGrid.Font = Font;
            FrmSymbolSelection.SetPanelOption(this.InstrumentGrid.PrimaryGrid, true, 'ͦ', 805);
            FrmSymbolSelection.SetPanelOption(this.InstrumentGrid.PrimaryGrid, false, 'Ƨ', 483);
            LogFactory.SetContainerOption(this.InstrumentGrid.PrimaryGrid, true, '͟', 870);
            SaxoBank.Resources.SaxoBank.SetGridOption(this.InstrumentGrid.PrimaryGrid, false, 148, 'ó');
            this.InstrumentGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            AccountTabsControl.SetContainerTreeButton(this.InstrumentGrid.PrimaryGrid, false, 752, 'ʟ');
            FrmSymbolSelection.SetPanelFlag(this.InstrumentGrid.PrimaryGrid, false, 842, 881);
            // The instrument grid hides tree lines, while the result grid below shows them; the
            // other settings match between the two grids.
            this.InstrumentGrid.PrimaryGrid.ShowTreeLines = false;
            this.InstrumentGrid.PrimaryGrid.EnterKeySelectsNextRow = false;
            this.InstrumentGrid.PrimaryGrid.GroupByRow.Visible = true;
            this.InstrumentGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            this.InstrumentGrid.PrimaryGrid.NoRowsText = GridRowBuilder.DecodeString(1287552699, 0, '1');

            ResultTabItems.ResultGrid.Font = Font;
            FrmSymbolSelection.SetPanelOption(ResultTabItems.ResultGrid.PrimaryGrid, true, 'Ϟ', 925);
            FrmSymbolSelection.SetPanelOption(ResultTabItems.ResultGrid.PrimaryGrid, false, 'µ', 241);
            LogFactory.SetContainerOption(ResultTabItems.ResultGrid.PrimaryGrid, true, 'ʅ', 700);
            SaxoBank.Resources.SaxoBank.SetGridOption(ResultTabItems.ResultGrid.PrimaryGrid, false, 605, 'Ⱥ');
            ResultTabItems.ResultGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            AccountTabsControl.SetContainerTreeButton(ResultTabItems.ResultGrid.PrimaryGrid, true, 163, 'Ì');
            FrmSymbolSelection.SetPanelFlag(ResultTabItems.ResultGrid.PrimaryGrid, true, 319, 260);

            ResultTabItems.ResultGrid.PrimaryGrid.ShowTreeLines = true;
            ResultTabItems.ResultGrid.PrimaryGrid.EnterKeySelectsNextRow = false;
            ResultTabItems.ResultGrid.PrimaryGrid.GroupByRow.Visible = true;
            ResultTabItems.ResultGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            ResultTabItems.ResultGrid.PrimaryGrid.NoRowsText = ControlUtilities.DecodeText(8, 1392414122, null);

            // supportMultiple sets the multi-select mode of both grids and the exchange tree
            // together, so all three behave the same.
            this.InstrumentGrid.PrimaryGrid.MultiSelect = supportMultiple;
            ResultTabItems.ResultGrid.PrimaryGrid.MultiSelect = supportMultiple;
            this.ExchangeTree.MultiSelect = supportMultiple;

            var metroColorParameters = StyleManager.MetroColorGeneratorParameters;
            var lum = metroColorParameters.CanvasColor.Luminance();
            // A canvas luminance above 127 counts as light and gets black text, so 200 gives black
            // and 50 gives white. The tree's colour is then copied to the connector lines and node
            // text.
            this.ExchangeTree.ForeColor = lum > 127 ? Color.Black : Color.White;
            ResultTabItems.TreeConnector.LineColor = this.ExchangeTree.ForeColor;
            ResultTabItems.NodeStyle.TextColor = this.ExchangeTree.ForeColor;

            this.groupPanel.BackColor = Color.Transparent;
            this.groupPanel.CanvasColor = Color.Transparent;

            ResultTabItems.ResultPanel.BackColor = Color.Transparent;

            this.tabControl.TabStripColor.Background.Colors = new Color[] { metroColorParameters.CanvasColor };
            this.tabControl.TabStripColor.ControlBoxDefault.Image = (lum > 127 ? Color.Black : Color.White);

            // The first tab is selected only when tabs exist, since index 0 would be invalid on an
            // empty strip.
            if (this.tabControl.Tabs.Count > 0)
                this.tabControl.SelectedTabIndex = 0;

            // The highlight follows the same light or dark rule: RoyalBlue on a light canvas,
            // LightSkyBlue on a dark one.
            var color = lum > 127 ? Color.RoyalBlue : Color.LightSkyBlue;
            ResultTabItems.HighlightColor = color;

            // Handlers are attached only after the boxes are filled, so any events raised while
            // filling them reach no refresh handler.
            this.actionButton.Click += OnConfirmSelection;

            this.ExchangeTree.BeforeExpand += OnBeforeNodeSelect;
            this.ExchangeTree.NodeDoubleClick += OnNodeMouseDown;
            this.assetTypeBox.SelectedIndexChanged += OnRefreshRequested;
            this.exchangeBox.SelectedIndexChanged += OnRefreshClicked;
            ResultTabItems.ResultView.KeyUp += OnGridKeyDown;
            ResultTabItems.ResultTab.Click += OnTreeRefresh;
            this.InstrumentGrid.CellDoubleClick += OnGridCellDoubleClick;
            ResultTabItems.ResultGrid.CellDoubleClick += OnCellDoubleClick;

            // The wait cursor shows on the exchange tree while the background load started next is
            // running.
            this.ExchangeTree.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // LoadSearchResults runs on a thread-pool thread, and the constructor returns without
            // waiting for it.
            System.Threading.Tasks.Task.Run(() => LoadSearchResults());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The wait compares TickCount differences. In unchecked int arithmetic the
                // subtraction still gives the elapsed time when the counter wraps.
                int ticks = Environment.TickCount;

                // Waits at most 30000 ms for the loading flag to clear, sleeping 10 ms per pass.
                // Application.DoEvents keeps window messages flowing meanwhile; after the limit,
                // disposal goes ahead even if loading is still running.
                while (loadingFlag.Value)
                {
                    if (Environment.TickCount - ticks > 30000)
                        break;

                    System.Threading.Thread.Sleep(10);
                    Application.DoEvents();
                }

                if (refreshTimer != null)
                {
                    refreshTimer.Dispose();
                    // Setting the field to null makes a second Dispose call skip the timer, and
                    // likewise the components below.
                    refreshTimer = null;
                }

                if (ResultTabItems.Components != null)
                {
                    ResultTabItems.Components.Dispose();
                    ResultTabItems.Components = null;
                }
            }

            // The base class is disposed in every case, including the finalizer path where
            // disposing is false.
            base.Dispose(disposing);
        }
    }
}
