/*
 * Turns the pending trade quantities of a cointegration pair into orders. RunTradeStateMachine
 * refreshes the trade lists for both legs, then takes and clears the pending quantities for asset
 * A and asset B. For each nonzero quantity it asks CreateTradeOrder to build an order, which
 * resolves the leg's settings and symbols, prices the order from the leg's bar feed and rescales
 * the quantity. Each built order is recorded as a leg, then either queued per symbol for the real
 * market or submitted directly, and listeners are notified if at least one order was built.
 */
using zalneBex;
using lorriTix.RealMarket;
using DataFeed;
using App.Charting;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace lorriTix
{
    public partial class CointegrationPair : IDisposable
    {
        /// <summary>
        /// One pass over both legs; c collects real-market orders keyed by symbol.
        /// </summary>
        private void RunTradeStateMachine(ref ConcurrentDictionary<SymbolSelection, List<Cointegration.PairOrder>> c)
        {
            if (c == null)
            {
                return;
            }
            bool e = false;
            double p, t;
            if (AssetsActions != null && AssetsActions.Data != null && AssetsActions.Data.TradesA != null && AssetsActions.Data.TradesB != null)
            {
                e = false;

                AssetsActions.TradesA.Recalculate();
                AssetsActions.TradesB.Recalculate();

                p = AssetsActions.Data.RealMarketNextTradeAssetAQty;
                t = AssetsActions.Data.RealMarketNextTradeAssetBQty;

                // The pending quantities are consumed here, before any order is built, so each one
                // is acted on at most once whether or not CreateTradeOrder succeeds.
                AssetsActions.Data.RealMarketNextTradeAssetAQty = 0;
                AssetsActions.Data.RealMarketNextTradeAssetBQty = 0;

                // Only a magnitude above double.Epsilon counts as pending, so zero produces no
                // order for this leg.
                if (Math.Abs(p) > double.Epsilon)
                {
                    Cointegration.PairOrder z = CreateTradeOrder(this, AssetSide.AssetA, p);
                    if (z != null)
                    {
                        e = true;
                        AssetsActions.TradesA.AddLeg(z);
                        if (RealMarketEnabled)
                        {
                            // A new symbol gets a one-order list and an existing symbol's list has
                            // the order appended, so two legs with the same symbol share one list.
                            c.AddOrUpdate(z.Symbol, new List<Cointegration.PairOrder>() { z }, (SymbolSelection key, List<Cointegration.PairOrder> q) => { q.Add(z); return q; });
                        }
                        else
                        {
                            z.Submit();
                        }
                    }
                }
                if (Math.Abs(t) > double.Epsilon)
                {
                    Cointegration.PairOrder w = CreateTradeOrder(this, AssetSide.AssetB, t);
                    if (w != null)
                    {
                        e = true;
                        AssetsActions.TradesB.AddLeg(w);
                        if (RealMarketEnabled)
                        {
                            c.AddOrUpdate(w.Symbol, new List<Cointegration.PairOrder>() { w }, (SymbolSelection key, List<Cointegration.PairOrder> q) => { q.Add(w); return q; });
                        }
                        else
                        {
                            w.Submit();
                        }
                    }
                }
            }
            if (e)
            {
                // The handler is copied to a local so that an unsubscribe between the null check
                // and the call cannot leave a null delegate to invoke.
                OnRealMarketUpdatedDelegate n = realMarketUpdatedHandler;
                if (n != null)
                {
                    n(this);
                }
            }
        }
        /// <summary>
        /// Returns null when a symbol, the leg's trade list, its bar feed or a positive price is
        /// missing, or when an exception is thrown.
        /// </summary>
        private static Cointegration.PairOrder CreateTradeOrder(CointegrationPair c, AssetSide e, double p)
        {
            try
            {
                OrdersSymbolSettings y = e == AssetSide.AssetA ? c.AssetAOrdersSettings : c.AssetBOrdersSettings;
                if (y is null)
                {
                    y = new OrdersSymbolSettings();
                }
                SymbolSelection w = e == AssetSide.AssetA ? c.AssetASymbol : c.AssetBSymbol;

                // Orders go to the settings' OrdersSymbol when it is set, and otherwise to the
                // leg's own symbol.
                SymbolSelection t = y.OrdersSymbol ?? w;

                if (w is null)
                {
                    return null;
                }
                if (t is null)
                {
                    return null;
                }

                var q = e == AssetSide.AssetA ? c.AssetsActions.Data.TradesA : c.AssetsActions.Data.TradesB;

                if (q is null)
                {
                    return null;
                }

                double v = w.PointValue * w.LotSize;

                // Side A is priced from AssetA and side B from Actions, and that feed must hold at
                // least one bar.
                ChartFeedSubscriber x = e == AssetSide.AssetA ? c.AssetA : c.Actions;
                if (x is null)
                {
                    return null;
                }
                if (x.barSeries is null)
                {
                    return null;
                }
                if (x.barSeries.Count < 1)
                {
                    return null;
                }
                // The price uses the settings' price type with a zero offset, and a price of zero
                // or below rejects the order.
                double u = Cointegration.PairOrder.CalculatePrice(t, y.PriceType, 0, p, x);
                if (u <= 0)
                {
                    return null;
                }
                Cointegration.PairOrder r;
                double s;
                if (v > 0)
                {
                    // s is the order symbol's contract value divided by the leg symbol's; if the
                    // leg symbol's value is not positive, s stays 1.
                    s = t.PointValue * t.LotSize / v;
                }
                else
                {
                    s = 1;
                }
                if (s > 0)
                {
                    // For example, a leg symbol with PointValue 50 and LotSize 1 and an order
                    // symbol with PointValue 5 and LotSize 1 give s = 0.1, so a quantity of 2
                    // becomes 20. Math.Round rounds halves to even, so 2.5 becomes 2.
                    p = (int)Math.Round(p / s);
                }
                r = new Cointegration.PairOrder(c, e, q, p, y.PriceType, u);
                if (y.PriceType != TradeLimitPrice.MARKET)
                {
                    if (y.SmartMoveEnabled)
                    {
                        // The interval is split into days, hours, minutes and seconds. For
                        // example, 3725 gives 62 minutes and 5 seconds, then 1 hour and 2 minutes,
                        // so the result is 1:02:05.
                        int j = 0, k = 0, l = 0, m = y.SmartMoveInterval;
                        while (m > 60)
                        {
                            l++;
                            m -= 60;
                        }
                        while (l > 60)
                        {
                            k++;
                            l -= 60;
                        }
                        while (k > 24)
                        {
                            j++;
                            k -= 24;
                        }
                        r.SmartMove = new OrderSmartMove() { MoveTime = new TimeSpan(j, k, l, m), MoveTicks = y.SmartMoveTicks, Enabled = true };
                    }
                }
                return r;
            }
            catch (Exception ex)
            {
                // The exception is logged and null is returned, so the caller skips this leg.
                zalneBex.Logger.Overspread.Error(ex);
                return null;
            }
        }
    }
}
