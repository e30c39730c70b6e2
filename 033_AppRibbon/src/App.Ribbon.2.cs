/*
 * Builds the main ribbon window in one constructor. It first creates the panel and group objects
 * and the shared ribbon state. Inside a guarded block it then creates the native handle, registers
 * form and dock events, loads dock images and runs a fixed list of ribbon builders, each isolated
 * so one failure does not stop the others. It then sets the tabs and search box, applies the saved
 * toolbar layout and window placement, and starts a one-second watchdog timer. Any other exception
 * ends setup early and is logged, and the finally block still registers the form in OpenForms.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        public MainRibbonForm()
        {
            // These objects are constructed before the try block because the TabItems array later
            // reads tabs from several of them (AccountMenu, ChartPanel2, ChartPanel, LayoutPanel
            // and others). An exception here leaves the constructor without reaching the finally
            // registration.
            ChartHost = new ChartPanel3();
            ChartPanel = new ChartPanel4();
            ComparisonPanel = new ChartTabState();
            AssetsZScoreViewButton = new Chart2MenuBinder();
            AlertItems = new AlertPanelItem();
            OrderBar = new AccountsGroup();
            AlertPanel = new StatusPanel();
            ActionButton = new AccountMenu2();
            AccountsPanel = new WatchlistPanel();
            StrategyItems = new ActionPanelGroup();
            ScannerPanel = new SettingsGroup();
            AboutPanel = new AboutGroup();
            AlertsPanel = new AlertsGroup();
            AlertControlField = new ComparisonView();
            ExportPanel = new OptimizerPanel();
            ActiveTab = new BasketRibbonItems();
            ActiveBar = new ChartButtonType();
            ToolbarItems = new VolatilityPanelState();
            HedgingTabPanel = new HedgingChartControls();
            ChartWindowFlags = new EditState();
            ActiveButton = new AlertGroup();
            BacktestPanel = new AlertsPanel2();
            ChartTab = new ButtonIconKey();
            AccountPanel = new ConnectionState();
            ExportHost = new ExportPanel2();
            ChartTabHost = new ChartTabPanel();
            AccountItem = new AccountItemModel();
            AccountBar = new AccountBarGroup();
            AboutTabPanel = new AboutPanelState();
            Data = new DataHost();
            ribbonControl.StartupFlag = true;
            activePanel = new AlertPanel2();
            AccountMenu = new AccountSection();
            AlertsTab = new ChartSeriesThree();
            ChartPanel2 = new AccountTabModel();
            ExportView = new ChartSeriesFive();
            ActiveContainer = new AuditPanelView();
            ChartOptionsPanel = new ReportPanel();
            LogPanel = new ChartSeriesEight();
            ActiveTool = new ReportGroup();
            LayoutPanel = new AlertBarState();
            ActiveTabs = new AccountPanelItem();
            ConnectionPanel = new ChartAxisState();
            DataPanel = new ChartRibbonUpdater();
            // CurrentId starts at Guid.Empty and BusyFlag at false, both in thread-safe wrappers.
            // The watchdog callback created at the end runs on a thread-pool thread, not the UI
            // thread.
            ribbonControl.CurrentId = new ThreadSafeObject<Guid>(Guid.Empty);
            instanceId = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.CreateInstanceId(25, '\u001B');
            ribbonControl.DataFeedCounts = new Dictionary<IDataFeed, int>();
            ribbonControl.CurrentText = string.Empty;
            ribbonControl.PendingIds = new List<Guid>();
            ribbonControl.BusyFlag = new ThreadSafeBool(false);
            // Counts per dock container item are kept in a ConcurrentDictionary, so they can be
            // updated from more than one thread without extra locking.
            dockItemCounts = new ConcurrentDictionary<DockContainerItem, int>();
            try
            {
                InitializeRibbon13();
                brameDor.Forms.FrmNotifyFeatureTriggerLevels.InitializeControl(this, 44, 71);
                // The native window is created here if it does not exist yet, so Handle is valid
                // for the HandleRef below; HandleRef keeps the form reachable while its handle is
                // passed to native calls.
                if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.IsHandleCreated(this, 309, 333))
                {
                    CreateHandle();
                }
                WindowHandle = new HandleRef(this, Handle);
                // The thread id is captured on the thread running the constructor, the one that
                // just created the window handle.
                UiThreadId = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetManagedThreadId(brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetCurrentThread(79, 43), 'ň', 280);
                // The form stays hidden while the ribbon and docked panels are built and is made
                // visible only after that work, further down.
                brameDor.Resources.Forms.frmUIPreview.SetVisible(this, false, 317, 262);
                StreamExtensions.SetLabelSymbol(StatusLabel, string.Empty, 765, 699);
                brameDor.GlobalWorkspace.AddFormClosedHandler(this, new FormClosedEventHandler(OnFormClosed), 225, 230);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.AddLoadHandler(this, new EventHandler(OnLoadCompleted), 202, 204);

                // The 22 dock images are appended in this order, and an image list addresses
                // images by position, so reordering changes which picture each index shows.
                ImageList.ImageCollection dockImages = brameDor.frmConnectDataFeed.GetImages(ribbonControl.DockImages, 838, '̡');
                dockImages.AddRange(new Image[]
                {
                    brameDor.Resources.Forms.frmMainImages.DockImage01(),
                    brameDor.Resources.Forms.frmMainImages.DockImage02(),
                    brameDor.Resources.Forms.frmMainImages.DockImage03(),
                    brameDor.Resources.Forms.frmMainImages.DockImage04(),
                    brameDor.Resources.Forms.frmMainImages.DockImage05(),
                    brameDor.Resources.Forms.frmMainImages.DockImage06(),
                    brameDor.Resources.Forms.frmMainImages.DockImage07(),
                    brameDor.Resources.Forms.frmMainImages.DockImage08(),
                    brameDor.Resources.Forms.frmMainImages.DockImage09(),
                    brameDor.Resources.Forms.frmMainImages.DockImage10(),
                    brameDor.Resources.Forms.frmMainImages.DockImage11(),
                    brameDor.Resources.Forms.frmMainImages.DockImage12(),
                    brameDor.Resources.Forms.frmMainImages.DockImage13(),
                    brameDor.Resources.Forms.frmMainImages.DockImage14(),
                    brameDor.Resources.Forms.frmMainImages.DockImage15(),
                    brameDor.Resources.Forms.frmMainImages.DockImage16(),
                    brameDor.Resources.Forms.frmMainImages.DockImage17(),
                    brameDor.Resources.Forms.frmMainImages.DockImage18(),
                    brameDor.Resources.Forms.frmMainImages.DockImage19(),
                    brameDor.Resources.Forms.frmMainImages.DockImage20(),
                    brameDor.Resources.Forms.frmMainImages.DockImage21(),
                    brameDor.Resources.Forms.frmMainImages.DockImage22(),
                });

                // The bar manager gets handlers for active dock container changes, two tab-closing
                // handlers and the ApplyBarStyling handler, plus two manager settings switched on.
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.AddActiveDockContainerChangedHandler(ribbonControl.BarManager, new ActiveDockContainerChangedEventHandler(OnActiveDockContainerChanged), 'Ϩ', 978);
                brameDor.Resources.Forms.frmUIPreview.AddDockTabClosingHandler(ribbonControl.BarManager, new DockTabClosingEventHandler(OnDockTabClosing), 'ě', 324);
                brameDor.Resources.Forms.frmMainImages.AddDockTabClosedHandler(ribbonControl.BarManager, new DockTabClosingEventHandler(DockTabClosing), '\u0093', '\u009D');
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.AddEventHandler(ribbonControl.BarManager, new EventHandler(ApplyBarStyling), 'ő', 267);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ApplyManagerSetting(ribbonControl.BarManager, true, 603, 523);
                brameDor.Resources.Forms.Ribbon.RibbonNew.ApplyManagerSetting2(ribbonControl.BarManager, true, 650, 'ʌ');
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.AddSubItem(brameDor.Resources.UserControls.Sidebar.chartStrategy.GetSubItems(ribbonControl.RibbonControl2, 445, 407), searchBox, 242, 204);

                // The builders run strictly in this listed order. Each call has its own try/catch,
                // so a failing builder is logged and the loop moves on. For example, if
                // BuildRibbon8 throws, the error is logged and InitializeRibbon3 still runs,
                // leaving the ribbon partly built rather than aborting the constructor.
                Action[] ribbonBuilders =
                {
                    BuildRibbonMenu,
                    BuildRibbon8,
                    InitializeRibbon3,
                    InitializeRibbon9,
                    InitializeRibbon,
                    BuildRibbon13,
                    BuildRibbonTabs5,
                    BuildRibbon2,
                    InitializeRibbon8,
                    InitializeRibbon2,
                    BuildRibbon3,
                    BuildRibbon,
                    BuildRibbonItems,
                    BuildRibbon20,
                    InitializeRibbon11,
                    BuildRibbon17,
                    BuildRibbon18,
                    AddPortfolioTab,
                    BuildRibbonTabs4,
                    BuildRibbonTabs2,
                    BuildRibbonLayout,
                    InitializeRibbon7,
                    BuildRibbon6,
                    BuildRibbon10,
                    BuildRibbon9,
                    BuildRibbon5,
                    InitializeRibbon4,
                    InitializeRibbon6,
                    InitializeRibbon5,
                    BuildRibbonTabs3,
                    BuildPersonalizedMenu,
                    BuildRibbon7,
                    BuildSecondaryRibbon,
                    InitializeRibbon12,
                    BuildRibbon21,
                    BuildRibbon14,
                    BuildRibbon15,
                    BuildRibbon16,
                    BuildRibbonTabs,
                    BuildRibbon12,
                    BuildRibbon4,
                    InitializeRibbon10,
                    BuildRibbon11,
                    BuildRibbon22,
                };
                foreach (Action build in ribbonBuilders)
                {
                    try
                    {
                        build();
                    }
                    catch (Exception ex)
                    {
                        brameDor.frmAbout.LogError(ThemeSettingsControl.GetLogger(485, 'Ƿ'), ex, 700, 766);
                    }
                }

                // The tab list is read only after all builders have run, and it fixes these seven
                // tabs in this order.
                ribbonControl.TabItems = new RibbonTabItem[]
                {
                    AccountMenu.HistoryTabItem,
                    ChartPanel2.SpreadTab,
                    ChartPanel.ChartTab,
                    LayoutPanel.ConnectionTab,
                    ChartHost.ViewTab,
                    DataPanel.ChartTab,
                    AlertItems.ToolsTab,
                };
                ribbonControl.RibbonControl2.Items.Add(searchBox);
                // The search box is shown only to admin users, but its KeyUp, MouseEnter and
                // LostFocus handlers are attached for everyone.
                searchBox.Visible = UserInfo.Admin;
                searchBox.KeyUp += new KeyEventHandler(OnSettingsKeyDown);
                searchBox.MouseEnter += new EventHandler(FocusSymbolBox);
                searchBox.LostFocus += new EventHandler(OnTextBoxReset);
                // BuildRibbon19 is outside the guarded builder loop, so an exception from it skips
                // the rest of setup and goes to the outer catch.
                BuildRibbon19();
                // The extensions manager is given the connection bar and container from
                // LayoutPanel.
                ribbonControl.ExtensionsManager = new IxroLio.IcebergExtensionsManager(LayoutPanel.ConnectionBar, LayoutPanel.ConnectionContainer);
                ApplyIconAndWorkspaceFile();
                beeUI.RibbonAutoTooltips.SetAutoTooltips(ribbonControl.RibbonControl2);
                ribbonControl.RibbonControl2.BeforeQatCustomizeDialog += ClickHandlers.Instance.OnQatCustomizeDialogShowing;
                ribbonControl.RibbonControl2.AfterQatCustomizeDialog += new QatCustomizeDialogEventHandler(SetQatLayout);
                // The history tab is selected before the SelectedRibbonTabChanged handler is
                // attached, so this initial selection does not trigger RunStartupChecks.
                ribbonControl.RibbonControl2.SelectedRibbonTabItem = AccountMenu.HistoryTabItem;
                ribbonControl.RibbonControl2.SelectedRibbonTabChanged += new EventHandler(RunStartupChecks);
                // The hidden panel is collapsed to zero size as well as hidden, so it takes no
                // layout space.
                ribbonControl.HiddenPanel.Width = 0;
                ribbonControl.HiddenPanel.Height = 0;
                ribbonControl.HiddenPanel.Visible = false;
                ribbonControl.QueuesItem.Visible = beeSettings.brameDor.StatusBar.Queues;
                // The progress indicator follows the Queues item, whose visibility comes from the
                // StatusBar.Queues setting.
                loadProgress.Visible = ribbonControl.QueuesItem.Visible;
                string qatLayout = beeSettings.brameDor.Window.QATLayout;
                // A saved toolbar layout is applied only when the setting is non-empty; otherwise
                // the layout the builders produced stays.
                if (!string.IsNullOrEmpty(qatLayout))
                {
                    ribbonControl.RibbonControl2.QatLayout = qatLayout;
                }
                RebuildDockedPanels();
                StatusLabel.Text = string.Empty;
                UpdateRibbonState(null, false);
                // Alerts, experts and signals reload in sequence under their own catch. If one
                // throws, the later reloads and WireIndicatorButtons are skipped, but the window
                // is still shown.
                try
                {
                    jallaLix.EditorFileList.ReloadAlerts();
                    jallaLix.EditorFileList.ReloadExperts();
                    jallaLix.EditorFileList.ReloadSignals();
                    WireIndicatorButtons();
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(brameDor.Resources.Forms.frmMain.GetString('\u001F', 869897963, 7), ex);
                }
                Visible = true;
                // A stored state of 2 maximizes the window; any other value falls through to
                // restoring or defaulting a normal-size window.
                if (beeSettings.brameDor.Window.State == 2)
                {
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                    bool restored = false;
                    string position = beeSettings.brameDor.Window.Position;
                    string size = beeSettings.brameDor.Window.Size;
                    // Placement is restored only when both strings are present and both parse. The
                    // window keeps its saved bounds only if both its top-left and bottom-right
                    // corners lie in the working area of the screen holding the saved location.
                    // Example: with a working area of 0,0,1920x1040, location (100,100) and size
                    // 1900x900 give a corner at (2000,1000). That corner is outside, so the form
                    // fills the working area and is maximized.
                    if (!string.IsNullOrEmpty(position) && !string.IsNullOrEmpty(size))
                    {
                        Point? savedLocation = brameDor.MethodExtensions.ToPoint(position);
                        Size? savedSize = brameDor.MethodExtensions.ToSize(size);
                        if (savedLocation.HasValue && savedSize.HasValue)
                        {
                            restored = true;
                            Rectangle workingArea = Screen.GetWorkingArea(savedLocation.Value);
                            Point bottomRight = new Point(
                                savedLocation.Value.X + savedSize.Value.Width,
                                savedLocation.Value.Y + savedSize.Value.Height);
                            if (workingArea.Contains(savedLocation.Value) && workingArea.Contains(bottomRight))
                            {
                                Location = savedLocation.Value;
                                Size = savedSize.Value;
                            }
                            else
                            {
                                Location = workingArea.Location;
                                Size = workingArea.Size;
                                WindowState = FormWindowState.Maximized;
                            }
                        }
                    }
                    // With no usable saved placement, the window is 1024x768 and centred using the
                    // working area's size. On a 1920x1040 area it lands at ((1920-1024)/2,
                    // (1040-768)/2) = (448,136).
                    if (!restored)
                    {
                        Rectangle screenArea = Screen.FromControl(this).WorkingArea;
                        Size = new Size(1024, 768);
                        Location = new Point((screenArea.Width - Size.Width) / 2, (screenArea.Height - Size.Height) / 2);
                    }
                }
                // The watchdog first fires after 1000 ms and then every 1000 ms on a thread-pool
                // thread. Storing it in WatchdogTimer keeps a reference, so the timer is not
                // garbage-collected.
                ribbonControl.WatchdogTimer = new System.Threading.Timer(new System.Threading.TimerCallback(RunConnectionWatchdog), null, 1000, 1000);
            }
            catch (Exception ex)
            {
                // Any setup error is only logged, and the constructor returns normally. The caller
                // may get a form that is partly set up, and it stays hidden if the failure came
                // before it was made visible.
                zalneBex.Logger.Main.Error(ex);
            }
            finally
            {
                // The form is registered whether setup succeeded or not. AddOrUpdate stores 1 for
                // a new key, and for a key already present it calls GetOrderRank to compute the
                // new value.
                OpenForms.AddOrUpdate(this, 1, ClickHandlers.Instance.GetOrderRank);
            }
        }
    }
}
