/*
 * Nested ribbon helper classes copy state from a hosted control, or from a combo selection, onto
 * ribbon buttons, inputs and container visibility. The shown code never assigns their public
 * control fields, so each method checks them for null: the layout methods skip all work if any
 * reference is missing, while the state-sync methods skip only the missing control. Each sync
 * method returns at once on a null argument. The layout methods finish by refreshing their tab so
 * the visibility changes are repainted.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Payoff.Controls;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using galdaLio;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class RibbonHelpPanel
		{
			/// <summary>
			/// Index 1 shows the summary and two option containers and hides the chart, multi-view
			/// and single-view containers. Any other index does the reverse, including -1 when
			/// nothing is selected.
			/// </summary>
			public void ApplyViewLayout()
			{
				if (this.SecondParameterCombo == null || this.SingleViewContainer == null || this.MultiViewContainer == null || this.FirstOptionContainer == null || this.SecondOptionContainer == null || this.ChartContainer == null || this.SummaryContainer == null || this.ChartTab == null)
				{
					return;
				}
				if (this.SecondParameterCombo.SelectedIndex == 1)
				{
					this.SummaryContainer.Visible = true;
					this.SecondOptionContainer.Visible = true;
					this.FirstOptionContainer.Visible = true;
					this.ChartContainer.Visible = false;
					this.MultiViewContainer.Visible = false;
					this.SingleViewContainer.Visible = false;
				}
				else
				{
					this.SummaryContainer.Visible = false;
					this.SecondOptionContainer.Visible = false;
					this.FirstOptionContainer.Visible = false;
					this.ChartContainer.Visible = true;
					this.MultiViewContainer.Visible = true;
					this.SingleViewContainer.Visible = true;
				}
				this.ChartTab.Refresh();
			}
		}

		internal sealed class AnalysisMenuType
		{
			/// <summary>
			/// Pushes the evaluator's 2D chart input into the ribbon editors. Chart redrawing is
			/// turned off while the editors are written and turned back on at the end.
			/// </summary>
			public void ApplyOptionEvaluator(ctlOptionEvaluator p)
			{
				if (p == null)
				{
					return;
				}
				if (this.ActionButton != null)
				{
					RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(this.ActionButton, ctlSidebarAlerts.ႭႣ<ctlOptionEvaluator>(p, 730, 724), 'ρ', 971);
				}
				p.Chart2D_RedrawEnabled = false;
				if (this.EvaluatorItem != null)
				{
					// The parameter type is converted to its integer value. Only values 0 to 3 are
					// copied to the combo, so a value of 4 leaves the current selection as it was.
					InputParameterType parameterType = MethodExtensions.Ⴃ<OptionEvaluatorInput>(p.Chart2D_Input, 556, 582);
					int index = (int)parameterType;
					if (index >= 0 && index <= 3)
					{
						this.EvaluatorItem.SelectedIndex = index;
					}
				}
				// The values are rounded to five decimals, so 1.2345678 is shown as 1.23457.
				if (this.InitialValueInput != null)
				{
					((DoubleInput)this.InitialValueInput).Value = Math.Round(RibbonHelp.ႨႥ<OptionEvaluatorInput>(p.Chart2D_Input, 171, 195), 5);
				}
				if (this.MaximumValueInput != null)
				{
					((DoubleInput)this.MaximumValueInput).Value = Math.Round(p.Chart2D_Input.Maximum, 5);
				}
				// Minimum and Maximum are read as OLE Automation dates. The fractional part gives
				// the time of day, so a value ending in .5 means noon. DateTime.FromOADate throws
				// for values outside its accepted range.
				if (this.StartDateInput != null)
				{
					this.StartDateInput.Value = DateTime.FromOADate(p.Chart2D_Input.Minimum);
				}
				// The same Maximum feeds both the maximum value input and the end date.
				if (this.EndDateInput != null)
				{
					this.EndDateInput.Value = DateTime.FromOADate(p.Chart2D_Input.Maximum);
				}
				p.Chart2D_RedrawEnabled = true;
			}

			/// <summary>
			/// Follows the same pattern as the view layout, keyed on EvaluatorItem: index 1 swaps
			/// the secondary and grid containers for the tertiary and quaternary ones.
			/// </summary>
			public void RefreshPanelVisibility()
			{
				if (this.EvaluatorItem == null || this.GridContainer == null || this.SecondaryContainer == null || this.TertiaryContainer == null || this.QuaternaryContainer == null || this.OptionsTab == null)
				{
					return;
				}
				if (this.EvaluatorItem.SelectedIndex == 1)
				{
					this.SecondaryContainer.Visible = false;
					this.GridContainer.Visible = false;
					this.QuaternaryContainer.Visible = true;
					this.TertiaryContainer.Visible = true;
				}
				else
				{
					this.SecondaryContainer.Visible = true;
					this.GridContainer.Visible = true;
					this.QuaternaryContainer.Visible = false;
					this.TertiaryContainer.Visible = false;
				}
				this.OptionsTab.Refresh();
			}

			public RibbonTabItem OptionsTab;

			public ComboBoxItem EvaluatorItem;

			public beeDoubleInput InitialValueInput;

			public beeDoubleInput MaximumValueInput;

			public DateTimeInput StartDateInput;

			public DateTimeInput EndDateInput;

			public ButtonItem ActionButton;

			public ControlContainerItem GridContainer;

			public ControlContainerItem SecondaryContainer;

			public ControlContainerItem TertiaryContainer;

			public ControlContainerItem QuaternaryContainer;
		}

		internal sealed class GroupingPeriodMenu
		{
			/// <summary>
			/// Each view button is enabled only while the portfolio is already in that view. In
			/// Summary view, for example, only SummaryViewButton is enabled.
			/// </summary>
			public void ApplyPortfolioViewState(ctlIxroLioPortfolio p)
			{
				if (p == null)
				{
					return;
				}
				ctlIxroLioPortfolio.PortfolioViewType viewType = FormGlobalLayout.ႠႠ<ctlIxroLioPortfolio>(p, 'ƚ', 'ǰ');
				if (this.SummaryViewButton != null)
				{
					this.SummaryViewButton.Enabled = viewType == ctlIxroLioPortfolio.PortfolioViewType.Summary;
				}
				if (this.DetailViewButton != null)
				{
					this.DetailViewButton.Enabled = viewType == ctlIxroLioPortfolio.PortfolioViewType.Detail;
				}
				// The grouping buttons are checked by exact match. A grouping period other than
				// Monthly or Daily leaves both unchecked.
				if (this.MonthlyGroupButton != null)
				{
					this.MonthlyGroupButton.Checked = p.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.Monthly;
				}
				if (this.DailyGroupButton != null)
				{
					this.DailyGroupButton.Checked = p.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.Daily;
				}
			}

			public RibbonTabItem PortfolioTab;

			public ButtonItem SummaryViewButton;

			public ButtonItem DetailViewButton;

			public ButtonItem MonthlyGroupButton;

			public ButtonItem DailyGroupButton;
		}

		internal sealed class AlertsPanel2
		{
			public void ApplyStrategyState(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				if (this.ToggleButton != null)
				{
					this.ToggleButton.Checked = RibbonBroker.ႥႨ<ctlStrategy>(p, 221, 205);
				}
				if (this.TriggerLevelsButton != null)
				{
					// Trigger levels can be used only in the Payoff chart view. Its checked state
					// still follows TriggerLevelsOpened in every view.
					this.TriggerLevelsButton.Enabled = ControlHelpers.ႳႥ<ctlStrategy>(p, 'ƣ', 440) == ctlChartsCompound.CurrentViewEnum.Payoff;
					this.TriggerLevelsButton.Checked = p.TriggerLevelsOpened;
				}
			}

			public RibbonTabItem StrategyTab;

			public ButtonItem ToggleButton;

			public ButtonItem TriggerLevelsButton;
		}

		internal sealed class ChartPanel4
		{
			public void ApplyHedgeChartState(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				if (this.ChartsToggleButton != null)
				{
					this.ChartsToggleButton.Checked = RibbonIcebergStrategyHedgingCharts.ႷႷ<ctlStrategy>(p, 606, 575);
				}
			}

			/// <summary>
			/// The integer hedge mode selects exactly one of four buttons, 0 to 3 in the order
			/// below. Mode 2 checks only GammaHedgeButton, and a value outside 0 to 3 leaves all
			/// four unchecked.
			/// </summary>
			public void ApplyHedgeModeState(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				int hedgeMode = RibbonIcebergStrategyTrades.ႰႳ<ctlStrategy>(p, 182, 239);
				if (this.NoHedgeButton != null)
				{
					this.NoHedgeButton.Checked = hedgeMode == 0;
				}
				if (this.DeltaHedgeButton != null)
				{
					this.DeltaHedgeButton.Checked = hedgeMode == 1;
				}
				if (this.GammaHedgeButton != null)
				{
					this.GammaHedgeButton.Checked = hedgeMode == 2;
				}
				if (this.VegaHedgeButton != null)
				{
					this.VegaHedgeButton.Checked = hedgeMode == 3;
				}
			}

			public RibbonTabItem HedgingTab;

			public ButtonItem NoHedgeButton;

			public ButtonItem DeltaHedgeButton;

			public ButtonItem GammaHedgeButton;

			public ButtonItem VegaHedgeButton;

			public ButtonItem ChartsToggleButton;

			public ButtonItem SettingsButton;
		}

		/// <summary>
		/// Holds only the report tab reference and has no synchronisation method.
		/// </summary>
		internal sealed class ApplicationMenuBar
		{
			public RibbonTabItem ReportTab;
		}

		internal sealed partial class MonitorTab
		{
			public RibbonTabItem ActionTab;

			public ButtonItem FirstActionButton;

			public ButtonItem SecondActionButton;

			public ButtonItem OptionsItem;

			public ButtonItem FourthActionButton;

			public RibbonBar ActionBar;
		}
	}
}
