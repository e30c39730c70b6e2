/*
 * Part of the main ribbon form that handles a periodic refresh tick, enables or disables ribbon
 * items, pushes a completed report into chart controls and opens symbol-based tool views. The tick
 * callback runs on a thread-pool timer and hands work to the form's window by posting a message
 * rather than touching controls directly. Report delivery ends by queuing an analyzer handler onto
 * a located control's UI thread. Both tool openers follow the same sequence: permission check,
 * data-feed lookup, single-symbol selection, then docking a new control.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using fenviLin;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using Timer = System.Threading.Timer;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region ▄ event delegates  

        /// <summary>
        /// Timer callback: the timer is paused first so ticks don't overlap, and it is only
        /// restarted after a successful post, with first due time and period both 1000 ms, so one
        /// tick per second at most.
        /// </summary>
        private void ScheduleRefresh(object state)
        {
            // Exceptions are swallowed because an unhandled exception on a timer thread would end
            // the process.
            try
            {
                if (ribbonControl.RefreshTimer != null)
                {
                    global::App.Ribbon.DashboardControl.ChangeTimer<Timer>(ribbonControl.RefreshTimer, -1, -1, 351, 289);
                }

                // Once the form is disposed or being disposed, the method returns before
                // restarting the timer, so no further messages are posted to a dead handle.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.IsDisposed<Control>(this, 948, 968))
                {
                    return;
                }

                if (brameDor.Resources.Forms.Ribbon.RibbonTPO.IsDisposing<Control>(this, 545, 549))
                {
                    return;
                }

                // Posting queues the work for the form's UI thread instead of running it on this
                // timer thread.
                brameDor.Resources.Forms.Ribbon.RibbonTPO.PostMessage(WindowHandle, 1025u, IntPtr.Zero, IntPtr.Zero, 529, 'ɷ');

                if (ribbonControl.RefreshTimer != null)
                {
                    ribbonControl.RefreshTimer.Change(1000, 1000);
                }
            }
            catch { }
        }

        #endregion

        #region ▄ event dispatchers  

        /// <summary>
        /// Toggles the progress and connect items together, then repaints the status control.
        /// </summary>
        internal void SetItemsEnabled(bool enabled)
        {
            brameDor.Resources.UserControls.DataManager.SetEnabled<BaseItem>(progressItem, enabled, 885, '\u034E');
            brameDor.Resources.UserControls.DataManager.SetEnabled<BaseItem>(ribbonControl.ConnectItem, enabled, 696, 'ʃ');

            // Invalidating before Update matters: Update paints only regions already marked
            // invalid, so the status control is redrawn immediately, not on a later paint pass.
            brameDor.frmConnectDataFeed.InvalidateControl<Control>(ribbonControl.StatusControl, 531, 538);

            ((Control)ribbonControl.StatusControl).Update();
        }

        /// <summary>
        /// Applies one report to every chart, then queues the analyzer step on a UI thread and
        /// returns without waiting for it.
        /// </summary>
        private static void UpdateChartsInBackground(List<miraFen.ctlChart> charts, List<beeChart.ctlChart2> charts2, CompleteReport report, beeAnalyzer.beeAnalyzerUI analyzerUI)
        {
            // The handler carries the UI and report to the UI thread, since the queued delegate
            // takes no arguments.
            AnalyzerReportHandler handler = new AnalyzerReportHandler();
            handler.AnalyzerUI = analyzerUI;
            handler.CompleteReport = report;

            try
            {
                // A null charts list, report or analyzer UI ends the method quietly; charts2 is
                // not checked here, and a null list there is caught and logged below.
                if (charts == null) return;
                if (report == null) return;
                if (analyzerUI == null) return;

                // The calling thread is set to below-normal priority so chart updating yields to
                // other work.
                brameDor.Resources.Forms.Ribbon.RibbonTPOImages.SetThreadPriority<Thread>(brameDor.Resources.Forms.frmOldFileFormatNotification.GetCurrentThread(279, 'ť'), ThreadPriority.BelowNormal, 387, 431);

                foreach (miraFen.ctlChart chart in charts)
                {
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.ApplyReport<CompleteReport, miraFen.ctlChart>(chart, report, 767, 759);
                }

                foreach (beeChart.ctlChart2 chart in charts2)
                {
                    brameDor.Resources.Forms.Ribbon.RibbonChart_it.RenderReport<beeChart.ctlChart2, CompleteReport>(chart, report, 612, 'ɉ');
                }

                // With one or more backtest results the full analyzer report runs; with zero
                // results only the plain report view is shown.
                if (report.MyBackTestResultCollection.Count >= 1)
                {
                    ControlLocator locator = ControlLocator.GetInstance(null);
                    if (locator == null)
                    {
                        // Without a locator there is no UI thread to queue on, so an error form is
                        // shown and nothing is queued.
                        ShowAnalyzerError();
                        return;
                    }

                    ((Control)locator).BeginInvoke(new MethodInvoker(handler.RunAnalyzerReport));
                }
                else
                {
                    ControlLocator locator = ControlLocator.GetInstance(null);
                    if (locator == null)
                    {
                        ShowAnalyzerError();
                        return;
                    }

                    brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.BeginInvokeOn<Delegate, Control>(locator, new MethodInvoker(handler.ShowAnalyzerReport), 66, 81);
                }
            }
            catch (Exception e1)
            {
                Logger.Main.Error(e1);
            }
        }

        /// <summary>
        /// Shows the "analyzer not available" message with its caption when no locator can be
        /// found.
        /// </summary>
        private static void ShowAnalyzerError()
        {
            global::App.Ribbon.SettingsPanel.ShowTaskErrorForm<string, IWin32Window, string>(
                brameDor.Resources.Forms.frmMain.AnalyzerNotAvailableText(),
                brameDor.Resources.Forms.frmMain.AnalyzerNotAvailableCaption(),
                true,
                null,
                'ɋ',
                592);
        }

        /// <summary>
        /// Opens a chart for the selection and brings the form forward; a null selection does
        /// nothing.
        /// </summary>
        internal void ShowSymbolView(Guid chartId, SymbolSelection selection)
        {
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.AreEqual<SymbolSelection, SymbolSelection>(selection, null, 497, 388)) return;

            // An empty id is replaced with a newly generated one, so the chart is never created
            // under Guid.Empty.
            if (global::App.Ribbon.SoundSettingsControl.GuidEquals(chartId, Guid.Empty, 937, 903))
            {
                chartId = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.NewGuid(269, 299);
            }

            CreateChartByGuid(chartId, selection);
            this.BringToFront();

            this.Focus();
        }

        /// <summary>
        /// Every check failing ends the method silently without showing anything.
        /// </summary>
        public void OpenDpdTool()
        {
            if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.DPD, '\u0310', '\u0379')) return;

            object dataFeed = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetDataFeed<string>(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112270, 10, 3), 873, '\u036E');
            if (!(dataFeed is IDataFeed)) return;

            // Only the first returned symbol is used; an empty list or a null first entry aborts.
            object selected = ((IDataFeed)dataFeed).SelectSymbols(SymbolSelectionFlags.SingleSymbol, null, null);
            if (!(selected is List<SymbolSelection>)) return;

            List<SymbolSelection> symbols = (List<SymbolSelection>)selected;
            if (symbols.Count < 1) return;
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.AreEqual<SymbolSelection, SymbolSelection>(symbols[0], null, 856, 813)) return;

            ctlDPD ctl = new ctlDPD((IDataFeed)dataFeed, symbols[0], brameDorFolders.imageFolder);
            // Filling the dock makes the control size to the docked item created next.
            brameDor.Forms.Subviews.CtlSettingsSpeech.SetDock<Control>(ctl, DockStyle.Fill, 117, 73);

            // The title is the format text with the symbol name inserted; the empty id is passed
            // for the new dock item.
            this.CreateDockItem(ctl, string.Format(brameDor.Resources.Forms.frmMain.DpdTitleFormat(), symbols[0].Name), ViewMode.Dpd, Guid.Empty);
        }

        /// <summary>
        /// Same steps as the DPD tool, but with the market strategy permission, control, title
        /// format and view mode.
        /// </summary>
        public void OpenMarketStrategyTool()
        {
            if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.MarketStrategy, '\u00AD', 'Ä')) return;

            object dataFeed = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetDataFeed<string>(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112269, 1, 0), 409, 'ƞ');
            if (!(dataFeed is IDataFeed)) return;

            object selected = (dataFeed as IDataFeed).SelectSymbols(SymbolSelectionFlags.SingleSymbol, null, null);
            if (!(selected is List<SymbolSelection>)) return;

            List<SymbolSelection> symbols = (List<SymbolSelection>)selected;
            if (symbols.Count < 1) return;
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.AreEqual<SymbolSelection, SymbolSelection>(symbols[0], null, 818, 839)) return;

            ctlMarketStrategy ctl = new ctlMarketStrategy(dataFeed as IDataFeed, symbols[0], brameDorFolders.imageFolder);
            brameDor.Forms.Subviews.CtlSettingsSpeech.SetDock<Control>(ctl, DockStyle.Fill, 746, 726);

            this.CreateDockItem(ctl, string.Format(brameDor.Resources.Forms.frmMain.MarketStrategyTitleFormat(), symbols[0].Name), ViewMode.MarketStrategy, Guid.Empty);
        }

        /// <summary>
        /// Enables or disables the status bar's ribbon tab as a whole.
        /// </summary>
        internal void SetPreviewItemsEnabled(object sender, bool enabled)
        {
            brameDor.Resources.Forms.frmUIPreview.SetEnabled<BaseItem>(statusBar.RibbonTab, enabled, 253, 'ã');
        }

        #endregion
    }
}
