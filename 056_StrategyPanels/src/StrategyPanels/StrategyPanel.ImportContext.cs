/*
 * Loads portfolio positions chosen in a dialog into the owning strategy as filled trades,
 * reporting the outcome through callback as Cancelled or Completed. Positions that already carry a
 * Security get fresh trades on that security. Positions with a future symbol are matched to an
 * existing security or get a newly created future added to the strategy context. Any other
 * position with a chain element becomes a new option on underlying, with implied volatility and
 * greeks computed from its fill. The positions, callback, underlying and hasPending fields are
 * shared with the rest of ImportContext, and on completion the owner is flagged for redraw and
 * change and ClearOwner is queued as a run-once action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeTheoreticals;

using DataFeed;

using IxroLio.UI;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;

using LoadFromPortfolioForm = IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio;
using LoadFromPortfolioResources = IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio;
using FutureOptionWarningResources = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning;
using PendingOrdersWarningResources = IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning;
using BasketControl = IxroLio.Strategy.Controls.Basket.ctlBasket;
using BasketResources = IxroLio.Strategy.Resources.ctlBasket;
using GeneralResources = IxroLio.Strategy.Resources.ctlGeneral;
using StrategyResources = IxroLio.Strategy.Resources.ctlStrategy;
using StrategyLegsResources = IxroLio.Strategy.Resources.ctlStrategyLegs;
using TradesControl = IxroLio.Strategy.Controls.Views.ctlTrades;
using PayoffControl = IxroLio.Strategy.Controls.Views.ctlPayoff;
using EquityChartControl = IxroLio.Strategy.Controls.Equity.ctlEquityChart;

namespace StrategyPanels
{
    internal sealed partial class StrategyPanel : AbstractPartControl
    {
        internal sealed partial class ImportContext
        {
            /// <summary>
            /// Runs the whole import synchronously on the calling thread. Every exit path invokes
            /// callback (when set) exactly once. Only the final Completed path sets
            /// strategy.Changed and queues ClearOwner, so the two early returns leave the strategy
            /// flags untouched.
            /// </summary>
            internal void Import()
            {
                // The using block disposes the dialog on every exit, including the early returns
                // and the return inside the confirmation branch.
                using (LoadFromPortfolioForm form = new LoadFromPortfolioForm(positions))
                {
                    // Any dialog result other than OK, such as closing the window, ends the import
                    // as Cancelled before positions is touched.
                    if (LoadFromPortfolioResources.ShowFormDialog<Form>(form, 618, 'ɓ') != DialogResult.OK)
                    {
                        callback?.Invoke(ImportStage.Cancelled);
                        return;
                    }

                    // The field is replaced by the list held by the form after the dialog, so
                    // later passes work on what the user confirmed rather than on the list passed
                    // to the constructor.
                    positions = form.positions;
                    // A null list is reported as Completed, not Cancelled, and nothing on the
                    // strategy is changed or queued.
                    if (positions == null)
                    {
                        callback?.Invoke(ImportStage.Completed);
                        return;
                    }

                    // First pass only: collects display names of securities for which the
                    // trade-count call returns non-zero, so the user can be asked to confirm
                    // before anything is modified.
                    List<string> tradedSecurities = new List<string>();
                    foreach (ImportPosition position in positions)
                    {
                        // Null entries, entries without an open position, and zero-quantity
                        // positions are skipped here and again in the second pass, so both passes
                        // look at the same set.
                        if (position == null || position.Position == null || position.Position.Quantity == 0d)
                            continue;

                        // Positions without a Security never contribute a name here; they are
                        // handled by the future or option routes in the second pass.
                        Security security = position.Security;
                        if (security == null)
                            continue;

                        if (LoadFromPortfolioForm.GetNumberOfTrades<TradeList>(StrategySettingsPanel3.GetTrades<Security>(security, '®', 248), 749, 686) != 0)
                            tradedSecurities.Add(StrategySettingsControl.SecurityName<Security>(security, 'Ť', 379));
                    }

                    // The confirmation dialog appears only when at least one name was gathered;
                    // with an empty list the import proceeds straight to the second pass.
                    if (tradedSecurities.Count > 0)
                    {
                        // The message is assembled in three parts: a leading localized text, the
                        // gathered names joined with a separator, and a trailing localized text.
                        string message = GeneralResources.GetLocalizedText06();
                        message = LoadFromPortfolioResources.JoinStrings<string, string>(message, calneVo.Extensions.StringListJoin(tradedSecurities, ctlStrategySettingsCurrencySimple.DecodeString(0, '#', 9663521)), 'ǩ', 'Ɣ');
                        message = LoadFromPortfolioResources.JoinStrings<string, string>(message, GeneralResources.GetLocalizedText07(), '˞', 'ʣ');

                        // The task dialog is given two button captions; only a return value of 100
                        // lets the import continue, and any other value cancels it.
                        if (PayoffControl.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
                                GeneralResources.GetLocalizedText10(),
                                message,
                                new string[] { GeneralResources.GetLocalizedText11(), GeneralResources.GetLocalizedText08() },
                                StrategyPanel.GetActiveForm('Ŋ', 381),
                                FrmAccountMismatch.DecodeString(997735070, 15L, 12, 1),
                                FrmAccountMismatch.DecodeString(997735065, 1L, 15, 6),
                                false,
                                FrmAccountMismatch.DecodeString(997735067, 15L, 11, 4),
                                '̸',
                                895) != 100)
                        {
                            // Cancelling here happens before any trades are cleared or added, so
                            // the strategy is left as it was.
                            callback?.Invoke(ImportStage.Cancelled);
                            return;
                        }
                    }

                    // Second pass: each surviving position takes exactly one route: existing
                    // security, future, or new option. The continue statements at the end of each
                    // route keep it from reaching the next.
                    foreach (ImportPosition position in positions)
                    {
                        if (position == null || position.Position == null || position.Position.Quantity == 0d)
                            continue;

                        // A non-null Security selects the first route; the block always ends in
                        // continue, so such positions never reach the future or option code.
                        Security security = position.Security;
                        if (security != null)
                        {
                            // The security's trade list is cleared before the new trade is added.
                            IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.ClearTrades<TradeList>(StrategySettingsPanel3.GetTrades<Security>(security, '̴', 866), 207, 211);

                            // The fill price is derived from the open position together with the
                            // security's resolved symbol and is reused both for the new trade and
                            // as its filled price.
                            double securityPrice = StrategyEditorControl.GetAveragePrice<OpenPosition, SymbolSelection>(position.Position, ImportPosition.ResolveSymbol<Security>(security, 630, 553), 122, 113);
                            // AddTrade is given the position quantity and a user-defined limit
                            // price; a null or empty result skips the position without setting
                            // hasPending.
                            List<Trade> securityTrades = security.AddTrade(position.Position.Quantity, TradeLimitPrice.USER_DEFINED_PRICE, securityPrice, 0);
                            if (securityTrades == null || securityTrades.Count < 1)
                                continue;

                            foreach (Trade trade in securityTrades)
                            {
                                if (trade == null)
                                    continue;

                                // Each returned trade is processed in turn, and its completion
                                // reason is set to REAL_MARKET.
                                StrategySettingsForm.ExecuteTradeAction<Trade>(trade, 'ˡ', 759);
                                // The filled price is set from the derived price together with the
                                // position's second-currency average price.
                                trade.SetFilledPrice(securityPrice, position.Position.AveragePriceSecondCurrency);
                                StrategySettingsForm.SetCompletionReason<Trade>(trade, OrderCompletionReason.REAL_MARKET, 480, 487);

                                // The fill time is copied only when it differs from both
                                // DateTime.MinValue and DateTime.MaxValue; otherwise the trade
                                // keeps whatever time it already has.
                                if (StrategyLegsResources.AreDatesDifferent(position.FilledDateTime, DateTime.MinValue, 432, 452)
                                    && StrategyLegsResources.AreDatesDifferent(position.FilledDateTime, DateTime.MaxValue, 424, 476))
                                {
                                    EquityChartControl.SetFilledDateTime<Trade>(trade, position.FilledDateTime, 'R', 98);
                                }

                                // An option is created from the position's chain element for each
                                // trade. A null result skips only the remaining steps for that
                                // trade, and hasPending is still set once the loop ends.
                                Option chainOption = ctlStrategySettingsPriceFilters.CreateOptionFromChain<StrategyContext, Underlying, OptionChainElement>(Owner.strategy, underlying, position.ChainElement, true, false, 972, 984) as Option;
                                if (chainOption == null)
                                    continue;

                                FrmAccountMismatch.SetOptionHidden<Option>(chainOption, false, 188, 223);

                                // The underlying price is applied only when it is above
                                // double.Epsilon, so zero or negative prices leave the trade's
                                // underlying value unchanged.
                                if (position.UnderlyingPrice > double.Epsilon)
                                {
                                    StrategyResources.ApplyTradeUnderlyingPrice<Trade>(trade, position.UnderlyingPrice, 601, 571);
                                    PendingOrdersWarningResources.SetUnderlyingPrice<Trade>(trade, position.UnderlyingPrice, 186, 193);
                                }

                                // The calculation object is a copy taken from the chain option and
                                // is disposed by the using block when the trade's processing ends.
                                using (OptionCalc calc = FrmAccountMismatch.GetCalcCopy<Option>(chainOption, 477, 'Ǩ') as OptionCalc)
                                {
                                    if (calc != null)
                                    {
                                        StrategySummaryControl.SetCalcEnabled<OptionCalc>(calc, false, 'n', 22);
                                        StrategySettingsPanel2.SetAnalysisDate<OptionCalc>(calc, StrategyEditorControl.GetFilledDate<Trade>(trade, '!', '\u0004'), 'ɽ', 'ɖ');
                                        ExposureGridControl.SetUnderlyingPrice<OptionCalc>(calc, StrategySettingsControl.TradeRealizedAmount<Trade>(trade, 42, 25), 'ƨ', 'ǣ');
                                        StrategySummaryControl.SetCalcEnabled<OptionCalc>(calc, true, 'ͥ', 797);

                                        // Volatility bounds start as NaN and stay NaN when neither
                                        // case below applies, leaving the search unbounded and
                                        // unseeded.
                                        double minVolatility = double.NaN;
                                        double maxVolatility = double.NaN;
                                        double initialVolatility = double.NaN;

                                        // The first case requires an underlying whose volatility
                                        // passes the validity check and is not exactly 20 within
                                        // double.Epsilon; a value of 20 falls through to the next
                                        // case.
                                        if (StrategyParametersForm.GetUnderlying<Option>(chainOption, 917, 985) != null
                                            && StrategySettingsPanel.IsPriceValid(StrategySettingsControl.UnderlyingVolatility<Underlying>(StrategyParametersForm.GetUnderlying<Option>(chainOption, 634, 566), 865, 884), 'ş', 352)
                                            && FuturesOptionsWarningForm.AbsoluteValue(StrategySettingsControl.UnderlyingVolatility<Underlying>(StrategyParametersForm.GetUnderlying<Option>(chainOption, 460, 384), 621, 632) - 20d, 965, 907) > double.Epsilon)
                                        {
                                            initialVolatility = StrategySettingsControl.UnderlyingVolatility<Underlying>(StrategyParametersForm.GetUnderlying<Option>(chainOption, 898, 974), 27, 14);
                                            // Bounds span one third to three times the starting
                                            // value; for a volatility of 30 the range is 9.9 to
                                            // 90, seeded at 30.
                                            minVolatility = initialVolatility * 0.33;
                                            maxVolatility = initialVolatility * 3d;
                                        }
                                        else if (StrategySettingsPanel.IsPriceValid(frmStrategySettings.GetOptionValue<OptionCalc>(calc, 99, 'A'), 'O', 112))
                                        {
                                            minVolatility = frmStrategySettings.GetOptionValue<OptionCalc>(calc, 514, 'Ƞ') * 0.33;
                                            maxVolatility = frmStrategySettings.GetOptionValue<OptionCalc>(calc, 132, '¦') * 3d;
                                        }

                                        // The solve uses the trade's filled price, with precision
                                        // one digit beyond the option's price digits, for example
                                        // 3 when the option shows 2.
                                        ExposureGridControl.CalculateImpliedVolatility<OptionCalc>(calc, StrategyLegsResources.GetTradeFilledPrice<Trade>(trade, 278, 256), true, StrategyResources.GetSecurityPriceDigits<Security>(chainOption, 20, '`') + 1, minVolatility, maxVolatility, initialVolatility, '˕', 721);

                                        // The following calls copy results from the calculation
                                        // object into the trade's option quotation after the
                                        // solve, so they read the solved state.
                                        ctlStrategySettingsPriceFilters.SetTheoreticalValues<TheoreticalQuotation>(BasketStrategyControl.GetOptionQuotation<Trade>(trade, 'ς', 957), frmStrategySettings.GetOptionValue<OptionCalc>(calc, 504, 'ǚ'), 286, 'Ž');
                                        ctlStrategySettingsCurrencySimple.SetDelta<TheoreticalQuotation>(BasketStrategyControl.GetOptionQuotation<Trade>(trade, 'ɍ', 562), BasketResources.CalculateOptionValue<OptionCalc>(calc, 643, 755), 565, 557);
                                        IxroLio.Strategy.Controls.Basket.ctlBasket.SetGammaAndRho<TheoreticalQuotation>(BasketStrategyControl.GetOptionQuotation<Trade>(trade, 'q', 14), StrategyResources.GetOptionGreek<OptionCalc>(calc, 924, 'Ϗ'), 'Ă', 'Ķ');
                                        FutureOptionWarningResources.SetTheta<TheoreticalQuotation>(BasketStrategyControl.GetOptionQuotation<Trade>(trade, 'ɗ', 552), StrategyPanel.GetOptionGreek<OptionCalc>(calc, 'ć', 330), 'μ', 'Ζ');
                                        ctlStrategySettingsPriceFilters.SetTheoreticalValues<TheoreticalQuotation>(BasketStrategyControl.GetOptionQuotation<Trade>(trade, 'Ĝ', 355), StrategyResources.GetOptionGreek<OptionCalc>(calc, 793, '͍'), 91, '?');
                                        IxroLio.Strategy.Controls.Basket.ctlBasket.SetGammaAndRho<TheoreticalQuotation>(BasketStrategyControl.GetOptionQuotation<Trade>(trade, 'ʤ', 731), StrategyResources.GetOptionGreek<OptionCalc>(calc, 493, 'Ƹ'), 'Φ', 'Γ');
                                        ctlStrategySettingsCurrencySimple.SetDelta<TheoreticalQuotation>(BasketStrategyControl.GetOptionQuotation<Trade>(trade, 'α', 974), BasketResources.CalculateOptionValue<OptionCalc>(calc, 101, 20), 641, 664);
                                        StrategySettingsPanel2.SetRiskFreeRate<TheoreticalQuotation>(BasketStrategyControl.GetOptionQuotation<Trade>(trade, '\u0001', 126), StrategyPanel.GetOptionGreek<OptionCalc>(calc, '>', 112), '̰', 809);
                                        ctlStrategySettingsPriceFilters.SetTheoreticalValues<TheoreticalQuotation>(BasketStrategyControl.GetOptionQuotation<Trade>(trade, 'H', 55), frmStrategySettings.GetOptionValue<OptionCalc>(calc, 751, 'ˌ'), 691, '˖');
                                    }
                                }
                            }

                            // Marked as pending even when some trades were skipped, since trades
                            // were added to the security.
                            hasPending = true;
                            continue;
                        }

                        // The future route is entered when the symbol-selection check on
                        // position.Future against null returns true; otherwise the position goes
                        // straight to the option route.
                        if (LoadFromPortfolioResources.IsSymbolSelectionChanged<SymbolSelection, SymbolSelection>(position.Future, null, 769, '̦'))
                        {
                            // Tracks whether either the matching step or the creation step
                            // consumed the position; if neither did, the position falls through to
                            // the option route.
                            bool futureHandled = false;

                            if (Owner.strategy.Securities != null)
                            {
                                // Only the first existing security that survives all four filters
                                // is used, because the loop breaks after handling it.
                                foreach (Security existing in Owner.strategy.Securities)
                                {
                                    if (existing == null)
                                        continue;
                                    // Securities for which this check returns true are passed
                                    // over, as are those whose resolved symbol matches null and
                                    // those whose symbol does not compare equal (zero) to
                                    // position.Future.
                                    if (frmStrategySettings.IsTradable<Security>(existing, 815, 881))
                                        continue;
                                    if (FrmAccountMismatch.AreSymbolsEqual<SymbolSelection, SymbolSelection>(ImportPosition.ResolveSymbol<Security>(existing, 437, 490), null, 79, 52))
                                        continue;
                                    if (StrategyResources.CompareSymbolSelections<SymbolSelection, SymbolSelection>(ImportPosition.ResolveSymbol<Security>(existing, 775, 856), position.Future, 390, 428) != 0)
                                        continue;

                                    // The matched security's previous trades are cleared before
                                    // the imported trade is added.
                                    ctlStrategySettingsPriceFilters.ClearTrades<TradeList>(StrategySettingsPanel3.GetTrades<Security>(existing, 'ɬ', 570), 324, 344);

                                    double existingQuantity = position.Position.Quantity;
                                    // When the symbol counts by amount, quantity becomes quantity
                                    // times average price; 10 units at 25.5 give 255.
                                    if (ImportPosition.ResolveSymbol<Security>(existing, 690, 749).UseAmountAsQuantity)
                                        existingQuantity = position.Position.Quantity * position.Position.AveragePrice;

                                    double existingPrice = StrategyEditorControl.GetAveragePrice<OpenPosition, SymbolSelection>(position.Position, ImportPosition.ResolveSymbol<Security>(existing, 40, 119), 139, 128);
                                    List<Trade> existingTrades = existing.AddTrade(existingQuantity, TradeLimitPrice.USER_DEFINED_PRICE, existingPrice, 0);
                                    // This continue moves to the next existing security, not the
                                    // next position, so futureHandled stays false and another
                                    // security or the creation step may still take the position.
                                    if (existingTrades == null || existingTrades.Count < 1)
                                        continue;

                                    foreach (Trade trade in existingTrades)
                                    {
                                        if (trade == null)
                                            continue;

                                        // Unlike the security route, no filled price or underlying
                                        // price is set on these trades; only the action, the
                                        // REAL_MARKET completion reason and the fill time are
                                        // applied.
                                        StrategySettingsForm.ExecuteTradeAction<Trade>(trade, 'ħ', 305);
                                        StrategySettingsForm.SetCompletionReason<Trade>(trade, OrderCompletionReason.REAL_MARKET, 726, 721);

                                        if (StrategyLegsResources.AreDatesDifferent(position.FilledDateTime, DateTime.MinValue, 940, 984)
                                            && StrategyLegsResources.AreDatesDifferent(position.FilledDateTime, DateTime.MaxValue, 441, 461))
                                        {
                                            EquityChartControl.SetFilledDateTime<Trade>(trade, position.FilledDateTime, '͑', 865);
                                        }
                                    }

                                    // Setting futureHandled stops the creation step below and,
                                    // through the check after it, the option route.
                                    futureHandled = true;
                                    hasPending = true;
                                    break;
                                }
                            }

                            if (!futureHandled)
                            {
                                // The cast yields null when the returned object is not an
                                // UnderlyingFuture, which leaves futureHandled false and sends the
                                // position on to the option route.
                                UnderlyingFuture future = TradesControl.GetUnderlyingFuture<SymbolSelection>(position.Future, '˛', 648) as UnderlyingFuture;
                                if (future != null)
                                {
                                    // The new future is linked to underlying, given the expiry
                                    // from position.Future, started in real time and added to the
                                    // strategy context before any trade is created on it.
                                    StrategyPanel.SetFutureUnderlying<UnderlyingFuture, Underlying>(future, underlying, 279, 268);
                                    FutureOptionWarningResources.SetExpiryDate<Security>(future, ctlStrategySettingsCurrencySimple.GetExpiryDate<SymbolSelection>(position.Future, 804, 843), 742, '˪');
                                    StrategySummaryControl.StartSecurityRealTime<Security>(future, true, 451, 'Ƴ');
                                    LoadFromPortfolioForm.AddSecurityToContext<StrategyContext, Security>(Owner.strategy, future, 644, '˞');
                                    ctlStrategySettingsPriceFilters.ClearTrades<TradeList>(StrategySettingsPanel3.GetTrades<Security>(future, 'ʏ', 729), 447, 419);

                                    double futureQuantity = position.Position.Quantity;
                                    // Same amount-based quantity rule as for a matched security,
                                    // applied to the newly created future's symbol.
                                    if (ImportPosition.ResolveSymbol<Security>(future, 51, 108).UseAmountAsQuantity)
                                        futureQuantity = position.Position.Quantity * position.Position.AveragePrice;

                                    double futurePrice = StrategyEditorControl.GetAveragePrice<OpenPosition, SymbolSelection>(position.Position, ImportPosition.ResolveSymbol<Security>(future, 31, 64), 681, 674);
                                    List<Trade> futureTrades = future.AddTrade(futureQuantity, TradeLimitPrice.USER_DEFINED_PRICE, futurePrice, 0);
                                    // This continue skips to the next position; the future has
                                    // already been added to the context, but no trade or
                                    // hasPending is recorded for it.
                                    if (futureTrades == null || futureTrades.Count < 1)
                                        continue;

                                    foreach (Trade trade in futureTrades)
                                    {
                                        if (trade == null)
                                            continue;

                                        StrategySettingsForm.ExecuteTradeAction<Trade>(trade, '\u009F', 137);
                                        StrategySettingsForm.SetCompletionReason<Trade>(trade, OrderCompletionReason.REAL_MARKET, 500, 499);

                                        if (StrategyLegsResources.AreDatesDifferent(position.FilledDateTime, DateTime.MinValue, 182, 194)
                                            && StrategyLegsResources.AreDatesDifferent(position.FilledDateTime, DateTime.MaxValue, 194, 182))
                                        {
                                            // Here the fill time is assigned directly on the trade
                                            // after the same MinValue and MaxValue checks.
                                            trade.FilledDateTime = position.FilledDateTime;
                                        }
                                    }

                                    futureHandled = true;
                                    hasPending = true;
                                }
                            }

                            // Reached with futureHandled false only when no existing security
                            // matched and no future could be created.
                            if (futureHandled)
                                continue;
                        }

                        // Positions with neither a security, a handled future nor a chain element
                        // are dropped without any effect.
                        if (position.ChainElement == null)
                            continue;

                        Option option = Owner.strategy.CreateOption(underlying, position.ChainElement, true, false);
                        if (option == null)
                            continue;

                        // Broker order parameters are copied only when the position carries them,
                        // so existing option defaults are not overwritten with null.
                        if (position.Position.BrokerParameters != null)
                            option.Symbol.BrokerOrderParameters = position.Position.BrokerParameters;

                        // Passing option by ref lets AddOption replace the reference, so every
                        // later step works on whatever instance the underlying keeps.
                        underlying.AddOption(ref option);
                        // Trades are cleared after adding so that the option ends up holding only
                        // the imported trade.
                        option.Trades.Clear();
                        // The average price is computed against the option's own symbol and
                        // becomes the limit price of the new trade.
                        double averagePrice = position.Position.GetRealAveragePrice(option.Symbol);

                        List<Trade> optionTrades = option.AddTrade(position.Position.Quantity, TradeLimitPrice.USER_DEFINED_PRICE, averagePrice, 0);
                        if (optionTrades == null || optionTrades.Count < 1)
                            continue;

                        // The option is made visible only after AddTrade returned at least one
                        // trade; an empty result leaves it hidden and skips the position.
                        option.Hidden = false;

                        foreach (Trade trade in optionTrades)
                        {
                            if (trade == null)
                                continue;

                            // Trades are placed as paper trades yet marked REAL_MARKET, so they
                            // count as filled in the market.
                            trade.PlacePaperTrading();
                            trade.CompletionReason = OrderCompletionReason.REAL_MARKET;

                            if (position.FilledDateTime != DateTime.MinValue && position.FilledDateTime != DateTime.MaxValue)
                                trade.FilledDateTime = position.FilledDateTime;

                            // A positive underlying price is stored before the calculation below
                            // reads trade.UnderlyingNetPrice; otherwise the trade's existing value
                            // is used.
                            if (position.UnderlyingPrice > double.Epsilon)
                                trade.UnderlyingNetPrice = position.UnderlyingPrice;

                            // The continue on a null copy moves to the next trade, leaving this
                            // trade without greeks while still keeping it on the option.
                            using (OptionCalc calc = option.GetCalcObjectCopy())
                            {
                                if (calc == null)
                                    continue;

                                // The analysis date and underlying price are assigned while
                                // calculation is disabled, so both inputs are in place before it
                                // is switched back on.
                                calc.CalcEnabled = false;
                                calc.AnalysisDate = trade.FilledDateTime;
                                calc.UnderlyingPrice = trade.UnderlyingNetPrice;
                                calc.CalcEnabled = true;

                                double minVolatility = double.NaN;
                                double maxVolatility = double.NaN;
                                double initialVolatility = double.NaN;

                                // Same bound selection as the security route: historical
                                // volatility seeds the search unless it is invalid or exactly 20,
                                // in which case the copy's current volatility gives the bounds
                                // without a seed.
                                if (option.Underlying != null
                                    && calneVo.Extensions.IsValidPrice(option.Underlying.HistoricalVolatility)
                                    && Math.Abs(option.Underlying.HistoricalVolatility - 20d) > double.Epsilon)
                                {
                                    initialVolatility = option.Underlying.HistoricalVolatility;
                                    minVolatility = initialVolatility * 0.33;
                                    maxVolatility = initialVolatility * 3d;
                                }
                                else if (calneVo.Extensions.IsValidPrice(calc.Volatility))
                                {
                                    minVolatility = calc.Volatility * 0.33;
                                    maxVolatility = calc.Volatility * 3d;
                                }

                                // Implied volatility is solved from the trade's filled price, and
                                // the remaining greeks read afterwards reflect that solved
                                // volatility.
                                calc.CalculateVolatility(trade.GetFilledPrice(), true, option.PriceDecimalDigits + 1, minVolatility, maxVolatility, initialVolatility);

                                // Every solved value, from implied volatility through price, is
                                // copied into the trade's greeks before the calculation copy is
                                // disposed.
                                trade.OptionGreeks.ImplVolatility = calc.Volatility;
                                trade.OptionGreeks.Delta = calc.Delta;
                                trade.OptionGreeks.Gamma = calc.Gamma;
                                trade.OptionGreeks.Theta = calc.Theta;
                                trade.OptionGreeks.Vega = calc.Vega;
                                trade.OptionGreeks.Rho = calc.Rho;
                                trade.OptionGreeks.TimeValue = calc.TimeValue;
                                trade.OptionGreeks.RiskFreeRate = calc.RiskFreeRate;
                                trade.OptionGreeks.Price = calc.Price;
                            }
                        }

                        // Set once per option position that produced at least one trade,
                        // regardless of whether its greeks were computed.
                        hasPending = true;
                    }

                    // A full redraw is requested only when some route added trades; Changed is set
                    // in every completed run, even if nothing was imported.
                    if (hasPending)
                        Owner.FullRedrawRequired = true;

                    Owner.strategy.Changed = true;
                    // ClearOwner is queued as a run-once action on the strategy rather than called
                    // here, and callback then reports Completed.
                    Owner.strategy.AddRunOnceAction(new Action(ClearOwner));

                    callback?.Invoke(ImportStage.Completed);
                }
            }
        }
    }
}
