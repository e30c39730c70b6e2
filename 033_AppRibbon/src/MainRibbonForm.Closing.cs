/*
 * Runs the main ribbon window's shutdown and message handling. On closing, a pending-update check
 * or a save prompt can cancel the close; otherwise TryRestoreLayout stores window state, unhooks
 * dock events and disposes extensions. OnFormClosed then clears the instance registration, and
 * Dispose stops the refresh timer. WndProc turns custom window messages into status, tooltip,
 * session and progress-bar updates on the UI thread. The remaining helpers scan the docked panels
 * for the first one of a given control type and hand it work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using garraTra;
using calneVo;
using lorreRia;
using jallaLix;
using veltaNix;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using dalmeRel;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is disabled with Change before Dispose so no further callbacks are
                // scheduled. Nulling the field keeps a second Dispose call from touching it again.
                if (settingsPanel.RefreshTimer != null)
                {
                    settingsPanel.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    settingsPanel.RefreshTimer.Dispose();
                    settingsPanel.RefreshTimer = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // Messages 1025 to 1031 are WM_USER+1 to WM_USER+7. They let other threads post UI
            // work to this window. Any other message goes to the base handler.
            switch (m.Msg)
            {
                case 1025:
                    RefreshDataFeedStatus(this, EventArgs.Empty);
                    break;
                case 1026:
                    StatusLabel.Text = SharedStatus.Value;
                    break;
                case 1027:
                    UpdateStrategyTooltips();
                    break;
                case 1028:
                    {
                        // The value Set returns after storing Guid.Empty picks the session whose
                        // dock items are cleared. An empty result clears nothing.
                        Guid id = sessionId.Set(Guid.Empty);
                        if (id != Guid.Empty)
                            ClearSessionDockItems(id);
                        break;
                    }
                case 1029:
                    ShowProgressBar();
                    break;
                case 1030:
                    HideProgressBar();
                    break;
                case 1031:
                    // WParam and LParam carry the two integers passed to SetProgress.
                    SetProgress((int)m.WParam, (int)m.LParam);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Returns true to cancel closing, false once teardown is done. Window position and size
        /// are saved only in Normal state, so a minimized or maximized close keeps the last normal
        /// bounds. IsBusy is set before the chart loop, and the form stays hidden even when a chart
        /// check returns true.
        /// </summary>
        private bool TryRestoreLayout(bool checkCharts = true)
        {
            Hide();
            beeSettings.brameDor.Window.State = (int)WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                beeSettings.brameDor.Window.Position = MethodExtensions.PointToString(Location);
                beeSettings.brameDor.Window.Size = MethodExtensions.SizeToString(Size);
            }
            beeSettings.brameDor.Window.QATLayout = ribbonControl.QatLayout;
            ThemeSelectorControl.ExecuteCommand('˔', 689);
            IsBusy = true;
            List<DockContainerItem> dockItems = GetDockItems();
            if (dockItems != null)
            {
                foreach (DockContainerItem dockContainerItem in dockItems)
                {
                    if (dockContainerItem == null)
                        continue;
                    object control = FindDockContainerControl(dockContainerItem);
                    beeChart.ctlChart2 chart2 = control as beeChart.ctlChart2;
                    // Chart checks run only when checkCharts is true. The first chart whose check
                    // fails stops the loop, and the event unhooking and extension disposal below
                    // are skipped.
                    if (chart2 != null && checkCharts && !RibbonFile.CanSaveChart<beeChart.ctlChart2>(chart2, '®', 220))
                        return true;
                    miraFen.ctlChart chart = control as miraFen.ctlChart;
                    if (chart != null && checkCharts && !RibbonIcebergStrategySimpleGridAnalysis.SaveChangesPending<miraFen.ctlChart>(chart, 419, 448))
                        return true;
                }
            }
            // The dock-item and tab-close handlers are detached here so the teardown does not fire
            // them while panels go away.
            RefreshDockItems();
            barManager.ActiveDockContainerChanged -= new ActiveDockContainerChangedEventHandler(OnActiveDockContainerChanged);
            ribbonBar.DockTabClosing -= new DockTabClosingEventHandler(OnDockTabClosing2);
            ribbonBar.DockTabClosed -= new DockTabClosingEventHandler(OnDockTabClosing);
            if (extensionsManager != null)
            {
                extensionsManager.Dispose();
                extensionsManager = null;
            }
            return false;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A positive LastUpdateTicks cancels the close outright and only shows a notice. No
            // save prompt is offered.
            if (HasUnsavedChanges())
            {
                e.Cancel = true;
                RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(frmMain.LocalizedText12(), frmMain.LocalizedText11(), true, null, 'ʼ', 'ʛ');
                return;
            }
            // IsBusy is set by TryRestoreLayout, so once teardown has started, a repeated closing
            // request skips the prompt.
            if (!IsBusy)
            {
                // When this is the only registered instance, the prompt uses one set of texts;
                // with several instances open, it uses another. Both branches handle the result
                // the same way.
                if (InstanceCounts.Count == 1)
                {
                    int result = RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(frmMain.LocalizedText06(), frmMain.LocalizedText04(), new string[] { frmMain.LocalizedText05(), frmMain.LocalizedText02(), frmMain.LocalizedText01() }, null, frmCalcoliRapidi.DecodeString(3, 1569610254, 25), frmCalcoliRapidi.DecodeString(5, 1569610248, 11), false, frmCalcoliRapidi.DecodeString(5, 1569610248, 14), 1009, 988);
                    // A result of 102 or 2 cancels the close. 100 saves the workspace first. Any
                    // other value closes without saving.
                    if (result == 102 || result == 2)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (result == 100)
                        GlobalWorkspace.GetWorkspaceAndSaveToFile();
                }
                else
                {
                    int result = RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(frmMain.LocalizedText76(), frmMain.LocalizedText74(), new string[] { frmMain.LocalizedText75(), frmMain.LocalizedText73(), frmMain.LocalizedText72() }, null, frmCalcoliRapidi.DecodeString(0, 1569610253, 16), frmCalcoliRapidi.DecodeString(4, 1569610249, 10), false, frmCalcoliRapidi.DecodeString(0, 1569610253, 11), 656, 701);
                    if (result == 102 || result == 2)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (result == 100)
                        GlobalWorkspace.GetWorkspaceAndSaveToFile();
                }
            }
            // With checkCharts false, neither chart condition can be true, so this call always
            // returns false and the close proceeds.
            e.Cancel = TryRestoreLayout(false);
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            int count;
            // The count removed is not used; removal only drops this window from the registry.
            InstanceCounts.TryRemove(this, out count);
            // Only the window registered as Instance2 triggers OnMainWindowClosed. Every window
            // triggers OnWindowClosed.
            if (Instance2 == this)
            {
                Instance2 = null;
                MainForm.OnMainWindowClosed();
            }
            MainForm.OnWindowClosed();
        }

        private void RegisterInstance(object sender, EventArgs e)
        {
            // A window that starts minimized is shown later by ShowWindowWhenReady, scheduled
            // through RunDelayed with a first argument of 100.
            if (WindowState == FormWindowState.Minimized)
                FrmSettings.RunDelayed<Action>(100, new Action(ShowWindowWhenReady), 'ˤ', 675);
            Instance2 = this;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool HasUnsavedChanges() => Interlocked.Read(ref settingsPanel.LastUpdateTicks) > 0L;

        private void ApplyGroupImage()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string iconPath = Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonNew.DecodeString(1, null, 6, 1391151926));
            // The icon is replaced only when the file exists. The group image path below is
            // assigned whether or not its file exists.
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);
            calneVo.ChartGroup.noGroupImageFileName = Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), ctlWelcome.DecodeString(604961891, null, '\u0012', 6));
        }

        public void PostToTwitterPanel(string text)
        {
            // Only the first docked panel that is a ctlTwitter receives the text; later ones are
            // ignored.
            foreach (DockContainerItem dockContainerItem in GetDockItems())
            {
                ctlTwitter twitter = (object)FindDockContainerControl(dockContainerItem) as ctlTwitter;
                if (twitter != null)
                {
                    RibbonBroker.SendTweet2<string, ctlTwitter>(twitter, text, 74, 'a');
                    return;
                }
            }
        }

        internal bool TryAddAlertToWatchlist(RowTag rowTag, AlertBase alert)
        {
            foreach (DockContainerItem dockContainerItem in GetDockItems())
            {
                ctlWatchlist watchlist = (object)FindDockContainerControl(dockContainerItem) as ctlWatchlist;
                // The command goes to the first watchlist for which IsRowTagged returns true for
                // rowTag. The return value reports whether any panel matched.
                if (watchlist != null && IcebergStrategyPanel.IsRowTagged<RowTag, ctlWatchlist>(watchlist, rowTag, 'ʵ', 732))
                {
                    RibbonIcebergStrategyVolatilityCone.ExecuteWatchlistCommand<ctlWatchlist>(watchlist, 317, 315);
                    return true;
                }
            }
            return false;
        }

        public static void ShowScriptEditor()
        {
            // The editor is brought to the front before Show, so an already open editor is reused
            // rather than a second one created.
            LanguageSettingsPanel.BringEditorToFront<frmEditor>(brameDor.Properties.Resources.GetEditorInstance(481, 393), 'ɩ', 580);
            frmEditor.Instance.Show();
        }
    }
}
