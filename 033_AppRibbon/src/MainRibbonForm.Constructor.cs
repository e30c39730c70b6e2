/*
 * Builds the application's main ribbon window in one long constructor. It first creates the panel
 * and state objects that later steps read, then runs InitializeComponent, hooks form and DotNetBar
 * dock-manager events and fills the settings image list. Next it runs a fixed series of
 * ribbon-building methods, each in its own try/catch, so a step that throws is logged and the rest
 * still run. Afterwards it gathers the main tabs, puts the search box back, applies saved layout
 * and window placement, shows the form and starts a one-second refresh timer; the finally block
 * registers the form in InstanceCounts.
 */
namespace App.Ribbon {
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using calneVo;
    using brameDor.Resources.Forms;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls;
    using brameDor.Resources.UserControls.Sidebar;

    internal sealed partial class MainRibbonForm : RibbonForm {
        /// <summary>
        /// Every collaborator object is created before InitializeComponent and before the build
        /// steps run. This way the tab array built near the end can read members such as
        /// AccountFields.Tab even when the step meant to fill that panel threw.
        /// </summary>
        public MainRibbonForm() {
            // settingsPanel has to exist first, because the lines below set its ItemId, ItemIds,
            // IsRunning and ItemDocks, and the image loading later reads its imageList.
            this.settingsPanel = new frmStrategySettings.RibbonItems();
            this.ChartPanel3 = new SidebarPanel();
            this.ChartPanel2 = new ChartPanel4();
            this.ChartGroup = new AlertPanelItem();
            this.RiskPanel = new ChartPanel6();
            this.ChartPanel = new ChartPanel5();
            this.AnalyzerBar = new AlertsPanel2();
            this.AlertsPanel = new ChartPanel7();
            this.OptionsPanel = new GridState();
            this.ChartMenuItem = new ActiveStrategyController();
            this.ChartsPanel = new AlertPanel4();
            this.ButtonGroup = new NewsPanel();
            this.AlertView = new AlertPanel5();
            this.LogHost2 = new GroupingMenuButton();
            this.ActiveStateHolder = new ActiveState();
            this.BarStatus = new NewsPanel2();
            this.AlertPane = new AlertPanel8();
            this.AccountBar2 = new AccountPanel();
            this.LogView = new AlertPanel7();
            this.NewsGroup = new SettingsPanel();
            this.AlertPanel2 = new AlertSection();
            this.AlertList = new AlertPanel6();
            this.ButtonGroupItem = new ButtonGroup3();
            this.PaletteButtonGroup = new ItemCollection();
            this.BacktestPanel = new AboutButtonItem();
            this.Contract = new ContractPicker();
            this.AlertFields = new AlertsBarType();
            this.AlertView2 = new AlertPanel3();
            this.ButtonRefresh = new PortfolioPanel();
            this.LogHost = new LogPanel();
            this.AccountInfo = new AccountTile();
            this.AccountBar = new AccountBarControl();
            this.ActiveView = new AlertPanelHost();
            this.AboutTabPanel = new AboutPanelState();
            this.isRefreshing = true;
            this.refreshState = new RefreshState();
            this.AccountFields = new ChartOptions();
            this.Backtest = new BacktestView();
            this.ImportPanel = new ChartOptions2();
            this.AboutPage = new AboutTab();
            this.ChartGallery = new ChartGalleryControl();
            this.AlertPanel = new AlertItemHolder();
            this.Chart = new AccountSection();
            this.sessionState = new ActionSet();
            this.ChartStatePanel = new ChartStateControl();
            this.BrokerPanel = new BrokerPanelState();
            this.AlertDock = new AlertView3();
            this.ChartHost = new ChartHostPanel();
            this.DataItems = new DataGroup();
            this.sessionId = new calneVo.ThreadSafeObject<Guid>(Guid.Empty);
            this.settingsPanel.ItemId = brameDor.frmAbout.CreateGuid('Ǝ', 500);
            // Unlike ItemDocks a few lines below, this is a plain Dictionary with no locking of
            // its own. Any access from the thread-pool timer callback started at the end of the
            // constructor would need outside synchronization.
            this.feedCounts = new Dictionary<DataFeed.IDataFeed, int>();
            this.statusText = string.Empty;
            this.settingsPanel.ItemIds = new List<Guid>();
            // IsRunning and ItemDocks use thread-safe types. The refresh timer created at the end
            // of the constructor calls back on thread-pool threads, not the UI thread, so shared
            // flags and maps can be touched from both.
            this.settingsPanel.IsRunning = new ThreadSafeBool(false);
            this.settingsPanel.ItemDocks = new ConcurrentDictionary<DockContainerItem, int>();
            // This outer try covers everything not guarded by the per-step blocks, such as
            // InitializeComponent, image loading, event wiring and window placement. If any of
            // these throws, the error is logged and the constructor returns normally with a partly
            // set-up form and no refresh timer.
            try {
                this.InitializeComponent();
                RibbonIcebergStrategyVolatilityIndex.RefreshControl<Control>(this, 'o', 0);
                // The handle is created explicitly when the helper reports the control not ready.
                // The next line reads this.Handle for the HandleRef, which keeps the form
                // reachable by the garbage collector while the raw handle is in use.
                if (!Common.IsControlReady<Control>(this, 'ȿ', 526)) {
                    this.CreateHandle();
                }
                this.WindowHandle = new HandleRef(this, this.Handle);
                this.RefreshCount = StrategyForm.ConnectWorkerThread<Thread>(ctlWeb.GetCurrentThread(367, 343), 776, 813);
                // The form is hidden while the ribbon is built and is only made visible again just
                // before the saved window state is applied, so the user does not see the ribbon
                // being assembled.
                RibbonOverSpreadScanner.SetControlVisible<Control>(this, false, 733, 667);
                frmOldFileFormatNotification.SetLabelSymbol<string, LabelItem>(this.StatusLabel, string.Empty, '\u0307', 826);
                ctlWeb.AddFormClosedHandler<Form, FormClosedEventHandler>(this, new FormClosedEventHandler(OnFormClosed), 110, 80);
                RibbonApps.AddFormEventHandler<Form, EventHandler>(this, new EventHandler(RegisterInstance), 453, 'Ǵ');

                // Each line adds one bitmap to the collection returned for
                // settingsPanel.imageList. The order of these Add calls sets the position each
                // bitmap gets, so anything that picks these images by index will shift if lines
                // are inserted, removed or reordered.
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 309, 'Ů').Add(frmMainImages.LoadBitmapResource18());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 609, 'Ⱥ').Add(frmMainImages.LoadBitmapResource11());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 940, 'Ϸ').Add(frmMainImages.LoadBitmapResource19());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 707, 'ʘ').Add(frmMainImages.LoadBitmapResource23());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 730, 'ʁ').Add(frmMainImages.LoadBitmapResource02());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 215, '\u008C').Add(frmMainImages.LoadBitmapResource13());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 236, '·').Add(frmMainImages.LoadBitmapResource17());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 919, 'ό').Add(frmMainImages.LoadBitmapResource21());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 265, 'Œ').Add(frmMainImages.LoadBitmapResource28());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 293, 'ž').Add(frmMainImages.LoadBitmapResource07());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 946, 'ϩ').Add(frmMainImages.LoadBitmapResource09());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 917, 'ώ').Add(frmMainImages.LoadBitmapResource12());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 388, 'ǟ').Add(frmMainImages.LoadBitmapResource16());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 869, '\u033E').Add(frmMainImages.LoadBitmapResource01());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 334, 'ĕ').Add(frmMainImages.LoadBitmapResource24());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 854, '\u030D').Add(frmMainImages.LoadBitmapResource27());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 527, 'ɔ').Add(frmMainImages.LoadBitmapResource25());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 545, 'ɺ').Add(frmMainImages.LoadBitmapResource29());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 393, 'ǒ').Add(frmMainImages.LoadBitmapResource20());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 717, 'ʖ').Add(frmMainImages.LoadBitmapResource22());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 962, 'Ι').Add(frmMainImages.LoadBitmapResource26());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 595, 'Ȉ').Add(frmMainImages.LoadBitmapResource30());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 576, 'ț').Add(frmMainImages.LoadBitmapResource08());
                RibbonOverSpreadScanner.GetImageCollection<ImageList>(settingsPanel.imageList, 398, 'Ǖ').Add(frmMainImages.LoadBitmapResource04());

                // Dock-manager handlers are attached before the build steps run, so dock
                // containers or tabs created or closed by those steps already raise
                // OnActiveDockContainerChanged, OnDockTabClosing2 and OnDockTabClosing.
                RibbonIcebergStrategyVolatilityIndex.AddDockContainerChangedHandler<DotNetBarManager, ActiveDockContainerChangedEventHandler>(barManager, new ActiveDockContainerChangedEventHandler(OnActiveDockContainerChanged), 493, 'ǥ');
                LanguageSettingsPanel.AddDockTabClosingHandler<DotNetBarManager, DockTabClosingEventHandler>(barManager, new DockTabClosingEventHandler(OnDockTabClosing2), 1003, 993);
                RibbonFile.AddDockTabClosedHandler<DockTabClosingEventHandler, DotNetBarManager>(barManager, new DockTabClosingEventHandler(OnDockTabClosing), 882, 781);
                RibbonIcebergStrategyVolatilitySkew.AddBarManagerEventHandler<DotNetBarManager, EventHandler>(barManager, new EventHandler(ApplyBarSettings), 289, 293);
                brameDor.frmAbout.SetShowToolTips<DotNetBarManager>(barManager, true, 919, 932);
                ProgressPanel.SetDockCtrlTabKey<DotNetBarManager>(barManager, true, 687, 677);
                // The search box is taken out of the ribbon's item collection here and added back
                // only after all build steps have run. That leaves it after every item those steps
                // add.
                brameDor.Resources.Forms.frmMain.RemoveSubItem<SubItemsCollection, BaseItem>(brameDor.frmAbout.GetRibbonItems<RibbonControl>(ribbonControl, 986, 1014), searchBox, 'ʔ', 706);

                // Each build step is isolated. An exception is logged with its own pair of
                // arguments and the next step still runs, so one broken tab cannot stop the rest
                // of the ribbon from being built. The order below is the order the steps run, and
                // a later step may rely on what an earlier one created.
                try { BuildRibbonMenu(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(884, 824), ex, 82, 31); }
                try { InitializeRibbon4(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(723, 671), ex, 731, 662); }
                try { BuildRibbon10(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(479, 403), ex, 958, 1011); }
                try { BuildRibbon18(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(450, 398), ex, 737, 684); }
                try { LoadRibbonItems(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(573, 625), ex, 364, 289); }
                try { InitializeRibbon(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(475, 407), ex, 832, 781); }
                try { BuildRibbon5(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(116, 56), ex, 775, 842); }
                try { BuildRibbonTabs14(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(306, 382), ex, 758, 699); }
                try { BuildRibbon19(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(786, 862), ex, 918, 987); }
                try { BuildRibbon11(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(630, 570), ex, 519, 586); }
                try { BuildRibbonTabs8(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(203, 135), ex, 720, 669); }
                try { BuildRibbonTabs12(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(293, 361), ex, 501, 440); }
                try { BuildRibbon16(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(555, 615), ex, 75, 6); }
                try { BuildRibbon8(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(175, 227), ex, 901, 968); }
                try { BuildRibbonTabs3(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(372, 312), ex, 166, 235); }
                try { InitializeRibbon2(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(627, 575), ex, 235, 166); }
                try { BuildRibbonTabs(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(114, 62), ex, 928, 1005); }
                try { CreatePortfolioTab(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(614, 554), ex, 948, 1017); }
                try { InitializeRibbonMenus(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(658, 734), ex, 959, 1010); }
                try { BuildRibbon14(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(476, 400), ex, 350, 275); }
                try { BuildRibbonItems2(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(430, 482), ex, 967, 906); }
                try { BuildRibbonTabs2(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(441, 501), ex, 272, 349); }
                try { BuildRibbon13(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(964, 904), ex, 1001, 932); }
                try { BuildMontecarloTab(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(984, 916), ex, 697, 756); }
                try { BuildRibbonTabs6(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(356, 296), ex, 781, 832); }
                try { BuildRibbonTabs5(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(329, 261), ex, 192, 141); }
                try { BuildHedgingTab(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(922, 982), ex, 313, 372); }
                try { BuildRibbonTabs10(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(503, 443), ex, 154, 215); }
                try { BuildRibbon15(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(761, 693), ex, 342, 283); }
                try { BuildRibbon12(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(106, 38), ex, 404, 473); }
                try { BuildRibbonTabs9(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(835, 783), ex, 439, 506); }
                try { BuildRibbonContent(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(311, 379), ex, 287, 338); }
                try { InitializeRibbon5(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(685, 737), ex, 376, 309); }
                try { BuildConversionTab(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(667, 727), ex, 203, 134); }
                try { BuildRibbon4(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(227, 175), ex, 372, 313); }
                try { BuildRibbon3(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(40, 100), ex, 877, 800); }
                try { BuildRibbon9(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(510, 434), ex, 302, 355); }
                try { InitializeRibbon3(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(156, 208), ex, 268, 321); }
                try { BuildRibbon6(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(228, 168), ex, 906, 967); }
                try { BuildRibbon17(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(499, 447), ex, 714, 647); }
                try { BuildRibbon7(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(45, 97), ex, 502, 443); }
                try { BuildRibbonTabs7(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(611, 559), ex, 638, 563); }
                try { BuildRibbon2(); }
                catch (Exception ex) { ChartSizeHelper.LogError<zalneBex.Logger, Exception>(chartBacktest.GetLogger(929, 1005), ex, 424, 485); }
                // The last four steps log straight to zalneBex.Logger.Main instead of going
                // through ChartSizeHelper.LogError. A failure there is still logged and skipped in
                // the same way.
                try { InitializeRibbon6(); }
                catch (Exception ex) { zalneBex.Logger.Main.Error(ex); }
                try { BuildRibbon(); }
                catch (Exception ex) { zalneBex.Logger.Main.Error(ex); }
                try { BuildRibbonTabs13(); }
                catch (Exception ex) { zalneBex.Logger.Main.Error(ex); }
                try { BuildRibbonTabs4(); }
                catch (Exception ex) { zalneBex.Logger.Main.Error(ex); }

                // The seven tabs are read from panel objects created at the top of the
                // constructor. A step that threw may have left its panel's tab unset.
                this.ribbonTabs = new RibbonTabItem[] { AccountFields.Tab, ImportPanel.RibbonTab, ChartPanel2.ScannerTab, BrokerPanel.Tab, ChartPanel3.ChartTab, DataItems.ReportTab, ChartPanel.TweetTab };
                ribbonControl.Items.Add(searchBox);
                // The search box is shown only when calneVo.UserInfo.Admin is true. Its key, mouse
                // and focus handlers are attached either way, so they stay in place if visibility
                // changes later.
                searchBox.Visible = calneVo.UserInfo.Admin;
                searchBox.KeyUp += OnItemKeyDown;
                searchBox.MouseEnter += OnItemFocusRequested;
                searchBox.LostFocus += OnItemTextRefresh;
                // Item building, the extensions manager and the group image come after the tab
                // array and search box. IcebergExtensionsManager is given BrokerPanel.Bar and
                // BrokerPanel.Container, so it needs the build steps to have run first.
                this.BuildRibbonItems();
                this.extensionsManager = new IxroLio.IcebergExtensionsManager(BrokerPanel.Bar, BrokerPanel.Container);
                this.ApplyGroupImage();

                beeUI.RibbonAutoTooltips.SetAutoTooltips(ribbonControl);
                // The shared handler runs before the quick-access-toolbar customize dialog opens,
                // and this form's OnQatCustomize runs after it closes.
                ribbonControl.BeforeQatCustomizeDialog += EventHandlers.Shared.OnQatCustomize;
                ribbonControl.AfterQatCustomizeDialog += this.OnQatCustomize;

                // The start tab is selected before SelectedRibbonTabChanged is subscribed. Because
                // of this, the initial selection does not call OnOpenStrategyRequested; swapping
                // these two lines would run that handler during construction.
                ribbonControl.SelectedRibbonTabItem = this.AccountFields.Tab;
                ribbonControl.SelectedRibbonTabChanged += this.OnOpenStrategyRequested;

                // Besides being hidden, actionButton is given zero width and height, so it takes
                // no room in whatever layout contains it.
                actionButton.Width = 0;
                actionButton.Height = 0;
                actionButton.Visible = false;

                // The secondary progress bar copies the visibility of loadProgress, and both
                // follow the saved StatusBar.Queues setting.
                loadProgress.Visible = beeSettings.brameDor.StatusBar.Queues;
                progressBarSecondary.Visible = loadProgress.Visible;

                // The pattern match skips any non-string value and the inner check skips null or
                // empty text. In either case the ribbon keeps the quick-access-toolbar layout it
                // already has.
                if (beeSettings.brameDor.Window.QATLayout is string qatLayout)
                    if (!string.IsNullOrEmpty(qatLayout))
                        ribbonControl.QatLayout = qatLayout;

                this.UpdateDockContainers();
                this.StatusLabel.Text = string.Empty;
                ApplyControlRibbon(null, false);
                // The editor lists reload in this order, then the indicator menus are built. If
                // one call throws, the calls after it in this block are skipped, but construction
                // goes on.
                try {
                    jallaLix.EditorFileList.ReloadAlerts();
                    jallaLix.EditorFileList.ReloadExperts();
                    jallaLix.EditorFileList.ReloadSignals();
                    InitializeIndicatorMenus();
                } catch (Exception ex) {
                    zalneBex.Logger.Main.Error(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041878, 'X', typeof(ChartImageMarker), 7), ex);
                }

                // The form is shown before WindowState, Location and Size are set from saved
                // settings, so those changes apply to a visible window.
                Visible = true;

                // The saved state is compared as an int with FormWindowState.Maximized. Any other
                // stored value, including Minimized, opens the window in the Normal state.
                if (beeSettings.brameDor.Window.State == ((int)FormWindowState.Maximized)) {
                    WindowState = FormWindowState.Maximized;
                } else {
                    WindowState = FormWindowState.Normal;

                    // restore turns true as soon as both saved strings parse, even when the saved
                    // rectangle is then rejected and the window maximized. The centered 1024×768
                    // default is used only when a setting is missing, empty or unparseable.
                    bool restore = false;
                    object position = beeSettings.brameDor.Window.Position;
                    object size = beeSettings.brameDor.Window.Size;
                    if (!string.IsNullOrEmpty(position as string) && !string.IsNullOrEmpty(size as string)) {
                        var p = brameDor.MethodExtensions.ToPoint((string)position);
                        var s = brameDor.MethodExtensions.ToSize((string)size);
                        if (p.HasValue && s.HasValue) {
                            restore = true;
                            // GetWorkingArea finds the monitor for the saved top-left corner. The
                            // window is restored only if both that corner and the bottom-right
                            // corner lie inside the working area. For example, with a working area
                            // of 0,0,1920×1040 and a saved 100,50 and 1200×800, the corner
                            // 1300,850 is inside and the window is restored; a saved 1900×1000
                            // gives 2000,1050, which is outside, so the window is maximized on
                            // that monitor.
                            var screen = Screen.GetWorkingArea(p.Value);
                            var distance = new Point(p.Value.X + s.Value.Width, p.Value.Y + s.Value.Height);
                            // Rectangle.Contains leaves out the right and bottom edges. A saved
                            // window exactly the size of the working area at its origin therefore
                            // puts its corner just outside and is maximized rather than restored.
                            if ((screen.Contains(p.Value)) && (screen.Contains(distance))) {
                                Location = p.Value;
                                Size = s.Value;
                            } else {
                                Location = screen.Location;
                                Size = screen.Size;
                                WindowState = FormWindowState.Maximized;
                            }
                        }
                    }

                    if (!restore) {
                        // The default window is centered with integer division on the working
                        // area's width and height. For 1920×1040 this gives (1920−1024)/2 = 448
                        // and (1040−768)/2 = 136, so the window sits at 448,136. A working area
                        // smaller than 1024×768 gives a negative coordinate.
                        var screen = Screen.FromControl(this).WorkingArea;
                        Size = new Size(1024, 768);
                        Location = new Point((screen.Width - Size.Width) / 2, (screen.Height - Size.Height) / 2);
                    }
                }
                // The timer first fires after 1000 ms and then every 1000 ms. It starts only on
                // the success path, after the window is placed. Keeping it in
                // settingsPanel.RefreshTimer holds a reference, so it is not collected while the
                // form lives.
                this.settingsPanel.RefreshTimer = new System.Threading.Timer(new TimerCallback(OnRefreshTimerTick), null, 1000, 1000);
                return;
            } catch (Exception ex) {
                zalneBex.Logger.Main.Error(ex);
                return;
            } finally {
                // This runs on every exit path, including the one where construction failed and
                // was logged, so the window is always counted in InstanceCounts. An existing entry
                // for this form is set through the shared update function, which gives 1.
                InstanceCounts.AddOrUpdate(this, 1, EventHandlers.Shared.GetDefaultRank);
            }
        }
    }
}
