/*
 * Creates quick alerts for the in-the-money option legs of the current strategy. A call counts
 * when its strike is below the underlying's last price, and a put counts when its strike is above
 * it. For each such leg, the handler builds a condition comparing the underlying's Last with the
 * option's Strike and attaches a text-and-sound executor that also sends email. It then stores the
 * alert in the workflow manager's QuickAlerts and reloads the grid only if at least one alert was
 * stored.
 */
using System;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;

namespace PortfolioCharts
{
	internal sealed partial class StrategyPartControl : AbstractPartControl
	{
		internal sealed partial class WorkflowGridPanel : GridPanel
		{
			public void HandleAlertRefresh(object m, EventArgs s)
			{
				// If the context, options, underlying, workflow extension, manager or alert
				// collection is missing, the handler returns without changing anything.
				if (strategyContext == null) return;

				if (strategyContext.Options == null) return;

				var underlying = strategyContext.MainUnderlying;
				if (underlying == null) return;

				var by = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
				if (by == null) return;

				if (by.Manager == null) return;

				if (by.Manager.QuickAlerts == null) return;

				var added = false;

				foreach (var option in strategyContext.Options)
				{
					if (option == null) continue;

					// Legs with a quantity below one, including zero and negative quantities, get
					// no alert.
					if (option.Quantity < 1d) continue;

					// Example: with the underlying's Last at 105 and a call strike of 100, the
					// alert fires once Last drops below 100.
					if (option.Series == OptionSeries.CALL && option.Strike < underlying.Last)
					{
						WorkflowCondition condition;
						ExecWorkflowTextAndSound executor;
						var alert = CreateAlertItem(out condition, out executor);
						// A failed creation skips this option entirely, so the put check below is
						// not reached for it either.
						if (condition == null) continue;
						if (executor == null) continue;

						condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
						condition.Operand1.SourceSecurityID = underlying.ID;
						condition.Operator = WorkflowOperator.Less;
						condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
						condition.Operand2.SourceSecurityID = option.ID;
						// The executor text is the condition's own string form with line breaks
						// replaced, then trimmed.
						executor.Text = condition.ToString().Replace(Environment.NewLine, "<text 1>").Replace("<text 2>", "<text 3>").Trim();
						executor.SendEmail = true;
						// The alert is activated and then stored under its ID, and any entry
						// already under that ID is replaced by this one.
						alert.Active = true;
						by.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
						added = true;
					}

					// This mirrors the call case: with Last at 95 and a put strike of 100, the
					// alert fires once Last rises above 100.
					if (option.Series == OptionSeries.PUT && option.Strike > underlying.Last)
					{
						WorkflowCondition condition;
						ExecWorkflowTextAndSound executor;
						var alert = CreateAlertItem(out condition, out executor);
						if (condition == null) continue;
						if (executor == null) continue;

						condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
						condition.Operand1.SourceSecurityID = underlying.ID;
						condition.Operator = WorkflowOperator.Greater;
						condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
						condition.Operand2.SourceSecurityID = option.ID;
						executor.Text = condition.ToString().Replace(Environment.NewLine, "<text 3>").Replace("<text 4>", "<text 5>").Trim();
						executor.SendEmail = true;
						alert.Active = true;
						by.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
						added = true;
					}
				}

				// The grid is refreshed only after an addition, so nothing reloads when no alert
				// was stored.
				if (added) LoadQuickAlerts();
			}
		}
	}
}
