/*
 * Builds quick alert rules from the option positions of the current strategy, registers them with
 * the workflow manager, and reloads the alert grid rows. Both handlers first check that the
 * strategy context, its options, its main underlying, the workflow extension, its manager and the
 * quick alert store exist, and return silently otherwise. SaveAlertRules watches short
 * out-of-the-money options against their break-even points. RefreshAlertRules watches every
 * unexpired, nonzero position against its strike. Each alert compares the underlying's last price
 * with a property of one option, and its condition and executor come from ResolveWorkflowItem.
 */
using System;
using galdaLio;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using galdaLio.Options;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : GridPanel
        {
            public void SaveAlertRules(object sender, EventArgs e)
            {
                if (strategyContext == null)
                    return;

                if (strategyContext.Options == null)
                    return;

                Underlying underlying = strategyContext.MainUnderlying;
                if (underlying == null)
                    return;

                WorkflowExtension ext = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (ext == null)
                    return;

                if (ext.Manager == null)
                    return;

                if (ext.Manager.QuickAlerts == null)
                    return;

                // Set once any alert is stored, so the grid is reloaded at most once, after the
                // loop, and only when something was added.
                bool created = false;

                foreach (Security security in strategyContext.Options)
                {
                    Option option = security as Option;
                    if (option == null)
                        continue;

                    // Only short positions of at least one unit pass: a quantity of -2 goes on,
                    // while -0.5, 0 or 3 are skipped.
                    if (option.Quantity > -1d)
                        continue;

                    if (option.Series == OptionSeries.CALL)
                    {
                        // A call counts only when its strike is above the underlying's last price:
                        // with last at 100, strike 105 passes, and strike 100 or 95 is skipped; a
                        // NaN strike also fails the comparison and is skipped.
                        if (!(option.Strike > underlying.Last))
                            continue;

                        WorkflowCondition cond;
                        ExecWorkflowTextAndSound exec;
                        // ResolveWorkflowItem hands back the item together with its condition and
                        // its text-and-sound executor, and the option gets no alert if either of
                        // these is missing.
                        WorkflowItem qa = ResolveWorkflowItem(out cond, out exec);

                        if (cond == null)
                            continue;

                        if (exec == null)
                            continue;

                        // The condition reads as underlying Last greater than this option's
                        // break-even point, so it holds once the underlying rises above the call's
                        // break-even.
                        cond.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                        cond.Operand1.SourceSecurityID = underlying.ID;
                        cond.Operator = WorkflowOperator.Greater;
                        cond.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.BreakEvenPoint));
                        cond.Operand2.SourceSecurityID = option.ID;

                        // The alert text is the condition's text flattened to one line, with each
                        // "Current" expanded by extra wording; the alert also sends email and is
                        // switched on before it is stored.
                        exec.Text = cond.ToString().Replace(Environment.NewLine, "  ").Replace("Current", " has Current prie ").Trim();
                        exec.SendEmail = true;
                        qa.Active = true;

                        // The update delegate returns qa, so an entry already held under the same
                        // ID is replaced by this item.
                        ext.Manager.QuickAlerts.AddOrUpdate(qa.ID, qa, (id, _) => qa);
                        created = true;
                    }
                    else if (option.Series == OptionSeries.PUT)
                    {
                        // Mirror of the call case: the strike must lie below the underlying's last
                        // price, and the condition checks for Last less than break-even.
                        if (!(option.Strike < underlying.Last))
                            continue;

                        WorkflowCondition cond;
                        ExecWorkflowTextAndSound exec;
                        WorkflowItem qa = ResolveWorkflowItem(out cond, out exec);

                        if (cond == null)
                            continue;

                        if (exec == null)
                            continue;

                        cond.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                        cond.Operand1.SourceSecurityID = underlying.ID;
                        cond.Operator = WorkflowOperator.Less;
                        cond.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.BreakEvenPoint));
                        cond.Operand2.SourceSecurityID = option.ID;

                        exec.Text = cond.ToString().Replace(Environment.NewLine, "  ").Replace("Current", " has Current proce ").Trim();
                        exec.SendEmail = true;
                        qa.Active = true;

                        ext.Manager.QuickAlerts.AddOrUpdate(qa.ID, qa, (id, _) => qa);
                        created = true;
                    }
                }

                if (created)
                    LoadWorkflowRows();
            }

            public void RefreshAlertRules(object sender, EventArgs e)
            {
                if (strategyContext == null)
                    return;

                if (strategyContext.Options == null)
                    return;

                Underlying underlying = strategyContext.MainUnderlying;
                if (underlying == null)
                    return;

                WorkflowExtension ext = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (ext == null)
                    return;

                if (ext.Manager == null)
                    return;

                if (ext.Manager.QuickAlerts == null)
                    return;

                foreach (Option option in strategyContext.Options)
                {
                    if (option == null)
                        continue;

                    if (option.IsExpired)
                        continue;

                    // Unlike SaveAlertRules, both long and short positions of any size pass here;
                    // only flat positions are skipped.
                    if (option.Quantity == 0d)
                        continue;

                    double strike = option.Strike;
                    if (double.IsNaN(strike))
                        continue;

                    // A zero strike gives no alert, just as a NaN strike does.
                    if (Math.Abs(strike) < double.Epsilon)
                        continue;

                    // The operator points from the current price toward the strike: with last at
                    // 100, strike 110 gives GreaterEqual, while strike 90 or exactly 100 keeps
                    // LessEqual, so the condition holds once the underlying reaches the strike.
                    WorkflowOperator op = WorkflowOperator.LessEqual;
                    if (strike > underlying.Last)
                        op = WorkflowOperator.GreaterEqual;

                    WorkflowCondition cond;
                    ExecWorkflowTextAndSound exec;
                    WorkflowItem qa = ResolveWorkflowItem(out cond, out exec);

                    if (cond == null)
                        continue;

                    if (exec == null)
                        continue;

                    cond.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    cond.Operand1.SourceSecurityID = underlying.ID;
                    cond.Operator = op;
                    // Here the second operand is the option's Strike rather than its break-even
                    // point.
                    cond.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                    cond.Operand2.SourceSecurityID = option.ID;

                    exec.Text = cond.ToString().Replace(Environment.NewLine, "  ").Replace("Current", " has Current closeto ").Trim();
                    exec.SendEmail = true;
                    qa.Active = true;

                    ext.Manager.QuickAlerts.AddOrUpdate(qa.ID, qa, (id, _) => qa);
                    // Rows are reloaded after each stored alert, not once after the loop as in
                    // SaveAlertRules.
                    LoadWorkflowRows();
                }
            }
        }
    }
}
