/*
 * Shows workflow items as alert rows in a grid panel, where each row's Tag holds a WorkflowItem
 * that supplies a condition and a text-and-sound action. BuildRowCells writes the raw values into
 * the row's visible cells. FormatCellValue turns the stored operator and repeat count into display
 * text. HandleCellClick opens the repeat cell for editing or flips the item's Active flag. All
 * three methods find the column by casting the numeric columnID in the column's GenericColumnTag
 * to ColumnId.
 */
#region

using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        #region Nested type: AlertGridPanel
        internal sealed partial class AlertGridPanel : GridPanel
        {
            #region Public methods

            /// <summary>
            /// Formatting handler that leaves FormattedValue untouched whenever the event, cell,
            /// row, column, workflow parts or column tag are missing, so the grid's default text
            /// stays. Only the OPERATOR and REPEAT columns get custom text, and every other column
            /// falls through the switch unchanged.
            /// </summary>
            public void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
            {
                if (e == null)
                {
                    return;
                }

                if (e.GridCell == null)
                {
                    return;
                }

                if (e.GridCell.GridRow == null)
                {
                    return;
                }

                if (e.GridCell.GridColumn == null)
                {
                    return;
                }

                WorkflowCondition workflowCondition = null;
                ExecWorkflowTextAndSound execWorkflowTextAndSound = null;

                // Fills both refs from the row's WorkflowItem. A Tag that is not a WorkflowItem is
                // passed as null, and the trailing arguments are passed as they stand.
                StateCodeAttribute.GetWorkflowElements(e.GridCell.GridRow.Tag as WorkflowItem, ref workflowCondition,
                    ref execWorkflowTextAndSound, '6', 106);
                // Both parts must be present, so a row lacking either keeps the grid's default
                // formatting.
                if (workflowCondition == null)
                {
                    return;
                }
                if (execWorkflowTextAndSound == null)
                {
                    return;
                }

                // Columns without a GenericColumnTag carry no columnID and are left unformatted.
                beeUI.GenericColumnTag gridColumnTag =
                    e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;

                if (gridColumnTag == null)
                {
                    return;
                }

                ColumnId columnID = (ColumnId)gridColumnTag.columnID;
                switch (columnID)
                {
                    case ColumnId.OPERATOR:
                        WorkflowOperator workflowOperator = workflowCondition.Operator;
                        // BuildRowCells stores the WorkflowOperator enum itself in this cell, so
                        // this is where it becomes text. Each listed operator takes its string
                        // from one of the two resource helpers.
                        switch (workflowOperator)
                        {
                            case WorkflowOperator.Greater:
                                e.FormattedValue = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(8, 205946140, 12);
                                break;
                            case WorkflowOperator.Less:
                                e.FormattedValue = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634197968, 2, 6, 10);
                                break;
                            case WorkflowOperator.Equal:
                                e.FormattedValue = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(3, 205946144, 0);
                                break;
                            case WorkflowOperator.GreaterEqual:
                                e.FormattedValue = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634197969, 7, 2, 7);
                                break;
                            case WorkflowOperator.LessEqual:
                                e.FormattedValue = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(7, 205946136, 9);
                                break;
                            case WorkflowOperator.Different:
                                e.FormattedValue = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634197961, 2, 11, 12);
                                break;
                            case WorkflowOperator.CrossesAbove:
                                e.FormattedValue = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634197945, 2, 12, 6);
                                break;
                            case WorkflowOperator.CrossesBelow:
                                e.FormattedValue = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(5, 205946166, 7);
                                break;
                            // Any operator not listed here shows its enum member name through
                            // ToString.
                            default:
                                e.FormattedValue = workflowOperator.ToString();
                                break;
                        }
                        break;
                    case ColumnId.REPEAT:
                        // A count of int.MaxValue is shown with a fixed resource text instead of
                        // "2147483647". Any other count prints as digits, so 3 shows "3".
                        if (execWorkflowTextAndSound.RepeatCount == int.MaxValue)
                        {
                            e.FormattedValue = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864658972, 0, null);
                        }
                        else
                        {
                            e.FormattedValue = execWorkflowTextAndSound.RepeatCount.ToString();
                        }
                        break;
                }
            }

            /// <summary>
            /// Click handler with the same null checks as FormatCellValue. Only the REPEAT and
            /// ACTIVE columns react to a click.
            /// </summary>
            public void HandleCellClick(object sender, GridCellClickEventArgs e)
            {
                if (e == null)
                {
                    return;
                }

                if (e.GridCell == null)
                {
                    return;
                }

                if (e.GridCell.GridRow == null)
                {
                    return;
                }

                if (e.GridCell.GridColumn == null)
                {
                    return;
                }

                beeUI.GenericColumnTag gridColumnTag =
                    e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;

                if (gridColumnTag == null)
                {
                    return;
                }

                ColumnId columnID = (ColumnId)gridColumnTag.columnID;
                switch (columnID)
                {
                    case ColumnId.REPEAT:
                        // The panel, the row and the cell each carry their own AllowEdit and
                        // ReadOnly settings. All three levels are opened before BeginEdit(true)
                        // starts the editor on the clicked cell.
                        e.GridPanel.AllowEdit = true;
                        e.GridPanel.ReadOnly = false;
                        e.GridCell.GridRow.AllowEdit = true;
                        e.GridCell.GridRow.ReadOnly = false;
                        e.GridCell.AllowEdit = true;
                        e.GridCell.ReadOnly = false;
                        e.GridCell.BeginEdit(true);
                        break;

                    case ColumnId.ACTIVE:
                        // The flag is flipped directly on the WorkflowItem and the cell is not
                        // written here. The cell shows the new state only when BuildRowCells
                        // writes this row again.
                        WorkflowItem workflowItem = e.GridCell.GridRow.Tag as WorkflowItem;
                        if (workflowItem != null)
                        {
                            workflowItem.Active = !workflowItem.Active;
                        }
                        break;
                }
            }

            #endregion

            #region Private methods

            /// <summary>
            /// Copies values from the row's WorkflowItem into its cells. It stores the operator
            /// enum and the numeric repeat count rather than display text, leaving the wording to
            /// FormatCellValue.
            /// </summary>
            private void BuildRowCells(GridRow gridRow)
            {
                if (gridRow == null)
                {
                    return;
                }

                // SuperGrid is needed below to tell which cell currently has an open editor.
                if (SuperGrid == null)
                {
                    return;
                }

                WorkflowItem workflowItem = gridRow.Tag as WorkflowItem;

                WorkflowCondition workflowCondition = null;
                ExecWorkflowTextAndSound execWorkflowTextAndSound = null;
                // Same lookup as in FormatCellValue but with different trailing arguments. The row
                // is left untouched unless both the condition and the action are found.
                StateCodeAttribute.GetWorkflowElements(workflowItem, ref workflowCondition,
                    ref execWorkflowTextAndSound, '²', 238);

                if (workflowCondition == null)
                {
                    return;
                }
                if (execWorkflowTextAndSound == null)
                {
                    return;
                }
                // Hidden columns are skipped, so their cells keep whatever value they held before.
                foreach (GridColumn column in Columns)
                {
                    if (column == null || !column.Visible)
                    {
                        continue;
                    }

                    // Cells are looked up by column name. A missing cell or one that is not a
                    // GridCell is skipped.
                    GridCell gridCell =
                        gridRow.Cells[column.Name] as
                            GridCell;

                    if (gridCell == null)
                    {
                        continue;
                    }

                    // The cell being edited is skipped, so a value the user is still typing, such
                    // as a new repeat count, is not overwritten by the stored one.
                    if (SuperGrid.EditorCell == gridCell)
                    {
                        continue;
                    }

                    beeUI.GenericColumnTag gridColumnTag =
                        column.Tag as beeUI.GenericColumnTag;

                    if (gridColumnTag == null)
                    {
                        continue;
                    }

                    ColumnId columnID = (ColumnId)gridColumnTag.columnID;

                    switch (columnID)
                    {
                        case ColumnId.FIRSTOPERAND:
                            // Both operands are stored as their ToString text. The operator is
                            // stored as the enum value so that FormatCellValue can map it to
                            // display text.
                            gridCell.Value = workflowCondition.Operand1.ToString();
                            break;

                        case ColumnId.OPERATOR:
                            gridCell.Value = workflowCondition.Operator;
                            break;

                        case ColumnId.SECONDOPERAND:
                            gridCell.Value = workflowCondition.Operand2.ToString();
                            break;

                        case ColumnId.TEXT:
                            gridCell.Value = execWorkflowTextAndSound.Text;
                            break;

                        case ColumnId.REPEAT:
                            // Stored as an int. FormatCellValue decides whether it prints as
                            // digits or as the int.MaxValue text.
                            gridCell.Value = execWorkflowTextAndSound.RepeatCount;
                            break;

                        case ColumnId.ACTIVE:
                            // Stored as the bool that HandleCellClick toggles on the same
                            // WorkflowItem.
                            gridCell.Value = workflowItem.Active;
                            break;
                    }
                }
            }

            #endregion
        }
        #endregion
    }
}
