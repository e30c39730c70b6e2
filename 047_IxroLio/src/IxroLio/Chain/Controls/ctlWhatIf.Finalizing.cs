/*
 * Finalizes the working strategy of the what-if control. Under a monitor lock, it adds an
 * offsetting trade for each usable security in the current strategy and can record a plan
 * snapshot. It then saves the strategy to a temporary file and reloads that file into each of the
 * other strategy slots. Finally it rebinds the grid rows to the strategy slots and reapplies the
 * comparison settings. It returns true only when every step completes, and any exception is logged
 * and turned into false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using R = IxroLio.Chain.Resources;

using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.WhatIf;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Chain.Controls;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIf
    {
        /// <summary>
        /// Returns false when it cannot take the lock, has no StrategyContext, finds no
        /// non-finalized trades, fails to save, or throws. The finally block releases the lock and
        /// pops the debug entry on every one of these paths.
        /// </summary>
        public override bool FinalizeSelected()
        {
            PushDebug(R.ctlChain.DecodeString(null, 1182287248, null, 1));

            // Lives outside the try so the finally block can tell whether Monitor.Exit is owed.
            bool lockTaken = false;
            try
            {
                // A null m_locker leaves lockTaken false, so the method logs and returns false
                // without doing any work.
                if (null != m_locker)
                {
                    ctlWhatIfPlanner.TryLockObjectRef<object>(m_locker, ref lockTaken, 406, 437);
                }

                if (false == lockTaken)
                {
                    R.Images.LogError<object, zalneBex.Logger>(ChainHelpers.GetDefaultLogger(825, 894), ctlQuickComparison.DecodeString(966056442, null, 2), 790, 'Ϳ');
                    return false;
                }

                // The property is read once into a local, so all later steps act on the same
                // object even if CurrentWorkingStrategy changes meanwhile.
                Object workingStrategy = CurrentWorkingStrategy;
                if (!(workingStrategy is StrategyContext))
                {
                    return false;
                }

                // Each security that passes all the filters below gets an offsetting trade; the
                // others are skipped with continue.
                if (null != (workingStrategy as StrategyContext).Securities)
                {
                    foreach (galdaLio.Security security in (workingStrategy as StrategyContext).Securities)
                    {
                        if ((null == security))
                        {
                            continue;
                        }

                        // Expired securities are skipped.
                        if (true == CtlSimpleChain.IsSecurityExpired<galdaLio.Security>(security, 303, 'ŷ'))
                        {
                            continue;
                        }

                        // A value whose absolute size is below double.Epsilon is treated as zero,
                        // and such a security needs no offset.
                        if (Forms.FrmExtendedChain.GetAbsoluteValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(security, 895, 801), 371, 'ũ') < double.Epsilon)
                        {
                            continue;
                        }

                        // Expiry dates equal to DateTime.MinValue are not usable, so the security
                        // is skipped.
                        if (CtlSimpleChain.AreDatesEqual(R.ctlWhatIfPlanner.ReadExpiryDate<galdaLio.Security>(security, 'ˑ', '˅'), DateTime.MinValue, 41, 109))
                        {
                            continue;
                        }

                        if (CtlSimpleChain.AreDatesEqual(R.ctlWhatIfPlanner.ReadExpiryDate<galdaLio.Security>(security, 'Ł', 'ŕ'), DateTime.MaxValue, 836, 768))
                        {
                            DateTime expiryDate = R.ctlWhatIfPlanner.ReadExpiryDate<galdaLio.Security>(security, 'ę', 'č');
                            if (Forms.FrmExtendedChain.GetYear(ref expiryDate, '\u009B', 168) == 1970)
                            {
                                continue;
                            }
                        }

                        // The security goes on only if CompareDates accepts its expiry against
                        // AnalysisDate.
                        if (!R.ctlWhatIfPlanner.CompareDates(R.ctlWhatIfPlanner.ReadExpiryDate<galdaLio.Security>(security, 'Ό', 'Θ'), AnalysisDate, 't', 115))
                        {
                            continue;
                        }

                        // These defaults stay in place for any price type the switch does not
                        // list: a traded-or-market order with a limit price of 0.
                        double limitPrice = 0d;
                        TradeLimitPrice limitType = TradeLimitPrice.TradedOrMarket;
                        // Maps the security's profit/loss price type to a trade limit type. BID
                        // and ASK take the limit from GetLimitPrice, THEORETICAL takes it from
                        // GetSecurityValue, and the other cases carry no explicit price.
                        switch (R.ctlComparison.GetProfitLossPriceType<galdaLio.Security>(security, 884, 787))
                        {
                            case ProfitLossPrice.MARKET:
                                limitType = TradeLimitPrice.TradedOrMarket;
                                break;

                            case ProfitLossPrice.BID:
                                limitType = TradeLimitPrice.LIMIT_PRICE;
                                limitPrice = WhatIfSettings.GetLimitPrice<galdaLio.Security>(security, 942, 1006);
                                break;

                            case ProfitLossPrice.ASK:
                                limitType = TradeLimitPrice.LIMIT_PRICE;
                                limitPrice = WhatIfSettings.GetLimitPrice<galdaLio.Security>(security, 479, 414);
                                break;

                            case ProfitLossPrice.MEDIAN:
                                limitType = TradeLimitPrice.SPLIT;
                                break;

                            case ProfitLossPrice.LAST:
                                limitType = TradeLimitPrice.Last;
                                break;

                            case ProfitLossPrice.THEORETICAL:
                                limitType = TradeLimitPrice.LIMIT_PRICE;
                                limitPrice = ctlQuickComparison.GetSecurityValue<galdaLio.Security>(security, 701, 736);
                                break;

                            case ProfitLossPrice.ClosingPrice:
                                limitType = TradeLimitPrice.ClosingPrice;
                                break;
                        }

                        // The trade amount is the negated security value. For example, a value of
                        // 3 adds a trade of -3, which offsets the current amount.
                        var addedTrades = security.AddTrade(-ctlQuickComparison.GetSecurityValue<galdaLio.Security>(security, 788, 842), limitType, limitPrice, OrderSource.UserInput);
                        if (null == addedTrades)
                        {
                            continue;
                        }

                        // Context flags are applied only when AddTrade actually produced trades.
                        if (addedTrades.Count > 0)
                        {
                            PropertyGridCell.ApplyContextFlags(workingStrategy as StrategyContext, true, 368, 318);
                        }
                    }
                }

                // The false argument is passed through to GetAllNonFinalizedTrades, and a null or
                // empty result ends the method with false.
                List<Trade> openTrades = (workingStrategy as StrategyContext).GetAllNonFinalizedTrades(false);

                if (null == openTrades)
                {
                    return false;
                }

                if (openTrades.Count < 1)
                {
                    return false;
                }

                // The plan snapshot step runs only when a snapshot chain already exists.
                if (null != planSnapshots)
                {
                    WhatIfPlanItemSnapshots planItem = new WhatIfPlanItemSnapshots();
                    // The new plan item's conditions copy the analysis date, underlying price and
                    // volatility change that are current at finalization.
                    OptionChainGridControl.SetAnalysisDate<WhatIfPlanConditions>(ctlQuickComparison.GetPlanConditions<WhatIfPlanItemSnapshots>(planItem, 574, 626), AnalysisDate, 241, 240);

                    R.Images.SetUnderlyingPrice<WhatIfPlanConditions>(ctlQuickComparison.GetPlanConditions<WhatIfPlanItemSnapshots>(planItem, 369, 317), comparisonState.Settings.UnderlyingPrice, 311, 283);
                    ctlWhatIfPlanner.SetVolatilityChange<WhatIfPlanConditions>(ctlQuickComparison.GetPlanConditions<WhatIfPlanItemSnapshots>(planItem, 94, 18), comparisonState.Settings.VolatilityChange, 914, 'ξ');

                    // IsPaperTradePlaced is called on each open trade, and its return value is
                    // discarded.
                    foreach (Trade trade in openTrades)
                    {
                        OptionChainGridControl.IsPaperTradePlaced<Trade>(trade, 31, 'm');
                    }

                    // The strategy is recalculated for AnalysisDate before the snapshot is taken,
                    // so the snapshot reflects the new trades.
                    PropertyGridCell.ApplyContextFlags(workingStrategy as StrategyContext, true, 238, 160);
                    R.ctlWhatIfPlanner.CalculateStrategy<StrategyContext>(workingStrategy as StrategyContext, AnalysisDate, StrategyCalculationMode.CALCULATE_NORMAL, 910, 969);

                    OptionChainGridControl.SetSnapshot<StrategyContextSnapshot, WhatIfPlanItemSnapshots>(planItem, new StrategyContextSnapshot(workingStrategy as StrategyContext), 10, 84);
                    WhatIfSettings.AddChildSnapshot<WhatIfPlanItemSnapshots, WhatIfPlanItemSnapshots>(planSnapshots, planItem, 688, 668);

                    // The new item is added as a child of the previous head and then becomes the
                    // head. Each finalization therefore extends the chain by one level.
                    planSnapshots = planItem;
                }

                if (null != comparisonState.Context)
                {
                    PropertyGridCell.ApplyContextFlags(comparisonState.Context, true, 702, 752);
                }

                // The saved file is how the finalized strategy gets copied into the other slots.
                string tempFile = Forms.frmQuickComparison.GetTempFilePath('͛', 816);
                try
                {
                    if (!ctlQuickComparison.SaveContextToFile<StrategyContext, string>(workingStrategy as StrategyContext, tempFile, StrategyContext.DEFAULT_SAVE_VERIFY, true, true, 726, 665))
                    {
                        return false;
                    }

                    // Slots 0 to 3 other than CurrentStrategyIndex are reinitialized from the
                    // file. For example, with current index 1, slots 0, 2 and 3 are reloaded.
                    for (int strategyIndex = 0; strategyIndex < 4; ++strategyIndex)
                    {
                        if (strategyIndex == CurrentStrategyIndex)
                        {
                            continue;
                        }

                        InitWorkingStrategy(tempFile, strategyIndex, false, null);

                        if ((null != m_workingStrategies) && (m_workingStrategies.Count > strategyIndex) && (null != m_workingStrategies[strategyIndex]))
                        {
                            // After reinitialization, StopAndDisposeContext is called on the
                            // context stored in that slot, provided the slot exists and is not
                            // null.
                            PropertyGridCell.StopAndDisposeContext<StrategyContext>(m_workingStrategies[strategyIndex], 'Ϟ', 'ϩ');
                        }
                    }
                }
                finally
                {
                    // The temporary file is deleted whether the save failed, a reload threw, or
                    // everything succeeded.
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                }

                int rowIndex = 0;
                while (rowIndex < 4)
                {
                    // Grid row 0 is skipped, so grid rows 1 to 4 map to strategy slots 0 to 3. The
                    // loop stops at the first entry that is not a GridRow.
                    if (!(grdStrategies.PrimaryGrid.Rows[rowIndex + 1] is GridRow row))
                    {
                        break;
                    }

                    // Rows are tagged with strategies only when at least four slots exist;
                    // otherwise every visited row's tag is cleared to null.
                    row.Tag = (null != m_workingStrategies) && (m_workingStrategies.Count >= 4) ? m_workingStrategies[rowIndex] : null;
                    row.InvalidateRender();

                    ++rowIndex;
                }

                // The comparison settings are reapplied with the true argument, and the current
                // strategy index is set again so the display follows the rebuilt strategies.
                SetUnderlyingPrice(comparisonState.Settings.UnderlyingPrice, true);
                SetAnalysisDate(comparisonState.Settings.AnalysisDate, true);
                SetVolatilityChange(comparisonState.Settings.VolatilityChange, true);

                SetCurrentStrategyIndex(CurrentStrategyIndex);

                // The flag requests a full redraw on the next paint.
                m_fullRedrawRequired = true;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception here is logged, and the method reports failure instead of
                // rethrowing.
                zalneBex.Logger.Iceberg.Error(ex);
                return false;
            }
            finally
            {
                // The monitor is exited only when this call took the lock.
                if (null != m_locker && lockTaken)
                {
                    Monitor.Exit(m_locker);
                }
                PopDebug();
            }
        }
    }
}
