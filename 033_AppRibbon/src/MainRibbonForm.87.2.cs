/*
 * Copies a strategy control's analysis settings into ribbon controls. LoadZInputSettings reads the
 * active chart tool, the X and Z evaluator inputs and the output measure from a ctlStrategy. It
 * shows them in buttons, combos, numeric inputs and date pickers while the strategy's redraw is
 * switched off. BuildStrategyPanel runs that load first, then takes each input from the strategy
 * or builds one from the combo selection just set. It posts closures to the owner form's UI thread
 * to apply them, plus a permission restriction step. The small nested state classes copy an
 * evaluator input's minimum, maximum and step into three owner inputs each.
 */
using System;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class AlertsPanel2
        {
            private sealed partial class EvaluatorInputState
            {
                /// <summary>
                /// Maps the evaluator input's minimum, maximum and step, in that order, onto the
                /// owner's StrikeInput, PriceInput and VolatilityInput.
                /// </summary>
                internal void BindStepInputs()
                {
                    Owner.StrikeInput.Value = EvaluatorInput.Minimum;
                    Owner.PriceInput.Value = EvaluatorInput.Maximum;
                    Owner.VolatilityInput.Value = EvaluatorInput.Step;
                }
            }

            /// <summary>
            /// Holds an evaluator input and the panel it belongs to, so BindValueInputs can run
            /// later without arguments.
            /// </summary>
            private sealed class ComboSelectionState
            {
                public OptionEvaluatorInput EvaluatorInput;
                public AlertsPanel2 Owner;

                /// <summary>
                /// Copies minimum, maximum and step into MinimumInput, MaximumInput and
                /// DividendInput; Owner must be assigned first, as nothing here checks it for null.
                /// </summary>
                internal void BindValueInputs()
                {
                    Owner.MinimumInput.Value = EvaluatorInput.Minimum;
                    Owner.MaximumInput.Value = EvaluatorInput.Maximum;
                    Owner.DividendInput.Value = EvaluatorInput.Step;
                }
            }
        }

        private sealed class SettingsPanel
        {
            public RibbonTabItem TabItem;
        }

        internal sealed partial class StatusPanel2
        {
            /// <summary>
            /// Form whose BeginInvoke carries the apply steps onto its UI thread;
            /// BuildStrategyPanel does nothing while it is null, disposed or disposing.
            /// </summary>
            public MainRibbonForm Owner;
            public RibbonTabItem StrategyTab;
            public ComboBoxItem ParameterCombo;
            public ComboBoxItem InputTypeCombo;
            public ComboBoxItem OutputMeasureCombo;
            public beeDoubleInput PrimaryInput;
            public beeDoubleInput MinimumInput;
            public beeDoubleInput SecondaryInput;
            public beeDoubleInput MaximumInput;
            public beeDoubleInput ExtraInput;
            public beeDoubleInput TertiaryInput;
            public DateTimeInput StartEstimateDate;
            public DateTimeInput MinimumDate;
            public DateTimeInput EndEstimateDate;
            public DateTimeInput MaximumDate;
            public DateTimeInput OptimizationStartDate;
            public DateTimeInput OptimizationEndDate;
            public ControlContainerItem PrimaryInputContainer;
            public ControlContainerItem SecondaryInputContainer;
            public ControlContainerItem ThirdInputContainer;
            public ControlContainerItem StartDateContainer;
            public ControlContainerItem EndDateContainer;
            public ControlContainerItem OutputContainer;
            public ControlContainerItem ParameterContainer;
            public ControlContainerItem RangeContainer;
            public ControlContainerItem SettingsContainer;
            public ControlContainerItem AnalysisContainer;
            public ControlContainerItem ChartContainer;
            public ControlContainerItem ToolbarContainer;
            public LabelItem StepLabel;
            public LabelItem RangeLabel;
            public ButtonItem StandardButton;
            public ButtonItem ParameterOneButton;
            public ButtonItem ParameterTwoButton;
            public ButtonItem ParameterThreeButton;

            /// <summary>
            /// Loads the ribbon from the strategy synchronously, then defers applying the inputs
            /// and any permission restriction to the owner's message loop, so they run after this
            /// call returns.
            /// </summary>
            public void BuildStrategyPanel(ctlStrategy ctlStrategy)
            {
                // The closure carries the strategy and both inputs to the callbacks posted below,
                // which read them later rather than inside this call.
                StrategyClosure closure = new StrategyClosure();
                closure.Owner = this;
                closure.Strategy = ctlStrategy;

                if (closure.Strategy == null)
                    return;

                if (Owner == null)
                    return;

                // Building stops for a form that is disposed or being disposed, before anything is
                // loaded or posted to it.
                if (Owner.IsDisposed)
                    return;

                if (Owner.Disposing)
                    return;

                // Loading runs first because it sets ParameterCombo and InputTypeCombo, whose
                // indices are read below when the strategy has no input of its own.
                LoadZInputSettings(closure.Strategy);

                // A stored X input wins; only when it is null is one built from the parameter
                // combo's index, and a null result posts no apply step.
                closure.XInput = closure.Strategy.StrategyAnalysis_XInput;
                if (closure.XInput == null)
                    closure.XInput = BuildEvaluatorInput(ParameterCombo.SelectedIndex, closure.Strategy);
                if (closure.XInput != null)
                    Owner.BeginInvoke(new MethodInvoker(closure.ApplyXInput));

                closure.ZInput = closure.Strategy.StrategyAnalysis_ZInput;
                if (closure.ZInput == null)
                    closure.ZInput = BuildEvaluatorInput(InputTypeCombo.SelectedIndex, closure.Strategy);
                if (closure.ZInput != null)
                    Owner.BeginInvoke(new MethodInvoker(closure.ApplyZInput));

                // Without 3D analysis permission a restriction step is posted after the two apply
                // steps.
                if (!UserInfo.HasPermission(UserPermissions.StrategyAnalysis3D))
                    Owner.BeginInvoke(new MethodInvoker(closure.ApplyPermissionRestrictions));
            }

            public void LoadZInputSettings(ctlStrategy ctlStrategy)
            {
                if (ctlStrategy == null)
                    return;

                // Redraw stays off while the controls are filled; the finally block turns it back
                // on even when a step throws and the error is only logged.
                ctlStrategy.StrategyAnalysis_RedrawEnabled = false;

                try
                {
                    Chart3DTool tool = ctlStrategy.StrategyAnalysis_ActiveTool;

                    // Each tool button is checked only when it matches the active tool, so any
                    // other tool value leaves all three unchecked.
                    ParameterThreeButton.Checked = tool == Chart3DTool.Volume;
                    ParameterOneButton.Checked = tool == Chart3DTool.TPO;
                    ParameterTwoButton.Checked = tool == Chart3DTool.Distribution;
                    StandardButton.Checked = ctlStrategy.StrategyAnalysis_StandardView;

                    if (ctlStrategy.StrategyAnalysis_XInput != null)
                    {
                        InputParameterType xParameter = ctlStrategy.StrategyAnalysis_XInput.InputParameter;
                        // The four parameter types map to combo indices 0 to 3; any other value
                        // keeps the current selection.
                        switch (xParameter)
                        {
                            case InputParameterType.Stressed:
                                ParameterCombo.SelectedIndex = 0;
                                break;
                            case InputParameterType.RegressedVolatility:
                                ParameterCombo.SelectedIndex = 1;
                                break;
                            case InputParameterType.ExchangeVolatilityIndex:
                                ParameterCombo.SelectedIndex = 2;
                                break;
                            case InputParameterType.CustomVolatilityIndex:
                                ParameterCombo.SelectedIndex = 3;
                                break;
                        }

                        // The same minimum and maximum fill both the numeric inputs and, read as
                        // OLE Automation dates, the date pickers.
                        PrimaryInput.Value = ctlStrategy.StrategyAnalysis_XInput.Minimum;
                        SecondaryInput.Value = ctlStrategy.StrategyAnalysis_XInput.Maximum;
                        // FromOADate throws for values outside the supported date range, and the
                        // empty catch keeps that from ending the load; the numeric inputs are
                        // already set by then. If the minimum converts but the maximum does not,
                        // only the start date changes.
                        try
                        {
                            StartEstimateDate.Value = DateTime.FromOADate(ctlStrategy.StrategyAnalysis_XInput.Minimum);
                            EndEstimateDate.Value = DateTime.FromOADate(ctlStrategy.StrategyAnalysis_XInput.Maximum);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // With no stored X input, the first index that differs from the Z combo's
                        // current selection is chosen, keeping the two axes apart: with
                        // InputTypeCombo at 0 this picks 1, otherwise 0. An empty combo keeps its
                        // selection.
                        for (int i = 0; i < ParameterCombo.Items.Count; i++)
                        {
                            if (InputTypeCombo.SelectedIndex != i)
                            {
                                ParameterCombo.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    if (ctlStrategy.StrategyAnalysis_ZInput != null)
                    {
                        InputParameterType input = ctlStrategy.StrategyAnalysis_ZInput.InputParameter;
                        switch (input)
                        {
                            case InputParameterType.Stressed:
                                InputTypeCombo.SelectedIndex = 0;
                                break;
                            case InputParameterType.RegressedVolatility:
                                InputTypeCombo.SelectedIndex = 1;
                                break;
                            case InputParameterType.ExchangeVolatilityIndex:
                                InputTypeCombo.SelectedIndex = 2;
                                break;
                            case InputParameterType.CustomVolatilityIndex:
                                InputTypeCombo.SelectedIndex = 3;
                                break;
                        }

                        MinimumInput.Value = ctlStrategy.StrategyAnalysis_ZInput.Minimum;
                        MaximumInput.Value = ctlStrategy.StrategyAnalysis_ZInput.Maximum;
                        try
                        {
                            MinimumDate.Value = DateTime.FromOADate(ctlStrategy.StrategyAnalysis_ZInput.Minimum);
                            MaximumDate.Value = DateTime.FromOADate(ctlStrategy.StrategyAnalysis_ZInput.Maximum);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // Mirrors the X fallback but compares with ParameterCombo, which was
                        // settled just above; for example, ParameterCombo at 0 gives index 1 here.
                        for (int i = 0; i < InputTypeCombo.Items.Count; i++)
                        {
                            if (ParameterCombo.SelectedIndex != i)
                            {
                                InputTypeCombo.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    // The output measure enum is passed to the combo helper as its integer value.
                    ComboItem.SetComboItem(OutputMeasureCombo, (int)ctlStrategy.StrategyAnalysis_OutputMeasure);
                }
                catch (Exception ex)
                {
                    // Any failure ends the load early and is logged rather than rethrown, so
                    // controls not yet reached keep their previous values.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    ctlStrategy.StrategyAnalysis_RedrawEnabled = true;
                }
            }
        }
    }
}
