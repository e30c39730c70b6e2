/*
 * Copies the strategy's simple-grid analysis settings between a ctlStrategy and the alerts panel's
 * controls, in both directions. BindStrategyControls fills the combo boxes and the numeric and
 * date inputs from the strategy's row and column evaluator inputs, then shows the main
 * underlying's last price. LoadColumnsInput builds new row and column inputs from those same
 * controls and stores them back on the strategy control. RefreshStrategyGrid runs LoadColumnsInput
 * and then recalculates the grid, but only when a strategy is attached.
 */
using System;
using System.Globalization;

using galdaLio;

using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed partial class AlertsPanel
        {
            public void BindStrategyControls(ctlStrategy p)
            {
                if (null == p)
                {
                    return;
                }
                // Any exception from here on is logged and swallowed, so a failure part way can
                // leave some controls updated and others not.
                try
                {
                    OptionEvaluatorInput rows = p.StrategyAnalysis_SimpleGrid_RowsInput;
                    if (null != rows)
                    {
                        InputParameterType x = rows.ParameterToConstType;
                        // Maps the parameter type to combo indexes 0 to 3; any other value leaves
                        // the current selection as it was.
                        switch (x)
                        {
                            case InputParameterType.None: { FirstComboBox.SelectedIndex = 0; } break;
                            case InputParameterType.Underlying: { FirstComboBox.SelectedIndex = 1; } break;
                            case InputParameterType.Model: { FirstComboBox.SelectedIndex = 2; } break;
                            case InputParameterType.Base: { FirstComboBox.SelectedIndex = 3; } break;
                            default: break;
                        }

                        // Minimum and Maximum feed both the numeric inputs and the date inputs,
                        // the same numbers being read as OLE Automation dates.
                        FirstNumericInput.Value = rows.Minimum;
                        MaximumInput.Value = rows.Maximum;
                        // If a value cannot be turned into a date, the failure is ignored here,
                        // the date inputs keep their earlier values, and Step is still assigned
                        // below.
                        try
                        {
                            StartDateInput.Value = DateTime.FromOADate(rows.Minimum);
                            EndDateInput.Value = DateTime.FromOADate(rows.Maximum);
                        }
                        catch
                        { }
                        ThirdNumericInput.Value = rows.Step;
                    }
                    else
                    {
                        // With no rows input, picks the first index that differs from the column
                        // combo's current selection. For example, if the second combo is at 0, the
                        // first gets 1. The second combo has not been rebound yet, so its old
                        // selection is what counts. An empty combo gets no selection.
                        for (int i = 0; i < FirstComboBox.Items.Count; i++)
                        {
                            if (SecondComboBox.SelectedIndex != i)
                            {
                                FirstComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    OptionEvaluatorInput columns = p.StrategyAnalysis_SimpleGrid_ColumnsInput;
                    if (null != columns)
                    {
                        InputParameterType y = columns.ParameterToConstType;
                        switch (y)
                        {
                            case InputParameterType.None: { SecondComboBox.SelectedIndex = 0; } break;
                            case InputParameterType.Underlying: { SecondComboBox.SelectedIndex = 1; } break;
                            case InputParameterType.Model: { SecondComboBox.SelectedIndex = 2; } break;
                            case InputParameterType.Base: { SecondComboBox.SelectedIndex = 3; } break;
                            default: break;
                        }

                        FourthNumericInput.Value = columns.Minimum;
                        ColumnsCountInput.Value = columns.Maximum;
                        try
                        {
                            ColumnsMinDateInput.Value = DateTime.FromOADate(columns.Minimum);
                            ColumnsMaxDateInput.Value = DateTime.FromOADate(columns.Maximum);
                        }
                        catch
                        { }
                        ColumnsStepInput.Value = columns.Step;
                    }
                    else
                    {
                        // Mirrors the rows fallback, but compares against the first combo's
                        // selection, which was just set above, so the two axes start on different
                        // parameters.
                        for (int i = 0; i < SecondComboBox.Items.Count; i++)
                        {
                            if (FirstComboBox.SelectedIndex != i)
                            {
                                SecondComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    // The label may be absent, and then the price display is skipped.
                    if (null != UnderlyingPriceLabel)
                    {
                        // When there is no strategy or no main underlying, the label is cleared
                        // rather than left showing an old price.
                        if (((AbstractPartControl)p).Strategy == null || ((AbstractPartControl)p).Strategy.UserDefinedMainUnderlying == null)
                        {
                            UnderlyingPriceLabel.Text = string.Empty;
                        }
                        else
                        {
                            string str = string.Empty;
                            // With 2 decimal digits the format is "0.##", so 12.5 prints as "12.5"
                            // and 12.0 as "12". With zero digits the format is empty, and the
                            // default formatting is used.
                            if (((Security)((AbstractPartControl)p).Strategy.UserDefinedMainUnderlying).PriceDecimalDigits > 0)
                            {
                                str += "0." + new string('#', ((Security)((AbstractPartControl)p).Strategy.UserDefinedMainUnderlying).PriceDecimalDigits);
                            }
                            // The invariant culture always prints '.' as the decimal separator,
                            // whatever the user's locale.
                            UnderlyingPriceLabel.Text = ((Security)((AbstractPartControl)p).Strategy.UserDefinedMainUnderlying).Last.ToString(str, CultureInfo.InvariantCulture);
                        }
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
            }

            public void LoadColumnsInput(ctlStrategy p)
            {
                if (null == p)
                {
                    return;
                }
                // Reads the same controls, in the same roles, that BindStrategyControls fills, so
                // a bind followed by a load passes the panel's values straight back.
                OptionEvaluatorInput rows = MainRibbonForm.CreateEvaluatorInputWithDates(FirstComboBox, FirstNumericInput, MaximumInput, ThirdNumericInput, StartDateInput, EndDateInput);
                OptionEvaluatorInput columns = MainRibbonForm.CreateEvaluatorInputWithDates(SecondComboBox, FourthNumericInput, ColumnsCountInput, ColumnsStepInput, ColumnsMinDateInput, ColumnsMaxDateInput);
                // The new inputs replace any earlier ones on the control.
                p.StrategyAnalysis_SimpleGrid_RowsInput = rows;
                p.StrategyAnalysis_SimpleGrid_ColumnsInput = columns;
            }

            public void RefreshStrategyGrid(ctlStrategy p, bool first)
            {
                if (p == null)
                {
                    return;
                }
                // Without a strategy, nothing is stored or calculated, and the control keeps its
                // previous grid inputs.
                if (((AbstractPartControl)p).Strategy != null)
                {
                    // The inputs must be stored before Calculate runs, so the grid is computed
                    // from the panel's current values.
                    LoadColumnsInput(p);
                    p.StrategyAnalysisSimpleGrid_Calculate();
                }
            }
        }
    }
}
