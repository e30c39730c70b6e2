/*
 * Keeps the ribbon status indicator, the trading-room login loop and the auto-brief progress panel
 * in step across every open ribbon form. Each handler reads the shared
 * MainRibbonForm.InstanceCounts dictionary to find those forms. The two auto-brief handlers
 * re-invoke themselves on the UI thread before touching controls. They share one
 * CtlAutoBriefRunning control: the start handler creates it or bumps its counter, and the
 * state-change handler decrements it and refreshes its dock bars. StartDataFeeds pauses every data
 * feed's real-time notifications around a confirmation dialog and a reconnect loop, then resumes
 * them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Search.UI.AutoBrief;

namespace App.Ribbon
{
    /// <summary>
    /// The main workspace for the application.
    /// </summary>
    internal sealed partial class MainForm : MetroAppForm
    {
        /// <summary>
        /// Shows or clears the status symbol for count p and announces it once. For p = 3 then p =
        /// 5, the first call speaks the tooltip and the second only rewrites it, because the symbol
        /// is no longer empty.
        /// </summary>
        private static void ApplyRibbonState(int p)
        {
            // This is stamped even when no ribbon form exists, so it records every call.
            LastUpdated.Value = DateTime.Now;
            MainRibbonForm ribbonForm = MainRibbonForm.FindExistingInstance();
            if (ribbonForm == null)
            {
                return;
            }
            if (p == 0)
            {
                ribbonForm.StatusLabel.Symbol = string.Empty;
                ribbonForm.StatusLabel.Tooltip = string.Empty;
                return;
            }
            // Read before the symbol is overwritten, so it tells whether the indicator was already
            // visible.
            bool alreadyShown = !string.IsNullOrEmpty(ribbonForm.StatusLabel.Symbol);
            ribbonForm.StatusLabel.Symbol = brameDor.Resources.Forms.frmUIPreview.DecodeString(27, 15, 7, 1081817694);
            ribbonForm.StatusLabel.Tooltip = string.Format(brameDor.Resources.Forms.frmMain.LocalizedText33(), p);
            if (alreadyShown)
            {
                return;
            }
            // Speech is skipped if the chart button is checked on any open form, not just the
            // active one.
            bool muted = false;
            foreach (MainRibbonForm form in MainRibbonForm.InstanceCounts.Keys)
            {
                muted |= form.ChartPanel3.ChartButton.Checked;
            }
            if (!muted)
            {
                AppStartup.SpeakMessage(ribbonForm.StatusLabel.Tooltip);
            }
        }

        private void StartDataFeeds()
        {
            if (Disposing)
            {
                return;
            }
            // The current thread id is compared with the id kept in refreshInterval. On a
            // mismatch, RefreshLayout is invoked instead of re-entering this method.
            if (Thread.CurrentThread.ManagedThreadId != refreshInterval)
            {
                Invoke(new MethodInvoker(RefreshLayout));
                return;
            }
            // Notifications stay off for the dialog and the whole reconnect loop. They are turned
            // back on only at the end, so the kill path never re-enables them.
            foreach (KeyValuePair<string, DataFeed.IDataFeed> namedDataProvider in DataFeed.AvailableDataFeeds.DataFeeds)
            {
                namedDataProvider.Value.DisableRealTimeNotifications();
            }
            int answer = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
                brameDor.Resources.Forms.frmMain.LocalizedText62(),
                brameDor.Resources.Forms.frmMain.LocalizedText60(),
                new string[] { brameDor.Resources.Forms.frmMain.LocalizedText61(), brameDor.Resources.Forms.frmMain.LocalizedText59() },
                null,
                brameDor.frmCalcoliRapidi.DecodeString(7, 1569610250, 3),
                brameDor.frmCalcoliRapidi.DecodeString(6, 1569610251, 4),
                false,
                brameDor.frmCalcoliRapidi.DecodeString(7, 1569610250, 16),
                638,
                595);
            // Any dialog result other than 100 ends the process right after the shutdown routine.
            if (answer != 100)
            {
                ShutdownApplication();
                Process.GetCurrentProcess().Kill();
                return;
            }
            Hide();
            ThemeSelectorControl.ExecuteCommand('ˇ', 672);
            // RefreshChartsForRoom is passed to this unsubscribe call before reconnecting and to a
            // subscribe call once connected.
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.UnsubscribeRoomDisconnected(new TradingRoom.TradingRoom.OnRoomDisconnectedEvent(RefreshChartsForRoom), 753, 'ʲ');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ResetApplicationState('ɖ', 574);
            // There is no retry limit. Each failed pass asks for authentication again and starts
            // one more thread running ClearLayout.
            while (!TradingRoom.TradingRoom.connected)
            {
                TradingRoom.TradingRoom.DoAskAuth(brameDor.Resources.Forms.Common.GetUserInfoValue(230, 172), brameDor.Resources.Forms.frmAbout.ResolveCharPairText('¬', '¾'));
                new Thread(new ThreadStart(ChartHandlers.Instance.ClearLayout))
                {
                    Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961522, null, 'Å', 2)
                }.Start();
                ThemeSelectorControl.ExecuteCommand('ʹ', 734);
            }
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ReleaseAppResources('ɡ', 533);
            ViewControlHelpers.SubscribeRoomDisconnected(new TradingRoom.TradingRoom.OnRoomDisconnectedEvent(RefreshChartsForRoom), 754, 667);
            TradingRoom.TradingRoom.IsAdmin = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.IsAdminUser(310, 280);
            ThemeSelectorControl.ExecuteCommand('\u0090', 248);
            foreach (KeyValuePair<string, DataFeed.IDataFeed> namedDataProvider in DataFeed.AvailableDataFeeds.DataFeeds)
            {
                namedDataProvider.Value.EnableRealTimeNotifications();
            }
        }

        /// <summary>
        /// Only one progress panel exists at a time. A new run only raises the counter on the first
        /// panel found on any form.
        /// </summary>
        private void OnAutoBriefStartRun(object p, IxroLio.Search.Engine.AutoBrief.OnStartRunEventArgs runArgs)
        {
            if (IsDisposed || Disposing)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => OnAutoBriefStartRun(p, runArgs)));
                return;
            }
            bool alreadyRunning = false;
            foreach (KeyValuePair<MainRibbonForm, int> item in MainRibbonForm.InstanceCounts)
            {
                CtlAutoBriefRunning ctlAutoBriefRunning = item.Key?.GetControlByType(typeof(CtlAutoBriefRunning)) as CtlAutoBriefRunning;
                if (ctlAutoBriefRunning != null)
                {
                    SuperGridView.IncrementRunCounterOnControl(ctlAutoBriefRunning, 'ȉ', 'ɺ');
                    alreadyRunning = true;
                    break;
                }
            }
            if (alreadyRunning)
            {
                return;
            }
            // The token source is assigned before the form check, so runArgs carries it even when
            // no panel gets created.
            runArgs.CtsCancel = new CancellationTokenSource();
            // The panel goes on the first key the dictionary enumerates, not necessarily the
            // active form.
            MainRibbonForm candidate = (from entry in MainRibbonForm.InstanceCounts
                                        select entry.Key).FirstOrDefault();
            if (candidate == null || candidate.IsDisposed)
            {
                return;
            }
            CtlAutoBriefRunning runningControl = new CtlAutoBriefRunning(runArgs.CtsCancel);
            candidate.CreateDockContainer(runningControl, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040103, '³', typeof(MainRibbonForm.RefreshState), 0), MainRibbonForm.PanelKind.AutoBriefRunning, Guid.Empty);
        }

        private void OnRunStateChanged(object p, EventArgs e)
        {
            if (IsDisposed || Disposing)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => OnRunStateChanged(p, e)));
                return;
            }
            foreach (KeyValuePair<MainRibbonForm, int> item in MainRibbonForm.InstanceCounts)
            {
                CtlAutoBriefRunning ctlAutoBriefRunning = item.Key?.GetControlByType(typeof(CtlAutoBriefRunning)) as CtlAutoBriefRunning;
                if (ctlAutoBriefRunning == null)
                {
                    continue;
                }
                // The dock bars are refreshed only when the decrement call returns true. The loop
                // stops at the first panel found either way.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.DecrementAutoBriefRuns(ctlAutoBriefRunning, 'į', 'Ļ'))
                {
                    ImageItem dockItem = item.Key.FindDockContainerItem(ctlAutoBriefRunning);
                    item.Key.UpdateBarsForItem(dockItem as DockContainerItem);
                }
                break;
            }
        }
    }
}
