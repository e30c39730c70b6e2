/*
 * Builds the range settings for an option evaluator and keeps ribbon parameter panels in step with
 * combo box selections. BuildEvaluatorInput maps a parameter index to a parameter type with a
 * fixed or date-derived minimum, maximum and step count, then normalizes the range before creating
 * the OptionEvaluatorInput. Each visibility method reads one combo's selected index, shows one
 * group of panels and hides the other, then refreshes the shared ParametersTab. ContractPicker
 * exposes its periodicity tab and buttons as public fields and passes a non-null strategy on to
 * ApplyPeriodicityState.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevComponents.DotNetBar;

using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

using galdaLio.Analysis;
using galdaLio.Strategies;

using IxroLio.UI;
using IxroLio.Strategy.Controls;

using DataFeed;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class AboutButtonItem
		{
			/// <summary>
			/// Returns null when the strategy is null, when the first context lookup yields null,
			/// when the index is outside 0 to 3, or when the range has zero width. Otherwise Step
			/// is the range divided by the step count, which is ten unless the date case computes
			/// its own.
			/// </summary>
			public static OptionEvaluatorInput BuildEvaluatorInput(int parameterIndex, ctlStrategy strategy)
			{
				if (strategy == null)
					return null;
				if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 756, 767) == null)
					return null;

				StrategyContext context = RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 486, 493);
				InputParameterType parameterType;
				double minimum;
				double maximum;
				int steps = 10;
				// Only the date case clears this flag.
				bool isPercent = true;

				switch (parameterIndex)
				{
					case 0:
						parameterType = InputParameterType.UnderlyingPrice;
						// Underlying price and volatility share a symmetric range of -10 to 10
						// with the percent flag left on.
						minimum = -10d;
						maximum = 10d;
						break;
					case 1:
						{
							parameterType = InputParameterType.AnalisysDate;
							// The end date starts as DateTime.MinValue and takes the template's
							// fixed date when a template exists. It is then replaced, each time
							// only while the converted span from today is under 2, by the
							// preferred analysis date, then the earliest later expiry, and finally
							// today plus 30 days.
							DateTime today = RibbonNewsReader.GetCurrentTime(622, 588);
							DateTime lastDate = DateTime.MinValue;
							if (SuperGridView.GetPayoffTemplate(context, 'ŏ', 363) != null)
								lastDate = RibbonIcebergStrategyTrades.GetFixedAnalysisDate(SuperGridView.GetPayoffTemplate(context, 'ʣ', 647), 402, 'ǉ');

							TimeSpan span = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(lastDate, today, '̧', '̆');
							if (RibbonIcebergStrategyGridAnalysis.ConvertTimeSpanValue(ref span, 885, 810) < 2d)
								lastDate = RibbonPremiumIntelligence.GetPreferredAnalysisDate(context, 'ȅ', 634);

							span = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(lastDate, today, 'm', 'L');
							if (RibbonIcebergStrategyGridAnalysis.ConvertTimeSpanValue(ref span, 331, 276) < 2d
								&& context.Expiries != null
								&& context.Expiries.Count > 0)
							{
								// Expiries are filtered to those IsAfter today and sorted
								// ascending, so index 0 is the nearest one still ahead. If none
								// remain, lastDate keeps its earlier value.
								List<DateTime> expiries = context.Expiries
									.Select(selection => frmConnectDataFeed.GetExpiry<OptionChainTradingClassExpirySelection>(selection, 499, 505))
									.Where(date => ViewControlHelpers.IsAfter(date, today, 395, 466))
									.ToList();
								if (expiries.Count > 0)
								{
									expiries.Sort();
									lastDate = expiries[0];
								}
							}

							span = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(lastDate, today, '\u038B', 'Ϊ');
							if (RibbonIcebergStrategyGridAnalysis.ConvertTimeSpanValue(ref span, 985, 902) < 2d)
								lastDate = MainForm2.AddDaysToDate(ref today, 30d, 328, 289);

							// Both ends are reduced to their date part before conversion, so
							// minimum comes from today and maximum from the chosen end date.
							DateTime datePart = BinaryStreamExtensions.GetDatePart(ref today, 'Ò', 153);
							minimum = GlobalWorkspace.ToOADateValue(ref datePart, 467, 'Ǣ');
							datePart = BinaryStreamExtensions.GetDatePart(ref lastDate, '̋', 832);
							maximum = GlobalWorkspace.ToOADateValue(ref datePart, 523, 'Ⱥ');

							span = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(lastDate, today, 'ϊ', 'ϫ');
							// The step count comes from the rounded-up converted span, passed
							// through ComputeMaximum with 1 and then MinimumOf with 50.
							steps = LanguageSettingsPanel.MinimumOf(
								RibbonOverSpreadScanner.ComputeMaximum(
									(int)RibbonChart.RoundUpValue(RibbonIcebergStrategyGridAnalysis.ConvertTimeSpanValue(ref span, 792, 839), 'ʒ', 653),
									1, 'ϝ', 953),
								50, 922, '϶');
							isPercent = false;
							break;
						}
					case 2:
						parameterType = InputParameterType.Volatility;
						minimum = -10d;
						maximum = 10d;
						break;
					case 3:
						parameterType = InputParameterType.RiskFreeRate;
						// The rate range is a hundredth of the width of the price and volatility
						// ranges.
						minimum = -0.1;
						maximum = 0.1;
						break;
					default:
						return null;
				}

				// A zero-width range is rejected before it can be divided into a zero step.
				if (Math.Abs(maximum - minimum) < double.Epsilon)
					return null;

				// A reversed range is swapped so Minimum never exceeds Maximum and Step is not
				// negative.
				if (maximum < minimum)
				{
					double swap = maximum;
					maximum = minimum;
					minimum = swap;
				}

				OptionEvaluatorInput input = new OptionEvaluatorInput()
				{
					InputParameter = parameterType,
					Minimum = minimum,
					Maximum = maximum,
					Step = (maximum - minimum) / steps,
					IsPercent = isPercent
				};

				// For the date parameter, the step is rounded up to a whole number of at least 1.
				// For example, 0.9 becomes 1 and 4.5 becomes 5.
				if (parameterIndex == 1)
					input.Step = Math.Max(Math.Ceiling(input.Step), 1d);

				return input;
			}

			/// <summary>
			/// Does nothing if any of the six items is null. Index 1 shows ExpiryPanel and
			/// ItemContainer and hides the max and min panels, and any other index reverses this.
			/// ExpiryPanel goes through ApplyItemDisplayFlags in both branches, while the other
			/// panels are set directly in the else branch.
			/// </summary>
			internal void UpdateModeVisibility()
			{
				if (ModeComboBox == null || MinPanel == null || MaxPanel == null
					|| ItemContainer == null || ExpiryPanel == null || ParametersTab == null)
					return;

				if (FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(ModeComboBox, 701, 663) == 1)
				{
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(ExpiryPanel, true, 883, 779);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(ItemContainer, true, 132, 252);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(MaxPanel, false, 340, 300);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(MinPanel, false, 938, 978);
				}
				else
				{
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(ExpiryPanel, false, 416, 472);
					ItemContainer.Visible = false;
					MaxPanel.Visible = true;
					MinPanel.Visible = true;
				}

				ParametersTab.Refresh();
			}

			/// <summary>
			/// Follows the same pattern over ModeCombo: index 1 shows CountPanel and ResultPanel
			/// and hides LimitContainer and StepPanel, and any other index reverses this.
			/// </summary>
			internal void UpdateTargetVisibility()
			{
				if (ModeCombo == null || StepPanel == null || LimitContainer == null
					|| ResultPanel == null || CountPanel == null || ParametersTab == null)
					return;

				if (FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(ModeCombo, 947, 921) == 1)
				{
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(CountPanel, true, 654, 758);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(ResultPanel, true, 6, 126);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(LimitContainer, false, 591, 567);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(StepPanel, false, 745, 657);
				}
				else
				{
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(CountPanel, false, 341, 301);
					ResultPanel.Visible = false;
					LimitContainer.Visible = true;
					StepPanel.Visible = true;
				}

				ParametersTab.Refresh();
			}
		}

		internal sealed partial class ContractPicker
		{
			public RibbonTabItem PeriodicityTab;
			public ButtonItem DailyItem;
			public ButtonItem WeeklyItem;
			public ButtonItem MonthlyItem;
			public ButtonItem QuarterlyItem;
			public ButtonItem TickItem;
			public ButtonItem MinuteItem;
			public ButtonItem HourItem;
			public ButtonItem DayItem;
			public ButtonItem OtherPeriodicityItem;

			/// <summary>
			/// A null strategy is ignored, so ApplyPeriodicityState is only reached with a non-null
			/// one.
			/// </summary>
			public void UpdateFromStrategy(ctlStrategy strategy)
			{
				if (strategy == null)
					return;
				ApplyPeriodicityState(strategy);
			}
		}
	}
}
