/*
 * Builds quick alerts for the strategy shown by an alert grid panel and stores them in the
 * QuickAlerts collection of its workflow extension. Each handler gets the extension through
 * FindExtension and asks ResolveWorkflowItem for a workflow item, its condition and its
 * text-and-sound executor. It then fills in the condition and message, turns on email, activates
 * the item and stores it by ID. Two handlers set thresholds from the strategy's current delta. The
 * third adds one alert per live option, comparing the underlying's last price with the strike, and
 * LoadWorkflowRows then reloads the grid.
 */
using calneVo;
using beeHistoricalData;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using galdaLio.Analysis;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Payoff;
using IxroLio.Strategy;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Options;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : GridPanel
        {
            /// <summary>
            /// Alerts when delta rises above half its current value. It returns without changes
            /// when the context, extension, manager or QuickAlerts collection is null.
            /// </summary>
            public void RunContextWorkflowAction(object m, EventArgs n)
            {
                WorkflowExtension AlertExt;
                Double d;

                if (strategyContext == null)
                    return;

                AlertExt = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (AlertExt == null ||
                    AlertExt.Manager == null ||
                    AlertExt.Manager.QuickAlerts == null)
                    return;

                d = strategyContext.Delta;
                // NaN and infinity end the handler, as do positive values that round to zero, such
                // as 0.3 or 0.5. Values that round to 1 or more pass the first test. Zero and
                // negatives fail it, but pass the second test, since they are below
                // double.Epsilon.
                if (double.IsNaN(d) ||
                    double.IsInfinity(d) ||
                    Math.Round(d) < double.Epsilon)
                {
                    d = strategyContext.Delta;
                    if (double.IsNaN(d) ||
                        double.IsInfinity(d) ||
                        !(d < double.Epsilon))
                        return;
                }

                WorkflowCondition C;
                ExecWorkflowTextAndSound SoundExec;
                // The condition and executor come back through out parameters; if either is null,
                // nothing is stored.
                WorkflowItem I = ResolveWorkflowItem(out C, out SoundExec);
                if (C == null ||
                    SoundExec == null)
                    return;

                C.Operand1.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.Delta));
                C.Operator = WorkflowOperator.Greater;
                // The threshold is half of delta, so delta 10 gives Delta > 5 and delta -4 gives
                // Delta > -2.
                C.Operand2.SetFromProperty(new WorkflowOperandProperty(d / 2d));

                SoundExec.Text = string.Format("{0}", (d / 2d).ToCurrencyString(strategyContext.CurrencySymbol));
                SoundExec.SendEmail = true;
                I.Active = true;
                // Adds the item under its ID, or replaces an entry with the same ID, because the
                // update delegate returns I.
                AlertExt.Manager.QuickAlerts.AddOrUpdate(I.ID, I, (Id, Existing) => I);

                // Reloads the rows so the grid lists the stored alert.
                LoadWorkflowRows();
            }

            /// <summary>
            /// Uses the same guards and delta test as the handler above, but alerts when delta
            /// falls below minus twice the current delta.
            /// </summary>
            public void RunExtensionWorkflowAction(object m, EventArgs n)
            {
                WorkflowExtension AlertExt;
                Double d;

                if (strategyContext == null)
                    return;

                AlertExt = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (AlertExt == null ||
                    AlertExt.Manager == null ||
                    AlertExt.Manager.QuickAlerts == null)
                    return;

                d = strategyContext.Delta;
                if (double.IsNaN(d) ||
                    double.IsInfinity(d) ||
                    Math.Round(d) < double.Epsilon)
                {
                    d = strategyContext.Delta;
                    if (double.IsNaN(d) ||
                        double.IsInfinity(d) ||
                        !(d < double.Epsilon))
                        return;
                }

                // Delta 10 gives a limit of -20, so the condition reads Delta < -20; delta -3
                // gives Delta < 6.
                Double Limit = -(d * 2d);
                WorkflowCondition C;
                ExecWorkflowTextAndSound SoundExec;
                WorkflowItem I = ResolveWorkflowItem(out C, out SoundExec);
                if (C == null ||
                    SoundExec == null)
                    return;

                C.Operand1.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.Delta));
                C.Operator = WorkflowOperator.Less;
                C.Operand2.SetFromProperty(new WorkflowOperandProperty(Limit));

                // The message shows the limit formatted with the strategy's currency symbol.
                SoundExec.Text = string.Format("{0}", Limit.ToCurrencyString(strategyContext.CurrencySymbol));
                SoundExec.SendEmail = true;
                I.Active = true;
                AlertExt.Manager.QuickAlerts.AddOrUpdate(I.ID, I, (Id, Existing) => I);

                LoadWorkflowRows();
            }

            /// <summary>
            /// Adds one alert for each option that is not null, not expired and has a nonzero
            /// quantity. The alert tracks the underlying's last price against that option's strike.
            /// </summary>
            public void ApplyOptionWorkflows(object m, EventArgs n)
            {
                Underlying U;
                WorkflowExtension AlertExt;

                if (strategyContext == null ||
                    strategyContext.Options == null)
                    return;

                U = strategyContext.MainUnderlying;
                if (U == null)
                    return;

                AlertExt = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (AlertExt == null ||
                    AlertExt.Manager == null ||
                    AlertExt.Manager.QuickAlerts == null)
                    return;

                foreach (Option O in strategyContext.Options)
                {
                    if (O == null ||
                        O.IsExpired ||
                        O.Quantity == 0d)
                        continue;

                    // A strike above the last price picks Greater, so strike 110 against last 100
                    // gives Last > Strike. A strike at or below the last price keeps Less.
                    WorkflowOperator Op = WorkflowOperator.Less;
                    if (O.Strike > U.Last)
                        Op = WorkflowOperator.Greater;

                    WorkflowCondition C;
                    ExecWorkflowTextAndSound SoundExec;
                    WorkflowItem I = ResolveWorkflowItem(out C, out SoundExec);
                    if (C == null ||
                        SoundExec == null)
                        continue;

                    C.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    // SourceSecurityID makes Last read from the underlying and Strike read from
                    // the option.
                    C.Operand1.SourceSecurityID = U.ID;
                    C.Operator = Op;
                    C.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                    C.Operand2.SourceSecurityID = O.ID;

                    // The message is the condition's own text on one line: newlines become spaces,
                    // double spaces are shortened and the ends are trimmed.
                    SoundExec.Text = C.ToString().Replace(Environment.NewLine, " ").Replace("  ", " ").Trim();
                    SoundExec.SendEmail = true;
                    I.Active = true;
                    AlertExt.Manager.QuickAlerts.AddOrUpdate(I.ID, I, (Id, Existing) => I);

                    // Runs inside the loop, so the grid reloads after each stored option alert.
                    LoadWorkflowRows();
                }
            }
        }
    }
}
