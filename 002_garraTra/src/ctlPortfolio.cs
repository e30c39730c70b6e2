/*
 * Runs a portfolio user control that lists position holdings in a super-grid and keeps the grid
 * current from the registered data feeds. The constructor builds the grid columns and attaches the
 * value, format and style callbacks. It then fills the account and view combos and subscribes
 * LoadPositionForSymbol to each non-null feed's OnPortfolioChanged event. Holdings live in the
 * Positions dictionary, and DisplayedPositions, sortState and selectedRow hold what the grid
 * shows. Two custom window messages trigger a full reload or a display refresh. Dispose undoes the
 * feed subscriptions and releases the holdings, the timer and the components.
 */
using calneVo;
using lorreRia;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Drawing;

using Timer = System.Threading.Timer;

namespace garraTra
{
    public partial class ctlPortfolio : ctlBasePortfolio
    {

        /// <summary>
        /// Builds the title from Resources.DataFeed.GetLabel(); the constructor calls it once with
        /// instances.Count + 1 and again with the updated creation count.
        /// </summary>
        public static string GetPortfolioName(int counter)
        {
            return Resources.DataFeed.GetLabel();
        }

        /// <summary>
        /// Computed once in the static constructor and passed to LoadColumnLayout by every
        /// instance.
        /// </summary>
        private static readonly string StatusText;

        /// <summary>
        /// Runs once before first use of the type, so all instances share the colours picked from
        /// the style manager's canvas at that moment.
        /// </summary>
        static ctlPortfolio()
        {
            StatusText = Resources.ctlScanner.CombinePaths<string, string>(ctlForexPair.GetDataPath('Χ', 907), FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 0, 897507891, '\u0098'), 364, 360);

            MetroColorGeneratorParameters @params = StyleManager.MetroColorGeneratorParameters;
            int luminance = Resources.CommonWatchlistScanner.GetLuminance(@params.CanvasColor, 540, 535);
            // A luminance above 127 means a light canvas, so darker foreground colours are used.
            // At 200 the colours are Black, Green and Red; at 50 they are the accent colour,
            // PaleGreen and Coral.
            AlertColor = luminance > 127 ? Color.Black : FeedReader.VirtualListView.ColumnSettings.GetAccentColor(729, 'ʉ');
            ColorPositive = luminance > 127 ? Color.Green : Color.PaleGreen;
            ColorNegative = luminance > 127 ? Color.Red : Color.Coral;
            // Resets the shared counter that IncrementNumPortfoliosCreated raises once per
            // constructed control.
            NumPortfoliosCreated = 0;
        }

        /// <summary>
        /// Captured in the constructor after the window handle is forced to exist, so it refers to
        /// a live handle.
        /// </summary>
        private readonly HandleRef GridHandle;
        public static int NumPortfoliosCreated;

        /// <summary>
        /// Concurrent because holdings can be written from feed callbacks off the UI thread; the
        /// field is readonly, so Dispose clears it rather than replacing it.
        /// </summary>
        private readonly ConcurrentDictionary<string, Holding> Positions;
        private List<Holding> DisplayedPositions;

        private SortState sortState;
        private Holding selectedRow;

        /// <summary>
        /// Created stopped; nothing fires OnRefreshTick until its due time is changed.
        /// </summary>
        private System.Threading.Timer refreshTimer;
        /// <summary>
        /// Set while the column layout is loaded and again for the generic setup; the constructor
        /// does not clear it after that second step.
        /// </summary>
        private bool IsInitializing;

        private IContainer components;
        private beeTableLayoutPanel tableLayout;
        private System.Windows.Forms.Label titleLabel;
        private beeSuperGrid grid;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label changeLabel;
        private System.Windows.Forms.Label countLabel;
        private PanelEx headerPanel;
        private ToolStripMenuItem sortMenuItem;
        private ToolStripSeparator menuSeparator;
        private ToolStripSeparator groupSeparator;
        private ToolStripMenuItem removeColumnMenuItem;
        private ToolStripMenuItem menuItem;
        /// <summary>
        /// Holds the combo references, the subscribed id set and the running and disposed flags
        /// used by this control.
        /// </summary>
        private ctlForexPair.PairViewState subscriptions;

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the same delegate the constructor added to each non-null feed, so the
                // feeds stop calling into a disposed control.
                foreach (KeyValuePair<string, IDataFeed> dataFeed in AvailableDataFeeds.DataFeeds)
                {
                    if (dataFeed.Value != null)
                    {
                        dataFeed.Value.OnPortfolioChanged -= new PortfolioChangedDelegate(LoadPositionForSymbol);
                    }
                }
                DisplayedPositions = null;
                {
                    // Each non-null holding is disposed before the dictionary is emptied; null
                    // entries are skipped.
                    foreach (KeyValuePair<string, Holding> position in Positions)
                    {
                        {
                            Holding holding = position.Value;
                            if (holding == null)
                                continue;
                            holding.Dispose();
                        }
                    }
                }
                Positions.Clear();
                if (refreshTimer != null)
                {
                    refreshTimer.Dispose();
                }
                refreshTimer = null;
                if (components != null)
                {
                    components.Dispose();
                }
                components = null;
                sortState = null;
                selectedRow = null;
                // Dropping the current row reference lets the row be collected.
                subscriptions.currentRow = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Window message handling

