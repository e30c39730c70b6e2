/*
 * Wires the ribbon form's menu and button handlers to the application's chart, report,
 * optimization, data-feed and theme features. Most handlers follow one pattern: get something from
 * a helper or dialog, return early if it is null, empty or cancelled, then act on it, often inside
 * a try/catch that logs to the main logger. Two static members hold state shared across form
 * instances. RefreshMetroColors repaints the ribbon of every form listed in InstanceCounts.
 * CreateChildWindow stores its newest form in Instance.
 */
namespace App.Ribbon
{
    using DataFeed;
    using IxroLio.Portfolio;
    using IxroLio.Strategy.Controls;
    using IxroLio.Volatility.Controls.Comparison;
    using garraTra;
    using beeAnalyzer;
    using calneVo;
    using miraFen;
    using beeOptimizer;
    using lorriTix;
    using dalmeRel;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using Nevron.UI.WinForm.Controls;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal ChartPanel3 ChartTab;
        internal ChartPanel4 HomeTab;
        internal AddItemButton AddItem;
        internal AlertsPanel3 AlertsPanel;
        internal OptionsPanel3 OptionsTab;
        internal OptionsPanel2 OptionsPanel;
        internal AlertsPanel2 ChartPanel;
        private SettingsPanel settingsPanel;
        internal ChartTabItem ChartControls;
        internal BacktestPanel Backtests;
        internal ButtonBar ButtonRow;
        internal ButtonSave ContainerHost;
        internal AlertNotifier Tabs;
        internal ActivePanelSlot ActivePanel;
        internal AlertControls AlertPanel;
        internal AboutDialog AboutDialogHost;
        internal AccountRibbonBar AccountBar;
        internal AlertsTabPanel AlertsTab;
        internal NewsPanel CurrentState;
        internal ButtonItems DockPanelItem;
        internal AccountTabSection WatchlistPanel;
        internal AccountPanel statusBar;
        internal AlertSet CloseButton;
        internal AccountMenuGroup AccountMenu;
        internal static readonly ThreadSafeObject<string> SharedLabel;
        /// <summary>
        /// RefreshMetroColors walks the keys of this dictionary as the set of open forms to
        /// repaint; the int values are never read in this file.
        /// </summary>
        internal static readonly ConcurrentDictionary<MainRibbonForm, int> InstanceCounts;
        /// <summary>
        /// Overwritten by CreateChildWindow each time, so it refers only to the most recently
        /// created child form.
        /// </summary>
        private static MainRibbonForm Instance;
        /// <summary>
        /// CreateChildWindow sets this flag on a new form just for the span of that form's
        /// RefreshDockItems call, then clears it again.
        /// </summary>
        internal bool isLoaded3;
        private bool isLoaded2;
        private readonly Dictionary<IDataFeed, int> feedCounts;
        private readonly List<Guid> selectedIds;
        private long lastUpdateTicks;
        private NCalculatorDropDown calculatorDropDown;
        private DevComponents.Editors.ComboItem secondComboItem;
        private ChartTimers.BarManagerHost ribbonControl;

        private void BtnSettings_Click(object p, EventArgs @as)
        {
            brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.Ⴐ<Form>(this, 614, 541);
        }

