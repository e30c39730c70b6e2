/*
 * Fills one operand editor's four controls from a WorkflowOperand. It first sets the source combo
 * from a helper lookup on the operand, then switches on the source returned by a second lookup to
 * pick the matching security, workflow item, property entry or number. Securities and workflow
 * items are resolved through the owner of alertState.PrimaryCondition, so that state must be set
 * before binding. Exceptions are logged, not rethrown. Two event handlers route edit confirmation
 * to RaiseValueChanged and cancellation to RefreshCondition.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using beeUI;
using IxroLio.Workflow;
using galdaLio;
using galdaLio.Strategies;
using zalneBex;

namespace StrategyAlertEditors
{
    internal sealed partial class StrategyAlertEditor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each case only assigns selections and never clears them, so a control whose match is not
        /// found keeps whatever it showed before, and a source outside the four cases changes
        /// nothing after the source combo.
        /// </summary>
        private void BindOperandToControls(WorkflowOperand operand, ComboBoxEx sourceCombo, ComboBoxEx itemCombo, ComboBoxEx propertyCombo, beeDoubleInput valueInput)
        {
            // Any null argument makes the call a no-op, so callers can pass partly built editors
            // without guarding.
            if (operand == null || sourceCombo == null || itemCombo == null || propertyCombo == null || valueInput == null)
                return;

            try
            {
                sourceCombo.SelectedItem = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetOperandSourceType<WorkflowOperand>(operand, 422, 510);

                WorkflowItemSource source = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetOperandSourceType<WorkflowOperand>(operand, 771, 859);
                switch (source)
                {
                    case WorkflowItemSource.AssetsProperties:
                        {
                            // Property is an object cast to the enum for this source, so a value
                            // of another type throws InvalidCastException, which the catch below
                            // logs.
                            Security.Properties securityProperty = (Security.Properties)operand.Property;
                            // Without an owner the security cannot be looked up, so only the item
                            // combo is skipped and the property is still matched below.
                            if (alertState.PrimaryCondition != null && alertState.PrimaryCondition.Owner != null)
                            {
                                var context = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(alertState.PrimaryCondition.Owner, 749, 731);
                                if (context != null)
                                {
                                    Security security = StrategyAlertPanel.FindSecurityInContext<StrategyContext>(context, GetSourceSecurityId<WorkflowOperand>(operand, 379, 280), 717, 655);
                                    if (security != null)
                                        itemCombo.SelectedItem = security;
                                }
                            }

                            // Items are compared by their Value cast to the enum, so every entry
                            // in this combo must hold a Security.Properties value; the first match
                            // wins.
                            foreach (beeUI.ComboItem item in propertyCombo.Items)
                            {
                                if (item != null && (Security.Properties)item.Value == securityProperty)
                                {
                                    propertyCombo.SelectedItem = item;
                                    break;
                                }
                            }
                            break;
                        }
                    case WorkflowItemSource.StrategyProperties:
                        {
                            StrategyContext.Properties contextProperty = (StrategyContext.Properties)operand.Property;
                            foreach (beeUI.ComboItem item in propertyCombo.Items)
                            {
                                if (item != null && (StrategyContext.Properties)item.Value == contextProperty)
                                {
                                    propertyCombo.SelectedItem = item;
                                    break;
                                }
                            }
                            break;
                        }
                    case WorkflowItemSource.WorkflowsProperties:
                        {
                            if (alertState.PrimaryCondition != null
                                && alertState.PrimaryCondition.Owner != null
                                && alertState.PrimaryCondition.Owner.Manager != null
                                && alertState.PrimaryCondition.Owner.Manager.Items != null)
                            {
                                WorkflowItem workflowItem;
                                // An unknown SourceWorkflowID leaves the item combo on its current
                                // selection.
                                if (!alertState.PrimaryCondition.Owner.Manager.Items.TryGetValue(operand.SourceWorkflowID, out workflowItem))
                                    workflowItem = null;

                                if (workflowItem != null)
                                    itemCombo.SelectedItem = workflowItem;
                            }
                            // Unlike the other cases, the property object itself is assigned
                            // rather than searched for among ComboItem values.
                            propertyCombo.SelectedItem = operand.Property;
                            break;
                        }
                    case WorkflowItemSource.CustomValue:
                        {
                            // A NaN property is shown as 0, so NaN gives 0 while 12.5 gives 12.5.
                            double value = (double)operand.Property;
                            if (double.IsNaN(value))
                                ((DoubleInput)valueInput).Value = 0d;
                            else
                                ((DoubleInput)valueInput).Value = value;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // A failure midway leaves the controls partly bound, since earlier assignments are
                // not undone.
                Logger.Iceberg.Error(ex);
            }
        }

        private void OnAlertEditRequested(object sender, EventArgs e)
        {
            // Confirming an edit notifies listeners that the alert changed.
            RaiseValueChanged();
        }

        private void OnAlertEditCancelled(object sender, EventArgs e)
        {
            // Cancelling reloads through RefreshCondition instead of raising a change.
            RefreshCondition();
        }
    }
}