        /// <summary>
        /// Handles two custom message ids itself and passes every other message to the base
        /// control.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            uint msg = (uint)m.Msg;
            // Message 1025 rebuilds the grid contents and is consumed without reaching the base
            // handler.
            if (msg == 1025u)
            {
                ReloadGrid();
                return;
            }

            // Message 1026 only redraws the existing rows and is also consumed here.
            if (msg == 1026u)
            {
                RefreshGridDisplay();
                return;
            }

            base.WndProc(ref m);
        }
        #endregion

        #region Constructor
        public ctlPortfolio() : base()
        {
            // The state object and the collections are created before InitializeComponent so that
            // any event raised while building controls finds them.
            subscriptions = new ctlForexPair.PairViewState();
            subscriptions.subscribedIds = new HashSet<Guid>();
            Positions = new ConcurrentDictionary<string, Holding>();
            subscriptions.isRunning = new ThreadSafeBool(false);
            sortState = new SortState();
            // isRunning starts false and isDisposed starts true; both are thread-safe flags shared
            // with other code that reads this state.
            subscriptions.isDisposed = new ThreadSafeBool(true);
            IsInitializing = true;
            InitializeComponent();
            // Combo references are taken after InitializeComponent has built the form's controls.
            subscriptions.symbolCombo = portfolioComboBox;
            subscriptions.dataFeedCombo = viewComboBox;
            ctlTwitterStatus.ResetControlLayout<Control>(this, 'ǖ', 'Ơ');
            // Forcing the handle here makes Handle valid for GridHandle and lets messages be
            // posted to this control before it is shown.
            if (!IsHandleCreated) CreateHandle();
            GridHandle = new HandleRef(this, Handle);
            // Records the constructing thread as the GUI thread.
            m_guiThreadID = Thread.CurrentThread.ManagedThreadId;
            m_title = GetPortfolioName(instances.Count + 1);

            #region Master Grid Init
            BuildColumns();
            #endregion

            #region Column Layout Init
            grid.Font = Font;
            ctlTwitterStatus.ApplyGridPanelOptions<GridPanel>(grid.PrimaryGrid, false, 'Ƅ', 433);
            grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;

            // The grid pulls values, formatted text and styles through these callbacks, so they
            // are attached before the saved layout is applied.
            grid.GetCellValue += OnGetCellValue;
            grid.GetCellFormattedValue += OnGetCellFormattedValue;
            grid.GetCellStyle += ApplyCellStyle;

            LoadColumnLayout(StatusText);
            IsInitializing = false;
            #endregion


            #region Feed Tab Init
            RefreshAccountList();
            // Selecting index 0 before attaching HandleRefresh keeps that first selection from
            // firing a refresh.
            subscriptions.symbolCombo.SelectedIndex = 0;
            subscriptions.symbolCombo.SelectedIndexChanged += new EventHandler(HandleRefresh);
            // BeginUpdate and EndUpdate batch the four view entries into one repaint, and index 0
            // is selected before the batch ends.
            subscriptions.dataFeedCombo.BeginUpdate();
            subscriptions.dataFeedCombo.Items.Clear();
            subscriptions.dataFeedCombo.Items.Add(Resources.DataFeed.GetCaption());
            subscriptions.dataFeedCombo.Items.Add(Resources.DataFeed.GetHint());
            subscriptions.dataFeedCombo.Items.Add(Resources.DataFeed.GetSummary());
            subscriptions.dataFeedCombo.Items.Add(Resources.DataFeed.GetFooter());
            subscriptions.dataFeedCombo.SelectedIndex = 0;
            subscriptions.dataFeedCombo.EndUpdate();
            #endregion


            IsInitializing = true;
            #region Generic Init
            // The counter is raised before the title is rebuilt, so the first control gets a title
            // built with 1.
            IncrementNumPortfoliosCreated();
            m_title = GetPortfolioName(NumPortfoliosCreated);
            RefreshPositions();
            // Each non-null feed gets the handler; Dispose removes it again.
            foreach (KeyValuePair<string, IDataFeed> dataFeed in AvailableDataFeeds.DataFeeds)
            {
                if (dataFeed.Value != null)
                {
                    dataFeed.Value.OnPortfolioChanged += new PortfolioChangedDelegate(LoadPositionForSymbol);
                }
            }
            // A due time and period of -1 are Timeout.Infinite, so the timer is created disabled.
            refreshTimer = new System.Threading.Timer(OnRefreshTick, null, -1, -1);
            // Added last, after all setup has succeeded; the instances count also feeds the first
            // title call above.
            instances.Add(this);
            #endregion
        }

        /// <summary>
        /// Static and unsynchronised, so it is meant to be called from the UI thread that
        /// constructs controls.
        /// </summary>
        public static void IncrementNumPortfoliosCreated()
        {
            NumPortfoliosCreated++;
        }
        #endregion

        #region Colors and grids init
        /// <summary>
        /// Set once in the static constructor according to canvas luminance.
        /// </summary>
        private static readonly Color ColorPositive;
        private static readonly Color ColorNegative;
        private static readonly Color AlertColor;

        /// <summary>
        /// Defines thirteen columns in display order. Symbol, Account, Direction and Comment are
        /// left-aligned, and all the numeric columns are right-aligned.
        /// </summary>
        private void BuildColumns()
        {
            List<GenericColumnTag> columns = new List<GenericColumnTag>();
            columns.Add(new GenericColumnTag { columnID = ColumnKey.Symbol, HeaderText = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 8, 897507862, '\u0089'), Nome = Resources.CommonWatchlistScanner.DecodeString(null, 0, null, 1845015378), Alignment = Alignment.MiddleLeft });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.Account, HeaderText = Resources.CommonWatchlistScanner.DecodeString(null, 3, null, 1845015392), Nome = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 0, 897507851, '\u0011'), Alignment = Alignment.MiddleLeft });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.Direction, HeaderText = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 2, 897508346, '`'), Nome = Resources.CommonWatchlistScanner.DecodeString(null, 0, null, 1845015420), Alignment = Alignment.MiddleLeft });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.Volume, HeaderText = Resources.CommonWatchlistScanner.DecodeString(null, 0, null, 1845015177), Nome = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 6, 897508343, 'ú'), Alignment = Alignment.MiddleRight });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.OpenPrice, HeaderText = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 5, 897508325, 'î'), Nome = Resources.CommonWatchlistScanner.DecodeString(null, 2, null, 1845015174), Alignment = Alignment.MiddleRight });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.CurrentPrice, HeaderText = Resources.CommonWatchlistScanner.DecodeString(null, 0, null, 1845015189), Nome = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 8, 897508315, '\u0080'), Alignment = Alignment.MiddleRight });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.StopLoss, HeaderText = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 4, 897508299, 'o'), Nome = Resources.CommonWatchlistScanner.DecodeString(null, 2, null, 1845015209), Alignment = Alignment.MiddleRight });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.TakeProfit, HeaderText = Resources.CommonWatchlistScanner.DecodeString(null, 4, null, 1845015203), Nome = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 8, 897508301, '&'), Alignment = Alignment.MiddleRight });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.Swap, HeaderText = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 1, 897508273, '{'), Nome = Resources.CommonWatchlistScanner.DecodeString(null, 6, null, 1845015224), Alignment = Alignment.MiddleRight });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.Commission, HeaderText = Resources.CommonWatchlistScanner.DecodeString(null, 5, null, 1845015240), Nome = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 6, 897508269, 'Z'), Alignment = Alignment.MiddleRight });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.Profit, HeaderText = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 5, 897508251, '«'), Nome = Resources.CommonWatchlistScanner.DecodeString(null, 6, null, 1845015252), Alignment = Alignment.MiddleRight });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.Pips, HeaderText = Resources.CommonWatchlistScanner.DecodeString(null, 2, null, 1845015271), Nome = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 5, 897508241, '_'), Alignment = Alignment.MiddleRight });
            columns.Add(new GenericColumnTag { columnID = ColumnKey.Comment, HeaderText = FeedReader.VirtualListView.ColumnSettings.DecodeString(null, 6, 897508216, ')'), Nome = Resources.CommonWatchlistScanner.DecodeString(null, 5, null, 1845015288), Alignment = Alignment.MiddleLeft });

            // The column set is created from the tag list using the control's font, which is also
            // assigned to the grid.
            GenericColumnTag.CreateColumns(grid.PrimaryGrid, columns, Font);

            // AscDesc makes a header click alternate between ascending and descending with no
            // unsorted step.
            foreach (GridColumn column in grid.PrimaryGrid.Columns)
            {
                if (column != null)
                {
                    column.SortCycle = SortCycle.AscDesc;
                }
            }
        }
        #endregion

        /// <summary>
        /// A per-instance integer that starts at 0 as a field default.
        /// </summary>
        private int refreshTicks;


    }
}
