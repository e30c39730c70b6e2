/*
 * Reads back what the option chain grid shows and works out which strikes it should show.
 * GetVisibleExpiries and GetVisibleStrikes walk the grid rows and pull values from each row's Tag:
 * top-level rows carry expiry selections and their child rows carry call/put pairs. BuildStrikeSet
 * works from the underlying, the planner and the strategy instead, and yields the set of strikes
 * for every expiry that qualifies. None of these methods assign fields or change the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using galdaLio.Options;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Only top-level rows are scanned, and rows whose Tag is not an expiry selection are
        /// skipped. The list is sorted with the selection type's default ordering, and an empty
        /// grid gives an empty list.
        /// </summary>
        public List<DataFeed.OptionChainTradingClassExpirySelection> GetVisibleExpiries()
        {
            List<DataFeed.OptionChainTradingClassExpirySelection> visibleExpiries
                = new List<DataFeed.OptionChainTradingClassExpirySelection>();

            foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in superGrid.PrimaryGrid.Rows)
            {
                DevComponents.DotNetBar.SuperGrid.GridRow item = element as DevComponents.DotNetBar.SuperGrid.GridRow;
                if (item is DevComponents.DotNetBar.SuperGrid.GridRow)
                {
                    if (item.Tag != null)
                    {
                        object addExpiryRow = item.Tag as DataFeed.OptionChainTradingClassExpirySelection;
                        if (addExpiryRow != null)
                        {
                            visibleExpiries.Add(addExpiryRow as DataFeed.OptionChainTradingClassExpirySelection);
                        }
                    }
                }
            }

            visibleExpiries.Sort();
            return visibleExpiries;
        }

        /// <summary>
        /// Strike rows sit one level down, as child rows of each top-level row. The strike is read
        /// from the call when it is present, otherwise from the put, so a pair with both sides null
        /// adds nothing. Strikes repeated across expiries are dropped by a linear Contains check,
        /// and the result is in ascending order.
        /// </summary>
        public List<double> GetVisibleStrikes()
        {
            List<double> strikes = new List<double>();

            foreach (DevComponents.DotNetBar.SuperGrid.GridElement gridRow in superGrid.PrimaryGrid.Rows)
            {
                DevComponents.DotNetBar.SuperGrid.GridRow itemRow = gridRow as DevComponents.DotNetBar.SuperGrid.GridRow;
                if (itemRow == null)
                {
                    continue;
                }
                foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in itemRow.Rows)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow item = element as DevComponents.DotNetBar.SuperGrid.GridRow;
                    if (item == null)
                    {
                        continue;
                    }
                    if (item.Tag != null)
                    {
                        object call_put = item.Tag as Tuple<Option, Option>;
                        if (call_put != null)
                        {
                            if ((call_put as Tuple<Option, Option>).Item1 != null)
                            {
                                double strike = (call_put as Tuple<Option, Option>).Item1.Strike;
                                if (strikes.Contains(strike) == false)
                                {
                                    strikes.Add(strike);
                                }
                                // Skipping to the next row here means the put is read only when
                                // the call is null.
                                continue;
                            }
                            if ((call_put as Tuple<Option, Option>).Item2 != null)
                            {
                                double strike = (call_put as Tuple<Option, Option>).Item2.Strike;
                                if (strikes.Contains(strike) == false)
                                {
                                    strikes.Add(strike);
                                }
                                continue;
                            }
                        }
                    }
                }
            }

            strikes.Sort();
            return strikes;
        }

        /// <summary>
        /// Gets the strikes to show
        /// * Only expiries on or after the what-if date are used
        /// * Expiries with open positions are always used, otherwise the selected expiries,
        ///   or else the first expiries up to the configured count
        /// * Strikes are either the fixed strike list or the strikes of each expiry
        ///   ordered by their distance to the underlying price, limited to the strike count
        /// </summary>
        private HashSet<double> BuildStrikeSet()
        {
            // The early exits below return this empty set, but the catch block replaces it with
            // null, so callers get null rather than an empty set when building throws.
            HashSet<double> returnStrikes = new HashSet<double>();
            try
            {
                //If there is no underlying or no chain, we return an empty list, and show nothing
                if (underlying == null)
                {
                    return returnStrikes;
                }
                if (CurrentChain == null)
                {
                    return returnStrikes;
                }

                // The planner's last update serves as the what-if date, and MinValue and MaxValue
                // are treated as unset, falling back to the current time. Expiries earlier than
                // this date are skipped in the loop.
                DateTime dateToUse = DateTime.Now;
                if (planner.LastUpdate != DateTime.MinValue)
                {
                    if (planner.LastUpdate != DateTime.MaxValue)
                    {
                        dateToUse = planner.LastUpdate;
                    }
                }

                // If the adjusted price is invalid, the close of the last historical bar is used
                // instead. With neither price available, no strikes can be placed and the empty
                // set is returned.
                double underlyingPrice = underlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.CorrectForCapitalEvents);
                if (underlyingPrice.IsValidPrice() == false)
                {
                    if (underlying.HistoricalData != null)
                    {
                        if (underlying.HistoricalData.Count > 0)
                        {
                            DataFeed.BarInterface lastBar = underlying.HistoricalData.GetLastItem();

                            if (lastBar != null)
                            {
                                underlyingPrice = lastBar.Close;
                            }
                        }
                    }

                    if (underlyingPrice.IsValidPrice() == false)
                    {
                        return returnStrikes;
                    }
                }

                // Counts the expiries taken so far, including those taken only because of open
                // positions, so those use up the atmStrikeIndex limit. For example, with
                // atmStrikeIndex 2 and no chain selections, if the first live expiry holds
                // positions, it and the second are taken. Later expiries are skipped unless they
                // also hold positions, and in that case they push the count past the limit.
                int expiryCount = 0;
                foreach (DataFeed.OptionChainTradingClassExpirySelection selection in CurrentChain.GetTradingClassesAndExpiries())
                {
                    // A new context is made for each expiry, so each expiry's strikes are ordered
                    // with its own offset.
                    VolatilityOffsetContext offsetContext = new VolatilityOffsetContext();
                    if (selection == null)
                    {
                        continue;
                    }
                    if (selection.Expiry < dateToUse)
                    {
                        continue;
                    }

                    bool hasOpenPositions = strategy.OptionsWithOpenPositionsExpiries != null
                        && strategy.OptionsWithOpenPositionsExpiries.Contains(selection);
                    if (hasOpenPositions == false)
                    {
                        // A non-null ChainSelections list acts as a whitelist and the count limit
                        // is not applied. The first-N rule applies only when the list is null.
                        if (planner.ChainSelections != null)
                        {
                            if (planner.ChainSelections.Contains(selection) == false)
                            {
                                continue;
                            }
                        }
                        else if (expiryCount >= atmStrikeIndex)
                        {
                            continue;
                        }
                    }

                    expiryCount++;
                    // The net price for this trading class and expiry becomes the offset that
                    // OffsetVolatility uses as the sort key below.
                    offsetContext.VolatilityOffset = underlying.GetNetPrice(
                        dateToUse,
                        selection.TradingClass,
                        selection.Expiry,
                        underlyingPrice);

                    List<double> allStrikes = CurrentChain.GetStrikes(selection.TradingClass, selection.Expiry);

                    List<double> sortedStrikes = null;
                    // A fixed strike list replaces the chain's strikes for every expiry and is not
                    // cut to numStrikes.
                    if (strikePrices != null)
                    {
                        sortedStrikes = strikePrices;
                    }
                    else
                    {
                        sortedStrikes = new List<double>();
                        sortedStrikes.AddRange(allStrikes);
                        // The strikes are ordered ascending by the OffsetVolatility key, and the
                        // first numStrikes are kept. OrderBy is stable, so strikes with equal keys
                        // keep the chain's order.
                        sortedStrikes = sortedStrikes.OrderBy(new Func<double, double>(offsetContext.OffsetVolatility)).ToList();
                        if (sortedStrikes.Count > numStrikes)
                        {
                            sortedStrikes = sortedStrikes.Take(numStrikes).ToList();
                        }
                    }

                    if (sortedStrikes != null)
                    {
                        foreach (double sortedStrike in sortedStrikes)
                        {
                            // Invalid strikes are dropped, and the HashSet merges strikes that
                            // several expiries share.
                            if (sortedStrike.IsValidPrice())
                            {
                                returnStrikes.Add(sortedStrike);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged instead of rethrown, so a failure shows up to callers only
                // as the null result.
                zalneBex.Logger.Iceberg.Error(ex);
                returnStrikes = default(HashSet<double>);
            }

            return returnStrikes;
        }
    }
}
