/*
 * On a click, creates quick alerts for the strategy's short option legs whose strike is already
 * crossed by the underlying's last price. The handler reads the strategy context, finds its
 * workflow extension, builds one alert per qualifying call or put through CreateAlertItem, and
 * stores it in the manager's QuickAlerts map keyed by alert ID. If at least one alert was stored,
 * the grid's quick-alert list is reloaded once at the end.
 */
using System;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        internal sealed partial class WorkflowGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            public void HandleWorkflowClick(object s, EventArgs e)
            {
                StrategyExtension strategyExtension = null;
                WorkflowExtension workExt = null;
                bool created = false;

                // Without a context that has options, nothing is built and created stays false, so
                // no reload happens.
                if (strategyContext != null && strategyContext.Options != null)
                {
                    Security sc = strategyContext.MainUnderlying;
                    // A main security that is not an Underlying ends the handler before any alert
                    // is built.
                    if (!(sc is Underlying))
                        return;

                    strategyExtension = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                    if (strategyExtension is WorkflowExtension) workExt = (WorkflowExtension)strategyExtension;
                    if (workExt != null && workExt.Manager != null && workExt.Manager.QuickAlerts != null)
                    {
                        Underlying underlying = (Underlying)sc;

                        foreach (Option o in strategyContext.Options)
                        {
                            // Only legs with quantity -1 or lower go on; for example -2 passes,
                            // while -0.5, 0 and 3 are skipped.
                            if (o == null || o.Quantity > -1d)
                                continue;

                            // A call with strike below the last price, for example strike 95 with
                            // last 100, gets the condition underlying Last greater than that
                            // option's Strike. A strike exactly equal to Last matches neither
                            // branch.
                            if (o.Series == OptionSeries.CALL && o.Strike < underlying.Last)
                            {
                                WorkflowCondition item;
                                ExecWorkflowTextAndSound exeTS;
                                WorkflowItem alert = CreateAlertItem(out item, out exeTS);
                                // If CreateAlertItem leaves either out value null, this option
                                // gets no alert.
                                if (item == null || exeTS == null)
                                    continue;

                                // Each operand reads its property from the security whose ID is
                                // set as its source, so the condition compares two different
                                // securities.
                                item.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                                item.Operand1.SourceSecurityID = underlying.ID;
                                item.Operator = WorkflowOperator.Greater;
                                item.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                                item.Operand2.SourceSecurityID = o.ID;

                                // The alert text is the condition's string flattened onto one
                                // line, with newlines and operand separators turned into spaces.
                                exeTS.Text = item.ToString().Replace(Environment.NewLine, " ").Replace(StrategyExtension._cWorkflowConditionOperandSeparator, " ").Trim();
                                exeTS.SendEmail = true;
                                alert.Active = true;

                                // The update delegate returns the new alert, so an entry already
                                // stored under the same ID is replaced.
                                workExt.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (a, b) => alert);
                                created = true;
                            }

                            // Puts mirror the call case: strike 105 with last 100 gets the
                            // condition Last less than Strike.
                            if (o.Series == OptionSeries.PUT && o.Strike > underlying.Last)
                            {
                                WorkflowCondition item;
                                ExecWorkflowTextAndSound exeTS;
                                WorkflowItem alert = CreateAlertItem(out item, out exeTS);
                                if (item == null || exeTS == null)
                                    continue;

                                item.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                                item.Operand1.SourceSecurityID = underlying.ID;
                                item.Operator = WorkflowOperator.Less;
                                item.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                                item.Operand2.SourceSecurityID = o.ID;

                                exeTS.Text = item.ToString().Replace(Environment.NewLine, " ").Replace(StrategyExtension._cWorkflowConditionOperandSeparator, " ").Trim();
                                exeTS.SendEmail = true;
                                alert.Active = true;

                                workExt.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (a, b) => alert);
                                created = true;
                            }
                        }
                    }
                }

                // The list is reloaded only once, after the loop, rather than per alert.
                if (created)
                {
                    this.LoadQuickAlerts();
                }
            }
        }
    }
}
