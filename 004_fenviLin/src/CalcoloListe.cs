/*
 * Builds statistics on runs of consecutive losing trades, grouped by run length, from trades in
 * their given order; the rolling-period methods each return a new empty list. The loss method
 * marks each trade with a profit below zero as a loss and records the running length of the
 * current losing run. It then finds where each run ends and adds the run's total loss, and the
 * next trade's profit, to the group for that length. A final pass turns these totals into per-run
 * averages and into percentages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace fenviLin
{
    public partial class CalcoloListe
    {
        public CalcoloListe()
        {
        }

        #region "Rolling Period Market To Market"
        /// <summary>
        /// Returns a new empty list whatever dates, trades or capital are passed.
        /// </summary>
        public static List<TradingObjects.DailyRollingPeriodAnalysisMarketToMarket> CalcolaLista_DailyRollingAnalisys(
        DateTime DataInizialeTS, DateTime DataFinaleTS, List<TradingObjects.Trade> Trades, double _CapitaleIniziale)
        {
            return new List<TradingObjects.DailyRollingPeriodAnalysisMarketToMarket>();
        }

        //Annual Stats
        public static List<TradingObjects.AnnualRollingPeriodAnalysisMarketToMarket> CalcolaLista_AnnualRollingAnalisys()
        {
            return new List<TradingObjects.AnnualRollingPeriodAnalysisMarketToMarket>();
        }

        //Monthly Stats
        public static List<TradingObjects.Monthly_RollingPeriodAnalysis_MarketToMarket> CalcolaLista_MonthlyRollingAnalisys()
        {
            return new List<TradingObjects.Monthly_RollingPeriodAnalysis_MarketToMarket>();
        }

        //Weekly Stats
        public static List<TradingObjects.WeeklyRollingPeriodAnalysisMarketToMarket> CalcolaLista_WeeklyRollingPeriodAnalisys()
        {
            return new List<TradingObjects.WeeklyRollingPeriodAnalysisMarketToMarket>();
        }

        /// <summary>
        /// Each run counts once, in the group of its full length, so three losses in a row add to
        /// length 3 only. Example: profits -5, -3, 4, -2 give run lengths 1, 2, 0, 1; length 2 gets
        /// one run with loss -8 and next-trade gain 4, and length 1 gets the trailing run with loss
        /// -2 and gain 0.
        /// </summary>
        public static List<TradingObjects.ConsecutiveLosingSeriesData> CalcolaLista_WinLossAnalysis_Loss(List<TradingObjects.Trade> Tades)
        {
            if (Tades.Count == 0)
                return new List<TradingObjects.ConsecutiveLosingSeriesData>();
            //convert bool to 1 or 0
            List<bool> tempwins = new List<bool>(Tades.Count);
            // Entry i is the length of the losing run ending at trade i, or 0 when trade i is not
            // a loss; trade 0 seeds it.
            List<int> StreakWinsLosses = new List<int>(Tades.Count);
            tempwins.Add(Tades[0].Profit < 0 ? true : false);
            StreakWinsLosses.Add(Convert.ToInt32(tempwins[0] ? 1 : 0));
            // loopTo is the index, running from 1 to the last trade; a loss extends the previous
            // length by one and any other trade resets it to 0.
            for (int i = Tades.Count - 1, loopTo = 1; loopTo <= i; loopTo++)
            {
                tempwins.Add(Tades[loopTo].Profit < 0 ? true : false);
                if (tempwins[loopTo])
                {
                    StreakWinsLosses.Add(StreakWinsLosses[loopTo - 1] + 1);
                }
                else
                {
                    StreakWinsLosses.Add(0);
                }
            }

            //se il numero massimo di perdite nessuno è 0
            if (StreakWinsLosses.Max() == 0)
                return new List<TradingObjects.ConsecutiveLosingSeriesData>();

            // There is one entry per run length from 1 to the longest run; index k-1 holds runs of
            // length k, and both money lists use the same indexing.
            List<TradingObjects.ConsecutiveLosingSeriesData> wll = new List<TradingObjects.ConsecutiveLosingSeriesData>(StreakWinsLosses.Max());
            List<double> wll1MoneyTotLossSerie = new List<double>(StreakWinsLosses.Max());
            List<double> wll1MoneyTotGainsAfterSerie = new List<double>(StreakWinsLosses.Max());
            wll1MoneyTotLossSerie = (List<double>)Tools.InizializzaVettore(wll1MoneyTotLossSerie, 0.0, StreakWinsLosses.Max());
            wll1MoneyTotGainsAfterSerie = new List<double>(StreakWinsLosses.Max());
            wll1MoneyTotGainsAfterSerie = (List<double>)Tools.InizializzaVettore(wll1MoneyTotGainsAfterSerie, 0.0, StreakWinsLosses.Max());
            int i2 = StreakWinsLosses.Max() - 1;
            for (int InitContSeriesLine = 0, loopTo1 = i2; InitContSeriesLine <= loopTo1; InitContSeriesLine++)
            {
                int k = InitContSeriesLine + 1;
                var tempITEM2 = new TradingObjects.ConsecutiveLosingSeriesData { ConsecutiveLosers = k };
                wll.Add(tempITEM2);
            }

            // A single trade that gets here is a loss, so it forms one run of length 1 with no
            // following trade.
            if (Tades.Count == 1)
            {
                if (!tempwins[0])
                {
                    return new List<TradingObjects.ConsecutiveLosingSeriesData>();
                }

                wll[0].NumOfSeries = 1;
                wll[0].AverageLossSeries = Tades[0].Profit;
                wll[0].AverageGainNextTrade = 0;
                return wll;
            }

            int jj = Tades.Count - 1;
            for (int i1 = 1, loopTo2 = jj; i1 <= loopTo2; i1++)
            {
                // A run ends at i1 when trade i1 is not a loss but the previous trade closed a
                // run; its length L is StreakWinsLosses[i1 - 1] and it covers trades i1 - L
                // through i1 - 1.
                if (StreakWinsLosses[i1] == 0 && StreakWinsLosses[i1 - 1] != 0)
                {
                    wll[StreakWinsLosses[i1 - 1] - 1].NumOfSeries = wll[StreakWinsLosses[i1 - 1] - 1].NumOfSeries + 1;

                    // Quanto ho perso in quella serie di trade perdenti
                    var XX = i1 - StreakWinsLosses[i1 - 1];
                    var z = i1 - 1;
                    var x = XX;
                    while (x <= z)
                    {
                        wll1MoneyTotLossSerie[StreakWinsLosses[i1 - 1] - 1] = wll1MoneyTotLossSerie[StreakWinsLosses[i1 - 1] - 1] + Tades[x].Profit;
                        x = x + 1;
                    }

                    // Trade i1 is the first trade after the run, so its profit is the gain that
                    // followed the run.
                    var tmp1 = Tades[i1].Profit;
                    //Quanto ho guadagnato Subito dopo della questa serie
                    wll1MoneyTotGainsAfterSerie[StreakWinsLosses[i1 - 1] - 1] = wll1MoneyTotGainsAfterSerie[StreakWinsLosses[i1 - 1] - 1] + tmp1;
                }
            }

            // A run still open at the last trade never meets the end test above, so it is counted
            // here, with its losses but no following gain.
            if (StreakWinsLosses[StreakWinsLosses.Count - 1] >= 1)
            {
                wll[StreakWinsLosses[StreakWinsLosses.Count - 1] - 1].NumOfSeries = wll[StreakWinsLosses[StreakWinsLosses.Count - 1] - 1].NumOfSeries + 1;
                //Sommo l'ultimo
                var d = StreakWinsLosses.Count - StreakWinsLosses[StreakWinsLosses.Count - 1];
                var z = StreakWinsLosses.Count - 1;
                var k4 = d;
                while (k4 <= z)
                {
                    wll1MoneyTotLossSerie[StreakWinsLosses[StreakWinsLosses.Count - 1] - 1] = wll1MoneyTotLossSerie[StreakWinsLosses[StreakWinsLosses.Count - 1] - 1] + Tades[k4].Profit;
                    k4 = k4 + 1;
                }
            }

            //Conta quante volte compare la serie e con numofseries li divido
            //metto avarageloss in cash
            //SETUP STATISTICHE SERIE
            for (int i8 = 0, loopTo3 = wll.Count - 1; i8 <= loopTo3; i8++)
            {
                // Lengths with no runs keep averages of 0, avoiding division by zero.
                if (wll[i8].NumOfSeries == 0)
                {
                    wll[i8].AverageLossSeries = 0;
                    wll[i8].AverageGainNextTrade = 0;
                }
                else
                {
                    wll[i8].AverageLossSeries = wll1MoneyTotLossSerie[i8] / wll[i8].NumOfSeries;
                    wll[i8].AverageGainNextTrade = wll1MoneyTotGainsAfterSerie[i8] / wll[i8].NumOfSeries;
                }
            }

            // xx is at least 1, since getting here needs at least one run.
            var xx = wll.Max(s => s.NumOfSeries);
            // loopTo4 walks every entry, expressing its run count relative to the count of the
            // most frequent length.
            for (int i3 = wll.Count - 1, loopTo4 = 0; loopTo4 <= i3; loopTo4++)
                wll[loopTo4].PercNumOfSeries = wll[loopTo4].NumOfSeries / xx * 100;

            return wll;
        }
        #endregion
    }
}
