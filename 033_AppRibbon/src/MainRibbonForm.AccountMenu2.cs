/*
 * Keeps two sets of menu controls in step with a portfolio control's simple-grid analysis inputs:
 * a row set (FirstCombo, StartInput, EndInput, ResultInput, FirstDateInput, ThirdDateInput) and a
 * column set (SecondCombo, LimitInput, MaximumInput, StepInput, MinDateInput, FourthDateInput).
 * LoadInputs copies the grid's OptionEvaluatorInput values into the controls, ApplyInputs builds
 * inputs from the controls and stores them back on the portfolio, and RecalculateAnalysis applies
 * and then has the portfolio calculate. UpdateFirstPanels and UpdateSecondPanels switch which
 * ribbon items are visible depending on whether the matching combo is at index 1. Two small holder
 * classes copy one input's minimum, maximum and step into one control set.
 */
using System;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class AccountMenu2
        {
            /// <summary>
            /// Does nothing for a null portfolio; any exception raised while loading is logged
            /// rather than passed to the caller.
            /// </summary>
            public void LoadInputs(IxroLio.Portfolio.ctlIxroLioPortfolio p)
            {
                if (p == null) return;
                try
                {
                    object obj = p.Analysis_SimpleGrid_RowsInput;
                    // Anything that is not an OptionEvaluatorInput, including null, goes to the
                    // else branch, which picks a default variable instead.
                    if (obj is galdaLio.OptionEvaluatorInput)
                    {
                        var p2 = obj as galdaLio.OptionEvaluatorInput;

                        // Combo positions follow the order Strike 0, Volatility 1, Price 2, Time
                        // 3; any other variable leaves the current selection as it is.
                        switch (p2.Variable)
                        {
                            case galdaLio.InputParameterType.Strike:
                                {
                                    FirstCombo.SelectedIndex = 0;
                                    break;
                                }

                            case galdaLio.InputParameterType.Volatility:
                                {
                                    FirstCombo.SelectedIndex = 1;
                                    break;
                                }

                            case galdaLio.InputParameterType.Price:
                                {
                                    FirstCombo.SelectedIndex = 2;
                                    break;
                                }

                            case galdaLio.InputParameterType.Time:
                                {
                                    FirstCombo.SelectedIndex = 3;
                                    break;
                                }
                        }

                        WelcomeForm.SetInputValue(StartInput, p2.Minimum, 512, 629);
                        WelcomeForm.SetInputValue(EndInput, p2.Maximum, 497, 388);

                        try
                        {
                            // The same minimum and maximum are also read as OLE Automation dates,
                            // so 45000.5 becomes noon on the day 45000 days after 30 December
                            // 1899. A value FromOADate rejects stops the date updates at that
                            // point, and the rest of the load continues.
                            FirstDateInput.Value = DateTime.FromOADate(p2.Minimum);
                            ThirdDateInput.Value = DateTime.FromOADate(p2.Maximum);
                        }
                        catch { }

                        WelcomeForm.SetInputValue(ResultInput, p2.Step, 506, 399);
                    }
                    else
                    {
                        // Selects the first index that SecondCombo is not already using, so rows
                        // and columns start on different variables; with SecondCombo at 0,
                        // FirstCombo becomes 1. If the combo has no items, nothing is selected.
                        for (int j = 0; j < FirstCombo.Items.Count; j++)
                        {
                            if (SecondCombo.SelectedIndex != j)
                            {
                                FirstCombo.SelectedIndex = j;
                                break;
                            }
                        }
                    }

                    // The column input is handled like the row input, except that the numeric
                    // values are assigned directly to the controls.
                    obj = p.Analysis_SimpleGrid_ColumnsInput;
                    if (obj is galdaLio.OptionEvaluatorInput)
                    {
                        var p2 = obj as galdaLio.OptionEvaluatorInput;

                        switch (p2.Variable)
                        {
                            case galdaLio.InputParameterType.Strike: SecondCombo.SelectedIndex = 0; break;
                            case galdaLio.InputParameterType.Volatility: SecondCombo.SelectedIndex = 1; break;
                            case galdaLio.InputParameterType.Price: SecondCombo.SelectedIndex = 2; break;
                            case galdaLio.InputParameterType.Time: SecondCombo.SelectedIndex = 3; break;
                        }

                        LimitInput.Value = p2.Minimum;
                        MaximumInput.Value = p2.Maximum;

                        try
                        {
                            MinDateInput.Value = DateTime.FromOADate(p2.Minimum);
                            FourthDateInput.Value = DateTime.FromOADate(p2.Maximum);
                        }
                        catch { }

                        StepInput.Value = p2.Step;
                    }
                    else
                    {
                        // This reads FirstCombo's selection, which the row handling above may have
                        // just set, so rows have to be resolved before columns for the two
                        // defaults to differ.
                        for (int j = 0; j < SecondCombo.Items.Count; j++)
                        {
                            if (FirstCombo.SelectedIndex != j)
                            {
                                SecondCombo.SelectedIndex = j;
                                break;
                            }
                        }
                    }
                }
                catch (Exception er) { zalneBex.Logger.Iceberg.Error(er); }
            }

            /// <summary>
            /// Both inputs are built from their control sets and cast to OptionEvaluatorInput, so a
            /// builder result of any other type throws InvalidCastException. The row input goes
            /// through UiStrings.SetAnalysisInputs, while the column input is assigned directly.
            /// </summary>
            public void ApplyInputs(IxroLio.Portfolio.ctlIxroLioPortfolio p)
            {
                if (p == null) return;
                var input = MainRibbonForm.BuildFullOptionInput(FirstCombo, StartInput, EndInput, ResultInput, FirstDateInput, ThirdDateInput);
                var columns = MainRibbonForm.BuildFullOptionInput(SecondCombo, LimitInput, MaximumInput, StepInput, MinDateInput, FourthDateInput);
                UiStrings.SetAnalysisInputs(p, (galdaLio.OptionEvaluatorInput)input, 884, 780);
                p.Analysis_SimpleGrid_ColumnsInput = (galdaLio.OptionEvaluatorInput)columns;
            }

            /// <summary>
            /// Needs an existing grid. The inputs are applied first so the calculation runs on the
            /// values currently shown in the controls.
            /// </summary>
            public void RecalculateAnalysis(IxroLio.Portfolio.ctlIxroLioPortfolio p, bool force)
            {
                if (p == null) return;
                if (p.Analysis_SimpleGrid == null) return;
                ApplyInputs(p);
                p.Analysis_SimpleGrid_Calculate();
            }

            /// <summary>
            /// Returns before changing anything if any required item is missing. Index 1 shows
            /// FifthActionItem and PanelFItem and hides FirstActionItem and PanelBItem; any other
            /// index, including -1 for no selection, does the reverse. Refresh then redraws the
            /// tab.
            /// </summary>
            internal void UpdateFirstPanels()
            {
                if (FirstCombo == null) return;
                if (FirstActionItem == null) return;
                if (PanelBItem == null) return;
                if (FifthActionItem == null) return;
                if (PanelFItem == null) return;
                if (OptionsTab == null) return;
                if (FirstCombo.SelectedIndex != 1)
                {
                    FifthActionItem.Visible =
                     PanelFItem.Visible =
                     false;
                    FirstActionItem.Visible =
                     PanelBItem.Visible =
                     true;
                }
                else
                {
                    FifthActionItem.Visible =
                    PanelFItem.Visible = true;
                    FirstActionItem.Visible =
                    PanelBItem.Visible = false;
                }
                OptionsTab.Refresh();
            }

            /// <summary>
            /// Mirrors UpdateFirstPanels for SecondCombo: index 1 shows PanelGItem and
            /// EighthActionItem, and any other index shows PanelCItem and FourthActionItem.
            /// </summary>
            internal void UpdateSecondPanels()
            {
                if (SecondCombo == null) return;
                if (PanelCItem == null) return;
                if (FourthActionItem == null) return;
                if (PanelGItem == null) return;
                if (EighthActionItem == null) return;
                if (OptionsTab == null) return;
                if (SecondCombo.SelectedIndex != 1)
                {
                    PanelGItem.Visible =
                     EighthActionItem.Visible =
                     false;
                    PanelCItem.Visible =
                     FourthActionItem.Visible =
                     true;
                }
                else
                {
                    PanelGItem.Visible =
                    EighthActionItem.Visible = true;
                    PanelCItem.Visible =
                    FourthActionItem.Visible = false;
                }
                OptionsTab.Refresh();
            }

            /// <summary>
            /// Holds an input and the menu that owns the target controls; both fields must be set
            /// before Bind runs, or it throws NullReferenceException.
            /// </summary>
            private sealed class InvokeRefreshClosure
            {
                public galdaLio.OptionEvaluatorInput Input;
                public AccountMenu2 Owner;
                public InvokeRefreshClosure() { }

                /// <summary>
                /// Writes minimum, maximum and step into the row controls.
                /// </summary>
                internal void Bind()
                {
                    WelcomeForm.SetInputValue(Owner.StartInput, Input.Minimum, 160, 213);
                    Owner.EndInput.Value = Input.Maximum;
                    Owner.ResultInput.Value = Input.Step;
                }
            }

            private sealed class InvokeBindClosure
            {
                public galdaLio.OptionEvaluatorInput Input;
                public AccountMenu2 Owner;
                public InvokeBindClosure() { }

                /// <summary>
                /// Writes minimum, maximum and step into the column controls, the same way as the
                /// row version above.
                /// </summary>
                internal void Bind()
                {
                    WelcomeForm.SetInputValue(Owner.LimitInput, Input.Minimum, 394, 511);
                    Owner.MaximumInput.Value = Input.Maximum;
                    Owner.StepInput.Value = Input.Step;
                }
            }
        }
    }
}
