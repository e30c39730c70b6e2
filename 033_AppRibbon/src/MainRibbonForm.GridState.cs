/*
 * Moves the row and column axes of a portfolio's simple analysis grid between the portfolio and
 * the ribbon editors, and switches which editor groups are shown. LoadInputs copies each axis's
 * parameter kind, minimum, maximum and step into a combo plus numeric and date editors. SaveInputs
 * rebuilds both axes from those same editors and writes them back, and SaveAndCalculate saves and
 * then recalculates the grid. When an axis is missing on load, its combo takes the first index the
 * other combo does not hold, so the two axes start on different choices. Each visibility method
 * swaps between two pairs of containers depending on whether its combo's index is 1.
 */
using System;
using galdaLio.Analysis;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class GridState
        {
            /// <summary>
            /// Loads the row and column inputs of the portfolio's simple analysis grid
            /// into the related editors.
            /// </summary>
            /// <param name="p">
            /// The portfolio whose simple grid inputs are loaded.
            /// </param>
            public void LoadInputs(ctlIxroLioPortfolio p)
            {
                if (p == null)
                    return;

                try
                {
                    OptionEvaluatorInput rows = p.Analysis_SimpleGrid_RowsInput;

                    if (rows != null)
                    {
                        // The parameter kind is used directly as the combo index, so the enum
                        // order must match the combo item order.
                        int rowsType = (int)rows.InputParameter;

                        // Only values 0 to 3 are applied; any other kind, such as 5, leaves the
                        // combo on its previous selection while the range values below are still
                        // loaded.
                        if (rowsType >= 0 && rowsType <= 3)
                            this.ExpiryComboItem.SelectedIndex = rowsType;

                        // The same minimum and maximum fill both the numeric editors and the date
                        // editors, so whichever group is visible shows the stored range.
                        this.StartInput.Value = rows.Minimum;
                        this.ValueInput.Value = rows.Maximum;

                        try
                        {
                            // DateTime.FromOADate reads the number as an OLE Automation date and
                            // throws for values outside its range; the empty catch keeps the
                            // numeric values already loaded and skips only the dates.
                            this.StartDateInput.Value = DateTime.FromOADate(rows.Minimum);
                            this.ValueDateInput.Value = DateTime.FromOADate(rows.Maximum);
                        }
                        catch
                        {
                        }

                        this.RateInput.Value = rows.Step;
                    }
                    else
                    {
                        // rows take the first choice not used by the columns
                        for (int i = 0; i < this.ExpiryComboItem.Items.Count; i++)
                        {
                            // ChoiceCombo has not been loaded from the portfolio yet at this
                            // point, so this compares against its current selection; if it holds
                            // index 0, the rows pick index 1.
                            if (this.ChoiceCombo.SelectedIndex != i)
                            {
                                this.ExpiryComboItem.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    // Columns load after rows, so a missing columns axis falls back against the
                    // row choice just made above.
                    OptionEvaluatorInput columns = p.Analysis_SimpleGrid_ColumnsInput;

                    if (columns != null)
                    {
                        int columnsType = (int)columns.InputParameter;

                        if (columnsType >= 0 && columnsType <= 3)
                            this.ChoiceCombo.SelectedIndex = columnsType;

                        this.DividendInput.Value = columns.Minimum;
                        this.MaximumInput.Value = columns.Maximum;

                        try
                        {
                            this.EndDateInput.Value = DateTime.FromOADate(columns.Minimum);
                            this.ExpiryDateInput.Value = DateTime.FromOADate(columns.Maximum);
                        }
                        catch
                        {
                        }

                        this.MaxInput.Value = columns.Step;
                    }
                    else
                    {
                        // columns take the first choice not used by the rows
                        for (int i = 0; i < this.ChoiceCombo.Items.Count; i++)
                        {
                            // If the rows hold index 0, the columns pick index 1; if the rows hold
                            // any other index, the columns pick 0.
                            if (this.ExpiryComboItem.SelectedIndex != i)
                            {
                                this.ChoiceCombo.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any other failure is logged, and editors already set before it keep their
                    // new values.
                    zalneBex.Logger.Iceberg.Error(e);
                }
            }

            /// <summary>
            /// Builds the row and column inputs from the editors and assigns them
            /// to the portfolio's simple analysis grid.
            /// </summary>
            /// <param name="p">
            /// The portfolio to which the analysis inputs are assigned.
            /// </param>
            public void SaveInputs(ctlIxroLioPortfolio p)
            {
                if (p == null)
                    return;

                // The editor order (combo, minimum, maximum, step, minimum date, maximum date)
                // mirrors the mapping in LoadInputs, so a save after a load writes back the same
                // fields.
                object rowsInput = MainRibbonForm.BuildEvaluatorInputFromEditors(this.ExpiryComboItem, this.StartInput, this.ValueInput, this.RateInput, this.StartDateInput, this.ValueDateInput);
                object columnsInput = MainRibbonForm.BuildEvaluatorInputFromEditors(this.ChoiceCombo, this.DividendInput, this.MaximumInput, this.MaxInput, this.EndDateInput, this.ExpiryDateInput);

                // The results are cast with as, so a built object that is not an
                // OptionEvaluatorInput clears that axis to null instead of throwing.
                p.Analysis_SimpleGrid_RowsInput = rowsInput as OptionEvaluatorInput;
                p.Analysis_SimpleGrid_ColumnsInput = columnsInput as OptionEvaluatorInput;
            }

            /// <summary>
            /// Assigns the current simple grid inputs to the given portfolio and recalculates the analysis.
            /// </summary>
            /// <param name="p">
            /// The portfolio to update and recalculate.
            /// </param>
            /// <param name="redraw">
            /// Not used by this method.
            /// </param>
            public void SaveAndCalculate(ctlIxroLioPortfolio p, bool redraw)
            {
                if (p == null)
                    return;

                // Without an underlying portfolio nothing is saved or calculated, so the editors'
                // values stay only in the ribbon.
                if (p.Portfolio == null)
                    return;

                // Saving first makes the calculation use the values now in the editors rather than
                // the axes last stored on the portfolio.
                this.SaveInputs(p);

                p.Analysis_SimpleGrid_Calculate();
            }

            /// <summary>
            /// Shows the row input containers that match the selection in <see cref="ExpiryComboItem"/>.
            /// </summary>
            internal void UpdateFirstGroupVisibility()
            {
                // Each guard returns without changing any visibility if one control is missing, so
                // the four containers are never left half switched.
                if (this.ExpiryComboItem == null)
                    return;

                if (this.FirstContainerItem == null)
                    return;

                if (this.FooterPanel == null)
                    return;

                if (this.FifthContainerItem == null)
                    return;

                if (this.ActionPanel == null)
                    return;

                if (this.AnalysisTab == null)
                    return;

                // Index 1 shows ActionPanel and FifthContainerItem and hides FooterPanel and
                // FirstContainerItem; every other index does the opposite, so exactly one pair is
                // visible.
                if (this.ExpiryComboItem.SelectedIndex == 1)
                {
                    this.ActionPanel.Visible = true;
                    this.FifthContainerItem.Visible = true;
                    this.FooterPanel.Visible = false;
                    this.FirstContainerItem.Visible = false;
                }
                else
                {
                    this.ActionPanel.Visible = false;
                    this.FifthContainerItem.Visible = false;
                    this.FooterPanel.Visible = true;
                    this.FirstContainerItem.Visible = true;
                }

                // The tab is refreshed so the ribbon repaints with the new layout.
                this.AnalysisTab.Refresh();
            }

            /// <summary>
            /// Shows the column input containers that match the selection in <see cref="ChoiceCombo"/>.
            /// </summary>
            internal void UpdateSecondGroupVisibility()
            {
                if (this.ChoiceCombo == null)
                    return;

                if (this.ChartPanel == null)
                    return;

                if (this.FourthContainerItem == null)
                    return;

                if (this.FilterPanel == null)
                    return;

                if (this.DetailPanel == null)
                    return;

                if (this.AnalysisTab == null)
                    return;

                // Index 1 shows DetailPanel and FilterPanel and hides FourthContainerItem and
                // ChartPanel; every other index reverses this.
                if (this.ChoiceCombo.SelectedIndex == 1)
                {
                    this.DetailPanel.Visible = true;
                    this.FilterPanel.Visible = true;
                    this.FourthContainerItem.Visible = false;
                    this.ChartPanel.Visible = false;
                }
                else
                {
                    this.DetailPanel.Visible = false;
                    this.FilterPanel.Visible = false;
                    this.FourthContainerItem.Visible = true;
                    this.ChartPanel.Visible = true;
                }

                this.AnalysisTab.Refresh();
            }
        }

        /// <summary>
        /// Holds only a reference to a ribbon tab item and has no behaviour of its own.
        /// </summary>
        private sealed class ActiveStrategyController
        {
            public RibbonTabItem RibbonTab;
        }
    }
}
