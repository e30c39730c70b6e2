/*
 * Manages the portfolio's trade list: adding trades, removing them by their status, source or
 * what-if flag, finding pending hedging trades, and reordering them by fill time. Every method
 * first creates the trades field if it is null, so each call works on an empty list rather than
 * failing. Any method that changes the list calls ReCalculate afterwards. Except for the sort,
 * each one also sets Changed on the strategy when Strategy is a StrategyContext. Removals made
 * through the Remove methods also raise FireOnRemoveTrade for each trade, while Clear disposes the
 * trades instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;


using DataFeed;
using zalneBex;

namespace galdaLio
{
    /// <summary>
    /// Provides services and holds the details regarding the trades of a portfolio
    /// </summary>
    public partial class TradeList : IDisposable
    {
        #region Interface

        /// <summary>
        /// Adds a trade to the portfolio
        /// </summary>
        /// <param name="t">The trade to be added</param>
        public void AddTrade(Trade t)
        {
            // A null trade is ignored, so it never reaches the list or the event subscription.
            if (t == null) { return; }
            if (trades == null)
            {
                trades = new List<Trade>();
                ZLoggerStack.Instance.Add((object)"Trade list exists.", (Logger)Logger.log_levels.DEBUG);
            }
            else
            {
                // Stops early when the same trade is already present, so a duplicate is neither
                // added twice nor subscribed to OnChanged a second time.
                foreach (IDisposable elem in trades)
                {
                    if (elem is Trade)
                    {
                        if ((elem as Trade) == t)
                        {
                            return;
                        }
                    }
                }
            }
            trades.Add(t);
            // From here on, changes to the trade are reported through OnTradeChanged.
            t.OnChanged += OnTradeChanged;
            ReCalculate();
            if ((Strategy as StrategyContext) != null) { (Strategy as StrategyContext).Changed = true; }
        }

        /// <summary>
        /// Removes all trades from the portfolio
        /// </summary>
        public void Clear()
        {
            if (trades == null)
            {
                trades = new List<Trade>();
                ZLoggerStack.Instance.Add((object)"Trade clear events.", (Logger)Logger.log_levels.DEBUG);
            }
            // Disposes from a copy of the list, so the loop is not broken if disposing a trade
            // alters trades while it runs.
            List<Trade> levels = new List<Trade>(trades);

            foreach (IDisposable elem in levels)
            {
                if (elem is Trade)
                {
                    elem.Dispose();
                }
            }
            // Clear only disposes the trades; unlike the Remove methods, it raises no
            // FireOnRemoveTrade.
            trades.Clear();
            ReCalculate();
            if ((Strategy as StrategyContext) != null) { (Strategy as StrategyContext).Changed = true; }
        }

        /// <summary>
        /// Removes all the pending trades from the list
        /// </summary>
        public void RemoveAllPendingTrades()
        {
            // This local list shadows the field; this.trades is the portfolio list, while trades
            // holds the trades chosen for removal.
            List<Trade> trades = new List<Trade>();
            if (this.trades == null)
            {
                this.trades = new List<Trade>();
                ZLoggerStack.Instance.Add((object)"Trade sort trades.", (Logger)Logger.log_levels.DEBUG);
            }
            foreach (IDisposable elem in this.trades)
            {
                if (((Trade)(object)elem) == null) { continue; }
                if (((elem as Trade).OrderStatus == OrderStatus.PENDING))
                {
                    (trades as List<Trade>).Add((Trade)(object)elem);
                }
            }
            // The break at the end means this loop runs at most once, so it acts as a check that
            // something was found. When nothing is pending, no ReCalculate happens and Changed
            // stays untouched.
            while (trades.Count > 0)
            {
                object strategy = Strategy;

                // Removes from the field while looping over the separate local list, which avoids
                // changing a collection during its own enumeration.
                foreach (var elem in trades)
                {
                    this.trades.Remove(elem as Trade);
                    if (strategy != null)
                    {
                        (strategy as StrategyContext).FireOnRemoveTrade(TradedSecurity, elem as Trade);
                    }
                }
                ReCalculate();
                if (strategy != null)
                {
                    (strategy as StrategyContext).Changed = true;
                }
                break;
            }
        }

        /// <summary>
        /// Removes every trade whose WhatIf flag is true, following the same collect-then-remove
        /// steps and single-pass loop as RemoveAllPendingTrades.
        /// </summary>
        public void RemoveAllWhatIfTrades()
        {
            List<Trade> trades = new List<Trade>();
            if (this.trades == null)
            {
                this.trades = new List<Trade>();
                ZLoggerStack.Instance.Add((object)"Trade sort trades.", (Logger)Logger.log_levels.DEBUG);
            }
            foreach (IDisposable elem in this.trades)
            {
                if (((Trade)(object)elem) == null) { continue; }
                if ((elem as Trade).WhatIf == true)
                {
                    (trades as List<Trade>).Add((Trade)(object)elem);
                }
            }
            while (trades.Count > 0)
            {
                object strategy = Strategy;
                foreach (object trade in trades)
                {
                    this.trades.Remove((Trade)trade);
                    if (strategy != null)
                    {
                        (strategy as StrategyContext).FireOnRemoveTrade(TradedSecurity, (trade as Trade));
                    }
                }
                ReCalculate();
                if (strategy is StrategyContext)
                {
                    (strategy as StrategyContext).Changed = true;
                }
                break;
            }
        }

        /// <summary>
        /// Removes all the hedging and pending trades from the list
        /// </summary>
        /// <param name="withEvents">Set to false to prevent event </param>
        /// <returns>True if any trade was removed since it was found to be hedging based.</returns>
        public bool RemoveHedgingAndPendingTrades(bool withEvents = true)
        {
            // Collects only trades that meet all three tests: their source is HEDGING, their
            // CompletionReason is NONE, and their status is PENDING.
            List<Trade> trades = new List<Trade>();
            if (this.trades == null)
            {
                this.trades = new List<Trade>();
                ZLoggerStack.Instance.Add((object)"Trade rem trades.", (Logger)Logger.log_levels.DEBUG);
            }
            foreach (IDisposable elem in this.trades)
            {
                if (!(elem is Trade)) { continue; }
                if ((elem as Trade).OrderSource == OrderSource.HEDGING)
                {
                    if ((elem as Trade).CompletionReason == CompletionReason.NONE)
                    {
                        if ((elem as Trade).OrderStatus == OrderStatus.PENDING)
                        {
                            trades.Add(elem as Trade);
                        }
                    }
                }
            }
            var strategy = Strategy;

            foreach (var trade in trades)
            {
                // The trades are removed whatever withEvents is; the flag only controls whether
                // FireOnRemoveTrade is raised.
                this.trades.Remove(trade as Trade);
                if ((strategy != null) && (withEvents == true))
                {
                    (strategy as StrategyContext).FireOnRemoveTrade(TradedSecurity, (Trade)trade);
                }
            }
            // With withEvents false, the method returns right after removal, skipping ReCalculate
            // and the Changed flag. The caller only learns whether anything was removed.
            if (withEvents == false)
            {
                return (trades.Count > 0);
            }
            // Runs at most once because of the return inside it. For example, with two pending
            // hedging trades and one filled one, the two are removed and the method returns true;
            // with none, it returns false without recalculating.
            while (trades.Count > 0)
            {
                ReCalculate();

                if ((strategy as StrategyContext) != null)
                {
                    (strategy as StrategyContext).Changed = true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the hedging trades that are still pending
        /// </summary>
        /// <returns>A list of the hedging trades that are pending and not yet completed.</returns>
        public List<Trade> FindHedgingAndPendingTrade()
        {
            if (trades == null)
            {
                trades = new List<Trade>();
                ZLoggerStack.Instance.Add((object)"Trade find trades.", (Logger)Logger.log_levels.DEBUG);
            }
            // Applies the same filter as RemoveHedgingAndPendingTrades but leaves the portfolio
            // unchanged. It returns a new list, which is empty when nothing matches.
            var ret = new List<Trade>();
            foreach (IDisposable elem in trades)
            {
                if (!(elem is Trade)) { continue; }
                if ((elem as Trade).OrderSource == OrderSource.HEDGING)
                {
                    if ((elem as Trade).CompletionReason == CompletionReason.NONE)
                    {
                        if ((elem as Trade).OrderStatus == OrderStatus.PENDING)
                        {
                            ret.Add(elem as Trade);
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Sorts all the trades by their filled date time
        /// </summary>
        public void SortTradesByFilledDateTime()
        {
            if (trades == null)
            {
                trades = new List<Trade>();
                ZLoggerStack.Instance.Add((object)"Trade sort by fill trades.", (Logger)Logger.log_levels.DEBUG);
            }
            // OrderBy is a stable sort, so trades with equal Filled_DateTime keep their previous
            // relative order. The field is replaced with a new list rather than sorted in place.
            trades = trades.OrderBy(x => x.Filled_DateTime).ToList();
            // Only ReCalculate follows the reorder; the strategy's Changed flag is not set here.
            ReCalculate();
        }
        #endregion
    }
}
