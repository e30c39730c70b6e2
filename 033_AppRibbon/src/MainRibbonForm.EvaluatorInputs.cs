/*
 * Builds the value range for an option evaluator input and switches which ribbon input panels are
 * shown. An index from 0 to 3 picks price, expiry, volatility or risk-free rate. For expiry, the
 * range runs from today to an analysis date. That date comes from a payoff template, then a
 * preferred date, then the nearest later expiry, and last a date 30 days ahead. The two layout
 * methods stop if any panel reference they use is null, swap two groups of three panels, then
 * refresh the ribbon tab. NewsPanel only holds public item references.
 */
using galdaLio.Analysis;
using galdaLio.Strategies;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class AlertPanel4
		{
			/// <summary>
			/// Returns null when the control is null, when the part-control lookup finds nothing,
			/// or when p is outside 0–3. Percent ranges are ±10 for price and volatility and ±0.1
			/// for the rate; expiry gives an OLE date range instead.
			/// </summary>
			public static OptionEvaluatorInput BuildOptionEvaluatorInput(int p, ctlStrategy @as)
			{
				if (@as == null)
				{
					return null;
				}
				if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(@as, 476, 471) == null)
				{
					return null;
				}
				// The context is fetched again and kept as object; the expiry case casts it to
				// StrategyContext.
				object context = RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(@as, 863, 852);
				InputParameterType inputParameterType = InputParameterType.Price;
				double minimum = 0.0;
				double maximum = 0.0;
				bool isPercent = true;
				switch (p)
				{
				case 0:
					inputParameterType = InputParameterType.Price;
					minimum = -10.0;
					maximum = 10.0;
					break;
				case 1:
				{
					inputParameterType = InputParameterType.Expiry;
					DateTime threshold = RibbonNewsReader.GetCurrentTime(800, 770);
					DateTime analysisDate = DateTime.MinValue;
					StrategyContext strategyContext = context as StrategyContext;
					PayoffChartTemplate template = SuperGridView.GetPayoffTemplate<StrategyContext>(strategyContext, '\u0350', 884);
					// Starts true so that, with no template, the fallback chain below picks the
					// date.
					bool useFallback = true;
					if (template != null)
					{
						analysisDate = RibbonIcebergStrategyTrades.GetFixedAnalysisDate<PayoffChartTemplate>(template, 47, 't');
						TimeSpan span = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(analysisDate, threshold, '\u0260', '\u0241');
						// A template date is kept only when its converted gap from the current
						// time is at least 2.0; a smaller value sends control to the fallback.
						useFallback = RibbonIcebergStrategyGridAnalysis.ConvertTimeSpanValue(ref span, 437, 490) < 2.0;
					}
					if (useFallback)
					{
						analysisDate = RibbonPremiumIntelligence.GetPreferredAnalysisDate<StrategyContext>(strategyContext, '\u03CF', 944);
						TimeSpan span = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(analysisDate, threshold, '\u0300', '\u0361');
						// When the preferred date is also too close, the earliest listed expiry
						// later than the current time replaces it, if there is one.
						if (RibbonIcebergStrategyGridAnalysis.ConvertTimeSpanValue(ref span, 179, 236) < 2.0 && strategyContext.Expiries != null && strategyContext.Expiries.Count > 0)
						{
							List<DateTime> expiries = strategyContext.Expiries
								.Select(selection => selection.Expiry)
								.Where(expiry => ViewControlHelpers.IsAfter(expiry, threshold, 156, 197))
								.ToList();
							if (expiries.Count > 0)
							{
								// Ascending sort, so index 0 is the nearest later expiry.
								expiries.Sort();
								analysisDate = expiries[0];
							}
						}
						span = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(analysisDate, threshold, '\u014A', '\u016B');
						// Last resort: if the chosen date is still under the 2.0 gap, it becomes
						// the current time plus 30 days.
						if (RibbonIcebergStrategyGridAnalysis.ConvertTimeSpanValue(ref span, 739, 700) < 2.0)
						{
							analysisDate = MainForm2.AddDaysToDate(ref threshold, 30.0, 416, 457);
						}
					}
					// Both bounds are OLE Automation dates (whole days count as 1.0). For example,
					// today to a date 30 days later gives Maximum − Minimum = 30.0, because both
					// ends are taken at midnight.
					minimum = BinaryStreamExtensions.GetDatePart(ref threshold, '\u022E', 613).ToOADate();
					maximum = analysisDate.Date.ToOADate();
					isPercent = false;
					break;
				}
				case 2:
					inputParameterType = InputParameterType.Volatility;
					minimum = -10.0;
					maximum = 10.0;
					break;
				case 3:
					inputParameterType = InputParameterType.RiskFreeRate;
					minimum = -0.1;
					maximum = 0.1;
					break;
				default:
					return null;
				}
				return new OptionEvaluatorInput
				{
					InputParameter = inputParameterType,
					Minimum = minimum,
					Maximum = maximum,
					IsPercent = isPercent
				};
			}

			/// <summary>
			/// Selected index 1 shows the Eleventh, Mode and Fifth panels and hides Ninth, Maximum
			/// and First. Any other index reverses this.
			/// </summary>
			public void ApplyInputVisibility()
			{
				// If any reference is unset, nothing changes and the tab is not refreshed.
				if (this.AnalysisModeItem == null || this.FirstInputPanel == null || this.MaximumPanel == null || this.FifthInputPanel == null || this.ModePanel == null || this.NinthInputPanel == null || this.EleventhInputPanel == null || this.RibbonTab == null)
				{
					return;
				}
				if (this.AnalysisModeItem.SelectedIndex == 1)
				{
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.EleventhInputPanel, true, 990, 934);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ModePanel, true, 246, 142);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.FifthInputPanel, true, 490, 402);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.NinthInputPanel, false, 957, 965);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.MaximumPanel, false, 845, 821);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.FirstInputPanel, false, 424, 464);
				}
				else
				{
					// Only the Eleventh panel goes through the display-flag helper here; the other
					// five get Visible set directly.
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.EleventhInputPanel, false, 274, 362);
					this.ModePanel.Visible = false;
					this.FifthInputPanel.Visible = false;
					this.NinthInputPanel.Visible = true;
					this.MaximumPanel.Visible = true;
					this.FirstInputPanel.Visible = true;
				}
				// Refreshes the tab so it redraws with the new visibility.
				this.RibbonTab.Refresh();
			}

			/// <summary>
			/// Same swap pattern, keyed on InputParameterItem. Index 1 shows Action, Eighth and
			/// Parameter and hides Tenth, Fourth and FirstDate; any other index reverses this.
			/// </summary>
			public void UpdatePanelLayout()
			{
				// Any null reference leaves the layout as it is.
				if (this.InputParameterItem == null || this.FirstDatePanel == null || this.FourthInputPanel == null || this.ParameterPanel == null || this.EighthInputPanel == null || this.TenthInputPanel == null || this.ActionPanel == null || this.RibbonTab == null)
				{
					return;
				}
				if (this.InputParameterItem.SelectedIndex == 1)
				{
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ActionPanel, true, 997, 925);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.EighthInputPanel, true, 245, 141);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ParameterPanel, true, 313, 321);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.TenthInputPanel, false, 478, 422);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.FourthInputPanel, false, 738, 666);
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.FirstDatePanel, false, 973, 949);
				}
				else
				{
					// Only ActionPanel goes through the helper in this branch; the rest get
					// Visible set directly.
					frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ActionPanel, false, 691, 715);
					this.EighthInputPanel.Visible = false;
					this.ParameterPanel.Visible = false;
					this.TenthInputPanel.Visible = true;
					this.FourthInputPanel.Visible = true;
					this.FirstDatePanel.Visible = true;
				}
				this.RibbonTab.Refresh();
			}
		}

		internal sealed partial class NewsPanel
		{
			/// <summary>
			/// Tab that holds this panel's items; no logic for these fields is declared here.
			/// </summary>
			public RibbonTabItem RibbonTab;

			public ComboBoxItem FirstComboItem;

			public ComboBoxItem SecondComboItem;

			public ComboBoxItem IndexComboBox;

			public beeDoubleInput FirstDoubleInput;

			public beeDoubleInput SecondDoubleInput;

			public beeDoubleInput PriceInput;

			public beeDoubleInput FourthDoubleInput;

			public beeDoubleInput FifthDoubleInput;

			public beeDoubleInput SixthDoubleInput;

			public DateTimeInput FirstDateInput;

			public DateTimeInput EndDateInput;

			public DateTimeInput ExpiryDateInput;

			public DateTimeInput FourthDateInput;

			public DateTimeInput FifthDateInput;

			public DateTimeInput DateInput;

			public ControlContainerItem ContainerOne;

			public ControlContainerItem ContainerTwo;

			public ControlContainerItem ContainerThree;

			public ControlContainerItem ContainerFour;

			public ControlContainerItem ContainerFive;

			public ControlContainerItem ContainerSix;

			public ControlContainerItem ContainerSeven;

			public ControlContainerItem ContainerEight;

			public ControlContainerItem ContainerNine;

			public ControlContainerItem ContainerTen;

			public ControlContainerItem ContainerEleven;

			public ControlContainerItem ContainerTwelve;

			public ButtonItem FirstButton;

			public ButtonItem SecondButton;

			public ButtonItem ScatterButton;
		}
	}
}
