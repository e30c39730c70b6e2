/*
 * Two trade statistics tables are built here. The first treats any trade with profit of zero or
 * more as a winner and groups unbroken runs of winners by length, giving for each length how many
 * runs occurred, their average total gain, the average profit of the trade that ended them, and
 * that count as a percentage of the most frequent length. The second places calculated trades into
 * a year by their EndDate and, for every year between the two dates, reports net profit, return on
 * initial capital, profit factor, win rate, cumulative profits and text lines, followed by two
 * summary rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenviLin.TradingObjects;
using Microsoft.VisualBasic;

namespace fenviLin
{
	public partial class CalcoloListe
	{
		public static List<ConsecutiveWinningSeriesData> CalcolaLista_WinLossAnalysis_Win(List<Trade> Tades)
		{
			int N = Tades.Count;
			if (N == 0)
			{
				return new List<ConsecutiveWinningSeriesData>();
			}

			List<bool> sign = new List<bool>(N);
			List<int> seq = new List<int>(N);
			// seq[i] is the length of the winning run ending at trade i, or zero on a loser;
			// profits 5, 3, -2, 4 give seq 1, 2, 0, 1.
			sign.Add(Tades[0].Profit >= 0.0);
			seq.Add(sign[0] ? 1 : 0);
			for (int num = 1; num <= N - 1; num++)
			{
				bool isWinner = Tades[num].Profit >= 0.0;
				sign.Add(isWinner);
				if (isWinner)
				{
					seq.Add(seq[num - 1] + 1);
				}
				else
				{
					seq.Add(0);
				}
			}

			// Entry j of the result describes runs of exactly j + 1 winners, so the longest run
			// sets the list size.
			int maxSeries = seq.Max();
			if (maxSeries == 0)
			{
				return new List<ConsecutiveWinningSeriesData>();
			}

			List<ConsecutiveWinningSeriesData> lstWinners = new List<ConsecutiveWinningSeriesData>(maxSeries);
			List<double> lstGains = new List<double>(maxSeries);
			// The gain and loss accumulators use the same index as lstWinners, run length minus
			// one.
			lstGains = (List<double>)Tools.InizializzaVettore<List<double>, double>(lstGains, 0.0, maxSeries);
			List<double> lstLosers = new List<double>(maxSeries);
			lstLosers = (List<double>)Tools.InizializzaVettore<List<double>, double>(lstLosers, 0.0, maxSeries);

			for (int j = 0; j <= maxSeries - 1; j++)
			{
				ConsecutiveWinningSeriesData item = new ConsecutiveWinningSeriesData
				{
					ConsecutiveWinners = j + 1
				};
				lstWinners.Add(item);
			}

			if (N == 1)
			{
				if (sign[0])
				{
					ConsecutiveWinningSeriesData obj = lstWinners[0];
					obj.NumOfSeries = 1.0;
					obj.AverageGainSeries = Tades[0].Profit;
					obj.AveragoLossNextTrade = 0.0;
					return lstWinners;
				}
				return new List<ConsecutiveWinningSeriesData>();
			}

			for (int num = 1; num <= N - 1; num++)
			{
				// A run closes when a loser follows a winner; with seq 1, 2, 0 at num 2, index is
				// 1, startindex is 0, trades 0 and 1 are summed as gain and trade 2's profit as
				// the following loss.
				if (seq[num] == 0 & seq[num - 1] != 0)
				{
					int index = seq[num - 1] - 1;
					lstWinners[index].NumOfSeries += 1.0;
					int startindex = num - seq[num - 1];
					for (int k = startindex; k <= num - 1; k++)
					{
						lstGains[index] += Tades[k].Profit;
					}
					double profit = Tades[num].Profit;
					lstLosers[index] += profit;
				}
			}

			// A run still open at the last trade counts as a series with its gains but adds
			// nothing to the following-loss total.
			if (seq[N - 1] != 0)
			{
				int index = seq[N - 1] - 1;
				lstWinners[index].NumOfSeries += 1.0;
				int startindex = N - seq[N - 1];
				for (int k = startindex; k <= N - 1; k++)
				{
					lstGains[index] += Tades[k].Profit;
				}
			}

			for (int i = 0; i <= maxSeries - 1; i++)
			{
				if (lstWinners[i].NumOfSeries != 0.0)
				{
					lstWinners[i].AverageGainSeries = lstGains[i] / lstWinners[i].NumOfSeries;
					lstWinners[i].AveragoLossNextTrade = lstLosers[i] / lstWinners[i].NumOfSeries;
				}
				else
				{
					lstWinners[i].AverageGainSeries = 0.0;
					lstWinners[i].AveragoLossNextTrade = 0.0;
				}
			}

			// max is at least 1 here because some run exists, so the most frequent length shows
			// 100.
			double max = lstWinners.Max(x => x.NumOfSeries);
			for (int i = 0; i <= lstWinners.Count - 1; i++)
			{
				lstWinners[i].PercNumOfSeries = lstWinners[i].NumOfSeries / max * 100.0;
			}

			return lstWinners;
		}

		public static List<AnnualAnalysisMarketToMarket> CalcolaLista_Annual_Analysis(DateTime DataInizialeTS, DateTime DataFinaleTS, List<Trade> Trades, double _CapitaleIniziale)
		{
			double capitale = _CapitaleIniziale;
			SortedDictionary<int, List<Trade>> sortedDictionary = new SortedDictionary<int, List<Trade>>();
			int annoIniziale = DataInizialeTS.Year;
			int annoFinale = DataFinaleTS.Year;
			List<AnnualAnalysisMarketToMarket> result = new List<AnnualAnalysisMarketToMarket>();
			if (annoFinale < annoIniziale)
			{
				throw new ArgumentException("Invalid date range.");
			}
			// Every year in the range gets a bucket, so years without trades still produce a row.
			for (int anno = annoIniziale; anno <= annoFinale; anno++)
			{
				sortedDictionary.Add(anno, new List<Trade>());
			}

			for (int i = 0; i <= Trades.Count - 1; i++)
			{
				Trade trade = Trades[i];
				if (trade.IsCalculated)
				{
					// Only trades marked IsCalculated are bucketed; an EndDate year outside the
					// range has no key and the indexer throws.
					int anno = DateAndTime.DatePart(DateInterval.Year, trade.EndDate, FirstDayOfWeek.Monday, FirstWeekOfYear.Jan1);
					sortedDictionary[anno].Add(trade);
				}
			}

			foreach (KeyValuePair<int, List<Trade>> keyValuePair in sortedDictionary)
			{
				List<Trade> list2 = keyValuePair.Value;
				double rendimento = 0.0;
				double perditaLorda = 0.0;
				double profittoLordo = 0.0;
				double profitFactor = 0.0;
				double percVincenti = 0.0;
				List<double> list3 = new List<double>();
				List<string> list4 = new List<string>();
				int count = list2.Count;
				int numVincenti = 0;

				for (int j = 0; j <= count - 1; j++)
				{
					Trade trade = keyValuePair.Value[j];
					rendimento += trade.Profit;
					if (trade.Profit < 0.0)
					{
						perditaLorda += trade.Profit;
					}
					else
					{
						profittoLordo += trade.Profit;
						numVincenti++;
					}
					list3.Add(trade.CumProfit);
					list4.Add("" + trade.EndDate.ToString() + "  " + trade.TradeNum.ToString() + " (bal " + trade.CumProfit.ToString("n0") + ")   (tot " + trade.Profit.ToString("n0"));
				}

				// The return divides by the same initial capital for every year, since capitale
				// never changes; zero capital yields NaN.
				if (capitale != 0.0)
				{
					rendimento = rendimento / capitale * 100.0;
				}
				else
				{
					rendimento = double.NaN;
				}

				// With no losing trades the profit factor is NaN rather than infinite.
				if (!(Math.Abs(perditaLorda) < double.Epsilon))
				{
					profitFactor = Math.Abs(profittoLordo / perditaLorda);
				}
				else
				{
					profitFactor = double.NaN;
				}

				if (count != 0)
				{
					percVincenti = numVincenti / (double)count * 100.0;
				}
				else
				{
					percVincenti = double.NaN;
				}

				double profittoNetto = profittoLordo + perditaLorda;
				result.Add(new AnnualAnalysisMarketToMarket(keyValuePair.Key.ToString(), profittoNetto, rendimento, profitFactor, count, percVincenti, list3, list4));
			}

			// The two summary rows come after all yearly rows, in this order.
			result.Add(CalcolaRiepilogo_Annual_Analysis_1(DataFinaleTS, Trades, _CapitaleIniziale));
			result.Add(CalcolaRiepilogo_Annual_Analysis_2(DataFinaleTS, Trades, _CapitaleIniziale));
			return result;
		}
	}
}
