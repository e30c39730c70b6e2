/*
 * Builds price alerts from a strategy's break-even levels and rebuilds a workflow manager's whole
 * quick-alert set. ApplyConditionActions continues only when the strategy's security is an
 * Underlying. It then adds up to two active alerts that compare the underlying's last price with
 * the downside and upside break-even properties. RefreshAlerts disposes and clears every stored
 * quick alert, then runs the alert builders in a fixed order that ends with ApplyConditionActions.
 * Both methods stop without notice when the workflow extension, its manager or the quick-alert
 * collection is missing.
 */
namespace PortfolioCharts
{
    using galdaLio;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Portfolio.Import;
    using IxroLio.UI;
    using IxroLio.Workflow;
    using IxroLio.Workflow.Executors;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using IxroLio.Portfolio.Resources.Forms;

    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        internal sealed partial class WorkflowGridPanel : GridPanel
        {
            public void ApplyConditionActions(object m, EventArgs s)
            {
                // Without a strategy context there is no security or break-even value to read.
                if (strategyContext == null)
                    return;

                Security security = ControlDockHelper.GetStrategySecurity(strategyContext, 270, 264);
                Underlying underlying = security as Underlying;
                // Alerts watch one underlying's price, so any other kind of security produces no
                // alerts.
                if (underlying == null)
                    return;

                WorkflowExtension extension = PortfolioHistoryForm.GetExtension(strategyContext, typeof(WorkflowExtension), 'Ů', 260) as WorkflowExtension;
                if (extension == null)
                    return;
                if (extension.Manager == null)
                    return;
                if (extension.Manager.QuickAlerts == null)
                    return;

                // Records whether any alert was stored, so the grid reload at the end runs only
                // when something changed.
                bool added = false;

                // The downside alert is made only when the value passes both checks and is
                // strictly positive; zero or a negative value skips it.
                if (!ExecutionHelper.IsInvalidValue(FormRenameStrategy.GetDownsideValue(strategyContext, 455, 391), 'ͧ', 775)
                    && !ExecutionHelper.IsNaN(FormRenameStrategy.GetDownsideValue(strategyContext, 275, 339), 'Ϗ', 909)
                    && FormRenameStrategy.GetDownsideValue(strategyContext, 611, 547) > double.Epsilon)
                {
                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound notification;
                    WorkflowItem item = CreateAlertItem(out condition, out notification);
                    // A missing condition or notification ends the whole method before any alert
                    // is stored.
                    if (condition == null)
                        return;
                    if (notification == null)
                        return;

                    // The underlying's last price is read, picked out by its ID on the next line,
                    // and the alert fires when it falls below the downside break-even.
                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    condition.Operand1.SourceSecurityID = underlying.ID;
                    condition.Operator = WorkflowOperator.Less;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.DownsideBreakEven));
                    // Flattens the condition text to one line, so "A\r\nB" becomes "A B". The
                    // double-space replace makes a single pass, so four spaces shrink to two, not
                    // one.
                    notification.Text = condition.ToString().Replace(Environment.NewLine, " ").Replace("  ", " ").Trim();
                    notification.SendEmail = true;
                    item.Active = true;
                    // The update delegate returns the new item, so any entry already stored under
                    // the same ID is replaced.
                    extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (id, existing) => item);
                    added = true;
                }

                // Mirrors the downside block, but the positivity test reads UpsideBreakEven
                // directly from the context.
                if (!ExecutionHelper.IsInvalidValue(HedgeSettingsPanel2.GetRiskValue(strategyContext, 69, 'g'), '\u0088', 232)
                    && !ExecutionHelper.IsNaN(HedgeSettingsPanel2.GetRiskValue(strategyContext, 647, 'ʥ'), 'Ă', 320)
                    && strategyContext.UpsideBreakEven > double.Epsilon)
                {
                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound notification;
                    WorkflowItem item = CreateAlertItem(out condition, out notification);
                    // Returning here also skips the reload below, even when the downside alert has
                    // already been stored.
                    if (condition == null)
                        return;
                    if (notification == null)
                        return;

                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    condition.Operand1.SourceSecurityID = underlying.ID;
                    condition.Operator = WorkflowOperator.Greater;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.UpsideBreakEven));
                    notification.Text = condition.ToString().Replace(Environment.NewLine, " ").Replace("  ", " ").Trim();
                    notification.SendEmail = true;
                    item.Active = true;
                    extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (id, existing) => item);
                    added = true;
                }

                if (added)
                    LoadQuickAlerts();
            }

            public void RefreshAlerts(object m, EventArgs s)
            {
                WorkflowExtension extension = PortfolioHistoryForm.GetExtension(strategyContext, typeof(WorkflowExtension), 'ˍ', 679) as WorkflowExtension;
                if (extension == null)
                    return;
                if (extension.Manager == null)
                    return;
                if (extension.Manager.QuickAlerts == null)
                    return;

                // Each stored item is disposed before the collection is cleared, and null entries
                // are skipped.
                foreach (KeyValuePair<Guid, WorkflowItem> pair in extension.Manager.QuickAlerts)
                {
                    if (pair.Value != null)
                        PortfolioSimulationWizard.DisposeWorkflowItem(pair.Value, 885, 826);
                }

                // The collection is cleared before the builders run, so afterwards it holds only
                // the alerts they recreate.
                extension.Manager.QuickAlerts.Clear();
                AddAlert(m, s);
                ApplyStrategyAlert(m, s);
                ApplyOptionAlert(m, s);
                ApplyOptionLegAlert(m, s);
                ExecuteWorkflowAlerts(m, s);
                // Runs last, so its break-even alerts join the rebuilt set, and its reload runs
                // only if it added one.
                ApplyConditionActions(m, s);
            }
        }

        internal sealed partial class ActiveStrategyBinder : GridPanel
        {
            private StrategyContext strategyContext;
            private Font gridFont;
            /// <summary>
            /// Because it is readonly, it can be set only in a constructor or initializer.
            /// </summary>
            private readonly bool isReadOnly;
            private SuspendedStrategyPair.GridContainerHolder AlertSettings;
        }
    }
}
