/*
 * Builds a per-year summary of a list of trades: the trades overlapping the chosen year, their net
 * profit, winning profit as a share of starting capital, profit factor, share of winning trades,
 * and the running cumulative-profit series with a text label for each point. The two methods
 * differ only in the label they pass to AnnualAnalysisMarketToMarket ("CumPerf" or "Trades") and
 * in the tolerance that marks a trade as losing. Neither keeps state, so they can be called in any
 * order.
 */
using fenviLin.TradingObjects;
using Itenso.TimePeriod;
using System;
using System.Collections.Generic;
using System.Linq;
using fenviLin;

namespace fenviLin
{
        public partial class     CalcoloListe
        {
        
            /// <summary>
            /// Returns NaN for any ratio whose divisor is zero instead of throwing, so an empty
            /// year or zero capital still yields a result object.
            /// </summary>
            private static AnnualAnalysisMarketToMarket calcolaPeriodSummaryMarket2Market(DateTime yearOfAnalysis,
                                                                                             List<Trade> tradesRunDirectionIN,
                                                                                             double capitaleInizialeIN)
            {

                DateTime utcDateTimeInibitionStartDate;
                double percentProvedutiWinTrades;


                utcDateTimeInibitionStartDate = new DateTime(yearOfAnalysis.Year, 1, 1);

                List<Trade> tradList;
                // A trade is kept when its start year is at or before yearOfAnalysis and its end
                // year at or after it, so trades that span the year boundary count. With
                // 2023-01-01 as input, a trade from 2022-11 to 2023-02 and one from 2023-03 to
                // 2023-05 both qualify.
                tradList = tradesRunDirectionIN.Where(d => (yearOfAnalysis >= new DateTime(d.StartDate.Year, 1, 1))
                                                       & (yearOfAnalysis <= new DateTime(d.EndDate.Year, 1, 1))).ToList<Trade>();

                if (capitaleInizialeIN == 0)
                {
                    percentProvedutiWinTrades = double.NaN;
                }
                else
                {
                    // Only positive profits are summed, so losers do not reduce this figure. For
                    // example, winners of 300 and 200 on capital 10000 give 5.
                    percentProvedutiWinTrades = (tradList.Sum(item => (item.Profit  > 0 ? item.Profit : 0))) / capitaleInizialeIN * 100;

                }

            // GROSS TOT PROFIT

              double grossLossTemp = tradList.Where(item => item.Profit < -0.001).Sum(item => item.Profit);
              double grossProfitTemp = tradList.Where(item => item.Profit > 0).Sum(item => item.Profit); 

            // The loss side only counts profits below -0.001. A trade between -0.001 and zero is
            // therefore left out of both gross loss and gross profit, and so out of totProfit too.
            double grossLossProfitTemp;
                  if (Math.Abs(grossLossTemp ) < Double.Epsilon)
                    {
                        grossLossProfitTemp = double.NaN;
                    }
                    else
                    {
                        // Winners of 300 against losses of -150 give a profit factor of 2. With no
                        // losing trades the result is NaN, not infinity.
                        grossLossProfitTemp = Math.Abs(grossProfitTemp / grossLossTemp); // PROFIT FACTOR
                    }

                    int netTotalTradesTemp;

                    netTotalTradesTemp = tradList.Count;

                    double insuccessi;
                    if (netTotalTradesTemp == 0)
                    {
                        insuccessi = double.NaN;
                    }
                    else
                    {
                        // This counts trades with positive profit, so the value is the percentage
                        // of winning trades. For example, 3 of 4 gives 75.
                        insuccessi = (tradList.Where(item => item.Profit > 0).Count() / ((double)netTotalTradesTemp)) * 100;
                    }

                    double totProfit;
                    totProfit = grossProfitTemp + grossLossTemp;

                    // SERIE CUMULATIVA DEI PROFIT E LE RISPETTIVE DATE
                    List<double> arrIntCumProfitTemp;
                    List<string> arrDateCumProfitTemp;
                    arrIntCumProfitTemp = new List<double>();
                    arrDateCumProfitTemp = new List<string>();

                    // Points keep the order of tradesRunDirectionIN. The series is only
                    // chronological if the caller passes trades sorted by time.
                    for (int i = 0; i <= tradList.Count - 1; i++)
                    {
                        Trade tt = tradList[i];
                        arrIntCumProfitTemp.Add(tt.CumProfit);
                        // The label joins the end date, trade number, cumulative profit and profit
                        // with underscores. DateTime and double ToString follow the current
                        // culture, so the text differs between locales.
                        arrDateCumProfitTemp.Add(tt.EndDate.ToString() + "_" + "Trade" + "#" + tt.TradeNum +"_CumPnL_"+ (tt.CumProfit.ToString()) + "_Profit_"+ (tt.Profit.ToString()) );
                    }

                    return new AnnualAnalysisMarketToMarket("CumPerf", totProfit, percentProvedutiWinTrades, grossLossProfitTemp, netTotalTradesTemp,
                                                            insuccessi, arrIntCumProfitTemp, arrDateCumProfitTemp);
               

         
            }

