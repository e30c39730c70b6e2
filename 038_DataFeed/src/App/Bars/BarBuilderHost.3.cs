using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using calneVo;
using zalneBex;
using DataFeed;
using DataFeed.ChartSources;
using DataFeed.Selections;

namespace App.Bars
{
	internal sealed partial class BarBuilderHost
	{
		private int count;

		private BarSerie barSerie;

		private readonly ConcurrentDictionary<Guid, BarBuilderHost.ChartSubscription> subscriptions;

		private readonly ThreadSafeLong counter;

		private ResourceApplier.ChartParameterSet chartContext;

		internal void OnTick(Tick tick)
		{
			try
			{
				// A null tick returns before the inner try is entered, so subscribers are not
				// notified for it.
				if (tick == null)
				{
					return;
				}
				try
				{
					try
					{
						if (chartContext.Ⴅ.DatafeedKeepUpToDate)
						{
							return;
						}
						if (DataFeed.Properties.Resources.Ⴅ(tick.Time, DateTime.MinValue, 'Ȓ', 565) || DataFeed.Properties.Resources.Ⴅ(tick.Time, DateTime.MaxValue, '\t', 46))
						{
							tick.Time = ChartMarketOrderParameters.Ⴀ(575, 518);
						}
						if (BookSettingsControl.Ⴗ(tick.Price, 471, 510) < double.Epsilon && BookSettingsControl.Ⴗ(tick.TradeVolume, 623, 582) < double.Epsilon)
						{
							return;
						}
						// Series with fewer than three bars are not extended. The tick still
						// reaches subscribers.
						if (barSerie == null || IChartSource.Ⴓ<BarSerieInterface>(barSerie, 280, 364) < 3)
						{
							return;
						}
						Bar lastBar = ChartSourceAssetElement.Ⴐ<BarSerieInterface>(barSerie, 586, 625) as Bar;
						// NaN marks the case where there is no previous bar, and the check below
						// tests for it before comparing prices.
						double price = lastBar != null ? MultiLegOrderRequest.Ⴜ<BarInterface>(lastBar, 'ʟ', 693) : double.NaN;
						// A tick with no volume only matters if it carries a price that differs
						// from the last close. Otherwise it is dropped.
						if (tick.TradeVolume < double.Epsilon)
						{
							if (tick.Price < double.Epsilon)
							{
								return;
							}
							if (!FrmChartOrderQuantity.ႥႭ(price, 69, 37) && BookSettingsControl.Ⴗ(tick.Price - price, 736, 713) < double.Epsilon)
							{
								return;
							}
						}
						if (BookSettingsControl.Ⴗ(tick.Price, 509, 468) > double.Epsilon)
						{
							price = tick.Price;
						}
						if (BookSettingsControl.Ⴗ(price, 215, 254) < double.Epsilon)
						{
							return;
						}

						bool newBar = false;
						// Volume is the running total of the last bar plus this tick. It is
						// compared against Interval to decide on a new bar.
						double volume = lastBar != null ? QuantityAmountChartSource.GetVolume<BarInterface>(lastBar, 129, 'Ñ') : 0d;
						volume += tick.TradeVolume;
						switch (chartContext.Ⴅ.Periodicity)
						{
						case Periodicity.ContractsDays:
							if (volume > chartContext.Ⴅ.Interval)
							{
								newBar = true;
							}
							else if (lastBar != null)
							{
								DateTime barTime = OpenInterestOptionPain.ChartDataItem.Ⴗ<BarInterface>(lastBar, 'ȣ', 597);
								newBar = DataFeed.Properties.Resources.Ⴅ(OpenInterestByStrike.Ⴅ(ref barTime, 773, 776), OpenInterestByStrike.Ⴅ(ref tick.Time, 137, 132), 'Ώ', 937);
							}
							break;
						case Periodicity.Contracts:
							newBar = volume > chartContext.Ⴅ.Interval;
							break;
						case Periodicity.Ticks:
							if (lastBar != null)
							{
								// The count is reloaded from the last bar on every tick, so the
								// field holds no state between calls.
								count = (int)OrderBookForm.GetTickCount<BarInterface>(lastBar, 'ģ', 275);
								count++;
								newBar = count > chartContext.Ⴅ.Interval;
								if (newBar)
								{
									count = 0;
								}
							}
							break;
						default:
							newBar = FrmSplitAmount.Ⴀ(tick.Time, chartContext.Ⴄ.Value, 867, 878);
							if (newBar && lastBar != null)
							{
								DateTime start = chartContext.Ⴄ.Value;
								int step = (int)FrmSelectDatafeedMultiple.ႷႳ<ThreadSafeLong>(counter, 'Ř', 264);
								FrmBaseDOM.Ⴀ<BarInterface>(lastBar, start, '»', 'Í');
								FrmGenericEditOrder.ႥႷ<BarSerieInterface, BarInterface>(barSerie, lastBar, 529, 'ȫ');
								// Advances the boundary in whole steps past gaps until the
								// condition no longer holds. The result is stored as the next
								// boundary.
								while (DataFeed.Properties.Resources.Ⴅ(start, tick.Time, 'Ȟ', 571))
								{
									start = OpenInterestDistribution.ChartDataItem.Ⴓ(ref start, step, 'Ν', 910);
								}
								chartContext.Ⴄ.Value = start;
							}
							break;
						}

						Bar bar;
						if (lastBar != null)
						{
							if (price < double.Epsilon)
							{
								price = MultiLegOrderRequest.Ⴜ<BarInterface>(lastBar, 'ǩ', 451);
							}
							// A new bar opens, highs and lows at the tick price. Otherwise the
							// open is kept and the high and low are widened by the price. Volume
							// and tick count accumulate.
							bar = new Bar(tick.Time,
								newBar ? price : FrmSelectSingleAssetChart.ႠႤ<BarInterface>(lastBar, 180, 'Ü'),
								newBar ? price : HistoryContextEvents.Ⴗ(FrmSplitAmount.ႰႣ<BarInterface>(lastBar, 'ʦ', 717), price, 149, 244),
								newBar ? price : CtlHistoryParameters.Ⴓ(FrmChartOrderQuantity.ႷႠ<BarInterface>(lastBar, 365, 374), price, 507, 398),
								price,
								newBar ? tick.TradeVolume : volume,
								newBar ? 1L : OrderBookForm.GetTickCount<BarInterface>(lastBar, '̾', 782) + 1L);
						}
						else
						{
							// With no previous bar, the tick alone forms a flat bar.
							bar = new Bar(tick.Time, price, price, price, price, tick.TradeVolume, 1L);
						}

						// A continuing bar replaces the last entry in place, so the series length
						// does not change.
						if (!newBar)
						{
							((BarSerieInterface)barSerie).EditLast((BarInterface)bar);
						}
						else
						{
							switch (chartContext.Ⴅ.Periodicity)
							{
							case Periodicity.ContractsDays:
							{
								bool dayChanged = false;
								if (lastBar != null)
								{
									DateTime barTime = OpenInterestOptionPain.ChartDataItem.Ⴗ<BarInterface>(lastBar, '\u001F', 105);
									dayChanged = DataFeed.Properties.Resources.Ⴅ(OpenInterestByStrike.Ⴅ(ref barTime, 923, 918), OpenInterestByStrike.Ⴅ(ref tick.Time, 239, 226), '϶', 976);
								}
								if (dayChanged)
								{
									RealMarketOrderEvents.ႰႰ<BarInterface>(lastBar, OrderBookForm.GetTickCount<BarInterface>(lastBar, 'ϝ', 1005) + 1L, 489, 'ƺ');
									FrmGenericEditOrder.ႥႷ<BarSerieInterface, BarInterface>(barSerie, lastBar, 610, 'ɘ');
									ButtonPanel.AppendBar<BarSerieInterface, BarInterface>(barSerie, bar, 898, 'ϟ');
								}
								else
								{
									if (lastBar != null)
									{
										((BarInterface)lastBar).Volume = (double)chartContext.Ⴅ.Interval;
									}
									((BarSerieInterface)barSerie).EditLast((BarInterface)lastBar);
									// Splits oversized volume into bars of at most Interval. With
									// Interval 100, a last bar at 90 and a tick of 250, volume is
									// 340. The last bar is capped at 100, then slices of 100, 100
									// and 40 are appended, and the loop ends with volume 40.
									while (volume > chartContext.Ⴅ.Interval)
									{
										double rest = volume - chartContext.Ⴅ.Interval;
										((BarInterface)bar).Volume = rest > chartContext.Ⴅ.Interval ? chartContext.Ⴅ.Interval : rest;
										((BarSerieInterface)barSerie).Append((BarInterface)bar);
										bar = new Bar(tick.Time, tick.Price, tick.Price, tick.Price, tick.Price, rest, 1L);
										volume = rest;
									}
								}
								break;
							}
							case Periodicity.Contracts:
								if (lastBar != null)
								{
									FrmSelectDatafeedMultiple.ႤႥ<BarInterface>(lastBar, chartContext.Ⴅ.Interval, 815, 882);
								}
								FrmGenericEditOrder.ႥႷ<BarSerieInterface, BarInterface>(barSerie, lastBar, 344, 'Ţ');
								// Same split as the day-based case. Each pass appends a slice of
								// at most Interval and starts a fresh bar at the tick price
								// carrying the remainder.
								while (volume > chartContext.Ⴅ.Interval)
								{
									double rest = volume - chartContext.Ⴅ.Interval;
									FrmSelectDatafeedMultiple.ႤႥ<BarInterface>(bar, rest > chartContext.Ⴅ.Interval ? chartContext.Ⴅ.Interval : rest, 178, 239);
									ButtonPanel.AppendBar<BarSerieInterface, BarInterface>(barSerie, bar, 475, 'Ɔ');
									bar = new Bar(tick.Time, tick.Price, tick.Price, tick.Price, tick.Price, rest, 1L);
									volume = rest;
								}
								break;
							case Periodicity.Ticks:
								if (lastBar != null)
								{
									RealMarketOrderEvents.ႰႰ<BarInterface>(lastBar, chartContext.Ⴅ.Interval, 911, 'Ϝ');
								}
								FrmGenericEditOrder.ႥႷ<BarSerieInterface, BarInterface>(barSerie, lastBar, 619, 'ɑ');
								ButtonPanel.AppendBar<BarSerieInterface, BarInterface>(barSerie, bar, 426, 'Ƿ');
								break;
							default:
								if (lastBar != null)
								{
									((BarInterface)lastBar).TickCount = ((BarInterface)lastBar).TickCount + 1L;
								}
								((BarSerieInterface)barSerie).EditLast((BarInterface)lastBar);
								((BarSerieInterface)barSerie).Append((BarInterface)bar);
								break;
							}
						}
					}
					catch (Exception ex)
					{
						Logger.Main.Error(ex);
					}
				}
				finally
				{
					foreach (KeyValuePair<Guid, BarBuilderHost.ChartSubscription> keyValuePair in subscriptions)
					{
						if (keyValuePair.Value != null)
						{
							// This runs in the finally block, so subscribers receive every
							// non-null tick, even when bar building returned early or logged an
							// exception.
							keyValuePair.Value.ProcessTick(tick);
						}
					}
				}
			}
			catch (Exception ex2)
			{
				Logger.Main.Error(ex2);
			}
		}
	}
}
