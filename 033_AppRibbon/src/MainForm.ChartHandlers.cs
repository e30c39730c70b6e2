/*
 * Routes symbol selections, portfolio updates, refresh requests and settings changes either to the
 * open chart or to the existing MainRibbonForm instance, and does nothing when the needed target
 * is absent. The small nested classes hold values in public fields and expose one parameterless
 * method, so that method can be passed as a delegate such as a MethodInvoker. The three
 * run-related relays forward to MainForm only when two guard checks on the form both return false.
 * SaveWorkspace builds a file name from the current time, the workspace's data feeds and decoded
 * string pieces, then writes the workspace into a subfolder of the workspace folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using calneVo;
using miraFen;
using beeExpertGenerator.Forms;
using galdaLio.Portfolio;
using brameDor;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Search.Engine.AutoBrief;

namespace App.Ribbon
{
    internal sealed partial class MainForm : DevComponents.DotNetBar.Metro.MetroAppForm
    {
        private sealed partial class ChartHandlers
        {
            /// <summary>
            /// The strategy-link check picks one of two paths. When it is true, an open chart gets
            /// the new symbol, and with no chart the existing instance opens a chart and is
            /// focused. When it is false, the instance activates the view for viewId, which is the
            /// only place viewId is used.
            /// </summary>
            internal void UpdateChartSymbol(Guid viewId, SymbolSelection selection)
            {
                // A null selection is ignored on both paths.
                if (selection == null)
                {
                    return;
                }

                if (RibbonIcebergVolatilityFinder.IsStrategyLinkEnabled(126, 31))
                {
                    ctlChart chart = MainRibbonForm.FindOpenChart();
                    if (chart != null)
                    {
                        // A chart with no selection is left unchanged, because the replacement is
                        // built from the current selection.
                        if (chart.ChartSelection == null)
                        {
                            return;
                        }

                        // CompareForOrders returning 0 counts as the same symbol, so no change is
                        // raised. A null current SymbolSelection falls through to replacement.
                        if (chart.ChartSelection.SymbolSelection != null && chart.ChartSelection.SymbolSelection.CompareForOrders(selection) == 0)
                        {
                            return;
                        }

                        // The new selection is built from the current one, with only
                        // SymbolSelection set to selection.CreateCopy(), and is then applied
                        // through ChangeChartSelection with true.
                        ChartSelection chartSelection = new ChartSelection(chart.ChartSelection) { SymbolSelection = selection.CreateCopy() };
                        chart.ChangeChartSelection(chartSelection, true);
                        return;
                    }

                    // FocusTarget carries the form so that its FocusControl can be wrapped in a
                    // MethodInvoker below.
                    FocusTarget target = new FocusTarget();
                    target.Control = MainRibbonForm.FindExistingInstance();
                    if (target.Control == null)
                    {
                        return;
                    }

                    target.Control.OpenChartFromSelection(selection);
                    // If the check returns true, focusing goes through InvokeOnControl. Otherwise
                    // PrepareControl and a second check run directly and no focus call is made
                    // here.
                    if (brameDor.frmAbout.IsControlReady<Control>(target.Control, 544, 610))
                    {
                        ViewControlHelpers.InvokeOnControl<Control, Delegate>(target.Control, new MethodInvoker(target.FocusControl), 140, 'ñ');
                        return;
                    }

                    brameDor.frmAbout.PrepareControl<Control>(target.Control, 593, 618);
                    TradingSettingsPanel.IsControlReady<Control>(target.Control, 585, 594);
                    return;
                }

                // Path taken when the strategy link is off; a missing instance ends the call.
                MainRibbonForm instance = MainRibbonForm.FindExistingInstance();
                if (instance == null)
                {
                    return;
                }

                instance.ActivateSymbolView(viewId, selection);
            }

            /// <summary>
            /// Runs the same replace-unless-equal steps as the open-chart branch of
            /// UpdateChartSymbol, with no strategy check and no fallback when no chart is open.
            /// </summary>
            internal void SetChartSelection(object sender, SymbolSelection selection)
            {
                if (selection == null)
                {
                    return;
                }

                ctlChart chart = MainRibbonForm.FindOpenChart();
                if (chart == null || chart.ChartSelection == null)
                {
                    return;
                }

                if (chart.ChartSelection.SymbolSelection != null && chart.ChartSelection.SymbolSelection.CompareForOrders(selection) == 0)
                {
                    return;
                }

                ChartSelection chartSelection = new ChartSelection(chart.ChartSelection) { SymbolSelection = selection.CreateCopy() };
                chart.ChangeChartSelection(chartSelection, true);
            }

            internal void OnRefreshRequested(object sender, EventArgs e)
            {
                // Calls ApplyOrderFeed with null and true; with no existing instance the
                // null-conditional makes this a no-op.
                MainRibbonForm.FindExistingInstance()?.ApplyOrderFeed(null, true);
            }

            internal void OnPortfolioUpdated(object sender, PortfolioData portfolio)
            {
                // Portfolio panels are added only when the Portfolio permission check passes.
                if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.Portfolio, 337, 'Ž'))
                {
                    return;
                }

                MainRibbonForm.FindExistingInstance()?.AddPortfolioPanel(portfolio);
            }

            internal void OnSymbolsSelected(object sender, List<SymbolSelection> selections)
            {
                // The list is passed on as received, including an empty list.
                MainRibbonForm.FindExistingInstance()?.LoadChartSelections(selections);
            }

            internal void OnSettingsChanged(object sender, EventArgs e)
            {
                // Sender and arguments are handed on unchanged.
                MainRibbonForm.ForwardToUiThread(sender, e);
            }

            internal void OnCreateChartImage(CreateChartImageEventArgs e)
            {
                MainRibbonForm.FindExistingInstance()?.HandleCreateChartImage(e);
            }

            internal void ResetLayout()
            {
                // ResetLayout and ClearLayout both only call WaitUntilSessionReady.
                MainForm.WaitUntilSessionReady();
            }

            /// <summary>
            /// The name is built in this order: formatted timestamp, a fixed piece, then optionally
            /// a separator and the joined feed names, then two more pieces, with the last added by
            /// BuildFileName. With no data feeds the middle part is skipped, so the name is
            /// timestamp, piece, piece, piece.
            /// </summary>
            internal void SaveWorkspace()
            {
                GlobalWorkspace workspace = GlobalWorkspace.GetWorkspaceData();
                DateTime now = RibbonNewsReader.GetCurrentTime(797, 831);
                string fileName = MainWindowWorkspace.ConcatStrings<string, string>(now.ToString(DataFeedGridForm.DecryptString(7, 470646724, 8, '\u0015')), DataFeedGridForm.DecryptString(28, 470646771, 0, 'M'), 1023, 986);

                // Feeds are appended only when the list has items and the joined string is not
                // empty.
                if (workspace.DataFeeds.Count > 0)
                {
                    string feeds = Extensions.StringListJoin(workspace.DataFeeds, frmUIPreview.DecodeString(16, 4, 5, 1081817678));
                    if (!RibbonIcebergStrategyComparison.IsStringEmpty<string>(feeds, 852, 791))
                    {
                        fileName = RibbonIcebergStrategyVolatilityRealTimeImplied.ConcatStrings<string, string, string>(fileName, frmUIPreview.DecodeString(20, 1, 3, 1081817672), feeds, 530, 'Ɉ');
                    }
                }

                fileName = MainWindowWorkspace.ConcatStrings<string, string>(fileName, RibbonIcebergStrategyGeneral.DecodeResourceKey(4, 9, 1925660697, 2), 532, 561);
                fileName = SettingsPanel.BuildFileName<string, string>(fileName, frmCalcoliRapidi.DecodeString(4, 1569610249, 31), 868, 808);

                string folder = Path.Combine(brameDorFolders.workspaceFolder, RibbonOverSpreadWatchlist.DecodeString(96013120, 8, null));
                // CreateDirectory does nothing if the folder exists, and makes sure SaveToFile has
                // a folder to write into.
                Directory.CreateDirectory(folder);
                fileName = Path.Combine(folder, fileName);

                workspace.SaveToFile(fileName);
            }

            internal void RefreshLayout()
            {
                MainForm.KeepSystemAwake();
            }

            internal void LoadLayout()
            {
                MainForm.ProfileGcCycle();
            }

            internal void ShowTriggerLevels()
            {
                RibbonChart.ShowControl<Control>(new FrmNotifyFeatureTriggerLevels(), '6', 98);
            }

            internal void ClearLayout()
            {
                MainForm.WaitUntilSessionReady();
            }

            /// <summary>
            /// Returns only the key of the pair, which suits use as a selector over a
            /// MainRibbonForm-to-int dictionary.
            /// </summary>
            internal MainRibbonForm ExtractKey(KeyValuePair<MainRibbonForm, int> pair)
            {
                return pair.Key;
            }
        }

        /// <summary>
        /// A predicate that matches a color-table parameter set whose theme name equals
        /// ExpectedName, using case-sensitive string equality.
        /// </summary>
        private sealed class ColorFilter
        {
            public string ExpectedName;

            internal bool MatchesColorTable(MetroColorGeneratorParameters parameters)
            {
                return RibbonNewsReader.GetThemeName(ref parameters, '\u001B', 49) == ExpectedName;
            }
        }

        private sealed class FocusTarget
        {
            public MainRibbonForm Control;

            /// <summary>
            /// Control must be assigned before this runs, or the Focus call throws.
            /// </summary>
            internal void FocusControl()
            {
                brameDor.frmAbout.PrepareControl<System.Windows.Forms.Control>(Control, 348, 359);
                Control.Focus();
            }
        }

        private sealed class ChannelNotifier
        {
            public string Message;

            internal void NotifyMessage()
            {
                // Uses the same Portfolio permission gate as OnPortfolioUpdated before showing the
                // dialog with Message.
                if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.Portfolio, 607, 'ɳ'))
                {
                    return;
                }

                MainRibbonForm.FindExistingInstance()?.ShowOpenDialog(Message);
            }
        }

        internal sealed class ThreadSafeFlagHolder
        {
            public ThreadSafeBool Flag;

            internal void ApplyFlag()
            {
                // The field is read into a local so it can be passed by ref. Any reassignment made
                // through the ref lands in the local, not in Flag.
                ThreadSafeBool flag = Flag;
                RibbonApps.SaveSymbolTimestamp(ref flag, 41, 103);
            }
        }

        private sealed class AutoBriefRunContext
        {
            public MainForm Form;
            public object Sender;
            public OnStartRunEventArgs RunArgs;

            /// <summary>
            /// Both guard checks must return false before the start-run event is forwarded with the
            /// captured sender and arguments.
            /// </summary>
            internal void HandleStartRun()
            {
                if (TradingSettingsPanel.IsControlReady<Control>(Form, 753, 747))
                {
                    return;
                }

                if (SettingsPanel.IsControlLive<Control>(Form, '̨', 769))
                {
                    return;
                }

                Form.OnAutoBriefStartRun(Sender, RunArgs);
            }
        }

        private sealed class ControlEventRelay
        {
            public MainForm Form;
            public object Sender;
            public EventArgs EventArgs;

            /// <summary>
            /// Same two-guard pattern as HandleStartRun, forwarding to OnRunStateChanged.
            /// </summary>
            internal void RelayEvent()
            {
                if (TradingSettingsPanel.IsControlReady<Control>(Form, 974, 980))
                {
                    return;
                }

                if (SettingsPanel.IsControlLive<Control>(Form, 'f', 79))
                {
                    return;
                }

                Form.OnRunStateChanged(Sender, EventArgs);
            }
        }

        private sealed class RunnerStateClosure
        {
            public MainForm Form;
            public object Sender;
            public OnRunnerStateChangedEventArgs State;

            /// <summary>
            /// Same two-guard pattern, forwarding the captured runner state to
            /// OnRunnerStateChanged.
            /// </summary>
            internal void RelayStateChange()
            {
                if (TradingSettingsPanel.IsControlReady<Control>(Form, 697, 675))
                {
                    return;
                }

                if (SettingsPanel.IsControlLive<Control>(Form, 'ϛ', 1010))
                {
                    return;
                }

                Form.OnRunnerStateChanged(Sender, State);
            }
        }
    }
}
