/*
 * Reads the grid's visible strike range and on-screen expiry column groups to collect the matching
 * chain rows, turns a requested quantity for one row into a manual trade on the strategy, and
 * refreshes or resets the cached rows. The methods share the panel's strikes, columnGroups,
 * strikeCache, strategy, refreshTimer and IsDirty state. CollectSelectedOptions needs strikes and
 * columnGroups loaded first and returns null if they are not. RefreshAllOptions marks the panel
 * dirty, and Reset clears that flag and redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.UI;

namespace OptionChainGrid
{
    internal sealed partial class ChainGridPanel : AbstractPartControl
    {
        /// <summary>
        /// Returns null when the strike list, the column groups or the visible row indices are
        /// unusable. Returns an empty list when such data exists but no cached entry falls in the
        /// range.
        /// </summary>
        private List<OptionChainRow> CollectSelectedOptions()
        {
            var list = new List<OptionChainRow>();
            if (strikes == null)
            {
                return null;
            }

            if (columnGroups == null)
            {
                return null;
            }

            // num and num2 are used directly as indices into strikes, so the checks below require
            // 0 <= num <= num2 < strikes.Count.
            var num = frmQuickComparison.GetFirstVisibleRowIndex(
                IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid(grid, 941, 1007), 355, 274);
            var num2 = IxroLio.Chain.Properties.Resources.GetLastVisibleRowIndex(
                IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid(grid, 693, 759), '΄', 987);
            if (num < 0)
            {
                return null;
            }

            if (num2 >= strikes.Count)
            {
                return null;
            }

            if (num > num2)
            {
                return null;
            }

            // For strikes [100, 95, 90] with num 0 and num2 2, Min is first 100 and Max 90. The
            // swap below turns this into 90..100, so the range also works when strikes run in
            // descending order.
            PricePair range = new PricePair();
            range.MinStrike = strikes[num];
            range.MaxStrike = strikes[num2];
            if (range.MinStrike > range.MaxStrike)
            {
                var num3 = range.MinStrike;
                range.MinStrike = range.MaxStrike;
                range.MaxStrike = num3;
            }

            // A set is used so that a group covering several visible columns is searched only
            // once. Each column maps to the first group that contains it, and columns with no
            // group are skipped.
            var hashSet = new HashSet<ColumnGroup>();
            var enumerator =
                IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadOnScreenColumns(
                    IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid(grid, 154, 216), 80, 74)
                .GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var filter = new ColumnContainsFilter();
                    filter.Column = (GridColumn)enumerator.Current;
                    var columnGroup = columnGroups.FirstOrDefault(filter.ContainsColumn);
                    if (columnGroup == null)
                    {
                        continue;
                    }

                    hashSet.Add(columnGroup);
                }
            }
            finally
            {
                (enumerator as IDisposable)?.Dispose();
            }

            var enumerator2 = hashSet.GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    var columnGroup2 = enumerator2.Current;
                    if (columnGroup2 == null)
                    {
                        continue;
                    }

                    // Groups whose expiry has no cached entry, or a null one, add nothing to the
                    // result.
                    if (!strikeCache.TryGetValue(columnGroup2.ExpirySelection, out var value))
                    {
                        value = null;
                    }

                    if (value == null)
                    {
                        continue;
                    }

                    // Both delegates are created on first use and stored. The range filter is kept
                    // on this range instance, and the value selector is kept on DelegateCache, so
                    // later calls reuse it. The result order follows the set's enumeration order.
                    list.AddRange(value
                        .Where(range.EntryFilter ?? (range.EntryFilter = range.IsWithinRange))
                        .Select(DelegateCache.EntryValueSelector ??
                                (DelegateCache.EntryValueSelector = DelegateCache.Instance.GetEntryValue))
                        .ToList());
                }
            }
            finally
            {
                enumerator2.Dispose();
            }

            return list;
        }

        private void PostRefreshMessage(object c)
        {
            // refreshTimer is read into a local once, so the null check and the call below use the
            // same instance.
            var timer = refreshTimer;
            if (timer != null)
            {
                OptionChainGridControl.ChangeTimer(timer, -1, -1, '˻', 680);
            }

            // PostMessage queues the message on the panel's own window and returns at once, so the
            // refresh is handled later on the window's message loop rather than inside this call.
            UIExtensions.PostMessage((IntPtr)HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// e is compared with the option's current value, and only the difference is traded.
        /// </summary>
        private void ApplyTradeAction(OptionChainRow c, double e)
        {
            if (c == null)
            {
                return;
            }

            if (c.GetChainElement() == null)
            {
                return;
            }

            if (strategy == null)
            {
                return;
            }

            var obj = PropertyGridCell.CreateUnderlyingOption<Underlying, OptionChainElement, StrategyContext>(
                strategy,
                IxroLio.Chain.Controls.ctlQuickComparison.GetMainUnderlying(strategy, 383, 'Ń'),
                c.GetChainElement(), true, false, 527, 623);
            // Returns without trading when the created object is not an Option, or when the option
            // has no trades collection.
            if (!(obj is Option))
            {
                return;
            }

            var option = (Option)obj;
            if (OptionChainGridControl.GetTrades<Security>(option, 488, 486) == null)
            {
                return;
            }

            frmQuickComparison.UpdateTrades(OptionChainGridControl.GetTrades<Security>(option, 877, 867), 'ŧ', 'ś');
            // For e = 5 and a current value of 3, num is 2 and a trade of 2 is added. For e = 3,
            // num is 0, so only the strategy context flags are applied.
            var num = e - IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue<Security>(option, 859, 773);
            if (FrmExtendedChain.GetAbsoluteValue(num, 395, 'Ƒ') < double.Epsilon)
            {
                PropertyGridCell.ApplyContextFlags(strategy, true, 534, 601);
                return;
            }

            // Options that were added manually, or that already have at least one real or planned
            // trade, are left unchanged.
            if (OptionChainGridControl.IsManuallyAdded(option, 'ʔ', 754))
            {
                return;
            }

            if (PropertyGridCell.CountTrades(OptionChainGridControl.GetTrades<Security>(option, 806, 808), '˼', 682) +
                WhatIfSettings.CountPlannedTrades(OptionChainGridControl.GetTrades<Security>(option, 368, 382), 931,
                    'ϰ') >= 1)
            {
                return;
            }

            IxroLio.Chain.Properties.Resources.SetOptionHidden(option, false, 122, 37);
            // Bid, Ask and Last give a limit order at that quote. The other price types choose
            // their own TradeLimitPrice mode and keep the price at 0. Any value not listed falls
            // through as MARKET with price 0.
            double price = 0.0;
            TradeLimitPrice limitPrice = TradeLimitPrice.MARKET;
            switch (IxroLio.Chain.Resources.ctlComparison.GetProfitLossPriceType<Security>(option, 832, 807))
            {
                case ProfitLossPrice.BID:
                    limitPrice = TradeLimitPrice.LIMIT_PRICE;
                    price = option.Bid;
                    break;
                case ProfitLossPrice.ASK:
                    limitPrice = TradeLimitPrice.LIMIT_PRICE;
                    price = option.Ask;
                    break;
                case ProfitLossPrice.MEDIAN:
                    limitPrice = TradeLimitPrice.SPLIT;
                    break;
                case ProfitLossPrice.THEORETICAL:
                    limitPrice = TradeLimitPrice.Theoretical;
                    break;
                case ProfitLossPrice.LAST:
                    limitPrice = TradeLimitPrice.LIMIT_PRICE;
                    price = option.Last;
                    break;
                case ProfitLossPrice.Close:
                    limitPrice = TradeLimitPrice.MARKET;
                    break;
                case ProfitLossPrice.Settlement:
                    limitPrice = TradeLimitPrice.Settlement;
                    break;
            }

            // After the trade is added, the strategy is flagged for immediate recalculation and
            // the option starts real-time updates.
            option.AddTrade(num, limitPrice, price, OrderSource.MANUAL);
            strategy.ImmediateRecalc = true;
            option.StartRealTime(true);
        }

        internal void RefreshAllOptions()
        {
            if (strikeCache == null)
            {
                return;
            }

            // All non-null rows are copied into a list first, and refreshed only after both cache
            // enumerators have finished. This keeps any changes RefreshValues makes to the cache
            // from disturbing the enumeration.
            var list = new List<OptionChainRow>();
            var enumerator = strikeCache.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var current =
                        enumerator.Current;
                    if (current.Value == null)
                    {
                        continue;
                    }

                    var enumerator2 =
                        current.Value.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            var current2 = enumerator2.Current;
                            if (current2.Value == null)
                            {
                                continue;
                            }

                            list.Add(current2.Value);
                        }
                    }
                    finally
                    {
                        enumerator2?.Dispose();
                    }
                }
            }
            finally
            {
                enumerator?.Dispose();
            }

            var enumerator3 = list.GetEnumerator();
            try
            {
                while (enumerator3.MoveNext())
                {
                    enumerator3.Current?.RefreshValues();
                }
            }
            finally
            {
                enumerator3.Dispose();
            }

            // The panel is marked dirty even when no rows were found. It is not marked when
            // strikeCache is null.
            IsDirty = true;
        }

        internal void Reset()
        {
            // The dirty flag is cleared before the rows are redrawn.
            IsDirty = false;
            RefreshRows();
        }
    }
}
