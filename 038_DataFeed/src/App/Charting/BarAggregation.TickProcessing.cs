/*
 * Builds chart bars from incoming ticks. OnTick drops ticks for other symbols and hands a new Tick
 * to ProcessTick, which either merges the tick into the last bar of barSerie or closes that bar
 * and appends new ones. Where one bar ends and the next begins depends on
 * parameters.Selection.Periodicity and Interval: a volume threshold, a tick count, a day change or
 * a time boundary held in lastUpdate. The Ticks case keeps its running count in the requestCount
 * field. Every non-null tick is then passed on to each subscriber in subscribers, whether or not
 * it changed a bar.
 */
using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Generic;

namespace App.Charting
{
	internal sealed partial class BarAggregation
	{
		internal void ProcessTick(Tick tick)
		{
			if (tick == null)
			{
				return;
			}
			// The outer try catches exceptions thrown by subscribers in the finally block. The
			// inner catch logs bar-building failures so that the subscribers still run.
			try
			{
				try
				{
					// A return here still runs the finally block, so subscribers get the tick even
					// though no bar is touched.
					if (parameters.Selection.DatafeedKeepUpToDate)
					{
						return;
					}
					// A tick whose time is the minimum or maximum DateTime gets a replacement
					// timestamp before any comparison.
					if (tick.Time == DateTime.MinValue || tick.Time == DateTime.MaxValue)
					{
						tick.Time = OpenInterestDistribution.BuildTimestamp(210, 213);
					}
					if (Math.Abs(tick.Price) < double.Epsilon && Math.Abs(tick.TradeVolume) < double.Epsilon)
					{
						return;
					}
					// Nothing is built unless barSerie exists and the count helper reports at
					// least 3 bars.
					if (barSerie == null || DataFeed.Resources.ctlOrderManager.GetBarCount<BarSerieInterface>(barSerie, 'Α', 958) < 3)
					{
						return;
					}
					BarInterface lastBar = SecurityTypeExtensions.GetLastBar<BarSerieInterface>(barSerie, '.', 70) as Bar;
					double price = lastBar != null ? DataFeed.Resources.Forms.Book.GetBarPrice<BarInterface>(lastBar, 'ʼ', 'ʖ') : double.NaN;
					// A zero-volume tick is dropped if its price is not positive. It is also
					// dropped if its price equals the last bar's price while that price is valid,
					// since it would change nothing.
					if (tick.TradeVolume < double.Epsilon)
					{
						if (tick.Price < double.Epsilon)
						{
							return;
						}
						if (!FrmSelectDatafeedMultiple.IsInvalidValue(price, '\u009E', 169) && Math.Abs(tick.Price - price) < double.Epsilon)
						{
							return;
						}
					}
					// A nonzero tick price replaces the last bar's price. If the tick has no
					// price, the last bar's price is used.
					if (Math.Abs(tick.Price) > double.Epsilon)
					{
						price = tick.Price;
					}
					if (Math.Abs(price) < double.Epsilon)
					{
						return;
					}
					bool startNewBar = false;
					// This is the volume the last bar would hold with this tick added. For
					// example, 90 already in the bar plus a tick of 25 gives 115.
					double volume = (lastBar != null ? lastBar.Volume : 0.0) + tick.TradeVolume;
					switch (parameters.Selection.Periodicity)
					{
						case Periodicity.ContractsDays:
							// With no last bar, or once the volume passes Interval, a new bar
							// starts. Otherwise the dates of the bar and the tick are compared.
							if (volume > parameters.Selection.Interval || lastBar == null)
							{
								startNewBar = true;
							}
							else
							{
								DateTime barDate = IChartSource.GetBarDate<BarInterface>(lastBar, 'ʪ', 751);
								startNewBar = DataFeed.Properties.Resources.CompareDateTimes(OpenInterestOptionPain.ExtractDate(ref barDate, 'ħ', 274), OpenInterestOptionPain.ExtractDate(ref tick.Time, 'Ƈ', 434), 629, 632);
							}
							break;
						case Periodicity.Contracts:
							startNewBar = volume > parameters.Selection.Interval;
							break;
						case Periodicity.All:
							startNewBar = true;
							break;
						case Periodicity.Ticks:
							// The count resumes from the last bar's TickCount. For example, with
							// Interval 5 and TickCount 5, requestCount becomes 6, which exceeds 5,
							// so a new bar starts and the count resets to 0.
							if (lastBar != null)
							{
								requestCount = (int)lastBar.TickCount;
							}
							requestCount++;
							startNewBar = requestCount > parameters.Selection.Interval;
							if (startNewBar)
							{
								requestCount = 0;
							}
							break;
						default:
							// Time-based periods compare the tick time with the boundary in
							// lastUpdate.
							startNewBar = DataFeed.Properties.Resources.CompareDateTimes(tick.Time, lastUpdate.Value, 531, 543);
							if (startNewBar && lastBar != null)
							{
								DateTime barEnd = lastUpdate.Value;
								int step = (int)ChartMarketOrderParameters.ReadAndDecrement<ThreadSafeLong>(parameters.Counter, 485, 474);
								CtlHistoryParameters.ApplyBarDate<BarInterface>(lastBar, barEnd, 310, 371);
								barSerie.EditLast(lastBar);
								// The boundary is stamped on the closing bar. It then moves
								// forward by step until the comparison with the tick time stops
								// holding, and the result is stored back in lastUpdate.
								while (ctlInfoFutureBlock.CompareDates(barEnd, tick.Time, 407, 498))
								{
									barEnd = OrderBracketsInfo.AddTimeOffset(ref barEnd, step, 898, 1009);
								}
								lastUpdate.Value = barEnd;
							}
							break;
					}

					BarInterface nextBar;
					if (lastBar != null)
					{
						if (price < double.Epsilon)
						{
							price = DataFeed.Resources.Forms.Book.GetBarPrice<BarInterface>(lastBar, 'Ȯ', 'Ȅ');
						}
						// A new bar opens with all four prices at price. A continuing bar keeps
						// the last bar's open, folds price into its high and low, and adds to its
						// volume and tick count.
						nextBar = new Bar(tick.Time,
							startNewBar ? price : DataFeed.Resources.Forms.Book.GetBarPrice<BarInterface>(lastBar, 'Į', 'ą'),
							startNewBar ? price : QuantityAmountSelection.ComputeMaximum(ChartSourceAssetsSettingsPanel.GetBarHigh<BarInterface>(lastBar, 'ŕ', (short)366), price, 863, 768),
							startNewBar ? price : ChartOrderParameters.RoundToTick(AccountDetailsForm.GetLow<BarInterface>(lastBar, '\\', 71), price, 763, 'ʍ'),
							price,
							startNewBar ? tick.TradeVolume : volume,
							startNewBar ? 1L : lastBar.TickCount + 1L);
					}
					else
					{
						nextBar = new Bar(tick.Time, price, price, price, price, tick.TradeVolume, 1L);
					}

					if (!startNewBar)
					{
						barSerie.EditLast(nextBar);
					}
					else
					{
						switch (parameters.Selection.Periodicity)
						{
							case Periodicity.ContractsDays:
								{
									// Here a day change appends nextBar whole. Within the same
									// day, the volume is split into Interval-sized bars as in the
									// Contracts case.
									bool dayChanged = lastBar == null;
									if (!dayChanged)
									{
										DateTime barDate = IChartSource.GetBarDate<BarInterface>(lastBar, 'G', 2);
										dayChanged = DataFeed.Properties.Resources.CompareDateTimes(OpenInterestOptionPain.ExtractDate(ref barDate, 'E', 112), OpenInterestOptionPain.ExtractDate(ref tick.Time, '̷', 770), 778, 775);
									}
									if (dayChanged)
									{
										if (lastBar != null)
										{
											lastBar.TickCount = lastBar.TickCount + 1L;
										}
										barSerie.EditLast(lastBar);
										barSerie.Append(nextBar);
									}
									else
									{
										// lastBar is never null here, because dayChanged was
										// false.
										lastBar.Volume = parameters.Selection.Interval;
										barSerie.EditLast(lastBar);
										while (volume > parameters.Selection.Interval)
										{
											double rest = volume - parameters.Selection.Interval;
											if (nextBar != null)
											{
												nextBar.Volume = rest > parameters.Selection.Interval ? parameters.Selection.Interval : rest;
												barSerie.Append(nextBar);
												nextBar = new Bar(tick.Time, tick.Price, tick.Price, tick.Price, tick.Price, rest, 1L);
											}
											volume = rest;
										}
									}
									break;
								}
							case Periodicity.Contracts:
								{
									// The closed bar is capped at Interval and the overflow is
									// appended in chunks. For example, with Interval 100 and
									// volume 340, bars of 100, 100 and 40 are appended.
									if (lastBar != null)
									{
										lastBar.Volume = parameters.Selection.Interval;
									}
									barSerie.EditLast(lastBar);
									while (volume > parameters.Selection.Interval)
									{
										double rest = volume - parameters.Selection.Interval;
										if (nextBar != null)
										{
											nextBar.Volume = rest > parameters.Selection.Interval ? parameters.Selection.Interval : rest;
											barSerie.Append(nextBar);
										}
										nextBar = new Bar(tick.Time, tick.Price, tick.Price, tick.Price, tick.Price, rest, 1L);
										volume = rest;
									}
									break;
								}
							case Periodicity.Ticks:
								if (lastBar != null)
								{
									// The closed bar's TickCount is set to exactly Interval.
									lastBar.TickCount = parameters.Selection.Interval;
								}
								barSerie.EditLast(lastBar);
								barSerie.Append(nextBar);
								break;
							default:
								if (lastBar != null)
								{
									lastBar.TickCount = lastBar.TickCount + 1L;
								}
								barSerie.EditLast(lastBar);
								barSerie.Append(nextBar);
								break;
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
				finally
				{
					foreach (KeyValuePair<Guid, BarSubscriber> keyValuePair in subscribers)
					{
						BarSubscriber value = keyValuePair.Value;
						if (value != null)
						{
							value.ProcessTick(tick);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void OnTick(Tick tick)
		{
			try
			{
				if (tick != null && !(tick.SymbolSelection == null))
				{
					if (parameters.Selection == null)
					{
						return;
					}
					if (parameters.Selection.SymbolSelection == null)
					{
						return;
					}
					if (parameters.Selection.SymbolSelection.CompareForRealtime(tick.SymbolSelection) != 0)
					{
						return;
					}
					// The new Tick lets ProcessTick overwrite Time without altering the incoming
					// object.
					Tick copy = new Tick(tick);
					ProcessTick(copy);
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}
	}
}
