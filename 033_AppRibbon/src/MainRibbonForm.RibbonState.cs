/*
 * Keeps ribbon items of the main form in step with the combo selections and with the option
 * evaluator, portfolio and strategy controls passed in. Each method first returns early if a field
 * it needs is null. The panel-layout methods then choose one of two layouts from whether a combo's
 * selected index is exactly 1, and refresh the owning tab. The binding methods copy values read
 * from the control into buttons, combos and inputs. None of them calls another, so matching the
 * ribbon to a new control means calling the binding method and then any layout method that reads
 * the same combo.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using beeUI;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using IxroLio.Tools;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using IxroLio.Payoff.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class NewsPanel
		{
			/// <summary>
			/// Picks a layout for six containers from FirstComboItem. Only a selected index of
			/// exactly 1 takes the first branch; any other result, including a negative one, takes
			/// the other. Because every field is checked before anything changes, a null field
			/// leaves all items untouched rather than half-updated.
			/// </summary>
			public void ApplyIcebergRibbonState()
			{
				if (this.FirstComboItem == null || this.ContainerOne == null || this.ContainerTwo == null || this.ContainerFive == null || this.ContainerSix == null || this.ContainerNine == null || this.ContainerEleven == null || this.RibbonTab == null)
				{
					return;
				}
				// In this branch each container goes through ApplyItemDisplayFlags, with true for
				// Eleven, Six and Five and false for Nine, Two and One.
				if (FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(this.FirstComboItem, 129, 171) == 1)
				{
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerEleven, true, 507, 387);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerSix, true, 633, 513);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerFive, true, 965, 957);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerNine, false, 448, 440);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerTwo, false, 772, 892);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerOne, false, 103, 31);
				}
				else
				{
					// Only ContainerEleven still goes through the helper here; the other five get
					// their Visible property set directly, the reverse of the flags used above.
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerEleven, false, 676, 732);
					this.ContainerSix.Visible = false;
					this.ContainerFive.Visible = false;
					this.ContainerNine.Visible = true;
					this.ContainerTwo.Visible = true;
					this.ContainerOne.Visible = true;
				}
				// Runs after either branch so the tab redraws once with the final state.
				this.RibbonTab.Refresh();
			}

			/// <summary>
			/// Mirror of ApplyIcebergRibbonState for SecondComboItem and the other six containers:
			/// Twelve, Eight and Seven get true and Ten, Four and Three get false on index 1, and
			/// the values are inverted otherwise.
			/// </summary>
			public void ApplyAlternateRibbonState()
			{
				if (this.SecondComboItem == null || this.ContainerThree == null || this.ContainerFour == null || this.ContainerSeven == null || this.ContainerEight == null || this.ContainerTen == null || this.ContainerTwelve == null || this.RibbonTab == null)
				{
					return;
				}
				if (FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(this.SecondComboItem, 0, 42) == 1)
				{
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerTwelve, true, 363, 275);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerEight, true, 510, 390);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerSeven, true, 141, 245);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerTen, false, 1023, 903);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerFour, false, 124, 4);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerThree, false, 191, 199);
				}
				else
				{
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerTwelve, false, 56, 64);
					this.ContainerEight.Visible = false;
					this.ContainerSeven.Visible = false;
					this.ContainerTen.Visible = true;
					this.ContainerFour.Visible = true;
					this.ContainerThree.Visible = true;
				}
				this.RibbonTab.Refresh();
			}
		}

		/// <summary>
		/// Holds the option-evaluator ribbon items: LoadEvaluator fills them from a control, and
		/// RefreshRibbonVisibility lays out four containers from StyleCombo.
		/// </summary>
		internal sealed class AlertPanel5
		{
			/// <summary>
			/// A null control leaves every item unchanged. Each item is written only if its field
			/// is set, so a partly built panel still gets the items it has.
			/// </summary>
			public void LoadEvaluator(ctlOptionEvaluator p)
			{
				if (p == null)
				{
					return;
				}
				if (this.ApplyButton != null)
				{
					RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.ApplyButton, brameDor.Properties.Resources.HasCrosshairEnabled<ctlOptionEvaluator>(p, '\u00DB', 189), 83, '\u001F');
				}
				// The helper gets false here, and the method ends by setting Chart2D_RedrawEnabled
				// to true, so the input writes below sit between those two calls.
				global::App.Ribbon.SettingsPanel.SetChartRedrawEnabled<ctlOptionEvaluator>(p, false, '\u0321', '\u036C');
				if (this.StyleCombo != null)
				{
					InputParameterType parameterType = DataFeedGridForm.GetInputParameterType<OptionEvaluatorInput>(FrmSettings.GetChart2DInput<ctlOptionEvaluator>(p, 452, 423), 'R', 47);
					// Maps the input type to a combo position: IV 0, PCTA 1, PCT 2, Manual 3. Any
					// other value leaves the combo's selection as it was.
					switch (parameterType)
					{
					case InputParameterType.IV:
						ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(this.StyleCombo, 0, '\u01DB', 428);
						break;
					case InputParameterType.PCTA:
						ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(this.StyleCombo, 1, '\u024C', 571);
						break;
					case InputParameterType.PCT:
						ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(this.StyleCombo, 2, '\u0329', 862);
						break;
					case InputParameterType.Manual:
						ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(this.StyleCombo, 3, '\u035E', 809);
						break;
					}
				}
				if (this.ValueInput != null)
				{
					// The 5 appears to match the five-decimal rounding of MaximumInput below.
					this.ValueInput.Value = ProgressPanel.RoundedRatio(RibbonIcebergStrategyGridAnalysis.GetMinimumValue<OptionEvaluatorInput>(FrmSettings.GetChart2DInput<ctlOptionEvaluator>(p, 602, 569), 51, 7), 5, '\u024F', 520);
				}
				if (this.MaximumInput != null)
				{
					// Rounded to five places, so for example 1.2345678 is shown as 1.23457.
					this.MaximumInput.Value = Math.Round(p.Chart2D_Input.Maximum, 5);
				}
				if (this.MinimumDateInput != null)
				{
					// Minimum and Maximum are read as OLE Automation dates. FromOADate throws
					// ArgumentException for values outside its range, and then the redraw line at
					// the end is not reached.
					this.MinimumDateInput.Value = DateTime.FromOADate(p.Chart2D_Input.Minimum);
				}
				if (this.MaximumDateInput != null)
				{
					this.MaximumDateInput.Value = DateTime.FromOADate(p.Chart2D_Input.Maximum);
				}
				p.Chart2D_RedrawEnabled = true;
			}

			/// <summary>
			/// Reads StyleCombo, the combo LoadEvaluator sets. For example, a PCTA input gives
			/// index 1, so a later call here takes the first branch: Two and One get false and Four
			/// and Three get true.
			/// </summary>
			public void RefreshRibbonVisibility()
			{
				if (this.StyleCombo == null || this.ContainerOne == null || this.ContainerTwo == null || this.ContainerThree == null || this.ContainerFour == null || this.OptionsTab == null)
				{
					return;
				}
				if (FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(this.StyleCombo, 316, 278) == 1)
				{
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerTwo, false, 818, 842);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerOne, false, 128, 248);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerFour, true, 116, 12);
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerThree, true, 938, 978);
				}
				else
				{
					// Only ContainerTwo uses the helper in this branch; the other three have
					// Visible set directly.
					brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(this.ContainerTwo, true, 644, 764);
					this.ContainerOne.Visible = true;
					this.ContainerFour.Visible = false;
					this.ContainerThree.Visible = false;
				}
				this.OptionsTab.Refresh();
			}

			public RibbonTabItem OptionsTab;

			public ComboBoxItem StyleCombo;

			public beeDoubleInput ValueInput;

			public beeDoubleInput MaximumInput;

			public DateTimeInput MinimumDateInput;

			public DateTimeInput MaximumDateInput;

			public ButtonItem ApplyButton;

			public ControlContainerItem ContainerOne;

			public ControlContainerItem ContainerTwo;

			public ControlContainerItem ContainerThree;

			public ControlContainerItem ContainerFour;
		}

		/// <summary>
		/// Holds the portfolio tab's buttons and copies a portfolio control's view and grouping
		/// state into them.
		/// </summary>
		internal sealed class GroupingMenuButton
		{
			public void BindPortfolioView(ctlIxroLioPortfolio p)
			{
				if (p == null)
				{
					return;
				}
				// The view type is read once and compared twice. At most one of the two view
				// buttons gets true, and for any view other than PAYOFF or NORMAL both get false.
				ctlIxroLioPortfolio.PortfolioViewType portfolioViewType = RibbonBroker.GetPortfolioView<ctlIxroLioPortfolio>(p, 97, 19);
				if (this.FirstViewButton != null)
				{
					RibbonChart.ConfigureBaseItem<BaseItem>(this.FirstViewButton, portfolioViewType == ctlIxroLioPortfolio.PortfolioViewType.PAYOFF, 171, '\u008B');
				}
				if (this.SecondViewButton != null)
				{
					RibbonChart.ConfigureBaseItem<BaseItem>(this.SecondViewButton, portfolioViewType == ctlIxroLioPortfolio.PortfolioViewType.NORMAL, 401, '\u01B1');
				}
				if (this.GroupByButton != null)
				{
					// Checked only when the grouping period is ByWeek.
					this.GroupByButton.Checked = ComboBoxHelper.GetGroupingPeriod<PortfolioData>(RibbonIcebergPortfolio.GetPortfolioData<ctlIxroLioPortfolio>(p, '\u019E', 389), '\u0140', '\u0113') == PortfolioGroupByPeriod.ByWeek;
				}
				if (this.PeriodButton != null)
				{
					// Reads GroupingPeriod straight from p.Portfolio; checked only for ByLastDate.
					this.PeriodButton.Checked = p.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.ByLastDate;
				}
			}

			public RibbonTabItem PortfolioTab;

			public ButtonItem FirstViewButton;

			public ButtonItem SecondViewButton;

			public ButtonItem GroupByButton;

			public ButtonItem PeriodButton;
		}

		/// <summary>
		/// Holds the strategy tab's buttons and copies a strategy control's state into them.
		/// </summary>
		internal sealed class ActiveState
		{
			public void BindStrategy(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				if (this.SettingsButton != null)
				{
					RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.SettingsButton, frmMain.GetStrategyHasCrosshair<ctlStrategy>(p, 958, 1005), 837, '\u0309');
				}
				// A null TriggerLevelsButton ends the method here; SettingsButton has already been
				// updated by then.
				if (this.TriggerLevelsButton == null)
				{
					return;
				}
				// Enabled only while the chart's current view is Payoff.
				this.TriggerLevelsButton.Enabled = RibbonBroker.GetCurrentChartView<ctlStrategy>(p, 855, '\u0316') == ctlChartsCompound.CurrentViewEnum.Payoff;
				// Checked copies TriggerLevelsOpened whether or not the button was just enabled.
				this.TriggerLevelsButton.Checked = p.TriggerLevelsOpened;
			}

			public RibbonTabItem StrategyTab;

			public ButtonItem SettingsButton;

			public ButtonItem TriggerLevelsButton;
		}
	}
}
