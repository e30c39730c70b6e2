/*
 * Event handlers for the alert grid panel that edit, remove, clear and add quick alerts for the
 * current strategy. Each handler finds the WorkflowExtension on contextSource.strategyContext and
 * works on its Manager.QuickAlerts collection, which is keyed by alert ID. Selected grid rows
 * carry their WorkflowItem in Tag, and the edit and remove handlers use it to find the alert to
 * act on. Handlers that change the collection call LoadQuickAlerts afterwards so the grid shows
 * its new contents, and the ones that delete ask for confirmation first.
 */
using System;
using System.Collections.Generic;
using calneVo;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Executors;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : GridPanel
        {
            /// <summary>
            /// Opens the editor for the first selected grid row only, skipping elements that are
            /// not rows, and returns after one dialog however many rows are selected.
            /// </summary>
            public void OpenAlertEditor(object sender, EventArgs e)
            {
                WorkflowCondition condition;
                ExecWorkflowTextAndSound executor;
                if (GetSelectedRows() == null)
                    return;

                foreach (GridElement element in GetSelectedRows())
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;

                    GetAlertParts(row.Tag as WorkflowItem, out condition, out executor);
                    // If the item lacks either part, the whole handler ends instead of moving on
                    // to the next selected row.
                    if (condition == null || executor == null)
                        return;

                    // The modal dialog receives the row's condition and executor and is disposed
                    // by the using block once it closes.
                    using (var dialog = new frmEditStrategyAlert())
                    {
                        dialog.Condition = condition;
                        dialog.Executor = executor;
                        dialog.ShowDialog();
                    }
                    return;
                }
            }

            /// <summary>
            /// Removes at most one quick alert: the first selected row whose WorkflowItem the user
            /// confirms for removal. Declining moves on to the next selected row.
            /// </summary>
            public void RefreshQuickAlerts(object sender, EventArgs e)
            {
                if (GetSelectedRows() == null)
                    return;

                foreach (GridElement element in GetSelectedRows())
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;

                    WorkflowItem item = row.Tag as WorkflowItem;
                    if (!(item is WorkflowItem))
                        continue;

                    // Only a dialog result of 100 counts as confirmation, and any other result
                    // skips this row.
                    if (MsgBox.Show(ctlStrategiesQuickAlerts.QuestionCaption(), ctlStrategiesQuickAlerts.RemoveQuestion(), new string[] { ctlStrategiesQuickAlerts.RemoveYesButton(), ctlStrategiesQuickAlerts.RemoveNoButton() }, null, ctlPortfolio.DecodeString(1494300028, null, '>', 0), ctlPortfolio.DecodeString(1494300028, null, 'e', 0), false, ctlPortfolio.DecodeString(1494300026, null, 'E', 6)) != 100)
                        continue;

                    WorkflowExtension extension = contextSource.strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                    if (!(extension is WorkflowExtension))
                        continue;

                    if (extension.Manager == null)
                        continue;

                    // Unlike the checks above, a missing collection ends the handler rather than
                    // trying the next row.
                    if (extension.Manager.QuickAlerts == null)
                        return;

                    WorkflowItem removed;
                    // TryRemove leaves removed null when no alert with this ID is in the
                    // collection, so only an item actually taken out is disposed.
                    extension.Manager.QuickAlerts.TryRemove(item.ID, out removed);
                    if (removed != null)
                        removed.Dispose();
                    LoadQuickAlerts();
                    return;
                }
            }

            /// <summary>
            /// Clears every quick alert after confirmation. With no alerts present it returns
            /// before asking.
            /// </summary>
            public void ReloadAlertCache(object sender, EventArgs e)
            {
                if (contextSource.strategyContext == null)
                    return;

                WorkflowExtension extension = contextSource.strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (!(extension is WorkflowExtension))
                    return;

                if (extension.Manager == null)
                    return;

                if (extension.Manager.QuickAlerts == null)
                    return;

                if (extension.Manager.QuickAlerts.Count < 1)
                    return;

                if (MsgBox.Show(ctlStrategiesQuickAlerts.QuestionCaption(), ctlStrategiesQuickAlerts.ClearQuestion(), new string[] { ctlStrategiesQuickAlerts.ClearYesButton(), ctlStrategiesQuickAlerts.ClearNoButton() }, null, ctlPortfolio.DecodeString(1494300029, null, '\u0002', 1), ctlPortfolio.DecodeString(1494300030, null, 'X', 2), false, ctlPortfolio.DecodeString(1494300029, null, ')', 1)) != 100)
                    return;

                // The alerts are copied before the collection is cleared, so they leave the
                // manager first and are then disposed from the copy.
                Dictionary<Guid, WorkflowItem> alerts = new Dictionary<Guid, WorkflowItem>(extension.Manager.QuickAlerts);
                extension.Manager.QuickAlerts.Clear();

                foreach (KeyValuePair<Guid, WorkflowItem> alert in alerts)
                {
                    if (alert.Value == null)
                        continue;
                    alert.Value.Dispose();
                }

                alerts.Clear();
                LoadQuickAlerts();
            }

            /// <summary>
            /// Adds an active quick alert that fires when the strategy's market value falls to the
            /// negative of its max profit, or of its market value when max profit is unusable.
            /// </summary>
            public void ApplyAlertChanges(object sender, EventArgs e)
            {
                double value;
                WorkflowCondition condition;
                ExecWorkflowTextAndSound executor;
                if (contextSource.strategyContext == null)
                    return;

                WorkflowExtension extension = contextSource.strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (extension == null)
                    return;

                if (extension.Manager == null)
                    return;

                if (extension.Manager.QuickAlerts == null)
                    return;

                value = contextSource.strategyContext.GetMaxProfit();
                // A value counts as unusable when it is NaN, infinite or zero (magnitude below
                // double.Epsilon). Market value is then tried under the same test, and no alert is
                // created if that fails too.
                if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
                {
                    value = contextSource.strategyContext.GetMarketValue();
                    if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
                        return;
                }

                WorkflowItem item = CreateAlertItem(out condition, out executor);
                if (condition == null || executor == null)
                    return;

                // This builds the condition MarketValue <= -value. For example, a max profit of
                // 500 gives an alert once market value reaches -500 or lower.
                condition.LeftOperand.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.MarketValue));
                condition.Operator = WorkflowOperator.LessOrEqual;
                condition.RightOperand.SetFromProperty(new WorkflowOperandProperty(-value));

                // The message shows the threshold amount in the strategy's currency symbol, and
                // the alert also sends email.
                executor.Text = string.Format(PortfolioChartControl2.DecodeString(1773932408, 8, 'y', null), value.ToCurrencyString(contextSource.strategyContext.CurrencySymbol));
                executor.SendEmail = true;
                item.Active = true;

                // AddOrUpdate stores the item under its ID and replaces any alert already held
                // under that ID with this one.
                extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (id, existing) => item);
                LoadQuickAlerts();
            }
        }
    }
}
