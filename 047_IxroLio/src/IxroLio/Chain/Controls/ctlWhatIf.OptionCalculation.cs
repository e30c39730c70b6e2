/*
 * Runs a what-if pricing pass on one option and resets the control's list of working strategies.
 * CalculateOption stops early for a null option, an expired one or one with no underlying.
 * Otherwise it refreshes the option's underlying values for AnalysisDate and recalculates it. It
 * then either simulates settlement (flat, exercise or flag as exercised, all tagged
 * WHATIF_SETTLEMENT) or removes earlier simulated settlement trades. ClearWorkingStrategies takes
 * m_locker with a timeout, detaches handlers from the old strategies and queues their cleanup,
 * refills the list with four null slots, then resets the price and volatility changes and
 * AnalysisDate, using GetFocusedControl to keep keyboard focus.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Chain.Forms;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIf : ctlComparison
    {
        /// <summary>
        /// Every method here pairs PushDebug with PopDebug in a finally block, so each early return
        /// still pops the debug entry.
        /// </summary>
        protected virtual void CalculateOption(Option opt, double volatilityOffset = 0)
        {
            try
            {
                PushDebug(WhatIfSettings.DecodeString(13L, 1052198801, 0));
                if (opt == null)
                {
                    return;
                }
                if (CtlSimpleChain.IsSecurityExpired<Security>(opt, 397, 'Ǖ'))
                {
                    return;
                }
                if (WhatIfPlannerForm.GetUnderlying<Option>(opt, 793, 861) == null)
                {
                    return;
                }
                // The offset is applied to the option only when this check on volatilityOffset
                // passes; otherwise the option keeps its current pricing inputs.
                if (ChainHelpers.IsPriceValid(volatilityOffset, 94, 46))
                {
                    OptionChainGridControl.ApplyOptionPricing<Option>(opt, volatilityOffset, 238, '÷');
                }

                // Computed from the underlying, series, trading class, expiry, AnalysisDate and
                // strike, then stored below as the option's underlying price.
                double underlyingPrice = ChainHelpers.CalculateOptionVolatility<Underlying, string>(
                    WhatIfPlannerForm.GetUnderlying<Option>(opt, 315, 383),
                    frmQuickComparison.GetOptionSeries<Option>(opt, 74, '\u0017'),
                    FrmExtendedChain.GetOptionTradingClass<Option>(opt, 669, 717),
                    IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<Security>(opt, 'ʬ', 'ʸ'),
                    AnalysisDate,
                    ctlWhatIfPlanner.GetOptionStrike<Option>(opt, 846, 839),
                    264, 356);
                // Uses the underlying's own security value together with AnalysisDate, the trading
                // class and the expiry.
                double underlyingNetPrice = IxroLio.Chain.Resources.ctlWhatIfPlanner.GetUnderlyingNetPriceAt<string, Underlying>(
                    WhatIfPlannerForm.GetUnderlying<Option>(opt, 950, 1010),
                    AnalysisDate,
                    FrmExtendedChain.GetOptionTradingClass<Option>(opt, 577, 529),
                    IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<Security>(opt, 'ˣ', '˷'),
                    ctlQuickComparison.GetSecurityValue<Security>(WhatIfPlannerForm.GetUnderlying<Option>(opt, 882, 822), 22, 75),
                    900, 958);

                // What-if mode is switched on before any value is written, so the writes below are
                // made in that mode.
                frmQuickComparison.SetWhatIfMode<Security>(opt, true, 'ȶ', 604);
                // Writes only when the stored value differs; double.Epsilon is the smallest
                // positive double, so any real difference triggers the write and an exact match
                // such as 100.0 against 100.0 skips it.
                if (FrmExtendedChain.GetAbsoluteValue(frmQuickComparison.GetUnderlyingPrice<Option>(opt, 'ɰ', 'Ȓ') - underlyingPrice, 193, 'Û') > double.Epsilon)
                {
                    frmQuickComparison.SetUnderlyingPrice<Option>(opt, underlyingPrice, 572, 'ɯ');
                }
                if (FrmExtendedChain.GetAbsoluteValue(IxroLio.Chain.Resources.Images.ReadOptionUnderlyingPrice<Option>(opt, 461, 'Ǜ') - underlyingNetPrice, 734, '˄') > double.Epsilon)
                {
                    OptionChainGridControl.ApplyOptionPricing<Option>(opt, underlyingNetPrice, 534, 'Ȍ');
                }

                // Recalculates at AnalysisDate after the inputs are updated; the settlement branch
                // below reads the updated underlying price.
                PropertyGridCell.CalculateSecurity<Security>(opt, AnalysisDate, false, 36, 65);

                // When this date check holds, the option is settled in simulation; otherwise the
                // path further down removes earlier simulated settlements, so moving AnalysisDate
                // back undoes them.
                if (IxroLio.Chain.Resources.ctlWhatIfPlanner.CompareDates(AnalysisDate, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<Security>(opt, '̓', '̇'), '\u007F', 121))
                {
                    // A zero sign from the option's value means there is nothing to settle.
                    if (ctlQuickComparison.GetSign(ctlQuickComparison.GetSecurityValue<Security>(opt, 42, 116), 751, '˨') == 0)
                    {
                        return;
                    }

                    // A missing strategy or settings leaves the enum's default value, which then
                    // goes through the same Flat and Exercise checks.
                    StrategyContext strategy = IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadStrategy<Security>(opt, 'ļ', 'Ŀ');
                    StrategySettings settings = strategy == null ? null : FrmExtendedChain.GetStrategySettings<StrategyContext>(strategy, 561, 'ɔ');
                    WhatIfSettlementMethod settlementMethod = settings == null
                        ? default(WhatIfSettlementMethod)
                        : WhatIfPlannerForm.GetSettlementMethod<StrategySettings>(settings, 'ˈ', 'ʰ');

                    if (settlementMethod == WhatIfSettlementMethod.Flat)
                    {
                        // All simulated settlements use OrderSource.WHATIF_SETTLEMENT,
                        // which the removal loop below relies on to find them again.
                        opt.Flat(OrderSource.WHATIF_SETTLEMENT);
                        return;
                    }
                    // Any method other than Flat or Exercise leaves the option untouched.
                    if (settlementMethod != WhatIfSettlementMethod.Exercise)
                    {
                        return;
                    }

                    // The comparisons are strict: a call with the underlying at 105 and strike 100
                    // is in the money, but at exactly 100 it is flattened. A series that is
                    // neither CALL nor PUT stays out of the money.
                    bool inTheMoney = false;
                    if (frmQuickComparison.GetOptionSeries<Option>(opt, 567, 'ɪ') == OptionSeries.CALL)
                    {
                        inTheMoney = frmQuickComparison.GetUnderlyingPrice<Option>(opt, 'ȷ', 'ɔ') > ctlWhatIfPlanner.GetOptionStrike<Option>(opt, 599, 606);
                    }
                    else if (frmQuickComparison.GetOptionSeries<Option>(opt, 29, '@') == OptionSeries.PUT)
                    {
                        inTheMoney = frmQuickComparison.GetUnderlyingPrice<Option>(opt, 'ı', 'Œ') < ctlWhatIfPlanner.GetOptionStrike<Option>(opt, 778, 771);
                    }

                    // In the money, a positive quantity is exercised. A negative or zero quantity
                    // falls to the else branch and is only flagged as exercised.
                    if (!inTheMoney)
                    {
                        opt.Flat(OrderSource.WHATIF_SETTLEMENT);
                    }
                    else if (Math.Sign(opt.Quantity) > 0)
                    {
                        opt.Exercise(double.NaN, OrderSource.WHATIF_SETTLEMENT);
                    }
                    else
                    {
                        opt.FlagAsExercised(double.NaN, OrderSource.WHATIF_SETTLEMENT);
                    }
                    return;
                }

                // With no trade list there are no simulated settlements to remove.
                if (opt.Trades?.Trades == null)
                {
                    return;
                }

                // Matching trades are collected first so that RemoveTrade does not change the
                // collection while it is being enumerated.
                List<Trade> settlementTrades = new List<Trade>();
                foreach (Trade trade in opt.Trades.Trades)
                {
                    if (trade.OrderSource == OrderSource.WHATIF_SETTLEMENT)
                    {
                        settlementTrades.Add(trade);
                    }
                }

                foreach (Trade trade in settlementTrades)
                {
                    // Each removed settlement trade also has its child trades removed from the
                    // strategy by ID; a null Strategy skips that step.
                    opt.Trades.RemoveTrade(trade, false);
                    if (trade.ChildTradesIDs == null)
                    {
                        continue;
                    }
                    foreach (Guid childTradeId in trade.ChildTradesIDs)
                    {
                        opt.Strategy?.RemoveTradeById(childTradeId);
                    }
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Returns null unless the active form is this control's parent form and the handle of the
        /// focused window is nonzero; the handle is then mapped back to its WinForms control.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            try
            {
                PushDebug(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175829, 0));
                Form activeForm = ChainHelpers.GetActiveForm('ĳ', 350);
                object parentForm = IxroLio.Chain.Resources.Images.FindParentForm<Control>(this, 1019, 1023);
                if (activeForm == parentForm as Form)
                {
                    IntPtr handle = GetFocus();
                    if (ctlWhatIfPlanner.AreHandlesDifferent(handle, IntPtr.Zero, 614, 583))
                    {
                        focusedControl = WhatIfPlannerForm.ControlFromHandle(handle, 'ͼ', 826);
                    }
                }
            }
            finally
            {
                PopDebug();
            }
            return focusedControl;
        }

        protected override void ClearWorkingStrategies(bool recursive = true)
        {
            // Records whether the lock was acquired, so the finally block calls Monitor.Exit only
            // on a lock this call holds.
            bool lockTaken = false;
            try
            {
                PushDebug(ctlQuickComparison.DecodeString(966055983, null, 6));
                if (m_locker != null)
                {
                    // Waits for m_locker with 2500 as the timeout; a null m_locker skips locking
                    // entirely.
                    ctlWhatIfPlanner.TryLockObject<object>(m_locker, 2500, ref lockTaken, 'Ȥ', 589);
                    if (!lockTaken)
                    {
                        // If the lock is not obtained, a recursive call retries by queuing
                        // ResetWorkingStrategies after a delay of 100, and a non-recursive call
                        // only logs. Either way nothing is changed.
                        if (recursive)
                        {
                            ChainHelpers.InvokeAfterDelay<Action>(100, new Action(ResetWorkingStrategies), '\u038D', 968);
                        }
                        else
                        {
                            IxroLio.Chain.Resources.Images.LogError<object, zalneBex.Logger>(ChainHelpers.GetDefaultLogger(565, 626), IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287025, null, 4), 477, 'ƴ');
                        }
                        return;
                    }
                }

                if (m_workingStrategies == null)
                {
                    m_workingStrategies = new List<StrategyContext>();
                }
                else
                {
                    // The list is copied and cleared first, so cleanup iterates the snapshot while
                    // m_workingStrategies is already empty.
                    List<StrategyContext> strategies = new List<StrategyContext>(m_workingStrategies);
                    m_workingStrategies.Clear();
                    foreach (StrategyContext strategy in strategies)
                    {
                        // A separate closure object per strategy lets each delayed Run act on its
                        // own strategy rather than on the loop variable.
                        CleanupStrategyClosure cleanup = new CleanupStrategyClosure();
                        cleanup.Strategy5 = strategy;
                        if (cleanup.Strategy5 == null)
                        {
                            continue;
                        }
                        // Null and disposed contexts are skipped, as they need no detaching.
                        if (IxroLio.Chain.Resources.ctlWhatIfPlanner.IsContextDisposed<StrategyContext>(cleanup.Strategy5, 451, 506))
                        {
                            continue;
                        }
                        // The strategy is suspended before its event handlers are removed, and the
                        // final cleanup runs later through InvokeAfterDelay.
                        ChainHelpers.SetSuspended<StrategyContext>(cleanup.Strategy5, true, 617, 514);
                        cleanup.Strategy5.OnFullCalculate -= Str_OnFullCalculate;
                        cleanup.Strategy5.OnFastCalculate -= Str_OnFastCalculate;
                        cleanup.Strategy5.OnSecurityAdded -= HandleSecurityAdded;
                        CtlSimpleChain.UpdateTradeHandler<StrategyContext, Security.OnAddRemoveTradeDelegate>(cleanup.Strategy5, new Security.OnAddRemoveTradeDelegate(OnWorkingStrategyAddTrade), '\u008F', '÷');
                        CtlSimpleChain.UpdateTradeHandler<StrategyContext, Security.OnAddRemoveTradeDelegate>(cleanup.Strategy5, new Security.OnAddRemoveTradeDelegate(OnWorkingStrategyAddTrade), 'Ų', 'ċ');
                        ChainHelpers.InvokeAfterDelay<Action>(1, new Action(cleanup.Run), '¨', 237);
                    }
                }

                // After this loop the list holds exactly four null slots, whether it was newly
                // created or refilled.
                for (int index = 0; index < 4; index++)
                {
                    m_workingStrategies.Add(null);
                }

                // Without payoff the list is reset but the price, volatility and date settings are
                // left unchanged.
                if (payoff == null)
                {
                    return;
                }

                // Focus is captured before the reset and restored at the end, so resetting the
                // settings does not leave focus elsewhere.
                Control focusedControl = GetFocusedControl();
                WhatIfPlannerForm.IsControlReady(payoff, 605, 631);

                UnderlyingPriceChange = 0.0;
                VolatilityChange = 0.0;
                DateTime now = IxroLio.Chain.Resources.ctlChain.GetCurrentDateTime('ˠ', 674);
                DateTime analysisDate = IxroLio.Chain.Resources.ctlChain.GetDate(ref now, '\u007F', 118);
                analysisDate = analysisDate.AddHours(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetHourOfDay(ref now, 'ʀ', 737));
                // The final value takes now's minutes but not its seconds. With now at 14:37:52,
                // GetDate giving that day's midnight and GetHourOfDay giving 14, AnalysisDate
                // becomes 14:37:00.
                now = analysisDate.AddMinutes(now.Minute);
                AnalysisDate = now;
                focusedControl?.Focus();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so callers continue even if the reset
                // failed partway.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The lock is released before PopDebug, and only when TryLockObject reported it
                // taken.
                if (m_locker != null && lockTaken)
                {
                    Monitor.Exit(m_locker);
                }
                PopDebug();
            }
        }
    }
}
