/*
 * Turns each incoming realtime tick into an update of the chart's bar series. It checks the tick
 * against the chart's symbol, date window and clock, and sets its price from the bid, the ask or
 * their median. It then either edits the last bar or closes it and appends new ones, depending on
 * the periodicity. Each append is preceded by a bar-close event, and the latest ask and bid are
 * kept between calls so a later tick missing a side can still be priced.
 */
using System;
using DataFeed;
using zalneBex;

namespace App.Bars
{
	internal sealed partial class BarBuilderHost
	{
		internal sealed partial class ChartSubscription
		{
			public void ProcessTick(Tick tk)
			{
				// A positive SkipTicks count discards that many ticks before the try block, so
				// they raise no new-quote event.
				if (settings.SkipTicks > 0)
				{
					settings.SkipTicks = settings.SkipTicks - 1;
					return;
				}

				// Stays 0 for ticks dropped by the checks below, so the final new-quote event
				// reports no bar change for them.
				int newBars = 0;
				try
				{
					if (tk == null)
						return;
					if (tk.SymbolSelection == null)
						return;
					if (settings.ChartSelection == null)
						return;

					ChartSelection chart = settings.ChartSelection;
					if (chart.SymbolSelection == null)
						return;
					if (chart.SymbolSelection.CompareForRealtime(tk.SymbolSelection) != 0)
						return;
					if (chart.DatafeedKeepUpToDate == true)
						return;

					BarSerieInterface s = settings.BarSerie;
					if (s == null)
						return;
					if (s.Count < 3)
						return;

					DateTime now = DateTime.Now;
					if (tk.Time == DateTime.MinValue)
						tk.Time = now;

					if (chart.FilterData == true)
					{
						DateTime from = chart.FilterDataFrom;
						DateTime to = chart.FilterDataTo;
						if (tk.Time < from)
						{
							if (!settings.BeforeStartLogged)
							{
								settings.BeforeStartLogged = true;
								Logger.Main.Info(string.Concat("Tick before chart start: ", chart.SymbolSelection.Name, chart.FilterDataFrom.ToString()));
							}
							return;
						}

						if (tk.Time > to)
						{
							if (!hasPriceOverride)
							{
								hasPriceOverride = true;
								Logger.Main.Info(string.Concat("Tick after chart end: ", chart.SymbolSelection.Name, chart.FilterDataTo.ToString()));
							}

							// A tick past the window on a later calendar day moves the window to
							// the session that contains it, if the symbol reports one, so later
							// ticks from that session pass the filter. This tick is still dropped.
							if (tk.Time.Date > to.Date)
							{
								DateTime starttime = DateTime.MinValue;
								DateTime endtime = DateTime.MinValue;
								chart.SymbolSelection.GetCurrentTimeSession(tk.Time, out starttime, out endtime);
								if (starttime != DateTime.MinValue && endtime != DateTime.MinValue)
								{
									chart.FilterDataFrom = starttime;
									chart.FilterDataTo = endtime;
								}
							}
							return;
						}
					}

					int numberofperiods = 0;
					if (chart.Periodicity != default(Periodicity))
					{
						numberofperiods = chart.GetPeriodicity();
						if (numberofperiods < 1)
							numberofperiods = 5;
						// Drops ticks too far ahead of the local clock. With a periodicity of 5,
						// anything more than 10 minutes ahead is rejected. A periodicity below 1
						// counts as 5.
						if (tk.Time > now.AddMinutes(2d * numberofperiods))
						{
							Logger.Main.Info(string.Concat("Tick time out of range: ", tk.Time.ToString(), now.ToString()));
							return;
						}
					}

					// latestPrice holds the last seen ask and LatestBid the last seen bid. The
					// switch below fills a missing side from them, and drops the tick if that side
					// has never been seen (NaN).
					if (tk.AskPrice > double.Epsilon)
						latestPrice.Value = tk.AskPrice;
					if (tk.BidPrice > double.Epsilon)
						settings.LatestBid.Value = tk.BidPrice;

					switch (settings.PriceType)
					{
						case ProfitLossPrice.BID:
							if (tk.BidPrice < double.Epsilon)
							{
								if (double.IsNaN(settings.LatestBid.Value))
									return;
								tk.BidPrice = settings.LatestBid.Value;
							}
							tk.Price = tk.BidPrice;
							break;

						case ProfitLossPrice.ASK:
							if (tk.AskPrice < double.Epsilon)
							{
								if (double.IsNaN(latestPrice.Value))
									return;
								tk.AskPrice = latestPrice.Value;
							}
							tk.Price = tk.AskPrice;
							break;

						case ProfitLossPrice.MEDIAN:
							if (tk.AskPrice < double.Epsilon)
							{
								if (double.IsNaN(latestPrice.Value))
									return;
								tk.AskPrice = latestPrice.Value;
							}
							if (tk.BidPrice < double.Epsilon)
							{
								if (double.IsNaN(settings.LatestBid.Value))
									return;
								tk.BidPrice = settings.LatestBid.Value;
							}
							tk.Price = Math.Round((tk.AskPrice + tk.BidPrice) / 2d, lastIndex);
							break;

						default:
							break;
					}

					BarInterface last = s.Last as Bar;
					double lastPrice = last != null ? last.Close : double.NaN;
					// From here on last is non-null, because a missing last bar leaves lastPrice
					// NaN and returns.
					if (double.IsNaN(lastPrice))
						return;

					// A tick without volume that leaves the price unchanged carries no information.
					bool meaningful = true;
					if (Math.Abs(tk.TradeVolume) < double.Epsilon)
					{
						if (Math.Abs(tk.Price) < double.Epsilon)
							meaningful = false;
						else if (Math.Abs(tk.Price - lastPrice) < double.Epsilon)
							meaningful = false;
					}
					if (!meaningful)
						return;

					newBars = 1;
					bool flagNewBar = false;
					double volume = (last != null ? last.Volume : 0d) + tk.TradeVolume;

					// volume is the last bar's volume plus this tick's. With Interval 100, a last
					// volume of 90 and a tick of 30, it is 120, so a new bar starts.
					switch (chart.Periodicity)
					{
						case Periodicity.ContractsDays:
							if (volume > chart.Interval)
								flagNewBar = true;
							else
								flagNewBar = last != null && last.Time.Date != tk.Time.Date;
							break;

						case Periodicity.Contracts:
							flagNewBar = volume > chart.Interval;
							break;

						case Periodicity.All:
							// For time bars the closing bar is restamped to NextBarTime, which
							// then moves forward by the periodicity in minutes unless it equals
							// the tick time.
							flagNewBar = tk.Time > settings.NextBarTime;
							if (flagNewBar)
							{
								newBars++;
								if (last != null)
								{
									last.Time = settings.NextBarTime;
									s.EditLast(last);
									if (settings.NextBarTime != tk.Time)
										settings.NextBarTime = settings.NextBarTime.AddMinutes(numberofperiods);
								}
							}
							break;

						case Periodicity.Ticks:
							// Revision is seeded from the last bar's tick count. With Interval 10
							// and a last bar of 10 ticks it becomes 11, starts a new bar and
							// restarts at 0.
							if (last != null)
								Revision = (int)last.TickCount;
							Revision++;
							flagNewBar = Revision > chart.Interval;
							if (flagNewBar)
							{
								Revision = 0;
								newBars++;
							}
							break;

						default:
							break;
					}

					if (tk.Price < double.Epsilon)
						tk.Price = lastPrice;

					// A continued bar keeps its open, widens high and low and adds to volume and
					// tick count. A new bar starts flat at the tick price with one tick.
					BarInterface nb = new Bar(
						tk.Time,
						flagNewBar ? tk.Price : last.Open,
						flagNewBar ? tk.Price : Math.Max(last.High, tk.Price),
						flagNewBar ? tk.Price : Math.Min(last.Low, tk.Price),
						tk.Price,
						flagNewBar ? tk.TradeVolume : last.Volume + tk.TradeVolume,
						flagNewBar ? 1L : last.TickCount + 1L);

					if (flagNewBar == false)
					{
						s.EditLast(nb);
						return;
					}

					switch (chart.Periodicity)
					{
						case Periodicity.ContractsDays:
						case Periodicity.Contracts:
							if (chart.Periodicity == Periodicity.ContractsDays && last.Time.Date != tk.Time.Date)
							{
								last.TickCount = last.TickCount + 1L;
								s.EditLast(last);
								historyEvents?.FireOnBarClose(settings.Key, s.Count);
								s.Append(nb);
								// The tick time moves 10 ms later after the append, and the final
								// new-quote event receives the shifted time.
								tk.Time = tk.Time.AddMilliseconds(10d);
								break;
							}

							// Close the previous bar at the volume limit and spread the rest over new bars.
							last.Volume = chart.Interval;
							s.EditLast(last);
							while (volume > chart.Interval)
							{
								double rest = volume - chart.Interval;
								nb.Volume = rest > chart.Interval ? chart.Interval : rest;
								historyEvents?.FireOnBarClose(settings.Key, s.Count);
								s.Append(nb);
								newBars++;
								tk.Time = tk.Time.AddMilliseconds(10d);
								nb = new Bar(tk.Time, tk.Price, tk.Price, tk.Price, tk.Price, rest, 1L);
								volume = rest;
							}
							break;

						case Periodicity.Ticks:
							last.TickCount = chart.Interval;
							s.EditLast(last);
							historyEvents?.FireOnBarClose(settings.Key, s.Count);
							s.Append(nb);
							break;

						case Periodicity.All:
						default:
							// A new time bar starts with zero volume rather than the tick's
							// volume.
							if (chart.Periodicity == Periodicity.All)
								nb = new Bar(tk.Time, tk.Price, tk.Price, tk.Price, tk.Price, 0d, 1L);
							last.TickCount = last.TickCount + 1L;
							s.EditLast(last);
							historyEvents?.FireOnBarClose(settings.Key, s.Count);
							s.Append(nb);
							break;
					}
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
				finally
				{
					// Runs for every tick that entered the try block, including rejected ticks and
					// ticks whose processing threw.
					historyEvents?.FireOnNewQuote(settings.Key, tk, newBars);
				}
			}
		}
	}
}
