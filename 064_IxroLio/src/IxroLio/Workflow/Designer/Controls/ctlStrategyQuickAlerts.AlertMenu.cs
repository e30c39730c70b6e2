/*
 * Rebuilds the control's quick-alert set and releases the alert editor's components on disposal.
 * RefreshAlertMenu finds the strategy's WorkflowExtension and its workflow manager, disposes and
 * clears the existing QuickAlerts entries, and then runs six add handlers in sequence.
 */
using System;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.Workflow.Designer.Resources;
using StrategyAlertEditors;
using galdaLio;
using galdaLio.Strategies;

namespace IxroLio.Workflow.Designer.Controls
{
    public partial class ctlStrategyQuickAlerts : AbstractPartControl
    {
        private void RefreshAlertMenu(object sender, EventArgs e)
        {
            var wfE = StrategyAlertPanel.FindStrategyExtension(strategy, typeof(WorkflowExtension), '^', 48) as WorkflowExtension;
            // Each guard returns before anything is disposed or cleared, so a missing extension,
            // manager or QuickAlerts collection leaves the current alerts untouched.
            if (wfE==null) return;
            if (StrategyAlertEditor.GetWorkflowManager(wfE, 427, 446) == null) return;
            if (StrategyAlertEditor.GetWorkflowManager(wfE, 778, 799).QuickAlerts == null) return;
            // Null values are skipped. Every other entry is disposed before Clear, so the handlers
            // below refill an empty collection.
            foreach (var i in StrategyAlertEditor.GetWorkflowManager(wfE, 56, 45).QuickAlerts)
                if (i.Value != null)
                    ctlWorkflowProperties.DisposeItem(i.Value, 245, 180);
            StrategyAlertEditor.GetWorkflowManager(wfE, 457, 476).QuickAlerts.Clear();
            AddPriceAlert(sender, e);
            AddHalfValueAlert(sender, e);
            OnAddAlertClicked(sender, e);
            OnAddOptionAlertClicked(sender, e);
            CreateSingleOptionAlerts(sender, e);
            AddStrategyQuickAlerts(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // The alertEditor components are released only on the disposing path, while
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (alertEditor.components != null)
                {
                    alertEditor.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
