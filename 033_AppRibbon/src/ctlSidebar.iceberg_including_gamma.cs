/*
 * Moves the two axis settings of a portfolio's simple analysis grid between the portfolio and this
 * ribbon panel's controls, and switches which control groups are visible. Loading copies the
 * portfolio's rows and columns inputs into two combo boxes and two matching sets of numeric and
 * date inputs. Applying reads those same controls back into the two portfolio properties, and
 * refreshing applies them and then asks the portfolio to calculate. The rows axis always uses
 * ExpiryComboBox with its inputs and the columns axis uses StyleComboBox with its own set, so
 * loading and applying mirror each other.
 */
using System;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;

namespace App.Ribbon
{
        internal sealed partial class MainRibbonForm : RibbonForm
        {
            internal sealed partial class AlertsPanel2
            {
                /// <summary>
                /// Fills the controls from the portfolio, then queues per-axis binding on the owner
                /// form. It does nothing unless the form exists, has a window handle and is not
                /// disposed.
                /// </summary>
                public void InitializeAnalysisControls(ctlIxroLioPortfolio p)
                {
                    if (p == null)
                    {
                        return;
                    }
                    if (this.OwnerForm == null)
                    {
                        return;
                    }
                    // Control.BeginInvoke throws InvalidOperationException when no handle exists
                    // yet, so this guard returns quietly instead.
                    if (!this.OwnerForm.IsHandleCreated)
                    {
                        return;
                    }
                    if (this.OwnerForm.IsDisposed)
                    {
                        return;
                    }
                    // Must run before the SelectedIndex reads below, which pick up the selections
                    // this call has just set.
                    this.LoadOptionInputs(p);
                    // MethodInvoker takes no arguments, so the built input and this panel travel
                    // to the queued method inside this state object.
                    EvaluatorInputState stepState = new EvaluatorInputState();
                    stepState.Owner = this;
                    stepState.EvaluatorInput = OptionsPanel2.BuildFromPortfolio(this.ExpiryComboBox.SelectedIndex, p);
                    if (stepState.EvaluatorInput != null)
                    {
                        // BeginInvoke only posts the call; it runs later on the form's UI thread,
                        // after this method returns. When the builder returns null, nothing is
                        // queued for this axis.
                        this.OwnerForm.BeginInvoke(new MethodInvoker(stepState.BindStepInputs));
                    }
                    // Same pattern for the columns axis, keyed by StyleComboBox and posted after
                    // the rows call.
                    ComboSelectionState valueState = new ComboSelectionState();
                    valueState.Owner = this;
                    valueState.EvaluatorInput = OptionsPanel2.BuildFromPortfolio(this.StyleComboBox.SelectedIndex, p);
                    if (valueState.EvaluatorInput != null)
                    {
                        this.OwnerForm.BeginInvoke(new MethodInvoker(valueState.BindValueInputs));
                    }
                }

