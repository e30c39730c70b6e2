/*
 * Builds chart bars for a selection in two ways. GetChartBars requests time-based bars from the
 * client's historical request and, when the interval filter's Divisor exceeds 1, merges runs of
 * consecutive fetched bars into larger bars. GetTradeBars requests the last trades and either
 * turns each trade into its own bar or groups a fixed number of trades into one bar. Both methods
 * report failure by returning null and filling errorMessage.
 */
using App.Trading;
using DataFeed;
using System;
using System.Collections.Generic;

namespace Fendetix
{
	public partial class Fendetix : IDataFeed
	{
		private List<Bar> GetChartBars(ChartSelection selection, out string resolution, out string errorMessage)
		{
			BarIntervalFilter filter = new BarIntervalFilter();
			resolution = string.Empty;
			errorMessage = string.Empty;
			// Multiplier and Divisor start at 1, so Daily and Weekly selections, which skip
			// TryConvertInterval, come back unmerged at the Divisor check below.
			filter.Multiplier = 1;
			filter.Divisor = 1;
			switch (selection.Periodicity)
			{
			case Periodicity.Minutely:
			case Periodicity.Hourly:
				// For minute and hour selections, TryConvertInterval fills Multiplier, which is
				// sent as the resolution, and Divisor, which is the number of fetched bars folded
				// into each output bar.
				if (!TryConvertInterval(selection, out filter.Multiplier, out filter.Divisor))
				{
					errorMessage = ControlHelper.DecodeString(2, 3, null, 706866472);
					return null;
				}
				resolution = filter.Multiplier.ToString();
				break;
			case Periodicity.Daily:
			case Periodicity.Weekly:
				resolution = StringResolver.DecodeStringAlt(560868069, 'á', 4);
				break;
			}

			DateTime now;
			// startTime stays MinValue for any periodicity the next switch does not list.
			DateTime startTime = DateTime.MinValue;
			switch (selection.Periodicity)
			{
			case Periodicity.Minutely:
				// History depth depends on the interval: 1 uses an offset of -12, above 10 uses
				// -14, and 2 to 10 uses -3, each passed to its own helper with the current stamp.
				if (selection.Interval == 1)
				{
					now = ControlHelper.GetUtcStamp(880, 808);
					startTime = ScopeMarkerAttribute.AddHoursTo(ref now, -12d, 845, 797);
				}
				else if (selection.Interval > 10)
				{
					now = ControlHelper.GetUtcStamp(960, 920);
					now = SymbolMapper2.GetDate(ref now, 'ή', 930);
					startTime = LoginPanel.AddDaysToDate(ref now, -14d, 612, 609);
				}
				else
				{
					now = ControlHelper.GetUtcStamp(319, 359);
					now = SymbolMapper2.GetDate(ref now, '\u001F', 19);
					startTime = LoginPanel.AddDaysToDate(ref now, -3d, 261, 256);
				}
				break;
			case Periodicity.Hourly:
				now = ControlHelper.GetUtcStamp(645, 733);
				now = SymbolMapper2.GetDate(ref now, 'ƭ', 417);
				startTime = LoginPanel.AddDaysToDate(ref now, -60d, 771, 774);
				break;
			case Periodicity.Daily:
				now = ControlHelper.GetUtcStamp(636, 548);
				now = SymbolMapper2.GetDate(ref now, 'Ȑ', 540);
				startTime = ControlHelper.AddYearsTo(ref now, -2, 187, 178);
				break;
			case Periodicity.Weekly:
				now = ControlHelper.GetUtcStamp(918, 974);
				now = SymbolMapper2.GetDate(ref now, 'Š', 364);
				startTime = ControlHelper.AddYearsTo(ref now, -3, 387, 394);
				break;
			}

			FendetixError error;
			List<Bar> bars = client.GetHistoricalBars(selection.SymbolSelection.Symbol, startTime, ControlHelper.GetUtcStamp(442, 482), resolution, selection.Periodicity, selection.Interval, selection.DatafeedKeepUpToDate, out error);
			// A non-null error with a nonzero code makes the method fail even if bars were
			// returned.
			if (error != null && error.Code != 0L)
			{
				errorMessage = ChartOrderPanel.FormatText<object, object, string>(ControlHelper.DecodeString(4, 4, null, 706866201), error.Code, error.ErrorString, 'ɪ', 526);
				return null;
			}
			// A Divisor of 0 or 1 means the fetched bars are returned as they are.
			if (filter.Divisor <= 1)
			{
				return bars;
			}

			List<Bar> merged = new List<Bar>();
			Bar current = null;
			int count = 0;
			// Merging starts with the bar after the first one that IsOnInterval accepts, so groups
			// line up with interval boundaries. If no bar matches, or the match is the last bar,
			// nothing is left to merge.
			int startIndex = bars.FindIndex(new Predicate<Bar>(filter.IsOnInterval));
			if (startIndex < 0 || startIndex == bars.Count - 1)
			{
				errorMessage = ControlHelper.DecodeString(5, 5, null, 706866478);
				return null;
			}
			for (int index = startIndex + 1; index < bars.Count; index++)
			{
				Bar bar = bars[index];
				if (bar == null)
				{
					continue;
				}
				// Each group starts as a copy of its first bar and absorbs up to Divisor-1 more.
				// With Divisor 3 and bars b1 to b5, b1+b2+b3 is added when b4 arrives, and b4+b5
				// remains as current.
				if (current == null)
				{
					current = new Bar(bar);
					count = 1;
				}
				else if (count == filter.Divisor)
				{
					merged.Add(current);
					current = new Bar(bar);
					count = 1;
				}
				else
				{
					DateTime date = default(DateTime);
					double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
					long ticks = 0L;
					DateTime nextDate = default(DateTime);
					double nextOpen = 0d, nextHigh = 0d, nextLow = 0d, nextClose = 0d, nextVolume = 0d;
					long nextTicks = 0L;
					OptionChainForm.ReadBarValues<BarInterface>(current, ref date, ref open, ref high, ref low, ref close, ref volume, ref ticks, 692, '˚');
					OptionChainForm.ReadBarValues<BarInterface>(bar, ref nextDate, ref nextOpen, ref nextHigh, ref nextLow, ref nextClose, ref nextVolume, ref nextTicks, 45, 'C');
					// The merged bar keeps the first open, takes the later bar's date and close,
					// keeps the highest high and lowest low, and sums volume and ticks.
					current.SetValues(nextDate, open, Math.Max(high, nextHigh), Math.Min(low, nextLow), nextClose, volume + nextVolume, ticks + nextTicks);
					count++;
				}
			}
			// The trailing group may be partial, so its date is stepped forward by Multiplier
			// minutes until the minute of day divides by Multiplier*Divisor. With 5 and 3, a date
			// of 10:20 (620 minutes) moves to 10:25 and then to 10:30 (630 % 15 = 0).
			if (current != null)
			{
				DateTime lastDate = current.Date;
				int step = filter.Multiplier * filter.Divisor;
				while ((int)Math.Round(lastDate.TimeOfDay.TotalMinutes) % step != 0)
				{
					lastDate = lastDate.AddMinutes(filter.Multiplier);
				}
				current.Date = lastDate;
				merged.Add(current);
			}
			return merged;
		}

