/*
 * Builds the main ribbon window in one constructor. It first creates dozens of panel and host
 * objects and resets the shared AppState collections. It then runs the designer setup, creates the
 * window handle early, wires form and docking events, and calls a long fixed sequence of
 * ribbon-building steps. Each of those steps has its own try/catch, so a failing step is logged
 * and the rest still run. Finally it configures the search box and quick access toolbar, reloads
 * scripts, restores the saved window placement and starts a one-second timer, and its finally
 * block registers the form in FormRefCounts.
 */
using calneVo;
using jallaLix;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.UserControls;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Methods
        public MainRibbonForm()
        {
            // All host objects are assigned before InitializeComponent and the ribbon builders.
            // Later steps read their properties (for example GridHost.SmileTab and
            // WorkspaceHost.ActionBar), so these assignments have to come first.
            chartPanel = new ChartPanel5();
            TabHolder = new OrderPanel();
            ChartPanel = new ChartPanel6();
            ToolbarView = new ToolbarPanel();
            AlertButton = new AlertMenuState();
            AlertPanel = new SidePanel();
            gridPanel = new SettingsPanel2();
            StrategyPanel = new SettingsPanel();
            AccountPage = new ChartPanel3();
            AccountPanel = new RibbonHelpPanel();
            AnalysisMenu = new AnalysisMenuType();
            LogWriterHost = new GroupingPeriodMenu();
            AlertsHost = new AlertsPanel2();
            AccountsDetailsView = new ChartPanel4();
            DataGroup = new ApplicationMenuBar();
            MonitorTabField = new MonitorTab();
            ExportMenu = new DockItemState();
            this.StrategyRibbon = new TradesPanel();
            FilterPanelHost = new FilterPanel();
            AlertState = new DataSourceModel();
            MenuBuilderHost = new MenuBuilder();
            ChartSettings = new CostImageHolder();
            ChartPanel2 = new AlertsPanel();
            CheckControls = new AnalyzerSettings();
            JournalHost = new ChartTypeHolder();
            AlertView = new AlertPanel3();
            AlertHost = new ChartPanelHost();
            AlertCenterControl = new DockState();
            CointegrationHost = new CommandRegistry();
            ViewSwitcherHost = new CommandState();
            // The initializing flag is raised partway through the host creation, and nothing in
            // this constructor lowers it again.
            AppState.IsInitializing = true;
            CointegrationMonitorHost = new ComparisonTabState();
            GridHost = new ThemeState();
            ChartRendererHost = new ChartRenderer();
            ArchiveTab = new ChartHost3();
            FooterPanelView = new AlertPanel2();
            FolderItem = new ExportFolderControl();
            MonitorCommandHost = new AnalysisPanel();
            LayoutItems = new CointegrationMenuBinder();
            RecentFilesHost = new RecentFilesList();
            WorkspaceHost = new AboutPanel();
            ChartHost = new ChartDockPanel();
            AccessControlHost = new AccessControlModel();
            LogViewer = new HelpButton();
            // Guid.Empty is the starting value for the current chart id, held in a thread-safe
            // wrapper rather than a plain field.
            AppState.CurrentChartId = new ThreadSafeObject<Guid>(Guid.Empty);
            // Each constructed form gets a fresh session id.
            AppState.SessionId = Guid.NewGuid();
            // These shared AppState collections are replaced with new empty instances, so anything
            // they held before this form was built is dropped.
            AppState.FeedSubscriptions = new Dictionary<IDataFeed, int>();
            statusText = string.Empty;
            AppState.OpenChartIds = new List<Guid>();
            isBusy = new ThreadSafeBool(false);
            // The dock item counters use a ConcurrentDictionary, so they can be updated from more
            // than one thread.
            AppState.DockItemCounts = new ConcurrentDictionary<DockContainerItem, int>();

            // Everything past field setup sits in one try block. An exception that escapes the
            // inner guards is logged and the constructor returns normally, leaving the form only
            // partly built, while the finally block still registers it.
            try
            {
                // Creates the designer controls used below, such as ribbonControl, iconList,
                // StatusLabel and searchBox.
                InitializeComponent();

                Sidebar.ctlSidebarStrategy.InitStrategy((Control)this);
                // Forces the native window to exist before its Handle is wrapped below, and before
                // the form has ever been shown.
                if (!IsHandleCreated)
                    CreateHandle();

                // A HandleRef pairs the handle with this form, so the form stays reachable while
                // the handle is passed to native calls.
                WindowHandle = new HandleRef(this, Handle);

                // Stores the managed id of the constructing thread in ActiveTabIndex. The value is
                // a thread id, not an index.
                ActiveTabIndex = Thread.CurrentThread.ManagedThreadId;

                // Kept hidden while the ribbon is assembled and scripts are loaded; it is made
                // visible again only after that work.
                Visible = false;
                StatusLabel.Text = string.Empty;
                // Close cleanup and first-show handling are attached here; Shown fires the first
                // time the form is displayed.
                this.FormClosed += HandleFormClosed;

                this.Shown += HandleFormLoad;

                // The 22 images are added in a fixed order, so each one's index in iconList is its
                // position in this sequence. Any code that picks these images by index depends on
                // that order.
                this.iconList.Images.Add(frmMainImages.Image01());
                this.iconList.Images.Add(frmMainImages.Image02());
                this.iconList.Images.Add(frmMainImages.Image03());
                this.iconList.Images.Add(frmMainImages.Image04());
                this.iconList.Images.Add(frmMainImages.Image05());
                this.iconList.Images.Add(frmMainImages.Image06());
                this.iconList.Images.Add(frmMainImages.Image07());
                this.iconList.Images.Add(frmMainImages.Image08());
                this.iconList.Images.Add(frmMainImages.Image09());
                this.iconList.Images.Add(frmMainImages.Image10());
                this.iconList.Images.Add(frmMainImages.Image11());
                this.iconList.Images.Add(frmMainImages.Image12());
                this.iconList.Images.Add(frmMainImages.Image13());
                this.iconList.Images.Add(frmMainImages.Image14());
                this.iconList.Images.Add(frmMainImages.Image15());
                this.iconList.Images.Add(frmMainImages.Image16());
                this.iconList.Images.Add(frmMainImages.Image17());
                this.iconList.Images.Add(frmMainImages.Image18());
                this.iconList.Images.Add(frmMainImages.Image19());
                this.iconList.Images.Add(frmMainImages.Image20());
                this.iconList.Images.Add(frmMainImages.Image21());
                this.iconList.Images.Add(frmMainImages.Image22());
                // The shared docking manager reports active container changes to this form.
                AppState.DockingLayouts.ActiveDockContainerChanged += new ActiveDockContainerChangedEventHandler(this.OnActiveDockContainerChanged);

                // Handle when the startpage / container / tab is closed...
                AppState.DockingLayouts.DockTabClosing += new DockTabClosingEventHandler(this.OnDockTabClosing2);

                // The closed event goes to OnDockTabClosing, while the closing event above goes to
                // OnDockTabClosing2.
                AppState.DockingLayouts.DockTabClosed += OnDockTabClosing;
                AppState.DockingLayouts.BarDock += this.ApplyBarStyles;
                // Docking and drag-and-drop are turned on for the shared docking layouts.
                AppState.DockingLayouts.AllowDocking = true;
                AppState.DockingLayouts.AllowDrop = true;
                // The search box goes onto the quick access toolbar here and is also added to the
                // ribbon items after the builders run.
                ribbonControl.QuickToolbarItems.Add(searchBox);

                // Each builder is wrapped on its own, so an exception is logged to the main logger
                // and the next builder still runs. The call order is fixed by this sequence, and
                // any dependency between builders rests on it.
                try
                {
                    BuildRibbonMenu();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    InitializeRibbon();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    InitializeRibbon5();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    InitializeRibbon3();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon11();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs4();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonItems();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon17();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon12();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon15();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs9();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon18();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon2();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs11();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonLayout();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs6();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    // Same guard as the builders around it: a failure here leaves the other tabs
                    // untouched.
                    AddPortfolioTab();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs5();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon10();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon5();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs7();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon14();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon8();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    // Still inside the guarded sequence; a failure here skips only this step.
                    InitializeRibbonTabs();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonContent();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs8();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    InitializeRibbon2();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon13();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildOverviewTab();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildSettingsTab();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonLayout2();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildPageTabs();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon19();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon4();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon6();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon7();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    InitializeRibbon4();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon3();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbon16();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs3();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    BuildRibbonTabs10();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }
                try
                {
                    // Last guarded builder; the steps after it run without their own try/catch.
                    BuildRibbonTabs2();
                }
                catch (Exception ex) { Logger.Main.Error(ex); }

                // Collects seven tab items exposed by the hosts, in this order. GridHost.SmileTab
                // is the one selected as the first tab further down.
                ribbonTabs = new RibbonTabItem[] { GridHost.SmileTab, ArchiveTab.SettingsTab, TabHolder.RibbonTab, WorkspaceHost.StrategyTab, chartPanel.RibbonTab, LogViewer.ParentTab, AlertButton.RibbonTab };
                this.ribbonControl.Items.Add(searchBox);
                ((BaseItem)searchBox).Visible = UserInfo.Admin;
                // Key release in the search box is routed to HandleKeyDown.
                searchBox.KeyUp += new KeyEventHandler(HandleKeyDown);
                ((BaseItem)searchBox).MouseEnter += FocusSymbolTextBox;
                ((BaseItem)searchBox).LostFocus += ResetItemText;
                // This builder is not individually guarded. If it throws, control jumps to the
                // outer catch and every later step is skipped, including making the form visible
                // and starting the timer.
                BuildRibbon9();
                // The extensions manager is built on the action bar and item host of
                // WorkspaceHost, which must already exist by this point.
                extensionsManager = new IcebergExtensionsManager(WorkspaceHost.ActionBar, WorkspaceHost.ItemHost);
                LoadFormIcon();
                beeUI.RibbonAutoTooltips.SetAutoTooltips(this.ribbonControl);
                // Both sides of the quick access toolbar customize dialog are hooked: the shared
                // click handler runs before it opens and OnQatCustomize runs after it closes.
                this.ribbonControl.BeforeQatCustomizeDialog += new QatCustomizeDialogEventHandler(ClickHandlers.Instance.OnQatCustomizeDialogShown);
                this.ribbonControl.AfterQatCustomizeDialog += new QatCustomizeDialogEventHandler(this.OnQatCustomize);
                // The initial tab is selected before SelectedRibbonTabChanged is subscribed, so
                // this first selection does not invoke OnFormLoadCheck.
                this.ribbonControl.SelectedRibbonTabItem = GridHost.SmileTab;
                this.ribbonControl.SelectedRibbonTabChanged += new EventHandler(this.OnFormLoadCheck);
                // The account mode picture is collapsed to zero size and hidden.
                AppState.AccountModePicture.Width = 0;
                AppState.AccountModePicture.Height = 0;
                AppState.AccountModePicture.Visible = false;
                ((BaseItem)this.ProgressBar).Visible = beeSettings.brameDor.StatusBar.Queues;
                ((BaseItem)AppState.LockWindowStatus).Visible = ((BaseItem)this.ProgressBar).Visible;
                // A saved toolbar layout is applied only when the stored string is non-empty;
                // otherwise the designer layout stays.
                String qatLayout = beeSettings.brameDor.Window.QATLayout;
                if (!String.IsNullOrEmpty(qatLayout))
                    this.ribbonControl.QatLayout = qatLayout;
                ShowDockPanel();
                this.StatusLabel.Text = String.Empty;
                // Refreshes the ribbon with no control given and the flag false.
                UpdateRibbonForControl(null, false);
                // The three reloads and InitializeIndicators share one guard, so a failure in any
                // of them skips the rest of this group. The error is logged and construction
                // continues.
                try
                {
                    EditorFileList.ReloadAlerts();
                    EditorFileList.ReloadExperts();
                    EditorFileList.ReloadSignals();
                    this.InitializeIndicators();
                }
                catch (Exception ex)
                {
                    Logger.Main.Error((object)"Errore caricamento script", ex);
                }
                // The form becomes visible only once the ribbon, docking and scripts are in place.
                Visible = true;
                // A saved maximized state wins. Otherwise the saved position and size are tried,
                // and if they can't be used a default centered size is applied.
                if (beeSettings.brameDor.Window.State == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                    Boolean validatedPosition = false;
                    Object wp = beeSettings.brameDor.Window.Position;
                    Object ws = beeSettings.brameDor.Window.Size;
                    // Position and size are stored as objects. A value that is not a string
                    // becomes null through "as", and then the default placement is used.
                    if (!String.IsNullOrEmpty(wp as String) && !String.IsNullOrEmpty(ws as String))
                    {
                        // Both conversions yield nullable results; if either fails,
                        // validatedPosition stays false and the default placement runs.
                        Point? Position = ((String)wp).ToPoint();
                        Size? Size = ((String)ws).ToSize();
                        if (Position.HasValue && Size.HasValue)
                        {
                            validatedPosition = true;
                            // Both corners are checked against the working area of the screen that
                            // contains the saved top-left point. For example, position (100,50)
                            // and size 800x600 give a lower corner of (900,650); on a 1920x1040
                            // area at the origin both corners fit, so the saved bounds are
                            // restored. With size 2000x600 the lower corner (2100,650) falls
                            // outside, so the form fills that working area and is maximized.
                            Rectangle currentScreen = Screen.GetWorkingArea(Position.Value);
                            Point lowerpoint = new Point(Position.Value.X + Size.Value.Width, Position.Value.Y + Size.Value.Height);
                            if (currentScreen.Contains(Position.Value) && currentScreen.Contains(lowerpoint))
                            {
                                this.Location = Position.Value;
                                this.Size = Size.Value;
                            }
                            else
                            {
                                this.Location = currentScreen.Location;
                                this.Size = currentScreen.Size;
                                WindowState = FormWindowState.Maximized;
                            }
                        }
                    }
                    // The fallback is 1024x768, centered using the working area's width and
                    // height. On a 1920x1040 area this gives location ((1920-1024)/2,
                    // (1040-768)/2) = (448,136).
                    if (!validatedPosition)
                    {
                        Rectangle currentScreen = Screen.FromControl(this).WorkingArea;
                        this.Size = new Size(1024, 768);
                        this.Location = new Point((currentScreen.Width - this.Size.Width) / 2, (currentScreen.Height - this.Size.Height) / 2);
                    }
                }
                // A System.Threading.Timer calls StartRefreshTimer on a thread-pool thread after
                // one second and then every second. The callback does not run on the UI thread.
                refreshTimer = new System.Threading.Timer(StartRefreshTimer, null, 1000, 1000);
            }
            catch (Exception ex)
            {
                // Any exception not caught by an inner guard ends construction here after being
                // logged.
                Logger.Main.Error(ex);
            }
            finally
            {
                // Runs in the finally block, even after a failure. The form is added to
                // FormRefCounts with value 1 if it is absent; otherwise the value comes from
                // ClickHandlers.Instance.GetDefaultRank.
                FormRefCounts.AddOrUpdate(this, 1, ClickHandlers.Instance.GetDefaultRank);
            }
        }
        #endregion
    }
}
