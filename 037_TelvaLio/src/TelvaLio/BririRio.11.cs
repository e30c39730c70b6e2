/*
 * Implements the tick-size and subscription members of the data feed on BririRio. GetMinTick first
 * asks the symbol for its tick size. If that gives nothing, it falls back to instrument data in
 * InstrumentCache, starting a one-time background request when that data is absent, and copies the
 * cached tick steps into the symbol. GetNextTick, GetPrevTick and RoundTick all build on
 * GetMinTick, and quote and depth subscriptions both go through MarketDataFeed.
 */
using calneVo;
using DataFeed;
using historicdata;
using Newtonsoft.Json;
using OrderEntry;
using SymbolManagerConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        public double GetMinTick(SymbolSelection symbol, double price)
        {
            // The negated comparison also catches NaN, so a NaN price gets the 0.001 default too.
            if (!(price > 0.0) || symbol == null)
                return 0.001;

            double price1 = symbol.GetMinTick(price);
            if (price1 > 0.0)
                return price1;

            if (string.IsNullOrEmpty(symbol.LocalSymbol))
                return symbol.GetMinTick(price);

            if (!InstrumentCache.TryGetValue(symbol.LocalSymbol, out var value))
                value = null;

            // ActiveSymbols marks symbols already requested, so each symbol starts at most one
            // background tick-size request.
            if (value == null && !ActiveSymbols.Contains(symbol.LocalSymbol))
            {
                ActiveSymbols.Add(symbol.LocalSymbol);
                _ = Task.Factory.StartNew(() => HistoryRequestor.RequestForInstrumentTickSizeStep(symbol.LocalSymbol), TaskCreationOptions.LongRunning);
            }

            // Until the request fills the cache, the symbol's own answer is returned unchanged.
            if (value == null)
                return symbol.GetMinTick(price);

            if (value.tickSizeCollection != null && value.tickSizeCollection.tickSizes != null && value.tickSizeCollection.tickSizes.Length != 0)
            {
                // The map is keyed by each step's lower price bound, and SortedDictionary.Add
                // throws if two steps share the same from value.
                var intervals = new SortedDictionary<double, double>();
                foreach (var step in value.tickSizeCollection.tickSizes)
                {
                    if (step is null)
                        continue;

                    if (step.from.HasValue && step.size.HasValue)
                    {
                        intervals.Add(step.from.Value, step.size.Value);
                    }
                }

                symbol.SetTicksMap(intervals);

                price1 = symbol.GetMinTick(price);
                if (price1 > 0.0)
                    return price1;
            }

            // This is the fallback when there are no usable steps, for example priceDecimals 2
            // gives 0.01, and a missing value gives 1.
            return Math.Pow(10.0, -(value.priceDecimals ?? 0));
        }

        public double GetNextTick(SymbolSelection selection, double price)
        {
            if (price <= 0.0 || selection == null)
                return price;

            // The tick size is looked up per price, so stepping can follow a tick map whose size
            // changes across price bands.
            return SymbolManagerConnector.Connection.GetNextTick(x => GetMinTick(selection, x), price);
        }

        public double GetPrevTick(SymbolSelection selection, double price)
        {
            if (price <= 0.0 || selection == null)
                return price;

            return SymbolManagerConnector.Connection.GetPrevTick(x => GetMinTick(selection, x), price);
        }

        public int GetSubscribedCount() => MarketDataFeed.SubscriptionCount();

        public void QuoteRequest(SymbolSelection Selection)
        {
        }

        public double RoundTick(SymbolSelection symbol, double price)
        {
            if (price <= 0.0 || symbol == null)
                return price;

            // The tick size comes from the unrounded price.
            double minTick = GetMinTick(symbol, price);
            return price.RoundTick(minTick);
        }

        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume, bool withCache, OnSubscriptionCompletedDelegate onComplete = null)
        {
            MarketDataFeed.Subscribe(Selection, onComplete);
            // Listeners get the subscription count as it is after this subscription.
            this.OnQuotesSubscribed(GetSubscribedCount());
        }

        public void SubscribeMarketDepth(SymbolSelection Selection, int numRows, OnSubscriptionCompletedDelegate onComplete = null)
        {
            // Depth uses the same MarketDataFeed subscription as quotes, and numRows is not passed
            // on.
            MarketDataFeed.Subscribe(Selection, onComplete);
        }

        public void UnSubscribe(SymbolSelection Selection)
        {
            MarketDataFeed.Unsubscribe(Selection);
        }

        public void UnSubscribeMarketDepth(SymbolSelection Selection)
        {
            MarketDataFeed.Unsubscribe(Selection);
        }

        public void RestartSubscription(SymbolSelection Selection)
        {
        }

        public void RestartMarketDepth(SymbolSelection Selection)
        {
        }

        public void OrderConfirmationDisabled()
        {
        }

        public CtlBaseBook CreateDOM(SymbolSelection symbol) => null;
    }
}
