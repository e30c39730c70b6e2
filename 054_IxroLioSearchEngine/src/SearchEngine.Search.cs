/*
 * Runs one search pass: it can reset earlier results, starts the leg search with FindLeg('A'),
 * then waits until no worker threads are counted and two seconds have passed since the last
 * calculation finished. Under the CS_CALC lock it writes the strategy name, filters and sort to
 * the admin report, filters and sorts the collected strategy results into Results, and deletes
 * files and clears data for the results left out. It then empties the working list and returns
 * true, or logs any exception and returns false.
 */
using calneVo;
using zalneBex;
using galdaLio;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.Engine.AutoBrief2;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        #region Search

        protected virtual bool Search(bool clear)
        {
            Stopwatch t = new Stopwatch();


            bool result = false;

            try
            {
                // Resetting also sorts the strike and expiry lists before the new pass uses them.
                if (clear)
                {
                    ClearResults();
                    m_strikes.Sort();
                    m_expiries.Sort();

                }
                m_currentResult.Clear();
                t.Start();
                m_includeSampleInAdminReport = true;
                m_progress.Value = 0;
                m_phase.Value = SearchPhase.SEARCH;





                // Each pass gets a fresh id in the "n" format, which is 32 hex digits with no
                // hyphens.
                m_searchRunID = Guid.NewGuid().ToString("n");

                FindLeg('A');

                // Polls every half second until the running thread count drops to zero.
                while (m_runningThreads.Value > 0) 
                    Thread.Sleep(500);
                

                // Both values are millisecond tick counts, so the int difference is the time since
                // the last calculation finished; for example, 10000 minus 8500 gives 1500, so the
                // loop keeps waiting.
                while (Environment.TickCount - (int)m_lastCalculationCompleted.Value <= 2000)
                {
                    Thread.Sleep(100);
                }
                




                // Holding CS_CALC makes reporting, filtering and clearing one step for any other
                // code that locks the same object.
                lock (CS_CALC)
                {
                    m_adminReport.Append($"{Environment.NewLine}{Environment.NewLine}Strategy Name: {m_currentSearchStrategy.Name}{Environment.NewLine}Results: {m_currentStrategyResults.Count}");
                    if (m_currentSearchStrategy.Filters is not null && m_currentSearchStrategy.Filters.Count > 0)
                    {
                        var criteria = new List<string>();
                        foreach (var filter in m_currentSearchStrategy.Filters)
                        {
                            if (filter is null) continue;
                            criteria.Add(filter.ToString());
                        }
                        m_adminReport.Append($"{Environment.NewLine}");
                        m_adminReport.Append($"Selection Criteria: {string.Join(", ", criteria)}");
                    }
                    else
                    {
                        m_adminReport.Append($"{Environment.NewLine}No Filters Specified");
                    }


                    if (m_currentSearchStrategy.SortItems is not null && m_currentSearchStrategy.SortItems.Count > 0)
                    {
                        var selcriteria = new List<string>();
                        foreach (var filter in m_currentSearchStrategy.SortItems)
                        {
                            if (filter is null) continue;
                            selcriteria.Add(filter.ToString());
                        }
                        m_adminReport.Append($"{Environment.NewLine}");
                        m_adminReport.Append($"Sort Criteria: { string.Join(", ", selcriteria) }");
                    }
                    else
                    {
                        m_adminReport.Append($"{Environment.NewLine}No Sort Specified");
                    }
                    // FilterSort applies the strategy's filters and sort order, and ToList copies
                    // its output so the working list can be cleared later.
                    var filterResult = SearchResultStrategyInfo.FilterSort(m_currentStrategyResults, m_currentSearchStrategy.Filters, m_currentSearchStrategy.SortItems)?.ToList();

                    // A null filter result falls back to every unfiltered result, so Results still
                    // gets the full set.
                    if (filterResult is null)
                    {
                        filterResult = new List<SearchResultStrategyInfo>();
                        filterResult.AddRange(m_currentStrategyResults);
                        m_adminReport.Append(Environment.NewLine + "No Filtering Results: Filter Returned Empty Set CHECK FILTERS AND SORT SETS");
                    }


                    Results.AddRange(filterResult);
                    if (filterResult.Count > 0)
                    {
                        m_adminReport.Append(Environment.NewLine + $"Filtering Results:  {filterResult.Count} ,       Ignored, Specify sampling params for details");
                    }
                    else
                    {
                        m_adminReport.Append($"{Environment.NewLine}No Filtering Results, Check Filters");
                    }
                    // Except compares with the items' default equality, so the removed set holds
                    // each collected result missing from the filtered list; after the fallback it
                    // is empty.
                    var removalResult = m_currentStrategyResults?.Except(filterResult)?.ToList();
                    if (removalResult is not null)
                    {
                        m_adminReport.Append($"{Environment.NewLine}Removed Results: {removalResult.Count} {Environment.NewLine}");

                        foreach (var item in removalResult)
                        {
                            // Each discarded result has its file deleted and its properties, legs
                            // and payoff values dropped.
                            if (File.Exists(item.FileName))
                                File.Delete(item.FileName);
                            item.StrategyFormattedProperties.Clear();
                            item.StrategyProperties.Clear();
                            item.Legs = null;
                            item.PayoffYValues = null;
                        }

                    }


                    // Emptying the working list after the removal step means the next pass starts
                    // without this pass's results.
                    if (m_currentStrategyResults is not null)
                        m_currentStrategyResults.Clear();
                }

                t.Stop();
                Logger.Iceberg.Debug("Search Time (ms) " + t.ElapsedMilliseconds.ToString() + $"{Environment.NewLine}                   STRATEGY ANALYSIS COMPLETE   {Environment.NewLine}");
                result = true;

            }
            catch(Exception e) 
            {
                Logger.Iceberg.Error(e);
                result = false;

            }





            return result;
        }





        #endregion

    }
}
