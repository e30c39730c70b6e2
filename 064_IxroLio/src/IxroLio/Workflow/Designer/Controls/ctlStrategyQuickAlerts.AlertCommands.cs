/*
 * Quick-alert commands of the strategy alerts control, wired as event handlers. Each handler finds
 * the strategy's WorkflowExtension through StrategyAlertPanel.FindStrategyExtension and works on
 * its Manager.QuickAlerts collection, whose entries are WorkflowItem objects keyed by their ID.
 * Removal and clearing first ask for confirmation through PromptTaskDialog and dispose the items
 * they take out. The two add handlers build an item with CreateWorkflowItem, compare the
 * strategy's current profit or loss with a threshold taken from its profit target or risk value,
 * and attach a text-and-sound action that also sends email.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.Workflow.Executors;
using galdaLio.Strategies;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using StrategyAlertEditors;

namespace IxroLio.Workflow.Designer.Controls
{
    public partial class ctlStrategyQuickAlerts : AbstractPartControl
    {
        /// <summary>
        /// Removes at most one alert per call, because the loop stops at the first row whose Tag
        /// holds a WorkflowItem. It stops there whether the user declines, the extension lookup
        /// fails or the removal succeeds. Selected elements that are not GridRow, or rows without a
        /// WorkflowItem tag, are skipped.
        /// </summary>
        private void RemoveSelectedAlerts(object sender, EventArgs e)
        {
            if (alertEditor.superGrid.PrimaryGrid.GetSelectedRows() == null)
                return;

            foreach (GridElement element in alertEditor.superGrid.PrimaryGrid.GetSelectedRows())
            {
                GridRow r = element as GridRow;
                if (r == null)
                    continue;

                WorkflowItem item = r.Tag as WorkflowItem;
                if (item == null)
                    continue;

                // The removal goes ahead only when the dialog call returns 100; any other result
                // ends the loop with QuickAlerts unchanged.
                if (IxroLio.Workflow.Designer.Properties.Resources.PromptTaskDialog<string, string, IWin32Window, string, string, string>(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.ReadResourceTag(), IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.ReadResourceItem(), new string[] { IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.ReadResourceTitle(), IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.ReadResourceLabel() }, null, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 2, 1340963037), IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 5, 1340963034), false, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 7, 1340963032), 340, 'Œ') != 100)
                    break;

                var we = StrategyAlertPanel.FindStrategyExtension(strategy, typeof(WorkflowExtension), 'č', 355) as WorkflowExtension;
                if (!(we is WorkflowExtension))
                    break;

                if (we.Manager == null)
                    break;

                if (we.Manager.QuickAlerts == null)
                    break;

                WorkflowItem removedItem;
                // The lookup is by the row item's ID. removedItem is the instance that QuickAlerts
                // held, and it is disposed only when that key was present.
                we.Manager.QuickAlerts.TryRemove(item.ID, out removedItem);

                if (removedItem != null)
                    removedItem.Dispose();
                // Every handler that changes QuickAlerts sets this flag after the change; a
                // declined or failed removal leaves it untouched.
                m_fullRedrawRequired = true;
                break;
            }
        }

        /// <summary>
        /// Empties QuickAlerts after a single confirmation. It returns before any dialog appears
        /// when there is no strategy, extension, manager or collection, or when the collection is
        /// empty.
        /// </summary>
        private void ClearAllAlerts(object sender, EventArgs e)
        {
            if (strategy == null)
                return;

            var we = StrategyAlertPanel.FindStrategyExtension(strategy, typeof(WorkflowExtension), 'ê', 132) as WorkflowExtension;
            if (!(we is WorkflowExtension))
                return;

            if (we.Manager == null)
                return;

            if (we.Manager.QuickAlerts == null)
                return;

            if (we.Manager.QuickAlerts.Count < 1)
                return;

            if (IxroLio.Workflow.Designer.Properties.Resources.PromptTaskDialog<string, string, IWin32Window, string, string, string>(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.ReadResourceTag(), IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.ReadResourceText(), new string[] { IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.ReadResourceEntry(), IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.ReadResourceValue() }, null, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 8, 1340963031), IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 1, 1340963038), false, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 6, 1340963033), 343, 'ő') != 100)
                return;

            // Copying the entries first lets QuickAlerts be cleared in one step, after which each
            // item is disposed from the copy. Null values in the copy are skipped.
            var all = new Dictionary<Guid, WorkflowItem>(we.Manager.QuickAlerts);
            we.Manager.QuickAlerts.Clear();
            foreach (var item in all)
            {
                if (item.Value == null)
                    continue;

                item.Value.Dispose();
            }

            all.Clear();
            m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Adds a loss alert that fires when the strategy's current profit or loss falls to or
        /// below the negative of a threshold.
        /// </summary>
        private void AddPriceAlert(object sender, EventArgs e)
        {
            if (strategy == null)
                return;

            WorkflowCondition c;
            ExecWorkflowTextAndSound action;
            StrategyExtension tmp = StrategyAlertPanel.FindStrategyExtension(strategy, typeof(WorkflowExtension), 'Ÿ', 278) as WorkflowExtension;
            if (tmp == null)
                return;

            if ((tmp as WorkflowExtension).Manager == null)
                return;

            if ((tmp as WorkflowExtension).Manager.QuickAlerts == null)
                return;

            // The threshold is the profit target. A result that is NaN, infinite or smaller in
            // magnitude than double.Epsilon counts as unset, and the risk value is tried under the
            // same test. If both fail, no alert is created; for example, a target of 0 with a risk
            // of 250 gives a threshold of 250.
            double value = IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetStrategyProfitTarget(strategy, 'Ž', 'Ĕ');
            if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
            {
                value = frmEditStrategyAlert.GetStrategyRiskValue(strategy, 557, 'ȶ');
                if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
                    return;
            }

            // CreateWorkflowItem hands back the condition and action through out parameters. If
            // either is null, the method returns before anything is added.
            WorkflowItem item = CreateWorkflowItem(out c, out action);
            if (c == null)
            {
                return;
            }
            if (action == null)
            {
                return;
            }

            // Written against another version's ProfitLoss property, which Properties does not hold; the strategy's
            // profit or loss now (AtNow_AssetCurrency, the operand property's default) stands for it.
            StrategyAlertPanel.ApplyOperandProperty(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(c, 192, 'Á'), new WorkflowOperandProperty(StrategyContext.Properties.AtNow_AssetCurrency), 177, 207);
            c.Operator = WorkflowOperator.LessEqual;
            // With a threshold of 250 the condition reads profit or loss <= -250.
            c.Operand2.SetFromProperty(new WorkflowOperandProperty(-value));

            // The message shows the positive threshold, formatted with the strategy's currency
            // symbol.
            action.Text = string.Format(IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 2, 1340963034), value.ToCurrencyString(strategy.CurrencySymbol));
            action.SendEmail = true;
            item.Active = true;

            (tmp as WorkflowExtension).Manager.QuickAlerts.AddOrUpdate(item.ID, item, (Guid id, WorkflowItem wi) =>
            {
                // The update function returns the new item, so an existing entry under the same ID
                // is replaced by this one.
                return item;
            });
            m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Adds an alert that fires when the strategy's current profit or loss rises to or above
        /// half the threshold.
        /// </summary>
        private void AddHalfValueAlert(object sender, EventArgs e)
        {
            if (strategy == null)
                return;

            WorkflowCondition c;
            ExecWorkflowTextAndSound action;
            StrategyExtension tmp = StrategyAlertPanel.FindStrategyExtension(strategy, typeof(WorkflowExtension), '\u0084', 234) as WorkflowExtension;
            if (!(tmp is WorkflowExtension))
                return;

            if ((tmp as WorkflowExtension).Manager == null)
                return;

            if ((tmp as WorkflowExtension).Manager.QuickAlerts == null)
                return;

            double value = IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetStrategyProfitTarget(strategy, 'ʃ', '˪');
            if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
            {
                value = frmEditStrategyAlert.GetStrategyRiskValue(strategy, 84, 'O');
                // Only the value itself, not its magnitude, is compared with double.Epsilon. A
                // negative risk value therefore also ends the method here, while the profit target
                // test above accepts negative values.
                if (double.IsNaN(value) || double.IsInfinity(value) || value < double.Epsilon)
                    return;
            }

            WorkflowItem item = CreateWorkflowItem(out c, out action);
            if (c == null)
            {
                return;
            }
            if (action == null)
            {
                return;
            }

            // Written against another version's ProfitLoss property, which Properties does not hold; the strategy's
            // profit or loss now (AtNow_AssetCurrency, the operand property's default) stands for it.
            StrategyAlertPanel.ApplyOperandProperty(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(c, 529, 'Ȑ'), new WorkflowOperandProperty(StrategyContext.Properties.AtNow_AssetCurrency), 1, 127);
            c.Operator = WorkflowOperator.GreaterEqual;
            // With a threshold of 800 the alert fires at profit or loss >= 400, and the message
            // below shows 400 in the strategy's currency.
            IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(c, 708, 'ˆ').SetFromProperty(new WorkflowOperandProperty(value / 2d));

            action.Text = string.Format(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020278, 2), (value / 2d).ToCurrencyString(strategy.CurrencySymbol));
            action.SendEmail = true;
            // Email and activation are set before insertion, so the item is already active when it
            // is stored in QuickAlerts.
            item.Active = true;

            (tmp as WorkflowExtension).Manager.QuickAlerts.AddOrUpdate(item.ID, item, (Guid id, WorkflowItem wi) =>
            {
                return item;
            });
            m_fullRedrawRequired = true;
        }
    }
}
