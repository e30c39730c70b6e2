/*
 * Drives ribbon controls for an alerts panel and an analyzer settings panel. Each toggle method
 * reads a combo box selection and swaps which pair of containers is shown. CreateEvaluatorInput
 * turns a parameter index and a strategy into an OptionEvaluatorInput with a minimum, maximum and
 * step. BindStrategy passes a non-null strategy on to UpdatePeriodicityButtons.
 */
using galdaLio;
using DataFeed;
using IxroLio.Strategy;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class AlertsPanel
		{
			/// <summary>
			/// Does nothing unless the combo box, all four containers and the tab are non-null.
			/// Index 1 shows the date and expiry containers and hides options and step. Any other
			/// index, including -1 for no selection, does the reverse. The tab is refreshed after
			/// the change so the new layout is repainted.
			/// </summary>
			internal void ToggleFirstContainers()
			{
				if (FirstComboBox != null)
				{
					if (OptionsContainer != null)
					{
						if (StepContainer != null)
						{
							if (DateContainer != null)
							{
								if (ExpiryContainer != null)
								{
									if (RibbonTab != null)
									{
										if (FirstComboBox.SelectedIndex == 1)
										{
											DateContainer.Visible = (ExpiryContainer.Visible = true);
											OptionsContainer.Visible = (StepContainer.Visible = false);
										}
										else
										{
											DateContainer.Visible = (ExpiryContainer.Visible = false);
											OptionsContainer.Visible = (StepContainer.Visible = true);
										}
										RibbonTab.Refresh();
									}
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Follows the same pattern as ToggleFirstContainers. Index 1 shows the mode and type
			/// containers, and any other index shows range and percent instead.
			/// </summary>
			internal void ToggleSecondContainers()
			{
				if (SecondComboBox != null)
				{
					if (RangeContainer != null)
					{
						if (PercentContainer != null)
						{
							if (ModeContainer != null)
							{
								if (TypeContainer != null)
								{
									if (RibbonTab != null)
									{
										if (SecondComboBox.SelectedIndex == 1)
										{
											ModeContainer.Visible = (TypeContainer.Visible = true);
											RangeContainer.Visible = (PercentContainer.Visible = false);
										}
										else
										{
											ModeContainer.Visible = (TypeContainer.Visible = false);
											RangeContainer.Visible = (PercentContainer.Visible = true);
										}
										RibbonTab.Refresh();
									}
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Returns null for a null strategy, for a strategy without a context, for p outside 0
			/// to 3, and for a zero-width range. Cases 0, 2 and 3 use fixed ranges split into 10
			/// steps, so case 0 gives a step of 2.0 and case 3 a step of 0.02.
			/// </summary>
			public static OptionEvaluatorInput CreateEvaluatorInput(int p, ctlStrategy strategy)
			{
				if (strategy == null || strategy.Strategy == null)
				{
					return null;
				}
				StrategyContext resource = strategy.Strategy;
				InputParameterType inputParameterType = InputParameterType.Underlying;
				double minimum = 0.0;
				double maximum = 0.0;
				int num = 10;
				bool isPercent = true;
				switch (p)
				{
					case 0:
						inputParameterType = InputParameterType.Underlying;
						minimum = -10.0;
						maximum = 10.0;
						num = 10;
						break;
					case 1:
					{
						// Picks the end date through a chain of fallbacks. Each fallback runs only
						// while the date is less than 2 days ahead of now. The order is the
						// template's analysis date, then the strategy's analysis date, then the
						// earliest expiry on or after now, then now plus 30 days. Starting from
						// MinValue means a missing template always falls through.
						DateTime now = DateTime.Now;
						inputParameterType = InputParameterType.Date;
						DateTime date = DateTime.MinValue;
						if (resource.PayoffChartTemplate != null)
						{
							date = resource.PayoffChartTemplate.AnalysisDate;
						}
						if ((date - now).TotalDays < 2.0)
						{
							date = resource.AnalysisDate;
						}
						if ((date - now).TotalDays < 2.0 && resource.Expiries != null && resource.Expiries.Count > 0)
						{
							DateTime minDate = now;
							List<DateTime> resource2 = resource.Expiries.Select((OptionChainTradingClassExpirySelection f) => f.Date).Where((DateTime d) => d >= minDate).ToList();
							if (resource2 != null && resource2.Count > 0)
							{
								resource2.Sort();
								date = resource2[0];
							}
						}
						if ((date - now).TotalDays < 2.0)
						{
							date = now.AddDays(30.0);
						}
						// Bounds are whole-day OLE dates. The step count is the day span clamped
						// to 1..50. For example, 45 days gives 45 steps of 1.0, and 100 days gives
						// 50 steps of 2.0.
						minimum = now.Date.ToOADate();
						maximum = date.Date.ToOADate();
						TimeSpan t = date - now;
						num = Math.Min(Math.Max((int)Math.Round(t.TotalDays), 1), 50);
						isPercent = false;
						break;
					}
					case 2:
						inputParameterType = InputParameterType.Volatility;
						minimum = -10.0;
						maximum = 10.0;
						num = 10;
						break;
					case 3:
						inputParameterType = InputParameterType.InterestRate;
						minimum = -0.1;
						maximum = 0.1;
						num = 10;
						break;
					default:
						return null;
				}
				if (Math.Abs(maximum - minimum) < double.Epsilon)
				{
					return null;
				}
				// Keeps Minimum at or below Maximum, so the step is never negative.
				if (maximum < minimum)
				{
					double swap = maximum;
					maximum = minimum;
					minimum = swap;
				}
				OptionEvaluatorInput input = new OptionEvaluatorInput
				{
					InputParameter = inputParameterType,
					Minimum = minimum,
					Maximum = maximum,
					Step = (maximum - minimum) / (double)num,
					IsPercent = isPercent
				};
				if (p == 1)
				{
					// Date steps are rounded up to whole days, with a minimum of one day.
					input.Step = Math.Max(Math.Ceiling(input.Step), 1.0);
				}
				return input;
			}
		}

		internal sealed partial class AnalyzerSettings
		{
			public DevComponents.DotNetBar.RibbonTabItem Minute1Button;

			public DevComponents.DotNetBar.ButtonItem AddButton;

			public DevComponents.DotNetBar.ButtonItem EditButton;

			public DevComponents.DotNetBar.ButtonItem DeleteButton;

			public DevComponents.DotNetBar.ButtonItem CopyButton;

			public DevComponents.DotNetBar.ButtonItem Hour4Button;

			public DevComponents.DotNetBar.ButtonItem DailyButton;

			public DevComponents.DotNetBar.ButtonItem ImportButton;

			public DevComponents.DotNetBar.ButtonItem PeriodicityTab;

			public DevComponents.DotNetBar.ButtonItem CloseButton;

			/// <summary>
			/// A null strategy leaves the buttons unchanged.
			/// </summary>
			public void BindStrategy(ctlStrategy strategy)
			{
				if (strategy != null)
				{
					UpdatePeriodicityButtons(strategy);
				}
			}
		}
	}
}
