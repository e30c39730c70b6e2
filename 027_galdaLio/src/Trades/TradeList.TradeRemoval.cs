/*
 * Manages which trades this partial TradeList holds in Trades2. It finds trades by ObjectID, adds,
 * removes and clears them, and copies the incomplete ones into a caller's list, with optional
 * repricing from the instrument. Every method that finds Trades2 null creates it, except
 * GetAllPendingTrades, which then just sees no trades. AddTrade subscribes HandleTradeRemoved to a
 * trade's OnChanged, and both RemoveTrade overloads unsubscribe it. Membership changes call
 * ReCalculate and set Changed when Strategy is a StrategyContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using zalneBex;
using beeUI;
using calneVo;
using beeNetwork;
using galdaLio;
using galdaLio.Resources;
using beeTheoreticals;
using renlaVel;

namespace galdaLio.Trades
{
    // a list of trades that are connected to a security
	public partial class TradeList : IDisposable
	{	
        /// <summary>
        /// Appends each non-null trade of this list whose IsComplete is false to the caller's list,
        /// and does nothing for a null list. With clearList false, existing entries stay and the
        /// new ones follow them.
        /// </summary>
        public virtual void GetAllPendingTrades(ref List<Trade> trades, bool clearList = false, bool changePrices = false)
        {
            if ( trades == null) return;
            // The snapshot keeps the membership test and the final loop on the same set of trades,
            // independent of what happens to the caller's list.
            List<Trade> tradesToProcess = new List<Trade>();

            if (Trades2 != null) 
            {
                tradesToProcess.AddRange(Trades2);
            }

            if (clearList) 
            {
                // Unhooks HandleTradeRemoved from the trades in the caller's list that this list no
                // longer holds before it is cleared.
                foreach (object itm in trades) 
                { // remove the events of the trades we're going to remove from the input list to prevent interference
                    if (itm is Trade && !tradesToProcess.Contains((Trade)itm))
                        ((Trade)itm).OnChanged -= new EventHandler<EventArgs>(HandleTradeRemoved);
                }
                trades.Clear();
            }

            // f becomes true only when changePrices is set and both Strategy and Instrument exist;
            // otherwise trades are added unchanged. tt and price are shared by every repriced
            // trade.
            bool f = false;
            TradeLimitPrice tt = TradeLimitPrice.BID_ASK;
            double price = 0;
            if (changePrices) 
            {
                if (Strategy != null)
                {
                    if (Instrument != null)
                    {
                        f = true;
                        //How are the prices we show and we aim to use/override set?
                        switch (Instrument.ProfitLossPriceType)
                        {
                            //Bid
                            case ProfitLossPrice.BID: tt = TradeLimitPrice.LIMIT_PRICE; price = Instrument.Bid; break;
                            //Ask
                            case ProfitLossPrice.ASK: tt = TradeLimitPrice.LIMIT_PRICE; price = Instrument.Ask; break;
                            //Last
                            case ProfitLossPrice.LAST: tt = TradeLimitPrice.LIMIT_PRICE; price = Instrument.Last; break;
                            //Mid-market
                            case ProfitLossPrice.MEDIAN: tt = TradeLimitPrice.SPLIT; break;
                            //OTC
                            case ProfitLossPrice.MARKET: tt = TradeLimitPrice.MARKET; break;
                            //Prev Settle
                            case ProfitLossPrice.PREV_SETTLE: tt = TradeLimitPrice.BID_ASK; break;
                            //No price override
                            case ProfitLossPrice.NONE: tt = TradeLimitPrice.BID_ASK; break;
                        }
                    }
                }
            }

            foreach (Trade itm in tradesToProcess) 
            {
                if (itm == null)
                    continue;
                if (itm.IsComplete())
                    continue;
                if (f)
                {
                    itm.LimitPrice = tt;
                    // Events are off only around SetRequestPrice and are re-enabled right after.
                    // LimitPrice is assigned while they are still on.
                    itm.EventsEnabled = false;
                    itm.SetRequestPrice(price);
                    itm.EventsEnabled = true;
                }
                trades.Add(itm);
            }
        }

        //FindTrade
        public Trade FindTrade(Guid ID) 
        {
            // Linear search: the first trade whose ObjectID equals ID is returned, or null if none
            // matches.
            if (Trades2 == null)
            {
                Trades2 = new List<Trade>();
                Logger.Main.Debug("FindTrade: find trade count:");
            }
            foreach (object itm in Trades2)
                if (itm is Trade && ((Trade)itm).ObjectID == ID)
                    return itm as Trade;
            return null;
        }

        public Trade RemoveTrade(Guid id) 
        {
            // Returns the removed trade, or null for an unknown ID. The overload is called with
            // events on, so RaiseRemoveTrade runs and Changed is set. Detaching the handler a
            // second time there has no effect.
            object obj = FindTrade(id);
            if (obj == null)
                return null;
            ((Trade)obj).OnChanged -= new EventHandler<EventArgs>(HandleTradeRemoved);
            RemoveTrade(obj as Trade);
            return (Trade)obj;
        }

        //RemoveTrade
        public void RemoveTrade(Trade t, bool withEvents = true) 
        {
            if (Trades2 == null)
            {
                Trades2 = new List<Trade>();
                Logger.Main.Debug("create trades");
            }
            // Contains and Remove use List's default equality, unlike AddTrade's reference check.
            // A trade that is not present returns without recalculating.
            if (!Trades2.Contains(t))
                return;
            t.OnChanged -= new EventHandler<EventArgs>(HandleTradeRemoved);
            Trades2.Remove(t);
            ReCalculate();
            // ReCalculate always runs; withEvents false only suppresses RaiseRemoveTrade and the
            // Changed flag.
            if (withEvents)
            {
                RaiseRemoveTrade(t);
                object obj = Strategy;
                if (obj is StrategyContext)
                    ((StrategyContext)obj).Changed = true;
            }
        }

		//AddTrades
		public void AddTrade(Trade t)
		{
            if (t == null ) 
			    return;

			if (Trades2 == null)
			{
			    Trades2 = new List<Trade>();
			    Logger.Main.Debug("create trades");
			}
            //if it's already added just leave
            foreach (object obj in Trades2)
                if (obj is Trade && ReferenceEquals((obj as Trade), t))
                    return;
            Trades2.Add(t);
            t.OnChanged += new EventHandler<EventArgs>(HandleTradeRemoved);
			ReCalculate();
            object obj2 = Strategy;
            if (obj2 is StrategyContext)
                ((StrategyContext)obj2).Changed = true;
		}
		
		//Clear
		public void Clear()
		{
            if (Trades2 == null) 		
                Trades2 = new List<Trade>();
            Logger.Main.Debug(String.Format("clear trades:{0}", Trades2.Count));
            // Trades are disposed from a copy, so the loop does not depend on Trades2 staying
            // unchanged during each Dispose. No handler is detached and no per-trade remove event
            // is raised.
            List<Trade> l = new List<Trade>(Trades2);
            foreach (object itm in l) 
            {
                if (itm != null)
                    (itm as Trade).Dispose();
            }
            Trades2.Clear();
            ReCalculate();
            object obj = Strategy;
            if (obj is StrategyContext) 
                ((StrategyContext)obj).Changed = true;
		}

        public void RemoveAllPendingTrades()
        {
            // Filled trades are gathered first and removed afterwards, because Trades2 cannot be
            // modified while it is being enumerated.
            List<Trade> l = new List<Trade>();
            if (Trades2 != null)
            {
                foreach (object itm in Trades2)
                {
                    if (itm is Trade)
                        if ((itm as Trade).OrderStatus == OrderStatus.Filled)
                            l.Add(itm as Trade);
                }
            }
            else
            {
                Trades2 = new List<Trade>();
                Logger.Main.Debug("create trades");
            }
            // When nothing matched, neither ReCalculate nor Changed runs. Otherwise each trade is
            // reported through FireOnRemoveTrade with Instrument, and a single ReCalculate follows
            // the whole batch.
            if (l.Count > 0)
            {
                object obj = Strategy;
                foreach (object itm in l)
                {
                    Trades2.Remove(itm as Trade);
                    if (obj is StrategyContext)
                        (obj as StrategyContext).FireOnRemoveTrade(Instrument, itm as Trade);
                };
                ReCalculate();
                if (obj is StrategyContext)
                    ((StrategyContext)obj).Changed = true;
            }
        }
    }
}
