/*
 * Collects one day's realized income from dividends and trades, the broker costs against it, and
 * the records behind them. SumWith folds another item into this one, and Total nets costs out of
 * the income.
 */
using renlaVel;
using System.Collections.Generic;

namespace galdaLio
{
    public class DailyRealizedItem
    {
        private double _brokerCosts;
        private readonly HashSet<DailyRealizedDividend> _devidends;
        private RealizedState _income;

        public double RealizedFromDividends { get => _income.realizedDividends; set => _income.realizedDividends = value; }
        public double RealizedFromTrades { get => _income.realizedTrades; set => _income.realizedTrades = value; }
        public double BrokerCosts { get => _brokerCosts; set => _brokerCosts = value; }
        public double Total
        {
            get
            {
                // For example, dividends 12, trades 30 and costs 2 give 40.
                return RealizedFromDividends + RealizedFromTrades - BrokerCosts;
            }
        }
        public HashSet<DailyRealizedTrade> Trades { get => _income.realizedTrade; }

        public HashSet<DailyRealizedDividend> Dividends { get => _devidends; }
        /// <summary>
        /// Creates both record sets, the trade one inside the income state, so Trades and Dividends
        /// start empty, not null.
        /// </summary>
        public DailyRealizedItem()
        {
            _income = new RealizedState();
            _income.realizedTrade = new HashSet<DailyRealizedTrade>();
            _devidends = new HashSet<DailyRealizedDividend>();
        }

        public void SumWith(DailyRealizedItem rhs)
        {
            if(rhs == null) { return; }
            // Only positive amounts are added: a rhs trade result of -5 leaves RealizedFromTrades
            // as it was.
            if (rhs.RealizedFromDividends > 0) { RealizedFromDividends += rhs.RealizedFromDividends; }
            if (rhs.RealizedFromTrades > 0) { RealizedFromTrades += rhs.RealizedFromTrades; }
            if (rhs.BrokerCosts > 0) { BrokerCosts += rhs.BrokerCosts; }
            if(rhs.Trades != null)
            {
                foreach (var item in rhs.Trades)
                {
                    // Null records are skipped, and records equal to one already held are dropped
                    // by the set.
                    if (item != null) { Trades.Add(item as DailyRealizedTrade); }
                }
            }
            if (rhs.Dividends != null)
            {
                foreach (var item in rhs.Dividends)
                {
                    if (item != null) { Dividends.Add(item as DailyRealizedDividend); }
                }
            }
        }
    }
}
