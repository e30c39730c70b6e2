/*
 * Keeps the combined payoff chart in step with the portfolio's strategies and drives background
 * recalculation. RebuildSeries reconciles the chart's series with the strategy list. It drops
 * series whose strategy is gone or suspended, and adds an empty, disabled line for each visible
 * strategy that has no series yet. ProcessPendingUpdates polls the shared activeInstances counters
 * until calculatingFlag is set, and recomputes each live control whose count is positive after
 * zeroing that count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio.Strategies;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using Support;

namespace IxroLio.Payoff.Controls
{
	public partial class ctlCombinedPayoff : AbstractPartControl
	{
		private void RebuildSeries()
		{
			try
			{
				if ((chartView.RiskChart == null)
					|| (portfolioData == null))
					return;
				// Working copy: strategies that already own a series are taken out of it below, so
				// only those still needing a series reach the adding loop.
				var strategies = portfolioData.Strategies.Values.ToList();
				var seriesToRemove = new List<Series>();
				foreach (Series series in chartView.RiskChart.Series)
				{
					if (series == null) continue;
					// Untagged history and payoff series belong to the chart itself and are always
					// kept.
					if ((series.Tag == null)
						&& ((series == chartView.HistorySeries) || (series == chartView.PayoffSeries)))
						continue;
					var itemData = series.Tag as StrategyContext;
					if ((itemData == null)
						|| frmComparisonPayoffSettings.IsSuspended(itemData)
						|| !strategies.Contains(itemData))
					{
						seriesToRemove.Add(series);
					}

					// This runs even for series being removed, so a suspended strategy gets no new
					// series; removing null or an absent item just returns false.
					strategies.Remove(itemData);
				}

				// Removal waits until here because changing Series while enumerating it would
				// throw.
				foreach (Series series in seriesToRemove)
				{
					chartView.RiskChart.Series.Remove(series);
				}

				// The width of 2 and the solid dash apply when no portfolio payoff settings exist.
				var borderWidth = 2;

				var chartBorderDash = ChartDashStyle.Solid;

				var viewSettings = ctlXHistoryRiskReward.GetChartsViewSettings(portfolioData);
				var portfolioPayoffSettings = viewSettings == null ? null : PayoffTemplateControl.GetPayoffSettings(viewSettings);
				if (portfolioPayoffSettings != null)
				{
					borderWidth = ctlComparisonPayoff.GetSingleStrategyWidth(ctlChartsCompound.GetPortfolioPayoffSettings(viewSettings));
					chartBorderDash = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ToChartDashStyle(
						ctlChartsCompound.GetSingleStrategyDashStyle(ctlChartsCompound.GetPortfolioPayoffSettings(viewSettings)));
				}

				foreach (var strategy in strategies)
				{
					if ((strategy == null) || frmComparisonPayoffSettings.IsSuspended(strategy))
						continue;

					if (IxroLio.Payoff.Resources.ctlXHistoryRiskReward.IsStrategyHidden(portfolioData, strategy))
						continue;

					var series2 = new Series
					{
						ChartType = SeriesChartType.Line,
						BorderWidth = borderWidth,
						BorderDashStyle = chartBorderDash,
						BorderColor = strategy.Color,
						Color = strategy.Color,
						YAxisType = AxisType.Secondary,
						Name = Guid.NewGuid().ToString(),
						LegendText = strategy.Name,
						Tag = strategy,
						Enabled = false
					};

					// New series start disabled, with point updates suspended, and are inserted at
					// the front of the collection.
					series2.Points.SuspendUpdates();

					chartView.RiskChart.Series.Insert(0, series2);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		private static void ProcessPendingUpdates()
		{
			try
			{
				while (!calculatingFlag.Value)
				{
					try
					{
						var changed = false;
						// Iterates a copy so activeInstances can change meanwhile; higher counts
						// are served first.
						foreach (var item in new Dictionary<ctlCombinedPayoff, int>(activeInstances).OrderByDescending(pair => pair.Value))
						{
							if (item.Key == null || item.Key.IsDisposed || item.Key.Disposing)
							{
								continue;
							}

							if (item.Value < 1)
							{
								continue;
							}

							// Zeroing before computing means a request arriving during the
							// computation raises the count again and is handled on the next pass.
							activeInstances.AddOrUpdate(item.Key, 0, (ch, t) => 0);

							changed |= item.Key.ComputeCombinedPayoff();
						}

						if (changed)
						{
							// Pauses only when some control reported a change.
							ctlPayoffTemplateGammaExposure.Pause(50);
						}
					}
					catch (Exception ex)
					{
						ctlChartsCompound.GetLogger().Error(ex);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
	}
}
