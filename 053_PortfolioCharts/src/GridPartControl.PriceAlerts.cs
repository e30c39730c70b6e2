/*
 * Builds quick price alerts for a strategy from its main underlying, stores them in the workflow
 * extension's QuickAlerts collection and then reloads the alert rows. Both handlers follow the
 * same path. They check the host strategy, its main underlying and the WorkflowExtension with its
 * Manager and QuickAlerts, and return silently if any is missing. Then CreateAlertFromGrid
 * supplies a new item with its condition and text-and-sound executor, and the handler fills in the
 * operands and operator, sets the message text, turns on email, activates the item and stores it
 * by ID. ApplyOptionAlerts works per option leg, and ApplyUnderlyingAlerts uses the strategy's
 * break-even levels.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using IxroLio.Portfolio.Properties;
using galdaLio.Options;

namespace PortfolioCharts
{
	internal sealed partial class GridPartControl : AbstractPartControl
	{
		internal sealed partial class AlertGridPanel : GridPanel
		{
			/// <summary>
			/// The signature fits an event handler, but sender and e are not read. Only options
			/// whose position size is -1 or lower get alerts.
			/// </summary>
			public void ApplyOptionAlerts(object sender, EventArgs e)
			{
				if (this.host.Strategy == null || this.host.Strategy.Options == null)
				{
					return;
				}
				Underlying underlying = SimulationSettingsPanel.GetMainUnderlying(this.host.Strategy, 'ǔ', 402);
				if (underlying == null)
				{
					return;
				}
				WorkflowExtension extension = ExposureSettingsView.FindStrategyExtension(this.host.Strategy, typeof(WorkflowExtension), 'ʷ', '˙') as WorkflowExtension;
				if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null)
				{
					return;
				}
				// Tracks whether any alert was stored, so the grid reload at the end runs only
				// when something changed.
				bool added = false;
				foreach (Security security in this.host.Strategy.Options)
				{
					// Entries of Options that are not Option instances are skipped.
					Option option = security as Option;
					if (option == null)
					{
						continue;
					}
					// A size of 0 or -0.5 is greater than -1 and is skipped, while -1 or -3 goes
					// on to the checks below.
					if (CurrencyRateControl.GetPositionSize<Security>(option, 'ǩ', 414) > -1d)
					{
						continue;
					}
					// A call leg qualifies when its strike is below the underlying's last price,
					// for example strike 95 with last price 100. Its alert fires when the
					// underlying's Ask rises above the option's model mid price.
					if (BloombergSecurityImporter.FindOptionSeries(option, 26, 60) == OptionSeries.CALL
						&& option.Strike < CurrencyRateControl.GetLastPrice<Security>(underlying, '\u009C', 254))
					{
						WorkflowCondition condition;
						ExecWorkflowTextAndSound executor;
						WorkflowItem alert = this.CreateAlertFromGrid(out condition, out executor);
						// If CreateAlertFromGrid did not supply both parts, this leg gets no alert
						// and added keeps its value.
						if (condition != null && executor != null)
						{
							condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Ask));
							condition.Operand1.SourceSecurityID = underlying.ID;
							condition.Operator = WorkflowOperator.Greater;
							condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.MODEL_MID_PRICE));
							condition.Operand2.SourceSecurityID = option.ID;
							// The message is the condition's own text with line breaks and one
							// further substring replaced, then trimmed.
							executor.Text = condition.ToString().Replace(Environment.NewLine, Resources.DecodeString(0, 1854806494, 11L)).Replace(ChartPartControl2.DecodeString(3, 1813049371, typeof(IxroLio.Portfolio.Import.GallalorImport.GallalorImportKeys), 1L), Resources.DecodeString(5, 1854806491, 11L)).Trim();
							executor.SendEmail = true;
							alert.Active = true;
							// The update delegate returns the new item, so any entry already
							// stored under the same ID is replaced.
							extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
							added = true;
						}
					}
					// A put leg qualifies when its strike is above the underlying's last price,
					// for example strike 105 with last price 100. Its alert compares the
					// underlying's Ask with the option's model mid price using less-or-equal. The
					// call and put checks are separate ifs, and each is evaluated for every leg.
					if (BloombergSecurityImporter.FindOptionSeries(option, 654, 680) == OptionSeries.PUT
						&& option.Strike > CurrencyRateControl.GetLastPrice<Security>(underlying, 'ĳ', 337))
					{
						WorkflowCondition condition;
						ExecWorkflowTextAndSound executor;
						WorkflowItem alert = this.CreateAlertFromGrid(out condition, out executor);
						if (condition != null && executor != null)
						{
							condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Ask));
							condition.Operand1.SourceSecurityID = underlying.ID;
							condition.Operator = WorkflowOperator.LessEqual;
							condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.MODEL_MID_PRICE));
							condition.Operand2.SourceSecurityID = option.ID;
							executor.Text = condition.ToString().Replace(Environment.NewLine, Resources.DecodeString(5, 1854806491, 3L)).Replace(ChartPartControl2.DecodeString(1, 1813049369, typeof(PortfolioSimulationView), 8L), Resources.DecodeString(6, 1854806488, 1L)).Trim();
							executor.SendEmail = true;
							alert.Active = true;
							extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
							added = true;
						}
					}
				}
				if (added)
				{
					this.LoadAlertRows();
				}
			}

			/// <summary>
			/// Creates up to two alerts: one for the underlying's Ask falling below the downside
			/// break-even, and one for it reaching or passing the upside break-even.
			/// </summary>
			public void ApplyUnderlyingAlerts(object sender, EventArgs e)
			{
				if (this.host.Strategy == null)
				{
					return;
				}
				Underlying underlying = SimulationSettingsPanel.GetMainUnderlying(this.host.Strategy, '\u001F', 89);
				if (underlying == null)
				{
					return;
				}
				WorkflowExtension extension = ExposureSettingsView.FindStrategyExtension(this.host.Strategy, typeof(WorkflowExtension), '͡', '̏') as WorkflowExtension;
				if (extension == null || extension.Manager == null || extension.Manager.QuickAlerts == null)
				{
					return;
				}
				bool added = false;
				double downsideBreakEven = this.host.Strategy.DownsideBreakEven;
				// NaN, infinite, zero and negative levels are skipped, while a level such as 92.5
				// passes.
				if (!double.IsNaN(downsideBreakEven) && !double.IsInfinity(downsideBreakEven) && downsideBreakEven > double.Epsilon)
				{
					WorkflowCondition condition;
					ExecWorkflowTextAndSound executor;
					WorkflowItem alert = this.CreateAlertFromGrid(out condition, out executor);
					if (condition != null && executor != null)
					{
						condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Ask));
						condition.Operand1.SourceSecurityID = underlying.ID;
						condition.Operator = WorkflowOperator.Less;
						// Operand2 refers to the strategy's break-even property and, unlike the
						// option alerts, gets no SourceSecurityID.
						condition.Operand2.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.DownsideBreakEven));
						executor.Text = condition.ToString().Replace(Environment.NewLine, Resources.DecodeString(8, 1854806486, 14L)).Replace(ChartPartControl2.DecodeString(1, 1813049369, typeof(IxroLio.Portfolio.Import.CsvImport.CsvImportKeys), 5L), Resources.DecodeString(0, 1854806494, 2L)).Trim();
						executor.SendEmail = true;
						alert.Active = true;
						extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
						added = true;
					}
				}
				double upsideBreakEven = this.host.Strategy.UpsideBreakEven;
				if (!double.IsNaN(upsideBreakEven) && !double.IsInfinity(upsideBreakEven) && this.host.Strategy.UpsideBreakEven > double.Epsilon)
				{
					WorkflowCondition condition;
					ExecWorkflowTextAndSound executor;
					WorkflowItem alert = this.CreateAlertFromGrid(out condition, out executor);
					// Here a missing condition or executor ends the whole method, so LoadAlertRows
					// below does not run on this path.
					if (condition == null || executor == null)
					{
						return;
					}
					condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Ask));
					condition.Operand1.SourceSecurityID = underlying.ID;
					condition.Operator = WorkflowOperator.GreaterEqual;
					condition.Operand2.SetFromProperty(new WorkflowOperandProperty(StrategyContext.Properties.UpsideBreakEven));
					executor.Text = condition.ToString().Replace(Environment.NewLine, Resources.DecodeString(6, 1854806488, 5L)).Replace(ChartPartControl2.DecodeString(4, 1813049372, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType), 14L), Resources.DecodeString(1, 1854806495, 9L)).Trim();
					executor.SendEmail = true;
					alert.Active = true;
					extension.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (id, existing) => alert);
					added = true;
				}
				// Reloads the grid rows only when at least one alert was stored.
				if (added)
				{
					this.LoadAlertRows();
				}
			}
		}
	}
}
