/*
 * Writes a plain-text strategy report to a file the user picks, and routes several grid commands
 * to the active alert panel. The export method runs a chain of checks on the loaded portfolio
 * data, stopping early when one fails. It then gathers one BarSnapshot per strategy in a
 * name-sorted map and lays them out as fixed-width columns framed by dashed lines. The column
 * widths used when padding the rows and those added into the rule width must stay equal, or the
 * dashes will not line up with the rows. Each Forward handler reads activePanel, calls ႨႳႭ, and
 * passes its arguments to one AlertGridPanel method.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioGridControl2 : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Event handler. Nothing is written unless portfolioData is set, has at least one
		/// strategy, yields a non-blank reportName, passes the ႰႭ check, and the save dialog
		/// returns a non-blank path.
		/// </summary>
		void ExportStrategyReport(object sender, EventArgs e)
		{
			try
			{
				// Runs before the portfolioData null check, so it runs on every call, even one
				// that exports nothing.
				ႨႳႭ();

				if (this.portfolioData != null)
				{
					// A null or empty Strategies collection ends the method after the helper call
					// below, with no dialog and no file.
					if (this.portfolioData.Strategies == null || this.portfolioData.Strategies.Count < 1)
					{
						IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.Ⴀ<System.Windows.Forms.IWin32Window, string, string>(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 8, 375084380, null), IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196997, 0, 2, 5), true, null, 'Ǚ', 421);
						return;
					}

					// The `as` cast yields null when the helper returns something other than a
					// string, and the next check sees that value.
					string reportName = IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.ႰႨ<galdaLio.Portfolio.PortfolioData>(this.portfolioData, 'ʭ', 'ˠ') as string;

					if (BloombergStrategyImporter2.IsBlankText<string>(reportName, 63, '='))
					{
						IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.Ⴀ<System.Windows.Forms.IWin32Window, string, string>(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 6, 375084370, null), IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085293058, null, 0, typeof(CashFlowSettingsControl)), true, null, '˼', 640);
						return;
					}

					if (!IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.ႰႭ<galdaLio.Portfolio.PortfolioData>(this.portfolioData, 584, 604))
					{
						IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.Ⴀ<System.Windows.Forms.IWin32Window, string, string>(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 7, 375084371, null), IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(5, 205943089, 6), true, null, '6', 74);
						return;
					}

					// Builds the suggested file name from portfolio data; it is only the dialog's
					// default and the user may change it.
					string fileName = KeyHelpers.ႥႥ<string, string>(ExecutionHelper.ႠႳ<object, string>(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864662869, 1, null), BackgroundHelpers.ႨႰ<galdaLio.Portfolio.PortfolioData>(this.portfolioData, 78, 119), 'Ρ', 981), PortfolioChartControl2.DecodeText(0, 975719435, null), 597, 624) as string;

					// The Desktop special folder is passed to the dialog helper, and the chosen
					// path comes back through an `as string` cast.
					string filePath = PortfolioAnalysisControl2.ShowSaveDialog<string, string, string>(PortfolioChartControl2.DecodeText(4, 975719168, null), AxisHelper.ႳႭ(Environment.SpecialFolder.Desktop, 442, 'ǌ'), fileName, 736, 'ˇ') as string;

					if (!BloombergStrategyImporter2.IsBlankText<string>(filePath, 359, 'ť'))
					{
						// Computed once and used twice: printed in the header, and substituted as
						// Sum for the strategy whose name matches reportName.
						double riskMetric = HedgeSettingsControl.GetRiskMetric<galdaLio.Portfolio.PortfolioData>(this.portfolioData, 602, 561);

						// Stays 0 when every strategy is skipped, so the name column then gets
						// whatever NextPowerOfTwo returns for 0.
						int nameWidth = 0;

						// With the default string comparer, rows come out ordered by strategy
						// name, not in the order of Strategies.
						SortedDictionary<string, BarSnapshot> snapshots = new SortedDictionary<string, BarSnapshot>();

						foreach (KeyValuePair<string, galdaLio.Strategies.StrategyContext> strategy in this.portfolioData.Strategies)
						{
							// A strategy is skipped when its context is null, its security is
							// null, or the CtlAnalysis lookup on the security returns null.
							if (strategy.Value == null)
							{
								continue;
							}

							var security = AxisHelper.Ⴀ<galdaLio.Strategies.StrategyContext>(strategy.Value, 197, 236);

							if ((object)security == null)
							{
								continue;
							}

							if ((object)IxroLio.Portfolio.Resources.Controls.CtlAnalysis.ႰႣ<galdaLio.Underlying>(security, 1013, 'Ω') == null)
							{
								continue;
							}

							// The lookup already tested for null above is called again here, so
							// the snapshot is built from a second call's result.
							BarSnapshot snapshot = new BarSnapshot(IxroLio.Portfolio.Resources.Controls.CtlAnalysis.ႰႣ<galdaLio.Underlying>(security, 639, 'ȣ'));

							string strategyName = IxroLio.Portfolio.Import.CsvImport.Ⴍ<galdaLio.Security>(security, 738, 759);

							// Sum and Scale come from the same helper with the same inputs and
							// differ only in the char arguments.
							snapshot.Sum = IxroLio.Portfolio.Properties.Resources.ႠႨ<galdaLio.Portfolio.PortfolioData, string>(this.portfolioData, strategyName, 'ɛ', 'ȝ');
							snapshot.Scale = IxroLio.Portfolio.Properties.Resources.ႠႨ<galdaLio.Portfolio.PortfolioData, string>(this.portfolioData, strategyName, '̷', 'Ͱ');
							snapshot.Weight = IxroLio.Portfolio.Properties.Resources.Ⴈ<string, galdaLio.Portfolio.PortfolioData>(this.portfolioData, strategyName, 542, 556);
							snapshot.Offset = StrategyHedgeForm.GetCommitment<galdaLio.Strategies.StrategyContext>(strategy.Value, 'β', 'Σ');
							snapshot.Spread = KeyHelpers.ႥႠ<galdaLio.Strategies.StrategyContext>(strategy.Value, 410, 'Ǳ');
							snapshot.Label = StrategyHedgeForm.GetDisplayName<galdaLio.Strategies.StrategyContext>(strategy.Value, 'ǿ', 448);

							// When the names match by this helper's test, the helper-derived Sum
							// is replaced by riskMetric.
							if (IxroLio.Portfolio.Resources.Import.ႠႠ<string, string>(strategyName, reportName, '~', 73))
							{
								snapshot.Sum = riskMetric;
							}

							snapshot.Ratio = snapshot.Spread * snapshot.Weight;

							// Two strategies with the same security name share one key: the later
							// one replaces the earlier, so the report has one row per name.
							if (snapshots.ContainsKey(strategyName))
							{
								snapshots.Remove(strategyName);
							}

							snapshots.Add(strategyName, snapshot);

							// Folds this name's length into nameWidth; the result sets the width
							// of the first column for the header and for every row.
							nameWidth = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.ႠႳ(StrategyHedgeForm.GetTextLength<string>(strategyName, 397, 434), nameWidth, 594, 616);
						}

						// The header, the column titles and each row all pad the name to this
						// width.
						int columnWidth = PortfolioSettingsControl3.NextPowerOfTwo(nameWidth, 842, '̍');

						System.Text.StringBuilder builder = new System.Text.StringBuilder();

						// Header line: decoded text, reportName padded to columnWidth, more text,
						// then riskMetric formatted with the culture from GetCulture.
						CashFlowSettingsControl.ႷႭ<System.Text.StringBuilder>(
							CashFlowSettingsControl.ႷႭ<System.Text.StringBuilder>(
								PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(
									PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(
										PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(
											PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(builder, PortfolioChartControl2.DecodeText(8, 975719231, null), 1002, 993),
											BackgroundHelpers.ႭႣ<string>(reportName, columnWidth, 'Ɨ', 459), 907, 896),
										ChartTextHelper.ႨႨ(26, 141279277, 2), 982, 989),
									riskMetric.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 5, 375083672, null), (IFormatProvider)PayoffSettingsPanel.GetCulture('ȅ', 627)), 733, 726),
								529, 600),
							471, 414);

						// Column titles are padded to 12, 12, 12, 16, 20, 16 and 24 after the name
						// column; the row loop pads each value to the same widths.
						PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(builder, HedgeColorSettingsControl.PadText<string>(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659795, 5, null), columnWidth, 'W', '\u0006'), 150, 157);
						PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(builder, HedgeColorSettingsControl.PadText<string>(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864662822, 8, null), 12, '̉', '͘'), 421, 430);
						PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(builder, OptionLegModel.PadText<string>(LabelStyleSetter.Ⴐ(424913717, 14L, 1), 12, 'ħ', 'Ŷ'), 794, 785);
						PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(builder, HedgeColorSettingsControl.PadText<string>(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864662816, 3, null), 12, 'ɼ', 'Ȯ'), 95, 84);
						PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(builder, OptionLegModel.PadText<string>(LabelStyleSetter.Ⴐ(424913727, 1L, 4), 16, '\u0085', '×'), 172, 167);
						PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(builder, HedgeColorSettingsControl.PadText<string>(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864662836, 2, null), 20, '̳', '͡'), 144, 155);
						PortfolioSettingsControl2.ႭႨ<string, System.Text.StringBuilder>(builder, OptionLegModel.PadText<string>(LabelStyleSetter.Ⴐ(424913697, 0L, 3), 16, 'Ǭ', 'ƾ'), 750, 741);
						builder.Append(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864662786, 2, null).PadLeft(24));
						builder.AppendLine();

						// The rule spans every column. For example, a columnWidth of 32 gives 32 +
						// 112 = 144 dashes.
						int lineWidth = columnWidth + 12 + 12 + 12 + 16 + 20 + 16 + 24;

						builder.Append(new string('-', lineWidth)).AppendLine();

						foreach (KeyValuePair<string, BarSnapshot> entry in snapshots)
						{
							builder.Append(entry.Key.PadRight(columnWidth));

							// The two dates are formatted without a format provider, so they
							// follow the current culture, while the numeric columns use
							// InvariantCulture.
							builder.Append(entry.Value.LastDate.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 5, 375084179, null)).PadRight(12));

							builder.Append(entry.Value.FirstDate.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 8, 375084190, null)).PadRight(12));

							// Text columns are left-aligned with PadRight and numbers
							// right-aligned with PadLeft; a value longer than its width is not
							// cut, so it shifts the rest of the row.
							builder.Append(entry.Value.BarCount.ToString().PadLeft(12));

							builder.Append(entry.Value.LastClose.ToString(ChartTextHelper.ႨႨ(29, 141280737, 3), System.Globalization.CultureInfo.InvariantCulture).PadLeft(16));

							builder.Append(entry.Value.Sum.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375083678, null), System.Globalization.CultureInfo.InvariantCulture).PadLeft(20));

							builder.Append(entry.Value.Scale.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 6, 375083675, null), System.Globalization.CultureInfo.InvariantCulture).PadLeft(16));

							builder.Append(entry.Value.Weight.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375083678, null), System.Globalization.CultureInfo.InvariantCulture).PadLeft(24));

							builder.AppendLine();
						}

						builder.Append(new string('-', lineWidth)).AppendLine();

						// File.WriteAllText creates the file or overwrites an existing one at the
						// chosen path.
						System.IO.File.WriteAllText(filePath, builder.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from the checks, the dialog, the formatting or the file write is
				// logged and not rethrown, so the handler returns normally.
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// The panel is read before ႨႳႭ runs, so the call goes to the panel that was active on
		/// entry. When that panel is not an AlertGridPanel, only ႨႳႭ runs.
		/// </summary>
		void ForwardSelectionChanged(object sender, EventArgs e)
		{
			{
				GridPanel panel = activePanel;

				ႨႳႭ();

				if ((panel is AlertGridPanel))
				{
					(panel as AlertGridPanel).SaveQuickAlert(sender, e);
				}
			}
		}

		/// <summary>
		/// Same pattern as ForwardSelectionChanged; this handler calls EditSelectedAlerts.
		/// </summary>
		void ForwardRefresh(object sender, EventArgs e)
		{
			{
				GridPanel panel = activePanel;

				ႨႳႭ();

				if ((panel is AlertGridPanel))
				{
					(panel as AlertGridPanel).EditSelectedAlerts(sender, e);
				}
			}
		}

		/// <summary>
		/// Same pattern; despite the handler name, the call made is DeleteSelectedAlerts.
		/// </summary>
		void ForwardCopy(object sender, EventArgs e)
		{
			{
				GridPanel panel = activePanel;

				ႨႳႭ();

				if ((panel is AlertGridPanel))
				{
					(panel as AlertGridPanel).DeleteSelectedAlerts(sender, e);
				}
			}
		}

		/// <summary>
		/// Same pattern; this handler calls ClearAllAlerts.
		/// </summary>
		void ForwardSave(object sender, EventArgs e)
		{
			{
				GridPanel panel = activePanel;

				ႨႳႭ();

				if ((panel is AlertGridPanel))
				{
					(panel as AlertGridPanel).ClearAllAlerts(sender, e);
				}
			}
		}

		/// <summary>
		/// Same pattern; this handler calls SaveAlertEdits.
		/// </summary>
		void ForwardReset(object sender, EventArgs e)
		{
			{
				GridPanel panel = activePanel;

				ႨႳႭ();

				if ((panel is AlertGridPanel))
				{
					(panel as AlertGridPanel).SaveAlertEdits(sender, e);
				}
			}
		}

		/// <summary>
		/// Same pattern; this handler calls RunContextWorkflowAction.
		/// </summary>
		void ForwardClose(object sender, EventArgs e)
		{
			{
				GridPanel panel = activePanel;

				ႨႳႭ();

				if ((panel is AlertGridPanel))
				{
					(panel as AlertGridPanel).RunContextWorkflowAction(sender, e);
				}
			}
		}

		/// <summary>
		/// Same pattern; this handler calls RunExtensionWorkflowAction.
		/// </summary>
		void ForwardSort(object sender, EventArgs e)
		{
			{
				GridPanel panel = activePanel;

				ႨႳႭ();

				if ((panel is AlertGridPanel))
				{
					(panel as AlertGridPanel).RunExtensionWorkflowAction(sender, e);
				}
			}
		}
	}
}
