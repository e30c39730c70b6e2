/*
 * Builds quick alerts for the strategy shown in this control and stores them in its workflow
 * manager's quick-alert collection. One handler adds a single profit-and-loss alert, with a
 * trigger derived from the strategy's profit target or, failing that, its risk value. The other
 * adds one alert per live option, comparing the underlying's last price with that option's strike.
 * Both handlers follow the same order: guard on the strategy and its workflow extension, build an
 * item through CreateWorkflowItem, fill in its condition and its text-and-sound action, activate
 * it, store it, then flag a full redraw.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;
using IxroLio.Workflow.Designer.Controls;
using IxroLio.Workflow.Designer.Editors;
using IxroLio.Workflow.Designer.Resources;
using IxroLio.Workflow.Executors;
#endregion

namespace IxroLio.Workflow.Designer.Controls
{
    public partial class ctlStrategyQuickAlerts : AbstractPartControl
    {
        private void OnAddAlertClicked(object sender, EventArgs e)
        {
            // Without a strategy there is nothing to read a target from, so the click does
            // nothing.
            if (strategy == null)
                return;
            // Quick alerts live in the manager of the strategy's WorkflowExtension; if any link in
            // that chain is missing, no alert is created.
            WorkflowExtension extension = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
            if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null)
                return;

            // The profit target comes first; it is rejected when invalid, infinite, or when its
            // absolute value is below double.Epsilon (effectively zero).
            double value = IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetStrategyProfitTarget(strategy, '\u01D2', '\u01BB');
            if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsInvalidNumber(value, '\u01D5', '\u01A8') ||
                IxroLio.Workflow.Designer.Resources.ctlConditionEditor.IsInfinite(value, 800, '\u0327') ||
                IxroLio.Workflow.Designer.Properties.Resources.ComputeAbsoluteValue(value, 945, '\u03E0') < double.Epsilon)
            {
                // The fallback is the risk value, which must also be positive, since a value below
                // double.Epsilon ends the handler.
                value = frmEditStrategyAlert.GetStrategyRiskValue(strategy, 770, '\u0319');
                if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsInvalidNumber(value, '\u02DD', '\u02A0') ||
                    IxroLio.Workflow.Designer.Resources.ctlConditionEditor.IsInfinite(value, 236, '\u00EB') ||
                    value < double.Epsilon)
                    return;
            }

            // The trigger is a loss of twice the chosen value: a target of 150 gives a trigger of
            // -300.
            double trigger = -(value * 2d);
            WorkflowCondition condition;
            ExecWorkflowTextAndSound textAndSound;
            // CreateWorkflowItem hands back the item together with its condition and its
            // text-and-sound action; if either is missing, the item is not filled in or stored.
            var item = CreateWorkflowItem(out condition, out textAndSound);
            if (condition == null ||
                textAndSound == null)
                return;

            // Written against another version's ProfitLoss property, which Properties does not hold; the strategy's
            // profit or loss now (AtNow_AssetCurrency, the operand property's default) stands for it.
            global::StrategyAlertEditors.StrategyAlertPanel.ApplyOperandProperty(
                IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(condition, 744, '\u02E9'),
                new WorkflowOperandProperty(StrategyContext.Properties.AtNow_AssetCurrency), 710, 696);
            // With Less, the condition holds once the current profit or loss drops below the
            // negative trigger.
            IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.SetConditionOperator(condition, WorkflowOperator.Less, '\u0355', '\u033C');
            IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(condition, 947, '\u03B1').SetFromProperty(new WorkflowOperandProperty(trigger));
            // The message shows the trigger formatted in the strategy's own currency symbol.
            textAndSound.Text = string.Format(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020248, 8), trigger.ToCurrencyString(strategy.CurrencySymbol));
            textAndSound.SendEmail = true;
            // also send email
            item.Active = true;
            // The update delegate always returns the new item, so an existing entry with the same
            // ID is replaced rather than kept.
            extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, delegate(Guid key, WorkflowItem val)
            {
                return item;
            });
            // Set only after the collection has changed, so a full redraw happens only when an
            // alert was actually stored.
            m_fullRedrawRequired = true;
        }

        private void OnAddOptionAlertClicked(object sender, EventArgs e)
        {
            if (strategy == null || strategy.Options == null)
                return;
            // Every option alert watches this user-defined underlying's price; without one, no
            // alerts are made.
            galdaLio.Underlyings.Underlying underlying = IxroLio.Workflow.Designer.Resources.ctlConditionEditor.GetUserDefinedUnderlying(strategy, 780, '\u033D');
            if (underlying == null)
                return;
            WorkflowExtension extension = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
            if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null)
                return;

            foreach (Option option in strategy.Options)
            {
                if (option == null)
                    continue;

                // A disposed option, or one whose last price is exactly zero, gets no alert.
                if (IsSecurityDisposed(option, '\u00E0', 233) || GetLastPrice(option, 131, 188) == 0d)
                    continue;

                WorkflowOperator @operator = WorkflowOperator.Less;
                // The direction points from the current price toward the level: a level of 105
                // with the underlying at 100 gives Greater, while a level of 95 or 100 gives Less.
                if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.GetOptionLevel(option, 814, '\u030F') > GetLastPrice(underlying, 695, 759))
                    @operator = WorkflowOperator.Greater;

                WorkflowCondition condition;
                ExecWorkflowTextAndSound textAndSound;
                var item = CreateWorkflowItem(out condition, out textAndSound);
                // This return leaves the whole handler, so options later in the list get no alert
                // either.
                if (condition == null || textAndSound == null)
                    return;

                // One operand reads the underlying's Last price and the other the option's Strike,
                // and each is tied to its security by that security's id.
                global::StrategyAlertEditors.StrategyAlertPanel.ApplyOperandProperty(
                    IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(condition, 154, '\u009B'),
                    new WorkflowOperandProperty(galdaLio.Security.Properties.Last), 676, 730);
                IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetOperandSourceId(
                    IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(condition, 13, '\u000C'),
                    global::StrategyAlertEditors.StrategyAlertEditor.GetSecurityId(underlying, 171, '\u00D6'), 437, 487);
                IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.SetConditionOperator(condition, @operator, '\u01F6', '\u019F');
                global::StrategyAlertEditors.StrategyAlertPanel.ApplyOperandProperty(
                    IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(condition, 595, '\u0251'),
                    new WorkflowOperandProperty(galdaLio.Security.Properties.Strike), 911, 1009);
                IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetOperandSourceId(
                    IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(condition, 278, '\u0114'),
                    global::StrategyAlertEditors.StrategyAlertEditor.GetSecurityId(option, 1011, '\u038E'), 750, 700);
                // The alert text is the condition rendered on one line; each double space becomes
                // one, so longer runs of spaces shrink but may not disappear entirely.
                textAndSound.Text = condition.ToString().Replace(Environment.NewLine, " ").Replace("  ", " ").Trim();

                textAndSound.SendEmail = true;
                // also send email
                item.Active = true;
                extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, delegate(Guid key, WorkflowItem val)
                {
                    return item;
                });
                // Set on every stored alert inside the loop, so even a partial run leaves a redraw
                // pending.
                m_fullRedrawRequired = true;
            }
        }
    }
}
