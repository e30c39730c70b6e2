/*
 * Holds the state of the main ribbon window: references to its panels, menus, dock sites, ribbon
 * controls and status items, plus static members that all instances share. The Timer alias maps to
 * System.Threading.Timer rather than the Windows Forms timer.
 */
#region

using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Timer = System.Threading.Timer;

#endregion

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// These internal fields let other types in the same assembly reach the panels directly,
        /// and each one is null until it is assigned.
        /// </summary>
        internal ChartPanel5 chartPanel;
        internal OrderPanel TabHolder;
        internal ChartPanel6 ChartPanel;
        internal ToolbarPanel ToolbarView;
        internal AlertMenuState AlertButton;
        internal SidePanel AlertPanel;
        internal SettingsPanel2 gridPanel;
        internal SettingsPanel StrategyPanel;
        internal ChartPanel3 AccountPage;
        internal RibbonHelpPanel AccountPanel;
        internal AnalysisMenuType AnalysisMenu;
        internal GroupingPeriodMenu LogWriterHost;
        internal AlertsPanel2 AlertsHost;
        internal ChartPanel4 AccountsDetailsView;
        internal ApplicationMenuBar DataGroup;
        internal MonitorTab MonitorTabField;
        internal DockItemState ExportMenu;
        internal TradesPanel StrategyRibbon;
        internal FilterPanel FilterPanelHost;
        internal DataSourceModel AlertState;
        internal MenuBuilder MenuBuilderHost;
        internal CostImageHolder ChartSettings;
        private static string lastStatusText;
        internal AlertsPanel ChartPanel2;
        internal AnalyzerSettings CheckControls;
        internal ChartTypeHolder JournalHost;
        internal AlertPanel3 AlertView;
        internal ChartPanelHost AlertHost;
        internal DockState AlertCenterControl;
        internal CommandRegistry CointegrationHost;
        internal CommandState ViewSwitcherHost;
        /// <summary>
        /// Timer is aliased to System.Threading.Timer, so its callbacks run on thread-pool threads
        /// rather than on the UI thread.
        /// </summary>
        private Timer refreshTimer2;
        private ComparisonTabState CointegrationMonitorHost;
        internal ThemeState GridHost;
        internal ChartRenderer ChartRendererHost;
        internal ChartHost3 ArchiveTab;
        internal AlertPanel2 FooterPanelView;
        internal ExportFolderControl FolderItem;
        internal AnalysisPanel MonitorCommandHost;
        internal CointegrationMenuBinder LayoutItems;
        internal RecentFilesList RecentFilesHost;
        internal AboutPanel WorkspaceHost;
        internal ChartDockPanel ChartHost;
        internal AccessControlModel AccessControlHost;
        internal HelpButton LogViewer;

        /// <summary>
        /// Static readonly means one object is created for the type and shared by every form; the
        /// reference cannot be replaced, though its contents can change.
        /// </summary>
        internal static readonly ThreadSafeObject<string> SharedState = new ThreadSafeObject<string>();
        /// <summary>
        /// One dictionary for the whole process maps each form instance to an int, and
        /// ConcurrentDictionary lets several threads read and update entries without extra locking.
        /// </summary>
        internal static readonly ConcurrentDictionary<MainRibbonForm, int> FormRefCounts = new ConcurrentDictionary<MainRibbonForm, int>();
        /// <summary>
        /// Static and writable, so it refers to at most one form at a time across the process, and
        /// each new assignment replaces the previous one.
        /// </summary>
        internal static MainRibbonForm Instance;
        private static MainRibbonForm Instance2;
        private string pendingTitle;
        /// <summary>
        /// Readonly, so it can be set only in its declaration or in a constructor; a HandleRef
        /// keeps its wrapper object reachable while the handle is passed to native code.
        /// </summary>
        internal readonly HandleRef WindowHandle;
        internal int ActiveTabIndex;
        private Control activeControl;

        /// <summary>
        /// IsLoaded and isLoaded differ only in case and are separate fields, as are isBusy2 and
        /// the thread-safe isBusy below.
        /// </summary>
        internal bool IsLoaded;
        private bool isLoaded;
        private bool isBusy2;

        private DockContainerItem dockContainerItem;
        private int retryCount;
        private BacktestGridView sessionState;
        private IxroLio.IcebergExtensionsManager extensionsManager;

        private Timer refreshTimer;
        private string statusText;
        /// <summary>
        /// Created when the form is constructed and, being readonly, cannot be replaced outside a
        /// constructor.
        /// </summary>
        private readonly ThreadSafeBool isBusy = new ThreadSafeBool();
        /// <summary>
        /// The array has exactly 12 slots, indexes 0 to 11, and each element stays null until a tab
        /// item is stored in it.
        /// </summary>
        private readonly RibbonTabItem[] ribbonTabs = new RibbonTabItem[12];
        private IContainer components;
        private RibbonControl ribbonControl;
        private ApplicationButton appButton;
        public Nevron.UI.WinForm.Controls.NComboBoxCommand SymbolCommand;
        public Nevron.UI.WinForm.Controls.NComboBoxCommand ViewCommand;
        private ComboItem selectedComboItem;
        public LabelItem StatusLabel;
        private ImageList iconList;
        private DockContainerItem dockItem;
        private DockSite leftDockSite;
        private DockSite dockSite;
        private DockSite bottomDockSite;
        private ItemContainer itemContainer;
        private ContextMenuStrip ContextMenu;
        private ProgressBarItem ProgressBar;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem helpMenuItem;
        private ItemContainer toolsContainer;
        private StyleManagerAmbient styleManager;
        private TextBoxItem searchBox;
        internal ProgressBarItem LoadProgress;
        private ProgressStatusPanel contentPanel;
        private WatchlistSettingsPanel.MainFormState ActiveGroupState;
    }
}
