/*
 * Creates price alerts for the host strategy's option positions whose strike lies on the far side
 * of the underlying's last price. Each qualifying option gets a workflow item from
 * CreateAlertFromGrid. Its condition compares the underlying's Last with the option's Strike, and
 * it has email turned on. It is then stored in the workflow manager's QuickAlerts. Alert rows are
 * reloaded only when at least one alert was stored.
 */
using System;
using galdaLio;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Properties;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using galdaLio.Options;

namespace PortfolioCharts
{
	internal sealed partial class GridPartControl : AbstractPartControl
	{
		internal sealed partial class AlertGridPanel : GridPanel
		{
			public void HandleAlertUpdate(object sender, EventArgs e)
			{
				if (host.Strategy == null || host.Strategy.Options == null)
				{
					return;
				}
				Underlying underlying = host.Strategy.MainUnderlying;
				if (underlying == null)
				{
					return;
				}
				// Without the workflow extension, its manager and its QuickAlerts collection there
				// is nowhere to store alerts, so the handler does nothing.
				WorkflowExtension workflowExtension = host.Strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
				if (workflowExtension == null || workflowExtension.Manager == null || workflowExtension.Manager.QuickAlerts == null)
				{
					return;
				}
				bool flag = false;
				foreach (Security security in host.Strategy.Options)
				{
					Option option = security as Option;
					if (option == null)
					{
						continue;
					}
					// Skips fractional, zero and negative quantities, so only held positions of at
					// least one unit get alerts.
					if (option.Quantity < 1.0)
					{
						continue;
					}
					// A call struck at 100 with the underlying at 105 gets an alert that fires
					// once Last drops back to 100 or below.
					if (option.Series == OptionSeries.CALL && option.Strike < underlying.Last)
					{
						WorkflowCondition condition;
						ExecWorkflowTextAndSound executor;
						WorkflowItem alert = CreateAlertFromGrid(out condition, out executor);
						if (condition == null || executor == null)
						{
							continue;
						}
						condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
						condition.Operand1.SourceSecurityID = underlying.ID;
						condition.Operator = WorkflowOperator.LessEqual;
						condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
						condition.Operand2.SourceSecurityID = option.ID;
						// The alert text is the condition's own string with newlines and one other
						// substring replaced, then trimmed.
						executor.Text = condition.ToString().Replace(Environment.NewLine, Resources.DecodeString(1, 1854806495, 10L)).Replace(ChartPartControl2.DecodeString(7, 1813049375, typeof(PortfolioSettingsPanel), 12L), Resources.DecodeString(8, 1854806486, 3L)).Trim();
						executor.SendEmail = true;
						alert.Active = true;
						// Keyed by the alert's ID, so an entry with the same ID is replaced rather
						// than duplicated.
						workflowExtension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
						flag = true;
					}
					// A put struck at 100 with the underlying at 95 gets an alert that fires once
					// Last rises to 100 or above.
					if (option.Series == OptionSeries.PUT && option.Strike > underlying.Last)
					{
						WorkflowCondition condition;
						ExecWorkflowTextAndSound executor;
						WorkflowItem alert = CreateAlertFromGrid(out condition, out executor);
						if (condition == null || executor == null)
						{
							continue;
						}
						condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
						condition.Operand1.SourceSecurityID = underlying.ID;
						condition.Operator = WorkflowOperator.GreaterEqual;
						condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
						condition.Operand2.SourceSecurityID = option.ID;
						executor.Text = condition.ToString().Replace(Environment.NewLine, Resources.DecodeString(1, 1854806495, 10L)).Replace(ChartPartControl2.DecodeString(4, 1813049372, typeof(PortfolioChartControl.ChartDataState), 2L), Resources.DecodeString(6, 1854806488, 0L)).Trim();
						executor.SendEmail = true;
						alert.Active = true;
						workflowExtension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
						flag = true;
					}
				}
				if (flag)
				{
					LoadAlertRows();
				}
			}
		}
	}
}
