/*
 * Checks one symbol for mismatches between the open position quantity the data feed reports and
 * the real market quantity held by each live strategy security on that symbol, and sends a
 * high-priority notification for each strategy that disagrees. It first gathers the matching
 * securities from every strategy instance that is not disposed. It then reads the feed position
 * once and keeps at most one mismatched security per strategy. Next it finds a portfolio name for
 * each of those strategies, then formats, logs and sends one message per strategy. Finally it
 * plays a sound once for the whole batch, and any exception ends the pass and is logged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;

using DataFeed;

using calneVo;

using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;

using Loader;

#nullable disable

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        private static partial class AlertDispatcher
        {
            private static void SendPositionAlerts(SymbolSelection symbolSelection)
            {
                // A null selection returns at once, with no feed lookup, no alert and no sound.
                if (symbolSelection == null)
                {
                    return;
                }
                try
                {
                    double num = 0.0;
                    List<Security> list = new List<Security>();
                    // The keys are copied with ToList, so strategies added or removed during the
                    // scan do not change this loop.
                    foreach (StrategyContext strategyContext in StrategyContext.Instances.Keys.ToList<StrategyContext>())
                    {
                        IDisposable disposable = strategyContext;
                        if (disposable is StrategyContext && !(disposable as StrategyContext).IsDisposed)
                        {
                            // Securities are read only when GetSecurities returns a
                            // List<Security>; any other result adds nothing for that strategy.
                            object obj = strategyContext.GetSecurities();
                            if (obj is List<Security>)
                            {
                                foreach (object obj2 in (obj as List<Security>))
                                {
                                    // A security counts only when it is not disposed, has a
                                    // symbol, and CompareSymbols returns 0 for it against the
                                    // selection.
                                    if (obj2 is Security && !(obj2 as Security).IsDisposed && (obj2 as Security).Symbol != null && FXOptionFendetixBlackScholesCallCrypto.CompareSymbols(symbolSelection, (obj2 as Security).Symbol, 526, 'ȉ') == 0)
                                    {
                                        list.Add(obj2 as Security);
                                    }
                                }
                            }
                        }
                    }
                    // When no strategy holds the symbol, nothing more happens, so flat symbols
                    // with no strategy exposure never alert.
                    if (list.Count >= 1)
                    {
                        // The null-conditional chain makes a missing feed and a missing position
                        // both end up as a null openPosition, which the next line treats as
                        // quantity 0.
                        OpenPosition openPosition = OptionFiniteDiffEuropeanPut.FindDataFeed(symbolSelection, 100, 63)?.GetOpenPositionBySymbol(symbolSelection);
                        num = (openPosition == null) ? 0.0 : openPosition.Quantity;
                        // Non-finite feed values become 0 so the comparison below works on a real
                        // number.
                        if (double.IsInfinity(num) || double.IsNaN(num))
                        {
                            num = 0.0;
                        }
                        ConcurrentDictionary<StrategyContext, Security> concurrentDictionary = new ConcurrentDictionary<StrategyContext, Security>();
                        foreach (Security security in list)
                        {
                            if (security == null || security.IsDisposed)
                            {
                                continue;
                            }
                            double num2 = security.RealMarketQuantity;
                            if (double.IsInfinity(num2) || double.IsNaN(num2))
                            {
                                num2 = 0.0;
                            }
                            // double.Epsilon is the smallest positive double, so this acts as a
                            // plain inequality test. For example, feed 100 against a strategy's
                            // 99.5 alerts, while 100 against 100 does not.
                            if (Math.Abs(num2 - num) > double.Epsilon)
                            {
                                // Keying by the owning strategy means that when one strategy has
                                // several mismatched securities for the symbol, the last one in
                                // the list wins and the strategy gets a single alert.
                                concurrentDictionary.AddOrUpdate(security.Strategy, security, (StrategyContext strategy, Security sec) => security);
                            }
                        }
                        ConcurrentDictionary<StrategyContext, string> concurrentDictionary2 = new ConcurrentDictionary<StrategyContext, string>();
                        foreach (StrategyContext strategyContext2 in concurrentDictionary.Keys)
                        {
                            if (strategyContext2 == null)
                            {
                                continue;
                            }
                            bool flag = false;
                            // The flag stops the outer portfolio scan once a usable name is
                            // stored, so the first portfolio that lists the strategy and yields a
                            // name wins.
                            foreach (PortfolioData portfolioData in PortfolioData.instances)
                            {
                                if (flag)
                                {
                                    break;
                                }
                                foreach (KeyValuePair<string, StrategyContext> keyValuePair in portfolioData.Strategies)
                                {
                                    if (strategyContext2 == keyValuePair.Value)
                                    {
                                        string key = portfolioData.Name;
                                        // The portfolio's Name is preferred, and its file name
                                        // without extension is the fallback. If both are empty,
                                        // the search goes on through later entries and portfolios.
                                        if (string.IsNullOrEmpty(key))
                                        {
                                            key = Path.GetFileNameWithoutExtension(portfolioData.PortfolioFileName);
                                        }
                                        if (!string.IsNullOrEmpty(key))
                                        {
                                            concurrentDictionary2.AddOrUpdate(strategyContext2, key, (StrategyContext strategy, string _key) => key);
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (concurrentDictionary.Count > 0)
                        {
                            foreach (KeyValuePair<StrategyContext, Security> keyValuePair2 in concurrentDictionary)
                            {
                                // The alert title falls back in turn to the strategy's Name, then
                                // its suggested name, then a fixed default string.
                                string text = keyValuePair2.Key?.Name;
                                if (string.IsNullOrEmpty(text))
                                {
                                    text = keyValuePair2.Key?.GetSuggestedName();
                                }
                                if (string.IsNullOrEmpty(text))
                                {
                                    text = WarrantPut.DecodeString(8, 35495163, null);
                                }
                                string portfolioName;
                                if (!concurrentDictionary2.TryGetValue(keyValuePair2.Key, out portfolioName))
                                {
                                    portfolioName = string.Empty;
                                }
                                // Strategies with no portfolio found keep the bare strategy title.
                                // Otherwise the portfolio name and a separator are put in front of
                                // it.
                                if (!string.IsNullOrEmpty(portfolioName))
                                {
                                    text = string.Concat(portfolioName, AssemblyResolver.DecodeString(4, 2, 330497134, null), text);
                                }
                                string securityName = keyValuePair2.Value?.Name;
                                if (string.IsNullOrEmpty(securityName))
                                {
                                    securityName = WarrantPut.DecodeString(4, 35495159, null);
                                }
                                // The quantity is read again from the security here rather than
                                // reusing the sanitized value from the comparison, so it reflects
                                // the current value at message time.
                                double num3 = keyValuePair2.Value?.RealMarketQuantity ?? 0.0;
                                // The arguments are passed in this order: security name, title,
                                // strategy quantity and feed quantity. Both numbers are formatted
                                // with the invariant culture, so the text does not vary with the
                                // machine's locale.
                                string message = string.Format(OptionVolatilitySnapshot.GetCachedString(6, 14, 3, 1108839363), securityName, text, num3.ToString(WarrantPut.DecodeString(8, 35495836, null), CultureInfo.InvariantCulture), num.ToString(WarrantPut.DecodeString(0, 35495828, null), CultureInfo.InvariantCulture));
                                OptionFutureBinomialCall.ResolveLogger('8', 105).DebugFormat(WarrantPut.DecodeString(1, 35494762, null), text, message);
                                // Copying the delegate to a local makes the null check and the
                                // call use the same handler even if the field changes in between.
                                StrategyContext.OnMessageNotificationDelegate handler = StrategyContext.messageHandler;
                                if (handler != null)
                                {
                                    handler(keyValuePair2.Key, text, message, NotificationPriority.High);
                                }
                            }
                            // The sound path is built under the user's Documents folder and is
                            // played only once, after all alerts, and only if the file exists.
                            string path = Path.Combine(UserFolders.Documents, FXOptionDoubleTouchWindow.ResolveString(6, 5, 827614124), OptionVolatilitySnapshot.GetCachedString(0, 2, 0, 1108839320));
                            if (File.Exists(path))
                            {
                                using (SoundPlayer soundPlayer = new SoundPlayer(path))
                                {
                                    soundPlayer.Play();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception here stops any remaining alerts and the sound, but messages
                    // already sent stay sent.
                    zalneBex.Logger.Iceberg.Error(ex);
                }
            }
        }
    }
}
