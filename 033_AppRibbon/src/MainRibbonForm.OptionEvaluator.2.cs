/*
 * Handlers here react to ribbon combo-box changes and 3D chart tool buttons that drive the option
 * evaluator control. Each selection handler builds an OptionEvaluatorInput for the current combo
 * index and stores it in a small carrier object together with the holder. It then posts the
 * carrier's apply method with Owner.BeginInvoke, so the account panel's numeric and date inputs
 * are filled later on the UI message loop. The same Minimum and Maximum are written both as
 * rounded numbers and as OLE Automation dates. The tool buttons leave at most one of rotate, zoom
 * and pan checked, and switch the chart tool to match.
 */
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class ComboBoxHolder
        {
            internal void HandleSelectionChanged(object p, EventArgs e)
            {
                var keys = new ChartIconKeys();
                keys.Parent = this;
                // If the evaluator control is missing or of another type, the handler returns and
                // nothing is posted.
                var ctl = Owner.GetOptionEvaluatorControl() as ctlOptionEvaluator;
                if (ctl == null)
                    return;
                // The input is chosen by FirstCombo's index; a null result means there is nothing
                // to apply.
                keys.Input = CreateEvaluatorInputByMode(FirstCombo.SelectedIndex, ctl);
                // BeginInvoke runs ApplyInputRanges after this event handler returns, rather than
                // writing the panel while the combo is still raising its event.
                if (keys.Input != null)
                    Owner.BeginInvoke(new MethodInvoker(keys.ApplyInputRanges));
            }

            internal void HandleRangeChanged(object p, EventArgs e)
            {
                var binder = new InputRangeBinder();
                binder.Parent = this;
                var ctl = Owner.GetOptionEvaluatorControl() as ctlOptionEvaluator;
                if (ctl == null)
                    return;
                // Unlike the selection handler, the input mode here comes from RightItem's index,
                // and the result feeds the upper-bound set of panel inputs.
                binder.Input = CreateEvaluatorInputByMode(RightItem.SelectedIndex, ctl);
                if (binder.Input != null)
                    Owner.BeginInvoke(new MethodInvoker(binder.ApplyExpiryRanges));
            }
        }

        private sealed class ChartIconKeys
        {
            public OptionEvaluatorInput Input;
            public ComboBoxHolder Parent;

            /// <summary>
            /// Writes Minimum into the lower-bound and start-date inputs and Maximum into the step
            /// and expiry-date inputs, then refreshes visibility once all four are set.
            /// </summary>
            internal void ApplyInputRanges()
            {
                var panel = Parent.Owner.AccountPanel;
                // Math.Round with two arguments uses banker's rounding, so a midpoint rounds to
                // the even fifth decimal.
                panel.LowerBoundInput.Value = Math.Round(Input.Minimum, 5);
                panel.StepInput.Value = Math.Round(Input.Maximum, 5);
                // FromOADate reads the double as days in OLE Automation date form and throws
                // ArgumentException outside its valid range.
                panel.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                panel.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
                panel.UpdatePanelVisibility();
            }
        }

        private sealed class InputRangeBinder
        {
            public OptionEvaluatorInput Input;
            public ComboBoxHolder Parent;

            /// <summary>
            /// Mirrors ApplyInputRanges for the upper-bound, target, end-date and max-date inputs,
            /// then calls ApplyViewLayout instead of a visibility update.
            /// </summary>
            internal void ApplyExpiryRanges()
            {
                var panel = Parent.Owner.AccountPanel;
                panel.UpperBoundInput.Value = Math.Round(Input.Minimum, 5);
                panel.TargetInput.Value = Math.Round(Input.Maximum, 5);
                panel.EndDateInput.Value = DateTime.FromOADate(Input.Minimum);
                panel.MaxZDateInput.Value = DateTime.FromOADate(Input.Maximum);
                panel.ApplyViewLayout();
            }
        }

        private sealed class ButtonHost
        {
            public ButtonItem ToggleButton;
            public ButtonItem ZoomButton;
            public ButtonItem PanButton;
            public MainRibbonForm OwnerForm;

            /// <summary>
            /// Toggles rotate and unchecks zoom and pan; nothing changes when the control is not a
            /// ctlOptionEvaluator.
            /// </summary>
            internal void UpdateRotateState(object p, EventArgs e)
            {
                var ctl = OwnerForm.GetOptionEvaluatorControl();
                if (ctl is ctlOptionEvaluator)
                {
                    // The toggle happens first, so the new checked state decides between the
                    // rotate tool and clearing the tool.
                    ToggleButton.Checked = !ToggleButton.Checked;
                    ZoomButton.Checked = false;
                    PanButton.Checked = false;
                    if (ToggleButton.Checked)
                        ((ctlOptionEvaluator) ctl).Chart3D_RotateTool();
                    else ((ctlOptionEvaluator) ctl).Chart3D_ClearTool();
                }
            }

            internal void UpdateZoomState(object p, EventArgs e)
            {
                var ctl = OwnerForm.GetOptionEvaluatorControl();
                if (ctl is ctlOptionEvaluator)
                {
                    // Zoom follows the same pattern as rotate: the other two buttons are cleared
                    // before the tool is chosen.
                    ToggleButton.Checked = false;
                    ZoomButton.Checked = !ZoomButton.Checked;
                    PanButton.Checked = false;
                    if (ZoomButton.Checked)
                        ((ctlOptionEvaluator) ctl).Chart3D_ZoomTool();
                    else ((ctlOptionEvaluator) ctl).Chart3D_ClearTool();
                }
            }

            internal void UpdatePanState(object p, EventArgs e)
            {
                var ctl = OwnerForm.GetOptionEvaluatorControl();
                if (ctl is ctlOptionEvaluator)
                {
                    ToggleButton.Checked = false;
                    ZoomButton.Checked = false;
                    // Unchecking an already checked pan button clears the chart tool instead of
                    // reapplying pan.
                    PanButton.Checked = !PanButton.Checked;
                    if (PanButton.Checked)
                        ((ctlOptionEvaluator) ctl).Chart3D_PanTool();
                    else ((ctlOptionEvaluator) ctl).Chart3D_ClearTool();
                }
            }
        }

        private sealed partial class ExpiryDisplayItem
        {
            public MainRibbonForm Owner;
            public DataSelectionItem SelectedItem;
            public ctlOptionEvaluator Evaluator;

            /// <summary>
            /// Builds a default range around the evaluator's current value for the first parameter
            /// combo's mode. The range is applied only when the selected item matches that mode.
            /// </summary>
            internal void BuildInputs()
            {
                var updater = new DateRangeUpdater();
                updater.Scope = this;
                updater.Input = null;
                // Indices other than 0 to 3, or a selected item that does not match the mode,
                // leave Input null.
                switch (Owner.AccountPanel.FirstParameterCombo.SelectedIndex)
                {
                    case 0:
                        if (SelectedItem == DataSelectionItem.NeOnPrice || SelectedItem == DataSelectionItem.NeMOnPrice)
                            updater.Input = new OptionEvaluatorInput { InputParameter = InputParameterType.SpotPrice,
                                Minimum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 0.9, 5),
                                Maximum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 1.1, 5) };
                        break;
                    case 1:
                        if (SelectedItem == DataSelectionItem.NeOnTime)
                            updater.Input = new OptionEvaluatorInput { InputParameter = InputParameterType.Time,
                                Minimum = Evaluator.MinimumDate,
                                Maximum = Evaluator.MaximumDate };
                        break;
                    case 2:
                        if (SelectedItem == DataSelectionItem.NeOnVolatility)
                            updater.Input = new OptionEvaluatorInput { InputParameter = InputParameterType.Volatility,
                                Minimum = Math.Round(Evaluator.Volatility * 0.5, 3),
                                Maximum = Math.Round(Evaluator.Volatility * 1.5, 3) };
                        break;
                    case 3:
                        if (SelectedItem == DataSelectionItem.NeOnRate)
                            updater.Input = new OptionEvaluatorInput { InputParameter = InputParameterType.RiskFreeRate,
                                Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2),
                                Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2) };
                        break;
                }
                // Posting defers UpdateDateRange to the message loop, the same way the combo
                // handlers defer their updates.
                if (updater.Input != null)
                    Owner.BeginInvoke(new MethodInvoker(updater.UpdateDateRange));
            }
        }
    }
}
