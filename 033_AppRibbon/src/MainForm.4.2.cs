/*
 * Handles timer, thread and trading-room callbacks for the main ribbon form, and drives session
 * start-up. OnRefreshTick tears down the keep-alive timer once, then shows trigger levels on the
 * UI thread unless a global setting turns that off. UpdateControllerStatus stamps LastSeen on
 * every call. WaitForConnection polls that stamp until the gap since the last update exceeds 10,
 * then rewrites the status label. Both status paths may speak the label tooltip when no open form
 * has its chart-host item checked. InitializeSession turns real-time notifications off on every
 * data feed, runs its start-up steps, then turns them back on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using calneVo;
using objGlobalSettings = beeSettings.brameDor.Misc;

namespace App.Ribbon
{
    internal sealed partial class MainForm : MetroAppForm
    {
        private static MainForm Instance;
        /// <summary>
        /// Written by UpdateControllerStatus and read by WaitForConnection, which treats
        /// DateTime.MinValue as meaning no update has arrived yet.
        /// </summary>
        private static readonly ThreadSafeObject<DateTime> LastSeen;
        private static readonly ConcurrentQueue<string> pendingMessages;
        internal readonly string[] FeedNames;
        private readonly ThreadSafeBool IsStopping;
        /// <summary>
        /// Cleared by OnRefreshTick after its first teardown, so later ticks skip the two timer
        /// helper calls.
        /// </summary>
        private System.Threading.Timer keepAliveTimer;
        /// <summary>
        /// Its Interval is compared in InitializeSession with a value the helper returns for a
        /// thread, and that comparison decides whether start-up runs at all.
        /// </summary>
        private WatchlistSettingsPanel.TimerState colorScheme;

        private void OnRefreshTick(object p)
        {
            // The null check makes the timer teardown happen at most once. Both helpers receive
            // the live instance before the field is dropped.
            if (keepAliveTimer != null)
            {
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႨ<System.Threading.Timer>(keepAliveTimer, -1, -1, 304, 281);
                UiStrings.Ⴓ<System.Threading.Timer>(keepAliveTimer, 590, 609);
                keepAliveTimer = null;
            }

            // When this setting is on, the timer is still torn down but nothing is shown.
            if (objGlobalSettings.DontShowNewFeatureTriggerLevel)
                return;

            // Timer callbacks run on pool threads, so Invoke marshals ShowTriggerLevels onto the
            // form's UI thread and blocks this thread until it completes.
            Invoke(new MethodInvoker(ChartEventHandlers.Instance.ShowTriggerLevels));
        }

        /// <summary>
        /// Passes each non-null controller whose idcanale has no entry in Rooms to the helper,
        /// together with a derived string. Controllers that already map to a room are skipped.
        /// </summary>
        private static void ProcessControllers()
        {
            foreach (KeyValuePair<int, TradingRoom.ControllerItem> pair in TradingRoom.TradingRoom.tradingRoom.Controllers)
            {
                var controller = pair.Value;
                if (controller == null)
                    continue;
                if (TradingRoom.TradingRoom.tradingRoom.Rooms.ContainsKey(controller.idcanale))
                    continue;
                brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴓ<string, TradingRoom.ControllerItem>(controller, brameDor.Resources.Forms.frmMain.Ⴍ('\u0019', 869899638, 6), 859, 'Ͷ');
            }
        }

        private static void WaitForConnection()
        {
            // Lowers the priority of the thread returned by the helper to Lowest, so the polling
            // loop below yields to other work.
            brameDor.Resources.Forms.frmMainImages.ႤႤ<Thread>(brameDor.Forms.FrmNotifyFeatureTriggerLevels.ႤႰ(880, 788), ThreadPriority.Lowest, 284, 286);
            DateTime start = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴈ(441, 'Ǘ');
            // Polls every 100 ms. Until LastSeen holds a real time, the span is measured from
            // start; after that it is measured from the last update, so each
            // UpdateControllerStatus call restarts the wait. For example, updates that come faster
            // than the threshold keep the loop running, and the first gap whose derived value
            // exceeds 10 ends it.
            while (true)
            {
                TimeSpan elapsed;
                if (ScanStatusControl.IsSameDate(LastSeen.Value, DateTime.MinValue, 507, 'Ǣ'))
                    elapsed = brameDor.frmConnectDataFeed.ႥႭ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴈ(355, 'č'), start, '́', '̈');
                else
                    elapsed = brameDor.frmConnectDataFeed.ႥႭ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴈ(750, 'ʀ'), LastSeen.Value, 'ç', '®');

                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.Ⴜ(ref elapsed, '\u009A', '×') > 10d)
                    break;

                Thread.Sleep(100);
            }

            // The method stops here when the helper's result for the trading room is not positive.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴐ<TradingRoom.ctlTradingRoom>(TradingRoom.TradingRoom.tradingRoom, 946, 'Ϯ') <= 0)
                return;

            var form = MainRibbonForm.FindInstance() as MainRibbonForm;
            if (form == null)
                return;

            // This is captured before the label is rewritten. When it is true, the label is
            // updated silently and the speech check below is skipped.
            bool hadStatus = !brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴈ<LabelItem>(form.StatusLabel, 850, '̙'), 'E', '\u0013');
            StreamExtensions.SetLabelSymbol<string, LabelItem>(form.StatusLabel, ResourceLookup.Ⴐ(2, typeof(MainRibbonForm.ButtonHolder), 5, 1178898789), 621, 555);
            brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴀ<BaseItem, string>(form.StatusLabel, brameDor.Resources.Forms.frmMain.ႳႳႥ(), 434, 412);
            if (hadStatus)
                return;

            // Stops at the first open form whose ChartHost item is checked; the tooltip is spoken
            // only when none is.
            bool anyChecked = false;
            foreach (MainRibbonForm openForm in MainRibbonForm.OpenForms.Keys)
            {
                anyChecked |= openForm.ChartHost.Ⴐ.Checked;
                if (anyChecked)
                    break;
            }

            if (!anyChecked)
                SpeechStartup.SpeakMessage(form.StatusLabel.Tooltip);
        }

        /// <summary>
        /// Takes a room id p. Walks the docked containers of every open form, skips items that are
        /// not ctlChart, and makes the second helper call only on charts whose helper-derived value
        /// equals p. InitializeSession passes it as an OnRoomDisconnectedEvent delegate.
        /// </summary>
        private static void RefreshChartsForRoom(int p)
        {
            foreach (MainRibbonForm form in MainRibbonForm.OpenForms.Keys)
            {
                foreach (DockContainerItem item in form.LoadDockContainers())
                {
                    var chart = MainRibbonForm.FindDockedControl(item) as miraFen.ctlChart;
                    if (chart == null)
                        continue;
                    if (brameDor.Resources.Forms.Ribbon.RibbonFile.Ⴜ<miraFen.ctlChart>(chart, 642, 693) == p)
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႥႷ<miraFen.ctlChart>(chart, '̇', '̥');
                }
            }
        }

        private static void UpdateControllerStatus(int p)
        {
            // Stamped before the form lookup, so the WaitForConnection timer restarts even when no
            // form is found.
            LastSeen.Value = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴈ(183, 'Ù');
            var form = MainRibbonForm.FindInstance() as MainRibbonForm;
            if (form == null)
                return;

            // A p of 0 clears the label's two values and returns without speech. Any other p
            // builds both values from p.
            if (p == 0)
            {
                StreamExtensions.SetLabelSymbol<string, LabelItem>(form.StatusLabel, string.Empty, 111, 41);
                brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴀ<BaseItem, string>(form.StatusLabel, string.Empty, 712, 742);
                return;
            }

            bool hadStatus = !brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴈ<LabelItem>(form.StatusLabel, 239, '¤'), '-', '{');
            StreamExtensions.SetLabelSymbol<string, LabelItem>(form.StatusLabel, ResourceLookup.Ⴐ(p, typeof(brameDor.Resources.Forms.Ribbon.RibbonFile), 0, 1178898784), 288, 358);
            brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴀ<BaseItem, string>(form.StatusLabel, brameDor.Resources.Forms.Ribbon.RibbonStockScanner.Ⴅ<object, string>(brameDor.Resources.Forms.frmMain.ႳႳႨ(), p, '΄', 907), 452, 490);
            if (hadStatus)
                return;

            bool anyChecked = false;
            foreach (MainRibbonForm openForm in MainRibbonForm.OpenForms.Keys)
            {
                anyChecked |= openForm.ChartHost.Ⴐ.Checked;
                if (anyChecked)
                    break;
            }

            if (!anyChecked)
                SpeechStartup.SpeakMessage(form.StatusLabel.Tooltip);
        }

        private void InitializeSession()
        {
            // Start-up is skipped entirely when the flag helper reports true for this form.
            if (StreamExtensions.ReadControlFlags<Control>(this, 'Ə', 'ơ'))
                return;

            // On a mismatch, the helper is handed RefreshAll together with this form, and the
            // method returns before any feed is touched.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴀ<Thread>(brameDor.Forms.FrmNotifyFeatureTriggerLevels.ႤႰ(904, 1004), 'ı', 353) != colorScheme.Interval)
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴀ<Control, Delegate>(this, new MethodInvoker(RefreshAll), 267, 383);
                return;
            }

            // Notifications stay off during the start-up steps. Only the path that reaches the end
            // of the method turns them back on.
            foreach (KeyValuePair<string, DataFeed.IDataFeed> feed in DataFeed.AvailableDataFeeds.DataFeeds)
                feed.Value.DisableRealTimeNotifications();

            // Passes a two-string array and three ctlWelcome values to the helper. Any result
            // other than 100 ends the application.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.ႤႨ<string, string, IWin32Window, string, string, string>(
                    brameDor.Resources.Forms.frmMain.ႳႤႣ(),
                    brameDor.Resources.Forms.frmMain.ႳႤႷ(),
                    new string[] { brameDor.Resources.Forms.frmMain.ႳႤႤ(), brameDor.Resources.Forms.frmMain.ႳႤႰ() },
                    null,
                    brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014587, null, 0, 2),
                    brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014579, null, 8, 15),
                    false,
                    brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014587, null, 0, 0),
                    306, 318) != 100)
            {
                // TryShutdown runs before Kill so its cleanup happens before the process is
                // terminated.
                TryShutdown();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                return;
            }

            brameDor.Resources.UserControls.Sidebar.chartStrategy.ႣႰ<Control>(this, 870, 845);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴀ(899, 'ή');
            // The same RefreshChartsForRoom delegate goes to this helper again further down, with
            // different trailing arguments.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႳႷ<TradingRoom.TradingRoom.OnRoomDisconnectedEvent>(new TradingRoom.TradingRoom.OnRoomDisconnectedEvent(RefreshChartsForRoom), '\u0017', 112);
            StreamExtensions.ShutdownApplication(133, 208);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴀ(202, 'ç');
            // This step runs only while the trading room reports that it is not connected.
            if (!TradingRoom.TradingRoom.connected)
                brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴐ(669, 757);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႳႷ<TradingRoom.TradingRoom.OnRoomDisconnectedEvent>(new TradingRoom.TradingRoom.OnRoomDisconnectedEvent(RefreshChartsForRoom), 'ï', 135);
            TradingRoom.TradingRoom.IsAdmin = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႥ('Ó', 150);
            brameDor.Forms.FrmNotifyFeatureTriggerLevels.ႤႣ(530, 520);
            TradingRoom.TradingRoom.DoAskAuth(LanguageSelectorControl.ResolveContactPath(828, 823), brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.Ⴃ(361, 275));
            // The thread is not marked as background, so it keeps the process alive until
            // RunTertiaryTask returns.
            new Thread(new ThreadStart(ChartEventHandlers.Instance.RunTertiaryTask)) { Name = ResourceLookup.Ⴐ(4, typeof(brameDor.Resources.Forms.frmOldFileFormatNotification), 4, 1178898936) }.Start();

            // Restores the notifications disabled above, once every start-up step has run.
            foreach (KeyValuePair<string, DataFeed.IDataFeed> feed in DataFeed.AvailableDataFeeds.DataFeeds)
                feed.Value.EnableRealTimeNotifications();
        }
    }
}
