/*
 * Refreshes the option chain grid for the current strategy and lets the user jump to the strike
 * nearest the underlying. The redraw collects the selected chain rows and computes an underlying
 * net price for each distinct trading-class/expiry selection at the time from GetCurrentDateTime.
 * It stores each price in the shared priceCache on _missingPriceForm. Then, inside one batched
 * grid update, it refreshes each column group's level, active, enabled and strike state, and
 * pushes cached prices into rows, repainting the cells mapped to each changed row. The cache must
 * be filled before the row loop, because rows without a cached price are skipped.
 * SelectNearestStrike separately selects the row at the nearest strike and re-arms refreshTimer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using Res = IxroLio.Chain.Resources;

namespace OptionChainGrid
{
    internal sealed partial class ChainGridPanel : AbstractPartControl
    {
        /// <summary>
        /// Returns without touching the grid when there is no strategy or main underlying, when
        /// IsDirty is set, or when the selection is not a non-empty List&lt;OptionChainRow&gt;.
        /// </summary>
        protected override void INT_Redraw()
        {
            double underlingPrice;
            DateTime daysHorizon;
            object rows;
            // These are shared across the group loop and passed by ref, so each TryGetExpiryPrices
            // call starts from whatever values the previous group left.
            double lowerPrice = 0d;
            double upperPrice = 0d;
            bool isActive = false;

            if (strategy == null || ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 230, 'Ú') == null)
            {
                return;
            }

            if (IsDirty)
            {
                return;
            }

            rows = CollectSelectedOptions();

            // The collected selection must be a non-empty list of OptionChainRow; anything else
            // leaves the grid untouched.
            if (!(rows is List<OptionChainRow>))
            {
                return;
            }

            if ((rows as List<OptionChainRow>).Count < 1)
            {
                return;
            }

            daysHorizon = Res.ctlChain.GetCurrentDateTime('͔', 790);

            // Distinct collapses rows that share a selection, so each net price is computed once;
            // for example five rows spread over two expiries give two entries.
            List<OptionChainTradingClassExpirySelection> otpTradingClassList = (rows as List<OptionChainRow>).Select(row =>
            {
                return row.GetChainSelection();
            }).Distinct().ToList();

            // The underlying's LAST price is read once and reused for every net price and as each
            // group's Level.
            underlingPrice = PropertyGridCell.GetProfitLoss<Security>(
                ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 224, 'Ü'), ProfitLossPrice.LAST, 779, '̂');
            foreach (var otpTC in otpTradingClassList)
            {
                // Selections for which SameTradingClass with null returns true are skipped here
                // and in the group loop, so they never get a cached price.
                if (PropertyGridCell.SameTradingClass<OptionChainTradingClassExpirySelection, OptionChainTradingClassExpirySelection>(
                        otpTC, null, 'ʣ', '˘'))
                {
                    continue;
                }

                double netPrice = Res.ctlWhatIfPlanner.GetUnderlyingNetPriceAt<string, Underlying>(
                    ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 259, 'Ŀ'),
                    daysHorizon,
                    Res.Images.GetTradingClass<OptionChainTradingClassExpirySelection>(otpTC, '̃', 883),
                    Res.Images.GetExpiry<OptionChainTradingClassExpirySelection>(otpTC, 'ϳ', 902),
                    underlingPrice, 210, 232);

                // AddOrUpdate overwrites any existing entry with the new netPrice; entries for
                // selections no longer shown are not removed here.
                _missingPriceForm.priceCache.AddOrUpdate(otpTC, netPrice, (key, oldValue) => netPrice);
            }

            // Paired with EndDataUpdate in the finally block, so the grid leaves update mode even
            // when a group or row throws.
            PropertyGridCell.BeginPanelUpdate<GridPanel>(
                Res.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(grid, 974, 908), 842, 889);
            try
            {
                foreach (var group in columnGroups)
                {
                    if (group == null)
                    {
                        continue;
                    }

                    if (PropertyGridCell.SameTradingClass<OptionChainTradingClassExpirySelection, OptionChainTradingClassExpirySelection>(
                            group.ExpirySelection, null, 'ɜ', 'ȧ'))
                    {
                        continue;
                    }

                    group.Level = underlingPrice;
                    bool visible = false;
                    List<DateTime> expiries = null;

                    // expiries stays null when the trading class text is blank or TryGetValue
                    // finds no entry, which makes the SetIsActive call below pass false.
                    if (!WhatIfPlannerForm.IsBlankText<string>(
                            Res.Images.GetTradingClass<OptionChainTradingClassExpirySelection>(group.ExpirySelection, 'ů', 287), 597, 'ȗ'))
                    {
                        Res.ctlChain.GetPutCallParity<Underlying>(
                                ctlQuickComparison.GetMainUnderlying<StrategyContext>(
                                    OptionChainGridControl.GetStrategy<AbstractPartControl>(this, 'ɗ', 'ɲ'), 151, '«'), 'ˬ', '˔')
                            .SelectedExpiries.TryGetValue(
                                Res.Images.GetTradingClass<OptionChainTradingClassExpirySelection>(group.ExpirySelection, 'Ƅ', 500),
                                out expiries);
                    }

                    // Example: if SelectedExpiries maps the group's trading class to expiries A
                    // and B and the group's expiry is B, IndexOf returns 1 and the group is set
                    // active.
                    group.SetIsActive(expiries != null &&
                                      expiries.IndexOf(Res.Images.GetExpiry<OptionChainTradingClassExpirySelection>(
                                          group.ExpirySelection, 'Í', 184)) >= 0);
                    group.SetIsEnabled(FrmExtendedChain.IsSecurityConnected<Security>(
                        ctlQuickComparison.GetMainUnderlying<StrategyContext>(
                            OptionChainGridControl.GetStrategy<AbstractPartControl>(this, 'ė', 'Ĳ'), 707, '˿'), 538, 516));

                    if (frmQuickComparison.TryGetExpiryPrices<Underlying, string>(
                            ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 1014, 'ϊ'),
                            Res.Images.GetTradingClass<OptionChainTradingClassExpirySelection>(group.ExpirySelection, 'ʕ', 741),
                            Res.Images.GetExpiry<OptionChainTradingClassExpirySelection>(group.ExpirySelection, '̏', 890),
                            ref lowerPrice, ref upperPrice, ref isActive, 'ͅ', '͙'))
                    {
                        // The group is shown only when the upper price is valid; the lower and
                        // upper prices and the active flag are applied either way.
                        if (ChainHelpers.IsPriceValid(upperPrice, 162, 210))
                        {
                            visible = true;
                        }

                        group.StrikePrice = lowerPrice;
                        group.SetStrikePrice(upperPrice);
                        group.SetIsVisible(visible);
                        group.IsActive = isActive;
                    }
                    else
                    {
                        // Without expiry prices the group falls back to the underlying price, a
                        // zero second strike, hidden and inactive.
                        group.StrikePrice = underlingPrice;
                        group.SetStrikePrice(0d);
                        group.SetIsVisible(false);
                        group.IsActive = false;
                    }

                    // The header style is applied last so it reflects all of the group state set
                    // above.
                    group.ApplyHeaderStyle();
                }

                foreach (var row in (List<OptionChainRow>)rows)
                {
                    if (row == null)
                    {
                        continue;
                    }

                    // Rows whose selection has no cached price, such as ones skipped earlier, keep
                    // their current values.
                    if (!_missingPriceForm.priceCache.TryGetValue(row.GetChainSelection(), out double cachedPrice))
                    {
                        continue;
                    }

                    // Only rows for which TryApplyTick returns true are repainted.
                    if (!row.TryApplyTick(daysHorizon, cachedPrice))
                    {
                        continue;
                    }

                    // CellsByItem maps a row to the grid cells showing it; a row without an entry
                    // has nothing to repaint.
                    if (!CellsByItem.TryGetValue(row, out HashSet<GridCell> cells))
                    {
                        cells = null;
                    }

                    if (cells == null)
                    {
                        continue;
                    }

                    foreach (var cell in cells)
                    {
                        cell.InvalidateStyle();
                        cell.InvalidateRender();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failure ends the remaining group and
                // row work but does not reach the caller.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Does nothing when there is no strategy, no main underlying, or no strikes.
        /// </summary>
        public void SelectNearestStrike()
        {
            if (strategy == null)
            {
                return;
            }

            if (ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 1023, 'σ') == null)
            {
                return;
            }

            if (strikes == null)
            {
                return;
            }

            if (strikes.Count < 1)
            {
                return;
            }

            var underlyPrice = ctlQuickComparison.GetSecurityValue<Security>(
                ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 874, '͖'), 988, 897);

            // IndexOf turns the chosen strike into the row index passed to GetRowContainer; for
            // example, if FindNearest returns 100 from strikes 90, 100, 110, the index is 1.
            var tgtStrike = strikes.FindNearest(underlyPrice);

            var firstViewableCol = strikes.IndexOf(tgtStrike);

            // IndexOf gives -1 when the strike is absent, and the upper bound check keeps the
            // index inside the strike list before the grid lookup.
            if (firstViewableCol >= 0)
            {
                if (firstViewableCol < strikes.Count)
                {

                    var column = ChainHelpers.GetRowContainer<GridPanel>(
                        Res.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(grid, 443, 505), firstViewableCol, 460, 392);

                    if (column != null)
                    {
                        frmQuickComparison.SetRowSelected<GridElement>(column as GridContainer, true, 'ɒ', 'ȏ');

                        grid.PrimaryGrid.SetActiveRow((GridContainer)column);
                    }
                }
            }

            // The timer is set to fire once after 250 ms, with Timeout.Infinite disabling repeats;
            // this runs even when no row was selected, as long as refreshTimer exists.
            refreshTimer?.Change(250, Timeout.Infinite);
        }
    }
}
