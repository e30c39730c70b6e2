/*
 * Turns the current strategy's context into quick alerts for the workflow manager, driven as event
 * handlers. Each handler checks that a workflow extension with a quick-alert collection exists,
 * builds alert items through CreateAlertItem, fills in the condition's operands and operator, and
 * fills in the text-and-email action. It then stores each item by its ID and calls LoadQuickAlerts
 * to refresh the list. The handlers differ only in the threshold and comparison they build.
 */
using System;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class StrategyPartControl : AbstractPartControl
	{
		internal sealed partial class WorkflowGridPanel : GridPanel
		{
			/// <summary>
			/// Adds one alert that fires when the strategy's AtNow value rises above half of a
			/// reference value.
			/// </summary>
			public void ApplyStrategyAlert(object sender, EventArgs e)
			{
				if (strategyContext == null)
				{
					return;
				}

				var extension = PortfolioHistoryForm.GetExtension<Type, StrategyContext>(strategyContext, typeof(WorkflowExtension), '\u0014', 126) as WorkflowExtension;
				// With no extension, no manager or no quick-alert collection there is nowhere to
				// store the alert, so the handler exits without building anything.
				if (extension == null
					|| SimulationOptions.GetWorkflowManager<WorkflowExtension>(extension, 863, 780) == null
					|| SimulationOptions.GetWorkflowManager<WorkflowExtension>(extension, 412, 463).QuickAlerts == null)
				{
					return;
				}

				// A second reference value is used when the first is invalid, NaN, or gives a
				// result below double.Epsilon from ApplyMathFunction. If the fallback is invalid,
				// NaN, or below double.Epsilon itself (zero or negative), no alert is made.
				double value = FormRenameStrategy.GetReferenceValue<StrategyContext>(strategyContext, 507, 453);
				if (ExecutionHelper.IsInvalidValue(value, 'ʅ', 741)
					|| ExecutionHelper.IsNaN(value, 'º', 248)
					|| PortfolioPanel.ApplyMathFunction(value, '½', 218) < double.Epsilon)
				{
					value = FormRenameStrategy.GetReferenceValue<StrategyContext>(strategyContext, 554, 533);
					if (ExecutionHelper.IsInvalidValue(value, '\u036A', 778)
						|| ExecutionHelper.IsNaN(value, 'ɣ', 545)
						|| value < double.Epsilon)
					{
						return;
					}
				}

				WorkflowCondition condition;
				ExecWorkflowTextAndSound action;
				// CreateAlertItem returns the item and hands back its condition and action through
				// out parameters; both must be present before anything is set.
				var item = CreateAlertItem(out condition, out action);
				if (condition == null || action == null)
				{
					return;
				}

				ctlStrategiesGrid.SetFromProperty<WorkflowOperandProperty, WorkflowOperand>(GallalorImportPhysical.GetOperand1<WorkflowCondition>(condition, '\u035E', '\u0345'), new WorkflowOperandProperty(StrategyContext.Properties.AtNow), 71, '+');
				PortfolioRecord.SetOperator<WorkflowCondition>(condition, WorkflowOperator.Greater, 279, 261);
				// The threshold is half the reference value: for a value of 1000 the alert fires
				// once AtNow exceeds 500. The same halved value is formatted as currency into the
				// action text.
				HedgeHistoryPanel.GetOperand2<WorkflowCondition>(condition, 622, 'Ʌ').SetFromProperty(new WorkflowOperandProperty(value / 2d));
				action.Text = string.Format(CorrelationPartControl.ResolveText(29, null, 2, 659708637), calneVo.Extensions.ToCurrencyString(value / 2d, strategyContext.CurrencySymbol));
				action.SendEmail = true;
				item.Active = true;
				// The update delegate returns the new item, so an entry already stored under the
				// same ID is replaced rather than kept.
				extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (id, existing) => item);
				LoadQuickAlerts();
			}

			/// <summary>
			/// Adds one alert that fires when AtNow drops below a negative threshold taken from a
			/// reference value, using the same validation and fallback as ApplyStrategyAlert.
			/// </summary>
			public void ApplyOptionAlert(object sender, EventArgs e)
			{
				if (strategyContext == null)
				{
					return;
				}

				var extension = PortfolioHistoryForm.GetExtension<Type, StrategyContext>(strategyContext, typeof(WorkflowExtension), 'Υ', 975) as WorkflowExtension;
				if (extension == null
					|| SimulationOptions.GetWorkflowManager<WorkflowExtension>(extension, 926, 973) == null
					|| SimulationOptions.GetWorkflowManager<WorkflowExtension>(extension, 246, 165).QuickAlerts == null)
				{
					return;
				}

				double value = FormRenameStrategy.GetReferenceValue<StrategyContext>(strategyContext, 1007, 977);
				if (ExecutionHelper.IsInvalidValue(value, '\u0315', 885)
					|| ExecutionHelper.IsNaN(value, 'Ʃ', 491)
					|| PortfolioPanel.ApplyMathFunction(value, 'ώ', 937) < double.Epsilon)
				{
					value = FormRenameStrategy.GetReferenceValue<StrategyContext>(strategyContext, 244, 203);
					if (ExecutionHelper.IsInvalidValue(value, 'Ĝ', 380)
						|| ExecutionHelper.IsNaN(value, 'Ŵ', 310)
						|| value < double.Epsilon)
					{
						return;
					}
				}

				// The threshold is twice the reference value, negated: a value of 1000 gives
				// -2000, so the alert fires when AtNow falls below -2000.
				double threshold = -(value * 2d);
				WorkflowCondition condition;
				ExecWorkflowTextAndSound action;
				var item = CreateAlertItem(out condition, out action);
				if (condition == null || action == null)
				{
					return;
				}

				ctlStrategiesGrid.SetFromProperty<WorkflowOperandProperty, WorkflowOperand>(GallalorImportPhysical.GetOperand1<WorkflowCondition>(condition, 'Ά', 'Ν'), new WorkflowOperandProperty(StrategyContext.Properties.AtNow), 515, 'ɯ');
				PortfolioRecord.SetOperator<WorkflowCondition>(condition, WorkflowOperator.Less, 391, 405);
				HedgeHistoryPanel.GetOperand2<WorkflowCondition>(condition, 411, 'ư').SetFromProperty(new WorkflowOperandProperty(threshold));
				action.Text = string.Format(CorrelationPartControl.ResolveText(3, null, 2, 659708601), calneVo.Extensions.ToCurrencyString(threshold, strategyContext.CurrencySymbol));
				action.SendEmail = true;
				item.Active = true;
				extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (id, existing) => item);
				LoadQuickAlerts();
			}

			/// <summary>
			/// Adds one alert per held option leg, comparing the underlying's last price with that
			/// leg's strike.
			/// </summary>
			public void ApplyOptionLegAlert(object sender, EventArgs e)
			{
				if (strategyContext == null || strategyContext.Options == null)
				{
					return;
				}

				Underlying underlying = (Underlying)(object)PortfolioChartControl3.GetUnderlying<StrategyContext>(strategyContext, 717, 715);
				if (underlying == null)
				{
					return;
				}

				var extension = PortfolioHistoryForm.GetExtension<Type, StrategyContext>(strategyContext, typeof(WorkflowExtension), 'ϊ', 928) as WorkflowExtension;
				if (extension == null
					|| SimulationOptions.GetWorkflowManager<WorkflowExtension>(extension, 288, 371) == null
					|| SimulationOptions.GetWorkflowManager<WorkflowExtension>(extension, 28, 79).QuickAlerts == null)
				{
					return;
				}

				// Legs that are null, that IsSecurityDisposed reports as disposed, or that have
				// zero quantity are skipped. A leg whose item lacks a condition or action is also
				// skipped without ending the loop.
				foreach (Option option in strategyContext.Options)
				{
					if (option == null
						|| PortfolioSettingsControl2.IsSecurityDisposed<Security>(option, '>', 114)
						|| CtlAnalysis.GetQuantity<Security>(option, 'Ʌ', 562) == 0d)
					{
						continue;
					}

					// The operator points away from the side where the price is now. A strike of
					// 110 above an underlying value of 100 gives Greater, so the alert fires if
					// the price climbs past 110. A strike of 90 or one equal to the value keeps
					// Less.
					WorkflowOperator comparison = WorkflowOperator.Less;
					if (GreeksSettingsControl.GetStrike<Option>(option, 343, 359) > ChartPartControl.GetSecurityValue<Security>(underlying, 297, 260))
					{
						comparison = WorkflowOperator.Greater;
					}

					WorkflowCondition condition;
					ExecWorkflowTextAndSound action;
					var item = CreateAlertItem(out condition, out action);
					if (condition == null || action == null)
					{
						continue;
					}

					// The left operand reads the Last property and is bound to the underlying's
					// security ID, so the price is taken from the underlying, not the option.
					ctlStrategiesGrid.SetFromProperty<WorkflowOperandProperty, WorkflowOperand>(GallalorImportPhysical.GetOperand1<WorkflowCondition>(condition, 'Ε', 'Ύ'), new WorkflowOperandProperty(Security.Properties.Last), 890, '\u0316');
					CurrencyRateEditor.SetSourceSecurityId<WorkflowOperand>(GallalorImportPhysical.GetOperand1<WorkflowCondition>(condition, '\u0381', 'Κ'), PortfolioChartControl4.GetSecurityId<Security>(underlying, 120, 39), 'R', 62);
					PortfolioRecord.SetOperator<WorkflowCondition>(condition, comparison, 248, 234);
					// The right operand reads the Strike property and is bound to the option's own
					// security ID.
					ctlStrategiesGrid.SetFromProperty<WorkflowOperandProperty, WorkflowOperand>(HedgeHistoryPanel.GetOperand2<WorkflowCondition>(condition, 831, '\u0314'), new WorkflowOperandProperty(Security.Properties.Strike), 383, 'ē');
					CurrencyRateEditor.SetSourceSecurityId<WorkflowOperand>(HedgeHistoryPanel.GetOperand2<WorkflowCondition>(condition, 604, 'ɷ'), PortfolioChartControl4.GetSecurityId<Security>(option, 526, 593), '\u032B', 839);
					// The action text is the condition's own string form with newlines and one
					// other substring replaced, then trimmed.
					action.Text = condition.ToString()
						.Replace(Environment.NewLine, HedgeSettingsPanel.DecryptString(1272593951, 1, typeof(ChartZoomPanel.ChartSnapshot)))
						.Replace(ItemPickerForm.LookUpString(null, 1379918194, null, 7), HedgeSettingsPanel.DecryptString(1272593950, 0, typeof(ctlGreeksHistogram)))
						.Trim();
					action.SendEmail = true;
					item.Active = true;
					extension.Manager.QuickAlerts.AddOrUpdate(item.ID, item, (id, existing) => item);
					// The list is reloaded after each leg is stored, not once after the loop.
					LoadQuickAlerts();
				}
			}
		}
	}
}
