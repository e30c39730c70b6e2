/*
 * Removes, finds or reorders trades in this list's Trades2 collection, which every method creates
 * empty when it is null. The removal methods first collect matches into a separate list and then
 * delete them. Each deletion can be reported to the owning Strategy, followed by one ReCalculate
 * and setting the strategy's Changed flag.
 */
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio.Trades
{
    public partial class TradeList : IDisposable
    {
        public void RemoveAllWhatIfTrades()
        {
            if (Trades2 == null)
                Trades2 = new List<Trade>();

            // Matches are gathered first because removing from Trades2 while enumerating it would
            // throw.
            List<Trade> listTrades = new List<Trade>();

            // The type test also skips null entries.
            foreach (var trade in Trades2)
                if (trade is Trade && trade.WhatIf)
                    listTrades.Add(trade);

            if (listTrades.Count > 0)
            {
                var strategyContext = Strategy;

                foreach (var coveringTrade in listTrades)
                {
                    Trades2.Remove(coveringTrade);
                    if (strategyContext != null)
                        strategyContext.FireOnRemoveTrade(Instrument, coveringTrade);
                }


                // ReCalculate runs once after all removals, not once per trade.
                this.ReCalculate();

                if (strategyContext is StrategyContext)
                    strategyContext.Changed = true;
            }
        }

        public bool RemoveHedgingAndPendingTrades(bool withEvents = true)
        {
            if (Trades2 == null)
                Trades2 = new List<Trade>();

            var listTrades = new List<Trade>();

            // A trade counts as pending hedging when its source is HEDGING, it has no completion
            // reason and it has no order status.
            foreach (var trade in Trades2)
                if (trade is Trade && trade.OrderSource == OrderSource.HEDGING && trade.CompletionReason == OrderCompletionReason.NONE && trade.OrderStatus == OrderStatus.NoStatus)
                    listTrades.Add(trade);

            var strategyContext = Strategy;

            foreach (var trade in listTrades)
            {
                Trades2.Remove(trade);
                if (strategyContext is StrategyContext && withEvents)
                    strategyContext.FireOnRemoveTrade(Instrument, trade);
            }

            // With withEvents false, the trades are still removed but no event, ReCalculate or
            // Changed flag follows.
            if (withEvents && listTrades.Count > 0)
            {
                this.ReCalculate();

                if (strategyContext is StrategyContext)
                    strategyContext.Changed = true;
            }

            // True when at least one trade was removed.
            return listTrades.Count > 0;
        }

        public List<Trade> FindHedgingAndPendingTrade()
        {
            if (Trades2 == null)
                Trades2 = new List<Trade>();

            List<Trade> listTrades = new List<Trade>();

            foreach (var trade in Trades2)
                if (trade == null)
                    continue;
                else if (trade.OrderSource == OrderSource.HEDGING && trade.CompletionReason == OrderCompletionReason.NONE && trade.OrderStatus == OrderStatus.NoStatus)
                    listTrades.Add(trade);

            // Same criteria as RemoveHedgingAndPendingTrades, but Trades2 is left unchanged.
            return (listTrades);
        }

        public void SortTradesByFilledDateTime()
        {
            if (Trades2 == null)
                Trades2 = new List<Trade>();

            // OrderBy is a stable sort, so trades with equal FilledDateTime keep their order, and
            // Trades2 now refers to a new list.
            Trades2 = Trades2.OrderBy(x => x.FilledDateTime).ToList();
            this.ReCalculate();
        }
    }
}
