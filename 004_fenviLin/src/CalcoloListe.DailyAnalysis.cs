/*
 * Builds one summary per weekday in a date range from a list of trades. Each calculated trade is
 * placed in a bucket keyed by the midnight of its end date. Each bucket then becomes a record with
 * absolute and percentage PnL, profit factor, win rate, trade count, day of year,
 * cumulative-profit points and text labels. The buckets are kept in a SortedDictionary, so the
 * output is in date order.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using calneVo;
using TradingObjects = fenviLin.TradingObjects;

namespace fenviLin{
    public partial class CalcoloListe{
        public static List<TradingObjects.DailyAnalysisMarketToMarket> CalcolaLista_DailyAnalysis(
            DateTime DataInizialeTS,
            DateTime DataFinaleTS,
            List<TradingObjects.Trade> Trades,
            double _CapitaleIniziale)
        {
            double CapitaleIniziale = _CapitaleIniziale;
            // The time of day is dropped from both bounds so that every key and every lookup
            // compares whole calendar dates.
            DateTime _sdate = new DateTime(DataInizialeTS.Year, DataInizialeTS.Month, DataInizialeTS.Day);
            DateTime _edate = new DateTime(DataFinaleTS.Year, DataFinaleTS.Month, DataFinaleTS.Day);
            // This is the count of midnight-to-midnight days. For example, Monday to the following
            // Monday gives 7, so the loop below adds 7 dates after the start, 8 days in all.
            int days = (int)DateAndTime.DateDiff(DateInterval.Day, _sdate, _edate, FirstDayOfWeek.Monday,
                FirstWeekOfYear.Jan1);
            // dateArray holds every calendar day, weekends included, and is used only to step
            // forward one day at a time. Only weekdays become bucket keys.
            List<DateTime> dateArray = new List<DateTime>(days);
            SortedDictionary<DateTime, List<TradingObjects.Trade>> dateaggregated =
                new SortedDictionary<DateTime, List<TradingObjects.Trade>>();
            List<TradingObjects.DailyAnalysisMarketToMarket> DailyAnalysis =
                new List<TradingObjects.DailyAnalysisMarketToMarket>();
            //eliminaiamo finesettimana
            dateArray.Add(_sdate);
            if (_sdate.DayOfWeek != DayOfWeek.Saturday && _sdate.DayOfWeek != DayOfWeek.Sunday)
                dateaggregated.Add(_sdate, new List<TradingObjects.Trade>());

            for (int i = 1; i <= days; i++)
            {
                DateTime tmpdate = dateArray[i - 1].AddDays(1);
                dateArray.Add(tmpdate);
                if (tmpdate.DayOfWeek != DayOfWeek.Saturday && tmpdate.DayOfWeek != DayOfWeek.Sunday)
                    dateaggregated.Add(tmpdate, new List<TradingObjects.Trade>());
            }

            int n = Trades.Count - 1;
            for (int i = 0; i <= n; i++)
            {
                TradingObjects.Trade currettrade = Trades[i];
                // Trades that are not flagged as calculated are left out of every daily figure.
                if (!currettrade.IsCalculated) continue;
                DateTime CurrentDate =
                    new DateTime(currettrade.EndDate.Year, currettrade.EndDate.Month, currettrade.EndDate.Day);
                // A trade ending on a weekend or outside the range has no bucket of its own. It is
                // moved to the existing key that FindNearest returns for its date.
                if (!dateaggregated.ContainsKey(CurrentDate))
                {
                    CurrentDate = dateaggregated.Keys.FindNearest(CurrentDate);
                }

                dateaggregated[CurrentDate].Add(currettrade);
            }

            foreach (var thisdate in dateaggregated)
            {
                List<TradingObjects.Trade> list = thisdate.Value;
                double totalpnl = 0.0;
                double WinnerAmount = 0.0;
                double LooserAmount = 0.0;
                double @PF;
                double @WP;
                double totalpnlforanalysis;
                List<double> CumTotal = new List<double>();
                List<string> TradeLabels = new List<string>();
                // A weekday with no trades still produces a record: count 0, PnL 0, and NaN for
                // both profit factor and win rate.
                int O = list.Count;
                int W = 0;
                int @j = O - 1;
                int @l = 0;
                while (@l <= @j)
                {
                    object OperationInDataItem = thisdate.Value[@l];
                    totalpnl = totalpnl + (OperationInDataItem as TradingObjects.Trade).Profit;
                    // A trade with a profit of exactly zero counts as a winner, both in
                    // WinnerAmount and in W.
                    if ((OperationInDataItem as TradingObjects.Trade).Profit < 0)
                        LooserAmount = LooserAmount + (OperationInDataItem as TradingObjects.Trade).Profit;
                    else
                    {
                        WinnerAmount = WinnerAmount + (OperationInDataItem as TradingObjects.Trade).Profit;
                        W = W + 1;
                    }

                    // Points and labels follow the order of the trades in the input list within
                    // each day.
                    CumTotal.Add((OperationInDataItem as TradingObjects.Trade).CumProfit);
                    TradeLabels.Add(
                        (OperationInDataItem as TradingObjects.Trade).EndDate + "_" + (OperationInDataItem as TradingObjects.Trade).TradeNum + "_Eq=" +
                        (OperationInDataItem as TradingObjects.Trade).CumProfit.ToString("C0") + "_PnL=" +
                        (OperationInDataItem as TradingObjects.Trade).Profit.ToString("C0"));
                    l = l + 1;
                }

                //'fractional PnL
                if (CapitaleIniziale != 0.0)
                {
                    // This turns the day's PnL into a percentage of initial capital. For example,
                    // 250 on 10000 gives 2.5.
                    totalpnl = totalpnl / CapitaleIniziale * 100;
                }
                else
                
                    totalpnl = double.NaN;
            
                if (System.Math.Abs(LooserAmount) >= double.Epsilon)
                {
                    // For example, winners of 300 and losers of -100 give 3. A day with no losing
                    // trade gets NaN, even if it has winners.
                    PF = System.Math.Abs(WinnerAmount / LooserAmount);
                }
                else
                    PF = double.NaN;
            
                
                if (O != 0)
                {
                    @WP = W / (double)O * 100.0;
                }
                else
                    @WP = double.NaN;

                // This is the day's PnL in currency, unlike totalpnl, which is by now a
                // percentage.
                totalpnlforanalysis = WinnerAmount + LooserAmount;
                // The date is formatted without its time so that it matches the x values of the
                // market-to-market charts.
                var smalldate = (thisdate.Key).ToString("dd-MM-yyyy");  //rimuoviamo orario per evitare problemi di match su x in grafici MarketToMarket
                DailyAnalysis.Add(new TradingObjects.DailyAnalysisMarketToMarket(smalldate
                    , totalpnlforanalysis, totalpnl, PF, O, WP, thisdate.Key.DayOfYear
                    , CumTotal, TradeLabels));
            }

            return DailyAnalysis;
        }
    }
}
