/*
 * Creates quick alerts for the current strategy and refreshes the alert grid. AddOptionAlerts goes
 * through the strategy's short option positions and builds conditions that compare the
 * underlying's Last with each option's Strike. AddUnderlyingAlerts builds up to two conditions
 * that compare the underlying's Last with the strategy's downside and upside break-even. Both
 * methods first find the underlying and the strategy's WorkflowExtension and stop if its manager
 * or QuickAlerts is null. They then fill an item from ResolveWorkflowItem, activate it, store it
 * in QuickAlerts under its ID, and call LoadWorkflowRows once if they stored anything.
 */
using galdaLio;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using System;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Options;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioGridControl2 : AbstractPartControl
	{
		internal sealed partial class AlertGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			/// <summary>
			/// The signature matches EventHandler so the method can be attached to a menu or button
			/// event. It reads its inputs from strategyContext and not from its parameters.
			/// </summary>
			public void AddOptionAlerts(object m, EventArgs n)
			{
				// Each guard below ends the method quietly without an alert, so a missing context,
				// option list, underlying, extension, manager or QuickAlerts produces no change
				// and no grid reload.
				if (strategyContext == null)
				{
					return;
				}
				if (strategyContext.Options == null)
				{
					return;
				}
				Underlying underlying = CastHelper.GetUnderlying<StrategyContext>(strategyContext, 345, 368);
				if (underlying == null)
				{
					return;
				}
				WorkflowExtension workflowExtension = RenameDialog2.FindStrategyExtension<Type, StrategyContext>(strategyContext, typeof(WorkflowExtension), 224, 'Ø') as WorkflowExtension;
				if (!(workflowExtension is WorkflowExtension))
				{
					return;
				}
				if (HedgeSettingsForm.GetWorkflowManager<WorkflowExtension>(workflowExtension, '~', 75) == null)
				{
					return;
				}
				if (HedgeSettingsForm.GetWorkflowManager<WorkflowExtension>(workflowExtension, '\u0327', 786).QuickAlerts == null)
				{
					return;
				}

				// Set when at least one alert is stored, so the grid is reloaded once after the
				// loop and not once per option.
				bool flag = false;
				// Entries that are not Option instances are skipped, so non-option securities in
				// the list never produce alerts.
				foreach (Security security in strategyContext.Options)
				{
					if (!(security is Option))
					{
						continue;
					}
					Option option = (Option)security;
					// Only positions with quantity at or below -1 go on. For example, -2 and -1
					// continue, while -0.5 and 3 are skipped.
					if (StrategyHedgeForm.GetQuantity<Security>(option, 332, 269) > -1d)
					{
						continue;
					}

					if (SecurityImporterBase.GetOptionSeries<Option>(option, 523, 526) == OptionSeries.CALL)
					{
						// A call is used only when its GetOptionValue result is below the
						// underlying's last price. For example, 100 against a last price of 105
						// goes on, and 110 is skipped.
						if (!(PortfolioSettingsControl3.GetOptionValue<Option>(option, 1015, 958) < IxroLio.Portfolio.Resources.Import.GetLast<Security>(underlying, 186, 140)))
						{
							continue;
						}
						ItemHolderNu callHolder = new ItemHolderNu();
						WorkflowCondition callCondition;
						ExecWorkflowTextAndSound callExecutor;
						// ResolveWorkflowItem supplies the item together with its condition and
						// executor through out parameters. If either part is null, only this
						// option is skipped and the loop moves on.
						callHolder.Item = ResolveWorkflowItem(out callCondition, out callExecutor);
						if (callCondition == null || callExecutor == null)
						{
							continue;
						}
						// Operand 1 is set to the Last property of the underlying and operand 2 to
						// the Strike of this option, joined by Less. The alert therefore fires
						// when the underlying trades below the strike.
						JsonRestSerializer.SetOperandFromProperty<WorkflowOperand, WorkflowOperandProperty>(PortfolioColorPanel.GetOperand1<WorkflowCondition>(callCondition, 584, 532), new WorkflowOperandProperty(Security.Properties.Last), 614, 554);
						CurrencyRateEditor.SetSourceSecurityId<WorkflowOperand>(PortfolioColorPanel.GetOperand1<WorkflowCondition>(callCondition, 903, 987), IxroLio.Portfolio.Properties.Resources.GetID<Security>(underlying, 269, 'ũ'), 'Ǥ', 480);
						PortfolioAnalysisControl2.SetWorkflowOperator<WorkflowCondition>(callCondition, WorkflowOperator.Less, 286, 313);
						JsonRestSerializer.SetOperandFromProperty<WorkflowOperand, WorkflowOperandProperty>(PortfolioForm.GetOperand2<WorkflowCondition>(callCondition, 892, 775), new WorkflowOperandProperty(Security.Properties.Strike), 521, 581);
						CurrencyRateEditor.SetSourceSecurityId<WorkflowOperand>(PortfolioForm.GetOperand2<WorkflowCondition>(callCondition, 90, 33), IxroLio.Portfolio.Properties.Resources.GetID<Security>(option, 645, 'ˡ'), 'Ǧ', 482);
						// The executor's message is the condition's own text, with line breaks and
						// one further substring replaced, then trimmed.
						PortfolioAnalysisControl.ApplyWorkflowText<string, ExecWorkflowTextAndSound>(callExecutor, frmHedgeSettings.Trim<string>(ChartLegendHelpers.Replace<string, string, string>(ChartLegendHelpers.Replace<string, string, string>(PortfolioGridControl.ToText<object>(callCondition, 529, 533), PortfolioForm.GetNewLine(869, 799), ChartTextHelper.ႨႨ(13, 141280584, 5), 'ȟ', 633), PortfolioChartControl2.DecodeText(8, 975719125, null), ChartTextHelper.ႨႨ(3, 141280586, 7), 'ʱ', 727), 475, 400), 982, 'ξ');
						ExecutionHelper.SetSendEmail<ExecWorkflowTextAndSound>(callExecutor, true, 734, 683);
						GreeksSettingsPanel.SetWorkflowActive<WorkflowItem>(callHolder.Item, true, 74, 103);
						// Items are keyed by their ID. If the ID is already present, the holder's
						// GetItem delegate supplies the stored value.
						HedgeSettingsForm.GetWorkflowManager<WorkflowExtension>(workflowExtension, 'ǽ', 456).QuickAlerts.AddOrUpdate(CurrencyRateEditor.GetWorkflowItemId<WorkflowItem>(callHolder.Item, 'Ϗ', 'Ξ'), callHolder.Item, new Func<Guid, WorkflowItem, WorkflowItem>(callHolder.GetItem));
						// Set only after the item is stored, so a skipped option leaves the flag
						// unchanged.
						flag = true;
					}
					else if (SecurityImporterBase.GetOptionSeries<Option>(option, 324, 321) == OptionSeries.PUT)
					{
						// A put is the mirror case: it goes on only when its GetOptionValue result
						// is above the underlying's last price.
						if (!(PortfolioSettingsControl3.GetOptionValue<Option>(option, 287, 342) > IxroLio.Portfolio.Resources.Import.GetLast<Security>(underlying, 670, 680)))
						{
							continue;
						}
						ItemHolderXi putHolder = new ItemHolderXi();
						WorkflowCondition putCondition;
						ExecWorkflowTextAndSound putExecutor;
						putHolder.Item = ResolveWorkflowItem(out putCondition, out putExecutor);
						if (putCondition == null || putExecutor == null)
						{
							continue;
						}
						putCondition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
						putCondition.Operand1.SourceSecurityID = underlying.ID;
						// Greater makes the put alert fire when the underlying's Last rises above
						// this option's Strike.
						putCondition.Operator = WorkflowOperator.Greater;
						putCondition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
						putCondition.Operand2.SourceSecurityID = option.ID;
						// The message is built the same way as in the call branch: condition text
						// with replacements, then trimmed.
						putExecutor.Text = putCondition.ToString().Replace(Environment.NewLine, ChartTextHelper.ႨႨ(19, 141280589, 0)).Replace(PortfolioChartControl2.DecodeText(2, 975719135, null), ChartTextHelper.ႨႨ(14, 141280581, 8)).Trim();
						putExecutor.SendEmail = true;
						putHolder.Item.Active = true;
						// Stored under the item's ID like the call alert, with putHolder.GetItem
						// handling an existing entry.
						workflowExtension.Manager.QuickAlerts.AddOrUpdate(putHolder.Item.ID, putHolder.Item, new Func<Guid, WorkflowItem, WorkflowItem>(putHolder.GetItem));
						flag = true;
					}
				}

				// LoadWorkflowRows runs only when this call stored at least one alert.
				if (flag)
				{
					LoadWorkflowRows();
				}
			}

			/// <summary>
			/// Uses the same guards as AddOptionAlerts but does not need an option list, because
			/// both alerts here refer only to the underlying and strategy properties.
			/// </summary>
			public void AddUnderlyingAlerts(object m, EventArgs n)
			{
				if (strategyContext == null)
				{
					return;
				}
				Underlying underlying = CastHelper.GetUnderlying<StrategyContext>(strategyContext, 444, 405);
				if (underlying == null)
				{
					return;
				}
				WorkflowExtension workflowExtension = RenameDialog2.FindStrategyExtension<Type, StrategyContext>(strategyContext, typeof(WorkflowExtension), 1020, 'τ') as WorkflowExtension;
				if (!(workflowExtension is WorkflowExtension))
				{
					return;
				}
				if (HedgeSettingsForm.GetWorkflowManager<WorkflowExtension>(workflowExtension, 'ȱ', 516) == null)
				{
					return;
				}
				if (HedgeSettingsForm.GetWorkflowManager<WorkflowExtension>(workflowExtension, 'α', 900).QuickAlerts == null)
				{
					return;
				}

				bool flag = false;
				// The downside alert is built only when both ႠႠ checks on the downside break-even
				// return false and the value is strictly positive. Zero or negative break-evens
				// produce no alert.
				if (!ExecutionHelper.ႠႠ(KeyHelpers.GetDownsideBreakEven<StrategyContext>(strategyContext, 422, 'Ǐ'), 168, 193)
					&& !ExecutionHelper.ႠႠ(KeyHelpers.GetDownsideBreakEven<StrategyContext>(strategyContext, 443, 'ǒ'), 677, 719)
					&& KeyHelpers.GetDownsideBreakEven<StrategyContext>(strategyContext, 56, 'Q') > double.Epsilon)
				{
					ItemHolderOmicron downsideHolder = new ItemHolderOmicron();
					WorkflowCondition condition;
					ExecWorkflowTextAndSound executor;
					downsideHolder.Item = ResolveWorkflowItem(out condition, out executor);
					// Unlike the option loop, this returns. A null part here also skips the upside
					// alert and the grid reload, even though nothing has been stored yet.
					if (condition == null || executor == null)
					{
						return;
					}
					JsonRestSerializer.SetOperandFromProperty<WorkflowOperand, WorkflowOperandProperty>(PortfolioColorPanel.GetOperand1<WorkflowCondition>(condition, 605, 513), new WorkflowOperandProperty(Security.Properties.Last), 813, 865);
					CurrencyRateEditor.SetSourceSecurityId<WorkflowOperand>(PortfolioColorPanel.GetOperand1<WorkflowCondition>(condition, 957, 993), IxroLio.Portfolio.Properties.Resources.GetID<Security>(underlying, 589, 'ȩ'), 'U', 81);
					// LessEqual against the DownsideBreakEven property makes the alert fire once
					// the underlying's Last falls to or below the downside break-even.
					PortfolioAnalysisControl2.SetWorkflowOperator<WorkflowCondition>(condition, WorkflowOperator.LessEqual, 649, 686);
					JsonRestSerializer.SetOperandFromProperty<WorkflowOperand, WorkflowOperandProperty>(PortfolioForm.GetOperand2<WorkflowCondition>(condition, 712, 691), new WorkflowOperandProperty(StrategyContext.Properties.DownsideBreakEven), 738, 686);
					PortfolioAnalysisControl.ApplyWorkflowText<string, ExecWorkflowTextAndSound>(executor, frmHedgeSettings.Trim<string>(ChartLegendHelpers.Replace<string, string, string>(ChartLegendHelpers.Replace<string, string, string>(PortfolioGridControl.ToText<object>(condition, 75, 79), PortfolioForm.GetNewLine(627, 521), ChartTextHelper.ႨႨ(5, 141280590, 3), 'Ū', 268), PortfolioChartControl2.DecodeText(8, 975719125, null), ChartTextHelper.ႨႨ(19, 141280591, 2), 'ˈ', 686), 290, 361), 850, '\u033A');
					ExecutionHelper.SetSendEmail<ExecWorkflowTextAndSound>(executor, true, 550, 595);
					GreeksSettingsPanel.SetWorkflowActive<WorkflowItem>(downsideHolder.Item, true, 707, 750);
					HedgeSettingsForm.GetWorkflowManager<WorkflowExtension>(workflowExtension, '\u0369', 860).QuickAlerts.AddOrUpdate(CurrencyRateEditor.GetWorkflowItemId<WorkflowItem>(downsideHolder.Item, 'Ȯ', 'ɿ'), downsideHolder.Item, new Func<Guid, WorkflowItem, WorkflowItem>(downsideHolder.GetItem));
					flag = true;
				}

				// The upside alert depends on the risk value: it must not match the ႠႠ check and
				// must not be infinite, and UpsideBreakEven must also be strictly positive.
				if (!ExecutionHelper.ႠႠ(StrategyHedgeForm.GetRiskValue<StrategyContext>(strategyContext, 443, 506), 234, 131)
					&& !double.IsInfinity(StrategyHedgeForm.GetRiskValue<StrategyContext>(strategyContext, 322, 259))
					&& strategyContext.UpsideBreakEven > double.Epsilon)
				{
					ItemHolderPi upsideHolder = new ItemHolderPi();
					WorkflowCondition upsideCondition;
					ExecWorkflowTextAndSound upsideExecutor;
					upsideHolder.Item = ResolveWorkflowItem(out upsideCondition, out upsideExecutor);
					// A return here skips the reload below. An already stored downside alert then
					// stays in QuickAlerts, but the grid is not refreshed for it.
					if (upsideCondition == null || upsideExecutor == null)
					{
						return;
					}
					upsideCondition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
					upsideCondition.Operand1.SourceSecurityID = underlying.ID;
					// GreaterEqual against UpsideBreakEven makes the alert fire once the
					// underlying's Last reaches or exceeds the upside break-even.
					upsideCondition.Operator = WorkflowOperator.GreaterEqual;
					upsideCondition.Operand2.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.UpsideBreakEven));
					upsideExecutor.Text = upsideCondition.ToString().Replace(Environment.NewLine, ChartTextHelper.ႨႨ(6, 141280584, 5)).Replace(PortfolioChartControl2.DecodeText(3, 975719134, null), ChartTextHelper.ႨႨ(4, 141280584, 5)).Trim();
					upsideExecutor.SendEmail = true;
					upsideHolder.Item.Active = true;
					// When the ID already exists, this entry uses GetItemAndMask as its update
					// delegate rather than GetItem.
					workflowExtension.Manager.QuickAlerts.AddOrUpdate(upsideHolder.Item.ID, upsideHolder.Item, new Func<Guid, WorkflowItem, WorkflowItem>(upsideHolder.GetItemAndMask));
					flag = true;
				}

				// The grid is reloaded if either break-even alert was stored.
				if (flag)
				{
					LoadWorkflowRows();
				}
			}
		}
	}
}