        /// <summary>
        /// Docks every chart returned by ctlChart.RibbonLoadChart. Each chart has its events wired
        /// and is then placed in a dock item with view mode 4 and a title taken from the chart.
        /// </summary>
        internal void LoadRibbonCharts(object p, EventArgs @as)
        {
            List<ctlChart> charts;

            try
            {
                // The "as" cast turns a result that is not a List<ctlChart> into null, which the
                // next check treats the same as an empty list.
                charts = ctlChart.RibbonLoadChart() as List<ctlChart>;

                if (charts == null || charts.Count < 1)
                {
                    return;
                }

                // Null entries are skipped rather than ending the loop, so one missing chart does
                // not stop the others from docking.
                foreach (ctlChart chart in charts)
                {
                    if (chart == null)
                    {
                        continue;
                    }

                    WireChartEvents(chart);

                    CreateDockItem(chart, WatchlistSettingsPanel.GetChartTitle<ctlChart>(chart, 124, '\u0005'), (ViewMode)4, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႣႥ<ctlChart>(chart, 'ʡ', 702));
                }
            }
            catch (Exception ex)
            {
                // The try covers the whole loop, so an exception on one chart is logged and the
                // charts after it are not docked.
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void OnRefreshClick(object p, EventArgs @as)
        {
            CreateChartFromSelection(null);
        }

        /// <summary>
        /// Opens a report analyzer whose three report paths all use the report folder and whose
        /// five template paths all use the template folder, in template mode 1. It then loads a
        /// project from disk, passing false.
        /// </summary>
        private void OpenReportAnalyzer(object p, EventArgs @as)
        {
            this.Cursor = brameDor.Resources.Forms.frmMainImages.ႰႣ(180, 169);
            brameDor.frmConnectDataFeed.ႠႤ<Control>(this, 254, 249);
            brameDor.Resources.UserControls.Sidebar.frmStrategySettings.ႣႥ<Control>(this, 'ŋ', 278);

            try
            {
                beeAnalyzerUI analyzer = new beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, (GeneralReportTemplateApplicationMode_Enum)1);

                ComboItemHelper.ႷႼ<beeAnalyzerUI>(analyzer, default(Lingua), 'À', '©');
                brameDor.Properties.Resources.ႳႳ<beeAnalyzerUI, beeAnalyzer.IDialogManager>(analyzer, SpeechStartup.ChartAnalyzerDialogs, 1023, 997);
                DashboardControl.ႨႠ<Control>(analyzer, 'ĕ', 332);

                analyzer.myUiController.LoadProgettoDaFileSuDisco(false);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                // The error dialog gets an empty title, the extended exception message as its
                // text, and no owner window.
                beeUI.beeDialogs.ShowTaskError(string.Empty, calneVo.Extensions.ExtendedMessage(ex, -1), true, (IWin32Window)null);
            }

            // Runs after both the success path and a caught failure, so the cursor set at the top
            // is always put back here.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts reconnecting the data feeds without blocking the UI thread. The handler returns
        /// as soon as the work is scheduled.
        /// </summary>
        private void RunInBackground(object p, EventArgs @as)
        {
            DataFeedReconnector reconnector = new DataFeedReconnector();
            reconnector.form = this;

            brameDor.MainWindowWorkspace.Ⴄ<zalneBex.Logger, object>(brameDor.Resources.Forms.Ribbon.RibbonChart.ႷႭ(486, 400), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(18, 0, 182109354, null), 445, 483);

            // Set on the reconnector before ReconnectAll is scheduled, so the flag is already true
            // when the background work begins.
            reconnector.reconnected = true;

            // A ContinueWith with a plain Action<Task> runs once the task finishes in any state.
            // SetStatusAsync therefore follows ReconnectAll whether it succeeds or faults.
            brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴃ<Action>(new Action(reconnector.ReconnectAll), 395, 430).ContinueWith(new Action<Task>(reconnector.SetStatusAsync));
        }

        /// <summary>
        /// Loads a binary-serialized OptimizationResult chosen under the optimizations folder and
        /// shows it in a ResultAnalyzer. If no file is chosen, the file does not exist, or it fails
        /// to deserialize, nothing is shown.
        /// </summary>
        private void LoadOptimizationResult(object p, EventArgs @as)
        {
            string fileName;
            OptimizationResult result;
            FileStream stream;

            fileName = brameDor.frmCalcoliRapidi.ႷႭ<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(OrderConfirmationPanel.DecodeString(1955393182, 5, 11L, 27), brameDor.Resources.Forms.frmMain.ႭႠႠ(), 658, '˷'), brameDorFolders.optimizationsFolder, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112267, 12, 6), '͖', '̟') as string;

            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return;
            }

            result = null;
            // FileShare.ReadWrite lets the open succeed even when another handle already has the
            // file open for reading or writing.
            stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            try
            {
                // The formatter's binder is built from the three types a saved result contains. A
                // stream holding some other root type fails the cast inside this try and is
                // handled like any read error.
                result = (OptimizationResult)new BinaryFormatter { Binder = new LoadSave.SavedTypesBinder(typeof(OptimizationResult), typeof(fenviLin.BackTestResultsOptimizzer), typeof(beeScripts.Param)) }.Deserialize(stream);
            }
            catch (Exception ex)
            {
                // On failure the error is logged and result stays null. That makes the check below
                // return quietly without showing any dialog.
                brameDor.Resources.Forms.Ribbon.RibbonChart.ႷႭ(431, 473).Error(FeedConnection.DecodeString(307719241, null, 2), ex);
            }
            finally
            {
                // Closing in finally releases the file handle whether deserialization succeeded or
                // threw.
                stream.Close();
            }

            if (result == null)
            {
                return;
            }

