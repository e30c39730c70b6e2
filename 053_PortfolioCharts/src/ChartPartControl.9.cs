/*
 * Build fills the Cache with per-date totals taken from the strategies in the host's portfolio
 * data. Option positions whose GetSecurityValue result is negative add a product to ValuesByDate.
 * They also add a strike-based product to PricesByDate for calls or to VolumesByDate for puts.
 * Each strategy's earliest expiry adds a risk-derived amount to RatesByDate. Every date found in
 * any of the four dictionaries is then added to all of them, and each dictionary is summed into
 * FirstValue through FourthValue.
 */
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using galdaLio;
using System;
using System.Collections.Generic;
using System.Linq;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Options;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
		internal sealed partial class CacheClosure
		{
			internal void Build()
			{
				try
				{
					// A strategy that passes every check below adds to the dictionaries from its
					// securities first, before its Expiries are checked, so those additions stay
					// even when a later check skips the strategy.
					foreach (StrategyContext strategy in Owner.chartHost.Ⴐ.Strategies.Values)
					{
						if (strategy == null)
						{
							continue;
						}
						if (Simulation.Ⴜ<StrategyContext>(strategy, '\u0001', 83))
						{
							continue;
						}
						if (strategy.Securities == null)
						{
							continue;
						}
						if (ctlCashFlowByExpiryHistogram.ႨႠ<PortfolioData, StrategyContext>(Owner.chartHost.Ⴐ, strategy, 115, 67))
						{
							continue;
						}

						foreach (Security security in strategy.Securities)
						{
							// The sample object carries the update delegates that AddOrUpdate uses
							// when the date is already present.
							OptionGreekSample sample = new OptionGreekSample();
							Option option = security as Option;
							if (option == null)
							{
								continue;
							}
							if (PortfolioChartControl3.GetExpiryDate<Security>(option, 31, 38) == DateTime.MaxValue)
							{
								continue;
							}
							// Only options with a negative GetSecurityValue result go on; zero or
							// positive results are skipped.
							if (ChartPartControl.GetSecurityValue<Security>(option, 444, 406) >= 0d)
							{
								continue;
							}

							DateTime expiry = PortfolioChartControl3.GetExpiryDate<Security>(security, 472, 481);
							DateTime date = ctlViewHistoryMesh.ႥႥ(ref expiry, '\u0299', 735);
							// Monthly grouping puts each expiry on the first of its month at
							// 12:00, so an expiry on the 17th and one on the 28th of the same
							// month share one key.
							if (ValuePickerForm.GetGroupingPeriod<PortfolioData>(Owner.chartHost.Ⴐ, 976, '\u03EF') == PortfolioGroupByPeriod.Month)
							{
								date = new DateTime(date.Year, date.Month, 1, 12, 0, 0);
							}
							else
							{
								date = ctlViewHistoryMesh.ႥႥ(ref date, '\u00F0', 182);
							}

							// The GetSecurityValue result goes through ComputeAbsoluteValue before
							// the four factors are multiplied; any zero factor still creates the
							// date key with a zero amount.
							sample.Rate = HedgeHistoryChartPart.GetAverageLoadPrice<Security>(option, 356, 344)
								* PortfolioSettingsForm.ComputeAbsoluteValue(ChartPartControl.GetSecurityValue<Security>(security, 214, 252), 519, 522)
								* PortfolioHistogramControl.GetSecurityPrice<Security>(security, 501, 384)
								* GallalorImport.Ⴃ<Security>(security, 960, 919);
							Cache.ValuesByDate.AddOrUpdate(date, sample.Rate, sample.AddRate);

							sample.Offset = ValuePickerForm.GetStrike<Option>(option, '\u0336', 828)
								* PortfolioSettingsForm.ComputeAbsoluteValue(ChartPartControl.GetSecurityValue<Security>(option, 227, 201), 134, 139)
								* PortfolioHistogramControl.GetSecurityPrice<Security>(option, 942, 987)
								* GallalorImport.Ⴃ<Security>(option, 216, 143);
							// An option that is neither an OptionCall nor an OptionPut adds to
							// ValuesByDate only.
							if (option is OptionCall)
							{
								Cache.PricesByDate.AddOrUpdate(date, sample.Offset, sample.AddOffset);
							}
							if (option is OptionPut)
							{
								Cache.VolumesByDate.AddOrUpdate(date, sample.Offset, sample.AddOffsetAgain);
							}
						}

						if (strategy.Expiries == null)
						{
							continue;
						}
						if (strategy.Expiries.Count < 1)
						{
							continue;
						}

						// Expiries has at least one entry here, so FirstOrDefault takes the first
						// date after ordering by NormalizeDate. A MinValue or MaxValue result is
						// treated as no usable expiry.
						DateTime firstExpiry = strategy.Expiries
							.Select<OptionChainTradingClassExpirySelection, DateTime>(DelegateCache.Instance.SelectExpiry)
							.OrderBy<DateTime, DateTime>(DelegateCache.Instance.NormalizeDate)
							.FirstOrDefault();
						if (firstExpiry == DateTime.MinValue || firstExpiry == DateTime.MaxValue)
						{
							continue;
						}

						if (ValuePickerForm.GetGroupingPeriod<PortfolioData>(Owner.chartHost.Ⴐ, 457, '\u01F6') == PortfolioGroupByPeriod.Month)
						{
							firstExpiry = new DateTime(firstExpiry.Year, firstExpiry.Month, 1, 12, 0, 0);
						}
						else
						{
							firstExpiry = ctlViewHistoryMesh.ႥႥ(ref firstExpiry, '\u034D', 779);
						}

						// The branch depends on the ႨႷ check applied to the GetRiskValue result.
						// Only dates added in the first branch are recorded in SeenDates.
						if (PayoffSettingsPanel.ႨႷ(BloombergCurrencyForm.GetRiskValue<StrategyContext>(strategy, 945, '\u03A1'), 957, 1003))
						{
							GreekSample greek = new GreekSample();
							greek.Delta = PortfolioSettingsForm.ComputeAbsoluteValue(ctlGreeksHistogram.ႨႰ<StrategyContext>(strategy, '\u011B', 263), 114, 127);
							// When the same check holds for Delta, this strategy adds nothing to
							// RatesByDate and its date is not recorded.
							if (PayoffSettingsPanel.ႨႷ(greek.Delta, 635, 557))
							{
								continue;
							}
							Cache.RatesByDate.AddOrUpdate(firstExpiry, greek.Delta, greek.ApplyDelta);
							Cache.SeenDates.Add(firstExpiry);
						}
						else
						{
							ScaleCalculator scale = new ScaleCalculator();
							scale.Scale = PortfolioSettingsForm.ComputeAbsoluteValue(BloombergCurrencyForm.GetRiskValue<StrategyContext>(strategy, 389, '\u0195'), 397, 384);
							Cache.RatesByDate.AddOrUpdate(firstExpiry, scale.Scale, scale.ApplyScale);
						}
					}

					// The union of keys from all four dictionaries lets every series cover the
					// same dates.
					HashSet<DateTime> dates = new HashSet<DateTime>();
					foreach (KeyValuePair<DateTime, double> pair in Cache.ValuesByDate)
					{
						dates.Add(pair.Key);
					}
					foreach (KeyValuePair<DateTime, double> pair in Cache.PricesByDate)
					{
						dates.Add(pair.Key);
					}
					foreach (KeyValuePair<DateTime, double> pair in Cache.VolumesByDate)
					{
						dates.Add(pair.Key);
					}
					foreach (KeyValuePair<DateTime, double> pair in Cache.RatesByDate)
					{
						dates.Add(pair.Key);
					}

					foreach (DateTime date in dates)
					{
						// A missing date is added with 0. A date that is already present goes
						// through the DelegateCache update delegate instead.
						Cache.ValuesByDate.AddOrUpdate(date, 0d, DelegateCache.Instance.SelectValue);
						Cache.PricesByDate.AddOrUpdate(date, 0d, DelegateCache.Instance.ApplyDateValue);
						Cache.VolumesByDate.AddOrUpdate(date, 0d, DelegateCache.Instance.ApplyDateValueAlt);
						Cache.RatesByDate.AddOrUpdate(date, 0d, DelegateCache.Instance.PassThroughValue);
					}

					// An empty dictionary leaves its total as it was before Build ran.
					if (Cache.ValuesByDate.Count > 0)
					{
						Cache.FirstValue = Cache.ValuesByDate.Values.Sum();
					}
					if (Cache.PricesByDate.Count > 0)
					{
						Cache.SecondValue = Cache.PricesByDate.Values.Sum();
					}
					if (Cache.VolumesByDate.Count > 0)
					{
						Cache.ThirdValue = Cache.VolumesByDate.Values.Sum();
					}
					if (Cache.RatesByDate.Count > 0)
					{
						Cache.FourthValue = Cache.RatesByDate.Values.Sum();
					}
				}
				catch (Exception ex)
				{
					// After any failure the error is logged, and all four totals and dictionaries
					// are reset, so no partial result is kept.
					zalneBex.Logger.Iceberg.Error(ex);
					Cache.FirstValue = Cache.SecondValue = Cache.ThirdValue = Cache.FourthValue = 0d;
					Cache.ValuesByDate.Clear();
					Cache.PricesByDate.Clear();
					Cache.VolumesByDate.Clear();
					Cache.RatesByDate.Clear();
				}
			}
		}
	}
}
