/*
 * Runs the comparison control's payoff commands and the styling of its strategy grid.
 * Chain_OnSetOptionQuantity maps a chain option to the matching option in the current working
 * strategy and clears that option's what-if trades. It then either hides the option or adds a
 * trade for the quantity gap, and finally marks the strategy for recalculation with
 * RedrawLegsPayoff queued to run once. The zoom, image and print commands hand the payoff child
 * control to helpers, and the row-header handler colors strategy rows by their position in
 * m_workingStrategies using ColorGroups. Every method pairs PushDebug with a PopDebug in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.Chain.Forms;
using IxroLio.Payoff.Controls;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison : AbstractPartControl
    {
        /// <summary>
        /// Treats qty as the target total for the leg and returns the trades added to reach it. It
        /// returns null on every early exit, on exception, when the target is already met, and on
        /// the hide path, where trades is never assigned.
        /// </summary>
        protected virtual List<Trade> Chain_OnSetOptionQuantity(Option chainOption, double qty)
        {
            try
            {
                PushDebug(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287379, null, 4));
                // Leaves at once when the check on m_disposed returns true, so no strategy state
                // is touched afterwards.
                if (ctlWhatIfPlanner.GetThreadSafeBool<ThreadSafeBool>(m_disposed, 637, 'Ƞ'))
                {
                    return null;
                }

                List<Trade> trades = null;
                StrategyContext strategy = CurrentWorkingStrategy;
                // A working strategy and a chain option are both needed; without either there is
                // nothing to map.
                if (strategy == null || chainOption == null)
                {
                    return null;
                }

                if (OptionChainGrid.WhatIfPlannerForm.GetUnderlying<Option>(chainOption, 966, 898) == null)
                {
                    return null;
                }

                if (OptionChainGrid.WhatIfPlannerForm.SymbolsMatch<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(
                        IxroLio.Chain.Forms.frmQuickComparison.GetSymbol<Security>(OptionChainGrid.WhatIfPlannerForm.GetUnderlying<Option>(chainOption, 470, 402), '˹', 673),
                        null, 327, 357))
                {
                    return null;
                }

                // Finds the strategy's own instance of the option by underlying symbol identifier,
                // trading class, series, strike and expiry. All later changes go to this instance,
                // not to chainOption. A null symbol gives a null trading class through the ?.
                // operator.
                Option option = OptionChainGrid.PropertyGridCell.LocateOption<StrategyContext, string, string>(
                    strategy,
                    IxroLio.Chain.Forms.FrmExtendedChain.GetSymbolIdentifier<DataFeed.SymbolSelection>(
                        IxroLio.Chain.Forms.frmQuickComparison.GetSymbol<Security>(OptionChainGrid.WhatIfPlannerForm.GetUnderlying<Option>(chainOption, 555, 623), '%', 125), 438, 'Ǻ'),
                    IxroLio.Chain.Forms.frmQuickComparison.GetSymbol<Security>(chainOption, 'ʴ', 748)?.TradingClass,
                    IxroLio.Chain.Forms.frmQuickComparison.GetOptionSeries<Option>(chainOption, 5, 'X'),
                    ctlWhatIfPlanner.GetOptionStrike<Option>(chainOption, 683, 674),
                    IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<Security>(chainOption, 'þ', 'ê'),
                    254, '¿');

                // If no matching option is found, or it has no trade list, the method returns
                // null.
                if (option == null || OptionChainGrid.OptionChainGridControl.GetTrades<Security>(option, 542, 528) == null)
                {
                    return null;
                }

                // Clearing runs before the quantity is read below, so the gap is measured against
                // the trade list after ClearWhatIfTrades has run.
                IxroLio.Chain.Forms.frmQuickComparison.ClearWhatIfTrades<TradeList>(OptionChainGrid.OptionChainGridControl.GetTrades<Security>(option, 127, 113), 'Q', 'm');

                // A target whose magnitude is below double.Epsilon, with no trades left, stops the
                // option's real-time feed and hides it. Any other case unhides it and may add a
                // trade.
                if (IxroLio.Chain.Forms.FrmExtendedChain.GetAbsoluteValue(qty, 65, '[') < double.Epsilon
                    && OptionChainGrid.PropertyGridCell.CountTrades<TradeList>(OptionChainGrid.OptionChainGridControl.GetTrades<Security>(option, 65, 79), 'ϻ', 941) == 0)
                {
                    IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.StopSecurityRealTime<Security>(option, true, '˱', 689);
                    IxroLio.Chain.Properties.Resources.SetOptionHidden<Option>(option, true, 415, 448);
                }
                else
                {
                    IxroLio.Chain.Properties.Resources.SetOptionHidden<Option>(option, false, 278, 329);
                    // The feed is started only when the option is not already connected, which
                    // avoids starting it twice.
                    if (!IxroLio.Chain.Forms.FrmExtendedChain.IsSecurityConnected<Security>(option, 313, 295))
                    {
                        IxroLio.Chain.Resources.ctlWhatIfPlanner.StartRealTimeFeed<Security>(option, true, 'Ŗ', 358);
                    }

                    // The added quantity is the gap to the target. For example, a target of 5 with
                    // 3 already held adds 2, and a target of 0 with 3 held adds -3.
                    double quantity = qty - OptionChainGrid.OptionChainGridControl.GetQuantity<TradeList>(OptionChainGrid.OptionChainGridControl.GetTrades<Security>(option, 300, 290), 604, 'ɦ');
                    if (IxroLio.Chain.Forms.FrmExtendedChain.GetAbsoluteValue(quantity, 841, '͓') < double.Epsilon)
                    {
                        // When the gap is effectively zero, returning here skips the Changed flag,
                        // the recalc and the redraw, since nothing was added.
                        return null;
                    }

                    // The price stays 0 unless the type is BID, ASK or LAST, the only cases that
                    // read a price from the option and pair it with a Custom limit. Any type not
                    // listed keeps TradeLimitPrice.Empty.
                    double price = 0d;
                    DataFeed.TradeLimitPrice limitPrice = DataFeed.TradeLimitPrice.Empty;
                    switch (IxroLio.Chain.Resources.ctlComparison.GetProfitLossPriceType<Security>(option, 696, 735))
                    {
                        case DataFeed.ProfitLossPrice.BID:
                            limitPrice = DataFeed.TradeLimitPrice.Custom;
                            price = option.Bid;
                            break;
                        case DataFeed.ProfitLossPrice.ASK:
                            limitPrice = DataFeed.TradeLimitPrice.Custom;
                            price = option.Ask;
                            break;
                        case DataFeed.ProfitLossPrice.LAST:
                            limitPrice = DataFeed.TradeLimitPrice.Custom;
                            price = option.Last;
                            break;
                        case DataFeed.ProfitLossPrice.Mark:
                            limitPrice = DataFeed.TradeLimitPrice.Mark;
                            break;
                        case DataFeed.ProfitLossPrice.THEORETICAL:
                            limitPrice = DataFeed.TradeLimitPrice.Theoretical;
                            break;
                        // MEDIAN is mapped to the SPLIT limit type, not to a similarly named one.
                        case DataFeed.ProfitLossPrice.MEDIAN:
                            limitPrice = DataFeed.TradeLimitPrice.SPLIT;
                            break;
                    }

                    // Every returned trade is flagged WhatIf. A null result skips the loop and is
                    // still returned after the strategy is marked.
                    trades = option.AddTrade(quantity, limitPrice, price, OrderSource.MANUAL);
                    if (trades != null)
                    {
                        foreach (Trade trade in trades)
                        {
                            trade.WhatIf = true;
                        }
                    }
                }

                // Both the hide path and the add path reach this point, so either one triggers an
                // immediate recalculation and a single queued RedrawLegsPayoff.
                strategy.Changed = true;
                strategy.ImmediateRecalc = true;
                strategy.AddRunOnceAction(new Action(RedrawLegsPayoff));
                return trades;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers see null just as on an early
                // exit, and finally still pops the debug entry.
                Logger.Iceberg.Error(ex);
                return null;
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Has no catch block, unlike Chain_OnSetOptionQuantity, so exceptions from the helper
        /// reach the caller after PopDebug runs.
        /// </summary>
        public void ResetPayoffZoomPan()
        {
            try
            {
                PushDebug(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215177133, 3));
                IxroLio.Chain.Resources.ctlComparison.ResetPayoffZoom<ctlComparisonPayoff>(payoff, 'ƺ', 'ƭ');
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Follows the same pattern as ResetPayoffZoomPan: the payoff control goes to a helper, and
        /// errors propagate.
        /// </summary>
        public void PayoffSaveAsImage()
        {
            try
            {
                PushDebug(IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 22, 5, 1264984693));
                ctlWhatIfPlanner.ResetPayoffChart<ctlComparisonPayoff>(payoff, 'Ϸ', '\u0382');
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Printing also has no catch, so a failure in the print helper surfaces to the caller.
        /// </summary>
        public void PrintPayoff()
        {
            try
            {
                PushDebug(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286038, null, 4));
                IxroLio.Chain.Resources.ctlComparison.PrintPayoffChart<ctlComparisonPayoff>(payoff, 965, '\u0380');
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Styles a strategy row's header from the strategy's position in m_workingStrategies. It
        /// runs only when at least four working strategies exist; otherwise the grid's default
        /// header style is left unchanged.
        /// </summary>
        protected void GrdStrategies_GetRowHeaderStyle(
          object sender,
          GridGetRowHeaderStyleEventArgs e)
        {
            try
            {
                PushDebug(CtlSimpleChain.ReadResourceString(null, 5, 193702702));
                // Requiring a count of four also keeps the indexes 0 to 3 used below in range.
                if (m_workingStrategies == null || m_workingStrategies.Count < 4 || e == null)
                {
                    return;
                }

                if (CtlSimpleChain.GetRowContainer<GridRowEventArgs>(e, 281, 261) == null
                    || CtlSimpleChain.GetRowHeaderStyle<GridGetRowHeaderStyleEventArgs>(e, 733, 'ʯ') == null)
                {
                    return;
                }

                // The strategy comes from the row's Tag; rows whose tag is not a StrategyContext
                // keep their style.
                StrategyContext strategy = OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(CtlSimpleChain.GetRowContainer<GridRowEventArgs>(e, 440, 420), 384, 'Ǯ') as StrategyContext;
                if (strategy == null)
                {
                    return;
                }

                // Reads the header's current background color and sets the active-row indicator to
                // its inverse, so the indicator contrasts with the header.
                Color color = ChainHelpers.GetBackgroundColor<Background>(
                    IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadBackground<BaseRowHeaderVisualStyle>(CtlSimpleChain.GetRowHeaderStyle<GridGetRowHeaderStyleEventArgs>(e, 223, '\u00AD'), 429, 'ǃ'),
                    808, '̑');
                OptionChainGrid.OptionChainGridControl.SetActiveRowIndicatorColor<RowHeaderVisualStyle>(
                    CtlSimpleChain.GetRowHeaderStyle<GridGetRowHeaderStyleEventArgs>(e, 413, 'ǯ'),
                    ctlQuickComparison.InvertColor(color, 733, 706), 273, 'Ĕ');

                // Strategies at positions 0 to 3 take the matching ColorGroups entry. Any other
                // strategy falls through with colors still null.
                Color[] colors = null;
                if (strategy == m_workingStrategies[0])
                {
                    colors = ColorGroups[0];
                }
                else if (strategy == m_workingStrategies[1])
                {
                    colors = ColorGroups[1];
                }
                else if (strategy == m_workingStrategies[2])
                {
                    colors = ColorGroups[2];
                }
                else if (strategy == m_workingStrategies[3])
                {
                    colors = ColorGroups[3];
                }

                // The fallback set depends on brightness: 127 or less selects the first set, and
                // for example 200 selects the set with black and white entries. Only element 0 of
                // either set is used below.
                if (colors == null)
                {
                    if (IxroLio.Chain.Forms.frmQuickComparison.GetColorBrightness(color, 641, 759) <= 127)
                    {
                        colors = new Color[]
                        {
                            ctlQuickComparison.ResolveColor(329, 'ū'),
                            ctlQuickComparison.ResolveColor(178, '\u0093'),
                            ctlQuickComparison.ResolveColor(745, 'ˋ'),
                            ctlQuickComparison.ResolveColor(435, 'ƒ')
                        };
                    }
                    else
                    {
                        colors = new Color[]
                        {
                            ctlQuickComparison.ResolveColor(459, 'Ǫ'),
                            Color.Black,
                            Color.White,
                            Color.Black
                        };
                    }
                }

                // Of the chosen set, only the first color is applied, as the header text color.
                e.Style.TextColor = colors[0];
                // For selected, read-only selected and non-selectable states, the header
                // background is replaced by the grid's default cell background. Setting Color1 and
                // Color2 to the same value gives a flat fill.
                switch (e.StyleType)
                {
                    case StyleType.Selected:
                    case StyleType.SelectedMouseOver:
                    case StyleType.ReadOnlySelected:
                    case StyleType.ReadOnlySelectedMouseOver:
                    case StyleType.NotSelectable:
                        color = grdStrategies.DefaultVisualStyles.CellStyles.Default.Background.Color1;
                        e.Style.Background.Color1 = color;
                        e.Style.Background.Color2 = color;
                        break;
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// When the horizontal scrollbar appears or disappears, the footer panel height is
        /// recomputed from GrdStrategiesGetIdealHeight plus 2, so the grid's ideal height is
        /// applied again.
        /// </summary>
        protected void GrdStrategies_HScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                PushDebug(ctlQuickComparison.DecodeString(966056709, null, 0));
                ctlWhatIfPlanner.SetHeight<Control>(chainResources.FooterPanel, GrdStrategiesGetIdealHeight() + 2, 'Ï', 135);
            }
            finally
            {
                PopDebug();
            }
        }
    }
}
