/*
 * Two event handlers on the alert grid panel build quick price alerts from the options in the
 * strategy context and register them with the workflow extension's manager. Each handler first
 * returns unless the context has options and a main underlying, and has a WorkflowExtension whose
 * Manager and QuickAlerts are present. For each option, CreateAlertItem supplies an alert with a
 * condition and a text-and-sound action. The condition compares the underlying's Bid with the
 * option's Strike. The action text is built from the condition's own string, and the alert is
 * activated and stored under its ID. LoadQuickAlerts then refreshes the grid.
 */
using System;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts;

internal sealed partial class AlertsPartControl : IxroLio.UI.AbstractPartControl
{
    internal sealed partial class AlertGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
    {
        /// <summary>
        /// Options are split by comparing GetStrike with the underlying's GetLastPrice. Above it,
        /// only C-series options whose GetSecurityValue exceeds -1 get a GreaterThan alert.
        /// Otherwise, only P-series options with a strike strictly below the last price get a
        /// LessThan alert. Example: last price 100, call strike 105 gives "underlying Bid &gt;
        /// strike 105"; put strike 95 gives "Bid &lt; 95". A strike equal to 100 goes to the else
        /// branch and fails the strict check, so it is skipped.
        /// </summary>
        public void CreateOptionAlerts(object sender, EventArgs e)
        {
            if ((contextSource.strategyContext?.Options) is null)
            {
                return;
            }

            if (SimulationSettingsPanel.GetMainUnderlying(contextSource.strategyContext, 'ϊ', 'Ϧ') is not galdaLio.Underlying underlying)
            {
                return;
            }

            if (GallalorImport.ႰႰ(contextSource.strategyContext, typeof(WorkflowExtension), 'ˡ', 'ˊ') is not WorkflowExtension extension)
            {
                return;
            }

            if (extension.Manager is null)
            {
                return;
            }

            if (extension.Manager.QuickAlerts is null)
            {
                return;
            }

            // This flag lets the grid reload once, after the loop, and not at all when no option
            // produced an alert.
            bool added = false;
            foreach (galdaLio.Options.Option option in contextSource.strategyContext.Options)
            {
                if (option is null)
                {
                    continue;
                }

                if (ValuePickerForm.GetStrike(option, 'ɒ', 600) > CurrencyRateControl.GetLastPrice<galdaLio.Security>(underlying, 57, 33))
                {
                    if (HedgeHistoryChartPart.GetOptionSeries(option, 726, 'ʩ') != DataFeed.OptionSeries.C)
                    {
                        continue;
                    }

                    if (!(ChartPartControl.GetSecurityValue<galdaLio.Security>(option, 480, 458) > -1d))
                    {
                        continue;
                    }

                    // If either out value is null, the returned alert is dropped and the loop
                    // moves to the next option.
                    WorkflowItem alert = CreateAlertItem(out WorkflowCondition condition, out ExecWorkflowTextAndSound action);

                    if (condition is null)
                    {
                        continue;
                    }

                    if (action is null)
                    {
                        continue;
                    }

                    // The two operands read from different securities through SourceSecurityID:
                    // Bid from the underlying and Strike from this option.
                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(galdaLio.Security.Properties.Bid));
                    condition.Operand1.SourceSecurityID = underlying.ID;
                    condition.Operator = WorkflowOperator.GreaterThan;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(galdaLio.Security.Properties.Strike));
                    condition.Operand2.SourceSecurityID = option.ID;

                    // The alert message is the condition's text with line breaks replaced, one
                    // more substring substituted and the result trimmed, so it fits on one line.
                    action.Text = condition.ToString().Replace(Environment.NewLine, ctlPortfolio.DecodeString(1494299975, null, '{', 3)).Replace(AlignmentHelper.ႠႰ(typeof(CellEditHandler), 4L, 6, 785070113), ctlPortfolio.DecodeString(1494299973, null, ':', 1)).Trim();
                    // The action is set to send email as well as show its text.
                    action.SendEmail = true;
                    alert.Active = true;

                    // add alert.
                    extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
                    // The factory returns the new alert, so an existing entry with the same ID is
                    // overwritten rather than kept.
                    added = true;
                }
                else
                {
                    if (HedgeHistoryChartPart.GetOptionSeries(option, 665, '˦') != DataFeed.OptionSeries.P)
                    {
                        continue;
                    }

                    // The comparison is strict, so a put whose strike equals the last price gets
                    // no alert.
                    if (!(ValuePickerForm.GetStrike(option, 'Ø', 210) < CurrencyRateControl.GetLastPrice<galdaLio.Security>(underlying, 754, 746)))
                    {
                        continue;
                    }

                    WorkflowItem alert = CreateAlertItem(out WorkflowCondition condition, out ExecWorkflowTextAndSound action);

                    if (condition is null)
                    {
                        continue;
                    }

                    if (action is null)
                    {
                        continue;
                    }

                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(galdaLio.Security.Properties.Bid));
                    condition.Operand1.SourceSecurityID = underlying.ID;
                    condition.Operator = WorkflowOperator.LessThan;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(galdaLio.Security.Properties.Strike));
                    condition.Operand2.SourceSecurityID = option.ID;

