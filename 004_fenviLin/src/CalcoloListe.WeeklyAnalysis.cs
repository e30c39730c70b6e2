/*
 * Groups trades into Monday-started weeks spanning a test period and turns each week into a
 * summary row. A sorted dictionary is first keyed by every Monday from the start date's week up to
 * the end date's week. Each calculated trade is then filed under the Monday of its end date. The
 * weeks are then walked in date order to compute net profit, return on initial capital, profit
 * factor, win rate, and the cumulative profit series with tooltips. Weeks without trades still
 * yield a row.
 */
using System;
using System.Collections.Generic;
using calneVo;
using Microsoft.VisualBasic;
using fenviLin.TradingObjects;

namespace fenviLin
{
    public partial class CalcoloListe
    {
        #region "Weekly Analysis Market to Market"

        public static List<WeeklyAnalysisMarketToMarket> CalcolaLista_WeeklyAnalysis(DateTime DataInizialeTS, DateTime DataFinaleTS, List<Trade> Trades, double _CapitaleIniziale)
        {
            double capitale = _CapitaleIniziale;
            DateTime DataInizioTS = DataInizialeTS;
            DateTime DataFineTS   = DataFinaleTS;

            List<DateTime> weeks = new List<DateTime>();
            SortedDictionary<DateTime, List<Trade>> dicoTradesPerWeek = new SortedDictionary<DateTime, List<Trade>>();

            List<WeeklyAnalysisMarketToMarket> _L = new List<WeeklyAnalysisMarketToMarket>();

            #region "Preparo specchietto settimanale"        

            // With Monday as first day, Weekday runs 1 (Monday) to 7 (Sunday), so stepping back
            // dw-1 days lands on Monday; a Thursday gives 4 and moves back 3 days.
            int dw = DateAndTime.DatePart(DateInterval.Weekday, DataInizioTS, FirstDayOfWeek.Monday);
            DataInizioTS = DateAndTime.DateAdd(DateInterval.Day, -dw + 1, DataInizioTS);
            // Dropping the time part makes the key equal to the Monday computed for each trade
            // below, so lookups match.
            DataInizioTS = new DateTime(DataInizioTS.Year, DataInizioTS.Month, DataInizioTS.Day);

            DateTime DataFine = DataFineTS;
            dw = DateAndTime.DatePart(DateInterval.Weekday, DataFineTS, FirstDayOfWeek.Monday);
            DataFine = DateAndTime.DateAdd(DateInterval.Day, -dw + 1, DataFine); // lunedi della settimana in cui finisce il test
            DataFine = new DateTime(DataFine.Year, DataFine.Month, DataFine.Day);

            weeks.Add(DataInizioTS);
            dicoTradesPerWeek.Add(DataInizioTS, new List<Trade>());
            bool execution_controller = false;
            int i_week = 1;
            // Appends Mondays 7 days apart until one reaches or passes the end Monday; since at
            // least one week is appended, the dictionary always holds two or more weeks.
            while (!execution_controller)
            {
                int _i = (i_week - 1);
                var _prev = weeks[_i];
                DateTime next = _prev.AddDays(7);
                weeks.Add(next);
                dicoTradesPerWeek.Add(next, new List<Trade>());
                i_week++;
                execution_controller = DateTime.Compare(next, DataFine) >= 0;
            }

            int trade_count = Trades.Count - 1;
            for (int i = 0; i <= trade_count; i++)
            {
                Trade t = Trades[i];

                // Trades not marked calculated are skipped and count in no week.
                if (t.IsCalculated == true)
                {
                    DateTime dt       = new DateTime(t.EndDate.Year, t.EndDate.Month, t.EndDate.Day);
                    var ddw           = DateAndTime.DatePart(DateInterval.Weekday, dt, FirstDayOfWeek.Monday);
                    var dataInizioTS  = DateAndTime.DateAdd(DateInterval.Day, -ddw + 1, dt); // Calcolo del lunedi della settimana dove finisce il trade
                    var firstDay      = new DateTime(dataInizioTS.Year, dataInizioTS.Month, dataInizioTS.Day);

                    // A trade whose end date falls outside the built weeks has no key here and the
                    // indexer throws.
                    dicoTradesPerWeek[firstDay].Add(t);
                }
            }

            #endregion

            #region "Calcoli"

            foreach (KeyValuePair<DateTime, List<Trade>> kvp in dicoTradesPerWeek)
            {
                List<Trade> trades_Week = kvp.Value;

                double profittotale  = 0;
                double profitwin     = 0;
                double profitloss    = 0;
                double profitfactor  = 0;
                
                List<double> cumprfts = new List<double>();
                List<string> tooltips = new List<string>();

                var trades_count      = trades_Week.Count;
                double winquant       = 0;
                int winnum            = 0;
                var n_trade_count     = trades_count - 1;

                for (int j = 0; j <= n_trade_count; j++)
                {
                    Trade trade = trades_Week[j];
                    profittotale = profittotale + trade.Profit;

                    // A zero-profit trade falls in the else branch and counts as a win.
                    if (trade.Profit < 0)
                    {
                        profitloss = profitloss + trade.Profit;
                    }
                    else
                    {
                        profitwin = profitwin + trade.Profit;
                        winnum = winnum + 1;
                    }

                    // Cumulative profit is taken as stored on the trade, in input order within the
                    // week.
                    cumprfts.Add(trade.CumProfit);
                    tooltips.Add("Data : " + trade.EndDate.ToString() + "\nTrade :" + trade.TradeNum.ToString() + "\nCum Net Profit : " + trade.CumProfit.ToString("N2") + "\n" + "Net Profit : " + trade.Profit.ToString("N2"));
                }

                // Turns the week's profit into a percentage of starting capital, e.g. 250 on 10000
                // gives 2.5; zero capital yields NaN.
                if (_CapitaleIniziale == 0)
                    profittotale = double.NaN;
                else
                    profittotale = profittotale / _CapitaleIniziale * 100;

                // A week with no losing trade has no profit factor; wins 300 and losses -100 give
                // 3.
                if (Math.Abs(profitloss) < double.Epsilon)
                {
                    profitfactor = double.NaN;
                }
                else
                {
                    profitfactor = Math.Abs(profitwin / profitloss);
                }

                // An empty week has no win rate; 3 wins out of 4 trades give 75.
                if (trades_count == 0)
                    winquant = double.NaN;
                else
                    winquant = 100* (winnum / (double)trades_count);
                
                // Recomputed from the parts because profittotale now holds the percentage.
                double profitNet = profitwin + profitloss;
                // Week number uses the Microsoft.VisualBasic default first-week rule, under which
                // the week containing 1 January is week 1.
                WeeklyAnalysisMarketToMarket rt = new WeeklyAnalysisMarketToMarket(kvp.Key.ToString("ddd dd MMM yyyy"), profitNet, profittotale, profitfactor, trades_count, winquant, DateAndTime.DatePart(DateInterval.WeekOfYear, kvp.Key, FirstDayOfWeek.Monday), cumprfts, tooltips); // La prima settimana sarà la numero 1
                _L.Add(rt);
            }
            return _L;

            #endregion
        }
        #endregion
    }
}
