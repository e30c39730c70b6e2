namespace PortfolioCharts
{
    using galdaLio;
    using galdaLio.Underlyings;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.UI;
    using IxroLio.Workflow;
    using IxroLio.Workflow.Executors;
    using System;
    using galdaLio.Options;

    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
		internal sealed partial class AlertGridPanel : GridPanel
		{
			/// <summary>
			/// Builds one active e-mail alert per qualifying held option and registers it in the
			/// manager's quick alerts; returns without change when the strategy, its options,
			/// underlying or workflow manager is absent.
			/// </summary>
			public void RunWorkflowActions(object sender, EventArgs e)
			{
				if (strategyContext == null)
					return;

				if (strategyContext.Options == null)
					return;

				Underlying uld = strategyContext.MainUnderlying;

				if (uld == null)
					return;

				//check workflow extension existance
				WorkflowExtension wfs = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
				if (wfs == null)
					return; 

				if (wfs.Manager == null)
					return;

				if  (wfs.Manager.QuickAlerts == null)
					return;

				bool toAsk = false;

				foreach (Option opt in strategyContext.Options)
				{
					if (opt == null)
						continue;

					//1 do if size of position is at least 1
					if (opt.Quantity < 1)
						continue;

					//2 calls below the underlying's level, puts above it
					WorkflowOperator conditionOperator;
					if (opt.Series == OptionSeries.CALL)
					{
						// A call qualifies only when its strike is strictly below the underlying's
						// last price; an equal value is skipped.
						if (!(opt.Strike < uld.Last))
							continue;

						conditionOperator = WorkflowOperator.Less;
					}
					else if (opt.Series == OptionSeries.PUT)
					{
						if (!(opt.Strike > uld.Last))
							continue;

						conditionOperator = WorkflowOperator.Greater;
					}
					else
						continue;

					WorkflowCondition condition;
					ExecWorkflowTextAndSound execution;
					WorkflowItem item = ResolveWorkflowItem(out condition, out execution);

					if (condition == null)
						continue;

					if (execution == null)
						continue;

					condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
					condition.Operand1.SourceSecurityID = uld.ID;

					condition.Operator = conditionOperator;

					// The alert compares the underlying's price with the option's strike.
					condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
					condition.Operand2.SourceSecurityID = opt.ID;

					execution.Text = condition.ToString().Replace(System.Environment.NewLine, " ").Replace("PRC", "PRC").Trim();

					execution.SendEmail = true;
					item.Active = true;

					// Keyed by the item ID, so an existing entry with that ID is replaced by this
					// item rather than added again.
					wfs.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (k, r) => item);

					toAsk = true;
				} //foreach (Option opt in strategyContext.Options)

				// The list is reloaded only when at least one alert was registered.
				if (toAsk)
					LoadWorkflowRows();
			}
		}
	}
}
