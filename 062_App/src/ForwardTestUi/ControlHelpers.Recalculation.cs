/*
 * Advances the forward-test simulation of the current strategy to a given date and spot price.
 * RecalculateStrategy rounds the spot to the underlying's tick and stores it as the last price and
 * quotes. It then reprices each unexpired future from a theoretical formula and refreshes each
 * unexpired option's volatility. Securities that reach expiry are flattened with manual paper
 * trades, and an optional dialog can keep expired futures alive instead. The strategy is then
 * calculated, new and pending trades are stamped as filled at the given date, and a second
 * calculation runs when anything changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.Workflow;
using IxroLio.UI;
using IxroLio.WhatIf.Resources;

namespace ForwardTestUi
{
    internal sealed partial class ControlHelpers : AbstractPartControl
    {
        /// <summary>
        /// when is the simulated date and spot the new underlying price; interactive enables the
        /// chart marker, the dialogs and the zoom reset, while a non-interactive call flattens
        /// every newly expired security without asking.
        /// </summary>
        private void RecalculateStrategy(DateTime when, double spot, bool interactive)
        {
            // With no strategy or no main underlying the call returns before touching anything,
            // including forwardTestState.Updated.
            if (strategy == null) return;

            var underlying = ctlGeneratorPreview.GetMainUnderlying<StrategyContext>(strategy, 687, 707);

            if (underlying == null) return;

            // isBusy is cleared at the start and becomes true only if this call stamps at least
            // one trade as filled.
            isBusy = false;

            if (interactive)
            {
                forwardTestState.Chart.MarkerDate = when;
            }

            ChartStyleHelper.SetStrategyAnalysisDate<StrategyContext>(strategy, when, 25, '#');

            double minTick = GetMinTick<Security>(underlying, 770, 806);

            // Rounding happens before the price is stored, so the last price and both quote calls
            // use the same tick-aligned value.
            spot = RoundToTick(spot, minTick, 836, 852);

            SetLastPrice<Security>(underlying, spot, 496, 439);

            // Quotes are set only for tradable underlyings, while the last price above is set
            // regardless.
            if (ChartHelper.IsTradable<Security>(underlying, 'Ϛ', 975))
            {
                ctlForwardTest.SetSecurityQuotes<Security>(underlying, spot, 'ͺ', 851);
                ctlForwardTest.SetSecurityQuotes<Security>(underlying, spot, '(', 2);
            }

            if (underlying.Futures != null)
            {
                foreach (UnderlyingFuture future in underlying.Futures)
                {
                    if (future == null) continue;

                    // The CompareDates test on expiry is the same one the expiry step below uses,
                    // so futures it matches keep their old price and are left to be flattened
                    // there.
                    if (CompareDates(ChartHelper.GetExpiryDate<Security>(future, 577, 569), when, 949, 'π'))
                        continue;

                    var futureUnderlying = ctlGeneratorPreview.GetFutureUnderlying<UnderlyingFuture>(future, 542, 519);

                    // The net price comes from the future's own underlying, its last price and the
                    // future's expiry date.
                    double netPrice = ChartStyleHelper.GetUnderlyingNetPrice<Underlying>(futureUnderlying, when, ChartHelper.GetExpiryDate<Security>(future, 273, 361), ctlGeneratorPreview.GetLastPrice<Security>(futureUnderlying, 902, 'χ'), 243, 246);

                    // The theoretical price is passed netPrice in two argument positions and
                    // becomes both the future's last price and its quotes.
                    double futurePrice = ctlForwardTest.CalculateTheoreticalFuturePrice<UnderlyingFuture>(future, netPrice, ChartHelper.GetExpiryDate<Security>(future, 228, 156), when, ChartHelper.GetFutureConstant<UnderlyingFuture>(future, 58, 122), GetMinTick<Security>(future, 879, 843), netPrice, 223, 140);

                    SetLastPrice<Security>(future, futurePrice, 435, 500);
                    ctlForwardTest.SetSecurityQuotes<Security>(future, futurePrice, 'Π', 906);
                    ctlForwardTest.SetSecurityQuotes<Security>(future, futurePrice, 'Ə', 422);
                }
            }

            if (underlying.Options != null)
            {
                foreach (Option op in underlying.Options)
                {
                    if (op == null) continue;

                    // Options without an underlying are skipped, because the volatility
                    // computation needs that underlying.
                    if (ChartHelper.GetUnderlying<Option>(op, 'ʚ', 697) == null) continue;

                    if (CompareDates(ChartHelper.GetExpiryDate<Security>(op, 962, 954), when, 323, 'Ķ')) continue;

                    // Volatility is derived from the underlying, series, trading class, expiry,
                    // current date and strike, and is stored on the option before the strategy is
                    // calculated.
                    double volatility = ctlGeneratorPreview.ComputeOptionVolatility<string, Underlying>(ChartHelper.GetUnderlying<Option>(op, '\u0098', 187), ChartHelper.GetOptionSeries<Option>(op, 707, '˙'), ctlForwardTest.GetOptionTradingClass<Option>(op, 267, 'Ŀ'), ChartHelper.GetExpiryDate<Security>(op, 351, 295), when, ChartStyleHelper.GetOptionStrike<Option>(op, 892, 825), 'ǎ', 'Ə');

                    ChartStyleHelper.SetOptionVolatility<Option>(op, volatility, 'ś', 292);
                }
            }

            bool changed = false;

            if (strategy.Securities != null)
            {
                var expired = new List<Security>();
                bool hasFutures = false;

                foreach (Security security in strategy.Securities)
                {
                    if (!CompareDates(ChartHelper.GetExpiryDate<Security>(security, 746, 658), when, 81, '$')) continue;

                    // expiredSecurities lives across calls, so each security is collected here at
                    // most once, even if it is still expired on later dates.
                    if (expiredSecurities.Contains(security)) continue;

                    expired.Add(security);
                    expiredSecurities.Add(security);

                    hasFutures |= security is UnderlyingFuture;
                }

                if (expired.Count > 0)
                {
                    RunWithoutCallback();

                    if (interactive)
                    {
                        string message = ctlForwardTest.LocalizedTextThree();
                        // Security keys are ordered through the IdentityText selector and joined
                        // with a resolved separator to list the expired names in the message.
                        string names = string.Join(ctlGeneratorPreview.ResolveString(null, 7, 128550038), expired.Select<Security, string>(DelegateCache.Instance.SecurityKey).OrderBy<string, string>(DelegateCache.Instance.IdentityText));
                        message = ChartHelper.ConcatenateStrings<string, string>(message, names, 510, 'Ǉ');

                        if (hasFutures)
                        {
                            message = ChartHelper.ConcatenateStrings<string, string>(message, ctlForwardTest.LocalizedTextFour(), 344, 'š');

                            int answer = ctlForwardTest.ShowTaskDialogResult<string, string, string, string, IWin32Window, string>(ctlForwardTest.LocalizedTextSix(), message, new string[] { ctlForwardTest.LocalizedTextSeven(), ctlForwardTest.LocalizedTextFive() }, null, ctlGeneratorPreview.ResolveString(null, 2, 128550123), ctlGeneratorPreview.ResolveString(null, 8, 128550113), false, ctlGeneratorPreview.ResolveString(null, 0, 128550121), 233, 'ñ');

                            // Only when the dialog returns 100 are the expired futures kept alive:
                            // their expiry moves to a date derived from DateTime.MaxValue and they
                            // leave the flatten list. They stay in expiredSecurities, so later
                            // calls do not list them again.
                            if (answer == 100)
                            {
                                var rolledFutures = new List<UnderlyingFuture>();

                                foreach (Security security in expired)
                                {
                                    var future = security as UnderlyingFuture;
                                    if (future == null) continue;

                                    DateTime farExpiry = DateTime.MaxValue;
                                    ChartStyleHelper.SetSecurityExpiryDate<Security>(future, AddDaysToDate(ref farExpiry, -1d, '̌', 'Ͷ'), 452, 'ƹ');

                                    rolledFutures.Add(future);
                                }

                                // Removal runs in a separate loop, because changing expired while
                                // enumerating it would throw InvalidOperationException.
                                foreach (UnderlyingFuture future in rolledFutures)
                                {
                                    expired.Remove(future);
                                }
                            }
                        }
                        else
                        {
                            ChartHelper.ShowTaskDialog<IWin32Window, string, string>(ctlForwardTest.LocalizedTextSix(), message, false, null, 181, '´');
                        }
                    }

                    foreach (Security security in expired)
                    {
                        // Each closing trade from Flat is placed as a paper trade, and changed is
                        // set for every expired security even when Flat returns nothing.
                        List<Trade> trades = security.Flat(OrderSource.MANUAL);

                        if (trades != null && trades.Count > 0)
                        {
                            foreach (Trade trade in trades)
                            {
                                if (trade == null) continue;

                                ctlGeneratorPreview.PlacePaperTrade<Trade>(trade, 73, 102);
                            }
                        }

                        changed = true;
                    }
                }
            }

            var workflow = ChartHelper.FindStrategyExtension<StrategyContext, Type>(strategy, typeof(WorkflowExtension), 315, 348) as WorkflowExtension;

            // The workflow manager is re-enabled only when the strategy carries a
            // WorkflowExtension that has a manager.
            if (workflow != null && workflow.Manager != null)
            {
                workflow.Manager.Enabled = true;
            }

            strategy.AtNowAnalysisDate = when;

            DateTime analysisDate = strategy.GetPreferredAnalysisDate();

            // Trade ids are captured before Calculate so that trades created by the calculation
            // can be told apart afterwards.
            List<Guid> previousTradeIds = strategy.GetAllTrades().Select<Trade, Guid>(DelegateCache.Instance.TradeGuid).ToList();

            strategy.Calculate(analysisDate, StrategyCalculationMode.CALCULATE_NORMAL);

            List<Trade> allTrades = strategy.GetAllTrades();
            List<Trade> pendingTrades = strategy.GetAllNonFinalizedTrades(false);

            // New ids are those from all trades after calculation, minus the ids recorded before
            // it and minus the ids of non-finalized trades, which are handled by the pending loop
            // below.
            List<Guid> newTradeIds = allTrades.Select<Trade, Guid>(DelegateCache.Instance.TradeReference)
                .Except(previousTradeIds)
                .Except(pendingTrades.Select<Trade, Guid>(DelegateCache.Instance.TradeGroup))
                .ToList();

            foreach (Guid tradeId in newTradeIds)
            {
                var filter = new TradeIdFilter();
                filter.TargetId = tradeId;

                // Each new id is looked up with a linear scan over allTrades, and only the first
                // match is stamped.
                Trade trade = allTrades.Where(filter.MatchesTrade).FirstOrDefault();

                if (trade != null)
                {
                    trade.FilledDateTime = when;
                    changed = true;
                    isBusy = true;
                }
            }

            // Every non-finalized trade is placed as a paper trade and gets the same fill date as
            // the new trades.
            foreach (Trade trade in pendingTrades)
            {
                trade.PlacePaperTrading();
                trade.FilledDateTime = when;
                changed = true;
                isBusy = true;
            }

            // The second Calculate makes results include the fills and flattening trades, and the
            // full redraw flag makes the chart repaint everything.
            if (changed)
            {
                strategy.Changed = true;
                strategy.Calculate(analysisDate, StrategyCalculationMode.CALCULATE_NORMAL);
                m_fullRedrawRequired = true;
            }

            if (interactive)
            {
                payoffChart.AtNowAnalysisDate = when;
                payoffChart.ResetXZoom();
            }

            // Updated is set on every call that gets past the early returns, whether or not
            // anything changed.
            forwardTestState.Updated = true;
        }
    }
}
