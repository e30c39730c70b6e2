/*
 * Builds a what-if evaluator input from a portfolio or strategy control by taking the latest
 * expiry in its option chain. When that date is unusable, it uses today plus thirty days instead.
 * It passes that date and the step count to BuildEvaluatorInput. Two visibility methods switch
 * which ribbon panels show, based on a combo box's selected index. The alerts panel only holds
 * public references to controls.
 */
using System;
using System.Linq;

using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class OptionsPanel2
		{
			#region Methods
			/// <summary>
			/// Returns null when the control or its chain is missing. Sorting ascending and taking
			/// the last element gives the latest expiry. An empty list yields DateTime.MinValue,
			/// which the check below replaces.
			/// </summary>
			public static galdaLio.OptionEvaluatorInput BuildFromPortfolio(int steps, IxroLio.Portfolio.ctlIxroLioPortfolio control)
			{
				if (control == null)
					return null;
				if (control.Chain == null)
					return null;

				DateTime minDate = DateTime.Today;
				DateTime lastExpiry = control.Chain.Expiries.OrderBy(v => v).LastOrDefault();

				// A sentinel, past or same-day expiry becomes today plus 30 days, so an expiry
				// equal to today turns into a date 30 days ahead and the horizon is always after
				// today.
				if (lastExpiry == DateTime.MinValue || lastExpiry == DateTime.MaxValue || lastExpiry <= minDate)
					lastExpiry = minDate.AddDays(30);

				return BuildEvaluatorInput(steps, lastExpiry);
			}

			public static galdaLio.OptionEvaluatorInput BuildFromStrategy(int steps, ctlStrategy control)
			{
				if (control == null)
					return null;
				if (control.Chain == null)
					return null;
				if (control.Chain.Expiries == null)
					return null;
				// Unlike the portfolio path, an empty expiry list returns null here instead of
				// taking the 30-day fallback.
				if (control.Chain.Expiries.Count < 1)
					return null;

				DateTime minDate = DateTime.Today;
				DateTime lastExpiry = control.Chain.Expiries.Select(e => e.Expiry).OrderBy(v => v).LastOrDefault();

				if (lastExpiry == DateTime.MinValue || lastExpiry == DateTime.MaxValue || lastExpiry <= minDate)
					lastExpiry = minDate.AddDays(30);

				return BuildEvaluatorInput(steps, lastExpiry);
			}

			public void ApplyPortfolioVisibility()
			{
				// Leaves everything unchanged if any combo, panel or the tab is not assigned.
				if (ExpiryCombo == null || ExpiryPanelItem == null || StrikePanelItem == null
					|| DatePanelItem == null || ClosePanelItem == null || OptionsTab == null)
					return;

				// Index 1 shows the date and close panels and hides expiry and strike. Any other
				// index, including -1 for no selection, does the reverse. Refresh then redraws the
				// tab.
				if (ExpiryCombo.SelectedIndex == 1)
				{
					DatePanelItem.Visible = ClosePanelItem.Visible = true;
					ExpiryPanelItem.Visible = StrikePanelItem.Visible = false;
				}
				else
				{
					DatePanelItem.Visible = ClosePanelItem.Visible = false;
					ExpiryPanelItem.Visible = StrikePanelItem.Visible = true;
				}

				OptionsTab.Refresh();
			}

			public void ApplyStrategyVisibility()
			{
				if (ParameterTypeCombo == null || MeasureContainer == null || DividendContainer == null
					|| ExpiryContainer == null || RangeContainer == null || OptionsTab == null)
					return;

				// Index 1 shows the expiry and range containers. Every other index shows measure
				// and dividend instead.
				if (ParameterTypeCombo.SelectedIndex == 1)
				{
					ExpiryContainer.Visible = RangeContainer.Visible = true;
					MeasureContainer.Visible = DividendContainer.Visible = false;
				}
				else
				{
					ExpiryContainer.Visible = RangeContainer.Visible = false;
					MeasureContainer.Visible = DividendContainer.Visible = true;
				}

				OptionsTab.Refresh();
			}
			#endregion
		}

		internal sealed partial class AlertsPanel2
		{
			public MainRibbonForm OwnerForm;
			public RibbonTabItem AnalysisTab;
			public ComboBoxItem ExpiryComboBox;
			public ComboBoxItem StyleComboBox;
			public beeUI.beeDoubleInput StrikeInput;
			public beeUI.beeDoubleInput PriceInput;
			public beeUI.beeDoubleInput VolatilityInput;
			public beeUI.beeDoubleInput MinimumInput;
			public beeUI.beeDoubleInput MaximumInput;
			public beeUI.beeDoubleInput DividendInput;
			public DateTimeInput FirstDateInput;
			public DateTimeInput EndDateInput;
			public DateTimeInput LastDateInput;
			public DateTimeInput ExpiryDateInput;
			public ControlContainerItem InputsPanelItem;
			public ControlContainerItem DatesPanelItem;
			public ControlContainerItem ModeCPanel;
			public ControlContainerItem ModeDPanel;
			public ControlContainerItem GreeksPanelItem;
			public ControlContainerItem ModeFPanel;
			public ControlContainerItem ModeGPanel;
			public ControlContainerItem ActionsPanelItem;
		}
	}
}
