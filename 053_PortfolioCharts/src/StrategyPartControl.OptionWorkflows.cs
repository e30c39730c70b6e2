/*
 * Turns the strategy's options into price alerts on the main underlying: each option with quantity
 * below 1 whose strike the underlying's last price has not yet reached gets a condition that fires
 * when the last price reaches that strike. The handler needs a strategy context with options, a
 * main underlying, and a workflow extension whose manager has a quick-alert collection; it returns
 * silently if any of these is missing. Each alert comes from CreateAlertItem, is filled in here
 * and stored in QuickAlerts under its ID. The alert list is reloaded once at the end if anything
 * was stored.
 */
using System;
using galdaLio;
using galdaLio.Options;
using IxroLio.UI;
using IxroLio.Workflow;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{

    internal sealed partial class StrategyPartControl : AbstractPartControl
    {

        internal sealed partial class WorkflowGridPanel : GridPanel
        {
            /// <summary>
            /// This text is removed from the condition's string form before that string becomes the
            /// alert message.
            /// </summary>
            private const string ConditionPrefix = "CONDITION_PREFIX";

            public void ExecuteOptionWorkflows(object m, EventArgs s)
            {

                if (this.strategyContext == null)
                    return;

                if (this.strategyContext.Options == null)
                    return;

                galdaLio.Underlyings.Underlying u = 
                    this.strategyContext.MainUnderlying;

                if (u == null)
                    return;

                WorkflowExtension wfExtension = this.strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

                if (wfExtension == null)
                    return;

                if (wfExtension.Manager == null)
                    return;
                
                if (wfExtension.Manager.QuickAlerts == null)
                    return;

                bool modified = false;

                foreach (Option o in this.strategyContext.Options)
                {
                    if (o == null)
                        continue;

                    // Options with quantity 1 or more are skipped, so only quantities below 1,
                    // including zero and negatives, get alerts.
                    if (o.Quantity >= 1d)
                        continue;

                    // Example: a call with strike 110 while the underlying's last price is 100
                    // gets an alert for Last >= 110. A call with strike 100 or lower gets none.
                    if (o.Series == DataFeed.OptionSeries.CALL && o.Strike > u.Last)
                    {
                        IxroLio.Workflow.WorkflowCondition wfc;
                        IxroLio.Workflow.Executors.ExecWorkflowTextAndSound wfes;

                        WorkflowItem sw = CreateAlertItem(out wfc, out wfes);

                        // If CreateAlertItem supplies no condition or no executor, the option is
                        // skipped and nothing is stored for it.
                        if (wfc == null)
                            continue;

                        if (wfes == null)
                            continue;

                        // The left side reads the underlying's last price and the right side reads
                        // the option's strike, both by security ID, so the current numbers are not
                        // copied into the condition.
                        wfc.Operand1.SetFromProperty(new WorkflowOperandProperty(
                            Security.Properties.Last));
                        wfc.Operand1.SourceSecurityID = u.ID;

                        wfc.Operator = WorkflowOperator.GreaterEqual;
                        wfc.Operand2.SetFromProperty(new WorkflowOperandProperty(
                            Security.Properties.Strike));
                        wfc.Operand2.SourceSecurityID = o.ID;

                        wfes.Text =
                            wfc.ToString().Replace(Environment.NewLine, ", ").
                            Replace(ConditionPrefix, "").
                            Trim();

                        wfes.SendEmail = true;
                        sw.Active = true;

                        // The update callback returns the new item, so an existing alert with the
                        // same ID is replaced.
                        wfExtension.Manager.QuickAlerts.AddOrUpdate(sw.ID, sw, (id, existing) => sw);

                        modified = true;
                    }
                    else if (o.Series == DataFeed.OptionSeries.PUT && o.Strike < u.Last)
                    {
                        IxroLio.Workflow.WorkflowCondition wfc;
                        IxroLio.Workflow.Executors.ExecWorkflowTextAndSound wfes;

                        WorkflowItem sw = CreateAlertItem(out wfc, out wfes);

                        if (wfc == null)
                            continue;

                        if (wfes == null)
                            continue;

                        wfc.Operand1.SetFromProperty(new WorkflowOperandProperty(
                            Security.Properties.Last));
                        wfc.Operand1.SourceSecurityID = u.ID;

                        wfc.Operator = WorkflowOperator.LessEqual;
                        wfc.Operand2.SetFromProperty(new WorkflowOperandProperty(
                            Security.Properties.Strike));
                        wfc.Operand2.SourceSecurityID = o.ID;

                        wfes.Text =
                            wfc.ToString().Replace(Environment.NewLine, ", ").
                            Replace(ConditionPrefix, "").
                            Trim();

                        wfes.SendEmail = true;
                        sw.Active = true;

                        wfExtension.Manager.QuickAlerts.AddOrUpdate(sw.ID, sw, (id, existing) => sw);

                        modified = true;
                    }

                }

                // The alert list is refreshed only when at least one alert was stored.
                if (modified)
                    LoadQuickAlerts();

            }

        }
    }
}
