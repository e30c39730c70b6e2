// Members of CalcoloListe its callers use and the source does not hold: the elapsed-time step,
// the two summary rows of the annual table and the number formats of the monthly table (the
// yearly rows in CalcoloListe.AnnualAnalysis.cs write the same values with "n0").
using System;
using System.Collections.Generic;
using System.Linq;
using fenviLin.TradingObjects;

namespace fenviLin
{
    public partial class CalcoloListe
    {
        private const string CumProfitFormat = "n0";
        private const string ProfitFormat = "n0";
        private const string PeriodKeyFormat = "yyyy-MM";

        internal static TimeSpan fn_TempoTrascorso(ref DateTime DataUscita, DateTime DataEntrata) => DataUscita - DataEntrata;

        // summary row 1: the whole period (all calculated trades up to the end date)
        private static AnnualAnalysisMarketToMarket CalcolaRiepilogo_Annual_Analysis_1(DateTime DataFinaleTS, List<Trade> Trades, double _CapitaleIniziale)
            => Riepilogo(Trades.Where(t => t.IsCalculated && t.EndDate <= DataFinaleTS).ToList(), _CapitaleIniziale, 1);

        // summary row 2: the same figures as an average per year of the period
        private static AnnualAnalysisMarketToMarket CalcolaRiepilogo_Annual_Analysis_2(DateTime DataFinaleTS, List<Trade> Trades, double _CapitaleIniziale)
        {
            var trades = Trades.Where(t => t.IsCalculated && t.EndDate <= DataFinaleTS).ToList();
            int anni = trades.Count == 0 ? 1 : DataFinaleTS.Year - trades.Min(t => t.EndDate).Year + 1;
            return Riepilogo(trades, _CapitaleIniziale, anni);
        }

        private static AnnualAnalysisMarketToMarket Riepilogo(List<Trade> trades, double capitale, int anni)
        {
            double profitto = trades.Where(t => t.Profit >= 0.0).Sum(t => t.Profit);
            double perdita = trades.Where(t => t.Profit < 0.0).Sum(t => t.Profit);
            double netto = profitto + perdita;
            double rendimento = capitale != 0.0 ? netto / capitale * 100.0 : double.NaN;
            double profitFactor = Math.Abs(perdita) < double.Epsilon ? double.NaN : Math.Abs(profitto / perdita);
            double percVincenti = trades.Count != 0 ? (double)trades.Count(t => t.Profit >= 0.0) / trades.Count * 100.0 : double.NaN;
            return new AnnualAnalysisMarketToMarket("", netto / anni, rendimento / anni, profitFactor, (double)trades.Count / anni, percVincenti,
                trades.Select(t => t.CumProfit).ToList(), new List<string>());
        }
    }
}
