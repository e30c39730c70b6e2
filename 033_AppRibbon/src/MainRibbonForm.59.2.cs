/*
 * Builds and shows the main ribbon window in one constructor pass. It first creates the panel and
 * tab objects and the shared state held on ribbonControl. It then creates the window handle, loads
 * the image list and hooks the bar manager events. Next it runs a fixed sequence of ribbon build
 * steps, each isolated so that one failure does not stop the rest, and then registers the
 * resulting tabs. Last it restores the toolbar layout and window placement from beeSettings and
 * starts a one-second refresh timer. Any error inside the main try block is logged, not rethrown,
 * and the form is always recorded in InstanceCounts.
 */
using calneVo;
using jallaLix;
using zalneBex;
using brameDor.Resources.Forms;
using beeUI;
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
        /// <summary>
        /// Initializes a new instance of the <see cref="MainRibbonForm"/> class.
        /// </summary>
        public MainRibbonForm()
        {
            // ribbonControl is created first because the shared-state assignments below and most
            // later setup read or write members on it.
            ribbonControl = new ChartTimers.BarManagerHost();
            ChartTab = new ChartPanel3();
            HomeTab = new ChartPanel4();
            AddItem = new AddItemButton();
            AlertsPanel = new AlertsPanel3();
            OptionsTab = new OptionsPanel3();
            StatusPanel = new WhatIfPanel();
            OptionsPanel = new OptionsPanel2();
            ChartPanel = new AlertsPanel2();
            settingsPanel = new SettingsPanel();
            statusPanel2 = new StatusPanel2();
            ChartControls = new ChartTabItem();
            SpreadInput = new ChartPanel2();
            AlertConfig = new AlertSettings();
            TradingTab = new AlertRibbonBar();
            Backtests = new BacktestPanel();
            AnalysisTab = new BackstageTab();
            ChartButtonsPanel = new BacktestTab();
            ButtonRow = new ButtonBar();
            Alerts = new AlertHost();
            AlertsList = new AlertsListControl();
            ContainerHost = new ButtonSave();
            Tabs = new AlertNotifier();
            FileItem = new ButtonRefresh();
            DisplayTab = new AnalysisSetupDialog();
            ActivePanel = new ActivePanelSlot();
            AlertPanel = new AlertControls();
            LoginDialogHost = new ChainBar();
            AboutDialogHost = new AboutDialog();
            AccountBar = new AccountRibbonBar();
            DataGrid = new DepthPanel();
            ActiveChart = new AboutTab();
            AlertsTab = new AlertsTabPanel();
            isLoaded = true;
            activeDockTarget = new AlertPanel2();
            ExportButton = new CommissionPanel();
            CurrentState = new NewsPanel();
            ActiveSearch = new ActiveSearchType();
            Chart = new ButtonStyle();
            DockPanelItem = new ButtonItems();
            this.WatchlistPanel = new AccountTabSection();
            Options = new CointegrationRibbonBinder();
            statusBar = new AccountPanel();
            CommandBar = new CommandBar2();
            CloseButton = new AlertSet();
            AccountMenu = new AccountMenuGroup();
            AboutMenu = new AboutMenuGroup();

            // These values start in thread-safe wrappers, with Guid.Empty and false as initial
            // values, because the timer created at the end of the constructor calls back on a
            // thread-pool thread, not the UI thread.
            ribbonControl.ActiveDocumentId = new ThreadSafeObject<Guid>(Guid.Empty);
            SessionId = "MainRibbonForm";
            feedCounts = new Dictionary<IDataFeed, int>();
            SelectedSymbol = string.Empty;
            selectedIds = new List<Guid>();
            ribbonControl.IsClosing = new ThreadSafeBool(false);
            dockIndexes = new ConcurrentDictionary<DockContainerItem, int>();
            // An exception anywhere in this block skips every remaining setup line and is only
            // logged, so the constructor still returns a form that may be partly built; the
            // finally block runs either way.
            try
            {
                InitializeComponent();
                this.SuspendLayout();
                // Creating the handle here guarantees that the HandleRef built next wraps a real
                // window handle and not an unset one.
                if (!this.IsHandleCreated) { CreateHandle(); }
                WindowHandle = new HandleRef(this, this.Handle);
                // GetNamedDataSlot allocates the slot on first use; later calls with the same name
                // return the same slot.
                RefreshCount = Thread.GetNamedDataSlot("MainRibbonForm");
                this.ResumeLayout(false);
                StatusLabel.Text = string.Empty;
                FormClosed += OnFormClosed;
                Shown += OnShown;

                // Images are appended in this order, so MainImage01 through MainImage22 land at
                // indexes 0 to 21; anything that picks images by index depends on this order.
                ImageList.ImageCollection images = ribbonControl.ImageList.Images;
                images.Add(frmMainImages.MainImage01());
                images.Add(frmMainImages.MainImage02());
                images.Add(frmMainImages.MainImage03());
                images.Add(frmMainImages.MainImage04());
                images.Add(frmMainImages.MainImage05());
                images.Add(frmMainImages.MainImage06());
                images.Add(frmMainImages.MainImage07());
                images.Add(frmMainImages.MainImage08());
                images.Add(frmMainImages.MainImage09());
                images.Add(frmMainImages.MainImage10());
                images.Add(frmMainImages.MainImage11());
                images.Add(frmMainImages.MainImage12());
                images.Add(frmMainImages.MainImage13());
                images.Add(frmMainImages.MainImage14());
                images.Add(frmMainImages.MainImage15());
                images.Add(frmMainImages.MainImage16());
                images.Add(frmMainImages.MainImage17());
                images.Add(frmMainImages.MainImage18());
                images.Add(frmMainImages.MainImage19());
                images.Add(frmMainImages.MainImage20());
                images.Add(frmMainImages.MainImage21());
                images.Add(frmMainImages.MainImage22());

                DotNetBarManager barManager = ribbonControl.BarManager;
                barManager.ActiveDockContainerChanged += OnActiveDockContainerChanged;
                barManager.DockTabClosing += OnDockTabClosing;
                // Both the closing and the closed dock-tab events are hooked, so OnDockTabClosing
                // and OnDockTabClosing2 each run for one tab close.
                barManager.DockTabClosed += OnDockTabClosing2;
                barManager.DefinitionLoaded += ConfigureBars;
                barManager.ShowToolTips = true;
                barManager.ShowShortcutKeysInToolTips = true;
                // SearchBox is taken out before the build steps and added back afterwards, so it
                // ends up after every item those steps add.
                ribbonControl.Ribbon.Items.Remove(SearchBox);

                // The steps run in array order, so a step that uses objects made by another step
                // must come after it.
                Action[] buildSteps =
                {
                    InitializeMenus, BuildRibbon4, BuildRibbon5, BuildRibbon10, InitializeRibbon3,
                    BuildRibbon12, BuildRibbon16, BuildRibbonItems, BuildRibbon9, BuildRibbon3,
                    BuildRibbonTabs3, InitializeRibbon4, BuildRibbonTabs4, BuildRibbonLayout2, BuildRibbon17,
                    BuildRibbonLayout3, BuildRibbon18, AddPortfolioTab, BuildRibbonMenus, BuildRibbonLayout,
                    BuildRibbonLayout4, BuildRibbon21, InitializeRibbon, BuildRibbon20, BuildRibbon22,
                    InitializeRibbonTabs, BuildRibbon2, BuildRibbonTabs2, BuildRibbon8, BuildRibbon7,
                    BuildTabs, BuildMenu, BuildRibbon, BuildSecondaryRibbon, BuildRibbon19,
                    BuildRibbonLayout6, BuildRibbon15, BuildRibbon14, BuildRibbonLayout5, BuildRibbon6,
                    InitializeRibbon5, BuildRibbon13, InitializeRibbon2, BuildRibbon11, BuildRibbonTabs,
                    BuildRibbonItems2
                };
                foreach (Action step in buildSteps)
                {
                    // Each step has its own try, so a failing step is logged and the next one
                    // still runs; a later step that depends on the failed one may then fail and be
                    // logged too.
                    try
                    {
                        step();
                    }
                    catch (Exception ex)
                    {
                        Logger.Main.Error(ex);
                    }
                }

                // This list is built only after the build steps because it reads tab items those
                // steps create; the array order fixes the order of ribbonControl.RibbonTabs.
                ribbonControl.RibbonTabs = new RibbonTabItem[]
                {
                    ExportButton.ResultsTab,
                    ActiveSearch.StrategyTab,
                    HomeTab.DataTab,
                    CommandBar.ConnectionTab,
                    ChartTab.ChartsTab,
                    AboutMenu.PairsTab,
                    OptionsTab.Tab
                };
                ribbonControl.Ribbon.Items.Add(SearchBox);
                // The search box stays in the ribbon for every user but is shown only when
                // UserInfo.Admin is true.
                SearchBox.Visible = UserInfo.Admin;
                SearchBox.KeyUp += new KeyEventHandler(OnKeyDown);
                SearchBox.MouseEnter += new EventHandler(FocusItemHandler);
                SearchBox.LostFocus += new EventHandler(ClearItemText);
                InitializeRibbonItems();
                // This manager is created after the build steps because it takes CommandBar's
                // connection bar and container as arguments.
                ribbonControl.IcebergExtensions = new IcebergExtensionsManager(CommandBar.ConnectionBar, CommandBar.ConnectionContainer);
                ApplyChartGroupImage();
                RibbonAutoTooltips.SetAutoTooltips(ribbonControl.Ribbon);
                ribbonControl.Ribbon.BeforeQatCustomizeDialog += new QatCustomizeDialogEventHandler(DelegateCache.Instance.OnQatCustomizeDialogClosed);
                ribbonControl.Ribbon.AfterQatCustomizeDialog += OnQatCustomizeClick;
                // The first tab is selected before SelectedRibbonTabChanged is hooked on the next
                // line, so this initial selection does not call OnLayoutSyncClick.
                ribbonControl.Ribbon.SelectedRibbonTabItem = ExportButton.ResultsTab;
                ribbonControl.Ribbon.SelectedRibbonTabChanged += OnLayoutSyncClick;
                // buttonRefresh is given zero size and hidden, so it takes no space and cannot be
                // clicked.
                this.buttonRefresh.Width = 0;
                this.buttonRefresh.Height = 0;
                this.buttonRefresh.Visible = false;
                progressItem.Visible = beeSettings.brameDor.StatusBar.Queues;
                // The queues separator copies the progress item's visibility, so both show or hide
                // together from the one setting.
                ribbonControl.QueuesSeparator.Visible = progressItem.Visible;
                string qatLayout = beeSettings.brameDor.Window.QATLayout;
                // A saved layout is applied only when it is non-empty; otherwise the ribbon keeps
                // the quick access toolbar it was built with.
                if (!string.IsNullOrEmpty(qatLayout))
                {
                    ribbonControl.Ribbon.QatLayout = qatLayout;
                }
                ShowDockContainer();
                this.StatusLabel.Text = string.Empty;
                this.ApplyRibbonTabs(null, false);
                // The script reload has its own try, so if it fails the message is logged and the
                // window is still shown and positioned below.
                try
                {
                    EditorFileList.ReloadAlerts();
                    EditorFileList.ReloadExperts();
                    EditorFileList.ReloadSignals();
                    RefreshMenus();
                }
                catch (Exception ex)
                {
                    Logger.Main.Error("Unable to reload the script files", ex);
                }
                this.Visible = true;
                // A stored state of 2 maximizes the window; any other value takes the normal-size
                // path, which restores the saved bounds.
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
                    // Restoring needs both strings, and both must parse; if either is missing or
                    // fails to parse, restored stays false and the default size is used.
                    if (!string.IsNullOrEmpty(position) && !string.IsNullOrEmpty(size))
                    {
                        Point? savedLocation = brameDor.MethodExtensions.ToPoint(position);
                        Size? savedSize = brameDor.MethodExtensions.ToSize(size);
                        if (savedLocation.HasValue && savedSize.HasValue)
                        {
                            restored = true;
                            Rectangle workingArea = Screen.GetWorkingArea(savedLocation.Value);
                            Point bottomRight = new Point(savedLocation.Value.X + savedSize.Value.Width, savedLocation.Value.Y + savedSize.Value.Height);
                            // Both corners must lie in the working area of the saved location's
                            // screen. For example, a location of 100,100 and size 800x600 give a
                            // corner of 900,700, which fits a 1920x1040 area and is restored as
                            // saved; if either corner is off-screen, the window fills the area and
                            // is maximized instead.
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
                    if (!restored)
                    {
                        Rectangle screenArea = Screen.FromControl(this).WorkingArea;
                        Size = new Size(1024, 768);
                        // The default window is 1024x768, centred using the working area's width
                        // and height. On a 1920x1040 area it is placed at (448, 136).
                        Location = new Point((screenArea.Width - Size.Width) / 2, (screenArea.Height - Size.Height) / 2);
                    }
                }
                // The timer first fires after 1000 ms and then every 1000 ms; keeping it on
                // ribbonControl keeps it referenced so it is not garbage collected.
                ribbonControl.RefreshTimer = new System.Threading.Timer(ScheduleRefresh, null, 1000, 1000);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            finally
            {
                // This runs even if construction failed. AddOrUpdate stores 1 when this form is
                // not yet a key; otherwise it stores the result of AdjustAboutSetting applied to
                // the existing count.
                InstanceCounts.AddOrUpdate(this, 1, new Func<MainRibbonForm, int, int>(DelegateCache.Instance.AdjustAboutSetting));
            }
        }
    }
}
