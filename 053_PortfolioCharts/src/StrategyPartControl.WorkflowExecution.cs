/*
 * Turns the options of the current strategy context into price alerts on its main underlying and
 * stores them in the workflow extension's quick-alert collection. Both handlers check the same
 * prerequisites first: a context with options, a main underlying, and an extension whose manager
 * holds a quick-alert collection. For each qualifying option they obtain a fresh item from
 * CreateAlertItem, fill in its condition and action, activate it, and store it by its ID.
 * LoadQuickAlerts then refreshes the panel.
 */
using System;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : global::IxroLio.UI.AbstractPartControl
    {
        internal sealed partial class WorkflowGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            /// <summary>
            /// Builds strike-crossing alerts, but only for calls whose strike is above the
            /// underlying's last price and puts whose strike is below it.
            /// </summary>
            public void ExecuteWorkflow(object sender, EventArgs e)
            {
                // If any prerequisite is missing, the handler returns without creating or
                // reloading anything.
                if (this.strategyContext == null || this.strategyContext.Options == null)
                {
                    return;
                }

                Underlying underlying = strategyContext.MainUnderlying;
                if (underlying == null)
                {
                    return;
                }

                WorkflowExtension extension = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null)
                {
                    return;
                }

                bool alertsAdded = false;
                foreach (Option option in strategyContext.Options)
                {
                    if (option == null)
                    {
                        continue;
                    }

                    // An option is skipped only when DaysToExpire is -1 or lower, so an option
                    // with zero days left still gets an alert.
                    if (option.DaysToExpire <= -1d)
                    {
                        continue;
                    }

                    WorkflowOperator alertOperator;
                    string newLineReplacement;
                    string marker;
                    string markerReplacement;
                    // Example: with the underlying last at 100, a call at strike 110 gets a
                    // Greater alert and a put at strike 90 gets a Less alert. A call at 100 or a
                    // put at 100 is skipped.
                    if (option.Series == OptionSeries.CALL)
                    {
                        if (!(option.Strike > underlying.Last))
                        {
                            continue;
                        }

                        alertOperator = WorkflowOperator.Greater;
                        // The three strings used below to reformat the alert text are picked
                        // separately for each series.
                        newLineReplacement = HedgeSettingsPanel.DecryptString(1272593944, 6, typeof(GallalorImportPhysical.ႰႰႼႰ));
                        marker = ItemPickerForm.LookUpString(null, 1379918205, null, 8);
                        markerReplacement = HedgeSettingsPanel.DecryptString(1272593950, 0, typeof(StrategyPartControl.WorkflowGridPanel.ItemHolderJ));
                    }
                    else if (option.Series == OptionSeries.PUT)
                    {
                        if (!(option.Strike < underlying.Last))
                        {
                            continue;
                        }

                        alertOperator = WorkflowOperator.Less;
                        newLineReplacement = HedgeSettingsPanel.DecryptString(1272593949, 3, typeof(StrategyPartControl.DelegateCache));
                        marker = ItemPickerForm.LookUpString(null, 1379918193, null, 4);
                        markerReplacement = HedgeSettingsPanel.DecryptString(1272593947, 5, typeof(StrategyPartControl.WorkflowGridPanel.ItemHolderH));
                    }
                    else
                    {
                        continue;
                    }

                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound action;
                    // CreateAlertItem hands back the item together with its condition and its
                    // text-and-sound action. If either part is null, the item is dropped and never
                    // stored.
                    WorkflowItem alert = CreateAlertItem(out condition, out action);
                    if (condition == null || action == null)
                    {
                        continue;
                    }

                    // The condition compares the underlying's Last with the option's Strike. Each
                    // operand points at its own security ID, so the alert fires when the
                    // underlying price moves past the strike.
                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    condition.Operand1.SourceSecurityID = underlying.ID;
                    condition.Operator = alertOperator;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                    condition.Operand2.SourceSecurityID = option.ID;

                    // The message is the condition's own text, with line breaks replaced, the
                    // marker swapped and the ends trimmed, so it always describes the condition
                    // that triggered it.
                    action.Text = condition.ToString().Replace(Environment.NewLine, newLineReplacement).Replace(marker, markerReplacement).Trim();
                    action.SendEmail = true;
                    alert.Active = true;
                    // The update delegate returns the new item, so any entry already stored under
                    // the same ID is replaced.
                    extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
                    alertsAdded = true;
                }

                // The panel is reloaded once after the loop, and only if at least one alert was
                // stored.
                if (alertsAdded)
                {
                    this.LoadQuickAlerts();
                }
            }

            /// <summary>
            /// Builds alerts on each option's break-even point rather than its strike. Disposed
            /// options are skipped as well.
            /// </summary>
            public void ExecuteWorkflowAlerts(object sender, EventArgs e)
            {
                if (this.strategyContext == null || this.strategyContext.Options == null)
                {
                    return;
                }

                Underlying underlying = strategyContext.MainUnderlying;
                if (underlying == null)
                {
                    return;
                }

                WorkflowExtension extension = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null)
                {
                    return;
                }

                foreach (Option option in strategyContext.Options)
                {
                    if (option == null || option.IsDisposed)
                    {
                        continue;
                    }

                    // Only an exact zero for DaysToExpire is skipped here, so negative values
                    // still produce an alert.
                    if (option.DaysToExpire == 0d)
                    {
                        continue;
                    }

                    double breakEven = option.BreakEvenPoint;
                    // No positive double is smaller than double.Epsilon, so this check rejects
                    // only a break-even of zero, along with NaN and infinite values.
                    if (double.IsNaN(breakEven) || double.IsInfinity(breakEven) || Math.Abs(breakEven) < double.Epsilon)
                    {
                        continue;
                    }

                    // Example: with the underlying last at 100, a break-even of 105 gives
                    // GreaterEqual and 95 gives LessEqual. A break-even equal to 100 keeps
                    // LessEqual.
                    WorkflowOperator alertOperator = WorkflowOperator.LessEqual;
                    if (breakEven > underlying.Last)
                    {
                        alertOperator = WorkflowOperator.GreaterEqual;
                    }

                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound action;
                    WorkflowItem alert = CreateAlertItem(out condition, out action);
                    if (condition == null || action == null)
                    {
                        continue;
                    }

                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    condition.Operand1.SourceSecurityID = underlying.ID;
                    condition.Operator = alertOperator;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.BreakEvenPoint));
                    condition.Operand2.SourceSecurityID = option.ID;

                    action.Text = condition.ToString()
                        .Replace(Environment.NewLine, HedgeSettingsPanel.DecryptString(1272593944, 6, typeof(PortfolioChartPanel.PercentHolder)))
                        .Replace(ItemPickerForm.LookUpString(null, 1379918194, null, 7), HedgeSettingsPanel.DecryptString(1272593948, 2, typeof(PortfolioSettingsForm)))
                        .Trim();
                    action.SendEmail = true;
                    alert.Active = true;
                    extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
                    // Here the panel is reloaded inside the loop, once after every stored alert.
                    this.LoadQuickAlerts();
                }
            }
        }
    }
}
