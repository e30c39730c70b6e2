/*
 * Builds price alerts for in-the-money options of the current strategy and stores them in the
 * workflow manager's quick-alert collection. ApplyWorkflowAlerts reads the strategy context held
 * by contextSource and finds its main underlying and workflow extension, then walks the option
 * list. For each qualifying call or put, it fills the condition and text-and-sound action returned
 * by CreateAlertItem, activates the item and stores it by ID. LoadQuickAlerts runs only when at
 * least one alert was stored.
 */
using System;
using galdaLio;
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using galdaLio.Options;

using PRO = galdaLio.Security.Properties;
using OPE = IxroLio.Workflow.WorkflowOperator;


namespace PortfolioCharts
{
	internal sealed partial class AlertsPartControl : IxroLio.UI.AbstractPartControl
	{
        internal sealed partial class AlertGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
            public void ApplyWorkflowAlerts(object sender, System.EventArgs e)
            {
                // Each guard below returns without changes, so a missing context, option list,
                // underlying, extension, manager or quick-alert collection makes the handler do
                // nothing.
                if (contextSource.strategyContext == null) return;

                if (contextSource.strategyContext.Options == null) return;

                Underlying security = contextSource.strategyContext.MainUnderlying as Underlying;
			    if (security is null)
			    {
				    return;
			    }

                WorkflowExtension extension = contextSource.strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (extension == null) return;

                if (extension.Manager == null) return;

                if (extension.Manager.QuickAlerts == null) return;

				bool alertsAdded = false;

                foreach (Option option in contextSource.strategyContext.Options)
                {
                    if (option == null) continue;

                    // Options whose InternalCalcIV is under 1 get no alert.
                    if (option.InternalCalcIV < 1d) continue;

				    if (option.GetOptionSeries() == OptionSeries.CALL)
				    {
					    // Only calls struck below the underlying's valuation price go on; with
					    // price 105, strike 100 passes and strike 110 is skipped.
					    if (!(option.GetStrike() < security.ValuationPrice))
					    {
						    continue;
					    }

                        // The item is built before its parts are checked, and if either part is
                        // null the item is dropped without being stored.
                        WorkflowItem alert = CreateAlertItem(out WorkflowCondition condition, out ExecWorkflowTextAndSound sound);
                        if (condition == null) continue;

                        if (sound == null) continue;

                        // The call alert fires when the underlying's valuation price falls to the
                        // strike or lower; with strike 100, that is any price at or below 100.
                        condition.Operand1.SetFromProperty(new WorkflowOperandProperty(PRO.ValuationPrice));
                        condition.Operand1.SourceSecurityID = security.ID;

                        condition.Operator = OPE.LessOrEquals;
                        condition.Operand2.SetFromProperty(new WorkflowOperandProperty(PRO.Strike));
                        condition.Operand2.SourceSecurityID = option.ID;

                        // The message is the condition's text on one line, with line breaks turned
                        // into four spaces and the string returned by tFVryUW swapped for the
                        // session placeholder.
                        sound.Text = condition.ToString().Replace(Environment.NewLine, "    ").Replace(GallalorImport.frmImportDialog.tFVryUW(1178867812, 33995866, (0xc7 + 620 + 2987 - 2556 | 864), -1504529135), "<|session:(%visible%)>...").Trim();
                        sound.SendEmail = true;
                        alert.Active = true;

                        // Keying by the item's ID means an entry with the same ID is replaced by
                        // this item, not added twice.
                        extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);

                        alertsAdded = true;
				    }
				    else if (option.GetOptionSeries() == OptionSeries.PUT)
				    {
					    // Puts mirror calls: they go on only when struck above the valuation
					    // price, and their alert fires once the price rises to the strike or
					    // higher.
					    if (!(option.GetStrike() > security.ValuationPrice))
					    {
						    continue;
					    }

                        WorkflowItem alert = CreateAlertItem(out WorkflowCondition condition, out ExecWorkflowTextAndSound sound);
                        if (condition == null) continue;

                        if (sound == null) continue;

                        condition.Operand1.SetFromProperty(new WorkflowOperandProperty(PRO.ValuationPrice));
                        condition.Operand1.SourceSecurityID = security.ID;

                        condition.Operator = OPE.GreaterOrEquals;
                        condition.Operand2.SetFromProperty(new WorkflowOperandProperty(PRO.Strike));
                        condition.Operand2.SourceSecurityID = option.ID;

                        sound.Text = condition.ToString().Replace(Environment.NewLine, "    ").Replace(GallalorImport.frmImportDialog.tFVryUW(1178867812, 33995866, (0x9a + 834 + 7 - 108), -1504529135), "<|session:(%visible%)>...").Trim();
                        sound.SendEmail = true;
                        alert.Active = true;

                        extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);

                        alertsAdded = true;
				    }
                }

                // Skipping the reload when nothing was stored leaves the shown alerts as they
                // were.
                if (alertsAdded)
                {
                    LoadQuickAlerts();
                }
            }
        }
    }
}
