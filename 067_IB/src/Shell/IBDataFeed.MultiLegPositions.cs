/*
 * Looks up pending orders and the open position for a multi-leg symbol by matching its legs
 * against the feed's order map and its per-account portfolio. GetPendingOrders keeps pending
 * orders whose multi-leg request renders to the same string as the selection.
 * GetOpenPositionByMultiLegSymbol divides each leg's held quantity by its ratio and, when all legs
 * share one sign, reports the smallest scaled quantity with that sign. The async variant runs that
 * lookup on a thread-pool task and reports through a callback tagged with the Guid it returns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using IBApi;
using Task = System.Threading.Tasks.Task;

namespace IB
{
    using DataFeed;

    public partial class IBDataFeed : IDataFeed, IBApi.EWrapper
    {
        public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection)
        {
            List<SingleRealMarketOrder> orders = new List<SingleRealMarketOrder>();
            if (m_orderMap == null || Selection == null || Selection.Count < 1)
                return orders;

            // Legs are compared by string form, so two selections match only when ToString renders
            // them identically.
            string selKey = Selection.ToString();
            foreach (KeyValuePair<int, SingleRealMarketOrder> pair in m_orderMap)
            {
                if (pair.Value == null)
                    continue;
                if (!pair.Value.IsPending)
                    continue;

                MultiLegOrderRequest spread = pair.Value.Request as MultiLegOrderRequest;
                if (spread == null)
                    continue;
                if (spread.MultiLeg == null)
                    continue;

                if (spread.MultiLeg.ToString() == selKey)
                    orders.Add(pair.Value);
            }

            return orders;
        }
        public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection)
        {
            if (Selection == null || Selection.Count < 1 || portfolio == null || portfolio.Count < 1)
                return OpenPosition.Empty;

            List<double> qtys = new List<double>();
            HashSet<int> mults = new HashSet<int>();
            double avgPriceSum = 0.0;

            foreach (KeyValuePair<SymbolSelection, double> pair in Selection)
            {
                if (pair.Key == null)
                    continue;

                // A zero or negative ratio fails the whole lookup rather than dividing by it or
                // flipping the leg's sign.
                if (pair.Value <= 0.0)
                    return OpenPosition.Empty;

                int cid = GetContractIdFromSymbol(pair.Key);
                if (cid < 1)
                    return OpenPosition.Empty;

                string account = pair.Key.BrokerOrderParameters?.Account;
                if (string.IsNullOrEmpty(account))
                    return OpenPosition.Empty;

                // Portfolio keys are the account followed directly by the contract id, e.g.
                // account "U1" with contract 42 gives "U142".
                string key = $"{account}{cid}";
                if (!portfolio.TryGetValue(key, out OpenPosition op))
                    op = null;

                if (op == null)
                    return OpenPosition.Empty;

                // Example: ratios 1 and 2 with holdings 3 and 8 give 3 and 4; both are positive,
                // so the result is 3 spreads.
                double q = op.Quantity / pair.Value;
                qtys.Add(q);
                mults.Add(Math.Sign(q));
                // This is a ratio-weighted sum of leg prices, with no division afterwards.
                avgPriceSum += op.AveragePrice * pair.Value;
            }

            // Skipped null legs leave fewer entries than Selection.Count, which rejects the
            // selection.
            if (qtys.Count != Selection.Count)
                return OpenPosition.Empty;

            // Legs with differing signs, or a mix of zero and nonzero holdings, form no single
            // spread position.
            if (mults.Count != 1)
                return OpenPosition.Empty;

            int mult = mults.FirstOrDefault();
            if (mult == 0)
                return OpenPosition.Empty;

            if (mult == int.MinValue)
                return OpenPosition.Empty;

            if (mult == int.MaxValue)
                return OpenPosition.Empty;

            double qty = mult * qtys.Select(x => Math.Abs(x)).Min();
            return new OpenPosition { Quantity = qty, AveragePrice = avgPriceSum };
        }

        public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            // The id is returned before the lookup runs so callers can match the later callback to
            // this request.
            Guid id = Guid.NewGuid();
            void Task_()
            {
                OpenPosition op = GetOpenPositionByMultiLegSymbol(Selection);
                // The callback fires on a thread-pool thread; with no callback the result is
                // discarded.
                onCompleted?.Invoke(this, id, op);
            }

            Task.Run(new Action(Task_));
            return id;
        }
    }
}
