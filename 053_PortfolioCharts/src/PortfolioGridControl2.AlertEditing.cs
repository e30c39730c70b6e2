/*
 * Handles editing of alert rows in the grid, where each row's Tag holds a WorkflowItem that is
 * split into a condition and a text-and-sound executor. Two edit handlers guard and apply inline
 * changes to the repeat-count column, and a double-click handler opens the alert dialog for the
 * columns ordered before it. Creating a quick alert loads an item from a binary file under the
 * common application data folder, binds it to the current strategy context, lets the user edit it,
 * and stores it in the workflow manager's quick-alert collection before the rows are reloaded.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using beeUI;
using IxroLio.Workflow.Executors;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : GridPanel
        {
            /// <summary>
            /// Decides whether a cell edit may start by setting e.Cancel; any missing event part,
            /// column or tag returns early and leaves e.Cancel as the grid passed it.
            /// </summary>
            public void ValidateEdit(object sender, GridEditEventArgs e)
            {
                if (e == null)
                    return;
                if (e.GridCell == null)
                    return;
                if (e.GridCell.GridRow == null)
                    return;
                if (e.GridCell.GridColumn == null)
                    return;

                beeUI.GenericColumnTag tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    return;

                // Columns other than the repeat count are not blocked here; this handler only
                // decides edits for REPEAT.
                if ((ColumnId)tag.columnID != ColumnId.REPEAT)
                {
                    e.Cancel = false;
                    return;
                }

                WorkflowCondition condition;
                ExecWorkflowTextAndSound executor;
                WorkflowItem.GetItemElements(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);
                // A REPEAT edit is refused when the row lacks either element or when its repeat
                // count equals int.MaxValue, so such a row keeps its count.
                if (condition == null || executor == null || executor.RepeatCount == int.MaxValue)
                {
                    e.Cancel = true;
                    return;
                }

                e.Cancel = false;
            }

            /// <summary>
            /// Writes the edited repeat count back to the row's executor; only REPEAT cells with
            /// both a condition and an executor change anything.
            /// </summary>
            public void ApplyRepeatCount(object sender, GridEditEventArgs e)
            {
                if (e == null)
                    return;
                if (e.GridCell == null)
                    return;
                if (e.GridCell.GridRow == null)
                    return;
                if (e.GridCell.GridColumn == null)
                    return;

                beeUI.GenericColumnTag tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    return;

                if ((ColumnId)tag.columnID != ColumnId.REPEAT)
                    return;

                WorkflowCondition condition;
                ExecWorkflowTextAndSound executor;
                WorkflowItem.GetItemElements(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);
                if (condition == null)
                    return;

                if (executor != null)
                {
                    try
                    {
                        // An editor value of 3 sets RepeatCount to 3, a negative value is ignored,
                        // and a value that is not a boxed int throws and is caught, so the count
                        // stays as it was.
                        int outvalue = (int)e.EditControl.EditorValue;
                        if (outvalue >= 0)
                            executor.RepeatCount = outvalue;
                    }
                    catch { }
                }
            }

            /// <summary>
            /// Opens the alert dialog for the double-clicked row; the dialog gets the row's own
            /// condition and executor objects.
            /// </summary>
            public void OpenAlertEditor(object sender, GridCellDoubleClickEventArgs e)
            {
                if (e == null)
                    return;
                if (e.GridCell == null)
                    return;
                if (e.GridCell.GridRow == null)
                    return;

                WorkflowCondition condition;
                ExecWorkflowTextAndSound executor;
                WorkflowItem.GetItemElements(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);
                if (condition == null)
                    return;
                if (executor == null)
                    return;

                beeUI.GenericColumnTag tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    return;

                ColumnId columnId = (ColumnId)tag.columnID;
                // Only columns ordered before REPEAT open the editor, so double-clicking the
                // repeat-count cell keeps it for inline editing instead.
                if (columnId < 0 || columnId >= ColumnId.REPEAT)
                    return;

                // The using block disposes the dialog after it closes; the dialog result is not
                // checked here.
                using (frmEditStrategyAlert f = new frmEditStrategyAlert())
                {
                    f.Condition = condition;
                    f.Executor = executor;

                    f.ShowDialog();
                }
            }

            /// <summary>
            /// Builds a new alert item for the current strategy and returns it only when both out
            /// values are set; if strategyContext is null or the file yields no condition or
            /// executor, it returns null.
            /// </summary>
            private WorkflowItem ResolveWorkflowItem(out WorkflowCondition Condition, out ExecWorkflowTextAndSound Executor)
            {
                Condition = null;
                Executor = null;
                if (strategyContext == null)
                    return null;

                // The file path is the common application data folder joined with three strings
                // taken from resource lookups.
                string path = string.Concat(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375083381, null),
                    PortfolioTabView2.LookupString(1879562756, typeof(ctlCashFlowByExpiryHistogram), 3, 'è'),
                    IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375083328, null));

                var tag = WorkflowItem.ReadFromFileBinary(path);
                WorkflowItem.GetItemElements(tag, out Condition, out Executor);
                if (Condition == null)
                    return null;
                if (Executor == null)
                    return null;

                // A fresh Guid gives the loaded item its own key, so it does not collide with
                // items already held in QuickAlerts.
                tag.ID = Guid.NewGuid();
                // strategyContext is passed by ref and may be changed by SetStrategy, which is why
                // it is checked for null again before naming the item.
                tag.SetStrategy(ref strategyContext);
                if (strategyContext != null)
                    tag.Name = strategyContext.GetSuggestedName();

                return tag;
            }

            /// <summary>
            /// Saves a quick alert only when the strategy context has a WorkflowExtension whose
            /// Manager and QuickAlerts exist.
            /// </summary>
            public void SaveQuickAlert(object sender, EventArgs e)
            {
                if (strategyContext == null)
                    return;

                var MetroItem = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (!(MetroItem is WorkflowExtension))
                    return;
                if (MetroItem.Manager == null)
                    return;
                if (MetroItem.Manager.QuickAlerts == null)
                    return;

                WorkflowCondition condition;
                ExecWorkflowTextAndSound executor;
                // The item is non-null whenever both condition and executor are set, so the later
                // item calls are reached only for a built item.
                WorkflowItem item = ResolveWorkflowItem(out condition, out executor);
                if (condition == null)
                    return;

                if (executor == null)
                    return;

                using (frmEditStrategyAlert f = new frmEditStrategyAlert())
                {
                    f.Condition = condition;
                    f.Executor = executor;

                    // Cancelling the dialog disposes the unsaved item and leaves QuickAlerts
                    // unchanged.
                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        item.Dispose();
                        return;
                    }

                    item.Active = true;
                    // The entry is keyed by the item's new ID; if the key were already present,
                    // the update delegate would replace the old value with this item.
                    MetroItem.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (private_item_id, private_item) => item);
                    // Reloading the rows makes the new alert appear in the grid.
                    LoadWorkflowRows();
                }
            }
        }
    }
}