		private List<Bar> GetTradeBars(ChartSelection selection, out string errorMessage)
		{
			errorMessage = string.Empty;
			// Trade-based bars are never kept up to date.
			selection.DatafeedKeepUpToDate = false;
			// Requests Interval*BarsCount plus 100 trades. For example, Interval 10 and BarsCount
			// 50 give 600.
			int tradesCount = selection.Interval * selection.BarsCount + 100;
			FendetixError error;
			IList<GetLastTradesByInstrumentNameResultItem> trades = client.GetLastTrades(selection.SymbolSelection.Symbol, out error, tradesCount);
			// A null or empty trade list fails with default text, which is replaced by the error
			// code message when the code is nonzero.
			if (trades == null || trades.Count < 1)
			{
				errorMessage = ChartOrderPanel.ResolveCachedText(8, 466072468, 4, typeof(MarketDataParams));
				if (error != null && error.Code != 0L)
				{
					errorMessage = ChartOrderPanel.FormatText<object, object, string>(ControlHelper.DecodeString(6, 2, null, 706866207), error.Code, error.ErrorString, 'ŧ', 259);
				}
				return null;
			}

			List<Bar> result = new List<Bar>();
			if (selection.Interval > 1)
			{
				int tradeCount = 0;
				// High starts at negative infinity and low at positive infinity, so the first
				// trade sets both.
				Bar bar = new Bar(DateTime.MinValue, 0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);
				foreach (GetLastTradesByInstrumentNameResultItem trade in trades)
				{
					// Skipped trades do not count toward Interval.
					if (trade == null || !trade.Price.HasValue || !trade.Timestamp.HasValue)
					{
						continue;
					}
					DateTime time = FendetixSocketClient.CharBuffers(trade.Timestamp.Value);
					double price = trade.Price.Value;
					double amount = trade.Amount.GetValueOrDefault();
					LoginPanel.SetBarValues<BarInterface>(bar, time, price, price, price, price, amount, 1L, 953, 'Α');
					tradeCount++;
					if (tradeCount >= selection.Interval)
					{
						OptionChainForm.SetTickCount<BarInterface>(bar, selection.Interval, 926, 991);
						tradeCount = 0;
						result.Add(bar);
						bar = new Bar(DateTime.MinValue, 0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);
					}
				}
				// The leftover partial bar is added, with tradeCount as its tick count, when the
				// CompareDates check of its date against MinValue passes.
				if (ScopeMarkerAttribute.CompareDates(TradingSessionSelection.GetBarDate<BarInterface>(bar, 660, 727), DateTime.MinValue, 837, '̲'))
				{
					OptionChainForm.SetTickCount<BarInterface>(bar, tradeCount, 279, 342);
					result.Add(bar);
				}
			}
			else
			{
				// For an Interval of 1 or less, each valid trade becomes a flat bar with its
				// amount as volume and a tick count of 1.
				foreach (GetLastTradesByInstrumentNameResultItem trade in trades)
				{
					if (trade == null || !trade.Price.HasValue || !trade.Timestamp.HasValue)
					{
						continue;
					}
					DateTime time = FendetixSocketClient.CharBuffers(trade.Timestamp.Value);
					double price = trade.Price.Value;
					double amount = trade.Amount.GetValueOrDefault();
					result.Add(new Bar(time, price, price, price, price, amount, 1L));
				}
			}
			return result;
		}
	}
}
