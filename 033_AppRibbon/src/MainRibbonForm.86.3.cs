/*
 * Small nested helper classes for the ribbon's handlers. Each one keeps the form and the controls
 * or data it needs in public fields, and its methods fit event-handler, MethodInvoker or
 * task-continuation signatures. The strategy handlers get the current strategy control from the
 * form and stop early when there is none. They then run analysis, or switch between the rotate,
 * zoom and pan tools so that only one is active. The data-feed helper reconnects every connected
 * feed, combines the results into one flag, updates the status label on the UI thread and reports
 * the flag. The other helpers forward scanner text, launch reports, dock TPO charts whose tab
 * titles follow the chart, and queue option-evaluator updates with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using garraTra;
using velroLio;
using brameDor.Forms;
using brameDor.Resources.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class ButtonItemHost
        {
            internal void ApplyStrategyAnalysis(object sender, EventArgs e)
            {
                // The direct cast lets null through but throws if the form returns a control of
                // another type.
                var strategy = (ctlStrategy)Form.GetStrategy();

                if (strategy == null)
                    return;

                // This runs before the licence check, so the notification gets the negated licence
                // state even when the method returns below.
                FrmNotifyFeatureTriggerLevels.NotifyFeatureStrategySeparateValidation(strategy, !strategy.StrategyAnalysis_IsLicensed(), 374, 317);

                // The button's checked state follows the licence, so an unlicensed click leaves it
                // unchecked.
                ButtonItem.Checked = strategy.StrategyAnalysis_IsLicensed();

                if (!strategy.StrategyAnalysis_IsLicensed())
                    return;

                // When the output panel is visible, the raw tolerance value is used. Otherwise the
                // expiry date is cut to midnight and converted to an OLE Automation date, so it is
                // always a whole day count.
                var dateStart = Form.AccountsPanel.OutputPanel.Visible ? Form.AccountsPanel.ToleranceInput.Value : Form.AccountsPanel.ExpiryDateInput.Value.Date.ToOADate();
                // The end value depends on the analysis panel's visibility, not the output
                // panel's, so the two bounds can come from different kinds of input.
                var dateEnd = Form.AccountsPanel.AnalysisPanel.Visible ? Form.AccountsPanel.PrecisionInput.Value : Form.AccountsPanel.ReferenceDateInput.Value.Date.ToOADate();

                strategy.StrategyAnalysis_FindValues(dateStart, dateEnd);
            }
        }

        private sealed class ButtonGroupHolder
        {
            public ButtonItem RotateButton;
            public ButtonItem ZoomButton;
            public ButtonItem ClearButton;
            public MainRibbonForm MainForm;

            internal void OnRotateClick(object sender, EventArgs e)
            {
                var strategy = (ctlStrategy)MainForm.GetStrategy();

                if (strategy == null)
                    return;

                // The three buttons act as exclusive toggles: clicking one flips it and unchecks
                // the other two. Turning a tool off falls back to the clear tool.
                RotateButton.Checked = !RotateButton.Checked;
                ZoomButton.Checked = false;
                ClearButton.Checked = false;

                if (RotateButton.Checked)
                    strategy.StrategyAnalysis_RotateTool();
                else
                    strategy.StrategyAnalysis_ClearTool();
            }

            internal void OnZoomClick(object sender, EventArgs e)
            {
                var strategy = (ctlStrategy)MainForm.GetStrategy();

                if (strategy == null)
                    return;

                ZoomButton.Checked = !ZoomButton.Checked;
                RotateButton.Checked = false;
                ClearButton.Checked = false;

                if (ZoomButton.Checked)
                    strategy.StrategyAnalysis_ZoomTool();
                else
                    strategy.StrategyAnalysis_ClearTool();
            }

            internal void OnPanClick(object sender, EventArgs e)
            {
                // Unlike the other handlers, this uses `as`, so a control of the wrong type is
                // treated like no strategy instead of throwing.
                var strategy = MainForm.GetStrategy() as ctlStrategy;

                if (strategy == null)
                    return;

                // Pan is shown through ClearButton's checked state, while
                // StrategyAnalysis_ClearTool still runs when it is toggled off.
                ClearButton.Checked = !ClearButton.Checked;
                ZoomButton.Checked = false;
                RotateButton.Checked = false;

                if (ClearButton.Checked)
                    strategy.StrategyAnalysis_PanTool();
                else
                    strategy.StrategyAnalysis_ClearTool();
            }
        }

        private sealed class DataFeedHandler
        {
            public bool ReconnectResult;
            public MainRibbonForm MainForm;
            public MethodInvoker PendingUpdate;

            internal void ReconnectDataFeeds()
            {
                // The non-short-circuit `&=` means Reconnect is called on every non-null feed,
                // even after one fails. The flag stays true only if it started true and every
                // reconnect succeeded; with no feeds it keeps its initial value.
                foreach (var _dataFeed in DataManager.ConnectedDataFeeds)
                {
                    if (_dataFeed.Value == null)
                        continue;

                    ReconnectResult &= _dataFeed.Value.Reconnect();
                }
            }

            internal void HandleDataLogin(Task task)
            {
                if (MainForm.IsDisposed)
                    return;

                // The invoker delegate is created on first use and reused. Invoke blocks until the
                // label update has run on the UI thread.
                MainForm.Invoke(PendingUpdate ?? (PendingUpdate = new MethodInvoker(UpdateLoginText)));

                // The dialog message is the reconnect text with the combined result appended as
                // "True" or "False".
                StreamExtensions.ShowTaskDialog<string, IWin32Window, string>(frmDataLogin.GetConnectionTitle(), frmDataLogin.GetReconnectMessage() + ReconnectResult.ToString(), true, null, 'ΰ', 'δ');

                zalneBex.Logger.Main.Info("Automatic login state: " + ReconnectResult.ToString());
            }

            internal void UpdateLoginText()
            {
                // This is checked again because the method runs later on the UI thread, and the
                // form may have closed since the caller checked.
                if (MainForm.IsDisposed)
                    return;

                MainForm.StatusLabel.Text = frmDataLogin.ShowConnect();
            }
        }

        private sealed class AccountsDetailsRef
        {
            public MainRibbonForm MainForm;
            public ctlScanner Scanner;

            internal void OnScannerTextChanged(object sender, string text)
            {
                // The text is applied through the form against the scanner held in this holder,
                // not the sender.
                MainForm.SetItemTextOnUi(Scanner, text);
            }
        }

        private sealed class ChartDocument
        {
            public MainRibbonForm MainForm;
            public ctlScanner Scanner;

            internal void OnScannerTextEntered(object sender, string text)
            {
                MainForm.SetItemTextOnUi(Scanner, text);
            }
        }

        private sealed class AnalyzerReportLauncher
        {
            public List<miraFen.ctlChart> ChartList;
            public List<beeChart.ctlChart2> ChartList2;
            public fenviLin.CompleteReport Report;
            public beeAnalyzer.beeAnalyzerUI AnalyzerUi;

            internal void LaunchReport()
            {
                // Passes the captured chart lists, report and analyzer UI straight to
                // RunReportCharts, so they must be set before this runs.
                RunReportCharts(ChartList, ChartList2, Report, AnalyzerUi);
            }
        }

        private sealed class DialogContext
        {
            public MainRibbonForm MainForm;
            public ChartSelection Selection;

            internal void SetupTpoChart()
            {
                // The updater keeps a back-reference to this context so that its title handler can
                // reach the form later.
                var updater = new TpoChartTitleUpdater();
                updater.Setup = this;

                if (MainForm.IsDisposed)
                    return;

                var mc = new TPOChart(Selection);
                mc.Dock = DockStyle.Fill;
                updater.Chart = mc;

                // Settings changes refresh the profile chart on the form, and title changes rename
                // the chart's dock tab.
                updater.Chart.SettingsChanged += new EventHandler(MainForm.RefreshProfileChart);
                updater.Chart.TitleChanged += new EventHandler(updater.UpdateChartTitle);

                // The chart's ID is passed along with its title and window mode when it is placed
                // in a new dock container.
                MainForm.CreateDockContainer(updater.Chart, updater.Chart.Title, ChartDisplayMode.TPOWindow, updater.Chart.ID);
            }
        }

        private sealed class TpoChartTitleUpdater
        {
            public TPOChart Chart;
            public DialogContext Setup;

            internal void UpdateChartTitle(object sender, EventArgs e)
            {
                var _dockContainerItem = Setup.MainForm.FindDockItemForControl(Chart);

                // If no DockContainerItem holds the chart, for example after its tab closed, the
                // title change is ignored.
                if (_dockContainerItem is DockContainerItem)
                    ((DockContainerItem)_dockContainerItem).Text = Chart.Title;
            }
        }

        private sealed partial class AnalysisRibbonState
        {
            public ComboBoxItem FirstComboItem;
            public ComboBoxItem SecondComboItem;
            public MainRibbonForm MainForm;

            internal void OnPopulateCombo(object sender, EventArgs e)
            {
                var binder = new DateRangeBinder();
                binder.Parent = this;

                var tool = MainForm.GetOptionEvaluator() as ctlOptionEvaluator;

                if (tool == null)
                    return;

                // The first combo's selected index picks the option input. A null input means
                // there is nothing to apply.
                binder.Input = BuildOptionInput(FirstComboItem.SelectedIndex, tool);

                if (binder.Input == null)
                    return;

                // BeginInvoke queues the date-range update to run later on the UI thread without
                // waiting for it.
                MainForm.BeginInvoke(new MethodInvoker(binder.ApplyDateRange));
            }

            internal void OnRefreshCombo(object sender, EventArgs e)
            {
                var marker = new RibbonMarker();
                marker.Parent = this;

                var tool = MainForm.GetOptionEvaluator() as ctlOptionEvaluator;

                if (tool == null)
                    return;

                // This mirrors OnPopulateCombo but reads the second combo and queues the
                // volatility range instead.
                marker.Input = BuildOptionInput(SecondComboItem.SelectedIndex, tool);

                if (marker.Input == null)
                    return;

                MainForm.BeginInvoke(new MethodInvoker(marker.ApplyVolatilityRange));
            }
        }
    }
}
