/*
 * Builds a symbol-selection window around a SaxoBank client and a RestClient. When a client is
 * given, the constructor fills the account list with active accounts and the exchange list with
 * active exchanges, each sorted by name. It also fills the asset-type combo with every AssetType
 * value. It then sets up the two grids and the tree, picks colours from the canvas luminance,
 * wires the UI events and starts a background task. Dispose waits up to 30 seconds for loadingFlag
 * to clear, then releases the timer and FlagTable.Ⴀ.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using RestSharp;
using SaxoBank;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using CustomColumn = DevComponents.DotNetBar.SuperGrid.GridColumn;
using KButton = DevComponents.DotNetBar.ButtonX;
using KLabel = System.Windows.Forms.Label;
using KTabControl = DevComponents.DotNetBar.SuperTabControl;
using KTabControlPanel = DevComponents.DotNetBar.SuperTabControlPanel;
using KTabItem = DevComponents.DotNetBar.SuperTabItem;
using KCombo = DevComponents.DotNetBar.Controls.ComboBoxEx;
using KPanel = DevComponents.DotNetBar.PanelEx;
using KTextbox = DevComponents.DotNetBar.Controls.TextBoxX;
using KTreeView = DevComponents.AdvTree.AdvTree;
using KGridColumn = DevComponents.AdvTree.ColumnHeader;
using KSkinTable = beeUI.beeTableLayoutPanel;
using KSkinGrid = beeUI.beeSuperGrid;


namespace SymbolSearch
{
    internal sealed partial class SymbolSearchForm : SymbolSelectionWindow
    {
        private static readonly AssetType[] AssetTypes2;

        private static readonly List<AssetType> AssetTypes;

        /// <summary>
        /// Overwritten in the constructor before use; whatever value it holds becomes the first
        /// item of both the exchange list and the asset-type combo.
        /// </summary>
        private string searchText = "Any";

        private SaxoBank.SaxoBank saxoClient;

        /// <summary>
        /// Only a starting value; the constructor replaces it with RoyalBlue or LightSkyBlue
        /// depending on the canvas luminance.
        /// </summary>
        private Color highlightColor = Color.FromArgb(176, 196, 222);

        /// <summary>
        /// Created disarmed in the constructor and disposed in Dispose.
        /// </summary>
        private System.Threading.Timer refreshTimer;

        /// <summary>
        /// Dispose polls this flag and holds off releasing resources while it reads true.
        /// </summary>
        private readonly ThreadSafeBool loadingFlag = new ThreadSafeBool(false);

        private KPanel contentPanel;

        private KTabControl tabControl;

        private KTabControlPanel exchangePanel;

        private KTabItem exchangeTab;

        private KTabControlPanel tabPanel;

        private KSkinTable layoutPanel;

        private KLabel statusLabel;

        private KTreeView symbolTree;

        private KGridColumn nameHeader;

        private KGridColumn TreeHeader;

        private KGridColumn idHeader;

        private KPanel loadingPanel;

        private KSkinTable filterLayout;

        private KLabel searchLabel;

        private KTextbox searchBox;

        private KButton searchButton;

        private KCombo assetTypeCombo;

        private KSkinGrid resultsGrid;

        private CustomColumn descriptionColumn2;

        private CustomColumn descriptionColumn;

        private CustomColumn exchangeColumn;

        private CustomColumn assetTypeColumn;

        private KPanel gridPanel;

        private CustomColumn lastColumn;

        private KTabItem resultsTab;

        private KSkinGrid accountGrid;

        private CustomColumn accountNameColumn;

        private CustomColumn DescriptionColumn;

        private CustomColumn AssetColumn;

        private ControlFinder2.FormParts FlagTable;

        public SymbolSearchForm(SaxoBank.SaxoBank c, RestClient e)
        {
            ႣႳႷ();
            DoubleBuffered = true;
            // The icon is only applied when the file exists, so a missing file leaves the form's
            // default icon in place.
            var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProgressForm.DecryptString(3, null, 1614966311), SymbolGridControl.DecodeString(7, 4, 1528628849));
            if (File.Exists(iconPath)) Icon = new System.Drawing.Icon(iconPath);
            ControlAccess.ႣႰ<Control>(this, 'Ν', 'ά');
            // Reading Handle also creates it if needed, so a window handle exists before the
            // background task is started at the end of the constructor.
            if (!IsHandleCreated) CreateHandle();
            var o = Handle;
            this.searchText = SaxoBank.Resources.Forms.FrmSymbolSelection.ႨႼ();
            this.saxoClient = c;
            var restClient = (e as RestClient);
            this.FlagTable.Ⴍ = restClient;
            if (c != null)
            {
                if (c.Ⴗ != null)
                {
                    // When c.Ⴍ is null the default ID is an empty string and cannot select any
                    // account.
                    var account = c.Ⴍ != null ? c.Ⴍ.DefaultAccountID : string.Empty;
                    this.FlagTable.Ⴃ.Items.Clear();
                    // v records the list position of the default account and q counts added items.
                    // For example, if the active accounts sort as A, B, C and the default ID
                    // matches B, then v becomes 1. With no match v stays -1 and index 0 is
                    // selected.
                    int v = -1, q = 0;
                    foreach (var a in c.Ⴗ.Where((AccountDetails x) => x.Active).OrderBy((AccountDetails x) => x.DisplayName))
                    {
                        this.FlagTable.Ⴃ.Items.Add(a);
                        if (!account.IsNullOrEmptyTrimmed() && account == a.AccountID) v = q;
                        ++q;
                    }

                    // The Count check avoids setting SelectedIndex on an empty list, which would
                    // be out of range.
                    if (this.FlagTable.Ⴃ.Items.Count > 0) this.FlagTable.Ⴃ.SelectedIndex = v >= 0 ? v : 0;
                }

                if (c.ae != null)
                {
                    // BeginUpdate pairs with EndUpdate in the finally block, so redrawing resumes
                    // even if filling the list throws. Errors are logged and swallowed, so
                    // construction continues with a partly filled list.
                    this.FlagTable.ႠႷ.BeginUpdate();
                    try
                    {
                        this.FlagTable.ႠႷ.Items.Clear();
                        this.FlagTable.ႠႷ.Items.Add(searchText);
                        foreach (var p in c.ae.Where((ExchangeDescription x) => x.IsActive).OrderBy((ExchangeDescription x) => x.Name)) this.FlagTable.ႠႷ.Items.Add(p);
                    }
                    catch (Exception exception)
                    {
                        ControlAccess.ႣႣ<Logger, Exception>(PanelState.GetSaxoLogger(800, 'ͪ'), exception, 429, 485);
                    }
                    finally
                    {
                        this.FlagTable.ႠႷ.EndUpdate();
                    }
                }

                // Unlike accounts and exchanges, asset types are not filtered; every enum value is
                // listed in declaration order after the leading searchText entry.
                var f = Enum.GetValues(typeof(AssetType)).Cast<AssetType>();
                this.assetTypeCombo.BeginUpdate();
                try
                {
                    this.assetTypeCombo.Items.Clear();
                    this.assetTypeCombo.Items.Add(searchText);
                    foreach (var c1 in f) this.assetTypeCombo.Items.Add(c1);
                }
                catch (Exception exception2)
                {
                    ControlAccess.ႣႣ<Logger, Exception>(PanelState.GetSaxoLogger(973, '·'), exception2, 766, 694);
                }
                finally
                {
                    this.assetTypeCombo.EndUpdate();
                }
            }

            // Due time and period are both Infinite, so the timer never fires until something
            // calls Change on it.
            refreshTimer = new System.Threading.Timer(StopRefreshTimer, null, Timeout.Infinite, Timeout.Infinite);
            // The account grid is set up as read-only with whole-row selection and no tree
            // buttons.
            GridItemSource.Ⴐ<SuperGridControl, Font>(this.accountGrid, Font, 145, 236);
            ControlFinder.Ⴀ<GridPanel>(((SuperGridControl)this.accountGrid).PrimaryGrid, true, 23, 'R');
            MarketOrderForm.ConfigureGridPanel<GridPanel>(((SuperGridControl)this.accountGrid).PrimaryGrid, false, 'b', 116);
            ((SuperGridControl)this.accountGrid).PrimaryGrid.ReadOnly = true;
            OrderTicketPanel.SetGridRowFlags<GridPanel>(((SuperGridControl)this.accountGrid).PrimaryGrid, false, 407, 389);
            ((SuperGridControl)this.accountGrid).PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            ValueComparer.Ⴗ<GridContainer>(((SuperGridControl)this.accountGrid).PrimaryGrid, false, 'ȏ', 593);
            ((SuperGridControl)this.accountGrid).PrimaryGrid.ShowTreeButtons = false;
            MarketOrderForm.ConfigureGridPanel<GridPanel>(((SuperGridControl)this.accountGrid).PrimaryGrid, false, 'π', 983);
            ProgressForm.ConfigureGridPanel<GridPanel>(((SuperGridControl)this.accountGrid).PrimaryGrid, false, 'ʚ', 721);
            ControlCleanup.ႥႷ<GridElement>(TickSource.ႤႨ<GridPanel>(((SuperGridControl)this.accountGrid).PrimaryGrid, 734, 'ʈ'), true, 68, 44);
            ((SuperGridControl)this.accountGrid).PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            ControlCleanup.ႳႠ<GridPanel, string>(((SuperGridControl)this.accountGrid).PrimaryGrid, AccountSelectionParameters.LookupCachedText(7, 459478038, null), '.', '\u0008');
            // The results grid gets the same base setup, but tree buttons, tree lines and the
            // group-by row are shown. Pressing Enter does not move to the next row.
            GridItemSource.Ⴐ<SuperGridControl, Font>(this.resultsGrid, Font, 806, 859);
            ControlFinder.Ⴀ<GridPanel>(((SuperGridControl)this.resultsGrid).PrimaryGrid, true, 959, 'Ϻ');
            MarketOrderForm.ConfigureGridPanel<GridPanel>(((SuperGridControl)this.resultsGrid).PrimaryGrid, false, 'ƍ', 411);
            ((SuperGridControl)this.resultsGrid).PrimaryGrid.ReadOnly = true;
            OrderTicketPanel.SetGridRowFlags<GridPanel>(((SuperGridControl)this.resultsGrid).PrimaryGrid, false, 535, 517);
            ((SuperGridControl)this.resultsGrid).PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            ValueComparer.Ⴗ<GridContainer>(((SuperGridControl)this.resultsGrid).PrimaryGrid, true, '\u001A', 68);
            ((SuperGridControl)this.resultsGrid).PrimaryGrid.ShowTreeButtons = true;
            ((SuperGridControl)this.resultsGrid).PrimaryGrid.ShowTreeLines = true;
            ((SuperGridControl)this.resultsGrid).PrimaryGrid.EnterKeySelectsNextRow = false;
            ((SuperGridControl)this.resultsGrid).PrimaryGrid.GroupByRow.Visible = true;
            ((SuperGridControl)this.resultsGrid).PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            ((SuperGridControl)this.resultsGrid).PrimaryGrid.NoRowsText = SaxoBank.Resources.Forms.FrmSymbolSelection.Ⴃ(5, typeof(CancelOrdersResponse), 781019071);
            ((SuperGridControl)this.accountGrid).PrimaryGrid.MultiSelect = supportMultiple;
            ((SuperGridControl)this.resultsGrid).PrimaryGrid.MultiSelect = supportMultiple;
            // All three selection controls share the inherited supportMultiple setting, so they
            // allow single or multiple selection together.
            this.symbolTree.MultiSelect = supportMultiple;
            // Text and highlight colours follow the canvas brightness, with 127 as the cutoff. A
            // luminance of 200 gives black text and a RoyalBlue highlight, while 60 gives white
            // text and LightSkyBlue.
            var darkness = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
            this.symbolTree.ForeColor = darkness > 127 ? Color.Black : Color.White;
            FlagTable.Ⴜ.LineColor = this.symbolTree.ForeColor;
            FlagTable.ႠႭ.TextColor = this.symbolTree.ForeColor;
            FlagTable.Ⴐ.BackColor = Color.Transparent;
            FlagTable.Ⴐ.CanvasColor = Color.Transparent;
            this.layoutPanel.BackColor = Color.Transparent;
            tabControl.TabStripColor.Background.Colors = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            tabControl.TabStripColor.ControlBoxDefault.Image = darkness > 127 ? Color.Black : Color.White;
            // The tab count is checked first because setting SelectedTabIndex on an empty strip
            // would be out of range.
            if (tabControl.Tabs.Count > 0) tabControl.SelectedTabIndex = 0;
            highlightColor = darkness > 127 ? Color.RoyalBlue : Color.LightSkyBlue;
            // Asset-type changes go to OnRefreshRequested, exchange changes to OnRefreshTick, and
            // search-box key releases to OnSearchKeyDown. The search button goes to
            // OnRefreshEvent. Double clicks on the tree and on each grid have their own handlers.
            FlagTable.Ⴈ.Click += this.OnOkClick;
            this.symbolTree.BeforeExpand += this.OnBeforeNodeSelect;
            this.symbolTree.NodeDoubleClick += OnNodeMouseDown;
            this.assetTypeCombo.SelectedIndexChanged += OnRefreshRequested;
            FlagTable.ႠႷ.SelectedIndexChanged += OnRefreshTick;
            this.searchBox.KeyUp += this.OnSearchKeyDown;
            this.searchButton.Click += this.OnRefreshEvent;
            ((SuperGridControl)this.accountGrid).CellDoubleClick += this.OnGridCellDoubleClick;
            ((SuperGridControl)this.resultsGrid).CellDoubleClick += OnResultsCellDoubleClick;
            // The wait cursor is set before the background task starts.
            this.symbolTree.Cursor = Cursors.WaitCursor;
            // ႣႳႭ runs on a pool thread and is not awaited, so the constructor returns while that
            // work may still be running.
            Task.Factory.StartNew(this.ႣႳႭ);
        }

        /// <summary>
        /// The waiting and releasing happen only for explicit disposal, when o is true;
        /// base.Dispose is called in both cases.
        /// </summary>
        protected override void Dispose(bool o)
        {
            if (o)
            {
                long callTicks = Environment.TickCount;
                // The loop stops once loadingFlag reads false or 30000 ms have passed since the
                // call, whichever comes first. Each pass sleeps 10 ms and then pumps the message
                // queue with DoEvents, so window messages keep being handled while it waits.
                while (Environment.TickCount - callTicks <= 30000 && MarginOverviewPanel.GetThreadSafeValue(loadingFlag, 535, 'ɯ'))
                {
                    Thread.Sleep(10);
                    Application.DoEvents();
                }

                // Each resource is disposed and then set to null, so a second Dispose call skips
                // it.
                if (refreshTimer != null)
                {
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }

                if (this.FlagTable.Ⴀ != null)
                {
                    this.FlagTable.Ⴀ.Dispose();
                    this.FlagTable.Ⴀ = null;
                }
            }

            base.Dispose(o);
        }
    }
}
