/*
 * Takes up to five chart ranges (underlying, time to expiry, volatility, risk-free rate, foreign
 * risk-free rate) from the ribbon groups, checks them, and loads them into a strategy's analysis
 * grid before asking it to calculate. Each group whose chart button is checked becomes an
 * OptionEvaluatorInput built from its Minimum, Maximum and Step. Every check runs before any grid
 * setter is called, so a rejected range leaves the grid as it was. ChartKey supplies those three
 * doubles from either numeric inputs or date pickers; dates are turned into OLE Automation day
 * numbers.
 */
using System;
using System.Windows.Forms;
using galdaLio;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class TradesPanel
        {
            /// <summary>
            /// The silent flag turns off the warning dialogs but not the early returns. A group
            /// whose chart button is unchecked keeps its input null, and that null is passed to the
            /// grid setter.
            /// </summary>
            public void ApplyStrategy(ctlStrategy strategy, bool silent)
            {
                if (strategy == null)
                {
                    return;
                }
                // If StrategyChartPanel finds no part control for this strategy, the method
                // returns before reading any group.
                if (StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 963, 'φ') == null)
                {
                    return;
                }

                OptionEvaluatorInput underlyingInput = null;
                if (CallGroup.ChartButton.Checked)
                {
                    underlyingInput = new OptionEvaluatorInput { Minimum = CallGroup.Minimum, Maximum = CallGroup.Maximum, Step = CallGroup.Step };
                    // The range must strictly increase, so a minimum and maximum that are both 100
                    // are rejected. FocusStartDate is called on the group and the method returns.
                    // Nothing reaches the grid, including groups that already passed their checks.
                    if (underlyingInput.Maximum <= underlyingInput.Minimum)
                    {
                        CallGroup.FocusStartDate();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetUnderlyingRangeMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                    // double.Epsilon is the smallest positive double, so this test rejects only
                    // zero and negative steps. For example, 0 and -0.5 fail and 0.01 passes.
                    if (underlyingInput.Step < double.Epsilon)
                    {
                        // After a bad step, ApplyTertiaryInput is called on the group before the
                        // optional message and the return.
                        CallGroup.ApplyTertiaryInput();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetUnderlyingStepMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                }

                // The expiry range gets the same two checks in the same order: range first, then
                // step.
                OptionEvaluatorInput expiryInput = null;
                if (ExpiryPanel.ChartButton.Checked)
                {
                    expiryInput = new OptionEvaluatorInput { Minimum = ExpiryPanel.Minimum, Maximum = ExpiryPanel.Maximum, Step = ExpiryPanel.Step };
                    if (expiryInput.Maximum <= expiryInput.Minimum)
                    {
                        ExpiryPanel.FocusStartDate();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetExpiryRangeMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                    if (expiryInput.Step < double.Epsilon)
                    {
                        ExpiryPanel.ApplyTertiaryInput();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetExpiryStepMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                }

                // This input is read from StrikeGroup but goes to the volatility setter. Its
                // failure messages are the volatility range and step messages.
                OptionEvaluatorInput volatilityInput = null;
                if (StrikeGroup.ChartButton.Checked)
                {
                    volatilityInput = new OptionEvaluatorInput { Minimum = StrikeGroup.Minimum, Maximum = StrikeGroup.Maximum, Step = StrikeGroup.Step };
                    if (volatilityInput.Maximum <= volatilityInput.Minimum)
                    {
                        StrikeGroup.FocusStartDate();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetVolatilityRangeMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                    if (volatilityInput.Step < double.Epsilon)
                    {
                        StrikeGroup.ApplyTertiaryInput();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetVolatilityStepMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                }

                // The rate range is checked against the same rules and, if unchecked, stays null.
                OptionEvaluatorInput rateInput = null;
                if (RatePanel.ChartButton.Checked)
                {
                    rateInput = new OptionEvaluatorInput { Minimum = RatePanel.Minimum, Maximum = RatePanel.Maximum, Step = RatePanel.Step };
                    if (rateInput.Maximum <= rateInput.Minimum)
                    {
                        RatePanel.FocusStartDate();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetRateRangeMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                    if (rateInput.Step < double.Epsilon)
                    {
                        RatePanel.ApplyTertiaryInput();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetRateStepMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                }

                // The foreign rate is the last group checked. Reaching the setters below means all
                // five groups are either unchecked or valid.
                OptionEvaluatorInput foreignRateInput = null;
                if (ForeignRatePanel.ChartButton.Checked)
                {
                    foreignRateInput = new OptionEvaluatorInput { Minimum = ForeignRatePanel.Minimum, Maximum = ForeignRatePanel.Maximum, Step = ForeignRatePanel.Step };
                    if (foreignRateInput.Maximum <= foreignRateInput.Minimum)
                    {
                        ForeignRatePanel.FocusStartDate();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetForeignRateRangeMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                    if (foreignRateInput.Step < double.Epsilon)
                    {
                        ForeignRatePanel.ApplyTertiaryInput();
                        if (!silent)
                        {
                            beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.GetMessageCaption(), RibbonIcebergStrategyGridAnalysis.GetForeignRateStepMessage(), true, (IWin32Window)null);
                        }
                        return;
                    }
                }

                // The setters run only once every check has passed. Calculate comes last so it
                // sees all five inputs, and it receives the same silent flag.
                strategy.StrategyAnalysisGrid_SetUnderlyingInput(underlyingInput);
                strategy.StrategyAnalysisGrid_SetTimeToExpiryInput(expiryInput);
                strategy.StrategyAnalysisGrid_SetVolatilityInput(volatilityInput);
                strategy.StrategyAnalysisGrid_SetRiskFreeRateInput(rateInput);
                strategy.StrategyAnalysisGrid_SetForeignRiskFreeRateInput(foreignRateInput);
                strategy.StrategyAnalysisGrid_Calculate(silent);
            }
        }

        internal sealed partial class ChartKey
        {
            /// <summary>
            /// Any of these fields may be null. The properties below look for whichever backing
            /// control is present, so one key can be numeric or date-based.
            /// </summary>
            public ButtonItem ChartButton;
            public beeDoubleInput MinimumInput;
            public beeDoubleInput MaximumInput;
            public beeDoubleInput StepInput;
            public LabelItem FirstLabel;
            public LabelItem MaximumLabel;
            public LabelItem StepLabel;
            public DateTimeInput StartDateInput;
            public DateTimeInput EndDateInput;

            /// <summary>
            /// The getter prefers MinimumInput. If that is null, it takes StartDateInput, drops the
            /// time of day and returns the OLE Automation value. For example, 31 Dec 1899 at 15:00
            /// becomes 1.0. With neither control, it returns 0.
            /// </summary>
            public double Minimum
            {
                get
                {
                    if (MinimumInput != null)
                    {
                        return MinimumInput.Value;
                    }
                    if (StartDateInput != null)
                    {
                        DateTime date = StartDateInput.Value;
                        date = date.Date;
                        return date.ToOADate();
                    }
                    return 0d;
                }
                // The setter writes to every control that is present. For the date picker, it
                // converts the value with DateTime.FromOADate, which throws on values outside its
                // accepted range. Writing 2.5 puts 1 Jan 1900 12:00 in the picker, but reading it
                // back gives 2.0 because the getter truncates to the date.
                set
                {
                    if (MinimumInput != null)
                    {
                        MinimumInput.Value = value;
                    }
                    if (StartDateInput != null)
                    {
                        StartDateInput.Value = DateTime.FromOADate(value);
                    }
                }
            }

            /// <summary>
            /// Maximum works like Minimum, using MaximumInput first and EndDateInput second. It
            /// returns 0 when both are null.
            /// </summary>
            public double Maximum
            {
                get
                {
                    if (MaximumInput != null)
                    {
                        return MaximumInput.Value;
                    }
                    if (EndDateInput != null)
                    {
                        DateTime date = EndDateInput.Value;
                        date = date.Date;
                        return date.ToOADate();
                    }
                    return 0d;
                }
                // The value goes to both MaximumInput and EndDateInput when both exist, so the
                // numeric and date forms stay in step.
                set
                {
                    if (MaximumInput != null)
                    {
                        MaximumInput.Value = value;
                    }
                    if (EndDateInput != null)
                    {
                        EndDateInput.Value = DateTime.FromOADate(value);
                    }
                }
            }

            /// <summary>
            /// Step has no date form. Without a StepInput it reads as 0, which is exactly the value
            /// the step check in ApplyStrategy rejects.
            /// </summary>
            public double Step
            {
                get
                {
                    if (StepInput != null)
                    {
                        return StepInput.Value;
                    }
                    return 0d;
                }
                // A write is silently ignored when StepInput is null, so a later read still
                // returns 0.
                set
                {
                    if (StepInput != null)
                    {
                        StepInput.Value = value;
                    }
                }
            }
        }
    }
}