                    action.Text = condition.ToString().Replace(Environment.NewLine, ctlPortfolio.DecodeString(1494299975, null, 'Ú', 3)).Replace(AlignmentHelper.ႠႰ(typeof(ႥႷႰ), 14L, 6, 785070113), ctlPortfolio.DecodeString(1494299968, null, 'æ', 4)).Trim();
                    action.SendEmail = true;
                    alert.Active = true;

                    // add alert.
                    extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
                    added = true;
                }
            }

            if (added)
            {
                LoadQuickAlerts();
            }
        }

        /// <summary>
        /// Every option that is not disposed and has a nonzero GetSecurityValue yields a level from
        /// ႨႭ. The level only picks the crossing direction; the condition still compares the
        /// underlying's Bid with the option's Strike property. Example: last price 100 with level
        /// 110 gives UpCrossing, while level 90 or exactly 100 gives DownCrossing.
        /// </summary>
        public void CreateUnderlyingAlerts(object sender, EventArgs e)
        {
            if ((contextSource.strategyContext?.Options) is null)
            {
                return;
            }

            if (SimulationSettingsPanel.GetMainUnderlying(contextSource.strategyContext, '\u0089', '¥') is not galdaLio.Underlying underlying)
            {
                return;
            }

            if (GallalorImport.ႰႰ(contextSource.strategyContext, typeof(WorkflowExtension), '.', '\u0005') is not WorkflowExtension extension)
            {
                return;
            }

            if (extension.Manager is null)
            {
                return;
            }

            if (extension.Manager.QuickAlerts is null)
            {
                return;
            }

            // Unlike CreateOptionAlerts, there is no call/put split here; every option that passes
            // the checks below gets a crossing alert.
            foreach (galdaLio.Options.Option option in contextSource.strategyContext.Options)
            {
                if (option is null)
                {
                    continue;
                }

                if (VarSettingsPanel.IsSecurityDisposed<galdaLio.Security>(option, 'Ϭ', 'ϝ'))
                {
                    continue;
                }

                if (ChartPartControl.GetSecurityValue<galdaLio.Security>(option, 652, 678) == 0d)
                {
                    continue;
                }

                double level = frmHedgeSettings.ႨႭ<galdaLio.Options.Option>(option, 'ȇ', 563);

                // Levels rejected by Ⴅ or by ႨႷ are skipped before any alert is created.
                if (ctlStrategiesQuickAlerts.Ⴅ(level, 184, 146))
                {
                    continue;
                }

                if (PayoffSettingsPanel.ႨႷ(level, 381, 299))
                {
                    continue;
                }

                // A level whose magnitude is below double.Epsilon counts as zero and is skipped,
                // so no alert is built on a zero level.
                if (PortfolioSettingsForm.ComputeAbsoluteValue(level, 785, 796) < double.Epsilon)
                {
                    continue;
                }

                // on bid (price) drops below ...
                WorkflowOperator direction = WorkflowOperator.DownCrossing;

                // on bid (price) crosses above ...
                if (level > CurrencyRateControl.GetLastPrice<galdaLio.Security>(underlying, 923, 899))
                {
                    direction = WorkflowOperator.UpCrossing;
                }

                // As in CreateOptionAlerts, a null condition or action discards the alert for this
                // option.
                WorkflowItem alert = CreateAlertItem(out WorkflowCondition condition, out ExecWorkflowTextAndSound action);

                if (condition is null)
                {
                    continue;
                }

                if (action is null)
                {
                    continue;
                }

                condition.Operand1.SetFromProperty(new WorkflowOperandProperty(galdaLio.Security.Properties.Bid));
                condition.Operand1.SourceSecurityID = underlying.ID;
                condition.Operator = direction;
                condition.Operand2.SetFromProperty(new WorkflowOperandProperty(galdaLio.Security.Properties.Strike));
                condition.Operand2.SourceSecurityID = option.ID;

                action.Text = condition.ToString().Replace(Environment.NewLine, ctlPortfolio.DecodeString(1494299968, null, '¤', 4)).Replace(AlignmentHelper.ႠႰ(typeof(ChartDashboardControl), 14L, 2, 785070117), ctlPortfolio.DecodeString(1494299972, null, 'ù', 0)).Trim();
                action.SendEmail = true;
                alert.Active = true;

                // add alert.
                extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
                // The grid is reloaded after every stored alert inside the loop, not once at the
                // end, and is not reloaded when no option qualifies.
                LoadQuickAlerts();
            }
        }
    }
}
