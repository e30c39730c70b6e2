/*
 * Keeps the settings of a portfolio's 3D analysis chart in step with two groups of ribbon inputs,
 * plus a set of tool buttons and an output-measure combo. LoadChartOptions reads the portfolio's
 * current tool, its two evaluator inputs and its output measure into the controls.
 * StoreChartOptions builds two inputs back from the controls and writes them to the portfolio. In
 * both directions redraw is turned off while values change. The static factories build a default
 * evaluator input for a combo index, with the maturity range ending at the latest future expiry of
 * a portfolio or strategy.
 */
using System;
using System.Linq;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class ChartPanel7
        {
            /// <summary>
            /// Copies the chart state of p into the controls. A null p returns at once and leaves
            /// every control unchanged.
            /// </summary>
            public void LoadChartOptions(IxroLio.Portfolio.ctlIxroLioPortfolio p)
            {
                if (p == null)
                {
                    return;
                }
                // Redraw stays off for the whole load, and the finally block turns it back on, so
                // a thrown exception still leaves redraw enabled.
                p.Analysis_Chart3D_RedrawEnabled = false;
                try
                {
                    galdaLio.Analysis.Chart3DTool chart3DTool = p.Analysis_Chart3D_CurrentTool;
                    // The tool is a single value, so at most one of the three buttons ends up
                    // checked, and none is checked for any other tool.
                    ChartSurfaceButton.Checked = chart3DTool == galdaLio.Analysis.Chart3DTool.Rotate;
                    ApplyButton.Checked = chart3DTool == galdaLio.Analysis.Chart3DTool.Zoom;
                    Chart3DButton.Checked = chart3DTool == galdaLio.Analysis.Chart3DTool.Pan;
                    object input = brameDor.Resources.Forms.frmDatafeedConnectionLost.GetOptionEvaluatorInput(p, 'ʺ', '˳');
                    // A null result or any other type falls to the else branch, which only picks a
                    // combo index.
                    if (input is galdaLio.Analysis.OptionEvaluatorInput input2)
                    {
                        // Index order 0 to 3 (Strike, Maturity, Volatility, RiskFreeRate) matches
                        // the switch in CreateOptionInput. Any other parameter type leaves the
                        // current selection in place.
                        switch (input2.InputParameter)
                        {
                            case galdaLio.Analysis.InputParameterType.Strike:
                                {
                                    ParameterTypeCombo.SelectedIndex = 0;
                                    break;
                                }
                            case galdaLio.Analysis.InputParameterType.Maturity:
                                {
                                    ParameterTypeCombo.SelectedIndex = 1;
                                    break;
                                }
                            case galdaLio.Analysis.InputParameterType.Volatility:
                                {
                                    ParameterTypeCombo.SelectedIndex = 2;
                                    break;
                                }
                            case galdaLio.Analysis.InputParameterType.RiskFreeRate:
                                {
                                    ParameterTypeCombo.SelectedIndex = 3;
                                    break;
                                }
                        }
                        ((DevComponents.Editors.DoubleInput)LowerBoundInput).Value = input2.Minimum;
                        ((DevComponents.Editors.DoubleInput)StepInput).Value = input2.Maximum;
                        // The date pickers get the same Minimum and Maximum, read as OLE
                        // Automation dates. FromOADate throws for values outside its range. The
                        // empty catch keeps that from aborting the load after the numeric fields
                        // are already set.
                        try
                        {
                            StartDateInput.Value = DateTime.FromOADate(input2.Minimum);
                            EndDateInput2.Value = DateTime.FromOADate(input2.Maximum);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // Picks the first index that differs from InputKindCombo's current
                        // selection, which is not yet refreshed from p at this point. For example,
                        // with InputKindCombo at 0 this picks 1, so the two groups start on
                        // different parameters.
                        for (int i = 0; i < ParameterTypeCombo.Items.Count; ++i)
                        {
                            if (InputKindCombo.SelectedIndex != i)
                            {
                                ParameterTypeCombo.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    // Second group, filled the same way as the first but into its own combo,
                    // numeric inputs and date pickers.
                    object zInput = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetZInput(p, 686, 699);
                    if (zInput is galdaLio.Analysis.OptionEvaluatorInput options)
                    {
                        switch (options.InputParameter)
                        {
                            case galdaLio.Analysis.InputParameterType.Strike:
                                {
                                    InputKindCombo.SelectedIndex = 0;
                                    break;
                                }
                            case galdaLio.Analysis.InputParameterType.Maturity:
                                {
                                    InputKindCombo.SelectedIndex = 1;
                                    break;
                                }
                            case galdaLio.Analysis.InputParameterType.Volatility:
                                {
                                    InputKindCombo.SelectedIndex = 2;
                                    break;
                                }
                            case galdaLio.Analysis.InputParameterType.RiskFreeRate:
                                {
                                    InputKindCombo.SelectedIndex = 3;
                                    break;
                                }
                        }
                        ((DevComponents.Editors.DoubleInput)MinimumInput).Value = options.Minimum;
                        ((DevComponents.Editors.DoubleInput)MaximumInput).Value = options.Maximum;
                        try
                        {
                            EndDateInput.Value = DateTime.FromOADate(options.Minimum);
                            MaximumDateInput.Value = DateTime.FromOADate(options.Maximum);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // Compares against ParameterTypeCombo as it was just set above, so this
                        // group avoids the first group's parameter. For example, with
                        // ParameterTypeCombo at 0 this picks 1.
                        for (int i = 0; i < InputKindCombo.Items.Count; ++i)
                        {
                            if (ParameterTypeCombo.SelectedIndex != i)
                            {
                                InputKindCombo.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    // The output measure's integer value selects the matching item in ExpiryCombo.
                    // StoreChartOptions reads it back the same way.
                    beeUI.ComboItem.SetComboItem(ExpiryCombo, (int)p.Analysis_Chart3D_OutputMeasure);
                }
                catch (Exception e)
                {
                    // Errors are logged and not rethrown. Controls set before the failure keep
                    // their new values.
                    zalneBex.Logger.Iceberg.Error(e);
                }
                finally
                {
                    p.Analysis_Chart3D_RedrawEnabled = true;
                }
            }

            /// <summary>
            /// Writes the controls back to p. Nothing is written unless both groups yield an
            /// OptionEvaluatorInput, and a null p returns at once.
            /// </summary>
            public void StoreChartOptions(IxroLio.Portfolio.ctlIxroLioPortfolio p)
            {
                if (p == null)
                {
                    return;
                }
                object first = MainRibbonForm.BuildEvaluatorInputFromControls(ParameterTypeCombo, LowerBoundInput, StepInput, StartDateInput, EndDateInput2);
                object second = MainRibbonForm.BuildEvaluatorInputFromControls(InputKindCombo, MinimumInput, MaximumInput, EndDateInput, MaximumDateInput);
                if (first is galdaLio.Analysis.OptionEvaluatorInput input && second is galdaLio.Analysis.OptionEvaluatorInput input2)
                {
                    // Redraw is turned off while both inputs and the measure are applied, then
                    // turned back on once all three are set.
                    p.Analysis_Chart3D_RedrawEnabled = false;
                    brameDor.Resources.Forms.Ribbon.RibbonNew.ApplyAnalysisInput(p, input, 'Ż', 285);
                    SettingsTabHelper.SetZInput(p, input2);
                    // Reverse of the load step: the selected ExpiryCombo value is cast to the
                    // measure enum.
                    galdaLio.Analysis.AnalysisMeasureType analysisMeasureType = (galdaLio.Analysis.AnalysisMeasureType)beeUI.ComboItem.GetComboValue(ExpiryCombo, 1);
                    p.Analysis_Chart3D_OutputMeasure = analysisMeasureType;
                    p.Analysis_Chart3D_RedrawEnabled = true;
                }
            }

            /// <summary>
            /// p is the combo index in the same 0 to 3 order used by LoadChartOptions, and any
            /// other value returns null. Every parameter except Maturity is flagged as percent.
            /// </summary>
            private static galdaLio.Analysis.OptionEvaluatorInput CreateOptionInput(int p, DateTime expiry)
            {
                bool percent = true;
                galdaLio.Analysis.InputParameterType input;
                double min, max, step;
                switch (p)
                {
                    case 0:
                        input = galdaLio.Analysis.InputParameterType.Strike;
                        min = -10.0;
                        max = 10.0;
                        step = 1.0;
                        break;
                    case 1:
                        input = galdaLio.Analysis.InputParameterType.Maturity;
                        // The Maturity range runs from today to expiry in OLE Automation days. The
                        // step is that span divided by 50, then passed through RoundUpValue. For
                        // example, a 30-day span gives 0.6 before rounding.
                        min = DateTime.Now.Date.ToOADate();
                        max = expiry.Date.ToOADate();
                        step = brameDor.Resources.Forms.Ribbon.RibbonChart.RoundUpValue((max - min) / 50.0, '÷', 232);
                        percent = false;
                        break;
                    case 2:
                        input = galdaLio.Analysis.InputParameterType.Volatility;
                        min = -10.0;
                        max = 10.0;
                        step = 1.0;
                        break;
                    case 3:
                        input = galdaLio.Analysis.InputParameterType.RiskFreeRate;
                        // The risk-free range has a width of 0.2 covered in steps of 0.02. Strike
                        // and Volatility span −10 to 10 in steps of 1.
                        min = -0.1;
                        max = 0.1;
                        step = 0.02;
                        break;
                    default:
                        return null;
                }
                return new galdaLio.Analysis.OptionEvaluatorInput
                {
                    InputParameter = input,
                    Minimum = min,
                    Maximum = max,
                    Step = step,
                    IsPercent = percent
                };
            }

            /// <summary>
            /// Builds a default input whose maturity range ends at the portfolio's latest expiry.
            /// Returns null when o or its context is null.
            /// </summary>
            public static galdaLio.Analysis.OptionEvaluatorInput CreateOptionInputFromPortfolio(int p, IxroLio.Portfolio.ctlIxroLioPortfolio o)
            {
                if (o == null)
                {
                    return null;
                }
                var context = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetPortfolioContext(o, 'Ϟ', 965);
                if (context == null)
                {
                    return null;
                }
                DateTime now = DateTime.Now;
                // After the ascending sort, LastOrDefault gives the latest expiry. An empty list
                // yields DateTime.MinValue, which the next check replaces.
                DateTime expiry = context.Expiries.OrderBy((DateTime d) => d).LastOrDefault();
                // Without a usable future expiry, the end of the range falls back to 30 days from
                // now, so the Maturity range still has a positive span.
                if (expiry == DateTime.MinValue || expiry == DateTime.MaxValue || expiry <= now)
                {
                    expiry = now.AddDays(30.0);
                }
                return CreateOptionInput(p, expiry);
            }

            /// <summary>
            /// Same as the portfolio variant, but it also returns null when the strategy context
            /// has no expiries at all.
            /// </summary>
            public static galdaLio.Analysis.OptionEvaluatorInput CreateOptionInputFromStrategy(int p, IxroLio.Strategy.Controls.ctlStrategy strategy)
            {
                if (strategy == null)
                {
                    return null;
                }
                var context = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 545, 554);
                if (context == null || context.Expiries == null || context.Expiries.Count < 1)
                {
                    return null;
                }
                DateTime now = DateTime.Now;
                // Each expiry selection contributes its Expiry date before the latest one is
                // taken.
                DateTime expiry = context.Expiries.Select((DataFeed.OptionChainTradingClassExpirySelection d) => d.Expiry)
                    .OrderBy((DateTime d) => d)
                    .LastOrDefault();
                if (expiry == DateTime.MinValue || expiry == DateTime.MaxValue || expiry <= now)
                {
                    expiry = now.AddDays(30.0);
                }
                return CreateOptionInput(p, expiry);
            }

            private static class SettingsTabHelper
            {
                /// <summary>
                /// Passes the second group's input on to OrderConfirmationControl.SetChart3DZInput,
                /// the counterpart of the GetZInput read in LoadChartOptions.
                /// </summary>
                public static void SetZInput(IxroLio.Portfolio.ctlIxroLioPortfolio p, galdaLio.Analysis.OptionEvaluatorInput input)
                {
                    OrderConfirmationControl.SetChart3DZInput(p, input, 'ȅ', 'Ɋ');
                }
            }
        }
    }
}
