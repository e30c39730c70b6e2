/*
 * Rebuilds four date-keyed series for the chart from the portfolio's strategies. For each usable
 * strategy, every short option position with a usable expiry adds two products to date buckets,
 * and the strategy's earliest expiry bucket receives strategy-level amounts. Expiries become the
 * first of their month at 12:00 when the portfolio groups by month, and otherwise their date part,
 * so option and strategy keys line up. The four maps are then given a shared key set and each is
 * summed into a total. Any exception is logged and the maps and totals are reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio;
using zalneBex;
using IxroLio.UI;
using galdaLio.Options;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioChartControl : AbstractPartControl
	{
		private sealed partial class PartScope
		{
			internal void Rebuild()
			{
				try
				{
					// Computed once before the loop, so every option's expiry is compared against
					// the same reference date.
					DateTime referenceDate = IxroLio.Portfolio.Import.GallalorImport.GetReferenceDate('\u000F', 76);

					foreach (StrategyContext strategyContext in Owner.colorTheme.Portfolio.Strategies.Values)
					{
						if (strategyContext == null)
						{
							continue;
						}
						if (PortfolioGridControl.IsSuspended<StrategyContext>(strategyContext, 'ϧ', 940))
						{
							continue;
						}
						if (strategyContext.Securities == null)
						{
							continue;
						}
						if (PortfolioTabView2.CheckStrategyDisabled<StrategyContext, PortfolioData>(Owner.colorTheme.Portfolio, strategyContext, 'σ', 'ϕ'))
						{
							continue;
						}

						foreach (Security security in strategyContext.Securities)
						{
							// A fresh calculator for each security holds this position's amounts;
							// its update methods are handed to AddOrUpdate for when the date key
							// already exists.
							OffsetCalculator offsetCalculator = new OffsetCalculator();
							Option option = security as Option;

							if (option == null)
							{
								continue;
							}
							if (ExecutionHelper.IsBefore(PortfolioColorPanel.GetExpiryDate<Security>(option, 10, 116), referenceDate, 'ʧ', 702))
							{
								continue;
							}
							if (PortfolioGridControl.AreSameDate(PortfolioColorPanel.GetExpiryDate<Security>(option, 796, 866), DateTime.MaxValue, 189, 244))
							{
								continue;
							}
							// Only negative quantities get past this check; for example, -2
							// contracts continue, while 0 or 3 are skipped.
							if (StrategyHedgeForm.GetQuantity<Security>(option, 149, 212) >= 0.0)
							{
								continue;
							}

							DateTime expiryDate = PortfolioColorPanel.GetExpiryDate<Security>(security, 868, 794);
							DateTime expExpiry = JsonRestSerializer.GetDatePart(ref expiryDate, 369, 378);

							// Bucketing example: in by-month mode an expiry in mid-March becomes
							// the first of March at 12:00, so all March expiries share one key.
							if (IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetGroupByPeriod<PortfolioData>(Owner.colorTheme.Portfolio, 'ͼ', '̅') == PortfolioGroupByPeriod.ByMonth)
							{
								expExpiry = new DateTime(IxroLio.Portfolio.Properties.Resources.GetYear(ref expExpiry, '9', 19), ChartLegendHelpers.GetMonth(ref expExpiry, 846, 857), 1, 12, 0, 0);
							}
							else
							{
								expExpiry = JsonRestSerializer.GetDatePart(ref expExpiry, 681, 674);
							}

							// Product of four factors for this position, so a zero in any factor
							// adds nothing. AddOrUpdate seeds a new date with this value; an
							// existing date goes through AddBaseOffset.
							offsetCalculator.BaseOffset = ChartPartControl.GetSecurityValue<Security>(option, 537, 633) * PortfolioAnalysisControl2.ApplyRounding(StrategyHedgeForm.GetQuantity<Security>(security, 434, 499), 382, 'ű') * ChartPartControl.GetSecurityValue<Security>(security, 388, 485) * IxroLio.Portfolio.Resources.Import.GetMultiplier<Security>(security, 264, 317);
							Series.DeltaByDate.AddOrUpdate(expExpiry, offsetCalculator.BaseOffset, offsetCalculator.AddBaseOffset);

							offsetCalculator.Increment = PortfolioSettingsControl3.GetOptionValue<Option>(option, 38, 110) * PortfolioAnalysisControl2.ApplyRounding(StrategyHedgeForm.GetQuantity<Security>(option, 492, 429), 922, 'Ε') * ChartPartControl.GetSecurityValue<Security>(option, 326, 295) * IxroLio.Portfolio.Resources.Import.GetMultiplier<Security>(option, 1014, 963);

							// Calls feed GammaByDate and puts feed VegaByDate; any other Option
							// subtype reaches only DeltaByDate.
							if (option is OptionCall)
							{
								Series.GammaByDate.AddOrUpdate(expExpiry, offsetCalculator.Increment, offsetCalculator.AddIncrement);
							}
							else if (option is OptionPut)
							{
								Series.VegaByDate.AddOrUpdate(expExpiry, offsetCalculator.Increment, offsetCalculator.AddIncrementSum);
							}
						}

						// Strategy-level amounts are handled after the security loop, so the
						// option contributions above are kept even when this strategy has no
						// expiries.
						if (strategyContext.Expiries == null)
						{
							continue;
						}
						if (strategyContext.Expiries.Count < 1)
						{
							continue;
						}

						// The count check above guarantees a non-empty sequence, so FirstOrDefault
						// here yields the smallest projected expiry.
						DateTime earliestExpiryDate = strategyContext.Expiries.Select(DelegateCache.Instance.SelectExpiry).
							OrderBy(DelegateCache.Instance.IdentityDate).FirstOrDefault();

						if (!PortfolioLine.CompareDates(earliestExpiryDate, DateTime.MinValue, 470, 510))
						{
							continue;
						}
						if (!PortfolioLine.CompareDates(earliestExpiryDate, DateTime.MaxValue, 888, 848))
						{
							continue;
						}

						// Same bucketing as for option expiries, so strategy amounts land on the
						// same keys as the option contributions.
						if (IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetGroupByPeriod<PortfolioData>(Owner.colorTheme.Portfolio, 'f', '\u001F') == PortfolioGroupByPeriod.ByMonth)
						{
							earliestExpiryDate = new DateTime(IxroLio.Portfolio.Properties.Resources.GetYear(ref earliestExpiryDate, '̶', 796), ChartLegendHelpers.GetMonth(ref earliestExpiryDate, 902, 913), 1, 12, 0, 0);
						}
						else
						{
							earliestExpiryDate = JsonRestSerializer.GetDatePart(ref earliestExpiryDate, 41, 34);
						}

						// The strategy offset is added to ThetaByDate only when it is nonzero.
						if (!ExecutionHelper.IsZero(AxisHelper.GetStrategyOffset<StrategyContext>(strategyContext, 'ʥ', 751), 137, 227))
						{
							OffsetAdder offsetAdder = new OffsetAdder();
							offsetAdder.Offset = PortfolioAnalysisControl2.ApplyRounding(AxisHelper.GetStrategyOffset<StrategyContext>(strategyContext, 'Τ', 1006), 448, 'Ǐ');
							Series.ThetaByDate.AddOrUpdate(earliestExpiryDate, offsetAdder.Offset, offsetAdder.AddOffset);
						}

						ExpiryRow expiryRow = new ExpiryRow();
						expiryRow.Weight = PortfolioAnalysisControl2.ApplyRounding(ChartPartControl.GetStrategyValue<StrategyContext>(strategyContext, 581, 534), 489, 'Ǧ');

						// A zero weight skips both the ThetaByDate update and the ExpiryDates
						// registration below.
						if (ExecutionHelper.IsZero(expiryRow.Weight, 112, 26))
						{
							continue;
						}

						Series.ThetaByDate.AddOrUpdate(earliestExpiryDate, expiryRow.Weight, expiryRow.AddWeight);
						Series.ExpiryDates.Add(earliestExpiryDate);
					}

					// Collects the union of keys from all four maps, so that each map can then
					// hold every date.
					HashSet<DateTime> expiries = new HashSet<DateTime>();

					foreach (KeyValuePair<DateTime, double> entry in Series.DeltaByDate)
					{
						expiries.Add(entry.Key);
					}

					foreach (KeyValuePair<DateTime, double> entry in Series.GammaByDate)
					{
						expiries.Add(entry.Key);
					}

					foreach (KeyValuePair<DateTime, double> entry in Series.VegaByDate)
					{
						expiries.Add(entry.Key);
					}

					foreach (KeyValuePair<DateTime, double> entry in Series.ThetaByDate)
					{
						expiries.Add(entry.Key);
					}

					// Dates missing from a map are added with 0.0, and dates already present go
					// through the update delegate, so all four maps end with identical key sets.
					foreach (DateTime expiry in expiries)
					{
						Series.DeltaByDate.AddOrUpdate(expiry, 0.0, DelegateCache.Instance.ValuePassThrough);
						Series.GammaByDate.AddOrUpdate(expiry, 0.0, DelegateCache.Instance.ValueAtDate);
						Series.VegaByDate.AddOrUpdate(expiry, 0.0, DelegateCache.Instance.ValueForPoint);
						Series.ThetaByDate.AddOrUpdate(expiry, 0.0, DelegateCache.Instance.ValueAdjusted);
					}

					// Totals are assigned only when a map has entries; an empty map leaves the
					// previous total unchanged.
					if (Series.DeltaByDate.Count > 0)
					{
						Series.XAxisValue = Series.DeltaByDate.Values.Sum();
					}

					if (Series.GammaByDate.Count > 0)
					{
						Series.YAxisValue = Series.GammaByDate.Values.Sum();
					}

					if (Series.VegaByDate.Count > 0)
					{
						Series.Total = Series.VegaByDate.Values.Sum();
					}

					if (Series.ThetaByDate.Count > 0)
					{
						Series.ZAxisValue = Series.ThetaByDate.Values.Sum();
					}
				}
				catch (Exception ex)
				{
					// The failure is logged, then the four totals are zeroed and the four maps
					// cleared, so no partial sums from the interrupted rebuild are left.
					Logger.Iceberg.Error(ex as Exception);
					Series.XAxisValue = Series.YAxisValue = Series.Total = Series.ZAxisValue = 0;
					Series.DeltaByDate.Clear();
					Series.GammaByDate.Clear();
					Series.VegaByDate.Clear();
					Series.ThetaByDate.Clear();
				}
			}
		}
	}
}