                /// <summary>
                /// Copies the portfolio's rows input into the Expiry-side controls and its columns
                /// input into the Style-side controls. Exceptions are logged, not thrown.
                /// </summary>
                public void LoadOptionInputs(ctlIxroLioPortfolio p)
                {
                    if (p == null)
                    {
                        return;
                    }
                    try
                    {
                        // The as-cast gives null both for a missing input and for one of another
                        // type; either case goes to the fallback branch.
                        OptionEvaluatorInput optionEvaluatorInput = p.Analysis_SimpleGrid_RowsInput as OptionEvaluatorInput;
                        if (optionEvaluatorInput != null)
                        {
                            // Mode-to-index mapping: ByStrikes 0, ByContractsPerc 1, ByDelta 2,
                            // ByGamma 3; any other value falls back to 0. ApplyAnalysisInput reads
                            // the index back.
                            switch (optionEvaluatorInput.InputType)
                            {
                                case InputParameterType.ByStrikes:
                                    this.ExpiryComboBox.SelectedIndex = 0;
                                    break;
                                case InputParameterType.ByContractsPerc:
                                    this.ExpiryComboBox.SelectedIndex = 1;
                                    break;
                                case InputParameterType.ByDelta:
                                    this.ExpiryComboBox.SelectedIndex = 2;
                                    break;
                                case InputParameterType.ByGamma:
                                    this.ExpiryComboBox.SelectedIndex = 3;
                                    break;
                                default:
                                    this.ExpiryComboBox.SelectedIndex = 0;
                                    break;
                            }
                            // The same Minimum and Maximum feed both the numeric inputs and,
                            // below, the date inputs read as OLE Automation dates.
                            this.StrikeInput.Value = optionEvaluatorInput.Minimum;
                            this.PriceInput.Value = optionEvaluatorInput.Maximum;
                            // FromOADate throws ArgumentException for values outside its range.
                            // The empty catch keeps the numeric values already set. If only
                            // Maximum fails, FirstDateInput is updated and LastDateInput keeps its
                            // old date.
                            try
                            {
                                this.FirstDateInput.Value = DateTime.FromOADate(optionEvaluatorInput.Minimum);
                                this.LastDateInput.Value = DateTime.FromOADate(optionEvaluatorInput.Maximum);
                            }
                            catch
                            {
                            }
                            this.VolatilityInput.Value = optionEvaluatorInput.Step;
                        }
                        else
                        {
                            // With no rows input, picks the first Expiry index that differs from
                            // the current Style selection. Style at 0 gives Expiry 1, and Style at
                            // 2 gives Expiry 0. With an empty combo, nothing changes.
                            int num = 0;
                            while (num < this.ExpiryComboBox.Items.Count)
                            {
                                if (this.StyleComboBox.SelectedIndex != num)
                                {
                                    this.ExpiryComboBox.SelectedIndex = num;
                                    break;
                                }
                                num++;
                            }
                        }
                        // Loaded after the rows axis, so the fallback below compares against the
                        // Expiry index just chosen.
                        OptionEvaluatorInput columnsInput = p.Analysis_SimpleGrid_ColumnsInput as OptionEvaluatorInput;
                        if (columnsInput != null)
                        {
                            switch (columnsInput.InputType)
                            {
                                case InputParameterType.ByStrikes:
                                    this.StyleComboBox.SelectedIndex = 0;
                                    break;
                                case InputParameterType.ByContractsPerc:
                                    this.StyleComboBox.SelectedIndex = 1;
                                    break;
                                case InputParameterType.ByDelta:
                                    this.StyleComboBox.SelectedIndex = 2;
                                    break;
                                case InputParameterType.ByGamma:
                                    this.StyleComboBox.SelectedIndex = 3;
                                    break;
                                default:
                                    this.StyleComboBox.SelectedIndex = 0;
                                    break;
                            }
                            this.MinimumInput.Value = columnsInput.Minimum;
                            this.MaximumInput.Value = columnsInput.Maximum;
                            try
                            {
                                this.EndDateInput.Value = DateTime.FromOADate(columnsInput.Minimum);
                                this.ExpiryDateInput.Value = DateTime.FromOADate(columnsInput.Maximum);
                            }
                            catch
                            {
                            }
                            this.DividendInput.Value = columnsInput.Step;
                        }
                        else
                        {
                            // Mirrors the rows fallback. If Expiry was set to 0 above, Style gets
                            // 1.
                            int num3 = 0;
                            while (num3 < this.StyleComboBox.Items.Count)
                            {
                                if (this.ExpiryComboBox.SelectedIndex != num3)
                                {
                                    this.StyleComboBox.SelectedIndex = num3;
                                    break;
                                }
                                num3++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception here skips every remaining assignment, so later controls
                        // keep their previous values.
                        Logger.Iceberg.Error(ex);
                    }
                }

                /// <summary>
                /// Builds one evaluator input per axis from its combo, min, max, step and two date
                /// controls. These are the same control groups LoadOptionInputs fills.
                /// </summary>
                public void ApplyAnalysisInput(ctlIxroLioPortfolio p)
                {
                    if (p == null)
                    {
                        return;
                    }
                    object obj = MainRibbonForm.BuildEvaluatorInputWithDates(this.ExpiryComboBox, this.StrikeInput, this.PriceInput, this.VolatilityInput, this.FirstDateInput, this.LastDateInput);
                    object obj2 = MainRibbonForm.BuildEvaluatorInputWithDates(this.StyleComboBox, this.MinimumInput, this.MaximumInput, this.DividendInput, this.EndDateInput, this.ExpiryDateInput);
                    // The as-cast stores null when the builder's result is not an
                    // OptionEvaluatorInput.
                    p.Analysis_SimpleGrid_RowsInput = (obj as OptionEvaluatorInput);
                    p.Analysis_SimpleGrid_ColumnsInput = (obj2 as OptionEvaluatorInput);
                }

                /// <summary>
                /// Requires both the control and its Portfolio to be non-null; otherwise nothing is
                /// written or calculated.
                /// </summary>
                public void RefreshAnalysis(ctlIxroLioPortfolio p, bool recalc)
                {
                    if (p == null)
                    {
                        return;
                    }
                    if (p.Portfolio == null)
                    {
                        return;
                    }
                    // The inputs must be written first so the calculation uses the current control
                    // values.
                    this.ApplyAnalysisInput(p);
                    p.Analysis_SimpleGrid_Calculate();
                }

                /// <summary>
                /// Shows one pair of panels and hides the other, based on the Expiry selection. If
                /// any of the six controls is null, visibility is left unchanged.
                /// </summary>
                internal void UpdatePrimaryModeVisibility()
                {
                    if (this.ExpiryComboBox == null)
                    {
                        return;
                    }
                    if (this.InputsPanelItem == null)
                    {
                        return;
                    }
                    if (this.DatesPanelItem == null)
                    {
                        return;
                    }
                    if (this.GreeksPanelItem == null)
                    {
                        return;
                    }
                    if (this.ModeFPanel == null)
                    {
                        return;
                    }
                    if (this.AnalysisTab == null)
                    {
                        return;
                    }
                    bool visible;
                    // Index 1 is the one LoadOptionInputs sets for ByContractsPerc. Every other
                    // index, including -1 for no selection, takes the else branch.
                    if (this.ExpiryComboBox.SelectedIndex == 1)
                    {
                        visible = true;
                        this.ModeFPanel.Visible = visible;
                        this.GreeksPanelItem.Visible = visible;
                        visible = false;
                        this.DatesPanelItem.Visible = visible;
                        this.InputsPanelItem.Visible = visible;
                    }
                    else
                    {
                        visible = false;
                        this.ModeFPanel.Visible = visible;
                        this.GreeksPanelItem.Visible = visible;
                        visible = true;
                        this.DatesPanelItem.Visible = visible;
                        this.InputsPanelItem.Visible = visible;
                    }
                    // Repaints the tab so the changed visibility shows at once.
                    this.AnalysisTab.Refresh();
                }

                /// <summary>
                /// Same toggle for the columns side, driven by StyleComboBox; all six controls must
                /// be non-null.
                /// </summary>
                internal void UpdateSecondaryModeVisibility()
                {
                    if (this.StyleComboBox == null)
                    {
                        return;
                    }
                    if (this.ModeCPanel == null)
                    {
                        return;
                    }
                    if (this.ModeDPanel == null)
                    {
                        return;
                    }
                    if (this.ModeGPanel == null)
                    {
                        return;
                    }
                    if (this.ActionsPanelItem == null)
                    {
                        return;
                    }
                    if (this.AnalysisTab == null)
                    {
                        return;
                    }
                    bool visible;
                    // Index 1 shows the Actions and ModeG panels and hides ModeD and ModeC; any
                    // other index reverses this.
                    if (this.StyleComboBox.SelectedIndex == 1)
                    {
                        visible = true;
                        this.ActionsPanelItem.Visible = visible;
                        this.ModeGPanel.Visible = visible;
                        visible = false;
                        this.ModeDPanel.Visible = visible;
                        this.ModeCPanel.Visible = visible;
                    }
                    else
                    {
                        visible = false;
                        this.ActionsPanelItem.Visible = visible;
                        this.ModeGPanel.Visible = visible;
                        visible = true;
                        this.ModeDPanel.Visible = visible;
                        this.ModeCPanel.Visible = visible;
                    }
                    this.AnalysisTab.Refresh();
                }

                private sealed partial class EvaluatorInputState
                {
                    /// <summary>
                    /// Rows-axis input built in InitializeAnalysisControls; a state object is only
                    /// queued when this is non-null.
                    /// </summary>
                    public OptionEvaluatorInput EvaluatorInput;

                    /// <summary>
                    /// Panel that created this state, so the queued method can reach its controls.
                    /// </summary>
                    public AlertsPanel2 Owner;
                }
            }
        }
}
