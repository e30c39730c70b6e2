/*
 * Handles editing and double-click events for a grid of workflow alert rows, and creates new
 * alerts for the current strategy. ValidateGridEdit lets the repetition column be edited only on
 * rows whose tag yields both a condition and a text-and-sound executor. ApplyRepeatCountEdit then
 * writes the edited count back to that executor. Double-clicking a cell in the alert column range
 * opens the alert editor on the row's condition and executor. RunAlertDialog builds a new alert
 * from a template file, shows the same editor, and on OK stores the alert in the quick alerts
 * collection and reloads the list.
 */
using System;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : IxroLio.UI.AbstractPartControl
    {
        internal sealed partial class WorkflowGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            public void ValidateGridEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
            {
                if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                    return;

                var tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    return;

                // Edits on any column other than repetition are explicitly allowed, so only the
                // repetition column goes through the row checks below.
                if ((ColumnKind)tag.columnID != ColumnKind.Repetition)
                {
                    e.Cancel = false;
                    return;
                }

                IxroLio.Workflow.WorkflowItem.GetItemElements(e.GridCell.GridRow.Tag as IxroLio.Workflow.WorkflowItem,
                    out IxroLio.Workflow.WorkflowCondition condition, out IxroLio.Workflow.Executors.ExecWorkflowTextAndSound executor);
                // Rows without both parts, such as rows whose tag is not a WorkflowItem, cannot
                // have their repeat count edited.
                if (condition == null || executor == null)
                {
                    e.Cancel = true;
                    return;
                }
                // A repeat count of int.MaxValue locks the cell. For example, a count of 3 can be
                // edited, but a count of int.MaxValue cannot.
                e.Cancel = executor.RepeatCount == int.MaxValue;
            }

            public void ApplyRepeatCountEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
            {
                if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                    return;

                var tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                if (tag == null || (ColumnKind)tag.columnID != ColumnKind.Repetition)
                    return;

                IxroLio.Workflow.WorkflowItem.GetItemElements(e.GridCell.GridRow.Tag as IxroLio.Workflow.WorkflowItem,
                    out IxroLio.Workflow.WorkflowCondition condition, out IxroLio.Workflow.Executors.ExecWorkflowTextAndSound executor);
                if (condition != null && executor != null)
                {
                    try
                    {
                        // If the editor value is not a boxed int, the cast throws, the empty catch
                        // absorbs it, and RepeatCount is left unchanged.
                        int count = (int)e.EditControl.EditorValue;
                        // Negative entries are ignored, so entering -1 keeps the previous count.
                        if (count >= 0)
                            executor.RepeatCount = count;
                    }
                    catch { }
                }
            }

            public void HandleCellDoubleClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs e)
            {
                if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
                    return;

                IxroLio.Workflow.WorkflowCondition condition;
                IxroLio.Workflow.Executors.ExecWorkflowTextAndSound executor;
                var item = e.GridCell.GridRow.Tag as IxroLio.Workflow.WorkflowItem;
                IxroLio.Workflow.WorkflowItem.GetItemElements(item, out condition, out executor);
                if (condition == null || executor == null)
                    return;

                var cl = (e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag);
                if (cl == null)
                    return;

                var cId = (ColumnKind)cl.columnID;
                // This test relies on the numeric order of ColumnKind. Only columns whose values
                // lie between Alert_Descr and Frequency inclusive open the editor.
                if (cId < ColumnKind.Alert_Descr || cId > ColumnKind.Frequency)
                    return;

                var frm = new IxroLio.Workflow.Designer.frmEditStrategyAlert();
                using (frm)
                {
                    frm.Condition = condition;
                    frm.Executor = executor;
                    // The dialog result is not checked here, unlike in RunAlertDialog.
                    frm.ShowDialog();
                }
            }

            /// <summary>
            /// Returns null with both out values null when there is no strategy context or the
            /// template item lacks a condition or executor. Callers test the out values rather than
            /// the returned item.
            /// </summary>
            private IxroLio.Workflow.WorkflowItem CreateAlertItem(out IxroLio.Workflow.WorkflowCondition condition, out IxroLio.Workflow.Executors.ExecWorkflowTextAndSound executor)
            {
                condition = null;
                executor = null;

                if (strategyContext == null)
                    return null;

                // The template is read from Simulation\Simulation.xml under the machine-wide
                // common application data folder.
                string fileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Simulation", "Simulation.xml");
                var item = PortfolioLegColorsControl.LoadWorkflowItem(fileName, '{', 83);

                IxroLio.Workflow.WorkflowItem.GetItemElements(item, out condition, out executor);
                if (condition == null || executor == null)
                    return null;

                // A fresh Guid gives each created alert its own key for the AddOrUpdate call in
                // RunAlertDialog.
                item.ID = Guid.NewGuid();
                // SetStrategy takes the context by ref and may replace it, which is why it is
                // null-checked again before naming the item.
                item.SetStrategy(ref strategyContext);
                if (strategyContext != null)
                    item.Name = strategyContext.GetSuggestedName();

                return item;
            }

            public void RunAlertDialog(object sender, EventArgs e)
            {
                if (strategyContext == null)
                    return;
                var extension = strategyContext.FindExtension(typeof(IxroLio.Workflow.WorkflowExtension)) as IxroLio.Workflow.WorkflowExtension;
                if (extension == null)
                    return;
                if (extension.Manager == null || extension.Manager.QuickAlerts == null)
                    return;

                IxroLio.Workflow.WorkflowItem alert = this.CreateAlertItem(out IxroLio.Workflow.WorkflowCondition condition, out IxroLio.Workflow.Executors.ExecWorkflowTextAndSound executor);
                if (condition == null || executor == null)
                    return;

                using (var frm = new IxroLio.Workflow.Designer.frmEditStrategyAlert())
                {
                    frm.Condition = condition;
                    frm.Executor = executor;

                    // Any result other than OK discards the new alert, and nothing is added to the
                    // manager.
                    if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        alert.Dispose();
                        return;
                    }

                    alert.Active = true;
                    // The update delegate replaces any existing entry with the same ID by this
                    // alert.
                    extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
                    // Reloading makes the newly stored alert appear in the grid.
                    LoadQuickAlerts();
                }
            }
        }
    }
}
