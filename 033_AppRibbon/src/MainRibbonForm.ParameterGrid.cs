/*
 * Moves the two axis settings of a strategy's simple analysis grid, rows and columns, between the
 * strategy and ribbon editors. PopulateInputs copies each axis's mode, numeric minimum, maximum
 * and step, and the same minimum and maximum as dates, into the editors; for an axis with no input
 * it only picks a mode unlike the other axis. It also shows the main underlying's last price in
 * the status label. SaveInputs builds both axis inputs back from the editors, and RefreshGrid
 * saves before the strategy recalculates, so the calculation sees what the editors currently hold.
 */
using calneVo;
using galdaLio.Analysis;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Child Classes
        internal sealed partial class AboutButtonItem
        {
            public RibbonTabItem ParametersTab;
            public LabelItem StatusLabel;
            /// <summary>
            /// Mode selector for the row axis; ModeCombo below serves the column axis.
            /// </summary>
            public ComboBoxItem ModeComboBox;
            public ComboBoxItem ModeCombo;
            public beeDoubleInput LowerBoundInput;
            public beeDoubleInput QuantityInput;
            public beeDoubleInput StopInput;
            public beeDoubleInput LimitInput;
            public beeDoubleInput MaximumInput;
            public beeDoubleInput StepInput;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput2;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput MaxDateInput;
            public ControlContainerItem ItemContainer;

            public void PopulateInputs(ctlStrategy strategy)
            {
                if (strategy is null) return;
                try
                {
                    if (strategy.StrategyAnalysis_SimpleGrid_RowsInput != null)
                    {
                        int parameterIndex = (int)strategy.StrategyAnalysis_SimpleGrid_RowsInput.InputParameter;
                        // Indexes outside 0 to 3 leave the combo's current selection as it is.
                        if (parameterIndex >= 0 && parameterIndex <= 3)
                        {
                            ModeComboBox.SelectedIndex = parameterIndex;
                        }
                        LowerBoundInput.Value = strategy.StrategyAnalysis_SimpleGrid_RowsInput.Minimum;
                        QuantityInput.Value = strategy.StrategyAnalysis_SimpleGrid_RowsInput.Maximum;
                        try
                        {
                            // Minimum and maximum are also read as OLE Automation dates;
                            // FromOADate throws on values outside its range, and the catch then
                            // leaves the remaining date editors unchanged while the numeric
                            // editors keep their new values.
                            StartDateInput.Value = DateTime.FromOADate(strategy.StrategyAnalysis_SimpleGrid_RowsInput.Minimum);
                            EndDateInput2.Value = DateTime.FromOADate(strategy.StrategyAnalysis_SimpleGrid_RowsInput.Maximum);
                        }
                        catch
                        {
                        }
                        StopInput.Value = strategy.StrategyAnalysis_SimpleGrid_RowsInput.Step;
                    }
                    else
                    {
                        // With no row input, the row mode becomes the first index not selected in
                        // ModeCombo, which still holds its earlier selection here; e.g. ModeCombo
                        // at 0 gives row mode 1, otherwise 0. An empty list leaves it untouched.
                        for (int index = 0; index < ModeComboBox.Items.Count; index++)
                        {
                            if (ModeCombo.SelectedIndex != index)
                            {
                                ModeComboBox.SelectedIndex = index;
                                break;
                            }
                        }
                    }

                    if (strategy.StrategyAnalysis_SimpleGrid_ColumnsInput != null)
                    {
                        int parameterIndex = (int)strategy.StrategyAnalysis_SimpleGrid_ColumnsInput.InputParameter;
                        if (parameterIndex >= 0 && parameterIndex <= 3)
                        {
                            ModeCombo.SelectedIndex = parameterIndex;
                        }
                        LimitInput.Value = strategy.StrategyAnalysis_SimpleGrid_ColumnsInput.Minimum;
                        MaximumInput.Value = strategy.StrategyAnalysis_SimpleGrid_ColumnsInput.Maximum;
                        try
                        {
                            EndDateInput.Value = DateTime.FromOADate(strategy.StrategyAnalysis_SimpleGrid_ColumnsInput.Minimum);
                            MaxDateInput.Value = DateTime.FromOADate(strategy.StrategyAnalysis_SimpleGrid_ColumnsInput.Maximum);
                        }
                        catch { }
                        StepInput.Value = strategy.StrategyAnalysis_SimpleGrid_ColumnsInput.Step;
                    }
                    else
                    {
                        // Runs after the row branch, so it compares against the row mode just set;
                        // with row mode 0 the column mode becomes 1.
                        for (int index = 0; index < ModeCombo.Items.Count; index++)
                        {
                            if (ModeComboBox.SelectedIndex != index)
                            {
                                ModeCombo.SelectedIndex = index;
                                break;
                            }
                        }
                    }

                    // Ends the method early when there is no status label; the editors are already
                    // filled by now.
                    if (StatusLabel is null) return;
                    if (strategy.Strategy != null && strategy.Strategy.UserDefinedMainUnderlying != null)
                    {
                        // The "#,0" pattern groups thousands. With 2 price digits it becomes
                        // "#,0.##", so 1234.5 shows as "1,234.5"; with 0 digits the price shows as
                        // a whole number.
                        string digitFormat = "#,0";
                        if (strategy.Strategy.UserDefinedMainUnderlying.PriceDecimalDigits > 0)
                        {
                            digitFormat = digitFormat + "." + new string('#', strategy.Strategy.UserDefinedMainUnderlying.PriceDecimalDigits);
                        }
                        // Invariant culture keeps the comma and period separators whatever the
                        // user's locale is.
                        StatusLabel.Text = strategy.Strategy.UserDefinedMainUnderlying.Last.ToString(digitFormat, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        StatusLabel.Text = string.Empty;
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure above is logged, and the editors set before it keep their
                    // values.
                    zalneBex.Logger.Iceberg.Error(ex);
                }
            }

            #region Parameters Methods

            public void SaveInputs(ctlStrategy strategy)
            {
                if (strategy is null) return;
                // Row editors feed the first input and column editors the second, matching how
                // PopulateInputs filled them.
                object obj = MainRibbonForm.BuildEvaluatorInputFromEditors(ModeComboBox, LowerBoundInput, QuantityInput, StopInput, StartDateInput, EndDateInput2);
                object obj2 = MainRibbonForm.BuildEvaluatorInputFromEditors(ModeCombo, LimitInput, MaximumInput, StepInput, EndDateInput, MaxDateInput);
                // If the builder returns null or a different type, the cast yields null and the
                // axis input is cleared; PopulateInputs then falls back to picking a distinct
                // mode.
                strategy.StrategyAnalysis_SimpleGrid_RowsInput = obj as OptionEvaluatorInput;
                strategy.StrategyAnalysis_SimpleGrid_ColumnsInput = obj2 as OptionEvaluatorInput;
            }

            #endregion Parameters Methods

            #region Calculation Methods

            public void RefreshGrid(ctlStrategy strategy, bool refresh)
            {
                if (strategy is null) return;
                if (strategy.Strategy is null) return;
                // Saving first writes the current editor values to the strategy before the grid is
                // calculated; with no Strategy neither step runs.
                SaveInputs(strategy);
                strategy.StrategyAnalysisSimpleGrid_Calculate();
            }

            #endregion Calculation Methods
        }

        #endregion Child Classes
    }
}
