/*
 * Moves a strategy control's row and column evaluator inputs to and from this dialog's controls,
 * and can trigger the grid calculation. PopulateControls reads both inputs into a type combo plus
 * numeric and date fields, and shows the underlying's last price. ApplyControlsToStrategy rebuilds
 * both inputs from the same control groups through BuildEvaluatorInputWithDates. RefreshPlanning
 * pushes those settings back and then calculates.
 */
using System;
using System.Windows.Forms;
using IxroLio.Strategy.Controls;
using System.Globalization;
using galdaLio;
using zalneBex;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class AnalysisSetupDialog
        {
            /// <summary>
            /// Fills the dialog from the strategy control; a null control changes nothing. Any
            /// exception is logged and swallowed, so the controls may end up only partly filled.
            /// </summary>
            public void PopulateControls(ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                try
                {
                    OptionEvaluatorInput rowsInput = p.StrategyAnalysis_SimpleGrid_RowsInput;
                    if (rowsInput != null)
                    {
                        int rowsType = (int)rowsInput.InputType;
                        // The combo index equals the input type's integer value, and only values 0
                        // to 3 are mapped; any other value leaves the current selection unchanged.
                        if (rowsType >= 0 && rowsType <= 3)
                        {
                            this.InputTypeCombo.SelectedIndex = rowsType;
                        }
                        // Minimum and Maximum are loaded both as numbers and as OLE Automation
                        // dates, because the same stored value serves whichever input type is
                        // selected.
                        this.LowerBoundInput.Value = rowsInput.Minimum;
                        this.QuantityInput.Value = rowsInput.Maximum;
                        // FromOADate throws for values outside its range, and a date field may
                        // reject a value. Swallowing that failure keeps the numeric fields already
                        // loaded and still lets Step be set below.
                        try
                        {
                            this.StartDateInput.Value = DateTime.FromOADate(rowsInput.Minimum);
                            this.EndDateInput.Value = DateTime.FromOADate(rowsInput.Maximum);
                        }
                        catch
                        {
                        }
                        this.LimitInput.Value = rowsInput.Step;
                    }
                    else
                    {
                        // With no rows input, rows take the first type that differs from the
                        // columns combo's current selection, so the two axes start on different
                        // types. For example, if the columns selection is 0, rows get index 1. The
                        // columns combo has not yet been loaded from its own input at this point.
                        for (int i = 0; i < this.InputTypeCombo.Items.Count; i++)
                        {
                            if (this.AccountCombo.SelectedIndex != i)
                            {
                                this.InputTypeCombo.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    OptionEvaluatorInput columnsInput = p.StrategyAnalysis_SimpleGrid_ColumnsInput;
                    if (columnsInput != null)
                    {
                        int columnsType = (int)columnsInput.InputType;
                        if (columnsType >= 0 && columnsType <= 3)
                        {
                            this.AccountCombo.SelectedIndex = columnsType;
                        }
                        this.StopInput.Value = columnsInput.Minimum;
                        this.MaximumInput.Value = columnsInput.Maximum;
                        try
                        {
                            this.EndDateInput2.Value = DateTime.FromOADate(columnsInput.Minimum);
                            this.SettleDateInput.Value = DateTime.FromOADate(columnsInput.Maximum);
                        }
                        catch
                        {
                        }
                        this.MaximumInput2.Value = columnsInput.Step;
                    }
                    else
                    {
                        // This mirrors the rows fallback, but it compares against the rows combo,
                        // which has already been set above.
                        for (int i2 = 0; i2 < this.AccountCombo.Items.Count; i2++)
                        {
                            if (this.InputTypeCombo.SelectedIndex != i2)
                            {
                                this.AccountCombo.SelectedIndex = i2;
                                break;
                            }
                        }
                    }

                    if (this.StatusLabel != null)
                    {
                        // The label shows the main underlying's last price; without a strategy or
                        // underlying, it is cleared.
                        if (p.Strategy != null && p.Strategy.UserDefinedMainUnderlying != null)
                        {
                            Security underlying = (Security)p.Strategy.UserDefinedMainUnderlying;
                            string format = "0";
                            if (underlying.PriceDecimalDigits > 0)
                            {
                                format = format + "" + new string('#', underlying.PriceDecimalDigits);
                            }
                            double last = underlying.Last;
                            // Invariant culture keeps the formatting independent of the user's
                            // locale settings.
                            this.StatusLabel.Text = last.ToString(format, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            this.StatusLabel.Text = string.Empty;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
            }

            /// <summary>
            /// Replaces both inputs with new ones built from the control groups used by
            /// PopulateControls. The order of each group is type combo, minimum, maximum, step,
            /// start date, end date.
            /// </summary>
            public void ApplyControlsToStrategy(ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                OptionEvaluatorInput rowsInput = BuildEvaluatorInputWithDates(this.InputTypeCombo, this.LowerBoundInput, this.QuantityInput, this.LimitInput, this.StartDateInput, this.EndDateInput);
                OptionEvaluatorInput columnsInput = BuildEvaluatorInputWithDates(this.AccountCombo, this.StopInput, this.MaximumInput, this.MaximumInput2, this.EndDateInput2, this.SettleDateInput);
                p.StrategyAnalysis_SimpleGrid_RowsInput = rowsInput;
                p.StrategyAnalysis_SimpleGrid_ColumnsInput = columnsInput;
            }

            /// <summary>
            /// Needs both the control and its Strategy. The settings are applied first so that the
            /// calculation uses the dialog's current values.
            /// </summary>
            public void RefreshPlanning(ctlStrategy p, bool start)
            {
                if (p == null)
                {
                    return;
                }
                if (p.Strategy == null)
                {
                    return;
                }
                this.ApplyControlsToStrategy(p);
                p.StrategyAnalysisSimpleGrid_Calculate();
            }
        }
    }
}
