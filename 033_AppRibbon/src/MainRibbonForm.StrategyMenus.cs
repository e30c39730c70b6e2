/*
 * Ribbon click handlers on the main form. Each one looks up the current strategy control through
 * GetStrategy and passes it to a helper elsewhere, along with a fixed pair of arguments; the
 * watchlist handlers also pass a fixed index. Most handlers return silently when GetStrategy gives
 * null, so a click with no strategy open does nothing. The periodicity handlers and
 * OnNavigateStrategy skip that check and pass the result on as it is. OnEditAnalysisOutputs is the
 * only handler that shows a modal dialog and writes its result back to the strategy.
 * OnFallbackStrategy always ends with ApplyWhatIfSettings, whether or not a strategy exists.
 */
using System;
using System.Windows.Forms;


#pragma warning disable 1591

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		/// <summary>
		/// Every handler here has the standard WinForms EventHandler signature, and none reads p or
		/// ᢜ, so each behaves the same whatever control raised it.
		/// </summary>
		private void OnAboutStrategy(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			// With no current strategy the click is ignored instead of handing null to the helper;
			// most handlers below repeat this guard.
			if (strategy == null)
			{
				return;
			}
			// frmAbout.RunStrategyControlActions is also reached from OnAboutStrategyDetails,
			// OnAboutStrategyHelp and OnAboutStrategyFeatures, and only the character and integer
			// pair differs between those calls.
			brameDor.Resources.Forms.frmAbout.RunStrategyControlActions(strategy, '^', 88);
		}

		private void OnResetOrderManager(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// The same TradingSettingsPanel.InvokeStrategyAction call is made by the three
			// dialog-launch handlers and OnFallbackStrategy, each with its own integer and
			// character pair.
			TradingSettingsPanel.InvokeStrategyAction(strategy, 419, 'ħ');
		}

		private void OnOpenSplashOne(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// SplashScreen.InvokeStrategyAction is shared by five handlers in this file, which
			// differ only in the integer and character they pass.
			brameDor.SplashScreen.InvokeStrategyAction(strategy, 594, 'ɵ');
		}

		private void OnOpenSplashTwo(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.SplashScreen.InvokeStrategyAction(strategy, 625, 'ə');
		}

		private void OnOpenSplashThree(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.SplashScreen.InvokeStrategyAction(strategy, 733, '˴');
		}

		private void OnVolatilityConeClick2(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// Shares ExecuteStrategyCommand with OnVolatilityConeAlt and OnVolatilityConeThree;
			// only the fixed integer and character differ.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand(strategy, 368, 'Ź');
		}

		private void OnAboutStrategyDetails(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.frmAbout.RunStrategyControlActions(strategy, 'ƾ', 441);
		}

		private void OnAboutStrategyHelp(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.frmAbout.RunStrategyControlActions(strategy, '\u0013', 27);
		}

		private void OnRunStrategyAnalysis(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// RunStrategyActions takes two integers here, and OnBuildStrategy and
			// OnBuildStrategyAlt call it the same way with their own pairs.
			BinaryStreamExtensions.RunStrategyActions(strategy, 792, 842);
		}

		private void OnNavigateStrategy(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			// No null check: the strategy, possibly null, goes straight to RefreshGrid with false,
			// so a missing strategy is left for RefreshGrid to handle.
			BacktestPanel.RefreshGrid(strategy, false);
		}

		private void OnEditAnalysisOutputs(object p, EventArgs ᢜ)
		{
			// GetStrategy is called three times in this handler: here only to confirm a strategy
			// exists, then to seed the dialog, then to receive the result.
			if (GetStrategy() == null)
			{
				return;
			}
			// The null-conditional keeps this line from throwing if the second call returns null;
			// the dialog is then built with null.
			IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup form = new IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup(GetStrategy()?.StrategyAnalysis_SimpleGrid_SelectedOutputs);
			try
			{
				// Only DialogResult.OK goes on; any other result leaves the strategy's selected
				// outputs as they were.
				if (WelcomePanel.ShowDialogForm(form, 239, '\u0090') == DialogResult.OK)
				{
					if (form.Result != null)
					{
						// A null or empty Result is ignored, so a Result with Count 0 keeps the
						// previous selection in place.
						if (form.Result.Count >= 1)
						{
							// Fetched again after the modal dialog closes, so the result goes to
							// whichever strategy is current at that moment, if any.
							IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
							if (strategy != null)
							{
								strategy.StrategyAnalysis_SimpleGrid_SelectedOutputs = form.Result;
							}
						}
					}
				}
			}
			finally
			{
				// Dispose is in finally, so the form is released even if ShowDialogForm or the
				// assignment throws.
				if (form != null)
				{
					form.Dispose();
				}
			}
		}

		private void OnChartStrategy(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// chartStrategy.ApplyStrategyAction is shared with OnChartStrategyAlt and
			// OnChartStrategyTwo, each passing a different integer and character.
			brameDor.Resources.UserControls.Sidebar.chartStrategy.ApplyStrategyAction(strategy, 217, 'Ê');
		}

		private void OnComparisonStrategy(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// In this call the character comes before the integer; OnComparisonAlt and
			// OnComparisonBeta use the same order with their own values.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ApplyStrategyCommand(strategy, 'Ȱ', 588);
		}

		private void OnScheduleOneMinute(object p, EventArgs ᢜ)
		{
			// The nine schedule handlers differ only in the Periodicity unit and count they pass
			// to Contract.SetPeriodicity, and none checks for a null strategy, so that case is
			// left to SetPeriodicity.
			Contract.SetPeriodicity(GetStrategy(), DataFeed.Periodicity.Minutely, 1);
		}

		private void OnScheduleFiveMinute(object p, EventArgs ᢜ)
		{
			Contract.SetPeriodicity(GetStrategy(), DataFeed.Periodicity.Minutely, 5);
		}

		private void OnScheduleFifteenMinute(object p, EventArgs ᢜ)
		{
			Contract.SetPeriodicity(GetStrategy(), DataFeed.Periodicity.Minutely, 15);
		}

		private void OnScheduleThirtyMinute(object p, EventArgs ᢜ)
		{
			Contract.SetPeriodicity(GetStrategy(), DataFeed.Periodicity.Minutely, 30);
		}

		private void OnScheduleHourly(object p, EventArgs ᢜ)
		{
			Contract.SetPeriodicity(GetStrategy(), DataFeed.Periodicity.Hourly, 1);
		}

		private void OnScheduleTwoUnits(object p, EventArgs ᢜ)
		{
			// The arguments, not the handler name, set the interval: Hourly with a count of 2.
			Contract.SetPeriodicity(GetStrategy(), DataFeed.Periodicity.Hourly, 2);
		}

		private void OnScheduleFourUnits(object p, EventArgs ᢜ)
		{
			Contract.SetPeriodicity(GetStrategy(), DataFeed.Periodicity.Hourly, 4);
		}

		private void OnScheduleWeekly(object p, EventArgs ᢜ)
		{
			// The setting here is Periodicity.Daily with a count of 1, whatever the handler name
			// suggests.
			Contract.SetPeriodicity(GetStrategy(), DataFeed.Periodicity.Daily, 1);
		}

		private void OnScheduleMonthly(object p, EventArgs ᢜ)
		{
			// The setting here is Periodicity.Weekly with a count of 1.
			Contract.SetPeriodicity(GetStrategy(), DataFeed.Periodicity.Weekly, 1);
		}

		private void OnStartSkewRealTimeOne(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// The start method runs only when GetStrategyContext returns non-null for this
			// strategy and fixed pair; a null result makes the click a no-op.
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext(strategy, 921, 914) != null)
			{
				// Each of the six start and stop handlers calls one numbered method on the
				// strategy, 1 to 3, behind the same gate but with its own pair of integers.
				strategy.VolatilityViewSkewByStrikeStartRealTime1();
			}
		}

		private void OnStartSkewRealTimeTwo(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext(strategy, 187, 176) != null)
			{
				strategy.VolatilityViewSkewByStrikeStartRealTime2();
			}
		}

		private void OnStartSkewRealTimeThree(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext(strategy, 725, 734) != null)
			{
				strategy.VolatilityViewSkewByStrikeStartRealTime3();
			}
		}

		private void OnStopSkewRealTimeOne(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// Stopping passes through the same non-null gate as starting, so if the lookup yields
			// null, the stop method is not called.
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext(strategy, 1020, 1015) != null)
			{
				strategy.VolatilityViewSkewByStrikeStopRealTime1();
			}
		}

		private void OnStopSkewRealTimeTwo(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext(strategy, 923, 912) != null)
			{
				strategy.VolatilityViewSkewByStrikeStopRealTime2();
			}
		}

		private void OnStopSkewRealTimeThree(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext(strategy, 770, 777) != null)
			{
				strategy.VolatilityViewSkewByStrikeStopRealTime3();
			}
		}

		private void OnSplashWatchlist(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// Shares the SplashScreen helper with the splash handlers above.
			brameDor.SplashScreen.InvokeStrategyAction(strategy, 192, 'ê');
		}

		private void OnBuildStrategy(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// Same helper as OnRunStrategyAnalysis, with a different pair of integers.
			BinaryStreamExtensions.RunStrategyActions(strategy, 907, 984);
		}

		private void OnOptionsEvaluate(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// Unlike most helpers here, ApplyStrategyActions receives two characters after the
			// strategy.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ApplyStrategyActions(strategy, 'ł', 'ă');
		}

		private void OnVolatilityConeAlt(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand(strategy, 384, 'Ɗ');
		}

		private void OnAboutStrategyFeatures(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.frmAbout.RunStrategyControlActions(strategy, '\u009D', 148);
		}

		private void OnChartStrategyAlt(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.UserControls.Sidebar.chartStrategy.ApplyStrategyAction(strategy, 116, 'c');
		}

		private void OnChartStrategyTwo(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.UserControls.Sidebar.chartStrategy.ApplyStrategyAction(strategy, 239, '÷');
		}

		private void OnDialogLaunchOne(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			TradingSettingsPanel.InvokeStrategyAction(strategy, 69, 'À');
		}

		private void OnChartsRibbon(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// RunStrategyAction on the charts ribbon is called only from this handler and takes
			// two integers.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.RunStrategyAction(strategy, 68, 61);
		}

		private void OnDialogLaunchTwo(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			TradingSettingsPanel.InvokeStrategyAction(strategy, 993, 'ͧ');
		}

		private void OnBuildStrategyAlt(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			BinaryStreamExtensions.RunStrategyActions(strategy, 291, 375);
		}

		private void OnVolatilityConeThree(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand(strategy, 574, 'ȵ');
		}

		private void OnSplashCompleteStrategy(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.SplashScreen.InvokeStrategyAction(strategy, 878, 'ͅ');
		}

		private void OnPortfolioRefresh(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// ResetStrategyView is called only from this handler, with a fixed pair of integers.
			DataFeedGridForm.ResetStrategyView(strategy, 325, 348);
		}

		private void OnComparisonAlt(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ApplyStrategyCommand(strategy, 'ɋ', 566);
		}

		private void OnWatchlistAddOne(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			// The second argument is the index, 0 through 3 across the four watchlist-add
			// handlers, followed by a fixed character and integer.
			brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetWhatIfStrategyIndex(strategy, 0, '\'', 127);
			// In each watchlist handler the mode buttons are updated only after the index has been
			// set, and only for a non-null strategy.
			ActiveView.UpdateModeButtons(strategy);
		}

		private void OnWatchlistAddTwo(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetWhatIfStrategyIndex(strategy, 1, 'ȏ', 599);
			ActiveView.UpdateModeButtons(strategy);
		}

		private void OnWatchlistAddThree(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetWhatIfStrategyIndex(strategy, 2, 'Z', 2);
			ActiveView.UpdateModeButtons(strategy);
		}

		private void OnWatchlistAddFour(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetWhatIfStrategyIndex(strategy, 3, 'ƅ', 477);
			ActiveView.UpdateModeButtons(strategy);
		}

		private void OnDialogLaunchThree(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			TradingSettingsPanel.InvokeStrategyAction(strategy, 27, '\u009C');
		}

		private void OnComparisonBeta(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			if (strategy == null)
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ApplyStrategyCommand(strategy, 'ϵ', 907);
		}

		private void OnFallbackStrategy(object p, EventArgs ᢜ)
		{
			IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
			// Here a null strategy does not end the handler; only the InvokeStrategyAction call is
			// skipped.
			if (strategy != null)
			{
				TradingSettingsPanel.InvokeStrategyAction(strategy, 844, 'τ');
			}
			// Runs on every click, with or without a strategy.
			ApplyWhatIfSettings();
		}
	}
}
