/*
 * Grid event handlers for editing alert rows, where each row's Tag holds a workflow item that is
 * split into a condition and a text-and-sound executor. ValidateCellEdit and ApplyRepeatCount work
 * together on the RepeatCount column: the first decides whether an edit may start, and the second
 * writes the edited number back to the executor. Double-clicking any column before RepeatCount
 * opens the alert editor dialog on the row's existing condition and executor. SaveAlerts builds a
 * fresh alert from a template file through CreateAlertFromGrid, lets the user edit it, and stores
 * it in the strategy's quick-alert collection only if the dialog returns OK.
 */
#region

using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Executors;
using beeUI;
using System;
using System.IO;
using System.Windows.Forms;
#endregion

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    { 
        internal sealed partial class AlertGridPanel : GridPanel
        {
             
            public void ValidateCellEdit(object sender, GridEditEventArgs e)
            {
                WorkflowCondition condition;
                ExecWorkflowTextAndSound executor;

                // Each guard returns quietly, so a missing cell, row or column leaves e.Cancel
                // untouched.
                if (e == null) return;
                if (e.GridCell == null) return;
                if (e.GridCell.GridRow == null) return;
                if (e.GridCell.GridColumn == null) return;

                GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (tag == null) return;
                if ((ColumnId)tag.columnID != ColumnId.RepeatCount) return;

                // Both parts must come back non-null, or the edit keeps whatever cancel state the
                // grid already set.
                WorkflowItem.GetItemElements(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);

                if (condition == null)
                    return;
                if (executor == null)
                    return;

                // An executor whose RepeatCount is int.MaxValue gets its RepeatCount edit cancelled,
                // so a repeat count at that value can't be changed from the grid.
                if (executor.RepeatCount == int.MaxValue)
                    e.Cancel = true;
                else
                    e.Cancel = false;
            }

            /// <summary>
            /// The edit is applied only when the column, row tag, condition and executor all check
            /// out.
            /// </summary>
            public void ApplyRepeatCount(object sender, GridEditEventArgs e)
            {
                WorkflowCondition condition = null;
                ExecWorkflowTextAndSound executor = null;
                int value;

                if (e == null) return;
                if (e.GridCell == null) return;
                if (e.GridCell.GridRow == null) return;
                if (e.GridCell.GridColumn == null) return;

                GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (tag == null) return;
                if ((ColumnId)tag.columnID != ColumnId.RepeatCount) return;

                WorkflowItem.GetItemElements(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);

                if (condition == null)
                    return;
                if (executor == null)
                    return;

                try
                {
                    // A null or non-int editor value throws on this unboxing cast, and the empty
                    // catch leaves RepeatCount as it was.
                    value = (int)e.EditControl.EditorValue;
                    // A negative value is dropped, so the executor keeps its previous count; zero
                    // is accepted.
                    if (value < 0)
                    {
                        return;
                    }
                    executor.RepeatCount = value;
                }
                catch
                {

                }
            }

            public void OpenAlertEditor(object sender, GridCellDoubleClickEventArgs e)
            {
                WorkflowCondition condition = null;
                ExecWorkflowTextAndSound executor = null;


                if (e == null) return;
                if (e.GridCell == null) return;
                if (e.GridCell.GridRow == null) return;

                // The row must hold both a condition and an executor before the dialog opens.
                WorkflowItem.GetItemElements(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);

                if (condition == null)
                    return;
                if (executor == null)
                    return;

                GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (tag == null) return;
                // Double-clicks on the RepeatCount column, or on any column whose id sorts after it,
                // are left to the grid's own cell editing and don't open the alert editor.
                if ((ColumnId)tag.columnID >= ColumnId.RepeatCount) return;

                //Edit
                frmEditStrategyAlert F = new frmEditStrategyAlert();
                try
                {
                    F.Condition = condition;
                    F.Executor = executor;
                    // The dialog receives the row's own condition and executor objects, not copies
                    // made here, so any changes apply to them in place.
                    F.ShowDialog();
                }
                finally
                {
                    if (F != null) F.Dispose();
                }
            }

            /// <summary>
            /// Returns null, with both out values null, when there is no strategy or the loaded
            /// template lacks either part.
            /// </summary>
            private WorkflowItem CreateAlertFromGrid(out WorkflowCondition c, out ExecWorkflowTextAndSound e)
            {
                WorkflowItem aa;

                c = null;
                e = null;

                if (host.Strategy == null) return null;

                // The template is read from a fixed path under the machine-wide common application
                // data folder.
                aa = (WorkflowItem)CsvImport.LoadWorkflowItem(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "APP_FOLDER",
                    "ALERTS_FOLDER",
                    "QUICK_ALERT_FILE"));

                WorkflowItem.GetItemElements(aa, out c, out e);
                if (c == null)
                    return null;
                if (e == null)
                    return null;

                // A new Guid is assigned so each saved alert gets its own key in the quick-alert
                // collection, even though all of them come from the same template.
                aa.ID = Guid.NewGuid();

                // host.Strategy is passed by ref and could be replaced, so it is checked for null
                // again before a name is suggested from it.
                aa.SetStrategy(ref host.Strategy);
                if (host.Strategy != null)
                    aa.Name = host.Strategy.GetSuggestedName();
                return aa;
            }

            public void SaveAlerts(object sender, EventArgs e)
            {
                WorkflowCondition alertConditions;
                ExecWorkflowTextAndSound alertScript;

                WorkflowExtension wk;
                WorkflowItem item;

                if (host.Strategy == null)
                    return;

                // Saving needs the strategy's workflow extension, its manager and its quick-alert
                // collection; if any is missing, nothing is created.
                wk = host.Strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

                if (wk == null)
                        return;
                if (wk.Manager == null)
                    return;
                if (wk.Manager.QuickAlerts == null)
                    return;

                // Both out values are checked, because CreateAlertFromGrid returns null whenever
                // either part is missing.
                item = CreateAlertFromGrid(out alertConditions, out alertScript);
                if (alertConditions == null)
                    return;
                if (alertScript == null)
                    return;

                frmEditStrategyAlert F = new frmEditStrategyAlert();
                try
                {
                    F.Condition = alertConditions;
                    F.Executor = alertScript;
                    // On cancel the new item is disposed and is never added to the collection.
                    if (F.ShowDialog() != DialogResult.OK)
                    {
                        item.Dispose();
                        return;
                    }

                    item.Active = true;

                    // The update delegate returns the new item, so an entry that already has this
                    // ID is replaced by it.
                    wk.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (key, value) => item);
                    LoadAlertRows();
                }
                finally
                {
                    if (F != null) F.Dispose();

                }
            }
        }    
    }
}
