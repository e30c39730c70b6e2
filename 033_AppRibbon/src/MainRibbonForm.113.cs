/*
 * Nested helper classes of the main ribbon form bundle the state that event handlers and deferred
 * callbacks need. Each holds a reference to the form or to a parent helper, plus input data, and
 * exposes a method that is attached as an event handler or queued through BeginInvoke. Range
 * updaters copy an input's minimum and maximum into status-panel numeric inputs and date pickers,
 * reading them as OLE Automation dates, then refresh panel visibility. Tool handlers toggle chart
 * tools or a find mode on the current strategy control, and chart helpers dock a TPO chart and
 * keep its caption in step with its title.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeAnalyzer;
using fenviLin;
using velroLio;
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.UI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class EstimateUpdater
        {
            /// <summary>
            /// Writes each bound twice: raw into the numeric inputs, then through FromOADate into
            /// the date pickers, so 1.5 shows as noon on 31 Dec 1899. A value outside the OLE
            /// Automation range makes FromOADate throw after the numeric inputs are already set.
            /// Visibility is refreshed only after all four values are in place.
            /// </summary>
            internal void ApplyEstimates()
            {
                Owner.form.statusPanel2.PrimaryInput.Value = Input.Minimum;
                Owner.form.statusPanel2.SecondaryInput.Value = Input.Maximum;
                Owner.form.statusPanel2.StartEstimateDate.Value = DateTime.FromOADate(Input.Minimum);
                Owner.form.statusPanel2.EndEstimateDate.Value = DateTime.FromOADate(Input.Maximum);
                Owner.form.statusPanel2.UpdateOptionPanelVisibility();
            }
        }

        /// <summary>
        /// Applies an input's range to the minimum and maximum fields in the same order as the
        /// estimate updater, then refreshes the futures panel rather than the option panel.
        /// </summary>
        private sealed class ExpiryUpdater
        {
            public OptionEvaluatorInput Input;
            public ComboBoxHolder Owner;

            internal void ApplyExpiry()
            {
                Owner.form.statusPanel2.MinimumInput.Value = Input.Minimum;
                Owner.form.statusPanel2.MaximumInput.Value = Input.Maximum;
                Owner.form.statusPanel2.MinimumDate.Value = DateTime.FromOADate(Input.Minimum);
                Owner.form.statusPanel2.MaximumDate.Value = DateTime.FromOADate(Input.Maximum);
                Owner.form.statusPanel2.UpdateFuturesPanelVisibility();
            }
        }

        private sealed class ButtonHolder2
        {
            public ButtonItem ToolButton;
            public MainRibbonForm Owner;

            /// <summary>
            /// Flips find mode on the strategy control and mirrors it on the button. Turning the
            /// mode off returns without searching. Each bound comes from a numeric input when its
            /// container is visible, otherwise from a date picker.
            /// </summary>
            internal void OnToolClick(object sender, EventArgs e)
            {
                AbstractPartControl control = Owner.GetStrategyControl();
                if (!(control is ctlStrategy))
                {
                    // Any other control type, including null, leaves both the button and the mode
                    // unchanged.
                    return;
                }

                ctlStrategy strategy = (ctlStrategy)control;
                strategy.StrategyAnalysis_FindMode = !strategy.StrategyAnalysis_FindMode;
                ToolButton.Checked = strategy.StrategyAnalysis_FindMode;
                if (!strategy.StrategyAnalysis_FindMode)
                {
                    return;
                }

                double minimum;
                if (Owner.statusPanel2.SettingsContainer.Visible)
                {
                    minimum = Owner.statusPanel2.ExtraInput.Value;
                }
                else
                {
                    DateTime start = Owner.statusPanel2.OptimizationStartDate.Value;
                    // Dropping the time of day makes the bound a whole-day OA value, so a start of
                    // 2.75 (18:00) becomes 2.0.
                    start = start.Date;
                    minimum = start.ToOADate();
                }

                double maximum;
                if (((BaseItem)Owner.statusPanel2.AnalysisContainer).Visible)
                {
                    maximum = ((DoubleInput)Owner.statusPanel2.TertiaryInput).Value;
                }
                else
                {
                    // The end date is truncated the same way, so it is midnight at the start of
                    // the chosen end day, not its end.
                    DateTime end = Owner.statusPanel2.OptimizationEndDate.Value;
                    end = end.Date;
                    maximum = end.ToOADate();
                }

                strategy.StrategyAnalysis_FindValues(minimum, maximum);
            }
        }

        /// <summary>
        /// The three buttons act as mutually exclusive toggles: each handler flips one button and
        /// unchecks the other two, so at most one stays checked.
        /// </summary>
        private sealed class MenuButtonHolder
        {
            public ButtonItem PanButton;
            public ButtonItem ZoomButton;
            public ButtonItem RotateButton;
            public MainRibbonForm Owner;

            internal void OnAnalysisClick(object sender, EventArgs e)
            {
                ctlStrategy strategy = Owner.GetStrategyControl() as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }

                // The new state is computed before the others are cleared, and that state alone
                // decides between activating a tool and clearing it. Checking PanButton activates
                // the rotate tool.
                PanButton.Checked = !PanButton.Checked;
                ZoomButton.Checked = false;
                RotateButton.Checked = false;
                if (PanButton.Checked)
                {
                    strategy.StrategyAnalysis_RotateTool();
                }
                else
                {
                    strategy.StrategyAnalysis_ClearTool();
                }
            }

            internal void OnZoomClick(object sender, EventArgs e)
            {
                ctlStrategy strategy = Owner.GetStrategyControl() as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }

                // Checking ZoomButton activates the zoom tool, and unchecking it clears whatever
                // tool is active.
                ZoomButton.Checked = !ZoomButton.Checked;
                PanButton.Checked = false;
                RotateButton.Checked = false;
                if (ZoomButton.Checked)
                {
                    strategy.StrategyAnalysis_ZoomTool();
                }
                else
                {
                    strategy.StrategyAnalysis_ClearTool();
                }
            }

            internal void OnPanClick(object sender, EventArgs e)
            {
                ctlStrategy strategy = Owner.GetStrategyControl() as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }

                // This handler flips RotateButton, and a checked RotateButton activates the pan
                // tool.
                RotateButton.Checked = !RotateButton.Checked;
                ZoomButton.Checked = false;
                PanButton.Checked = false;
                if (RotateButton.Checked)
                {
                    strategy.StrategyAnalysis_PanTool();
                }
                else
                {
                    strategy.StrategyAnalysis_ClearTool();
                }
            }
        }

        /// <summary>
        /// Carries the four arguments for a later UpdateChartsInBackground call, so ShowReport can
        /// be queued as a parameterless callback.
        /// </summary>
        private sealed class ReportLauncher
        {
            public List<miraFen.ctlChart> DxCharts;
            public List<beeChart.ctlChart2> Charts;
            public CompleteReport Report;
            public beeAnalyzerUI ReportView;

            internal void ShowReport()
            {
                MainRibbonForm.UpdateChartsInBackground(DxCharts, Charts, Report, ReportView);
            }
        }

        private sealed class AccountsDialogState
        {
            public MainRibbonForm Owner;
            public ChartSelection Selection;

            /// <summary>
            /// Returns before building anything when the form is already disposed, so no chart or
            /// dock item is created for a closed form. Otherwise it wires the settings event to the
            /// form and the title event to the updater, then docks the chart under its current
            /// title and ID.
            /// </summary>
            internal void BuildCharts()
            {
                ChartTextUpdater updater = new ChartTextUpdater();
                // The back-reference lets the updater reach the form later through Parent.Owner
                // when the title changes.
                updater.Parent = this;
                if (Owner.IsDisposed)
                {
                    return;
                }

                TPOChart chart = new TPOChart(Selection);
                chart.Dock = DockStyle.Fill;
                updater.Chart = chart;
                updater.Chart.SettingsChanged += new EventHandler(Owner.UpdateTpoChartState);
                updater.Chart.TitleChanged += new EventHandler(updater.UpdateChartText);
                Owner.CreateDockItem(updater.Chart, updater.Chart.Title, ViewMode.TpoChart, updater.Chart.ID);
            }
        }

        private sealed class ChartTextUpdater
        {
            public TPOChart Chart;
            public AccountsDialogState Parent;

            /// <summary>
            /// Finds the dock item that hosts this chart and copies the chart title into its
            /// caption. If no item is found, or it is not a DockContainerItem, the title change is
            /// ignored.
            /// </summary>
            internal void UpdateChartText(object sender, EventArgs e)
            {
                DockContainerItem dockItem = Parent.Owner.FindDockItem(Chart) as DockContainerItem;
                if (dockItem == null)
                {
                    return;
                }

                dockItem.Text = Chart.Title;
            }
        }

        private sealed class ComboBoxHandlers
        {
            public ComboBoxItem FirstCombo;
            public ComboBoxItem SecondCombo;
            public MainRibbonForm Owner;

            /// <summary>
            /// Builds an evaluator input from the selected index and queues ApplyRanges through
            /// BeginInvoke. The ranges are therefore applied later on the form's thread, after this
            /// change event finishes. A missing evaluator or a null input stops before anything is
            /// queued.
            /// </summary>
            internal void OnFirstComboChanged(object sender, EventArgs e)
            {
                ComboState state = new ComboState();
                state.Context = this;
                ctlOptionEvaluator evaluator = Owner.GetOptionEvaluator() as ctlOptionEvaluator;
                if (evaluator == null)
                {
                    return;
                }

                state.Input = MainRibbonForm.BuildEvaluatorInput(FirstCombo.SelectedIndex, evaluator);
                if (state.Input == null)
                {
                    return;
                }

                Owner.BeginInvoke(new MethodInvoker(state.ApplyRanges));
            }

            /// <summary>
            /// Same flow for the second combo, but an InputDateBinder performs the queued update.
            /// </summary>
            internal void OnSecondComboChanged(object sender, EventArgs e)
            {
                InputDateBinder binder = new InputDateBinder();
                binder.Context = this;
                UserControl control = Owner.GetOptionEvaluator();
                if (!(control is ctlOptionEvaluator))
                {
                    return;
                }

                binder.Input = MainRibbonForm.BuildEvaluatorInput(SecondCombo.SelectedIndex, (ctlOptionEvaluator)control);
                if (binder.Input == null)
                {
                    return;
                }

                Owner.BeginInvoke(new MethodInvoker(binder.ApplyRanges));
            }
        }

        private sealed partial class ComboState
        {
            /// <summary>
            /// Set before ApplyRanges is queued. Context is the way back to the handlers and their
            /// form.
            /// </summary>
            public OptionEvaluatorInput Input;
            public ComboBoxHandlers Context;
        }
    }
}
