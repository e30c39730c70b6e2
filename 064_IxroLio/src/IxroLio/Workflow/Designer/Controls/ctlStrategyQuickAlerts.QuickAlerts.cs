/*
 * Builds quick email alerts for the current strategy from its underlying's last price, and adds
 * them to the QuickAlerts collection of the strategy's WorkflowExtension manager. Each handler
 * first resolves the user-defined underlying and that extension. It returns without changes if
 * either of them, the extension's manager or its QuickAlerts is null. Each alert comes from
 * CreateWorkflowItem, which returns the item and hands back its condition and text-and-sound
 * action through out parameters. The handlers fill the condition's operands and operator, set the
 * message, enable email, activate the item and store it, then set m_fullRedrawRequired.
 */
using System;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;
using IxroLio.Workflow.Executors;
using StrategyAlertEditors;

namespace IxroLio.Workflow.Designer.Controls
{
	public partial class ctlStrategyQuickAlerts : AbstractPartControl
	{
		/// <summary>
		/// Event handler that adds at most one alert per option. A call gets one when its
		/// GetOptionLevel value is below the underlying's last price, and a put when that value is
		/// above it; other options get none.
		/// </summary>
		private void AddOptionQuickAlerts(object m, EventArgs x)
		{
			// Declared up front because each CreateWorkflowItem call writes them through out
			// parameters, and they are reused on every loop iteration.
			WorkflowCondition workflowCondition = default(WorkflowCondition);
			ExecWorkflowTextAndSound execWorkflowTextAndSound = default(ExecWorkflowTextAndSound);
			// Both the strategy and its option list must exist; an empty list just means the loop
			// adds nothing.
			if (base.strategy == null || base.strategy.Options == null)
			{
				return;
			}
			// Every alert compares against this underlying's last price, so without it nothing can
			// be built.
			Underlying underlying = Resources.ctlConditionEditor.GetUserDefinedUnderlying<StrategyContext>(base.strategy, 754, '˃');
			if (underlying == null)
			{
				return;
			}
			WorkflowExtension workflowExtension = StrategyAlertPanel.FindStrategyExtension<StrategyContext, Type>(base.strategy, typeof(WorkflowExtension), 'Ö', 184) as WorkflowExtension;
			// The manager is fetched again for each check, and later again when storing, so each
			// access needs it non-null here.
			if (workflowExtension == null || StrategyAlertEditor.GetWorkflowManager<WorkflowExtension>(workflowExtension, 983, 962) == null || StrategyAlertEditor.GetWorkflowManager<WorkflowExtension>(workflowExtension, 980, 961).QuickAlerts == null)
			{
				return;
			}
			foreach (Option option in base.strategy.Options)
			{
				// Options whose last price is -1.0 or lower are skipped; any option with a
				// last price above -1.0 is checked for an alert.
				if (option == null || GetLastPrice<Security>(option, 414, 417) <= -1.0)
				{
					continue;
				}
				if (StrategyAlertPanel.GetOptionSeries<Option>(option, '˷', 651) == OptionSeries.CALL)
				{
					// Example: GetOptionLevel gives 100 and the underlying's last is 105; 100 <
					// 105, so the alert is built and fires once the underlying's last drops below
					// the option's strike. Equal values add no alert.
					if (!(Resources.frmEditStrategyAlert.GetOptionLevel<Option>(option, 299, 'ĉ') < GetLastPrice<Security>(underlying, 364, 300)))
					{
						continue;
					}
					// A new holder per qualifying option, so each option gets its own workflow
					// item.
					OptionPriceAlertHolder optionPriceAlertHolder = new OptionPriceAlertHolder();
					optionPriceAlertHolder.item = CreateWorkflowItem(out workflowCondition, out execWorkflowTextAndSound);
					// If the item could not supply both parts, only this option is skipped and the
					// loop moves on.
					if (workflowCondition == null || execWorkflowTextAndSound == null)
					{
						continue;
					}
					// This pair of calls points one operand at the underlying's Last price; the
					// pair after the operator points the other at this option's Strike, with Less
					// between them.
					StrategyAlertPanel.ApplyOperandProperty<WorkflowOperandProperty, WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(workflowCondition, 511, 'Ǿ'), new WorkflowOperandProperty(Security.Properties.Last), 373, 267);
					Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(workflowCondition, 837, '\u0344'), StrategyAlertEditor.GetSecurityId<Security>(underlying, 100, '\u0019'), 747, 697);
					Resources.ctlWorkflowProperties.SetConditionOperator<WorkflowCondition>(workflowCondition, WorkflowOperator.Less, 'n', '\a');
					StrategyAlertPanel.ApplyOperandProperty<WorkflowOperandProperty, WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(workflowCondition, 917, 'Η'), new WorkflowOperandProperty(Security.Properties.Strike), 505, 391);
					Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(workflowCondition, 745, '˫'), StrategyAlertEditor.GetSecurityId<Security>(option, 879, '̒'), 558, 636);
					// The message is the condition's text after two replacements and a cleaning
					// step, the same shape as the explicit Replace and Trim chain in the put
					// branch.
					frmEditStrategyAlert.SetTextAndSound<ExecWorkflowTextAndSound, string>(execWorkflowTextAndSound, Properties.Resources.CleanItemText<string>(StrategyAlertPanel.ReplaceText<string, string, string>(StrategyAlertPanel.ReplaceText<string, string, string>(Resources.ctlWorkflowProperties.ToText<object>(workflowCondition, 313, 381), StrategyAlertEditor.GetUserEmail(65, '\u0005'), Resources.frmEditStrategyAlert.DecodeString(null, 5, 1340963002), 658, 756), Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020164, 8), Resources.frmEditStrategyAlert.DecodeString(null, 3, 1340963004), 815, 841), 416, 418), 'ǫ', 435);
					frmEditStrategyAlert.SetSendEmail<ExecWorkflowTextAndSound>(execWorkflowTextAndSound, true, 215, 198);
					Resources.ctlFlowChartDesigner.SetItemActive<WorkflowItem>(optionPriceAlertHolder.item, true, 'Ã', 203);
					// Stored under the item's ID, with the holder's GetItem passed as the callback
					// used when that ID is already present.
					StrategyAlertEditor.GetWorkflowManager<WorkflowExtension>(workflowExtension, 635, 622).QuickAlerts.AddOrUpdate(Resources.frmEditStrategyAlert.GetItemId<WorkflowItem>(optionPriceAlertHolder.item, 'Ŕ', 316), optionPriceAlertHolder.item, optionPriceAlertHolder.GetItem);
					// Marks that a full redraw is needed after the collection changed.
					m_fullRedrawRequired = true;
				}
				else if (StrategyAlertPanel.GetOptionSeries<Option>(option, 'S', 47) == OptionSeries.PUT && Resources.frmEditStrategyAlert.GetOptionLevel<Option>(option, 546, 'Ȁ') > underlying.Last)
				{
					// Put case example: GetOptionLevel gives 100 and the underlying's last is 95,
					// so this alert watches for the underlying's last rising above the option's
					// strike.
					OptionAlertHolder optionAlertHolder = new OptionAlertHolder();
					optionAlertHolder.item = CreateWorkflowItem(out workflowCondition, out execWorkflowTextAndSound);
					if (workflowCondition == null || execWorkflowTextAndSound == null)
					{
						continue;
					}
					workflowCondition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
					workflowCondition.Operand1.SourceSecurityID = underlying.ID;
					// Greater here, against Less in the call branch, because a put qualifies when
					// its level sits above the underlying.
					workflowCondition.Operator = WorkflowOperator.Greater;
					workflowCondition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
					workflowCondition.Operand2.SourceSecurityID = option.ID;
					// Line breaks in the condition's text are replaced, one more fragment is
					// substituted, and the ends are trimmed, so the shown and emailed text is a
					// single line.
					execWorkflowTextAndSound.Text = workflowCondition.ToString().Replace(Environment.NewLine, Resources.frmEditStrategyAlert.DecodeString(null, 0, 1340963007)).Replace(Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020172, 0), Resources.frmEditStrategyAlert.DecodeString(null, 4, 1340963003)).Trim();
					execWorkflowTextAndSound.SendEmail = true;
					optionAlertHolder.item.Active = true;
					workflowExtension.Manager.QuickAlerts.AddOrUpdate(optionAlertHolder.item.ID, optionAlertHolder.item, optionAlertHolder.GetItem);
					m_fullRedrawRequired = true;
				}
			}
		}

		/// <summary>
		/// Event handler that adds up to two alerts: one for the underlying's last falling to the
		/// strategy's downside break-even, one for it rising to the upside break-even. Each has its
		/// own entry check.
		/// </summary>
		private void AddStrategyQuickAlerts(object m, EventArgs x)
		{
			WorkflowCondition workflowCondition = default(WorkflowCondition);
			ExecWorkflowTextAndSound execWorkflowTextAndSound = default(ExecWorkflowTextAndSound);
			// Unlike the option handler, the option list is not needed here.
			if (base.strategy == null)
			{
				return;
			}
			Underlying underlying = Resources.ctlConditionEditor.GetUserDefinedUnderlying<StrategyContext>(base.strategy, 780, '̽');
			if (underlying == null)
			{
				return;
			}
			WorkflowExtension workflowExtension = StrategyAlertPanel.FindStrategyExtension<StrategyContext, Type>(base.strategy, typeof(WorkflowExtension), 'Ϟ', 944) as WorkflowExtension;
			if (workflowExtension == null || StrategyAlertEditor.GetWorkflowManager<WorkflowExtension>(workflowExtension, 239, 250) == null || StrategyAlertEditor.GetWorkflowManager<WorkflowExtension>(workflowExtension, 942, 955).QuickAlerts == null)
			{
				return;
			}
			// The value must be a valid, finite number strictly above double.Epsilon, so zero and
			// negative values add no downside alert; for example 0.0 fails while 2.5 passes.
			if (!Resources.frmEditStrategyAlert.IsInvalidNumber(frmEditStrategyAlert.GetStrategyRiskValue<StrategyContext>(base.strategy, 756, '˨'), 'Σ', 'Ϟ') && !Resources.ctlConditionEditor.IsInfinite(frmEditStrategyAlert.GetStrategyRiskValue<StrategyContext>(base.strategy, 621, 'ɱ'), 175, '¨') && frmEditStrategyAlert.GetStrategyRiskValue<StrategyContext>(base.strategy, 732, 'ˀ') > double.Epsilon)
			{
				UnderlyingAlertHolder underlyingAlertHolder = new UnderlyingAlertHolder();
				underlyingAlertHolder.item = CreateWorkflowItem(out workflowCondition, out execWorkflowTextAndSound);
				// Returning here also skips the upside alert further down.
				if (workflowCondition == null || execWorkflowTextAndSound == null)
				{
					return;
				}
				StrategyAlertPanel.ApplyOperandProperty<WorkflowOperandProperty, WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(workflowCondition, 130, '\u0083'), new WorkflowOperandProperty(Security.Properties.Last), 687, 721);
				Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(workflowCondition, 584, 'ɉ'), StrategyAlertEditor.GetSecurityId<Security>(underlying, 152, 'å'), 457, 411);
				// LessEqual against DownsideBreakEven makes the alert fire when the underlying's
				// last reaches or drops below that break-even.
				Resources.ctlWorkflowProperties.SetConditionOperator<WorkflowCondition>(workflowCondition, WorkflowOperator.LessEqual, 'ǩ', 'ƀ');
				StrategyAlertPanel.ApplyOperandProperty<WorkflowOperandProperty, WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(workflowCondition, 445, 'ƿ'), new WorkflowOperandProperty(StrategyContext.Properties.DownsideBreakEven), 319, 321);
				frmEditStrategyAlert.SetTextAndSound<ExecWorkflowTextAndSound, string>(execWorkflowTextAndSound, Properties.Resources.CleanItemText<string>(StrategyAlertPanel.ReplaceText<string, string, string>(StrategyAlertPanel.ReplaceText<string, string, string>(Resources.ctlWorkflowProperties.ToText<object>(workflowCondition, 607, 539), StrategyAlertEditor.GetUserEmail(79, '\v'), Resources.frmEditStrategyAlert.DecodeString(null, 1, 1340963006), 466, 436), Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020172, 0), Resources.frmEditStrategyAlert.DecodeString(null, 4, 1340963003), 738, 644), 421, 423), '½', 229);
				frmEditStrategyAlert.SetSendEmail<ExecWorkflowTextAndSound>(execWorkflowTextAndSound, true, 96, 113);
				Resources.ctlFlowChartDesigner.SetItemActive<WorkflowItem>(underlyingAlertHolder.item, true, 'ƀ', 392);
				StrategyAlertEditor.GetWorkflowManager<WorkflowExtension>(workflowExtension, 564, 545).QuickAlerts.AddOrUpdate(Resources.frmEditStrategyAlert.GetItemId<WorkflowItem>(underlyingAlertHolder.item, 'ƀ', 488), underlyingAlertHolder.item, underlyingAlertHolder.GetItem);
				m_fullRedrawRequired = true;
			}
			// The upside alert is skipped when GetStrategyProfitTarget's value is not a valid
			// number, or UpsideBreakEven is infinite or not above double.Epsilon.
			if (Resources.frmEditStrategyAlert.IsInvalidNumber(Resources.ctlFlowChartDesigner.GetStrategyProfitTarget<StrategyContext>(base.strategy, 'Ɂ', 'ȫ'), '˳', 'ʎ') || double.IsInfinity(base.strategy.UpsideBreakEven) || !(base.strategy.UpsideBreakEven > double.Epsilon))
			{
				return;
			}
			StrategyAlertHolder strategyAlertHolder = new StrategyAlertHolder();
			strategyAlertHolder.item = CreateWorkflowItem(out workflowCondition, out execWorkflowTextAndSound);
			if (workflowCondition == null || execWorkflowTextAndSound == null)
			{
				return;
			}
			// Only the first operand is tied to a security, the underlying; the second reads the
			// strategy's UpsideBreakEven property.
			workflowCondition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
			workflowCondition.Operand1.SourceSecurityID = underlying.ID;
			// GreaterEqual means a last price exactly at the upside break-even already triggers.
			workflowCondition.Operator = WorkflowOperator.GreaterEqual;
			workflowCondition.Operand2.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.UpsideBreakEven));
			// Same flattening as the other alerts, with a different fragment substituted before
			// trimming.
			execWorkflowTextAndSound.Text = workflowCondition.ToString().Replace(Environment.NewLine, Resources.frmEditStrategyAlert.DecodeString(null, 1, 1340963006)).Replace(Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020175, 3), Resources.frmEditStrategyAlert.DecodeString(null, 6, 1340963001)).Trim();
			execWorkflowTextAndSound.SendEmail = true;
			strategyAlertHolder.item.Active = true;
			// Stored with the same keyed AddOrUpdate as the downside alert, using this holder's
			// GetItem for an existing ID.
			workflowExtension.Manager.QuickAlerts.AddOrUpdate(strategyAlertHolder.item.ID, strategyAlertHolder.item, strategyAlertHolder.GetItem);
			m_fullRedrawRequired = true;
		}
	}
}
