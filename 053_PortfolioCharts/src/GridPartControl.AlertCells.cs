/*
 * Keeps an alert grid in step with the workflow items stored in each row's Tag. BuildWorkflowRows
 * copies a row's condition and its text-and-sound action into the row's visible cells, choosing
 * the field by the ColumnId held in each column's GenericColumnTag. OnGetCellFormattedValue turns
 * the raw Operator and RepeatCount values into display text, and OnGridCellClick either opens the
 * repeat count for editing or flips the item's Active flag. All three find the column the same
 * way, and they do nothing when a row has no usable condition or action or a column has no tag.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : GridPanel
        {
            /// <summary>
            /// Writes one row's cells from its WorkflowItem. Only visible columns with a
            /// GenericColumnTag are filled, and columns whose ColumnId has no case here are left as
            /// they are.
            /// </summary>
            private void BuildWorkflowRows(GridRow row)
            {
                if (row == null)
                {
                    return;
                }
                // Without an owning grid the EditorCell check below cannot run, so the row is not
                // touched.
                if (this.SuperGrid == null) return;
                WorkflowItem workflowItem = row.Tag as WorkflowItem;
                WorkflowCondition condition;
                ExecWorkflowTextAndSound action;
                // Splits the item into its condition and its action. If either comes back null,
                // the row keeps its current values rather than being partly filled.
                WorkflowItem.GetItemElements(workflowItem, out condition, out action);
                if (condition == null || action == null)
                {
                    return;
                }
                foreach (GridColumn column in Columns)
                {
                    if (column == null || !column.Visible)
                    {
                        continue;
                    }
                    GridCell value = row.Cells[column];
                    // Skipping the cell that is being edited keeps a value the user is typing from
                    // being overwritten.
                    if (value == null || SuperGrid.EditorCell == value)
                    {
                        continue;
                    }
                    GenericColumnTag gridColumnTag = column.Tag as GenericColumnTag;
                    if (gridColumnTag == null)
                    {
                        continue;
                    }
                    ColumnId columnId = (ColumnId)gridColumnTag.columnID;
                    switch (columnId)
                    {
                        case ColumnId.Operand1:
                            // The operands are stored as strings, while the operator, repeat count
                            // and active flag keep their own types.
                            value.Value = condition.Operand1.ToString();
                            break;
                        case ColumnId.Operator:
                            // The raw operator is stored here, and OnGetCellFormattedValue
                            // supplies the text the user sees for it.
                            value.Value = condition.Operator;
                            break;
                        case ColumnId.Operand2:
                            value.Value = condition.Operand2.ToString();
                            break;
                        case ColumnId.Text:
                            value.Value = action.Text;
                            break;
                        case ColumnId.RepeatCount:
                            value.Value = action.RepeatCount;
                            break;
                        case ColumnId.Active:
                            value.Value = workflowItem.Active;
                            break;
                    }
                }
            }

            /// <summary>
            /// Changes only the displayed text of Operator and RepeatCount cells. Every other
            /// column, and any row without both a condition and an action, keeps the grid's default
            /// formatting.
            /// </summary>
            public void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
            {
                if (e == null)
                {
                    return;
                }
                if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null) return;
                WorkflowCondition condition;
                ExecWorkflowTextAndSound action;
                // The row Tag is cast with as, so a Tag that is not a WorkflowItem is passed on as
                // null.
                WorkflowItem.GetItemElements(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out action);
                if (condition == null || action == null)
                {
                    return;
                }
                GenericColumnTag gridColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (gridColumnTag == null)
                {
                    return;
                }
                ColumnId columnId = (ColumnId)gridColumnTag.columnID;
                if (columnId == ColumnId.Operator)
                {
                    switch (condition.Operator)
                    {
                        // A zero operator value gets its own label, separate from the named cases.
                        case 0:
                            e.FormattedValue = ChartPartControl3.DecodeString(6, typeof(BloombergImportForm.ActionState), typeof(ChartPartControl.ChartSnapshot), 1105043925);
                            break;
                        case WorkflowOperator.Less:
                            e.FormattedValue = IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806906, 4L);
                            break;
                        case WorkflowOperator.Equal:
                            e.FormattedValue = ChartPartControl3.DecodeString(3, typeof(ChartPartControl3.DelegateCache), typeof(PortfolioChartControl2.CutoffDateFilter), 1105043932);
                            break;
                        case WorkflowOperator.Greater:
                            e.FormattedValue = IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806905, 10L);
                            break;
                        case WorkflowOperator.GreaterEqual:
                            e.FormattedValue = ChartPartControl3.DecodeString(7, typeof(ChartPartControl2), typeof(TextDecoder.StringTableEntry), 1105043921);
                            break;
                        case WorkflowOperator.Different:
                            e.FormattedValue = IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806902, 7L);
                            break;
                        // Crosses shows its enum name, the same as the default branch. Every other
                        // named operator gets a label from a DecodeString call.
                        case WorkflowOperator.Crosses:
                            e.FormattedValue = condition.Operator.ToString();
                            break;
                        case WorkflowOperator.CrossesAbove:
                            e.FormattedValue = IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806853, 7L);
                            break;
                        case WorkflowOperator.CrossesBelow:
                            e.FormattedValue = ChartPartControl3.DecodeString(0, typeof(SimulationSettingsPanel), typeof(StringTableKey), 1105043919);
                            break;
                        default:
                            e.FormattedValue = condition.Operator.ToString();
                            break;
                    }
                }
                else if (columnId == ColumnId.RepeatCount)
                {
                    // int.MaxValue is treated as a special case and shown as a label. Any other
                    // count is shown as its decimal digits, so 3 shows as "3".
                    if (action.RepeatCount == int.MaxValue)
                        e.FormattedValue = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409403, 3, 3);
                    else
                        e.FormattedValue = action.RepeatCount.ToString();
                }
            }

            /// <summary>
            /// A click on a RepeatCount cell starts an edit, and a click on an Active cell toggles
            /// the item. Clicks on any other column do nothing.
            /// </summary>
            public void OnGridCellClick(object sender, GridCellClickEventArgs e)
            {
                if (e == null)
                {
                    return;
                }
                if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null) return;
                GenericColumnTag gridColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (gridColumnTag == null)
                {
                    return;
                }
                ColumnId columnId = (ColumnId)gridColumnTag.columnID;
                switch (columnId)
                {
                    case ColumnId.RepeatCount:
                        // Editing has to be allowed at the panel, the row and the cell before
                        // BeginEdit, because a read-only setting at any of these levels could
                        // block the edit.
                        e.GridPanel.AllowEdit = true;
                        e.GridPanel.ReadOnly = false;
                        e.GridCell.GridRow.AllowEdit = true;
                        e.GridCell.GridRow.ReadOnly = false;
                        e.GridCell.AllowEdit = true;
                        e.GridCell.ReadOnly = false;
                        e.GridCell.BeginEdit(true);
                        break;
                    case ColumnId.Active:
                        {
                            // Here the Tag is checked directly, because this path does not call
                            // GetItemElements.
                            WorkflowItem workflowItem = e.GridCell.GridRow.Tag as WorkflowItem;
                            if (workflowItem != null)
                            {
                                // The flag on the item itself is flipped, and this handler does
                                // not write the new state into the cell.
                                workflowItem.Active = !workflowItem.Active;
                            }
                            break;
                        }
                }
            }
        }
    }
}
