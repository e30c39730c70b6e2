/*
 * Builds value ranges for the option evaluator from ribbon selections and applies them to the
 * evaluator control and to the ribbon's input fields. Each handler object holds what its callback
 * needs, such as the built input and a route back to the form. Its apply method is queued with
 * BeginInvoke, so it runs later on the form's thread rather than inside the building call. Each
 * apply method sets the evaluator property first, then the numeric fields, and last the date
 * fields, which are read from the same minimum and maximum as OLE Automation dates. Other handlers
 * toggle the crosshair and send view-mode and data-selection changes to either a 2D or a 3D path.
 */
using System;
using System.Windows.Forms;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class ExpiryDisplayItem
        {
            /// <summary>
            /// Build the second evaluator input from the selected parameter
            /// </summary>
            internal void BuildOptionInputs()
            {
                var handler = new InputRefreshHandler();
                handler.Builder = this;
                // A null Input means no range was built. The check after the switch relies on
                // this, so an unmatched case queues nothing.
                handler.Input = null;

                // Create the input range for the selected parameter
                switch (Owner.AccountPanel.SecondParameterCombo.SelectedIndex)
                {
                    // Each case builds a range only when the combo index and SelectedItem name the
                    // same parameter. A mismatch, or any index outside 0 to 3, leaves Input null.
                    case 0:
                        if (SelectedItem == DataSelectionItem.Underlying)
                        {
                            var input = new OptionEvaluatorInput();
                            input.InputParameter = InputParameterType.UnderlyingPrice;
                            // The range is ±10% of the current price, rounded to 5 places. For
                            // example, a price of 100 gives 90 to 110.
                            input.Minimum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 0.9, 5);
                            input.Maximum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 1.1, 5);
                            handler.Input = input;
                        }
                        break;

                    case 1:
                        if (SelectedItem == DataSelectionItem.DaysToExpiry)
                        {
                            var input = new OptionEvaluatorInput();
                            input.InputParameter = InputParameterType.DaysToExpiry;
                            input.Minimum = 0d;
                            // The range runs from today to expiry. For example, 30 days gives 0 to
                            // 30.
                            input.Maximum = Convert.ToDouble(Evaluator.DaysToExpiry);
                            handler.Input = input;
                        }
                        break;

                    case 2:
                        if (SelectedItem == DataSelectionItem.Volatility)
                        {
                            var input = new OptionEvaluatorInput();
                            input.InputParameter = InputParameterType.Volatility;
                            // The range is half to one and a half times the current volatility,
                            // rounded to 3 places. For example, 0.2 gives 0.1 to 0.3.
                            input.Minimum = Math.Round(Evaluator.Volatility * 0.5, 3);
                            input.Maximum = Math.Round(Evaluator.Volatility * 1.5, 3);
                            handler.Input = input;
                        }
                        break;

                    case 3:
                        if (SelectedItem == DataSelectionItem.InterestRate)
                        {
                            // The range is half to one and a half times the rate, rounded to 2
                            // places. For example, 0.04 gives 0.02 to 0.06, but 0.004 gives 0.002
                            // → 0 and 0.006 → 0.01.
                            handler.Input = new OptionEvaluatorInput()
                            {
                                InputParameter = InputParameterType.InterestRate,
                                Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2),
                                Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2)
                            };
                        }
                        break;
                }

                // Refresh the ribbon inputs on the UI thread
                if (handler.Input != null)
                    Owner.BeginInvoke(new MethodInvoker(handler.RefreshInputRange));
            }
        }

        private sealed class DateRangeUpdater
        {
            /// <summary>
            /// This must be non-null before UpdateDateRange runs, because its Minimum and Maximum
            /// are read directly.
            /// </summary>
            public OptionEvaluatorInput Input;
            public ExpiryDisplayItem Scope;

            /// <summary>
            /// Apply the first input and display its range
            /// </summary>
            internal void UpdateDateRange()
            {
                // The evaluator and the numeric fields are updated before the date conversion, so
                // they keep their new values even if the conversion throws.
                Scope.Evaluator.FirstInput = Input;
                Scope.Owner.AccountPanel.LowerBoundInput.Value = Input.Minimum;
                Scope.Owner.AccountPanel.StepInput.Value = Input.Maximum;

                // DateTime.FromOADate throws for values outside the OLE Automation date range. The
                // empty catch then skips the remaining date field. If only the second value is out
                // of range, the start date stays set.
                try
                {
                    Scope.Owner.AccountPanel.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                    Scope.Owner.AccountPanel.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
                catch
                {
                }
            }
        }

        private sealed class InputRefreshHandler
        {
            /// <summary>
            /// This is filled by BuildOptionInputs before the method is queued, and is never null
            /// when RefreshInputRange runs.
            /// </summary>
            public OptionEvaluatorInput Input;
            public ExpiryDisplayItem Builder;

            /// <summary>
            /// Apply the second input and display its range
            /// </summary>
            internal void RefreshInputRange()
            {
                // This mirrors UpdateDateRange but targets SecondInput and the second set of
                // ribbon fields.
                Builder.Evaluator.SecondInput = Input;
                Builder.Owner.AccountPanel.UpperBoundInput.Value = Input.Minimum;
                Builder.Owner.AccountPanel.TargetInput.Value = Input.Maximum;

                // An out-of-range value makes FromOADate throw. Any date already assigned stays,
                // and the later one is skipped.
                try
                {
                    Builder.Owner.AccountPanel.EndDateInput.Value = DateTime.FromOADate(Input.Minimum);
                    Builder.Owner.AccountPanel.MaxZDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
                catch
                {
                }
            }
        }

        private sealed class ComboSelectionHandler
        {
            /// <summary>
            /// Its SelectedIndex chooses the mode passed to CreateEvaluatorInputByMode.
            /// </summary>
            public ComboBoxItem ComboItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Build the chart input from the selected mode
            /// </summary>
            internal void OnComboSelectionChanged(object sender, EventArgs e)
            {
                var panel = new ChartHoverPanel();
                // The panel keeps this handler so that its queued method can reach Owner later.
                panel.Parent = this;
                panel.Evaluator = Owner.GetOptionEvaluatorControl();
                // With no evaluator control available, nothing is built or queued.
                if (panel.Evaluator == null) return;

                panel.Input = MainRibbonForm.CreateEvaluatorInputByMode(ComboItem.SelectedIndex, panel.Evaluator);
                if (panel.Input == null) return;

                // The input is applied on a later pass of the form's message loop, not within this
                // event.
                Owner.BeginInvoke(new MethodInvoker(panel.RefreshRangeInputs));
            }
        }

        private sealed class ChartHoverPanel
        {
            public ctlOptionEvaluator Evaluator;
            public OptionEvaluatorInput Input;
            /// <summary>
            /// This gives the only route to the form's AnalysisMenu.
            /// </summary>
            public ComboSelectionHandler Parent;

            /// <summary>
            /// Apply the chart input and display its range
            /// </summary>
            internal void RefreshRangeInputs()
            {
                // None of these assignments is wrapped in a try, so an exception from FromOADate
                // leaves the panel visibility unrefreshed.
                Evaluator.ChartInput = Input;
                Parent.Owner.AnalysisMenu.InitialValueInput.Value = Math.Round(Input.Minimum, 5);
                Parent.Owner.AnalysisMenu.MaximumValueInput.Value = Math.Round(Input.Maximum, 5);
                Parent.Owner.AnalysisMenu.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                Parent.Owner.AnalysisMenu.EndDateInput.Value = DateTime.FromOADate(Input.Maximum);
                // This runs last, after all values are in place.
                Parent.Owner.AnalysisMenu.RefreshPanelVisibility();
            }
        }

        private sealed class CrosshairToggleHandler
        {
            public ButtonItem CrosshairItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Toggle the crosshair of the 2D chart
            /// </summary>
            internal void OnCrosshairToggled(object sender, EventArgs e)
            {
                var evaluator = Owner.GetOptionEvaluatorControl();
                if (evaluator == null) return;

                // The check mark is flipped only when an evaluator exists, so the ribbon state and
                // the chart setting stay in step.
                CrosshairItem.Checked = !CrosshairItem.Checked;
                evaluator.Chart2D_HasCrosshair = CrosshairItem.Checked;
            }
        }

        private sealed class EvaluatorState
        {
            public MainRibbonForm Owner;
            public ctlOptionEvaluator Evaluator;

            /// <summary>
            /// Update the ribbon and the chart input after a view change
            /// </summary>
            internal void OnViewModeChanged(object sender, EventArgs e)
            {
                // The ribbon is refreshed for the active control before the chart input is
                // rebuilt.
                Owner.UpdateRibbonForControl(Owner.ResolveActiveControl(), true);

                // Any view mode other than View2D takes the 3D path.
                if (Evaluator.ViewMode == ctlOptionEvaluator.OptionEvaluatorViewMode.View2D)
                    Owner.UpdateChartInput(Evaluator);
                else
                    Owner.UpdateChartInput3D(Evaluator);
            }

            /// <summary>
            /// Apply the data selection to the current view
            /// </summary>
            internal void OnDataSelectionChanged(object sender, DataSelectionItem item)
            {
                // Here, unlike OnViewModeChanged, only View2D and View3D are handled, and any
                // other mode ignores the selection.
                var mode = Evaluator.ViewMode;
                if (mode == ctlOptionEvaluator.OptionEvaluatorViewMode.View2D)
                {
                    Owner.ApplySelectionToEvaluator(Evaluator, item);
                    return;
                }

                if (mode == ctlOptionEvaluator.OptionEvaluatorViewMode.View3D)
                    Owner.ApplySelectionToEvaluator3D(Evaluator, item);
            }
        }

        private sealed partial class SelectionState
        {
            public MainRibbonForm Owner;
            /// <summary>
            /// This holds the data selection alongside the form and the evaluator it applies to.
            /// </summary>
            public DataSelectionItem Selection;
            public ctlOptionEvaluator Evaluator;
        }
    }
}
