/*
 * Builds price alerts for the current strategy and stores them in the workflow extension's
 * quick-alert collection. Both handlers read the strategy context from contextSource and give up
 * silently if the context, the main underlying or the alert collection is missing. Each alert is
 * made by CreateAlertItem and gets a condition, email-enabled display text and active status. The
 * item is stored by its ID, and the grid reloads through LoadQuickAlerts only when at least one
 * alert was stored.
 */
using galdaLio;
using DataFeed;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using System;
using galdaLio.Options;

namespace PortfolioCharts
{
	internal sealed partial class AlertsPartControl : IxroLio.UI.AbstractPartControl
	{
		#region Private Classes

		internal sealed partial class AlertGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			/// <summary>
			/// Adds one alert per short in-the-money option: each compares the underlying's last
			/// price with that option's strike.
			/// </summary>
			public void ProcessOptionAlerts(object sender, EventArgs e)
			{
				if (contextSource.strategyContext == null) return;

				if (contextSource.strategyContext.Options == null) return;

				Security security = contextSource.strategyContext.MainUnderlying;
				// The price comparisons below use this security's LastPrice, so the handler stops
				// unless it is an Underlying.
				if (!(security is Underlying)) return;

				WorkflowExtension wfx = contextSource.strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
				if (wfx?.Manager?.QuickAlerts == null) return;

				bool added = false;

				foreach (Option option in contextSource.strategyContext.Options)
				{
					if (option == null) continue;

					// Only quantities of -1 or lower pass, so -2 is processed while 0, 1 and -0.5
					// are skipped.
					if (option.Quantity > -1d) continue;

					// A call counts here when its strike is below the last price, for example
					// strike 95 with price 100. Its alert fires once the price falls to 95 or
					// lower.
					if (option.Series == OptionSeries.CALL && option.Strike < security.LastPrice)
					{
						WorkflowCondition quickAlert;
						ExecWorkflowTextAndSound action;

						WorkflowItem verificationItem = CreateAlertItem(out quickAlert, out action);
						// A failed creation skips only this option; the loop goes on.
						if (quickAlert == null || action == null) continue;

						quickAlert.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.LastPrice));
						quickAlert.Operand1.SourceSecurityID = security.ID;
						quickAlert.Operator = WorkflowOperator.LesserOrEqual;
						quickAlert.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
						quickAlert.Operand2.SourceSecurityID = option.ID;

						// The condition's text is flattened to a single line, the literal token is
						// removed, and the ends are trimmed.
						action.Text = quickAlert.ToString().Replace(Environment.NewLine, " ").Replace("ExpressionAsText", "").Trim();

						action.SendEmail = true;

						verificationItem.Active = true;

						// If the ID already exists, the update delegate replaces the stored entry
						// with this new item.
						wfx.Manager.QuickAlerts.AddOrUpdate(verificationItem.ID, verificationItem, (id, existing) => verificationItem);

						added = true;
					}
					else if (option.Series == OptionSeries.PUT && option.Strike > security.LastPrice)
					{
						// A put counts when its strike is above the last price, for example strike
						// 105 with price 100. Its alert fires once the price rises to 105 or
						// higher.
						WorkflowCondition quickAlert;
						ExecWorkflowTextAndSound action;

						WorkflowItem verificationItem = CreateAlertItem(out quickAlert, out action);
						if (quickAlert == null || action == null) continue;

						quickAlert.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.LastPrice));
						quickAlert.Operand1.SourceSecurityID = security.ID;
						quickAlert.Operator = WorkflowOperator.GreaterOrEqual;
						quickAlert.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
						quickAlert.Operand2.SourceSecurityID = option.ID;

						action.Text = quickAlert.ToString().Replace(Environment.NewLine, " ").Replace("ExpressionAsText", "").Trim();

						action.SendEmail = true;

						verificationItem.Active = true;

						wfx.Manager.QuickAlerts.AddOrUpdate(verificationItem.ID, verificationItem, (id, existing) => verificationItem);

						added = true;
					}
				}

				// Reloading only after additions avoids refreshing the grid when nothing changed.
				if (added)
				{
					LoadQuickAlerts();
				}

			}


			/// <summary>
			/// Adds alerts for the underlying's price crossing the strategy's downside and upside
			/// break-even levels.
			/// </summary>
			public void ProcessUnderlyingAlerts(object sender, EventArgs e)
			{
				if (contextSource.strategyContext == null) return;

				Underlying underlying = contextSource.strategyContext.MainUnderlying as Underlying;
				if (underlying == null) return;

				WorkflowExtension wfx = contextSource.strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
				if (wfx?.Manager?.QuickAlerts == null) return;

				bool added = false;

				// NaN, infinite, zero and negative break-evens are skipped. The strict comparison
				// with double.Epsilon also rejects the smallest positive double.
				if (!double.IsNaN(contextSource.strategyContext.DownsideBreakEven)
					&& !double.IsInfinity(contextSource.strategyContext.DownsideBreakEven)
					&& contextSource.strategyContext.DownsideBreakEven > double.Epsilon)
				{
					WorkflowCondition quickAlert;
					ExecWorkflowTextAndSound action;

					WorkflowItem verificationItem = CreateAlertItem(out quickAlert, out action);
					// Here a failed creation returns from the whole handler, not only this block.
					if (quickAlert == null || action == null) return;

					quickAlert.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.LastPrice));
					quickAlert.Operand1.SourceSecurityID = underlying.ID;
					quickAlert.Operator = WorkflowOperator.LesserThan;
					// The right-hand side is a StrategyContext property with no SourceSecurityID
					// set, unlike the option alerts.
					quickAlert.Operand2.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.DownsideBreakEven));

					action.Text = quickAlert.ToString().Replace(Environment.NewLine, " ").Replace("ExpressionAsText", "").Trim();

					action.SendEmail = true;

					verificationItem.Active = true;

					wfx.Manager.QuickAlerts.AddOrUpdate(verificationItem.ID, verificationItem, (id, existing) => verificationItem);
					added = true;
				}

				// The upside check is independent of the downside one, so one handler run can add
				// zero, one or two alerts.
				if (!double.IsNaN(contextSource.strategyContext.UpsideBreakEven)
					&& !double.IsInfinity(contextSource.strategyContext.UpsideBreakEven)
					&& contextSource.strategyContext.UpsideBreakEven > double.Epsilon)
				{
					WorkflowCondition quickAlert;
					ExecWorkflowTextAndSound action;

					WorkflowItem verificationItem = CreateAlertItem(out quickAlert, out action);
					if (quickAlert == null || action == null) return;

					quickAlert.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.LastPrice));
					quickAlert.Operand1.SourceSecurityID = underlying.ID;
					// The condition is strict, so it fires only once the price is above the upside
					// break-even, not when it equals it.
					quickAlert.Operator = WorkflowOperator.GreaterThan;
					quickAlert.Operand2.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.UpsideBreakEven));

					action.Text = quickAlert.ToString().Replace(Environment.NewLine, " ").Replace("ExpressionAsText", "").Trim();

					action.SendEmail = true;

					verificationItem.Active = true;

					wfx.Manager.QuickAlerts.AddOrUpdate(verificationItem.ID, verificationItem, (id, existing) => verificationItem);
					added = true;
				}

				if (added)
				{
					LoadQuickAlerts();
				}

			}
		}
		#endregion
	}
}
