/*
 * Builds quick alerts for the hosted strategy from alert templates made by CreateAlertFromGrid and
 * registers them with the strategy's workflow manager. Each handler finds the workflow extension
 * and derives a threshold. It then fills the condition's left operand, operator and right operand,
 * sets the executor's message and email flag, activates the alert, stores it in QuickAlerts and
 * reloads the alert rows. Two handlers compare StrategyContext's AtNow property with a multiple of
 * a risk figure. The third creates one alert per held option, comparing the underlying's last
 * price with that option's strike.
 */
using System;
using galdaLio;
using galdaLio.Underlyings;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Options;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            /// <summary>
            /// Upper alert that fires when AtNow exceeds half the risk figure. With a risk of 1000
            /// the right operand is 500, and the message shows 500 in the strategy's currency.
            /// </summary>
            public void RunAlertWorkflow(object sender, EventArgs e)
            {
                if (host.Strategy == null) return;
                WorkflowExtension extension = ExposureSettingsView.FindStrategyExtension<Type, StrategyContext>(host.Strategy, typeof(WorkflowExtension), 'Ș', 'ɶ') as WorkflowExtension;
                // If the extension, its manager or QuickAlerts is missing, the handler ends
                // silently and builds no alert.
                if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null) return;

                double risk = CorrelationSettingsControl.GetMaxRiskValue<StrategyContext>(host.Strategy, 527, 610);
                // A NaN, infinite or zero maximum risk falls back to the second risk measure. A
                // negative maximum is kept as it is, since only its absolute value is tested.
                if (double.IsNaN(risk) || double.IsInfinity(risk) || Math.Abs(risk) < double.Epsilon)
                {
                    risk = SecurityPricer.GetRiskMeasure<StrategyContext>(host.Strategy, 579, 'ȧ');
                    // The fallback value must be finite and positive; otherwise no alert is
                    // created.
                    if (double.IsNaN(risk) || double.IsInfinity(risk) || risk < double.Epsilon) return;
                }

                WorkflowCondition condition; ExecWorkflowTextAndSound executor;
                // CreateAlertFromGrid hands back the condition and executor through out
                // parameters. Both must be non-null before the alert is filled in and stored.
                var alert = CreateAlertFromGrid(out condition, out executor);
                if (condition != null && executor != null)
                {
                    ctlCashFlowByExpiryHistogram.GetLeftOperand<WorkflowCondition>(condition, 839, 848).SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.AtNow));
                    StrategyGridForm.SetConditionOperator<WorkflowCondition>(condition, WorkflowOperator.Greater, 'ʎ', 762);
                    PortfolioSettingsPanel3.GetOperand<WorkflowCondition>(condition, 1008, 980).SetFromProperty(new WorkflowOperandProperty(risk / 2d));
                    executor.Text = string.Format(ReflectionHelper.DecodeString(3, 6, typeof(GreeksSettingsPanel), 27350324), calneVo.Extensions.ToCurrencyString(risk / 2d, host.Strategy.CurrencySymbol));
                    executor.SendEmail = true;
                    alert.Active = true;
                    // Because the update lambda returns the new alert, this alert replaces any
                    // entry already stored under the same ID.
                    extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
                    // Reloads the grid rows so the stored alert is shown.
                    LoadAlertRows();
                }
            }
            /// <summary>
            /// Lower counterpart of RunAlertWorkflow that fires when AtNow falls below minus twice
            /// the risk figure.
            /// </summary>
            public void RunNegatedAlertWorkflow(object sender, EventArgs e)
            {
                if (host.Strategy == null) return;
                WorkflowExtension extension = ExposureSettingsView.FindStrategyExtension<Type, StrategyContext>(host.Strategy, typeof(WorkflowExtension), 'ʙ', '˷') as WorkflowExtension;
                if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null) return;

                double risk = CorrelationSettingsControl.GetMaxRiskValue<StrategyContext>(host.Strategy, 323, 302);
                if (double.IsNaN(risk) || double.IsInfinity(risk) || Math.Abs(risk) < double.Epsilon)
                {
                    risk = SecurityPricer.GetRiskMeasure<StrategyContext>(host.Strategy, 938, 'ώ');
                    // Unlike the first check, which tests the absolute value, this fallback check
                    // rejects a negative risk.
                    if (double.IsNaN(risk) || double.IsInfinity(risk) || risk < double.Epsilon) return;
                }

                // With a risk of 1000 the limit is -2000. Since the operator is Less, the alert
                // fires once AtNow drops under -2000.
                double lossLimit = -(risk * 2d);
                WorkflowCondition condition; ExecWorkflowTextAndSound executor;
                var alert = CreateAlertFromGrid(out condition, out executor);
                if (condition != null && executor != null)
                {
                    ctlCashFlowByExpiryHistogram.GetLeftOperand<WorkflowCondition>(condition, 453, 466).SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.AtNow));
                    StrategyGridForm.SetConditionOperator<WorkflowCondition>(condition, WorkflowOperator.Less, '˂', 694);
                    PortfolioSettingsPanel3.GetOperand<WorkflowCondition>(condition, 821, 785).SetFromProperty(new WorkflowOperandProperty(lossLimit));
                    executor.Text = string.Format(ReflectionHelper.DecodeString(2, 8, typeof(HedgeSettingsControl), 27350366), calneVo.Extensions.ToCurrencyString(lossLimit, host.Strategy.CurrencySymbol));
                    executor.SendEmail = true;
                    alert.Active = true;
                    extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
                    LoadAlertRows();
                }
            }
            /// <summary>
            /// Needs options on the strategy and a main underlying that is an Underlying; otherwise
            /// nothing is created.
            /// </summary>
            public void RunOptionAlertWorkflow(object sender, EventArgs e)
            {
                if (host.Strategy == null || host.Strategy.Options == null) return;
                Security underlying = SimulationSettingsPanel.GetMainUnderlying(host.Strategy, '¡', 231);
                if (!(underlying is Underlying)) return;
                WorkflowExtension extension = ExposureSettingsView.FindStrategyExtension<Type, StrategyContext>(host.Strategy, typeof(WorkflowExtension), '̨', '͆') as WorkflowExtension;
                if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null) return;

                foreach (Option option in host.Strategy.Options)
                {
                    // Null, disposed and zero-size options are skipped, so only held options get
                    // an alert.
                    if (option == null || HedgeChartControl.IsSecurityDisposed<Security>(option, 840, 786)) continue;
                    if (CurrencyRateControl.GetPositionSize<Security>(option, 'ř', 302) == 0d) continue;

                    // A strike above the underlying's last price selects Greater; otherwise the
                    // operator stays Less, including when they are equal. Example: a strike of 110
                    // with a last price of 100 gives Greater, so the alert fires when the
                    // underlying rises past the strike.
                    WorkflowOperator comparison = WorkflowOperator.Less;
                    if (CorrelationSettingsControl.GetOptionStrike<Option>(option, '\u009B', '¸') > CurrencyRateControl.GetLastPrice<Security>((Underlying)underlying, 'Ě', 376))
                        comparison = WorkflowOperator.Greater;

                    WorkflowCondition condition; ExecWorkflowTextAndSound executor;
                    var alert = CreateAlertFromGrid(out condition, out executor);
                    // A template without a condition or executor skips only this option; the loop
                    // goes on with the next one.
                    if (condition == null || executor == null) continue;

                    ctlCashFlowByExpiryHistogram.GetLeftOperand<WorkflowCondition>(condition, 387, 404).SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    // The left operand reads the Last property and is then bound to the
                    // underlying's security ID, so it tracks the underlying rather than the
                    // option.
                    CurrencyRateEditor.SetSourceSecurityId<WorkflowOperand>(ctlCashFlowByExpiryHistogram.GetLeftOperand<WorkflowCondition>(condition, 444, 427), SimulationAnalysisView.GetSecurityId<Security>((Underlying)underlying, 'ų', 362), 287, 291);
                    StrategyGridForm.SetConditionOperator<WorkflowCondition>(condition, comparison, '\u0095', 225);
                    // The right operand reads the Strike property, which the next line binds to
                    // this option's ID.
                    PortfolioSettingsPanel3.GetOperand<WorkflowCondition>(condition, 158, 186).SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                    CurrencyRateEditor.SetSourceSecurityId<WorkflowOperand>(PortfolioSettingsPanel3.GetOperand<WorkflowCondition>(condition, 130, 166), SimulationAnalysisView.GetSecurityId<Security>(option, '*', 51), 403, 431);
                    // The message is the condition's own text with its line breaks replaced, one
                    // further substring replaced, and the result trimmed.
                    executor.Text = condition.ToString().Replace(Environment.NewLine, IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806493, 5L)).Replace(ChartPartControl2.DecodeString(7, 1813049375, typeof(PortfolioView.SignMode), 15L), IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806486, 0L)).Trim();
                    executor.SendEmail = true;
                    alert.Active = true;
                    extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
                    // Rows are reloaded after each option's alert, not once after the loop.
                    LoadAlertRows();
                }
            }
        }
    }
}
