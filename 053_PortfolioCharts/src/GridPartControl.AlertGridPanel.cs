/*
 * Builds quick alerts for out-of-the-money option positions in the host strategy and registers
 * them with the workflow manager. OnRunAlerts walks the strategy's options. For each call struck
 * above the underlying's last price, or put struck below it, it fills a condition from
 * CreateAlertFromGrid that compares the underlying's Last with the option's Strike. Each alert
 * gets e-mail text built from that condition, is made active and is stored in QuickAlerts under
 * its ID; the alert rows reload only if something was added.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using galdaLio;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Properties;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using galdaLio.Options;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
    {
		internal sealed partial class AlertGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			public void OnRunAlerts(object sender, EventArgs e)
			{
				WorkflowExtension extension;
				bool added;
				Option option;
				AlertItemHolder callHolder;
				WorkflowCondition callCondition;
				ExecWorkflowTextAndSound callAction;
				AlertStateHolder putHolder;
				WorkflowCondition putCondition;
				ExecWorkflowTextAndSound putAction;
				Underlying underlying;
				List<Option>.Enumerator enumerator;
				// A missing strategy, option list, main underlying, workflow extension, manager or
				// quick-alert store ends the handler without adding anything.
				if(host.Strategy == null || host.Strategy.Options == null)
					return;
				underlying = host.Strategy.MainUnderlying;
				if(underlying == null)
					return;
				extension = host.Strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
				if(extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null)
					return;
				added = false;
				enumerator = host.Strategy.Options.GetEnumerator();
				try
				{
					while(enumerator.MoveNext())
					{
						option = enumerator.Current;
						// Quantities below one are skipped, including zero, negative and
						// fractional ones such as 0.5.
						if(option == null || option.Quantity < 1d)
							continue;
						// Example: with underlying Last at 100, a call struck at 105 qualifies,
						// and its alert fires once Last reaches 105 or more; a call struck at 95
						// gets no alert.
						if(option.Series == OptionSeries.CALL && option.Strike > underlying.Last)
						{
							callHolder = new AlertItemHolder();
							callHolder.HeldItemSix = CreateAlertFromGrid(out callCondition, out callAction);
							// If CreateAlertFromGrid yields no condition or action, this option is
							// dropped; the put block could not apply to a call anyway.
							if(callCondition == null || callAction == null)
								continue;
							callCondition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
							callCondition.Operand1.SourceSecurityID = underlying.ID;
							callCondition.Operator = WorkflowOperator.GreaterEqual;
							callCondition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
							callCondition.Operand2.SourceSecurityID = option.ID;
							// The action text is the condition's text with line breaks and one
							// further substring replaced, then trimmed.
							callAction.Text = callCondition.ToString().Replace(Environment.NewLine, Resources.DecodeString(4, 1854806490, 14L)).Replace(ChartPartControl2.DecodeString(7, 1813049375, typeof(CashFlowChartPart), 13L), Resources.DecodeString(7, 1854806489, 9L)).Trim();
							callAction.SendEmail = true;
							callHolder.HeldItemSix.Active = true;
							// The holder's ResolveSix method is passed as the callback that
							// AddOrUpdate takes for an existing ID.
							extension.Manager.QuickAlerts.AddOrUpdate(callHolder.HeldItemSix.ID, callHolder.HeldItemSix, new Func<Guid, WorkflowItem, WorkflowItem>(callHolder.ResolveSix));
							added = true;
						}
						// Mirror case: with Last at 100, a put struck at 95 gets an alert that
						// fires when Last falls to 95 or below.
						if(option.Series == OptionSeries.PUT && option.Strike < underlying.Last)
						{
							putHolder = new AlertStateHolder();
							putHolder.HeldItemSeven = CreateAlertFromGrid(out putCondition, out putAction);
							if(putCondition == null || putAction == null)
								continue;
							putCondition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
							putCondition.Operand1.SourceSecurityID = underlying.ID;
							putCondition.Operator = WorkflowOperator.LessEqual;
							putCondition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
							putCondition.Operand2.SourceSecurityID = option.ID;
							putAction.Text = putCondition.ToString().Replace(Environment.NewLine, Resources.DecodeString(7, 1854806489, 7L)).Replace(ChartPartControl2.DecodeString(5, 1813049373, typeof(NewLineTypeMarker), 4L), Resources.DecodeString(0, 1854806494, 11L)).Trim();
							putAction.SendEmail = true;
							putHolder.HeldItemSeven.Active = true;
							extension.Manager.QuickAlerts.AddOrUpdate(putHolder.HeldItemSeven.ID, putHolder.HeldItemSeven, new Func<Guid, WorkflowItem, WorkflowItem>(putHolder.ResolveSeven));
							added = true;
						}
					}
				}
				finally
				{
					// The list enumerator is disposed even if building an alert throws.
					enumerator.Dispose();
				}
				// A run that adds no alert leaves the grid rows as they are.
				if(added)
					LoadAlertRows();
			}
		}
	}
}
