/*
 * Groups calculated trades by the month of their end date and computes, for each month, net
 * profit, profit as a percentage of initial capital, profit factor, trade count and percentage of
 * winners. The first method pools all years into twelve calendar-month buckets, while the second
 * builds one bucket per month from the start month through the end month and also collects each
 * trade's cumulative profit and a text line. Both apply the same accumulation and NaN rules and
 * return one result per bucket in ascending key order, empty buckets included. Neither keeps state
 * between calls.
 */
using fenviLin.TradingObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualBasic;

namespace fenviLin
{
    public partial class CalcoloListe
	{
		/// <summary>
		/// Trades from different years that end in the same calendar month share one bucket, so
		/// this gives a seasonal view with exactly twelve results.
		/// </summary>
		public static List<Monthly_AverageAnalysis_MarketToMarket> CalcolaLista_Monthly_Average_Analysis(List<Trade> Trades, double _CapitaleIniziale)
		{
			double Capitale_Iniziale = _CapitaleIniziale;
			SortedDictionary<Mese, List<Trade>> tradesByMonth = new SortedDictionary<Mese, List<Trade>>();
			List<Monthly_AverageAnalysis_MarketToMarket> result = new List<Monthly_AverageAnalysis_MarketToMarket>();
			// Pre-filling every month makes months without trades still yield a result and keeps
			// the lookup below from missing a key.
			for (int month = 1; month <= 12; month++)
			{
				tradesByMonth.Add((Mese)month, new List<Trade>());
			}
			int lastTrade = Trades.Count - 1;
			for (int j = 0; j <= lastTrade; j++)
			{
				Trade trade = Trades[j];
				// Trades not yet calculated are skipped, so they affect neither the totals nor the
				// count.
				if (trade.IsCalculated)
				{
					int month = DateAndTime.DatePart(DateInterval.Month, trade.EndDate, FirstDayOfWeek.Monday, FirstWeekOfYear.Jan1);
					tradesByMonth[(Mese)month].Add(trade);
				}
			}
			foreach (KeyValuePair<Mese, List<Trade>> current in tradesByMonth)
			{
				List<Trade> monthTrades = current.Value;
				double totalProfit = 0.0;
				double grossLoss = 0.0;
				double grossProfit = 0.0;
				double profitFactor;
				double netProfit;
				int count = monthTrades.Count;
				double percentWinners;
				int winners = 0;
				for (int k = 0; k <= count - 1; k++)
				{
					Trade trade = current.Value[k];
					totalProfit += trade.Profit;
					// A zero-profit trade takes the else branch and counts as a winner; profits
					// 50, 0 and -25 give gross profit 50, gross loss -25 and 2 winners out of 3,
					// about 66.7%.
					if (trade.Profit < 0.0)
					{
						grossLoss += trade.Profit;
					}
					else
					{
						grossProfit += trade.Profit;
						winners++;
					}
				}
				if (Capitale_Iniziale != 0.0)
				{
					// Turns the sum into a percentage of initial capital: a net 25 on capital
					// 10000 becomes 0.25.
					totalProfit = totalProfit / Capitale_Iniziale * 100.0;
				}
				else
				{
					totalProfit = double.NaN;
				}
				// With no losing trade the profit factor is NaN rather than infinite; in the
				// example above it is 50 / 25 = 2.
				if (Math.Abs(grossLoss) < double.Epsilon)
				{
					profitFactor = double.NaN;
				}
				else
				{
					profitFactor = Math.Abs(grossProfit / grossLoss);
				}
				// An empty month gets count 0, net profit 0 and NaN for the winner percentage.
				if (count != 0)
				{
					percentWinners = winners / (double)count * 100.0;
				}
				else
				{
					percentWinners = double.NaN;
				}
				netProfit = grossProfit + grossLoss;
				// The label comes from the current culture, so it changes with the thread's
				// locale.
				string monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName((int)current.Key);
				Monthly_AverageAnalysis_MarketToMarket item = new Monthly_AverageAnalysis_MarketToMarket(monthName, netProfit, totalProfit, profitFactor, count, percentWinners, (int)current.Key);
				result.Add(item);
			}
			return result;
		}

