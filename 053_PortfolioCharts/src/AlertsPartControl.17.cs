/*
 * Builds price alerts from the option positions of the current strategy. Each held
 * out-of-the-money call gets an alert for when the underlying's last price rises above its strike,
 * and each held out-of-the-money put gets one for when it falls below. Every alert is stored in
 * the workflow extension's quick-alert collection, and the grid reloads once at the end if
 * anything was stored.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Schedule.Model;

using galdaLio;
using calneVo;
using beeUI;
using beeCorrelation;
using beeHistoricalData;
using elbeRen;
using galdaLio.Analysis;
using renlaVel;

using DataFeed;

using IxroLio.Workflow;
using IxroLio.UI;
using IxroLio.Tools;
using IxroLio.Payoff;
using IxroLio.Workflow.Executors;
using galdaLio.Options;

using PortfolioResources = IxroLio.Portfolio.Resources.Controls.ctlPortfolio;

namespace PortfolioCharts
{
    /// <summary>
    /// Implements a security analysis control.
    /// </summary>
    internal sealed partial class AlertsPartControl : AbstractPartControl
    {
        #region Option Chain

        internal sealed partial class AlertGridPanel : GridPanel
        {
            /// <summary>
            /// Has an event-handler signature, so it can be wired to a menu or button click;
            /// neither sender nor e is read.
            /// </summary>
            public void ApplyOptionAlerts(object sender, EventArgs e)
            {
                // Returns quietly when there is no strategy or it has no option list.
                if (contextSource.strategyContext == null || contextSource.strategyContext.Options == null) return; ;

                // A main underlying that is not an Underlying (including null) ends the method,
                // since every alert compares against its last price.
                var underlying = contextSource.strategyContext.MainUnderlying as Underlying;
                if (underlying == null) return;

                // Alerts are only created when the strategy has a WorkflowExtension attached;
                // otherwise nothing happens.
                if (contextSource.strategyContext.FindExtension(typeof(WorkflowExtension)) is WorkflowExtension extension)
                {
                    if (extension.Manager == null || extension.Manager.QuickAlerts == null) return;

                    bool added = false;
                    foreach (Option option in contextSource.strategyContext.Options)
                    {
                        if (option == null) continue;
                        // Skips flat and negative quantities, so only options held long produce
                        // alerts.
                        if (option.Quantity < 1) continue;

                        // For example, with the underlying last at 100, a call struck at 105
                        // qualifies and alerts when last exceeds 105. A call at 95 or at exactly
                        // 100 gets no alert.
                        if (option.Series == OptionSeries.CALL && option.Strike > underlying.Last)
                        {
                            WorkflowCondition condition;
                            ExecWorkflowTextAndSound executor;
                            WorkflowItem item = CreateAlertItem(out condition, out executor);
                            // If the factory does not supply both a condition and an executor,
                            // this option is skipped and the new item is never stored.
                            if (condition == null || executor == null) continue;

                            // The left side reads the underlying's Last and the right side reads
                            // this option's Strike, so the condition is re-evaluated as either
                            // price moves.
                            condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                            condition.Operand1.SourceSecurityID = underlying.ID;
                            condition.Operator = WorkflowOperator.GreaterThan;
                            condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                            condition.Operand2.SourceSecurityID = option.ID;

                            // The message is the condition's text with line breaks and one other
                            // substring replaced by resource strings, then trimmed.
                            executor.Text = condition.ToString().Replace(Environment.NewLine, PortfolioResources.GetString(1494299974, null, '+', 2)).Replace(AlignmentHelper.GetString(typeof(ExposureChartControl.GammaShift), 0L, 2, 785070117), PortfolioResources.GetString(1494299969, null, 'ö', 5)).Trim();
                            executor.SendEmail = true;
                            item.Active = true;

                            // Keyed by the item's ID, so an entry with the same ID is replaced
                            // rather than duplicated.
                            extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (id, existing) => item);
                            added = true;
                        }
                        else if (option.Series == OptionSeries.PUT && option.Strike < underlying.Last)
                        {
                            WorkflowCondition condition;
                            ExecWorkflowTextAndSound executor;
                            WorkflowItem item = CreateAlertItem(out condition, out executor);
                            if (condition == null || executor == null) continue;

                            condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                            condition.Operand1.SourceSecurityID = underlying.ID;
                            condition.Operator = WorkflowOperator.LessThan;
                            condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                            condition.Operand2.SourceSecurityID = option.ID;

                            executor.Text = condition.ToString().Replace(Environment.NewLine, PortfolioResources.GetString(1494299975, null, '^', 3)).Replace(AlignmentHelper.GetString(typeof(ChartDashboardControl), 8L, 8, 785070127), PortfolioResources.GetString(1494299970, null, '7', 6)).Trim();
                            executor.SendEmail = true;
                            item.Active = true;

                            extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (id, existing) => item);
                            added = true;
                        }
                    }

                    // Reloads once after the loop rather than per alert, and not at all when
                    // nothing qualified.
                    if (added) LoadQuickAlerts();
                }
            }
        }

        #endregion
    }

    #pragma warning restore 1591
}
