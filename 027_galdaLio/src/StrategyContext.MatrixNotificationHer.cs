/*
 * Compares the open position that the data feed reports for one symbol selection with the real
 * market quantity each live strategy holds in matching securities, and sends a notification for
 * every strategy whose quantity differs. Matching securities are first gathered across all
 * strategies. The feed position is then read once and checked against each of them, keeping one
 * mismatched security per strategy. Each mismatched strategy is looked up in the loaded portfolios
 * so that its portfolio name can prefix the strategy name in the message. Messages go to the debug
 * log and to the static notification delegate, then a sound file from the user's documents folder
 * is played once; any exception is logged and swallowed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using calneVo;
using galdaLio.Analysis;
using galdaLio.Underlyings;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio;
using galdaLio.WhatIf;
using System.IO;
using galdaLio.Resources;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        private static partial class FeedScheduler
        {
            /// <summary>
            /// Notifies strategies of the specified symbol selection by displaying a message
            /// and playing a notification sound if requirements are met.
            /// </summary>
            /// <param name="selection">The symbol selection to notify strategies about.</param>
            private static void Reconcile(DataFeed.SymbolSelection selection)
            {
                // When this test on the selection holds, the method ends before any strategy is
                // read, so no notification or sound follows.
                if (UnderlyingPhysical.Ⴗ<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selection, null, 643, 731))
                {
                    return;
                }

                try
                {
                    List<Security> securities = new List<Security>();
                    // The keys of tl are copied to a list first, so the loop walks a fixed
                    // snapshot rather than the live key collection; null or disposed strategies
                    // are skipped.
                    foreach (StrategyContext strategy in StrategyContext.tl.Keys.ToList<StrategyContext>())
                    {
                        if (strategy == null || strategy.IsDisposed)
                        {
                            continue;
                        }

                        // The result is used only when it is a List<Security>; any other type or
                        // null means the strategy contributes nothing.
                        List<Security> strategySecurities = strategy.ႭႼ() as List<Security>;
                        if (strategySecurities == null)
                        {
                            continue;
                        }

                        foreach (Security security in strategySecurities)
                        {
                            if (security == null || security.IsDisposed)
                            {
                                continue;
                            }
                            if (UnderlyingPhysical.Ⴗ<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(security.Symbol, null, 177, 233))
                            {
                                continue;
                            }
                            // A security is kept only when this call on the selection and the
                            // security's symbol returns exactly zero; any other value skips it.
                            if (PayoffHighlightElement.Ⴜ<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selection, security.Symbol, 377, 367) != 0)
                            {
                                continue;
                            }
                            securities.Add(security);
                        }
                    }

                    // With no matching securities there is nothing to compare, so the feed is
                    // never queried.
                    if (securities.Count < 1)
                    {
                        return;
                    }

                    DataFeed.IDataFeed feed = FXOptionEuropeanCallBarrierUpIn.Ⴍ<DataFeed.SymbolSelection>(selection, 774, '\u0311');
                    // A missing feed and a missing open position for the selection both count as a
                    // position quantity of 0.
                    DataFeed.OpenPosition position = feed != null ? feed.GetOpenPositionBySymbol(selection) : null;
                    double positionQuantity = position != null ? position.Quantity : 0.0;
                    if (Underlying.ႨႨ(positionQuantity, 611, 630))
                    {
                        positionQuantity = 0.0;
                    }

                    // Keyed by strategy, so each strategy appears once however many of its
                    // securities mismatch.
                    ConcurrentDictionary<StrategyContext, Security> mismatches = new ConcurrentDictionary<StrategyContext, Security>();
                    foreach (Security security in securities)
                    {
                        if (security == null || security.IsDisposed)
                        {
                            continue;
                        }

                        double strategyQuantity = security.RealMarketQuantity;
                        if (Underlying.ႨႨ(strategyQuantity, 60, 41))
                        {
                            strategyQuantity = 0.0;
                        }

                        // The strategy quantity minus the feed position is passed through
                        // TransformValue, and a result above double.Epsilon marks a mismatch; for
                        // example, 5 held by the strategy against 3 in the feed gives a difference
                        // of 2.
                        if (global::App.Trading.PersistentTradeList.TransformValue(strategyQuantity - positionQuantity, 877, '\u0320') > double.Epsilon)
                        {
                            // When several securities of one strategy mismatch, a later one in the
                            // list replaces an earlier one, since the update returns the current
                            // security.
                            mismatches.AddOrUpdate(security.Strategy, security, (key, existing) => security);
                        }
                    }

                    ConcurrentDictionary<StrategyContext, string> portfolioNames = new ConcurrentDictionary<StrategyContext, string>();
                    foreach (StrategyContext strategy in mismatches.Keys)
                    {
                        if (strategy == null)
                        {
                            continue;
                        }

                        bool found = false;
                        // Portfolios are scanned in order, and the found flag stops the outer
                        // loop, so the first portfolio holding this exact strategy instance by
                        // reference supplies the name.
                        foreach (PortfolioData portfolio in PortfolioData.instances)
                        {
                            if (found)
                            {
                                break;
                            }

                            foreach (KeyValuePair<string, StrategyContext> pair in portfolio.Strategies)
                            {
                                if (!ReferenceEquals(strategy, pair.Value))
                                {
                                    continue;
                                }

                                string portfolioName = portfolio.Name;
                                // When this test on the portfolio's Name holds, a value derived
                                // from PortfolioFileName is used instead.
                                if (UnderlyingForward.Ⴃ<string>(portfolioName, '-', 97))
                                {
                                    portfolioName = OptionPut.Ⴅ<string>(portfolio.PortfolioFileName, '\u027C', '\u024B');
                                }
                                // The name is recorded only when this test fails; either way, the
                                // search for this strategy stops at this portfolio.
                                if (!UnderlyingForward.Ⴃ<string>(portfolioName, '\u00E7', 171))
                                {
                                    portfolioNames.AddOrUpdate(strategy, portfolioName, (key, existing) => portfolioName);
                                }
                                found = true;
                                break;
                            }
                        }
                    }

                    if (mismatches.Count <= 0)
                    {
                        return;
                    }

                    foreach (KeyValuePair<StrategyContext, Security> entry in mismatches)
                    {
                        string strategyName = entry.Key?.Name;
                        // When this test on the name holds, GetSuggestedName is tried; when the
                        // next test still holds, a resource string is used.
                        if (UnderlyingForward.Ⴃ<string>(strategyName, '\u02DC', 656))
                        {
                            strategyName = entry.Key?.GetSuggestedName();
                        }
                        if (UnderlyingForward.Ⴃ<string>(strategyName, 'v', 58))
                        {
                            strategyName = PortfolioViewBreakDownSettings.ႳႥ(typeof(VARConfidenceLevel), 2001575211, 1);
                        }

                        string portfolioName;
                        // A strategy with no recorded portfolio gets an empty name, which then
                        // goes through the same test as any other.
                        if (!portfolioNames.TryGetValue(entry.Key, out portfolioName))
                        {
                            portfolioName = string.Empty;
                        }
                        if (!UnderlyingForward.Ⴃ<string>(portfolioName, '\u0367', 811))
                        {
                            // When the test on the portfolio name fails, the portfolio name,
                            // another resource string and the strategy name are passed to this
                            // call, and its result replaces strategyName for both the log and the
                            // notification.
                            strategyName = SecurityTypeProperties.Ⴍ<string, string, string>(portfolioName, FXOptionEuropeanCallBarrierUpOut.Ⴗ(5, 2061784304, null, typeof(UnderlyingForward.ForwardLookupKey)), strategyName, 197, 188);
                        }

                        string securityName = entry.Value?.Name;
                        if (UnderlyingForward.Ⴃ<string>(securityName, '\u0364', 808))
                        {
                            securityName = PortfolioViewBreakDownSettings.ႳႥ(typeof(MultiTimeframeHistory<>.TimeframeLookupKey), 2001575215, 5);
                        }

                        string format = PortfolioViewBreakDownSettings.ႳႥ(typeof(PortfolioData.StrategySuspender), 2001575060, 7);
                        double strategyQuantity = entry.Value?.RealMarketQuantity ?? 0.0;
                        // The four arguments are, in order, the security name, the possibly
                        // prefixed strategy name, the strategy's real market quantity and the feed
                        // position quantity; they are passed with the format string to build the
                        // message.
                        object[] arguments = new object[4];
                        arguments[0] = securityName;
                        arguments[1] = strategyName;
                        arguments[2] = strategyQuantity.ToString(WarrantCall.Ⴄ(638909718, 0, null), (IFormatProvider)TradeTooltip.ႠႣ(51, 43));
                        arguments[3] = positionQuantity.ToString(WarrantCall.Ⴄ(638909717, 3, null), (IFormatProvider)TradeTooltip.ႠႣ(630, 622));
                        string message = FXOptionEuropeanPutBarrierUpOut.Ⴅ<string>(format, arguments, '\u02CC', 748);

                        OptionBinomialAmericanCall.Ⴍ('\u0229', '\u0217').DebugFormat(ChainViewSettings.Ⴅ(1243079736, null, 4, typeof(PortfolioData.ProfitLossAlertNotifier)), strategyName, message);

                        // The delegate is copied to a local before the null test, so a subscriber
                        // removed between test and call cannot cause a null invocation; each
                        // notification carries the strategy, its display name, the message and
                        // high priority.
                        StrategyContext.OnMessageNotificationDelegate handler = StrategyContext.vp;
                        if (handler != null)
                        {
                            handler(entry.Key, strategyName, message, NotificationPriority.High);
                        }
                    }

                    // Reached only when at least one mismatch was found, so the sound plays once
                    // per call, not once per strategy, and nothing plays if the file is absent.
                    string soundPath = Path.Combine(UserFolders.Documents, TradeTooltip.Ⴃ(null, 1573700928, 7), PortfolioViewBreakDownSettings.ႳႥ(typeof(OptionMoneyness), 2001575773, 5));
                    if (File.Exists(soundPath))
                    {
                        using (System.Media.SoundPlayer player = new System.Media.SoundPlayer(soundPath))
                        {
                            player.Play();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Errors are logged and not rethrown, so a failure ends this pass without
                    // reaching the caller.
                    zalneBex.Logger.Iceberg.Error(exception);
                }
            }
        }
    }
}
