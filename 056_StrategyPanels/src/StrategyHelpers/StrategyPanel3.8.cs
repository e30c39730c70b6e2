/*
 * Imports positions picked in a portfolio dialog into the host strategy as filled manual paper
 * trades, then asks the host to redraw. Run shows the picker seeded with Positions and stores its
 * result back into Positions. When any picked security already holds trades, it asks for
 * confirmation before those trades are replaced. A second pass sends each non-zero position down
 * one route: onto its own Security, onto a future matched or created from its Future symbol, or
 * onto a new option built from its chain element. IsImporting is set once a route adds trades, and
 * Callback fires once on every exit.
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
using IxroLio.Strategy.Classes;

namespace StrategyHelpers
{
    internal sealed partial class StrategyPanel3 : IxroLio.UI.AbstractPartControl
    {
        private sealed partial class ChartRefreshHandler
        {
            /// <summary>
            /// Reads and writes the enclosing handler's shared state: Positions, Host,
            /// TargetUnderlying and IsImporting. Every return path invokes Callback exactly once
            /// before leaving, so a caller waiting on the outcome always hears back unless an
            /// exception escapes.
            /// </summary>
            internal void Run()
            {
                // The dialog is created with the current Positions and disposed by the using
                // block. Its positions field is read only after it closes with OK.
                using (IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio frmLoadFromPortfolio = new IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio(Positions))
                {
                    // Any result other than OK, such as closing the window, is reported as
                    // Cancelled and leaves Positions unchanged.
                    if (StrategyEntryForm.ShowModalDialog<Form>(frmLoadFromPortfolio, 1007, 1004) != DialogResult.OK)
                    {
                        Callback?.Invoke(ImportOutcome.Cancelled);
                        return;
                    }

                    // Positions is overwritten with the dialog's selection, so a later Run starts
                    // the picker from this choice.
                    Positions = frmLoadFromPortfolio.positions;
                    if (Positions == null)
                    {
                        // A null selection is reported as Completed rather than Cancelled, and
                        // nothing is imported or redrawn.
                        Callback?.Invoke(ImportOutcome.Completed);
                        return;
                    }

                    // Collects one display text per security that will lose existing trades, for
                    // the warning shown below.
                    List<string> list = new List<string>();
                    foreach (ImportPosition importPosition in Positions)
                    {
                        // Uses the same filter as the import loop: null entries, null positions
                        // and zero quantities are skipped, so only securities that will really be
                        // touched are listed.
                        if (importPosition != null && importPosition.Position != null && importPosition.Position.Quantity != 0.0)
                        {
                            Security security = importPosition.Security as Security;
                            // A security is listed only when its trade list reports a non-zero
                            // count, because the import clears that list before adding the
                            // imported trade.
                            if (security != null && IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage_it.GetTradeCount<TradeList>(StrategyMainForm.GetTradeList<Security>(security, 106, '('), 241, 139) != 0)
                            {
                                list.Add(IxroLio.Strategy.Resources.ctlTrades_it.GetSecurityText<Security>(security, 'Ρ', 968));
                            }
                        }
                    }

                    // The warning appears only if at least one listed security has trades;
                    // otherwise the import goes ahead without asking.
                    if (list.Count > 0)
                    {
                        string text = IxroLio.Strategy.Resources.ctlGeneral.GetImportTradesMessage();
                        // The message is built in three parts: the intro text, then the joined
                        // security names, then the closing question.
                        text = IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ConcatStrings<string, string>(text, calneVo.Extensions.StringListJoin(list, StrategyPanel2.GetText(14, 800785148, typeof(StrategyMainForm.ItemChangedArgs), 8)), 377, 'Ė');
                        text = IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ConcatStrings<string, string>(text, IxroLio.Strategy.Resources.ctlGeneral.GetImportTradesQuestion(), 363, 'Ą');

                        // Shows a two-button dialog (continue, cancel) over the active or main
                        // form. Any return value other than 100 cancels the whole import before
                        // any trade list has been cleared.
                        if (IxroLio.Strategy.Resources.ctlTrades.ShowConfirmationDialog<string, string, string, IWin32Window, string, string>(IxroLio.Strategy.Resources.ctlGeneral.GetImportTradesTitle(), text, new string[]
                        {
                            IxroLio.Strategy.Resources.ctlGeneral.GetContinueButtonText(),
                            IxroLio.Strategy.Resources.ctlGeneral.GetCancelButtonText()
                        }, StrategyEntryForm.GetActiveOrMainForm('ϐ', 'δ'), IxroLio.Strategy.Forms.Settings.frmStrategySettings.GetText(15L, 8, 2058569337), IxroLio.Strategy.Forms.Settings.frmStrategySettings.GetText(11L, 7, 2058569334), false, IxroLio.Strategy.Forms.Settings.frmStrategySettings.GetText(13L, 5, 2058569332), 977, 'ύ') != 100)
                        {
                            Callback?.Invoke(ImportOutcome.Cancelled);
                            return;
                        }
                    }

                    // Import pass. Each position takes the first route that applies. A position
                    // with a Security always ends in its route. A position with a Future symbol
                    // ends in its route when a future is found or created. Any other position
                    // falls through to the chain-element option route.
                    foreach (ImportPosition importPosition in Positions)
                    {
                        if (importPosition == null || importPosition.Position == null || importPosition.Position.Quantity == 0.0)
                        {
                            continue;
                        }

                        // The as-cast yields null when Security is missing or of another type,
                        // which sends the position on to the future and option routes.
                        Security security = importPosition.Security as Security;
                        if (security != null)
                        {
                            // The security's existing trades are cleared before the imported trade
                            // is added, so it holds only the imported position afterwards.
                            IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.ClearTradeList<TradeList>(StrategyMainForm.GetTradeList<Security>(security, 248, 'º'), 749, 755);
                            // The same price value becomes both the limit price of the new trade
                            // and its filled price below.
                            double num = DataFeedLookup.GetRealAveragePrice<SymbolSelection, OpenPosition>(importPosition.Position, SecurityHelper.GetSymbol<Security>(security, 'ʹ', 'ˋ'), 794, 776);
                            List<Trade> trades = security.AddTrade(importPosition.Position.Quantity, TradeLimitPrice.Custom, num, OrderSource.MANUAL);
                            if (trades == null || trades.Count < 1)
                            {
                                // With no trades returned, the position is dropped without setting
                                // IsImporting and without trying the other routes.
                                continue;
                            }

                            foreach (Trade trade in trades)
                            {
                                if (trade == null)
                                {
                                    continue;
                                }

                                // Each trade is placed as a paper trade, marked filled at the
                                // position's average prices, and tagged with a REAL_MARKET
                                // completion reason.
                                IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.PlacePaperTrade<Trade>(trade, 'Ϲ', 957);
                                trade.SetFilledPrice(num, importPosition.Position.AveragePriceSecondCurrency);
                                WhatIfVolatilityDialog.SetCompletionReason<Trade>(trade, OrderCompletionReason.REAL_MARKET, 240, 168);
                                // The filled time is copied onto the trade only after the
                                // position's FilledDateTime passes two comparisons, one against
                                // DateTime.MinValue and one against DateTime.MaxValue.
                                if (LoadFromPortfolioDialog.AreDatesEqual(importPosition.FilledDateTime, DateTime.MinValue, '*', 11) && LoadFromPortfolioDialog.AreDatesEqual(importPosition.FilledDateTime, DateTime.MaxValue, 'ş', 382))
                                {
                                    IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetFilledDateTime<Trade>(trade, importPosition.FilledDateTime, 151, 229);
                                }

                                // An option is created from the target underlying and the
                                // position's chain element, once for every trade. A null result
                                // skips only the pricing for that trade.
                                Option option = IxroLio.Strategy.Resources.ctlTrades_it.CreateOptionSecurity<StrategyContext, OptionChainElement, Underlying>(Host.strategy, TargetUnderlying, importPosition.ChainElement, true, false, 562, 'Ȼ') as Option;
                                if (option == null)
                                {
                                    continue;
                                }

                                StrategyEntryForm.SetOptionHidden<Option>(option, false, 339, 279);
                                // The underlying net price is set only for positive prices above
                                // double.Epsilon. The next line writes the underlying price for
                                // every trade, including zero.
                                if (importPosition.UnderlyingPrice > double.Epsilon)
                                {
                                    IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.SetUnderlyingNetPrice<Trade>(trade, importPosition.UnderlyingPrice, 40, 67);
                                }
                                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SetUnderlyingPrice<Trade>(trade, importPosition.UnderlyingPrice, 604, 525);

                                // The calculator is disposed at the end of this block, after its
                                // results have been copied onto the trade's quotation.
                                using (OptionCalc optionCalc = StrategyPanel.GetOptionCalc<Option>(option, 191, 185) as OptionCalc)
                                {
                                    if (optionCalc != null)
                                    {
                                        // Calculation is switched off while the analysis date and
                                        // underlying price are written, then switched back on
                                        // before the volatility solve, so both inputs are in place
                                        // when it runs.
                                        IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.SetCalcEnabled<OptionCalc>(optionCalc, false, 42, 38);
                                        OptionCalcAccess.SetAnalysisDate<OptionCalc>(optionCalc, WhatIfVolatilityDialog.GetFilledDate<Trade>(trade, 780, '̜'), 325, 'Ņ');
                                        IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SetCalcUnderlyingPrice<OptionCalc>(optionCalc, StrategySettingsPanel.GetTradeAmount<Trade>(trade, 842, 873), 494, 'Ƿ');
                                        IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.SetCalcEnabled<OptionCalc>(optionCalc, true, 864, 876);
                                        // NaN marks an unset search bound or seed. If neither
                                        // volatility source below is usable, all three stay NaN
                                        // when passed to the solver.
                                        double num3 = double.NaN;
                                        double num4 = double.NaN;
                                        double num2 = double.NaN;
                                        // Historical volatility is used only when it is a valid
                                        // price value and not exactly 20.0 within double.Epsilon.
                                        // Example: 25 gives bounds of 8.25 and 75, with 25 as the
                                        // seed.
                                        if (IxroLio.Strategy.Resources.ctlTrades.GetOptionUnderlying<Option>(option, 944, 'Λ') != null
                                            && StrategyExpiryPanel.IsValidPriceValue(DataFeedLookup.GetHistoricalVolatility<Underlying>(IxroLio.Strategy.Resources.ctlTrades.GetOptionUnderlying<Option>(option, 122, 'Q'), 789, 838), 'Ä', 193)
                                            && StrategyMainForm.AbsValue(DataFeedLookup.GetHistoricalVolatility<Underlying>(IxroLio.Strategy.Resources.ctlTrades.GetOptionUnderlying<Option>(option, 447, 'Ɣ'), 928, 1011) - 20.0, 436, 'Ƨ') > double.Epsilon)
                                        {
                                            num2 = DataFeedLookup.GetHistoricalVolatility<Underlying>(IxroLio.Strategy.Resources.ctlTrades.GetOptionUnderlying<Option>(option, 576, 'ɫ'), 422, 501);
                                            num3 = num2 * 0.33;
                                            num4 = num2 * 3.0;
                                        }
                                        else if (StrategyExpiryPanel.IsValidPriceValue(OptionCalcAccess.ReadValue<OptionCalc>(optionCalc, 227, 139), 'Ź', 380))
                                        {
                                            num3 = OptionCalcAccess.ReadValue<OptionCalc>(optionCalc, 180, 220) * 0.33;
                                            num4 = OptionCalcAccess.ReadValue<OptionCalc>(optionCalc, 492, 388) * 3.0;
                                        }
                                        // Solves from the trade's filled price, with a precision
                                        // of one more decimal than the option's price decimals.
                                        // Example: 2 price decimals gives 3.
                                        WhatIfVolatilityDialog.CalculateImpliedVolatility<OptionCalc>(optionCalc, IxroLio.Strategy.Resources.ctlStrategy.GetFilledPrice<Trade>(trade, '͖', 891), true, StrategyPanel.GetPriceDecimals<Security>(option, 219, '\u0095') + 1, num3, num4, num2, 'Ʉ', 575);

                                        // Copies the solved calculator outputs, one call per
                                        // value, onto the trade's theoretical quotation.
                                        IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.SetGreeks<TheoreticalQuotation>(StrategySettingsPanel.GetOptionQuotation<Trade>(trade, 705, 644), OptionCalcAccess.ReadValue<OptionCalc>(optionCalc, 258, 362), 632, 'Ȟ');
                                        IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.SetQuotationValues<TheoreticalQuotation>(StrategySettingsPanel.GetOptionQuotation<Trade>(trade, 100, 33), SecuritiesPanel.GetOptionSensitivity<OptionCalc>(optionCalc, 'Ǌ', 440), 623, 521);
                                        IxroLio.Strategy.Forms.Settings.frmStrategySettings.SetQuotationValue<TheoreticalQuotation>(StrategySettingsPanel.GetOptionQuotation<Trade>(trade, 530, 599), SecuritiesPanel.GetOptionSensitivity<OptionCalc>(optionCalc, 'ſ', 268), 462, 'Ǉ');
                                        IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.SetGreeks<TheoreticalQuotation>(StrategySettingsPanel.GetOptionQuotation<Trade>(trade, 244, 177), StrategyPanel3.GetOptionValue<OptionCalc>(optionCalc, 772, 894), 275, 'Ŵ');
                                        IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.SetGreeks<TheoreticalQuotation>(StrategySettingsPanel.GetOptionQuotation<Trade>(trade, 498, 439), DataFeedLookup.GetCalcValue<OptionCalc>(optionCalc, 320, 'ş'), 899, 'ϫ');
                                        LoadFromPortfolioDialog.SetRates<TheoreticalQuotation>(StrategySettingsPanel.GetOptionQuotation<Trade>(trade, 18, 87), OptionCalcAccess.ReadValue<OptionCalc>(optionCalc, 939, 962), 952, 985);
                                        IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.SetQuotationValues<TheoreticalQuotation>(StrategySettingsPanel.GetOptionQuotation<Trade>(trade, 32, 101), StrategyPanel3.GetOptionValue<OptionCalc>(optionCalc, 794, 865), 384, 487);
                                        LoadFromPortfolioDialog.SetRates<TheoreticalQuotation>(StrategySettingsPanel.GetOptionQuotation<Trade>(trade, 398, 459), OptionCalcAccess.ReadValue<OptionCalc>(optionCalc, 308, 350), 759, 661);
                                        IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.SetQuotationValues<TheoreticalQuotation>(StrategySettingsPanel.GetOptionQuotation<Trade>(trade, 671, 730), StrategyPanel3.GetOptionValue<OptionCalc>(optionCalc, 977, 941), 410, 498);
                                    }
                                }
                            }

                            // Reached only when the trade list was not empty, whether or not
                            // pricing succeeded for each trade.
                            IsImporting = true;
                            continue;
                        }

                        // Future route: taken only when the position's Future symbol compares
                        // unequal to null.
                        if (!IxroLio.Strategy.Properties.Resources.CompareSymbols<SymbolSelection, SymbolSelection>(importPosition.Future, null, 651, 694))
                        {
                            bool found = false;
                            if (Host.strategy.Securities != null)
                            {
                                // Searches the strategy's securities for the first one that is not
                                // excluded, has a non-null symbol, and whose symbol compares equal
                                // to the position's Future.
                                foreach (Security existing in Host.strategy.Securities)
                                {
                                    if (existing == null
                                        || IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.IsSecurityExcluded<Security>(existing, 911, 'υ')
                                        || IxroLio.Strategy.Properties.Resources.CompareSymbols<SymbolSelection, SymbolSelection>(SecurityHelper.GetSymbol<Security>(existing, '\u0099', 'ë'), null, 150, 168)
                                        || IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.CompareSymbolSelections<SymbolSelection, SymbolSelection>(SecurityHelper.GetSymbol<Security>(existing, '˒', 'ʠ'), importPosition.Future, '̚', 774) != 0)
                                    {
                                        continue;
                                    }

                                    IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.ClearTradeList<TradeList>(StrategyMainForm.GetTradeList<Security>(existing, 204, '\u008E'), 9, 23);
                                    double quantity = importPosition.Position.Quantity;
                                    // For symbols flagged UseAmountAsQuantity, the trade size is
                                    // quantity times average price. Example: 10 at 150 gives 1500.
                                    if (SecurityHelper.GetSymbol<Security>(existing, '±', 'Ã').UseAmountAsQuantity)
                                    {
                                        quantity = importPosition.Position.Quantity * importPosition.Position.AveragePrice;
                                    }
                                    double price = DataFeedLookup.GetRealAveragePrice<SymbolSelection, OpenPosition>(importPosition.Position, SecurityHelper.GetSymbol<Security>(existing, '\u009B', 'é'), 789, 775);
                                    List<Trade> trades = existing.AddTrade(quantity, TradeLimitPrice.Custom, price, OrderSource.MANUAL);
                                    if (trades == null || trades.Count < 1)
                                    {
                                        // A matched security that yields no trades leaves found
                                        // false, so the search carries on with later securities.
                                        // If none succeeds, a new future is created.
                                        continue;
                                    }

                                    foreach (Trade trade in trades)
                                    {
                                        if (trade == null)
                                        {
                                            continue;
                                        }

                                        IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.PlacePaperTrade<Trade>(trade, 'e', 33);
                                        WhatIfVolatilityDialog.SetCompletionReason<Trade>(trade, OrderCompletionReason.REAL_MARKET, 293, 381);
                                        if (LoadFromPortfolioDialog.AreDatesEqual(importPosition.FilledDateTime, DateTime.MinValue, 'Ǝ', 431) && LoadFromPortfolioDialog.AreDatesEqual(importPosition.FilledDateTime, DateTime.MaxValue, 'ͷ', 854))
                                        {
                                            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetFilledDateTime<Trade>(trade, importPosition.FilledDateTime, 303, 349);
                                        }
                                    }

                                    // found stops the search at the first security that received
                                    // trades, and skips creating a new future.
                                    found = true;
                                    IsImporting = true;
                                    break;
                                }
                            }

                            if (!found)
                            {
                                // No match was found, so a new future is built from the symbol. It
                                // is bound to the target underlying, given its expiry, started on
                                // the real-time feed and added to the strategy context before
                                // trading on it.
                                UnderlyingFuture future = IxroLio.Strategy.Forms.Settings.frmStrategySettings.CreateUnderlyingFuture<SymbolSelection>(importPosition.Future, 403, 454) as UnderlyingFuture;
                                if (future != null)
                                {
                                    SecurityPickerDialog.SetUnderlying<Underlying, UnderlyingFuture>(future, TargetUnderlying, 574, 581);
                                    StrategyPanel3.SetExpiryDate<Security>(future, IxroLio.Strategy.Resources.ctlTrades.GetExpiryDate<SymbolSelection>(importPosition.Future, 804, 890), 943, 965);
                                    SecurityPickerDialog.StartRealTimeFeed<Security>(future, true, 320, 256);
                                    StrategyPanel3.AddSecurityToContext<StrategyContext, Security>(Host.strategy, future, 784, '͡');
                                    IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.ClearTradeList<TradeList>(StrategyMainForm.GetTradeList<Security>(future, 154, 'Ø'), 154, 132);
                                    double quantity = importPosition.Position.Quantity;
                                    if (SecurityHelper.GetSymbol<Security>(future, '×', '¥').UseAmountAsQuantity)
                                    {
                                        quantity = importPosition.Position.Quantity * importPosition.Position.AveragePrice;
                                    }
                                    double price = DataFeedLookup.GetRealAveragePrice<SymbolSelection, OpenPosition>(importPosition.Position, SecurityHelper.GetSymbol<Security>(future, 'ʹ', '̆'), 523, 537);
                                    List<Trade> trades = ((Security)future).AddTrade(quantity, TradeLimitPrice.Custom, price, OrderSource.MANUAL);
                                    if (trades == null || trades.Count < 1)
                                    {
                                        // Empty trades move on to the next position. The new
                                        // future stays in the context, IsImporting is not set, and
                                        // the option route is not tried.
                                        continue;
                                    }

                                    foreach (Trade trade in trades)
                                    {
                                        if (trade == null)
                                        {
                                            continue;
                                        }

                                        IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.PlacePaperTrade<Trade>(trade, 'ɳ', 567);
                                        WhatIfVolatilityDialog.SetCompletionReason<Trade>(trade, OrderCompletionReason.REAL_MARKET, 938, 1010);
                                        if (LoadFromPortfolioDialog.AreDatesEqual(importPosition.FilledDateTime, DateTime.MinValue, '¤', 133) && LoadFromPortfolioDialog.AreDatesEqual(importPosition.FilledDateTime, DateTime.MaxValue, '˗', 758))
                                        {
                                            // This branch assigns FilledDateTime directly rather
                                            // than through the setter call used on the other
                                            // routes.
                                            trade.FilledDateTime = importPosition.FilledDateTime;
                                        }
                                    }

                                    found = true;
                                    IsImporting = true;
                                }
                            }

                            // When a future was found or created, the option route is skipped. If
                            // creating the future returned null, the position falls through to it.
                            if (found)
                            {
                                continue;
                            }
                        }

                        // Option route: a position without a chain element cannot be turned into
                        // an option and is dropped.
                        if (importPosition.ChainElement == null)
                        {
                            continue;
                        }

                        Option newOption = Host.strategy.CreateOption(TargetUnderlying, importPosition.ChainElement, true, false);
                        if (newOption == null)
                        {
                            continue;
                        }

                        // Broker order parameters travel with the position onto the new option's
                        // symbol only when present; otherwise the symbol keeps its own.
                        if (importPosition.Position.BrokerParameters != null)
                        {
                            ((Security)newOption).Symbol.BrokerOrderParameters = importPosition.Position.BrokerParameters;
                        }
                        // newOption is passed by ref, so the calls that follow use whatever
                        // instance AddOption leaves in the variable.
                        TargetUnderlying.AddOption(ref newOption);
                        ((Security)newOption).Trades.Clear();
                        // The average price is derived against the option's own symbol, and the
                        // trade is added at that price.
                        double optionPrice = importPosition.Position.GetRealAveragePrice(((Security)newOption).Symbol);
                        List<Trade> optionTrades = ((Security)newOption).AddTrade(importPosition.Position.Quantity, TradeLimitPrice.Custom, optionPrice, OrderSource.MANUAL);
                        if (optionTrades == null || optionTrades.Count < 1)
                        {
                            continue;
                        }

                        // The option is unhidden only after at least one trade was added.
                        newOption.Hidden = false;
                        foreach (Trade trade in optionTrades)
                        {
                            if (trade == null)
                            {
                                continue;
                            }

                            trade.PlacePaperTrading();
                            trade.CompletionReason = OrderCompletionReason.REAL_MARKET;
                            // Filled time is copied only when it is neither DateTime.MinValue nor
                            // DateTime.MaxValue. Otherwise the trade keeps the time it already
                            // had, which then drives the analysis date below.
                            if (importPosition.FilledDateTime != DateTime.MinValue && importPosition.FilledDateTime != DateTime.MaxValue)
                            {
                                trade.FilledDateTime = importPosition.FilledDateTime;
                            }
                            if (importPosition.UnderlyingPrice > double.Epsilon)
                            {
                                trade.UnderlyingNetPrice = importPosition.UnderlyingPrice;
                            }

                            // The calculator is taken from GetCalcObjectCopy on the option and
                            // disposed at the end of the block.
                            using (OptionCalc optionCalc = newOption.GetCalcObjectCopy() as OptionCalc)
                            {
                                if (optionCalc == null)
                                {
                                    // A missing calculator skips pricing for this trade only; the
                                    // trade itself stays imported.
                                    continue;
                                }

                                optionCalc.CalcEnabled = false;
                                // The analysis date and underlying price come from the trade just
                                // filled. They are set while calculation is off and it is
                                // re-enabled before the solve.
                                optionCalc.AnalysisDate = trade.FilledDateTime;
                                optionCalc.UnderlyingPrice = trade.UnderlyingNetPrice;
                                optionCalc.CalcEnabled = true;
                                double minVolatility = double.NaN;
                                double maxVolatility = double.NaN;
                                double volatility = double.NaN;
                                // Same volatility source choice as the Security route: historical
                                // volatility unless it is invalid or exactly 20.0. Otherwise
                                // bounds are taken from the calculator's own volatility, with a
                                // NaN seed.
                                if (newOption.Underlying != null
                                    && calneVo.Extensions.IsValidPrice(newOption.Underlying.HistoricalVolatility)
                                    && Math.Abs(newOption.Underlying.HistoricalVolatility - 20.0) > double.Epsilon)
                                {
                                    volatility = newOption.Underlying.HistoricalVolatility;
                                    minVolatility = volatility * 0.33;
                                    maxVolatility = volatility * 3.0;
                                }
                                else if (calneVo.Extensions.IsValidPrice(optionCalc.Volatility))
                                {
                                    minVolatility = optionCalc.Volatility * 0.33;
                                    maxVolatility = optionCalc.Volatility * 3.0;
                                }
                                // Solves implied volatility from the filled price, to one decimal
                                // beyond the option's price precision, inside the chosen bounds.
                                optionCalc.CalculateVolatility(trade.GetFilledPrice(), true, ((Security)newOption).PriceDecimalDigits + 1, minVolatility, maxVolatility, volatility);

                                // The solved volatility and the calculator's greeks, time value,
                                // risk-free rate and price are copied onto the trade. This must
                                // come after the solve, or the trade would hold values from the
                                // old volatility.
                                trade.OptionGreeks.ImplVolatility = optionCalc.Volatility;
                                trade.OptionGreeks.Delta = optionCalc.Delta;
                                trade.OptionGreeks.Gamma = optionCalc.Gamma;
                                trade.OptionGreeks.Theta = optionCalc.Theta;
                                trade.OptionGreeks.Vega = optionCalc.Vega;
                                trade.OptionGreeks.Rho = optionCalc.Rho;
                                trade.OptionGreeks.TimeValue = optionCalc.TimeValue;
                                trade.OptionGreeks.RiskFreeRate = optionCalc.RiskFreeRate;
                                trade.OptionGreeks.Price = optionCalc.Price;
                            }
                        }

                        IsImporting = true;
                    }

                    // Redraw work runs only if some route added trades, now or in an earlier Run,
                    // since IsImporting is not reset here.
                    if (IsImporting)
                    {
                        Host.FullRedrawRequired = true;
                        Host.strategy.Changed = true;
                        // The chart refresh is queued as a run-once action on the strategy rather
                        // than called directly.
                        Host.strategy.AddRunOnceAction(new Action(RefreshChart));
                    }

                    // Completed is reported even when every position was skipped and nothing was
                    // imported.
                    Callback?.Invoke(ImportOutcome.Completed);
                }
            }
        }
    }
}
