/*
 * The nested ChartEventHandlers class routes ribbon, sidebar, alert and chart events to the main
 * ribbon windows. Most methods look up the current window through MainRibbonForm.FindInstance and
 * do nothing, or return null or false, when none is found. Others walk every open window in
 * MainRibbonForm.OpenForms.Keys, either applying an action to each window or stopping at the first
 * window that takes it. A few skip the windows and call static members directly for speech,
 * settings, keep-alive and connection waiting.
 */
using garraTra;
using calneVo;
using lorreRia;
using beeExpertGenerator.Forms;
using galdaLio;
using veltaNix;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainForm : MetroAppForm
    {
        internal sealed partial class ChartEventHandlers
        {
            /// <summary>
            /// Returns null when no main ribbon window is found, so callers must check the result
            /// before using the chart.
            /// </summary>
            internal beeChart.ctlChart2 GetActiveChart()
            {
                var window = MainRibbonForm.FindInstance();
                if (window == null) return null;
                return window.ChartControl;
            }

            /// <summary>
            /// Returns false when no window exists; otherwise the result comes from the call made
            /// on the current window's AssetsZScoreViewButton.
            /// </summary>
            internal bool HasActiveChartItem()
            {
                var window = MainRibbonForm.FindInstance();
                if (window == null) return false;
                return brameDor.MethodExtensions.Ⴗ<ButtonItem>(window.AssetsZScoreViewButton.Ⴀ, 733, 'ʯ');
            }

            /// <summary>
            /// The same value is passed for each open window's AssetsZScoreViewButton, so all open
            /// windows get the same setting; with no open windows nothing happens.
            /// </summary>
            internal void ApplyToEachInstance(object sender, bool value)
            {
                foreach (var window in MainRibbonForm.OpenForms.Keys)
                    brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(window.AssetsZScoreViewButton.Ⴀ, value, 789, 889);
            }

            /// <summary>
            /// Scanning stops at the first open window that holds a ctlTwitter control; the result
            /// is false when no open window holds one.
            /// </summary>
            internal bool ContainsTwitterInstance()
            {
                foreach (var window in MainRibbonForm.OpenForms.Keys)
                {
                    if (window.FindControlByType(typeof(ctlTwitter)) != null) return true;
                }
                return false;
            }

            /// <summary>
            /// When no open window holds a ctlTwitter control, the event is dropped without effect.
            /// </summary>
            internal void ForwardEventToAll(object sender, System.EventArgs e)
            {
                foreach (var window in MainRibbonForm.OpenForms.Keys)
                {
                    if (window.FindControlByType(typeof(ctlTwitter)) != null)
                    {
                        window.OnTwitterFeedClick(sender, e);
                        // The loop stops at the first open window that holds a ctlTwitter control.
                        return;
                    }
                }
            }

            /// <summary>
            /// The text goes to SpeechStartup.SpeakMessage; no window is looked up, and sender is
            /// not passed on.
            /// </summary>
            internal void ShowStatusText(object sender, string text)
            {
                SpeechStartup.SpeakMessage(text);
            }

            /// <summary>
            /// Windows without a ctlTwitter control never receive the text, even if they are the
            /// only windows open.
            /// </summary>
            internal void PropagateStatusText(object sender, string text)
            {
                foreach (var window in MainRibbonForm.OpenForms.Keys)
                {
                    if (window.FindControlByType(typeof(ctlTwitter)) != null)
                    {
                        window.ShowDockContainer(text);
                        // As in ForwardEventToAll, the loop stops at the first open window that
                        // showed the text.
                        return;
                    }
                }
            }

            /// <summary>
            /// Reads the speech flag straight from beeSettings rather than from a window;
            /// SetSpeechEnabled below writes the same flag.
            /// </summary>
            internal bool IsSpeechEnabled2()
            {
                return beeSettings.brameDor.Sound.Speech.Enabled;
            }
            internal void SetSpeechEnabled(object sender, bool value)
            {
                beeSettings.brameDor.Sound.Speech.Enabled = value;
            }
            /// <summary>
            /// The original sender and arguments are forwarded to the current window's
            /// OnTradingRoomToggleClick; nothing happens if no window is found.
            /// </summary>
            internal void OnSpeechChanged(object sender, System.EventArgs e)
            {
                var window = MainRibbonForm.FindInstance();
                if (window == null) return;
                window.OnTradingRoomToggleClick(sender, e);
            }

            /// <summary>
            /// BindButtonClick and BindButtonClickPersistent differ only in the third argument to
            /// BindIndicatorMenu, false here and true in the persistent variant.
            /// </summary>
            internal void BindButtonClick(DevComponents.DotNetBar.ButtonItem button, System.EventHandler handler)
            {
                MainRibbonForm.BindIndicatorMenu(button, handler, false);
            }

            /// <summary>
            /// ForwardSessionStart and ForwardPrimaryAction both end in OnSupportClick; the
            /// null-conditional call drops the event when no window is found.
            /// </summary>
            internal void ForwardSessionStart(object sender, System.EventArgs e)
            {
                MainRibbonForm.FindInstance()?.OnSupportClick(sender, e);
            }

            /// <summary>
            /// ForwardRefresh and RefreshAccountsDetail both end in the current window's
            /// OnOnlineHelpClick.
            /// </summary>
            internal void ForwardRefresh(object sender, System.EventArgs e)
            {
                MainRibbonForm.FindInstance()?.OnOnlineHelpClick(sender, e);
            }

            /// <summary>
            /// ForwardReload and ForwardReloadAlt both end in the current window's OnHelpClick.
            /// </summary>
            internal void ForwardReload(object sender, System.EventArgs e)
            {
                MainRibbonForm.FindInstance()?.OnHelpClick(sender, e);
            }

            /// <summary>
            /// ForwardSave and ForwardSaveAlt both end in the current window's
            /// OnOptimizeParameterClick.
            /// </summary>
            internal void ForwardSave(object sender, System.EventArgs e)
            {
                MainRibbonForm.FindInstance()?.OnOptimizeParameterClick(sender, e);
            }

            /// <summary>
            /// A null chart is ignored before any window lookup. The dock title comes from
            /// WelcomePanel.GetChartTitle, the display mode is the value 4 cast to
            /// ChartDisplayMode, and Guid.Empty is passed as the identifier.
            /// </summary>
            internal void SetChartSource(object sender, beeChart.ctlChart2 chart)
            {
                if (chart != null)
                {
                    MainRibbonForm window = MainRibbonForm.FindInstance();
                    if (window == null) return;
                    window.CreateDockContainer(chart, WelcomePanel.GetChartTitle<beeChart.ctlChart2>(chart, 306, 337), (MainRibbonForm.ChartDisplayMode)4, Guid.Empty);
                }
            }

            /// <summary>
            /// Returns null when no window is found, as GetActiveChart does.
            /// </summary>
            internal dalmeRel.ctlWatchlist GetWatchlist()
            {
                var window = MainRibbonForm.FindInstance();
                if (window == null) return null;
                return window.WatchlistControl;
            }

            internal void BindButtonClickPersistent(DevComponents.DotNetBar.ButtonItem button, System.EventHandler handler)
            {
                MainRibbonForm.BindIndicatorMenu(button, handler, true);
            }

            internal void ForwardPrimaryAction(object sender, System.EventArgs e)
            {
                MainRibbonForm.FindInstance()?.OnSupportClick(sender, e);
            }

            internal void RefreshAccountsDetail(object sender, System.EventArgs e)
            {
                var window = MainRibbonForm.FindInstance();
                if (window == null) return;
                window.OnOnlineHelpClick(sender, e);
            }

            internal void ForwardReloadAlt(object sender, System.EventArgs e)
            {
                MainRibbonForm.FindInstance()?.OnHelpClick(sender, e);
            }

            internal void ForwardSaveAlt(object sender, System.EventArgs e)
            {
                MainRibbonForm.FindInstance()?.OnOptimizeParameterClick(sender, e);
            }

            /// <summary>
            /// Passes null to OpenChartDialog, whereas ChangeSymbolSelection passes the incoming
            /// selection to the same method.
            /// </summary>
            internal void ClearSelection(object sender, System.EventArgs e)
            {
                MainRibbonForm.FindInstance()?.OpenChartDialog(null);
            }

            /// <summary>
            /// The current window's ShowWatchlist receives the fixed value 0.
            /// </summary>
            internal void ResetView(object sender, System.EventArgs e)
            {
                MainRibbonForm window = MainRibbonForm.FindInstance();
                if (window == null) return;
                window.ShowWatchlist(0);
            }

            /// <summary>
            /// Each open window is offered the alert row in turn; the first whose TryOpenAlertRow
            /// returns true ends the loop, and if none accepts it, nothing further happens.
            /// </summary>
            internal void HandleAlert(RowTag row, AlertBase alert)
            {
                foreach (var window in MainRibbonForm.OpenForms.Keys)
                {
                    if (window.TryOpenAlertRow(row, alert))
                        return;
                }
            }

            /// <summary>
            /// Follows the same path as ShowStatusText: the text is passed to
            /// SpeechStartup.SpeakMessage.
            /// </summary>
            internal void ShowAlertText(object sender, string text)
            {
                SpeechStartup.SpeakMessage(text);
            }
            /// <summary>
            /// Only calls the static MainForm.ScheduleKeepAlive; no window is looked up.
            /// </summary>
            internal void ReloadMainShell(object sender, System.EventArgs e)
            {
                MainForm.ScheduleKeepAlive();
            }
            internal void ShowMessagePair(object sender, string first, string second)
            {
                brameDor.Resources.Forms.Ribbon.RibbonTPO.Ⴀ<string, string>(first, second, 'Ʈ', 'ƌ');
            }
            internal void HandleGammaSuggestion(object sender, OnGammaScalpingSuggestedTradeEventArgs e)
            {
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႷ<OnGammaScalpingSuggestedTradeEventArgs>(e, 637, 'Ⱥ');
            }
            /// <summary>
            /// Sender, text and flag all go to the static MainRibbonForm.OpenStrategyForm without
            /// any window lookup.
            /// </summary>
            internal void ApplyFlagToAll(object sender, string text, bool flag)
            {
                MainRibbonForm.OpenStrategyForm(sender, text, flag);
            }
            internal void ApplyStrategyContext(object sender, StrategyContext context)
            {
                ChainViewMode mode = MainRibbonForm.SelectChainViewMode(context);
                // A mode equal to the enum's default value ends the method before the window
                // lookup, so RefreshStrategyView is not called.
                if (mode == default(ChainViewMode))
                    return;

                MainRibbonForm window = MainRibbonForm.FindInstance();
                if (window == null) return;
                window.RefreshStrategyView(context, mode);
            }

            /// <summary>
            /// A null selection is ignored. When the check below returns false, the selection goes
            /// straight to the current window's HandleSymbolSelection. Otherwise, with no active
            /// chart, a chart dialog is opened for the selection and the window is focused; with an
            /// active chart, the chart's selection is replaced.
            /// </summary>
            internal void ChangeSymbolSelection(Guid id, DataFeed.SymbolSelection selection)
            {
                if (selection == null) return;

                if (!brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႥ('\u0349', 781))
                {
                    MainRibbonForm window = MainRibbonForm.FindInstance();
                    if (window == null) return;
                    window.HandleSymbolSelection(id, selection);
                    return;
                }

                miraFen.ctlChart chart = MainRibbonForm.FindActiveChart();
                if (chart == null)
                {
                    // The ControlFocuser holds the target window so that its FocusTarget method
                    // can be wrapped in a MethodInvoker and passed as a delegate.
                    MainForm.ControlFocuser focuser = new MainForm.ControlFocuser();
                    focuser.Target = MainRibbonForm.FindInstance();
                    if (focuser.Target == null)
                        return;

                    focuser.Target.OpenChartDialog(selection);
                    // InvokeRequired is true when the caller is not on the thread that created the
                    // window, so the focusing work is passed as a delegate instead of being run
                    // directly.
                    if (focuser.Target.InvokeRequired)
                        brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴗ<System.Windows.Forms.Control, System.Delegate>(focuser.Target, new System.Windows.Forms.MethodInvoker(focuser.FocusTarget), 288, 'ę');
                    else
                    {
                        brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴍ<System.Windows.Forms.Control>(focuser.Target, 774, 784);
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.Ⴃ<System.Windows.Forms.Control>(focuser.Target, 'ŏ', 263);
                    }
                    return;
                }
                // A chart without a ChartSelection, or without a SymbolSelection inside it, is
                // left unchanged.
                if (chart.ChartSelection == null)
                    return;

                if (chart.ChartSelection.SymbolSelection == null)
                    return;

                // A zero result from CompareForOrders ends the method, so the chart is not
                // reloaded.
                if (chart.ChartSelection.SymbolSelection.CompareForOrders(selection) == 0)
                    return;

                // The new ChartSelection is built from the chart's current one, and only its
                // SymbolSelection is then set, to selection.CreateCopy().
                DataFeed.ChartSelection newSelection = new DataFeed.ChartSelection(chart.ChartSelection) { SymbolSelection = selection?.CreateCopy() };
                chart.ChangeChartSelection(newSelection, true);
            }

            /// <summary>
            /// Unlike ChangeSymbolSelection, this does nothing when there is no active chart and
            /// opens no dialog.
            /// </summary>
            internal void ApplySymbolSelection(object sender, DataFeed.SymbolSelection selection)
            {
                if (selection == null)
                    return;

                miraFen.ctlChart chart = MainRibbonForm.FindActiveChart();

                if (chart == null) return;
                if (chart.ChartSelection == null) return;
                if (chart.ChartSelection.SymbolSelection == null) return;

                // A zero result from this comparison ends the method and leaves the chart
                // unchanged.
                if (brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴜ<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(chart.ChartSelection.SymbolSelection, selection, 'ʴ', 717) == 0) return;


                DataFeed.ChartSelection newSelection = new DataFeed.ChartSelection(chart.ChartSelection) { SymbolSelection = selection?.CreateCopy() };
                chart.ChangeChartSelection(newSelection, true);
            }

            /// <summary>
            /// The current window's BindDataFeed receives null and true.
            /// </summary>
            internal void ReloadChartSelection(object sender, System.EventArgs e)
            {
                MainRibbonForm.FindInstance()?.BindDataFeed(null, true);
            }

            internal void ApplyPortfolio(object sender, galdaLio.PortfolioData portfolio)
            {
                // When this check with UserPermissions value 67 returns false, the portfolio is
                // not forwarded to any window.
                if (!brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ((UserPermissions)67, 194, 'Ý'))
                    return;

                MainRibbonForm.FindInstance()?.OnPortfolioChanged(portfolio);
            }

            /// <summary>
            /// The list is passed to BuildChartSelections as given, with no null check here.
            /// </summary>
            internal void ApplySymbolList(object sender, List<DataFeed.SymbolSelection> selections)
            {
                MainRibbonForm.FindInstance()?.BuildChartSelections(selections);
            }

            /// <summary>
            /// Goes to the static MainRibbonForm.RefreshOnUiThread with the original sender and
            /// arguments, without a window lookup.
            /// </summary>
            internal void ForwardPortfolioEvent(object sender, System.EventArgs e)
            {
                MainRibbonForm.RefreshOnUiThread(sender, e);
            }

            /// <summary>
            /// The request is dropped when no window is found, so SaveChartImage is not called.
            /// </summary>
            internal void ForwardChartImageRequest(CreateChartImageEventArgs e)
            {
                MainRibbonForm.FindInstance()?.SaveChartImage(e);
            }
            /// <summary>
            /// Only calls the static MainForm.WaitForConnection.
            /// </summary>
            internal void RunStartupTasks()
            {
                MainForm.WaitForConnection();
            }
        }
    }
}
