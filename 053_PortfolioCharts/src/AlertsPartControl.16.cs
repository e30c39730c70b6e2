/*
 * Three menu-style handlers that each build one or more quick alerts for the current strategy and
 * register them with the strategy's workflow manager. Each handler walks the same chain (strategy
 * context, its WorkflowExtension, the manager, the QuickAlerts collection) and quietly returns if
 * any link is null. It then gets an alert from CreateAlertItem, fills in its condition and action,
 * and turns it on. The alert is stored under its ID and LoadQuickAlerts refreshes the grid. The
 * first two handlers set thresholds on the strategy's ProfitLoss, and the third compares the
 * underlying's last price with each option's strike.
 */
using System;
using calneVo;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : GridPanel
        {
            /// <summary>
            /// Adds an alert that fires once ProfitLoss reaches half the profit target.
            /// </summary>
            public void RunStrategyAlert(object sender, EventArgs e)
            {
                var strategy = contextSource.strategyContext;
                if (strategy is null)
                    return;
                var workflow = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (workflow is null)
                    return;
                if (workflow.Manager is null)
                    return;
                if (workflow.Manager.QuickAlerts is null)
                    return;

                // MaxProfit is used when it is finite and non-zero, even if negative; otherwise
                // NetPremium is the fallback, and only a strictly positive premium is kept.
                // Example: MaxProfit NaN and NetPremium 300 gives a target of 300, so the alert
                // fires at ProfitLoss >= 150.
                var target = strategy.MaxProfit;
                if (double.IsNaN(target) || double.IsInfinity(target) || Math.Abs(target) < double.Epsilon)
                {
                    target = strategy.NetPremium;
                    if (double.IsNaN(target) || double.IsInfinity(target) || target < double.Epsilon)
                        return;
                }

                // CreateAlertItem hands back the alert together with its condition and action; if
                // either is null, the handler adds nothing.
                var alert = CreateAlertItem(out var condition, out var action);
                if (condition is null || action is null)
                    return;
                condition.Left.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.ProfitLoss));
                condition.Operator = WorkflowOperator.GreaterOrEqual;
                condition.Right.SetFromProperty(new WorkflowOperandProperty(target / 2d));
                // Fills a format string from the resource lookup with the half-target amount,
                // shown in the strategy's currency symbol.
                action.Text = string.Format(ResourceLookup.ႥႠ('É', 8, typeof(RegionNames), 1188599639), (target / 2d).ToCurrencyString(strategy.CurrencySymbol));
                action.SendEmail = true;
                alert.Active = true;
                // Uses AddOrUpdate keyed on the alert ID, so an entry that already has this ID is
                // replaced by the new alert.
                workflow.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, old) => alert);
                LoadQuickAlerts();
            }

            /// <summary>
            /// Adds a stop-loss alert that fires when ProfitLoss falls to minus twice the target.
            /// The target is chosen with the same MaxProfit/NetPremium rule as RunStrategyAlert.
            /// </summary>
            public void RunUnderlyingAlert(object sender, EventArgs e)
            {
                var strategy = contextSource.strategyContext;
                if (strategy is null)
                    return;
                var workflow = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (workflow is null)
                    return;
                if (workflow.Manager is null)
                    return;
                if (workflow.Manager.QuickAlerts is null)
                    return;

                var target = strategy.MaxProfit;
                if (double.IsNaN(target) || double.IsInfinity(target) || Math.Abs(target) < double.Epsilon)
                {
                    target = strategy.NetPremium;
                    if (double.IsNaN(target) || double.IsInfinity(target) || target < double.Epsilon)
                        return;
                }
                // Example: a target of 400 gives a stop loss of -800. A negative MaxProfit of -100
                // gives +200.
                var stopLoss = -(target * 2d);

                var alert = CreateAlertItem(out var condition, out var action);
                if (condition is null || action is null)
                    return;
                condition.Left.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.ProfitLoss));
                condition.Operator = WorkflowOperator.LessOrEqual;
                condition.Right.SetFromProperty(new WorkflowOperandProperty(stopLoss));
                action.Text = string.Format(ResourceLookup.ႥႠ('Ð', 6, typeof(PayoffAnalysisControl.ChartState), 1188599653), stopLoss.ToCurrencyString(strategy.CurrencySymbol));
                action.SendEmail = true;
                alert.Active = true;
                workflow.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, old) => alert);
                LoadQuickAlerts();
            }

            /// <summary>
            /// Adds one alert per live option. Options that are null, disposed or have zero
            /// quantity are skipped, and so is any option whose condition or action is missing.
            /// </summary>
            public void RunOptionAlerts(object sender, EventArgs e)
            {
                var strategy = contextSource.strategyContext;
                if (strategy is null)
                    return;
                if (strategy.Options is null)
                    return;
                var underlying = strategy.MainUnderlying as Underlying;
                if (underlying is null)
                    return;
                var workflow = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (workflow is null)
                    return;
                if (workflow.Manager is null)
                    return;
                if (workflow.Manager.QuickAlerts is null)
                    return;

                foreach (var option in strategy.Options)
                {
                    if (option is null)
                        continue;
                    if (option.IsDisposed)
                        continue;
                    if (option.Quantity == 0d)
                        continue;

                    // The direction is chosen from where the strike sits now. Example: last price
                    // 100 and strike 105 gives Last >= Strike, while a strike of 95 or 100 gives
                    // Last <= Strike.
                    var comparison = WorkflowOperator.LessOrEqual;
                    if (option.Strike > underlying.LastPrice)
                        comparison = WorkflowOperator.GreaterOrEqual;

                    var alert = CreateAlertItem(out var condition, out var action);
                    if (condition is null || action is null)
                        continue;
                    // Both operands are live properties. Last is read from the underlying and
                    // Strike from the option, so the check follows later price changes rather than
                    // a fixed number.
                    condition.Left.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    condition.Left.SourceSecurityID = underlying.ID;
                    condition.Operator = comparison;
                    condition.Right.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                    condition.Right.SourceSecurityID = option.ID;
                    // The message comes from the condition's own text, with line breaks and one
                    // looked-up token swapped for looked-up replacements, then trimmed.
                    action.Text = condition.ToString()
                        .Replace(Environment.NewLine, ctlPortfolio.DecodeString(1494299972, null, '\u008D', 0))
                        .Replace(AlignmentHelper.ႠႰ(typeof(PortfolioChartControl.SortKeys), 10L, 5, 785070114), ctlPortfolio.DecodeString(1494299971, null, '<', 7))
                        .Trim();
                    action.SendEmail = true;
                    alert.Active = true;
                    workflow.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, old) => alert);
                    // The grid reloads after each alert is added, not once after the loop ends.
                    LoadQuickAlerts();
                }
            }
        }
    }
}
