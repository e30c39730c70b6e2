/*
 * Rewrites the strategy file names held by a PortfolioData, or by the portfolio reached from an
 * ItemSnapshot, and then passes each name or stored strategy entry to a loader, logging errors per
 * item. TryLoadStrategies and RenameStrategyReferences run two string rewrites in a fixed order on
 * each entry. First the portfolio's defaultStrategyName is swapped for a computed value, then a
 * computed source value is swapped for a computed destination. When the method completes,
 * defaultStrategyName is overwritten so that later comparisons use the new value.
 * TryLoadStrategies can also ask the user through a task dialog and drop names that are not
 * existing files, while ProcessStrategyNames and ApplyContextUpdates wrap a loader object in a
 * delegate and call it once per entry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using App.Trading;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.WhatIf;
using beeUI;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Returns false without changing anything when the portfolio or either name list is null.
        /// It also returns false when the user declines the dialog; in that case the renames
        /// already written into both lists stay in place, but defaultStrategyName is not updated.
        /// </summary>
        static Boolean TryLoadStrategies(PortfolioData p)
        {
            if (p == null || p.StrategyNames == null || p.HedgeStrategyNames == null)
            {
                return false;
            }

            // These three values are computed once per call and reused for every entry of both
            // lists, so both lists receive the same replacements.
            String strategyTypeSuffix = SnapshotPropertyElement.Ⴀ(183, 134);
            String sourceStrategyName = ChainSelection.Ⴓ<String, String>(AverageLoadTradeList.GetDocumentsFolder(629, 'ɯ'), Resources.TradeTooltip.Ⴃ(null, 1573703110, 4), 216, 180);
            String destinationStrategyName = ChainSelection.Ⴓ<String, String>(AverageLoadTradeList.GetDocumentsFolder(660, 'ʎ'), WarrantCall.Ⴄ(638909729, 6, null), 351, 307);
            var sb = new List<String>();
            for (Int32 counter = 0; counter < p.StrategyNames.Count; counter++)
            {
                var strategyName = p.StrategyNames[counter];
                if (PortfolioViewExposureSettings.Ⴜ<String, String>(strategyName, p.defaultStrategyName, '\u038B', 1018))
                {
                    strategyName = OnGammaScalpingSuggestedTradeEventArgs.Ⴅ<String, String, String>(strategyName, p.defaultStrategyName, strategyTypeSuffix, 'ł', 'Į');

                    // The rewritten name is stored back at the same index and carried into the
                    // second check below, so one entry can be rewritten by both substitutions in
                    // turn.
                    p.StrategyNames[counter] = strategyName;
                }

                if (PortfolioViewExposureSettings.Ⴜ<String, String>(strategyName, sourceStrategyName, 'ƙ', 488))
                {
                    strategyName = OnGammaScalpingSuggestedTradeEventArgs.Ⴅ<String, String, String>(strategyName, sourceStrategyName, destinationStrategyName, 'Đ', 'ż');

                    p.StrategyNames[counter] = strategyName;
                }

                // Each entry that fails this check is turned into a line for the warning message.
                // Despite its name, sb is a list of these lines gathered from both loops, not a
                // StringBuilder.
                if (!WhatIfPlanSnapshots.Ⴍ<String>(strategyName, 263, 273))
                {
                    sb.Add(OptionPut.Ⴅ<String>(strategyName, 'ĭ', 'Ě'));
                }
            }

            // Hedge names go through the same two substitutions with the same three values. Hedge
            // entries can add to the warning, but only StrategyNames is pruned below.
            for (Int32 counter = 0; counter < p.HedgeStrategyNames.Count; counter++)
            {
                var strategyName = p.HedgeStrategyNames[counter];
                if (PortfolioViewExposureSettings.Ⴜ<String, String>(strategyName, p.defaultStrategyName, '\u030F', 894))
                {
                    strategyName = OnGammaScalpingSuggestedTradeEventArgs.Ⴅ<String, String, String>(strategyName, p.defaultStrategyName, strategyTypeSuffix, 'ʂ', 'ˮ');

                    p.HedgeStrategyNames[counter] = strategyName;
                }

                if (PortfolioViewExposureSettings.Ⴜ<String, String>(strategyName, sourceStrategyName, '\u0381', 1008))
                {
                    strategyName = OnGammaScalpingSuggestedTradeEventArgs.Ⴅ<String, String, String>(strategyName, sourceStrategyName, destinationStrategyName, 'Ǆ', 'ƨ');

                    p.HedgeStrategyNames[counter] = strategyName;
                }

                if (!WhatIfPlanSnapshots.Ⴍ<String>(strategyName, 699, 685))
                {
                    sb.Add(OptionPut.Ⴅ<String>(strategyName, 'm', 'Z'));
                }
            }

            // The dialog appears only when at least one entry was collected. With none, the method
            // goes straight to updating defaultStrategyName and returns true.
            if (sb.Count > 0)
            {
                String message = (String)Underlying.ႨႥ<Object, String>(Resources.PortfolioData.ႼႰ(), String.Join(SerializationSupport.DecodeString('\0', 7, 809582004), sb), 208, 'Ç');

                FXOptionEuropeanPutBarrierDownIn.Ⴈ(false, 121, 24);
                // Any dialog result other than 100 counts as declining and returns false; only 100
                // continues to the pruning step.
                if (beeDialogs.ShowTaskDialog(Resources.PortfolioData.ႼႼ(), message, new String[] { Resources.PortfolioData.ႼႤ(), Resources.PortfolioData.ႼႠ() }, null, EquityChartTemplate.Ⴜ(5, null, 129501544, 30), EquityChartTemplate.Ⴜ(4, null, 129501545, 10), false, EquityChartTemplate.Ⴜ(8, null, 129501541, 26)) != 100)
                {
                    return false;
                }

                Application.UseWaitCursor = true;

                // Looping over a copy lets Remove edit p.StrategyNames, since removing from the
                // list that foreach is enumerating would throw InvalidOperationException.
                // List.Remove drops only the first match, but the copy still holds each duplicate,
                // so every duplicate of a missing file is removed.
                var strategyNames = new List<String>(p.StrategyNames);

                foreach (var strategyName in strategyNames)
                {
                    if (!File.Exists(strategyName))
                    {
                        p.StrategyNames.Remove(strategyName);
                    }
                }
            }

            // This is set after both loops so that every entry was compared against the old value;
            // a later call compares against this new one.
            p.defaultStrategyName = strategyTypeSuffix;

            return true;
        }

        static void ProcessStrategyNames(PortfolioData p, ConcurrentBag<String> symbols)
        {
            // The loader carries the portfolio and the shared symbol bag. Its Owner is checked
            // rather than p, and a null portfolio, name list, context collection or currency state
            // makes the method return silently.
            var loader = new DataFeedLoader
            {
                Owner = p,
                DataFeeds = symbols
            };
            if (loader.Owner == null || loader.Owner.StrategyNames == null || loader.Owner.strategyContexts == null || loader.Owner.CurrencyState.Ⴅ == null)
            {
                return;
            }

            Action<String> action = new Action<String>(loader.LoadDataFeeds);

            // Each name is handled on its own. An exception from the load or from the follow-up
            // call is logged and the loop moves on, so one failing name does not stop the rest.
            foreach (var strategyName in loader.Owner.StrategyNames)
            {
                try
                {
                    action(strategyName);
                }
                catch (Exception ex)
                {
                    GammaScalping.Ⴈ<Logger, Exception>(OptionBinomialAmericanCall.Ⴍ('ΐ', 'ή'), ex, 9, 'C');
                }
                try
                {
                    FXOptionFendetixBlackScholesPutCrypto.Ⴐ(440, 432);
                }
                catch (Exception ex)
                {
                    OptionBinomialAmericanCall.Ⴍ('\u0359', '\u0367').Error(ex);
                }
            }
        }

        /// <summary>
        /// Unlike TryLoadStrategies, this applies the renames without asking. It also rewrites the
        /// keys of the byte-list map from e.ႭႭ(), and it never prunes names or returns a status.
        /// </summary>
        static void RenameStrategyReferences(ItemSnapshot e)
        {
            if (e == null || e.ႭႷ() == null || e.ႭႷ().StrategyNames == null || e.ႭႷ().HedgeStrategyNames == null)
            {
                return;
            }

            String strategyTypeSuffix = SnapshotPropertyElement.Ⴀ(939, 922);
            String sourceStrategyName = ChainSelection.Ⴓ<String, String>(AverageLoadTradeList.GetDocumentsFolder(31, '\u0005'), Resources.TradeTooltip.Ⴃ(null, 1573703108, 6), 566, 602);
            String destinationStrategyName = ChainSelection.Ⴓ<String, String>(AverageLoadTradeList.GetDocumentsFolder(120, 'b'), WarrantCall.Ⴄ(638909728, 7, null), 668, 752);

            // Keys are rebuilt in a new dictionary because a Dictionary cannot be changed while it
            // is being enumerated; the values are the same list objects. If two keys rewrite to
            // the same name, Add throws ArgumentException. When e.ႭႭ() is null, an empty
            // dictionary is still passed to e.ႳႳ.
            Dictionary<String, List<Byte>> strategyNamesDictionary = new Dictionary<String, List<Byte>>();
            if (e.ႭႭ() != null)
            {
                foreach (var kvp in e.ႭႭ())
                {
                    var strategyName = kvp.Key;
                    if (PortfolioViewExposureSettings.Ⴜ<String, String>(strategyName, e.ႭႷ().defaultStrategyName, 'Ŀ', 334))
                    {
                        strategyName = OnGammaScalpingSuggestedTradeEventArgs.Ⴅ<String, String, String>(strategyName, e.ႭႷ().defaultStrategyName, strategyTypeSuffix, 'Ͷ', '\u031A');
                    }

                    if (PortfolioViewExposureSettings.Ⴜ<String, String>(strategyName, sourceStrategyName, '³', 194))
                    {
                        strategyName = OnGammaScalpingSuggestedTradeEventArgs.Ⴅ<String, String, String>(strategyName, sourceStrategyName, destinationStrategyName, '\\', '0');
                    }

                    strategyNamesDictionary.Add(strategyName, kvp.Value);
                }
            }

            e.ႳႳ(strategyNamesDictionary);

            for (Int32 counter = 0; counter < e.ႭႷ().StrategyNames.Count; counter++)
            {
                var strategyName = e.ႭႷ().StrategyNames[counter];
                if (PortfolioViewExposureSettings.Ⴜ<String, String>(strategyName, e.ႭႷ().defaultStrategyName, 'ò', 131))
                {
                    strategyName = OnGammaScalpingSuggestedTradeEventArgs.Ⴅ<String, String, String>(strategyName, e.ႭႷ().defaultStrategyName, strategyTypeSuffix, 'Ù', 'µ');

                    e.ႭႷ().StrategyNames[counter] = strategyName;
                }

                if (PortfolioViewExposureSettings.Ⴜ<String, String>(strategyName, sourceStrategyName, 'ɨ', 537))
                {
                    strategyName = OnGammaScalpingSuggestedTradeEventArgs.Ⴅ<String, String, String>(strategyName, sourceStrategyName, destinationStrategyName, 'ϴ', 'Θ');

                    e.ႭႷ().StrategyNames[counter] = strategyName;
                }
            }

            for (Int32 counter = 0; counter < e.ႭႷ().HedgeStrategyNames.Count; counter++)
            {
                var strategyName = e.ႭႷ().HedgeStrategyNames[counter];
                // The hedge loop calls String.Replace and StartsWith directly. Replace swaps every
                // occurrence, not just the first: with source "A" and destination "B", the name
                // "A/x/A" becomes "B/x/B".
                if (PortfolioViewExposureSettings.Ⴜ<String, String>(strategyName, e.ႭႷ().defaultStrategyName, 'Ī', 347))
                {
                    strategyName = strategyName.Replace(e.ႭႷ().defaultStrategyName, strategyTypeSuffix);

                    e.ႭႷ().HedgeStrategyNames[counter] = strategyName;
                }

                if (strategyName.StartsWith(sourceStrategyName))
                {
                    strategyName = strategyName.Replace(sourceStrategyName, destinationStrategyName);

                    e.ႭႷ().HedgeStrategyNames[counter] = strategyName;
                }
            }

            // This runs after the dictionary and both lists are processed, so every entry was
            // matched against the old default name.
            e.ႭႷ().defaultStrategyName = strategyTypeSuffix;
        }

        /// <summary>
        /// The closure holds the analysis date and the snapshot so that LoadStrategyFile can use
        /// them for each entry. The method returns silently when the snapshot, its stored map, its
        /// portfolio, the contexts or the currency state is missing.
        /// </summary>
        static void ApplyContextUpdates(ItemSnapshot e, DateTime equivalentForAK)
        {
            var update = new ContextUpdateClosure
            {
                AnalysisDate = equivalentForAK,
                Item = e
            };
            if (update.Item == null || update.Item.ႭႭ() == null)
            {
                return;
            }

            if (update.Item.ႭႷ() == null || update.Item.ႭႷ().strategyContexts == null || update.Item.ႭႷ().CurrencyState.Ⴅ == null)
            {
                return;
            }

            Action<KeyValuePair<String, List<Byte>>> action = new Action<KeyValuePair<String, List<Byte>>>(update.LoadStrategyFile);

            // Each stored entry is passed to LoadStrategyFile in turn. Failures in that call or in
            // the follow-up call are logged, and the next entry is still processed.
            foreach (var kvp in update.Item.ႭႭ())
            {
                try
                {
                    action(kvp);
                }
                catch (Exception ex)
                {
                    GammaScalping.Ⴈ<Logger, Exception>(OptionBinomialAmericanCall.Ⴍ('Ñ', 'ï'), ex, 242, '¸');
                }

                try
                {
                    FXOptionFendetixBlackScholesPutCrypto.Ⴐ(116, 124);
                }
                catch (Exception ex)
                {
                    OptionBinomialAmericanCall.Ⴍ('œ', 'ŭ').Error(ex);
                }
            }
        }
    }
}
