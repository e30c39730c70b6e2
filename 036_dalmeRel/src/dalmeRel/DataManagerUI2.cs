/*
 * Holds the state and overridden display properties of a watchlist grid control built on
 * ctlWatchlist. Static tables keyed by ColumnId describe columns for every instance, while
 * per-instance concurrent queues, dictionaries and thread-safe wrappers carry row updates,
 * selection and loading state that more than one thread may touch. The properties map inherited
 * switches onto concrete controls. The real-market-trading flag toggles a group of menu items and
 * panels together, the micro chart flag looks up its grid column first, and the chart group is
 * stored in the layout state before its colour is reapplied.
 */
using calneVo;
using lorreRia;
using beeUI;
using dalmeRel.Resources;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        #region Members

        #region Static

        /// <summary>
        /// The column tag list is static, so every instance of the control shares one list.
        /// </summary>
        private static List<GenericColumnTag> columnTags;

        /// <summary>
        /// The category, label and title tables below are all keyed by ColumnId, so one enum value
        /// reaches a column's entry in each of them.
        /// </summary>
        [NonSerialized]
        private static readonly PropertyCategory<ColumnId> ColumnCategories;

        [NonSerialized]
        private static readonly Dictionary<ColumnId, String> KeyLabels;

        private static readonly Dictionary<ColumnId, string> columnTitles;

        // Conexion to the data feeds
        private readonly List<IDataFeed> dataFeeds;

        // The cell style that is used to draw the dataGrid style.
        private static readonly DataGridViewCellStyle cellStyle;

        #endregion

        /// <summary>
        /// Row updates can be enqueued from any thread and drained later. Each entry pairs a grid
        /// row with a flag and a numeric value.
        /// </summary>
        private readonly ConcurrentQueue<Tuple<GridRow, bool, double>> PendingRowUpdates;
        /// <summary>
        /// These ThreadSafeObject wrappers hold the current row, the UI data, the pending chart
        /// selection and the pending portfolio items, so reads and replacements of each go through
        /// one wrapper.
        /// </summary>
        private readonly ThreadSafeObject<RowTag> currentRowTag;
        private readonly ThreadSafeObject<DataManagerUIData> uiData;
        private readonly ThreadSafeObject<Tuple<ChartSelectionList, bool>> pendingSelection;
        private readonly ThreadSafeObject<List<Support.PortfolioLoadForm.PortfolioItem>> pendingItems;
        private DataManagerAlert alert;
        private GridRow selectedRow2;
        private GridColumn indicatorColumn;
        private bool filterSessionTimes;
        private readonly int rowLimit;
        /// <summary>
        /// These concurrent maps give row tags and grid columns an integer position, and their
        /// lookups and inserts can run on different threads.
        /// </summary>
        private readonly ConcurrentDictionary<RowTag, int> rowIndexes;
        private readonly ConcurrentDictionary<GridColumn, int> columnIndexes;
        private readonly List<GridColumn> gridColumns;
        private DateTime lastRefresh;
        private readonly List<FrmBaseDOM> domForms;
        private int pendingCount2;
        private int pendingCount;
        private bool isLoading;
        private Guid sessionId;
        private System.Threading.Timer refreshTimer2;
        private readonly ThreadSafeBool isBusy2;
        private readonly ThreadSafeBool isClosing;
        /// <summary>
        /// Maps each ColumnId to its GridColumn. Because this is a Dictionary, a ColumnId has at
        /// most one column here.
        /// </summary>
        private readonly Dictionary<ColumnId, GridColumn> columnsByKey;
        private readonly int maxRows;
        private RowTag selectedRow;
        private System.Threading.Timer refreshTimer3;
        private TextBoxPriceControl priceTextBox2;
        private IContainer components2;
        private ToolStripMenuItem contextMenuItem;
        private ToolStripMenuItem contextMenuItem2;
        private ToolStripSeparator firstSeparator;
        private ToolStripMenuItem columnMenuItem2;
        private ToolStripSeparator separatorTop;
        private ToolStripMenuItem addPortfolioMenuItem;
        private ToolStripMenuItem exportMenuItem2;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem menuItemAdd;
        private ToolStripMenuItem contextMenuItem3;
        private ToolStripMenuItem menuItemAlerts;
        private ToolStripMenuItem menuItemNotes;
        private ToolStripSeparator separatorAfterNotes;
        private ToolStripMenuItem addColumnMenuItem;
        private ToolStripMenuItem menuItemPaste;
        private ToolStripMenuItem menuItemDelete;
        private ToolStripMenuItem brokerMenuItem;
        private ToolStripMenuItem menuItemClearSelection;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem menuItemPin;
        private ToolStripMenuItem colorMenuItem;
        private ToolStripMenuItem fontMenuItem;
        private ExpandableSplitter splitter;
        private LabelX statusLabel2;
        private ToolStripMenuItem copyItem;
        private Resources.DataManager.WatchlistFormState dataManagerState;

        #region Overriden properties

        /// <summary>
        /// Hiden inherited property
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Boolean FilterInSession
        {
            get
            {
                // The getter reads the backing field, while the setter passes the new value to
                // RefreshCharts and does not assign the field here.
                return filterSessionTimes;
            }
            set
            {
                RefreshCharts(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Boolean SupportRealMarketTrading
        {
            get
            {
                // The flag is read back from this menu item's visibility, which the setter changes
                // together with the other controls.
                return contextMenuItem.Visible;
            }

            set
            {
                // Setting true shows the trading menu items, splitter, main panel and layout panel
                // and expands the main panel. Setting false hides and collapses them all in the
                // same step.
                contextMenuItem.Visible = value;
                pasteMenuItem.Visible = value;
                splitter.Visible = value;
                expandablePanelMain.Expanded = value;
                expandablePanelMain.Visible = value;
                dataManagerState.LayoutPanel.Visible = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Boolean MicroChartVisible
        {
            get
            {
                // The lookup returns null when the grid has no micro chart column, and then the
                // chart counts as hidden. The result is cast to GridColumn only after that check.
                var mc = ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.MicroChart, null, 51, 'j');
                // adding check whether column is available
                if (mc == null)
                    return false;
                else
                    return ((GridColumn)mc).Visible;
            }
            set
            {
                var mc = ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.MicroChart, null, 93, '\u0004');
                // adding check whether column is available
                if (mc == null)
                    return;
                // Showing the column goes through ReorderColumns with the micro chart id, while
                // hiding only clears the column's Visible flag. A missing column makes the setter
                // return without changing anything.
                if (value)
                    ReorderColumns(ColumnId.MicroChart);
                else
                    ((GridColumn)mc).Visible = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal SuperGridControl GridControl
        {
            get
            {
                // Exposes the underlying symbol grid to code in the same assembly.
                return symbolGrid;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ChartGroup SelectedChartGroup //Must be override
        {
            get
            {
                return dataManagerState.ActiveChartGroup;
            }
            set
            {
                // The group is assigned before ApplyGroupColor is called, so the colour is
                // reapplied on every assignment, even when the same group is set again.
                dataManagerState.ActiveChartGroup = value;
                ApplyGroupColor();
            }
        }
        #endregion
        #endregion
    }
}
