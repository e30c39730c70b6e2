/*
 * Alert-grid commands that edit, delete, clear and create quick alerts held in the strategy
 * context's workflow extension. Each handler first resolves the WorkflowExtension through
 * RenameDialog2.FindStrategyExtension and returns quietly if it, its Manager or the QuickAlerts
 * collection is missing. The delete and clear handlers ask for confirmation first. Each handler
 * that changes QuickAlerts then calls LoadWorkflowRows so the grid matches the collection. The
 * editor changes the condition and executor objects in place, and SaveAlertEdits builds a "value
 * below minus threshold" rule before storing it by ID.
 */
#pragma warning disable 114
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using IxroLio.Workflow.Designer;
using IxroLio.Portfolio.Resources.Controls;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : GridPanel
        {
            public void EditSelectedAlerts(object sender, EventArgs e)
            {
                // A null selection ends the handler; otherwise the loop below acts on at most one
                // alert, the first selected element that is a GridRow.
                if (GetSelectedRows() == null)
                {
                    return;
                }
                WorkflowCondition condition = null;
                ExecWorkflowTextAndSound OK = null;
                foreach (GridElement element in GetSelectedRows())
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                    {
                        continue;
                    }
                    // condition and OK start as null and are filled by reference from the row's
                    // WorkflowItem; if either is still null the loop ends with no dialog shown.
                    StateCodeAttribute.GetWorkflowElements(row.Tag as WorkflowItem, ref condition, ref OK, '\u0383', 991);
                    if (condition == null || OK == null)
                    {
                        break;
                    }
                    // Editor custom alert
                    frmEditStrategyAlert frm = new frmEditStrategyAlert();
                    // The editor receives the live condition and executor objects, so any changes
                    // are made on them directly; the using block disposes the form once the modal
                    // dialog closes.
                    using (frm)
                    {
                        frm.Condition = condition;
                        frm.Executor = OK;
                        frm.ShowDialog();
                    }
                    break;
                }
            }

            public void DeleteSelectedAlerts(object sender, EventArgs e)
            {
                if (GetSelectedRows() == null)
                {
                    return;
                }
                // Only the first GridRow with a WorkflowItem tag is deleted, because every path
                // after the confirmation dialog returns.
                foreach (GridElement element in GetSelectedRows())
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                    {
                        continue;
                    }
                    WorkflowItem query = row.Tag as WorkflowItem;
                    if (query == null)
                    {
                        continue;
                    }
                    // The alert is kept unless the dialog result is exactly 100.
                    if (QuickAlertsPanel.ShowTaskDialog<string, string, IWin32Window, string, string, string>(
                        ctlStrategiesQuickAlerts.GetAlertsCaption(),
                        ctlStrategiesQuickAlerts.GetDeleteSelectedMessage(),
                        new string[]
                        {
                            ctlStrategiesQuickAlerts.GetDeleteSelectedYes(),
                            ctlStrategiesQuickAlerts.GetDeleteSelectedNo()
                        },
                        null,
                        PortfolioChartControl2.DecodeText(6, 975719437, null),
                        PortfolioChartControl2.DecodeText(4, 975719439, null),
                        false,
                        PortfolioChartControl2.DecodeText(5, 975719438, null),
                        79, 109) != 100)
                    {
                        return;
                    }
                    // The extension is looked up only after confirmation, so the question is still
                    // asked when no manager is available.
                    WorkflowExtension manager = RenameDialog2.FindStrategyExtension(strategyContext, typeof(WorkflowExtension), 841, '\u0371') as WorkflowExtension;
                    if (manager == null || manager.Manager == null || manager.Manager.QuickAlerts == null)
                    {
                        return;
                    }
                    WorkflowItem alert;
                    // Disposal happens only when TryRemove actually removed an entry for this ID;
                    // a row whose ID is no longer in the collection just triggers a grid reload.
                    if (manager.Manager.QuickAlerts.TryRemove(query.ID, out alert))
                    {
                        alert.Dispose();
                    }
                    LoadWorkflowRows();
                    return;
                }
            }

            public void ClearAllAlerts(object sender, EventArgs e)
            {
                if (this.strategyContext == null)
                {
                    return;
                }
                WorkflowExtension manager = RenameDialog2.FindStrategyExtension(strategyContext, typeof(WorkflowExtension), 11, '3') as WorkflowExtension;
                if (manager == null || manager.Manager == null || manager.Manager.QuickAlerts == null)
                {
                    return;
                }
                // An empty collection ends the handler before the confirmation dialog is shown.
                if (manager.Manager.QuickAlerts.Count < 1)
                {
                    return;
                }
                if (QuickAlertsPanel.ShowTaskDialog<string, string, IWin32Window, string, string, string>(
                    ctlStrategiesQuickAlerts.GetAlertsCaption(),
                    ctlStrategiesQuickAlerts.GetClearAllMessage(),
                    new string[]
                    {
                        ctlStrategiesQuickAlerts.GetClearAllYes(),
                        ctlStrategiesQuickAlerts.GetClearAllNo()
                    },
                    null,
                    PortfolioChartControl2.DecodeText(2, 975719433, null),
                    PortfolioChartControl2.DecodeText(5, 975719438, null),
                    false,
                    PortfolioChartControl2.DecodeText(5, 975719438, null),
                    710, 740) != 100)
                {
                    return;
                }
                // The snapshot lets the shared collection be emptied first and the removed items
                // be disposed afterwards from the copy; null values are skipped.
                Dictionary<Guid, WorkflowItem> queries = new Dictionary<Guid, WorkflowItem>(manager.Manager.QuickAlerts);
                manager.Manager.QuickAlerts.Clear();
                foreach (KeyValuePair<Guid, WorkflowItem> pair in queries)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.Dispose();
                    }
                }
                queries.Clear();

                LoadWorkflowRows();
            }

            public void SaveAlertEdits(object sender, EventArgs e)
            {
                if (this.strategyContext == null)
                {
                    return;
                }
                WorkflowExtension manager = RenameDialog2.FindStrategyExtension(strategyContext, typeof(WorkflowExtension), 826, '\u0302') as WorkflowExtension;
                if (manager == null || manager.Manager == null || manager.Manager.QuickAlerts == null)
                {
                    return;
                }
                // The threshold comes from a first reference value, with a second reference value
                // as fallback; a value counts as unusable when it is invalid or its rounded form
                // is below double.Epsilon, so a value that rounds to 0 moves on to the fallback.
                double threshold = AxisHelper.GetReferenceValue(strategyContext, '\u00EF', 163);
                if (ExecutionHelper.IsInvalidValue(threshold, 978, 955) || PortfolioAnalysisControl2.ApplyRounding(threshold, 831, '\u0330') < double.Epsilon)
                {
                    threshold = AxisHelper.GetReferenceValue(strategyContext, '\u00C1', 140);
                    // If the fallback is also unusable, nothing is created or changed.
                    if (ExecutionHelper.IsInvalidValue(threshold, 108, 5) || PortfolioAnalysisControl2.ApplyRounding(threshold, 769, '\u030E') < double.Epsilon)
                    {
                        return;
                    }
                }
                WorkflowCondition condition;
                ExecWorkflowTextAndSound OK;
                // ResolveWorkflowItem supplies the item together with its condition and
                // text-and-sound executor; without both parts the handler stops.
                WorkflowItem alert = ResolveWorkflowItem(out condition, out OK);
                if (condition == null || OK == null)
                {
                    return;
                }
                condition.Operand1.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.AtNow));
                condition.Operator = WorkflowOperator.Less;
                // The rule fires when AtNow is less than the negated threshold; for a threshold of
                // 500 it triggers once AtNow drops below -500.
                condition.Operand2.SetFromProperty(new WorkflowOperandProperty(-threshold));
                // The message embeds the positive threshold formatted with the context's currency
                // symbol.
                OK.Text = string.Format(ctlGreeksHistogram.DecodeString(8, 205946607, 0), threshold.ToCurrencyString(strategyContext.CurrencySymbol));
                OK.SendEmail = true;
                alert.Active = true;
                // The update delegate always returns the new alert, so an entry already stored
                // under the same ID is replaced rather than kept.
                manager.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (key, existing) => alert);
                LoadWorkflowRows();
            }
        }
    }
}
