/*
 * Chooses which underlying leads the strategy's underlying list, copies or starts market-data
 * downloads for the listed underlyings, and flattens an underlying's derivatives into a numbered,
 * ordered dictionary. SetMainUnderlying clears the UserDefinedMainUnderlying mark on the
 * underlyings in Securities. It then resolves a future, ETF or forward to its base underlying,
 * marks that base with the derivative, and moves the base to the front of UnderlyingList. Finally
 * it raises the change event and sets Changed. CopyUnderlyingData pairs underlyings by their
 * symbol's trading class.
 */
using zalneBex;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Underlyings;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using static zalneBex.Logger;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Sets chart underlying.
        /// </summary>
        public void SetMainUnderlying(Underlying underlying)
        {
            // Without a list there is nothing to reorder, so the method returns before any
            // logging, mark clearing or event.
            if (UnderlyingList == null)
                return;
            Logger.Iceberg.DebugFormat(galdaLio.Strings.PortfolioViewHistoryDataSettings_16, UnderlyingList.Count);
            try
            {
                // Resets every non-disposed underlying in Securities, so only the base chosen
                // below keeps a UserDefinedMainUnderlying mark.
                if (Securities != null)
                    foreach (var item in Securities)
                        if (item as Underlying != null)
                        {
                            if ((item as Underlying).IsDisposed)
                                continue;
                            (item as Underlying).UserDefinedMainUnderlying = null;
                        }

                // A null argument only clears the marks. The list order stays as it was and no
                // event fires, but the finally block still logs.
                if (underlying == null)
                    return;

                // a becomes the base that gets promoted. For a future whose Underlying is X, a
                // becomes X and X remembers the future. A plain underlying, or a derivative
                // without a base, stays as itself.
                var a = underlying;
                var fut = underlying as UnderlyingFuture;
                if (fut != null)
                {
                    if (fut.Underlying != null)
                    {
                        a = fut.Underlying;
                        fut.Underlying.UserDefinedMainUnderlying = fut;
                    }
                }

                var etf = underlying as UnderlyingETF;
                if (etf != null)
                {
                    if (etf.Underlying != null)
                    {
                        a = etf.Underlying;
                        etf.Underlying.UserDefinedMainUnderlying = etf;
                    }
                }

                var forward = underlying as UnderlyingForward;
                if (forward != null)
                {
                    if (forward.Underlying != null)
                    {
                        a = forward.Underlying;
                        forward.Underlying.UserDefinedMainUnderlying = forward;
                    }
                }


                // Only an entry already in the list can be promoted. Otherwise the method returns
                // without an event or Changed. Example: [X, Y, Z] with a = Z becomes [Z, X, Y].
                if (UnderlyingList.Contains(a))
                {
                    // This snapshot of the old order is restored if removing or inserting throws.
                    var temp = new List<Underlying>(UnderlyingList);
                    try
                    {
                        UnderlyingList.Remove(a);
                        UnderlyingList.Insert(0, a);
                    }
                    catch (Exception ex)
                    {
                        Logger.Iceberg.Error(ex);
                        UnderlyingList.Clear();
                        UnderlyingList.AddRange(temp);
                    }
                    finally
                    {
                        // If the move changed the entry count, the snapshot list replaces
                        // UnderlyingList as a new instance.
                        if (UnderlyingList.Count != temp.Count)
                        {
                            Logger.Iceberg.DebugFormat(Strategy.bob9, 507);
                            UnderlyingList = temp;
                        }
                    }
                }
                else
                    return;

                // Listeners receive the resolved base, not the derivative that was passed in.
                FireOnMainUnderlyingChanged(a);
                this.Changed = true;
            }
            catch (Exception error)
            {
                Logger.Iceberg.Error(error);
            }
            finally
            {
                Logger.Iceberg.DebugFormat(PortfolioViewHistoryDataSettings.bob6(356347612, 10), UnderlyingList.Count);
            }
        }

        /// <summary>
        /// Copies downloaded data
        /// </summary>
        public void CopyUnderlyingData(StrategyContext sourceStrategy, bool deepCopy = true)
        {
            if (sourceStrategy == null)
                return;
            if (UnderlyingList == null)
                return;
            foreach (var item in UnderlyingList)
                if (item is Underlying)
                {
                    if (item.IsDisposed)
                        continue;
                    if (item.Symbol == null)
                        continue;
                    // Looks up the source context's underlying with the same trading class. Items
                    // with no match keep their own data.
                    var b = sourceStrategy.FindUnderlying(item.Symbol.TradingClass);
                    if (b != null)
                    {
                        // The item's download thread is aborted before the source data is copied
                        // into it.
                        item.AbortDownloadThread();
                        Underlying.CopyDownloadedData(item,b,deepCopy, true);
                    }
                }
        }

        /// <summary>
        /// Starts downloading data of all underlyings
        /// </summary>
        public void StartDownloadUnderlyingData()
        {
            if (UnderlyingList == null) 
                return;
            // Disposed items and items without a symbol are skipped. Every other item starts its
            // own download.
            foreach (var item in UnderlyingList)
                if (item is Underlying)
                {
                    if (item != null)
                        if (item.IsDisposed)
                            continue;
                    if (item.Symbol == null)
                        continue;
                    item.StartDownload();
                }
        }


        /// <summary>
        /// Adds underlyings, options and futures in hierarchy of an underlying
        /// </summary>
        static void Underlying_AddHierarchy(Underlying a, ref SortedDictionary<int, Security> ss, ref int i)
        {
            // Adds a, then recurses into its futures and forwards, each sorted by expiry and then
            // name, then adds its own options sorted by expiry, strike and series. Because i is
            // passed by ref, keys number entries in depth-first order. Example: with i = 0, a with
            // future F, F with option O, and a with option P gives a = 0, F = 1, O = 2, P = 3.
            if (a == null)
                return;
            if (a.IsDisposed)
                return;
            if (ss == null)
                return;

            // SortedDictionary.Add throws on a duplicate key, so the caller's starting i must not
            // collide with existing keys.
            ss.Add(i++, a);

            if (a.Futures != null)
                foreach (var b in a.Futures.OrderBy(o => o.ExpiryDate).ThenBy(o=>o.Name))
                    Underlying_AddHierarchy(b, ref ss, ref i);
            if (a.Forwards != null)
                foreach (var b in a.Forwards.OrderBy(o => o.ExpiryDate).ThenBy(o=>o.Name))
                    Underlying_AddHierarchy(b, ref ss, ref i);
            if (a.Options != null)
                foreach (var b in a.Options.OrderBy(o => o.ExpiryDate).ThenBy(o => o.Strike).ThenBy(o => o.Series))
                {
                    // Null or disposed options are skipped without using up a key.
                    if (b == null)
                        continue;
                    if (b.IsDisposed)
                        continue;
                    ss.Add(i++, b);
                }

        }
    }
}
