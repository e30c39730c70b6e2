/*
 * Turns an option strategy's held positions into price alerts for the workflow engine. Each option
 * with at least one contract whose Delta passes the comparison with the underlying's DeltaDelta
 * gets an alert item comparing the underlying's price with that option's strike. The item is
 * stored in the manager's quick alerts, and the alert rows are reloaded once afterwards.
 */
namespace PortfolioCharts
{
    using galdaLio;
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
			/// Returns without changes when the context, its options, parent underlying, workflow
			/// extension, manager or quick-alert collection is missing.
			/// </summary>
			public void RunWorkflowActions(object sender, EventArgs e)
			{
				if (strategyContext == null)
					return;

				if (strategyContext.Options == null)
					return;

				Underlying uld = strategyContext.GetParent<Underlying>();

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

				// Set once any alert is stored, so the rows reload a single time after the loop,
				// and not at all if no option qualifies.
				bool toAsk = false;

				foreach (Option opt in strategyContext.Options)
				{
					if (opt == null)
						continue;

					//1 do if size of position is at least 1
					if (opt.PositionSize() < 1)
						continue;

					//2 calls below the underlying's level, puts above it
					WorkflowOperator conditionOperator;
					if (opt.Series == OptionSeries.CALL)
					{
						if (!(opt.Delta() < uld.DeltaDelta()))
							continue;

						// For a call, the alert condition reads: underlying PRC less than the
						// call's STRIKE.
						conditionOperator = WorkflowOperator.LT;
					}
					else if (opt.Series == OptionSeries.PUT)
					{
						if (!(opt.Delta() > uld.DeltaDelta()))
							continue;

						conditionOperator = WorkflowOperator.GT;
					}
					else
						continue;

					WorkflowCondition condition;
					ExecWorkflowTextAndSound execution;
					WorkflowItem item = ResolveWorkflowItem(out condition, out execution);

					// An option is skipped if either out value from ResolveWorkflowItem is null.
					if (condition == null)
						continue;

					if (execution == null)
						continue;

					condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.PRC));
					condition.Operand1.SourceSecurityID = uld.ID;

					condition.Operator = conditionOperator;

					condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.STRIKE));
					condition.Operand2.SourceSecurityID = opt.ID;

					// Newlines in the condition's text become spaces, so the alert text stays on
					// one line.
					execution.Text = condition.ToString().Replace(System.Environment.NewLine, " ").Replace("PRC", "PRC").Trim();

					execution.SendEmail = true;
					item.Active = true;

					// Keyed by item ID, so an existing entry with the same ID is replaced by this
					// item.
					wfs.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (k, r) => item);

					toAsk = true;
				} //foreach (Option opt in strategyContext.Options)

				if (toAsk)
					LoadWorkflowRows();
			}
		}
	}
}
