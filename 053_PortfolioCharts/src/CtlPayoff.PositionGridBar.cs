/*
 * Turns option positions in the grid's context into price alerts in the workflow manager's
 * quick-alert collection. ApplyWorkflowsToOptions takes short calls whose strike is above the
 * underlying's last price and short puts whose strike is below it, and makes an alert that
 * compares the underlying's Last with the option's Strike. ApplyPriceWorkflows takes each non-zero
 * position with a usable break-even point and compares Last with that break-even instead. Both get
 * an empty alert from CreateAlertFromGrid, fill in its condition and message, turn on email, store
 * it by alert ID and then reload the alert rows.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using galdaLio;
using DataFeed;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
	internal sealed partial class GridPartControl : AbstractPartControl
	{
		#region GridPanel

		internal sealed partial class AlertGridPanel : GridPanel
		{
			#region Workflow
			public void ApplyWorkflowsToOptions(object sender, EventArgs eventArgs)
			{
				if (host.Context == null || host.Context.Options == null) return;

				object underlying = host.Context.MainUnderlying;
				// The casts to Underlying and Security further down rely on this type check
				// passing.
				if (!(underlying is Underlying)) return;
				
				WorkflowExtension extension = (host.Context.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension);
				if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null) return;

				bool success = false;

				//************ Adding an alert for all short options...
				foreach (Option option in host.Context.Options)
				{
					object option1 = option;
					

					if (option1 == null) continue;

					// Only short positions go on: a quantity of -2 passes, while 0 or any long
					// quantity is skipped.
					if (option.Quantity > -1) continue;

					if (option.Series == OptionSeries.CALL)
					{
						// A call gets an alert only when its strike is above the current price.
						// For example, strike 110 with Last at 100 gives an alert that fires when
						// Last goes above 110.
						if (!(option.Strike > ((Underlying)underlying).Last)) continue;

						// Adding an alert for this option
						WorkflowCondition condition;
						ExecWorkflowTextAndSound executor;
						WorkflowItem alert = CreateAlertFromGrid(out condition, out executor);
						// If CreateAlertFromGrid gives no condition or executor, the option is
						// skipped and nothing is stored for it.
						if (condition == null || executor == null) continue;

						condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
						condition.Operand1.SourceSecurityID = ((Security)underlying).ID;
						condition.Operator = WorkflowOperator.Greater;
						condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
						condition.Operand2.SourceSecurityID = option.ID;
						// The message is the condition's own text put on one line, with the colon
						// after the resource label removed.
						executor.Text = condition.ToString().Replace(Environment.NewLine, " ").Replace(IxroLio.Portfolio.Resources.Workflow.AlertUnderlyingExpired + ":", IxroLio.Portfolio.Resources.Workflow.AlertUnderlyingExpired).Trim();

						executor.SendEmail = true;
						alert.Active = true;

						// The update delegate returns the new alert, so an entry that already has
						// this ID is replaced.
						extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
						success = true;
					}
					else if (option.Series == OptionSeries.PUT)
					{
						// A put gets an alert only when its strike is below the current price. For
						// example, strike 90 with Last at 100 fires when Last drops below 90.
						if (!(option.Strike < ((Underlying)underlying).Last)) continue;

						// Adding an alert for this option
						WorkflowCondition condition;
						ExecWorkflowTextAndSound executor;
						WorkflowItem alert = CreateAlertFromGrid(out condition, out executor);
						if (condition == null || executor == null) continue;

						condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
						condition.Operand1.SourceSecurityID = ((Security)underlying).ID;
						condition.Operator = WorkflowOperator.Less;
						condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
						condition.Operand2.SourceSecurityID = option.ID;
						executor.Text = condition.ToString().Replace(Environment.NewLine, " ").Replace(IxroLio.Portfolio.Resources.Workflow.AlertUnderlyingCASHInflow + ":", IxroLio.Portfolio.Resources.Workflow.AlertUnderlyingCASHInflow).Trim();
						
						executor.SendEmail = true;
						alert.Active = true;

						extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
						success = true;
					}
				}

				// The rows are reloaded only when at least one alert was stored.
				if (success)
				{
					LoadAlertRows();
				}
			}

			public void ApplyPriceWorkflows(object sender, EventArgs eventArgs)
			{
				if (host.Context == null || host.Context.Options == null) return;

				// A missing or non-Underlying main security gives no price to compare against, so
				// no alerts are added.
				Underlying underlying = host.Context.MainUnderlying;
				if (underlying == null) return;

				var extension = host.Context.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
				if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null) return;

				foreach (Option option in host.Context.Options)
				{
					if (option == null) continue;

					if (option.IsDisposed) continue;

					// Long and short positions both get alerts; only flat positions are skipped.
					if (option.Quantity == 0) continue;

					double breakEven = option.BreakEvenPoint;
					if (double.IsNaN(breakEven) || double.IsInfinity(breakEven)) continue;

					// A break-even of zero is treated as having no value.
					if (Math.Abs(breakEven) < double.Epsilon) continue;

					WorkflowOperator conditionOperator = WorkflowOperator.LessEqual;
					// The direction depends on which side of the price the break-even sits.
					// Break-even 105 with Last at 100 uses GreaterEqual and fires when the price
					// rises to 105. Break-even 95, or one equal to Last, uses LessEqual.
					if (breakEven > underlying.Last)
					{
						conditionOperator = WorkflowOperator.GreaterEqual;
					}

					// adding alert
					WorkflowCondition condition;
					ExecWorkflowTextAndSound executor;
					WorkflowItem alert = CreateAlertFromGrid(out condition, out executor);
					if (condition == null || executor == null) continue;

					condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
					condition.Operand1.SourceSecurityID = underlying.ID;
					condition.Operator = conditionOperator;
					condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.BreakEvenPoint));
					condition.Operand2.SourceSecurityID = option.ID;
					executor.Text = condition.ToString().Replace(Environment.NewLine, " ").Replace(IxroLio.Portfolio.Resources.Workflow.AlertUnderlyingCASHInflow + ":", IxroLio.Portfolio.Resources.Workflow.AlertUnderlyingCASHInflow).Trim();
					
					executor.SendEmail = true;
					alert.Active = true;

					extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);

					// The rows are reloaded after each alert is stored, inside the loop.
					LoadAlertRows();
				}
			}
			#endregion
		}
		#endregion
	}
}
