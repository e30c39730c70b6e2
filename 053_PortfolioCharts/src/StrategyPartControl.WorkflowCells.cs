/*
 * Fills, formats and handles clicks for the cells of a grid row that shows one workflow item.
 * PopulateWorkflowRow takes the row's tagged WorkflowItem, gets a condition and a text-and-sound
 * action from it through GetWorkflowElements, and writes one value into each visible column
 * according to the column's tag kind. FormatCellValue does the same lookup for a single cell and
 * swaps the stored operator and repeat count for display text. HandleCellClick either opens the
 * repeat-count cell for editing or flips the item's Active flag. Each method reads what it needs
 * from the row's Tag and the column's Tag, so rows must carry a WorkflowItem and columns a
 * GenericColumnTag for anything to happen.
 */
using System;
using System.Collections;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        internal sealed partial class WorkflowGridPanel : GridPanel
        {
            /// <summary>
            /// Writes the row's cells from its WorkflowItem. It returns without change when the row
            /// is null, when the panel has no SuperGrid, or when the lookup does not yield both a
            /// condition and an action.
            /// </summary>
            private void PopulateWorkflowRow(GridRow gridRow)
            {
                if (gridRow == null)
                {
                    return;
                }
                // SuperGrid is passed to GetEditorCell further down, so a panel that is not yet
                // inside a grid returns here.
                if (SuperGrid == null)
                {
                    return;
                }
                // The as-cast yields null when the Tag holds anything other than a WorkflowItem.
                WorkflowItem workflowItem = gridRow.Tag as WorkflowItem;
                WorkflowCondition workflowCondition = null;
                ExecWorkflowTextAndSound projectSettings = null;
                // Both locals start as null, so the check below can tell whether the call filled
                // both ref parameters.
                StateCodeAttribute.GetWorkflowElements(workflowItem, ref workflowCondition, ref projectSettings, 'Ϫ', 969);
                if (workflowCondition == null || projectSettings == null)
                {
                    return;
                }
                // Columns is walked with an explicit enumerator, and the finally block disposes it
                // when it implements IDisposable, which is the same cleanup a foreach loop
                // performs.
                IEnumerator enumerator = Columns.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        object obj = enumerator.Current;
                        // Only GridColumn entries for which IsColumnOnScreen returns true are
                        // written, so cells in other columns keep whatever value they already had.
                        if (obj is GridColumn && PortfolioSimulationWizard.IsColumnOnScreen((GridColumn)obj, 'x', 21))
                        {
                            GridCell gridCell = gridRow.Cells[(GridColumn)obj];
                            // The cell that equals the one returned by GetEditorCell is skipped.
                            // Every other cell in the row is written.
                            if (gridCell != null && gridCell != CorrelationSettingsControl.GetEditorCell(SuperGrid, 407, 496))
                            {
                                // Columns without a GenericColumnTag are skipped. The tag's
                                // columnID chooses which part of the item goes into the cell.
                                GenericColumnTag tag = ((GridColumn)obj).Tag as GenericColumnTag;
                                if (tag != null)
                                {
                                    // Column kinds not listed in this switch leave the cell as it
                                    // is.
                                    switch ((ColumnKind)tag.columnID)
                                    {
                                        case ColumnKind.Variable:
                                            // The variable column shows operand 1 after it passes
                                            // through ToDisplayValue, not the raw operand.
                                            gridCell.Value = PortfolioHistoryForm.ToDisplayValue(GallalorImportPhysical.GetOperand1(workflowCondition, 'Ģ', 'Ĺ'), 'ĳ', 'Č');
                                            break;
                                        case ColumnKind.Operator:
                                            // The raw enum value is stored here, and
                                            // FormatCellValue supplies the text the grid displays
                                            // for it.
                                            gridCell.Value = workflowCondition.Operator;
                                            break;
                                        case ColumnKind.Value:
                                            // Operand2 is written in its string form, so the cell
                                            // holds text rather than the operand object.
                                            gridCell.Value = workflowCondition.Operand2.ToString();
                                            break;
                                        case ColumnKind.Message:
                                            gridCell.Value = projectSettings.Text;
                                            break;
                                        case ColumnKind.RepeatCount:
                                            // The count is stored as a number. The int.MaxValue
                                            // case gets its own label in FormatCellValue.
                                            gridCell.Value = projectSettings.RepeatCount;
                                            break;
                                        case ColumnKind.Active:
                                            gridCell.Value = workflowItem.Active;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }

            /// <summary>
            /// Handles the grid's request for a cell's formatted value. It sets e.FormattedValue
            /// only for the Operator and RepeatCount columns, and it leaves the event untouched for
            /// every other column or when any lookup fails.
            /// </summary>
            public void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
            {
                if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                {
                    return;
                }
                WorkflowCondition workflowCondition = null;
                ExecWorkflowTextAndSound projectSettings = null;
                // The lookup is repeated for each cell because the event carries only the cell.
                // The row's WorkflowItem has to be found again through the row Tag.
                StateCodeAttribute.GetWorkflowElements(e.GridCell.GridRow.Tag as WorkflowItem, ref workflowCondition, ref projectSettings, 'Ϲ', 986);
                if (workflowCondition == null || projectSettings == null)
                {
                    return;
                }
                GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (genericColumnTag == null)
                {
                    return;
                }
                switch ((ColumnKind)genericColumnTag.columnID)
                {
                    case ColumnKind.Operator:
                        // Each listed operator gets its display text from a separate lookup call,
                        // and the arguments are passed exactly as written.
                        switch (workflowCondition.Operator)
                        {
                            case WorkflowOperator.Greater:
                                e.FormattedValue = Simulation.DecodeText(27, 692731250, null, 5);
                                break;
                            case WorkflowOperator.GreaterEqual:
                                e.FormattedValue = CorrelationPartControl.ResolveText(4, null, 6, 659708258);
                                break;
                            case WorkflowOperator.Less:
                                e.FormattedValue = CorrelationPartControl.ResolveText(18, null, 3, 659708304);
                                break;
                            case WorkflowOperator.LessEqual:
                                e.FormattedValue = CorrelationPartControl.ResolveText(19, null, 6, 659708270);
                                break;
                            case WorkflowOperator.Equal:
                                e.FormattedValue = Simulation.DecodeText(5, 692731249, null, 3);
                                break;
                            case WorkflowOperator.Different:
                                e.FormattedValue = Simulation.DecodeText(10, 692731263, null, 1);
                                break;
                            case WorkflowOperator.CrossesAbove:
                                e.FormattedValue = CorrelationPartControl.ResolveText(30, null, 4, 659708295);
                                break;
                            case WorkflowOperator.CrossesBelow:
                                e.FormattedValue = Simulation.DecodeText(31, 692731209, null, 7);
                                break;
                            default:
                                // An operator value that is not listed above falls back to its
                                // enum name.
                                e.FormattedValue = workflowCondition.Operator.ToString();
                                break;
                        }
                        break;
                    case ColumnKind.RepeatCount:
                        // int.MaxValue is shown with its own text rather than as a number. Any
                        // other count, for example 3, is shown as "3".
                        if (projectSettings.RepeatCount == int.MaxValue)
                        {
                            e.FormattedValue = PortfolioRecord.DecodeString(null, 2, 491053576, 'Q');
                        }
                        else
                        {
                            e.FormattedValue = projectSettings.RepeatCount.ToString();
                        }
                        break;
                }
            }

            /// <summary>
            /// Handles a click on a cell. Only the RepeatCount and Active columns react, and clicks
            /// on cells whose column has no GenericColumnTag are ignored.
            /// </summary>
            public void HandleCellClick(object sender, GridCellClickEventArgs e)
            {
                if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                {
                    return;
                }
                GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (genericColumnTag == null)
                {
                    return;
                }
                switch ((ColumnKind)genericColumnTag.columnID)
                {
                    case ColumnKind.RepeatCount:
                        // These flags are set on the panel, the row and the cell before BeginEdit
                        // starts. Nothing here resets them, so the panel and row stay editable
                        // after the edit.
                        e.GridPanel.AllowEdit = true;
                        e.GridPanel.ReadOnly = false;
                        e.GridCell.GridRow.AllowEdit = true;
                        e.GridCell.GridRow.ReadOnly = false;
                        e.GridCell.AllowEdit = true;
                        e.GridCell.ReadOnly = false;
                        e.GridCell.BeginEdit(true);
                        break;
                    case ColumnKind.Active:
                        // A row whose Tag is not a WorkflowItem ignores the click.
                        WorkflowItem workflowItem = e.GridCell.GridRow.Tag as WorkflowItem;
                        if (workflowItem != null)
                        {
                            // Only the item changes here. The cell's value in the Active column is
                            // written by PopulateWorkflowRow, not by this handler.
                            workflowItem.Active = !workflowItem.Active;
                        }
                        break;
                }
            }
        }
    }
}