		public static List<Monthly_PeriodAnalysis_MarketToMarket> CalcolaLista_Monthly_Period_Analysis(DateTime DataInizialeTS, DateTime DataFinaleTS, List<Trade> Trades, double _CapitaleIniziale)
		{
			double Capitale_Iniziale = _CapitaleIniziale;
			DateTime dateTime = DataInizialeTS;
            // Moves the start back to the first day of its month and drops the time: day 17 minus
            // 16 days gives day 1 at midnight.
            int startDay = DateAndTime.DatePart(DateInterval.Day, dateTime, FirstDayOfWeek.Monday, FirstWeekOfYear.Jan1);
            dateTime = DateAndTime.DateAdd(DateInterval.Day, -startDay + 1, dateTime);
            dateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
            DateTime dataFinaleTS = DataFinaleTS;
            int endDay = DateAndTime.DatePart(DateInterval.Day, dataFinaleTS, FirstDayOfWeek.Monday, FirstWeekOfYear.Jan1);
            // Moves the end forward to the last day of its month: day 10 of a 30-day month moves
            // 20 days to day 30.
            int daysToMonthEnd = DateTime.DaysInMonth(dataFinaleTS.Year, dataFinaleTS.Month) - endDay;
            dataFinaleTS = DateAndTime.DateAdd(DateInterval.Day, daysToMonthEnd, dataFinaleTS);
            dataFinaleTS = new DateTime(dataFinaleTS.Year, dataFinaleTS.Month, dataFinaleTS.Day);
            // DateDiff counts month boundaries crossed, so a range from the first to the third
            // month of a year gives 2, and the loop below adds two keys after the start for three
            // buckets; checked throws if the value does not fit in an int.
            int monthCount = checked((int)DateAndTime.DateDiff(DateInterval.Month, dateTime, dataFinaleTS, FirstDayOfWeek.Monday, FirstWeekOfYear.Jan1));
            List<DateTime> list = new List<DateTime>(monthCount);
            SortedDictionary<DateTime, List<Trade>> sortedDictionary = new SortedDictionary<DateTime, List<Trade>>();
            List<Monthly_PeriodAnalysis_MarketToMarket> result = new List<Monthly_PeriodAnalysis_MarketToMarket>();
            list.Add(dateTime);
            sortedDictionary.Add(dateTime, new List<Trade>());
            for (int i = 1; i <= monthCount; i++)
            {
                // Adding months to a first-of-month midnight value stays on day 1, so every key
                // has the same shape as the normalised trade months.
                DateTime nextMonth = list[i - 1].AddMonths(1);
                list.Add(nextMonth);
                sortedDictionary.Add(nextMonth, new List<Trade>());
            }
            int lastTrade = Trades.Count - 1;
            for (int j = 0; j <= lastTrade; j++)
            {
                Trade trade = Trades[j];
                if (trade.IsCalculated)
                {
                    DateTime endDate = trade.EndDate;
                    // Each trade's end date is reduced to the first of its month at midnight to
                    // match a key; a calculated trade ending outside the start-to-end range has no
                    // key and the indexer throws KeyNotFoundException.
                    DateTime tradeMonth = new DateTime(endDate.Year, endDate.Month, endDate.Day);
                    int tradeDay = DateAndTime.DatePart(DateInterval.Day, tradeMonth, FirstDayOfWeek.Monday, FirstWeekOfYear.Jan1);
                    tradeMonth = DateAndTime.DateAdd(DateInterval.Day, -tradeDay + 1, tradeMonth);
                    tradeMonth = new DateTime(tradeMonth.Year, tradeMonth.Month, tradeMonth.Day);
                    sortedDictionary[tradeMonth].Add(trade);
                }
            }
            foreach (KeyValuePair<DateTime, List<Trade>> current in sortedDictionary)
            {
                List<Trade> monthTrades = current.Value;
                double totalProfit = 0.0;
                double grossLoss = 0.0;
                double grossProfit = 0.0;
                double profitFactor;
                double netProfit;
                List<double> cumProfits = new List<double>();
                List<string> tradeLines = new List<string>();
                int count = monthTrades.Count;
                double percentWinners;
                int winners = 0;
                for (int k = 0; k <= count - 1; k++)
                {
                    Trade trade = current.Value[k];
                    totalProfit += trade.Profit;
                    if (trade.Profit < 0.0)
                    {
                        grossLoss += trade.Profit;
                    }
                    else
                    {
                        grossProfit += trade.Profit;
                        winners++;
                    }
                    // Cumulative profits are kept in the order of the input list, not sorted by
                    // date.
                    cumProfits.Add(trade.CumProfit);
                    // Each line starts with a CRLF so that joining the lines gives one row per
                    // trade, with end date, trade number, cumulative profit and profit separated
                    // by tabs.
                    tradeLines.Add(string.Concat(new string[]
                    {
                        Constants.vbCrLf,
                        trade.EndDate.ToString(),
                        Constants.vbTab,
                        trade.TradeNum.ToString(),
                        Constants.vbTab,
                        trade.CumProfit.ToString(CumProfitFormat),
                        Constants.vbTab,
                        trade.Profit.ToString(ProfitFormat)
                    }));
                }
                if (Capitale_Iniziale != 0.0)
                {
                    totalProfit = totalProfit / Capitale_Iniziale * 100.0;
                }
                else
                {
                    totalProfit = double.NaN;
                }
                if (Math.Abs(grossLoss) < double.Epsilon)
                {
                    profitFactor = double.NaN;
                }
                else
                {
                    profitFactor = Math.Abs(grossProfit / grossLoss);
                }
                if (count != 0)
                {
                    percentWinners = winners / (double)count * 100.0;
                }
                else
                {
                    percentWinners = double.NaN;
                }
                netProfit = grossProfit + grossLoss;
                // The label comes from PeriodKeyFormat, and month and year are also passed as
                // numbers for sorting or filtering by the consumer.
                string key = current.Key.ToString(PeriodKeyFormat);
                Monthly_PeriodAnalysis_MarketToMarket item = new Monthly_PeriodAnalysis_MarketToMarket(key, netProfit, totalProfit, profitFactor, count, percentWinners, current.Key.Month, current.Key.Year, cumProfits, tradeLines);
                result.Add(item);
            }
            return result;
        }
	}
}
