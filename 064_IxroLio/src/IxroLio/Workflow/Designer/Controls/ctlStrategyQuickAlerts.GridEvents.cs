/*
 * Handles SuperGrid events for the quick-alerts grid, where each row's Tag holds a WorkflowItem
 * and each column's Tag holds a GenericColumnTag whose columnID is read as an AlertColumn. Each
 * handler splits the row's item into a condition and a text-and-sound action through
 * WorkflowItem.GetItemElements and stops early when a needed part is missing. Formatting turns
 * operators into resource strings and shows an int.MaxValue repeat count as a repeat-forever
 * label. Double-clicking a descriptive column opens a modal editor, and the edit-begin and
 * edit-commit handlers together gate and apply in-place edits of the repeat count.
 */
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Workflow.Designer.Properties;
using IxroLio.Workflow.Designer.Resources;
using IxroLio.Workflow.Executors;
using IxroLio.UI;
using beeUI;

namespace IxroLio.Workflow.Designer.Controls
{
    public partial class ctlStrategyQuickAlerts : AbstractPartControl
    {
        private void GridCellFormatted(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // If any link from the event args to the row or column is missing, there is nothing to
            // format, so the grid keeps its own value.
            if ((e == null) || 
                (e.GridCell == null) || 
                (e.GridCell.GridRow == null) ||
                (e.GridCell.GridColumn == null)) return;
            WorkflowItem workflowItem = e.GridCell.GridRow.Tag as WorkflowItem;
            WorkflowCondition condition;
            ExecWorkflowTextAndSound action;
            WorkflowItem.GetItemElements(workflowItem, out condition, out action);
            if (condition == null || action == null) return;
            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null) return;
            // Only Operator and RepeatCount get custom text; every other column keeps the value
            // the grid computed.
            switch ((AlertColumn)columnTag.columnID)
            {
                case AlertColumn.Operator:
                    switch (condition.Operator)
                    {
                        case WorkflowOperator.Equal:
                            e.FormattedValue = ResourcesLayout.strEqualsOperator;
                            break;
                        case WorkflowOperator.Different:
                            e.FormattedValue = ResourcesLayout.strNotEqualsOperator;
                            break;
                        case WorkflowOperator.Less:
                            e.FormattedValue = ResourcesLayout.strLessThatOperator;
                            break;
                        case WorkflowOperator.Greater:
                            e.FormattedValue = ResourcesLayout.strGreaterThanOperator;
                            break;
                        case WorkflowOperator.LessEqual:
                            e.FormattedValue = ResourcesLayout.strLessThatOrEqualOperator;
                            break;
                        case WorkflowOperator.GreaterEqual:
                            e.FormattedValue = ResourcesLayout.strGreaterThanOrEqualOperator;
                            break;
                        case WorkflowOperator.In:
                            e.FormattedValue = ResourcesLayout.strInOperator;
                            break;
                        case WorkflowOperator.NotIn:
                            e.FormattedValue = ResourcesLayout.strNotInOperator;
                            break;
                        default:
                            // Operators without a resource string fall back to the enum member
                            // name.
                            e.FormattedValue = condition.Operator.ToString();
                            break;
                    }
                    break;
                case AlertColumn.RepeatCount:
                    // int.MaxValue marks an endless repeat: a count of 3 shows "3", while
                    // int.MaxValue shows the repeat-forever label instead of "2147483647".
                    if (action.RepeatCount != int.MaxValue) e.FormattedValue = action.RepeatCount.ToString();
                    else e.FormattedValue = ResourcesLayout.strRepeatForever;
                    break;
            }
        }

        private void GridCellDoubleClicked(object sender, GridCellDoubleClickEventArgs e)
        {
            WorkflowCondition condition;
            ExecWorkflowTextAndSound action;
            if ((e == null) ||
                (e.GridCell == null) ||
                (e.GridCell.GridRow == null)) return;
            WorkflowItem workflowItem = e.GridCell.GridRow.Tag as WorkflowItem;
            WorkflowItem.GetItemElements(workflowItem, out condition, out action);
            if (condition == null || action == null) return;
            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null) return;
            // Condition, Operator, Value and AlertType are edited in a modal dialog that is handed
            // the row's own condition and action objects.
            switch ((AlertColumn)columnTag.columnID)
            {
                case AlertColumn.Condition:
                case AlertColumn.Operator:
                case AlertColumn.Value:
                case AlertColumn.AlertType:
                    var frm = new frmEditStrategyAlert();
                    // The using block disposes the form once ShowDialog returns.
                    using (frm)
                    {
                        frm.Condition = condition;
                        frm.Executor = action;
                        frm.ShowDialog();
                    }
                    break;
                // Other columns open no dialog here.
                default: return;
            }
        }

        private void GridEditBeginning(object sender, GridEditEventArgs e)
        {
            if ((e == null) ||
                (e.GridCell == null) ||
                (e.GridCell.GridRow == null) ||
                (e.GridCell.GridColumn == null)) return;
            GenericColumnTag gridColumn = e.GridCell.GridColumn.Tag as GenericColumnTag;
            // A column with no tag can't be identified, so editing it is refused.
            if (gridColumn == null) { e.Cancel = true; return; }
            switch ((AlertColumn)gridColumn.columnID)
            {
                case AlertColumn.RepeatCount:
                    var workflowItem = e.GridCell.GridRow.Tag as WorkflowItem;
                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound action;
                    WorkflowItem.GetItemElements(workflowItem, out condition, out action);
                    if (condition == null || action == null) { e.Cancel = true; return; }
                    // An endless repeat has no finite number to edit, so the cell stays read-only
                    // while RepeatCount is int.MaxValue.
                    if (action.RepeatCount == int.MaxValue) { e.Cancel = true; return; }
                    e.Cancel = false;
                    break;
                // Other columns leave e.Cancel untouched, so the grid's own editability decides.
                default:
                    return;
            }
        }

        /// <summary>
        /// Writes the value entered in a RepeatCount cell back to the row's action.
        /// </summary>
        void GridEditCommitted(object sender, GridEditEventArgs e)
        {
            if ((e == null) ||
                (e.GridCell == null) ||
                (e.GridCell.GridRow == null) ||
                (e.GridCell.GridColumn == null)) return;
            GenericColumnTag gridColumn = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (gridColumn == null) return;
            switch ((AlertColumn)gridColumn.columnID)
            {
                case AlertColumn.RepeatCount:
                    var workflowItem = e.GridCell.GridRow.Tag as WorkflowItem;
                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound action;
                    WorkflowItem.GetItemElements(workflowItem, out condition, out action);
                    // Unlike the other handlers, only a missing condition aborts here; a missing
                    // action just skips the write.
                    if (condition == null) return;
                    if (action != null)
                    {
                        try
                        {
                            // The editor value is unboxed to int. Anything else throws and is
                            // dropped by the empty catch, which leaves RepeatCount unchanged.
                            int result = (int)e.EditControl.EditorValue;
                            // Negative values are ignored, so entering -1 keeps the old count,
                            // while 0 is stored.
                            if (result >= 0) action.RepeatCount = result;
                        }
                        catch { }
                    }
                    break;
            }
        }
    }
}
