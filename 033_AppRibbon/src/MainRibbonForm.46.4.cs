/*
 * Part of the main ribbon form that handles teardown, posted window messages, the close sequence
 * and lookups across the docked containers. Closing runs HandleFormClosing, which refuses while
 * IsWorkspaceDirty reports a positive tick count. Otherwise it asks once through a dialog whenever
 * IsLoaded is still false, then calls ApplyWindowSettings, whose result becomes e.Cancel.
 * ApplyWindowSettings sets IsLoaded, so later close attempts skip the dialog. HandleFormLoad
 * publishes the form as Instance, and HandleFormClosed clears it and removes the form from
 * FormRefCounts, which both the close dialog choice and the closed handler share.
 */
using System;
using System.Collections.Generic;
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
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using dalmeRel;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    /// <summary> Form principale dell'applicazione. </summary>
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// The timer is stopped with Change(Infinite, Infinite) before being disposed, so no new
        /// callback is scheduled during teardown. Nulling both fields turns a repeated Dispose into
        /// a no-op for them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (refreshTimer != null)
                {
                    refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    refreshTimer.Dispose();
                    refreshTimer = null;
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
            // Each of the seven handled message ids returns without reaching base.WndProc; any
            // other message goes to the base form.
            switch ((uint)m.Msg)
            {
                case 1026:
                    // The label only mirrors SharedState.Value, so whoever posts this message must
                    // set that value first.
                    StatusLabel.Text = SharedState.Value;
                    return;
                case 1025:
                    CheckDataFeedConnections(this, EventArgs.Empty);
                    return;
                case 1027:
                    UpdateStrategyTooltips();
                    return;
                case 1028:
                    {
                        // The id comes back from setting watchlistId to Guid.Empty; an empty
                        // result means there is nothing to release.
                        Guid id = ActiveGroupState.watchlistId.Set(Guid.Empty);
                        if (id != Guid.Empty)
                        {
                            ReleaseDockedBars(id);
                        }
                        return;
                    }
                case 1029:
                    ShowLoadProgress();
                    return;
                case 1030:
                    HideLoadProgress();
                    return;
                case 1031:
                    {
                        // WParam and LParam carry the current and total counts; WParam 3 with
                        // LParam 10 calls SetLoadProgress(3, 10).
                        int current = (int)m.WParam;
                        int total = (int)m.LParam;
                        SetLoadProgress(current, total);
                        return;
                    }
                default:
                    base.WndProc(ref m);
                    return;
            }
        }

        /// <summary>
        /// Returns true when closing must be cancelled. Window state is always stored, but position
        /// and size only in the Normal state, so a maximized window keeps its last normal bounds.
        /// With askToSave true, the first chart whose check returns false ends the method early
        /// with true, and the dock handlers and extensionsManager stay in place. With askToSave
        /// false, the chart checks are skipped and cleanup always runs, returning false.
        /// </summary>
        private bool ApplyWindowSettings(bool askToSave = true)
        {
            ctlSidebarStrategy.Ⴃ<Control>(this, 'ǚ', 'ǧ');
            beeSettings.brameDor.Window.State = (int)WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                beeSettings.brameDor.Window.Position = MethodExtensions.PointToString(Location);
                beeSettings.brameDor.Window.Size = MethodExtensions.SizeToString(Size);
            }
            beeSettings.brameDor.Window.QATLayout = ProgressStatusPanel.GetQatLayout<RibbonControl>(ribbonControl, 728, 752);
            ControlHelpers.ႳႨ(313, 'Ā');
            // Setting IsLoaded here is what makes HandleFormClosing skip its dialog on later close
            // attempts.
            IsLoaded = true;
            List<DockContainerItem> items = LoadDockContainers();
            if (items != null)
            {
                foreach (DockContainerItem item in items)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    var control = GetDockedControl(item);
                    var chart2 = control as beeChart.ctlChart2;
                    if (chart2 != null && askToSave && !RibbonOrderManager.ႭႷ<beeChart.ctlChart2>(chart2, 876, 873))
                    {
                        return true;
                    }
                    var chart = control as miraFen.ctlChart;
                    if (chart != null && askToSave && !RibbonIcebergStrategyTrades.ႳႣ<miraFen.ctlChart>(chart, 862, 810))
                    {
                        return true;
                    }
                }
            }
            RefreshDockContainers();
            // The dock event handlers are detached after the final refresh, so no dock events
            // reach them once extensionsManager is gone.
            ActiveGroupState.barManager.ActiveDockContainerChanged -= OnActiveDockContainerChanged;
            ActiveGroupState.bottomBar.DockTabClosing -= OnDockTabClosing2;
            ActiveGroupState.bottomBar.DockTabClosed -= OnDockTabClosing;
            if (extensionsManager != null)
            {
                extensionsManager.Dispose();
            }
            extensionsManager = null;
            return false;
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            // A positive lastTicks value blocks closing outright, and the dialog is never shown in
            // that case.
            if (IsWorkspaceDirty())
            {
                e.Cancel = true;
                RibbonIcebergStrategyFinder.ႣႤ<string, string, IWin32Window>(frmMain.ႼႰ(), frmMain.ႼႨ(), true, null, 410, 498);
                return;
            }
            if (!IsLoaded)
            {
                int result;
                // When this is the only form tracked in FormRefCounts, the first text set is
                // shown; otherwise the second.
                if (FormRefCounts.Count == 1)
                {
                    result = StrategyChartPanel.ShowDialog<string, string, string, string, string, IWin32Window>(frmMain.ႥႰ(), frmMain.ႥႭ(), new string[] { frmMain.ႥႨ(), frmMain.ႥႠ(), frmMain.ႥႳ() }, null, RibbonWatchlist.Ⴗ(1162288548, 5, null), RibbonWatchlist.Ⴗ(1162288546, 3, null), false, RibbonWatchlist.Ⴗ(1162288550, 7, null), 359, 357);
                }
                else
                {
                    result = StrategyChartPanel.ShowDialog<string, string, string, string, string, IWin32Window>(frmMain.ႠႥႳ(), frmMain.ႠႰႣ(), new string[] { frmMain.ႠႰႼ(), frmMain.ႠႰႷ(), frmMain.ႠႰႥ() }, null, RibbonWatchlist.Ⴗ(1162288549, 4, null), RibbonWatchlist.Ⴗ(1162288550, 7, null), false, RibbonWatchlist.Ⴗ(1162288551, 6, null), 1005, 1007);
                }
                // A result of 102 or 2 keeps the form open, 100 saves the workspace first, and any
                // other result closes without saving.
                if (result == 102 || result == 2)
                {
                    e.Cancel = true;
                    return;
                }
                if (result == 100)
                {
                    GlobalWorkspace.GetWorkspaceAndSaveToFile();
                }
            }
            // askToSave is false here, so ApplyWindowSettings skips the chart checks and returns
            // false, letting the close proceed.
            e.Cancel = ApplyWindowSettings(false);
        }

        private void HandleFormClosed(object sender, FormClosedEventArgs e)
        {
            int count;
            // TryRemove does not fail when the form was never added.
            FormRefCounts.TryRemove(this, out count);
            // Instance is cleared only if it still points at this form, so a newer form that
            // already replaced it is kept.
            if (Instance == this)
            {
                Instance = null;
            }
            ControlFactory.ႥႳ();
            ControlFactory.ႥႣ();
        }

        private void HandleFormLoad(object sender, EventArgs e)
        {
            // Only a form that starts minimized schedules ShowLoadingScreen.
            if (WindowState == FormWindowState.Minimized)
            {
                RibbonIcebergStrategyGeneral.Ⴄ<Action>(100, new Action(ShowLoadingScreen), 'č', 309);
            }
            Instance = this;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool IsWorkspaceDirty()
        {
            // Interlocked.Read makes the 64-bit read atomic even in a 32-bit process while other
            // threads update the counter.
            long pending = Interlocked.Read(ref ActiveGroupState.lastTicks);
            return pending > 0L;
        }

        private void LoadFormIcon()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string iconPath = GenericCaller.FormatText<string, string, string>(baseDirectory, WatchlistSettingsPanel.GetCachedString(7, null, typeof(DataFeedConnector), 1626914462), RibbonChartImages.Ⴈ(3, '^', 306867645), 'έ', 998) as string;
            // If the icon file is missing, the form keeps its default icon.
            if (File.Exists(iconPath))
            {
                Icon = new System.Drawing.Icon(iconPath);
            }
            // This path is assigned whether or not the file exists.
            ChartGroup.noGroupImageFileName = Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(0, null, typeof(ByteTable.ExportImagesState), 1626914457), WatchlistSettingsPanel.GetCachedString(2, null, typeof(ControlFactory.ႷႳႰႭ), 1626912289));
        }

        public void RefreshTwitterViews(string text)
        {
            // Only the first docked ctlTwitter receives the text, and the search stops there.
            foreach (DockContainerItem item in LoadDockContainers())
            {
                var twitter = GetDockedControl(item) as ctlTwitter;
                if (twitter != null)
                {
                    chartBacktest.ႳႠ<ctlTwitter, string>(twitter, text, 681, 'ʈ');
                    return;
                }
            }
        }

        internal bool ProcessWatchlistAlert(RowTag rowTag, AlertBase alert)
        {
            // Returns true for the first docked watchlist holding the row tag, and false when none
            // does or no containers are docked.
            foreach (DockContainerItem item in LoadDockContainers())
            {
                var watchlist = GetDockedControl(item) as ctlWatchlist;
                if (watchlist != null && LanguageSelectorControl.HasWatchlistRowTag<ctlWatchlist, RowTag>(watchlist, rowTag, 488, 'ǩ'))
                {
                    RibbonIcebergStrategyGridAnalysis.ႭႷ<ctlWatchlist>(watchlist, '̲', 778);
                    return true;
                }
            }
            return false;
        }

        public static void ShowScriptEditor()
        {
            // frmEditor.Instance must be set by the time Show is called, and this preceding call
            // runs first.
            CtlSettingsSpeech.ႣႤ<frmEditor>(RibbonFile.Ⴅ(685, 667), 613, 'ȃ');
            frmEditor.Instance.Show();
        }
    }
}
