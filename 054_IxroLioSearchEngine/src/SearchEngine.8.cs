/*
 * Applies each selected search strategy's admin settings to the results of a finished search. For
 * every SearchStrategy that has AdminParameters, it writes those settings to m_adminReport. If
 * auto-open is enabled with a positive NumBestResults, it opens up to that many matching results,
 * either per underlying or overall, configures each opened StrategyContext, runs its plugins, and
 * optionally saves it to a .str file and adds it to a named portfolio. The portfolios it touches
 * are collected and saved once after all strategies are handled. The expected and opened counts
 * then close the report, and m_stopSearch is polled throughout so the work can be cancelled.
 */
using calneVo;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using static IxroLio.UI.GlobalEvents;
namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        // Ritorna true se almeno un check e' richiesto in base alle impostazioni di parameters
        public bool ApplyAdminSettings(SearchParameters parameters)
        {
            // The result only becomes true once some strategy reaches the auto-open stage, so it
            // is true as soon as at least one strategy has AutoOpenBestResults set with
            // NumBestResults of at least 1.
            bool ret = false;
            // Missing parameters, no selected strategies or a search already cancelled return
            // false immediately, without writing anything to the report.
            if ((parameters == null) ||
                (m_selectedStrategies == null) ||
                (m_selectedStrategies.Count < 1) ||
                (m_stopSearch.IsCancellationRequested))
                return ret;
            try
            {
                // numResults is the number of results the settings ask to open, and adminResults
                // is the number actually opened; the two are compared at the end of the method.
                int numResults = 0;
                int adminResults = 0;
                // The time is taken once, so every strategy recalculated before its plugins run
                // uses the same timestamp.
                DateTime now = DateTime.Now;
                // Portfolios are keyed by name so each one is saved only once, even when several
                // opened strategies are added to it.
                var listPortfoli = new Dictionary<string, PortfolioData>();
                foreach (var item in m_selectedStrategies)
                {
                    // A cancellation leaves the loop, but the portfolios already collected are
                    // still saved and the totals are still written below.
                    if (m_stopSearch.IsCancellationRequested)
                        break;
                    // Items that are not a SearchStrategy, or that have no AdminParameters, are
                    // skipped without any report entry.
                    if (!(item is SearchStrategy))
                        continue;
                    if ((item as SearchStrategy).AdminParameters == null)
                        continue;
                    // Memorizza la strategia di ricerca
                    m_adminReport.AppendLine().Append("\r\nStrategia: ").Append((item as SearchStrategy).Name).Append("\tID: ").Append((item as SearchStrategy).ID.ToString()).AppendLine();
                    // Memorizza i plugin caricati
                    if (((item as SearchStrategy).AdminParameters.ActivePlugins != null) &&
                        ((item as SearchStrategy).AdminParameters.ActivePlugins.Count > 0))
                    {
                        // Each plugin entry is converted with "as string", so a non-string entry
                        // becomes null and string.Join writes it as an empty name.
                        List<string> lp = new List<string>();
                        foreach (var plugin in (item as SearchStrategy).AdminParameters.ActivePlugins)
                            lp.Add(plugin as string);
                        m_adminReport.Append("\r\nPlugins: ").Append(string.Join("; ", lp)).AppendLine();
                    }
                    else
                        m_adminReport.AppendLine("\r\nPlugins: none");
                    // Memorizza gli altri parametri
                    m_adminReport.Append("\r\nAutoSaveBestResults: ").AppendLine((item as SearchStrategy).AdminParameters.AutoSaveBestResults.ToString());
                    m_adminReport.Append("\r\nCanExecuteManualOrders: ").AppendLine((item as SearchStrategy).AdminParameters.CanExecuteManualOrders.ToString());
                    m_adminReport.Append("\r\nGroupByUnderlying: ").AppendLine((item as SearchStrategy).AdminParameters.GroupByUnderlying.ToString());
                    m_adminReport.Append("\r\nAutoOpenBestResults: ").AppendLine((item as SearchStrategy).AdminParameters.AutoOpenBestResults.ToString());
                    m_adminReport.Append("\r\nNumBestResults: ").AppendLine((item as SearchStrategy).AdminParameters.NumBestResults.ToString());
                    m_adminReport.Append("\r\nIgnoreSessions: ").AppendLine((item as SearchStrategy).AdminParameters.IgnoreSessions.ToString());
                    m_adminReport.Append("\r\nAutoAddToPortfolio: ").AppendLine((item as SearchStrategy).AdminParameters.AutoAddToPortfolio.ToString());
                    m_adminReport.Append("\r\nPortfolioName: ").AppendLine((item as SearchStrategy).AdminParameters.PortfolioName);
                    m_adminReport.Append("\r\nPLPrice: ").AppendLine((item as SearchStrategy).AdminParameters.PLPrice.ToString());
                    // Only whether a condition script exists goes into the report, never the
                    // script text itself.
                    m_adminReport.Append("\r\nConditionScript: ").AppendLine((string.IsNullOrEmpty((item as SearchStrategy).AdminParameters.ConditionScript) ? "none" : "youHaveAScript"));
                    // The settings above are written for every strategy, but only those with
                    // auto-open enabled and NumBestResults of at least 1 get past the continue
                    // statements and open results.
                    if ((item as SearchStrategy).AdminParameters.AutoOpenBestResults)
                    {
                        if ((item as SearchStrategy).AdminParameters.NumBestResults >= 1)
                        {
                            if ((item as SearchStrategy).AdminParameters.GroupByUnderlying)
                            {
                                // When grouping by underlying, the expected count is
                                // NumBestResults per requested underlying; for example, 3
                                // underlyings with NumBestResults 2 add 6 to numResults.
                                foreach (DataFeed.SymbolSelection val in parameters.Underlyings)
                                {
                                    numResults += (item as SearchStrategy).AdminParameters.NumBestResults;
                                }
                            }
                            else
                            {
                                numResults += (item as SearchStrategy).AdminParameters.NumBestResults;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }

                    ret = true;
                    // The counters live per strategy, so each strategy's per-underlying cap starts
                    // again from zero.
                    var adminUnderlyingResults = new ConcurrentDictionary<string, int>();
                    foreach (var r in Results)
                    {
                        if (m_stopSearch.IsCancellationRequested)
                            break;
                        // Only results produced by this strategy (matching SearchStrategyID) and
                        // having an Underlying are considered.
                        if (!(r is SearchResultStrategyInfo))
                            continue;
                        if ((r as SearchResultStrategyInfo).Underlying == null)
                            continue;
                        if ((r as SearchResultStrategyInfo).SearchStrategyID != (item as SearchStrategy).ID)
                            continue;
                        // Results that fail the strategy's condition script are logged and
                        // skipped, and they do not use up any of the NumBestResults slots.
                        if (!VerifyStrategyConditionScript((r as SearchResultStrategyInfo).Underlying, (item as SearchStrategy).AdminParameters.ConditionScript))
                        {
                            // Memorizza l'underlyng scartato
                            m_adminReport.AppendFormat("\r\nItem testato: {0}", (r as SearchResultStrategyInfo).Underlying).AppendLine();
                            continue;
                        }
                        if ((item as SearchStrategy).AdminParameters.GroupByUnderlying)
                        {
                            // Each underlying has its own counter under its StrategyExtension.Key;
                            // with NumBestResults 2 and results for underlyings A, A, A, B in that
                            // order, the first two A results and the B result are opened, and the
                            // third A is skipped.
                            if (((r as SearchResultStrategyInfo).Underlying != null) &&
                                (adminUnderlyingResults.TryGetValue(galdaLio.Strategies.StrategyExtension.Key((r as SearchResultStrategyInfo).Underlying), out int underlyngAdminResults)))
                            {
                                if (underlyngAdminResults >= (item as SearchStrategy).AdminParameters.NumBestResults)
                                    continue;
                            }
                            else
                                underlyngAdminResults = 0;
                            // Aggiorna le posizioni ammissibili trovate
                            underlyngAdminResults++;
                            // The counter is stored before OpenStrategy is called, so a result
                            // that then fails to open still uses a slot. The update lambda returns
                            // the already incremented local value, so the stored value is the same
                            // whether the key was new or not.
                            adminUnderlyingResults.AddOrUpdate(galdaLio.Strategies.StrategyExtension.Key((r as SearchResultStrategyInfo).Underlying), underlyngAdminResults, (k, v) => underlyngAdminResults);
                        }
                        else
                        {
                            // Without grouping, all results share the single "NoGroupUnderlying"
                            // counter, so at most NumBestResults are opened for the whole
                            // strategy.
                            if (!adminUnderlyingResults.TryGetValue("NoGroupUnderlying", out int groupAdminResults))
                                groupAdminResults = 0;
                            if (groupAdminResults >= (item as SearchStrategy).AdminParameters.NumBestResults)
                                continue;
                            // Aggiorna le posizioni ammissibili trovate
                            groupAdminResults++;
                            adminUnderlyingResults.AddOrUpdate("NoGroupUnderlying", groupAdminResults, (k, v) => groupAdminResults);
                        }
                        // Apre la posizione trovata
                        object t = OpenStrategy(r as SearchResultStrategyInfo, false, !(item as SearchStrategy).AdminParameters.AutoAddToPortfolio);
                        if (t is StrategyContext)
                        {
                            // Aggiorna lo stato dell'oggetto strategia
                            m_adminReport.Append("\r\nStrategia # ").AppendLine((t as StrategyContext).Name);
                            adminResults++;
                            // The thread pauses for 100 ms after each successful open, before any
                            // settings are applied.
                            Thread.Sleep(100);
                            if ((t as StrategyContext).StrategySettings != null)
                            {
                                // Imposta i parametri richiesti sulla strategia
                                (t as StrategyContext).StrategySettings.Local = (item as SearchStrategy).AdminParameters.CanExecuteManualOrders;
                                (t as StrategyContext).StrategySettings.ChainUpdatedOn = true;
                                (t as StrategyContext).StrategySettings.UpdateInterval = 20;
                            }
                            // Imposta il prezzo usato per il calcolo del P/L
                            (t as StrategyContext).ProfitLossPrice = ((SearchStrategy)item).AdminParameters.PLPrice;
                            // Esegue i plugin opzionali
                            if ((item as SearchStrategy).AdminParameters.ActivePlugins != null)
                            {
                                // The strategy is recalculated, first at the captured time and
                                // then at the current time, only when plugins will run, so they
                                // see up-to-date values.
                                if ((item as SearchStrategy).AdminParameters.ActivePlugins.Count > 0)
                                {
                                    // Aggiorna la strategia
                                    (t as StrategyContext).Calculate(now, default(StrategyCalculationMode));
                                    (t as StrategyContext).CalculateAtNow();
                                    // Memorizza quali plugin vengono utilizzati
                                    Logger.Iceberg.InfoFormat("Strategia {0}, plugins caricati: {1}", (t as StrategyContext).Name, string.Join(", ", (item as SearchStrategy).AdminParameters.ActivePlugins));
                                    // Esegue tutti i plugin
                                    foreach (var plugin in (item as SearchStrategy).AdminParameters.ActivePlugins)
                                    {
                                        // Plugins are matched by exact name against the registered
                                        // extensions, and the first match is used; an unknown name
                                        // is reported and skipped while the remaining plugins
                                        // still run.
                                        var extType = StrategyExtension.RegisteredExtensions.FirstOrDefault(e => e.Name == (plugin as string));
                                        if (extType == null)
                                        {
                                            m_adminReport.Append("\r\nPlugin non trovato: ").Append(plugin as string).Append(".").AppendLine();
                                            continue;
                                        }
                                        // The created extension is executed only when it is a
                                        // StrategyExtension; any other result is reported as not
                                        // executed.
                                        var command = (t as StrategyContext).CreateExtension(extType);
                                        if (command is StrategyExtension)
                                            ((StrategyExtension)command).Execute(true);
                                        else
                                            // Memorizza quali plugin non vengono eseguiti
                                            m_adminReport.Append("\r\nPlugin non eseguito: ").Append(plugin as string).Append(".").AppendLine();
                                    }
                                }
                            }
                            // When AutoSaveBestResults is off, filePath stays empty and the
                            // strategy is not added to the portfolio below.
                            var filePath = string.Empty;
                            // Saving happens only when AutoSaveBestResults is set, and only a save
                            // sets filePath to a non-empty path.
                            if ((item as SearchStrategy).AdminParameters.AutoSaveBestResults)
                            {
                                if ((item as SearchStrategy).AdminParameters.AutoAddToPortfolio &&
                                    (string.IsNullOrEmpty((item as SearchStrategy).AdminParameters.PortfolioName) == false))
                                {
                                    // With a portfolio target, the file goes into a subfolder of
                                    // strategyFolder named after the portfolio and uses the
                                    // strategy's Name; for portfolio P and strategy N this gives
                                    // strategyFolder/P/N.str. CreateDirectory also succeeds when
                                    // the folder already exists.
                                    var fp = Path.Combine(IxroLio.UI.Global.strategyFolder, (item as SearchStrategy).AdminParameters.PortfolioName);
                                    Directory.CreateDirectory(fp);
                                    filePath = Path.Combine(fp, ((t as StrategyContext).Name + ".str"));
                                }
                                else
                                    filePath = Path.Combine(IxroLio.UI.Global.strategyFolder, (t as StrategyContext).GetSuggestedName() + ".str");
                                if ((t as StrategyContext).SaveToFile(filePath, StrategyContext.DEFAULT_SAVE_VERIFY, true, true))
                                {
                                    m_adminReport.Append("\r\n+ Salvata strategia: ").Append(filePath).Append(".").AppendLine();
                                    // After a successful save, the strategy is given a name
                                    // derived from the saved path.
                                    StrategiesManagement.SetStrategyName(t as StrategyContext, filePath);
                                }
                                else
                                    m_adminReport.Append("\r\n- Strategia non salvata: ").Append(filePath).Append(".").AppendLine();
                            }
                            if ((item as SearchStrategy).AdminParameters.AutoAddToPortfolio)
                            {
                                // The strategy is added only when a portfolio name is set and
                                // non-empty.
                                if ((item as SearchStrategy).AdminParameters.PortfolioName != null)
                                    if ((item as SearchStrategy).AdminParameters.PortfolioName.ToString() != string.Empty)
                                    {
                                        // The portfolio is obtained by firing the open-by-name
                                        // event; a return value that is not PortfolioData becomes
                                        // null through the "as" cast and is skipped.
                                        PortfolioData pf = IxroLio.UI.GlobalEvents.FireOnOpenPortfolioByName((object)this, (item as SearchStrategy).AdminParameters.PortfolioName) as PortfolioData;
                                        if ((pf != null) && !string.IsNullOrEmpty(filePath))
                                        {
                                            // Only the strategy's file path is added here; the
                                            // portfolio itself is written to disk after all
                                            // strategies are processed.
                                            pf.AddStrategy(filePath, false);
                                            if (listPortfoli.ContainsKey((item as SearchStrategy).AdminParameters.PortfolioName) == false)
                                                listPortfoli.Add((item as SearchStrategy).AdminParameters.PortfolioName, pf);
                                        }
                                    }
                            }
                        }
                        else
                        {
                            // Memorizza quale risultato non e' stato aperto
                            m_adminReport.Append("\r\nApertura strategia # ").AppendLine((r as SearchResultStrategyInfo).ResultIndex.ToString());
                        }
                    }
                }
                // Memorizza informazioni sui portfoli salvati
                foreach (var item in listPortfoli)
                {
                    // Each collected portfolio is saved to the file name suggested for its key.
                    // This happens after the strategy loop, including when that loop was
                    // cancelled.
                    if (item.Value == null)
                        continue;
                    var pfName = PortfolioData.GetSuggestedFileName(item.Key);
                    item.Value.SaveToFile((string)pfName, false);
                    m_adminReport.Append("\r\n  Saving portfolio: ").Append((string)pfName).Append(".").AppendLine();
                }
                // Memorizza informazioni sui dati di ricerca
                m_adminReport.Append("\r\nadminResults: ").Append(numResults.ToString()).AppendLine();
                m_adminReport.Append("\r\nadminResultsDone: ").Append(adminResults.ToString()).AppendLine();
                // The warning appears whenever the two counts differ; for example, 6 expected and
                // 4 opened because of skipped or failed results.
                if (numResults != adminResults)
                    m_adminReport.AppendLine("WARNING: numero di risultati amministrabili non completo.\r\n\r\n");
            }
            catch (Exception X)
            {
                // Any exception is appended to the report and logged. The method then returns
                // whatever ret held when the exception occurred, so it can return true even after
                // a failure.
                m_adminReport.AppendLine("\r\ncatch (Exception X)").Append(X.ExtendedMessage(-1)).AppendLine();
                Logger.Iceberg.Error(X);
            }
            return ret;
        }
    }
}