            /// <summary>
            /// Produces the same figures as calcolaPeriodSummaryMarket2Market for the same inputs,
            /// apart from the "Trades" label and the slightly tighter loss tolerance.
            /// </summary>
            private static AnnualAnalysisMarketToMarket calcolaYealyAnalyMarket2Market(DateTime yearOfAnalysis,
                                                                                             List<Trade> tradesRunDirectionIN,
                                                                                             double capitaleInizialeIN)
            {

                DateTime  dtStartDateAnalysis;
                double    poercTradesWins;


                // The year before yearOfAnalysis, same month and day. A 29 February input maps
                // to 28 February, because the prior year has no such day.
                dtStartDateAnalysis = yearOfAnalysis.Date.AddYears(-1);

                List<Trade> tradList;
                // Uses the same year-overlap rule as calcolaPeriodSummaryMarket2Market, so both
                // methods see the same trades for a given year.
                tradList = tradesRunDirectionIN.Where(d => (yearOfAnalysis >= new DateTime(d.StartDate.Year, 1, 1))
                                                       & (yearOfAnalysis <= new DateTime(d.EndDate.Year, 1, 1))).ToList<Trade>();

                if (capitaleInizialeIN == 0)
                {
                    poercTradesWins = double.NaN;
                }
                else
                {
                    poercTradesWins = (tradList.Sum(item => (item.Profit > 0 ? item.Profit : 0))) / capitaleInizialeIN * 100;

                }

                double totProfitTradesTemp;
                // The loss tolerance here is -0.0001. A trade at -0.0005 counts as a loss in this
                // method but is ignored in calcolaPeriodSummaryMarket2Market.
                totProfitTradesTemp = tradList.Where(item => item.Profit < -0.0001).Sum(item => item.Profit);

                double profitTotNetTradesTemp;

                profitTotNetTradesTemp = tradList.Where(item => item.Profit > 0).Sum(item => item.Profit);

                    double prtofitFactorTemp;
                    // With no trade below the tolerance the profit factor is NaN, as in the other
                    // method.
                    if (Math.Abs(totProfitTradesTemp) < double.Epsilon)
                    {
                        prtofitFactorTemp = double.NaN;
                    }
                    else
                    {
                        prtofitFactorTemp = Math.Abs(profitTotNetTradesTemp / totProfitTradesTemp); // PROFIT FACTOR
                    }

                    int matiTotalTradesTemp;

                    matiTotalTradesTemp = tradList.Count;

                    double insuccessi;
                    if (matiTotalTradesTemp == 0)
                    {
                        insuccessi = double.NaN;
                    }
                    else
                    {
                        insuccessi = (tradList.Where(item => item.Profit > 0).Count() / ((double)matiTotalTradesTemp)) * 100;
                    }

                    double totProfit;
                    // The net profit is winners plus losers under this method's tolerance, so it
                    // can differ slightly from the other method's total for the same trades.
                    totProfit = profitTotNetTradesTemp + totProfitTradesTemp;

                    // SERIE CUMULATIVA DEI PROFIT E LE RISPETTIVE DATE
                    List<double> arrIntCumProfitTemp;
                    List<string> arrDateCumProfitTemp;
                    arrIntCumProfitTemp = new List<double>();
                    arrDateCumProfitTemp = new List<string>();

                    for (int i = 0; i <= tradList.Count - 1; i++)
                    {
                        Trade tt = tradList[i];
                        arrIntCumProfitTemp.Add(tt.CumProfit);
                        arrDateCumProfitTemp.Add(tt.EndDate.ToString() + "_" + "Trade" + "#" + tt.TradeNum + "_CumPnL_" + (tt.CumProfit.ToString()) + "_Profit_" + (tt.Profit.ToString()));
                    }

                    return new AnnualAnalysisMarketToMarket("Trades", totProfit, poercTradesWins, prtofitFactorTemp, matiTotalTradesTemp,
                                                            insuccessi, arrIntCumProfitTemp, arrDateCumProfitTemp);
               

         
            }

    }

}