            // Show is non-modal, so the handler returns while the analyzer window stays open. It
            // gets the dialog manager before it is displayed.
            new ResultAnalyzer(result, brameDorFolders.optimizationsFolder, brameDorFolders.layoutFolder, Optimizer_Chart_Settings.Default_Single_Chart_Settings, brameDorFolders.imageFolder) { myIDialogManager = (ResultAnalyzer.IDialogManager)SpeechStartup.ChartOptimizationDialogs }.Show();
        }

        private void DisposeConnectDataFeed(object p, EventArgs @as)
        {
            // The connect dialog is modal and its result is ignored. The using block disposes it
            // as soon as it closes.
            using (brameDor.frmConnectDataFeed dialog = new brameDor.frmConnectDataFeed())
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Acts on the control returned by CreateRibbonControl according to its runtime type. The
        /// first matching "is" test wins, so a type listed earlier takes priority over one listed
        /// later.
        /// </summary>
        private void ShowSelectedPanel(object p, EventArgs @as)
        {
            Control control;
            object dockItem;
            string name;

            control = CreateRibbonControl() as Control;

            if (control == null)
            {
                return;
            }

            if (control is ctlChart)
            {
                SuperGridPanel.SaveChartFile<ctlChart, string>((ctlChart)control, string.Empty, 247, 'þ');
            }
            else if (control is ctlWatchlist)
            {
                brameDor.Resources.UserControls.DataManager.ႳႥ<ctlWatchlist>((ctlWatchlist)control, 'ͫ', 847);
            }
            else if (control is ctlScanner)
            {
                brameDor.Resources.UserControls.Sidebar.frmStrategySettings.ႷႷ<ctlScanner>((ctlScanner)control, 19, 90);
            }
            else if (control is ctlCointegrationMonitor)
            {
                ApplyMonitorTitle((ctlCointegrationMonitor)control);
            }
            else if (control is ctlStrategy)
            {
                SaveStrategyFile(control as ctlStrategy);
            }
            else if (control is ctlIxroLioPortfolio)
            {
                RefreshPortfolioPanel(control as ctlIxroLioPortfolio, false);
            }
            else if (control is CtlHistoricalImpliedComparison)
            {
                UpdateTabTitle();
            }
            else
            {
                // This string is the fallback for a control that has no DockContainerItem, or
                // whose dock item text is empty.
                name = brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354107359) as string;
                dockItem = FindDockItem(control);

                if (dockItem is DockContainerItem)
                {
                    name = SoundSettingsControl.ႥႣ<BaseItem>((DockContainerItem)dockItem, 418, 401) as string;

                    if (string.IsNullOrEmpty(name))
                    {
                        name = brameDor.Resources.Forms.frmUIPreview.Ⴍ(7, null, 1354107352) as string;
                    }
                }

                // For a control of any type not listed above, shows a message with the panel name
                // filled into a format string.
                beeUI.beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.frmMain.ႰႭ(), string.Format(brameDor.Resources.Forms.frmMain.ႣႼ(), name), true, (IWin32Window)null);
            }
        }

        /// <summary>
        /// Only an OK result goes on to refresh the colours; any other result returns with nothing
        /// changed.
        /// </summary>
        private void RunMetroDialog(object p, EventArgs @as)
        {
            ControlHost host;

            using (TextDecoder dialog = new TextDecoder())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                host = ControlHost.ႣႼ(null);

                if (host != null)
                {
                    host.ႠႷႷ();
                }

                // Runs while the dialog is still in its using block, so every open form is
                // repainted before the dialog is disposed.
                RefreshMetroColors();
            }
        }

        /// <summary>
        /// Moves the current ribbon control out of this form into a newly created MainRibbonForm,
        /// then records that form in Instance.
        /// </summary>
        private void CreateChildWindow(object p, EventArgs @as)
        {
            Control control;
            MainRibbonForm form;

            control = CreateRibbonControl() as Control;

            if (control == null)
            {
                return;
            }

            form = new MainRibbonForm();

            // isLoaded3 is true only while RefreshDockItems runs on the new form and is cleared
            // straight after.
            form.isLoaded3 = true;
            form.RefreshDockItems();
            form.isLoaded3 = false;

            // The dock items are refreshed before the control is detached from this form and given
            // to the new one.
            DetachControlFromDock(control, this, form);

            DashboardControl.ႨႠ<Control>(form, 'ǂ', 411);

            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴅ<Control>(form, 235, 206);

            Instance = form;
        }

        /// <summary>
        /// Works out a base colour from a value compared against 127, and uses it as the accent
        /// only when a second condition holds, else Color.Empty. It then applies the colour to each
        /// registered form's ribbon style.
        /// </summary>
        internal static void RefreshMetroColors()
        {
            MetroColorGeneratorParameters parameters;
            Color baseColor;
            Color accentColor;

            parameters = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ႰႤ(681, 'ʺ');

            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.Ⴅ(brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴃ(ref parameters, 901, 'ώ'), 'û', 'Ý') > 127)
            {
                baseColor = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴅ(96, 0, 0, 'Έ', 982);
            }
            else
            {
                baseColor = ResourceLookup.ႷႷ('\u0007', '}');
            }

            // When the condition is false, Color.Empty is passed along instead of baseColor.
            accentColor = brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴀ(524, 515) ? baseColor : Color.Empty;

            // A ConcurrentDictionary can be enumerated while other threads add or remove forms
            // without throwing, though forms changed meanwhile may or may not be visited.
            foreach (KeyValuePair<MainRibbonForm, int> entry in InstanceCounts)
            {
                if (entry.Key == null)
                {
                    continue;
                }

                brameDor.Resources.Forms.Aphorisms.ႠႠ<ElementStyle>(Program.GetBackgroundStyle<RibbonControl>(entry.Key.ribbonControl.ႷႥ, 'ʠ', 657), accentColor, 75, 15);

                // Invalidate marks the ribbon as needing a repaint, and Update then forces that
                // paint at once instead of waiting for the message queue.
                entry.Key.ribbonControl.ႷႥ.Invalidate();
                entry.Key.ribbonControl.ႷႥ.Update();
            }
        }
    }
}
