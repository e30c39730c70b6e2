/*
 * Copies a strategy's what-if settings into the ribbon's inputs and reflects its what-if mode and
 * comparison options in the ribbon's buttons. LoadStrategySettings reads the settings, checks each
 * number for validity, clamps values to each input's range and writes them, then calls
 * UpdateModeButtons so the mode buttons match the same strategy. RefreshState mirrors one option
 * of a comparison control into a toggle button. ChartOptions and BacktestView only hold ribbon
 * items for other code to fill and use.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using galdaLio.Strategies;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class AlertPanelHost
		{
			/// <summary>
			/// Runs once, before the type is first used, so the resource hook is in place before
			/// any member runs.
			/// </summary>
			[System.Security.SecuritySafeCritical]
			static AlertPanelHost()
			{
				frmDataLogin.HookResourceResolve();
			}

			public void LoadStrategySettings(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}

				// Nothing is written unless the strategy yields a WhatIfSettings object and all
				// four inputs exist, so the inputs are never partly updated.
				if (!(RibbonIcebergOptionsEvaluator2D.GetStrategyWhatIfSettings(p, '7', 3) is WhatIfSettings whatIfSettings))
				{
					return;
				}

				if (PriceInput == null || QuantityInput == null || LimitValueInput == null || AnalysisDateInput == null)
				{
					return;
				}

				// A NaN or infinite underlying price leaves the price input and its increment as
				// they were.
				double underlyingPrice = StrategyForm.GetUnderlyingPrice(whatIfSettings, 'Ċ', 318);
				if (!frmOldFileFormatNotification.IsInvalidNumber(underlyingPrice, 233, 146)
				    && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(underlyingPrice, 459, 'ǈ'))
				{
					double num = brameDor.frmConnectDataFeed.MaxOf(underlyingPrice,
						frmStrategySettings.GetMinValue<DoubleInput>(PriceInput, 498, 390), 840, 831);
					num = brameDor.frmCalcoliRapidi.ႤႣ(num,
						RibbonNew.GetMaxValue<DoubleInput>(PriceInput, 'ʀ', 649), 624, 520);
					frmMainImages.SetDoubleInputValue<DoubleInput>(PriceInput, num, 'Ώ', 'Ͽ');

					StrategyContext strategyContext =
						RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 291, 296);
					// Without a strategy context or main underlying, the increment falls back to
					// 1. A tick that is invalid or not above double.Epsilon after rounding leaves
					// the increment unchanged.
					if (strategyContext != null
					    && RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying(strategyContext, 325, 276) != null)
					{
						double minTick = frmDataLogin.GetMinTick(
							RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying(strategyContext, 144, 193), 307, 369);
						if (!frmOldFileFormatNotification.IsInvalidNumber(minTick, 340, 303)
						    && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(minTick, 131, '\u0080')
						    && RibbonIcebergStrategyGeneral.RoundOrAbsValue(minTick, 942, 944) > double.Epsilon)
						{
							frmDataLogin.SetIncrement<DoubleInput>(PriceInput,
								RibbonIcebergStrategyGeneral.RoundOrAbsValue(minTick, 927, 897), 477, 'ǂ');
						}
					}
					else
					{
						frmDataLogin.SetIncrement<DoubleInput>(PriceInput, 1d, 132, '\u009B');
					}
				}

				// Runs after the tick-based increment, so a finite positive increment from the
				// settings overrides it.
				double priceIncrement = RibbonIcebergStrategySimpleGridAnalysis.GetPriceIncrement(whatIfSettings, 612, 'ɢ');
				if (!frmOldFileFormatNotification.IsInvalidNumber(priceIncrement, 960, 955)
				    && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(priceIncrement, 303, 'Ĭ')
				    && priceIncrement > double.Epsilon)
				{
					frmDataLogin.SetIncrement<DoubleInput>(PriceInput, priceIncrement, 713, '˖');
				}

				double priceChange = RibbonTPO.GetPriceChange(whatIfSettings, 751, '˺');
				if (!frmOldFileFormatNotification.IsInvalidNumber(priceChange, 572, 583)
				    && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(priceChange, 752, '˳'))
				{
					double num2 = brameDor.frmConnectDataFeed.MaxOf(priceChange,
						frmStrategySettings.GetMinValue<DoubleInput>(QuantityInput, 761, 653), 610, 533);
					num2 = brameDor.frmCalcoliRapidi.ႤႣ(num2,
						RibbonNew.GetMaxValue<DoubleInput>(QuantityInput, 'ͅ', 844), 646, 766);
					frmMainImages.SetDoubleInputValue<DoubleInput>(QuantityInput, num2, '\u0004', 't');
				}

				double volatilityChange = RibbonTools.GetVolatilityChange(whatIfSettings, 347, 'œ');
				if (!frmOldFileFormatNotification.IsInvalidNumber(volatilityChange, 319, 324)
				    && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(volatilityChange, 221, 'Þ'))
				{
					// Clamps into the input's range, for example a change of 150 with a range of 0
					// to 100 gives 100, and -5 gives 0.
					double num3 = Math.Max(volatilityChange,
						frmStrategySettings.GetMinValue<DoubleInput>(LimitValueInput, 658, 742));
					num3 = Math.Min(num3, ((DoubleInput)LimitValueInput).MaxValue);
					((DoubleInput)LimitValueInput).Value = num3;
				}

				// MinValue and MaxValue count as no date, which leaves the date input and days
				// label as they were.
				if (whatIfSettings.AnalysisDate != DateTime.MinValue && whatIfSettings.AnalysisDate != DateTime.MaxValue)
				{
					DateTime dateTime = whatIfSettings.AnalysisDate;
					if (dateTime < AnalysisDateInput.MinDate)
					{
						dateTime = AnalysisDateInput.MinDate;
					}

					if (dateTime > AnalysisDateInput.MaxDate)
					{
						dateTime = AnalysisDateInput.MaxDate;
					}

					AnalysisDateInput.Value = dateTime;
					// The reference time is now truncated to the minute. For an analysis date of
					// tomorrow at midnight and a current time of 18:30, the label shows 5.5 / 24,
					// about 0.229 days, before formatting.
					DateTime now = DateTime.Now;
					DateTime date = now.Date;
					date = date.AddHours(now.Hour);
					date = date.AddMinutes(now.Minute);
					((BaseItem)DaysLabel).Text = (dateTime - date)
						.TotalDays.ToString(ctlWelcome.DecodeString(604961021, null, 'ô', 5), CultureInfo.InvariantCulture) +
					          RibbonOverSpreadWatchlist.DecodeString(96012483, 8, null);
				}

				if (SettingsComboBox != null)
				{
					// If the strategy or its settings are null, the nullable is empty and
					// GetValueOrDefault passes the enum's default, cast to 0.
					WhatIfSettlementMethod? whatIfSettlementMethod =
						p.Strategy?.Settings?.WhatIfSettlementMethod;
					beeUI.ComboItem.SetComboItem(SettingsComboBox, (int)whatIfSettlementMethod.GetValueOrDefault());
				}

				UpdateModeButtons(p);
			}

			/// <summary>
			/// Checks only the button whose position matches the strategy's what-if index, 0 to 3,
			/// and unchecks the others. Any other index leaves all four unchecked, and a missing
			/// button is skipped.
			/// </summary>
			public void UpdateModeButtons(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}

				int whatIfAnalysisStyle = ViewControlHelpers.GetWhatIfStrategyIndex(p, 29, 57);
				if (ApplyButton != null)
				{
					RibbonStockScanner.ApplyButtonCheckState(ApplyButton, whatIfAnalysisStyle == 0, 969, '΅');
				}

				if (ResetButton != null)
				{
					RibbonStockScanner.ApplyButtonCheckState(ResetButton, whatIfAnalysisStyle == 1, 28, 'P');
				}

				if (CloseButton != null)
				{
					RibbonStockScanner.ApplyButtonCheckState(CloseButton, whatIfAnalysisStyle == 2, 950, 'Ϻ');
				}

				if (FourthModeButton == null)
				{
					return;
				}

				// Set directly rather than through the helper used for the first three buttons.
				FourthModeButton.Checked = (whatIfAnalysisStyle == 3);
			}
		}

		internal sealed class RefreshState
		{
			public RibbonTabItem ComparisonTab;

			public ButtonItem ComparisonToggle;

			[System.Security.SecuritySafeCritical]
			static RefreshState()
			{
				frmDataLogin.HookResourceResolve();
			}

			public void UpdateCheckedState(CtlHistoricalImpliedComparison p)
			{
				if (p == null)
				{
					return;
				}

				if (ComparisonToggle != null)
				{
					// The toggle's checked state follows the control's ignore-market-sessions
					// value each time this is called. A null control or missing toggle changes
					// nothing.
					ComparisonToggle.Checked = frmStrategySettings.GetIgnoreMarketSessions(p, 615, 581);
				}
			}
		}

		internal sealed class ChartOptions
		{
			/// <summary>
			/// Holds only the tab, so this type has no behaviour beyond its static constructor.
			/// </summary>
			public RibbonTabItem Tab;

			[System.Security.SecuritySafeCritical]
			static ChartOptions()
			{
				frmDataLogin.HookResourceResolve();
			}
		}

		internal sealed partial class BacktestView
		{
			/// <summary>
			/// Holds the filter tab, its five show-filter buttons and a search box for other code
			/// to set up and handle.
			/// </summary>
			public RibbonTabItem FilterTab;

			public ButtonItem ShowAllItem;

			public ButtonItem ShowUnreadItem;

			public ButtonItem ShowStarredItem;

			public ButtonItem ShowRecentItem;

			public ButtonItem ShowArchivedItem;

			public TextBoxItem SearchBox;
		}
	}
}
