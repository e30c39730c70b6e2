/*
 * Prepares the levels, date span and trigger-level settings for a payoff chart refresh, then runs
 * the refresh in the background. UpdatePayoffChart checks the strategy, its template and its
 * payoff data, and returns early if any check fails. It then derives the vertical bounds and
 * visibleRange and stores them on a StrategyRefreshClosure. The closure's RefreshStrategyState
 * runs on the thread pool, followed by OnRefreshCompleted.
 */
using galdaLio.Strategies;
using IxroLio.Payoff.Forms;
using Nevron.GraphicsCore;
using Support;
using System;
using System.Threading.Tasks;


namespace IxroLio.Payoff.Controls
{
	public partial class ctlXHistoryRiskReward: IxroLio.UI.AbstractPartControl
	{
		private void UpdatePayoffChart()
		{
			double step;
			// The closure carries the levels, dates and flags to the background refresh, and Owner
			// points it back at this control.
			StrategyRefreshClosure closure = new StrategyRefreshClosure();
			closure.Owner = this;

			// If the strategy, template or payoff data is missing, the method returns before
			// visibleRange or the trigger calculator change.
			if (strategy == null ||
				PayoffTemplateControl.GetPayoffTemplate<StrategyContext>(strategy, 995, 980) == null ||
				GetPayoffData<StrategyContext>(strategy, '\u031E', '\u033E') == null)
			{
				return;
			}

			//-- levels;
			closure.Levels = new ChartState
			{
				maxY = (GetPayoffData<StrategyContext>(strategy, '\u03E2', '\u03C2')).XMin,
				minY = (GetPayoffData<StrategyContext>(strategy, '\u00BD', '\u009D')).XMax
			};

			// Infinite or NaN bounds, and maxY not below minY, stop the refresh, so step below is
			// always positive.
			if (IxroLio.Payoff.Resources.ctlSimplePayoff.IsInfiniteValue(closure.Levels.maxY, 408, '\u01B4') ||
				IxroLio.Payoff.Resources.ctlSimplePayoff.IsInfiniteValue(closure.Levels.minY, 795, '\u0337') ||
				ColorSettingsPanel.IsNotANumber(closure.Levels.maxY, '\u0381', 1001) ||
				ColorSettingsPanel.IsNotANumber(closure.Levels.minY, '\u021F', 631) ||
				closure.Levels.maxY >= closure.Levels.minY)
			{
				return;
			}

			//-- price range;
			if (!ColorSettingsPanel.IsNotANumber(chartContext.PriceRange.Begin, '\u039A', 1010) &&
				!ColorSettingsPanel.IsNotANumber(chartContext.PriceRange.End, '\u035C', 820))
			{
				// This merge runs only when both ends of the price range are numbers.
				closure.Levels.maxY = ColorSettingsControl.ComputeMinimum(closure.Levels.maxY, chartContext.PriceRange.Begin, 538, 562);
				closure.Levels.minY = ctlPayoffTemplateGammaExposure.ComputeBound(closure.Levels.minY, chartContext.PriceRange.End, 553, 612);
			}

			//-- step;
			step = closure.Levels.minY - closure.Levels.maxY;
			// For example, with maxY 90 and minY 110, step is 20, maxX is 70 and minX is 130.
			closure.Levels.maxX = closure.Levels.maxY - step;

			if (closure.Levels.maxX < 1e-10)
			{
				// The floor keeps maxX positive when step is at least maxY.
				closure.Levels.maxX = 1e-10;
			}

			closure.Levels.minX = closure.Levels.maxX + 3d * step;
			visibleRange = new NRange1DD(closure.Levels.maxY, closure.Levels.minY);

			//-- dates;
			closure.Levels.count = 750;
			closure.StartDate = PayoffColorSettingsPanel.GetFixedAnalysisDate<PayoffChartTemplate>(PayoffTemplateControl.GetPayoffTemplate<StrategyContext>(strategy, 883, 836), '\u0293', 644);

			if (IxroLio.Payoff.Resources.ctlXHistoryRiskReward.AreDatesEqual(closure.StartDate, DateTime.MinValue, 221, 191) ||
				PayoffSettingsControl2.GetYear(ref closure.StartDate, 827, 866) < 1970)
			{
				// The analysis date replaces an unset or pre-1970 fixed date.
				closure.StartDate = PayoffSettingsControl.GetAnalysisDate<StrategyContext>(strategy, '\u0351', 825);
			}

			closure.EndDate = InfoBarData.GetMontecarloExpiry<StrategyContext>(strategy, 163, 204);

			if (IxroLio.Payoff.Resources.ctlXHistoryRiskReward.AreDatesEqual(closure.EndDate, DateTime.MinValue, 38, 68) ||
				IxroLio.Payoff.Resources.ctlXHistoryRiskReward.AreDatesEqual(closure.EndDate, DateTime.MaxValue, 592, 562) ||
				closure.EndDate.Year < 1970)
			{
				// An unset, maximal or pre-1970 expiry falls back to StartDate, which gives an
				// empty date span.
				closure.EndDate = closure.StartDate;
			}

			//-- trigger levels;
			closure.UseDefaultRange = false;

			// The calculator is created only when needed and is disposed as soon as trigger levels
			// are hidden.
			if (strategy.PayoffTemplate.ShowTriggerLevels)
			{
				closure.UseDefaultRange = true;

				if (chartContext.TriggerCalculator == null)
				{
					chartContext.TriggerCalculator = new IxroLio.Tools.TriggerLevelsCalculator() { Strategy = strategy };
				}
			}
			else if (chartContext.TriggerCalculator != null)
			{
				chartContext.TriggerCalculator.Dispose();
				chartContext.TriggerCalculator = null;
			}

			// ContinueWith with no options runs OnRefreshCompleted even if the refresh faults.
			Task.Run(new Action(closure.RefreshStrategyState))
				.ContinueWith(new Action<Task>(closure.OnRefreshCompleted));
		}
	}
}
