/*
 * Provides the alert-grid commands that edit, delete, clear and save the strategy's quick alerts.
 * Edit and Delete act only on the first selected grid row whose Tag holds a WorkflowItem. Clear
 * and Save reach the alert collection through the host strategy's WorkflowExtension and its
 * Manager, and give up silently if any link in that chain is null. Each command that changes the
 * collection calls LoadAlertRows afterwards so the grid matches it again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxroLio.UI;
using galdaLio;
using galdaLio.Strategies;
using calneVo;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            /// <summary>
            /// Opens the alert editor for one selected alert. The loop ends at the first GridRow
            /// either way, so selecting several rows edits only the first.
            /// </summary>
            public void EditSelectedAlerts(object sender, EventArgs e)
            {
                DevComponents.DotNetBar.SuperGrid.GridRow row;

                WorkflowCondition condition;

                ExecWorkflowTextAndSound executor;

                object disposable;

                IEnumerator<DevComponents.DotNetBar.SuperGrid.GridElement> rows;

                // A null selection means there is nothing to edit; the selection is then fetched
                // again to enumerate it.
                if (GetSelectedRows() == null)
                {
                    return;
                }

                rows = GetSelectedRows().GetEnumerator();

                try
                {
                    while (rows.MoveNext())
                    {
                        row = rows.Current as DevComponents.DotNetBar.SuperGrid.GridRow;

                        // Elements that are not GridRow instances are skipped, so only real rows
                        // can supply an alert.
                        if (row is DevComponents.DotNetBar.SuperGrid.GridRow)
                        {
                            WorkflowItem.GetItemElements(row.Tag as WorkflowItem, out condition, out executor);
                        }
                        else
                        {
                            continue;
                        }

                        // If the first row's item lacks a condition or an executor, the method
                        // stops without trying later rows.
                        if (condition == null)
                        {
                            return;
                        }

                        if (executor == null)
                        {
                            return;
                        }

                        // The editor receives the existing condition and executor objects, and the
                        // using block disposes the form once its modal dialog closes.
                        using (IxroLio.Workflow.Designer.frmEditStrategyAlert editor = new IxroLio.Workflow.Designer.frmEditStrategyAlert())
                        {
                            editor.Condition = condition;
                            editor.Executor = executor;

                            editor.ShowDialog();
                        }

                        // Returning here limits the edit to a single alert, and the finally block
                        // still disposes the enumerator.
                        return;
                    }
                }
                finally
                {
                    // The enumerator is disposed on every exit path, including the early returns
                    // inside the loop.
                    disposable = rows as IDisposable;

                    if (disposable is IDisposable)
                    {
                        (disposable as IDisposable).Dispose();
                    }
                }

                return;
            }

            /// <summary>
            /// Deletes the alert behind the first selected row whose Tag is a WorkflowItem, after
            /// asking for confirmation. Rows without such a tag are passed over, and at most one
            /// alert is removed per call.
            /// </summary>
            public void DeleteSelectedAlerts(object sender, EventArgs e)
            {
                DevComponents.DotNetBar.SuperGrid.GridRow row;

                WorkflowItem alert;

                WorkflowExtension extension;

                WorkflowItem removed;

                object disposable;

                IEnumerator<DevComponents.DotNetBar.SuperGrid.GridElement> rows;

                // With no selection the method does nothing and falls through to its end.
                if (GetSelectedRows() != null)
                {
                    rows = GetSelectedRows().GetEnumerator();

                    try
                    {
                        while (rows.MoveNext())
                        {
                            row = rows.Current as DevComponents.DotNetBar.SuperGrid.GridRow;

                            if (row is DevComponents.DotNetBar.SuperGrid.GridRow)
                            {
                                // A row whose Tag is not a WorkflowItem is skipped so the next
                                // selected row can be tried.
                                alert = row.Tag as WorkflowItem;

                                if (alert == null)
                                {
                                    continue;
                                }

                                // Any dialog result other than 100 cancels the delete, and no
                                // later rows are considered.
                                if (beeUI.beeDialogs.ShowTaskDialog(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.AlertsTitle(), IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.DeleteAlertQuestion(), new string[] { IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.DeleteButtonText(), IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.CancelDeleteButtonText() }, null, IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806483, 6L), IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806483, 12L), false, IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806491, 11L)) != 100)
                                {
                                    return;
                                }

                                // The extension is looked up only after confirmation, so a
                                // strategy without a usable Manager or QuickAlerts collection
                                // still shows the prompt before the delete is abandoned.
                                extension = host.Strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

                                if (extension is WorkflowExtension)
                                {
                                    if (extension.Manager == null)
                                    {
                                        return;
                                    }

                                    if (extension.Manager.QuickAlerts == null)
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // The alert is removed by its ID, so a stale row whose ID is no
                                // longer present removes nothing.
                                extension.Manager.QuickAlerts.TryRemove(alert.ID, out removed);

                                // Only an item actually taken out of the collection is disposed,
                                // which means an alert still held by the manager is never
                                // disposed.
                                if (removed != null)
                                {
                                    removed.Dispose();
                                }

                                // The grid is reloaded after the collection changes so the deleted
                                // row disappears.
                                LoadAlertRows();

                                return;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    finally
                    {
                        disposable = rows as IDisposable;

                        if ((disposable as IDisposable) != null)
                        {
                            (disposable as IDisposable).Dispose();
                        }
                    }

                    return;
                }
            }

            /// <summary>
            /// Removes and disposes every quick alert of the host strategy after one confirmation,
            /// and does nothing when there is no strategy, extension, Manager or collection.
            /// </summary>
            public void ClearAllAlerts(object sender, EventArgs e)
            {
                object alertsCopy;

                KeyValuePair<Guid, WorkflowItem> pair;

                Dictionary<Guid, WorkflowItem>.Enumerator enumerator;

                WorkflowExtension extension;

                if (host.Strategy != null)
                {
                    extension = host.Strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

                    if (extension != null && extension.Manager != null && extension.Manager.QuickAlerts != null)
                    {
                        // An empty collection skips the prompt entirely, so the user is asked only
                        // when there is something to clear.
                        if (extension.Manager.QuickAlerts.Count >= 1)
                        {
                            // Any dialog result other than 100 leaves every alert in place.
                            if (beeUI.beeDialogs.ShowTaskDialog(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.AlertsTitle(), IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ClearAlertsQuestion(), new string[] { IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ClearButtonText(), IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.CancelClearButtonText() }, null, IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806482, 0L), IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806487, 9L), false, IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806481, 9L)) != 100)
                            {
                                return;
                            }

                            // A snapshot is taken first because the live collection is emptied
                            // before the items are disposed.
                            alertsCopy = new Dictionary<Guid, WorkflowItem>(extension.Manager.QuickAlerts);

                            // Clearing before disposal means the manager holds no disposed alert
                            // while the snapshot is walked.
                            extension.Manager.QuickAlerts.Clear();

                            enumerator = (alertsCopy as Dictionary<Guid, WorkflowItem>).GetEnumerator();

                            try
                            {
                                while (enumerator.MoveNext())
                                {
                                    pair = enumerator.Current;

                                    // Null values in the snapshot are skipped rather than
                                    // disposed.
                                    if (pair.Value != null)
                                    {
                                        pair.Value.Dispose();
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }
                            finally
                            {
                                enumerator.Dispose();
                            }

                            ((alertsCopy as Dictionary<Guid, WorkflowItem>)).Clear();

                            // The grid is reloaded so it shows the now-empty collection.
                            LoadAlertRows();

                            return;
                        }
                    }
                }

                return;
            }

            /// <summary>
            /// Builds an alert from the grid's current input, turns it into a drawdown alert tied
            /// to the strategy's MaxRisk and stores it as an active quick alert. Every missing
            /// prerequisite ends the method without saving.
            /// </summary>
            public void SaveAlert(object sender, EventArgs e)
            {
                WorkflowItem alert;

                double maxRisk;

                WorkflowCondition condition;

                ExecWorkflowTextAndSound executor;

                WorkflowExtension extension;

                if (host.Strategy != null)
                {
                    extension = host.Strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

                    if (extension is WorkflowExtension)
                    {
                        if (extension.Manager == null)
                        {
                            return;
                        }

                        if (extension.Manager.QuickAlerts == null)
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }

                    // MaxRisk must be finite and non-zero to be used, because a magnitude below
                    // double.Epsilon counts as zero.
                    maxRisk = host.Strategy.MaxRisk;

                    if (double.IsNaN(maxRisk) || double.IsInfinity(maxRisk) || Math.Abs(maxRisk) < double.Epsilon)
                    {
                        maxRisk = host.Strategy.MaxRisk;

                        if (double.IsNaN(maxRisk) || double.IsInfinity(maxRisk) || Math.Abs(maxRisk) < double.Epsilon)
                        {
                            return;
                        }
                    }

                    // CreateAlertFromGrid supplies the alert together with its condition and
                    // executor; if either out value is null, nothing is saved.
                    alert = CreateAlertFromGrid(out condition, out executor);

                    if (condition == null)
                    {
                        return;
                    }

                    if (executor == null)
                    {
                        return;
                    }

                    // The condition compares the strategy's AtNow property against the negated
                    // limit with Less. For example, a MaxRisk of 500 stores -500 as the second
                    // operand.
                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.AtNow));

                    condition.Operator = WorkflowOperator.Less;

                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(-maxRisk));

                    // The message text embeds MaxRisk formatted as currency with the strategy's
                    // currency symbol.
                    executor.Text = string.Format(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetEncodedText(4, 1271192698, null, typeof(MouseArgsHelper)), maxRisk.ToCurrencyString(host.Strategy.CurrencySymbol));

                    executor.SendEmail = true;

                    alert.Active = true;

                    // Adding or updating by ID means saving an alert whose ID already exists
                    // replaces the stored item with this one.
                    extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);

                    // The grid is reloaded so the saved alert appears in it.
                    LoadAlertRows();

                    return;
                }
                else
                {
                    return;
                }
            }
        }
    }
}
