/*
 * Enumerates leg combinations for the current search strategy by depth-first recursion over leg
 * letters starting at 'A', keeping the leg chosen at each depth in m_currentResult. Once every leg
 * has a choice, the combination is copied into a SearchResultStrategyInfo and handed to
 * CalculateResults on a background task. TrovaResultLeg reads back the chosen leg for a given
 * letter. The search stops early on cancellation or once the result count passes MaxResults.
 */
using calneVo;
using zalneBex;
using DataFeed;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine
    {
        /// <summary>
        /// Returns the first non-null entry in m_currentResult whose LegIndex matches index, or
        /// null when the list is null, empty or has no match.
        /// </summary>
        protected virtual SearchResultLeg TrovaResultLeg(Char index)
        {
            SearchResultLeg lRet;

            if (m_currentResult == null)
                return null;

            if (m_currentResult.Count < 1)
                return null;

            lRet = null;
            foreach (var r2 in m_currentResult)
            {
                if (r2 == null)
                    continue;

                if (r2.LegIndex != index)
                    continue;

                lRet = r2;
                break;
            }

            return lRet;
        }
        /// <summary>
        /// Started with 'A'; each call fills slot legIndex - 65 with each filtered candidate in
        /// turn and recurses with the next letter, so every combination of candidates is visited.
        /// </summary>
        protected virtual void FindLeg(Char legIndex)
        {
            if (m_stopSearch.IsCancellationRequested == true)
                return;

            if (m_currentSearchStrategy == null)
                return;

            if (m_currentSearchStrategy.Legs == null)
                return;

            if (m_currentSearchStrategy.Legs.Count < 1)
                return;

            // int.MaxValue means no limit, so the count check is skipped.
            if (MaxResults != int.MaxValue)
                if (m_currentStrategyResults.Count > MaxResults)
                    return;

            {
                // Pads with nulls so the slot writes by leg position below stay in range.
                while (m_currentResult.Count < m_currentSearchStrategy.Legs.Count)
                    m_currentResult.Add(null);
            }

            // A letter past the strategy's last leg means every slot has been filled, so the
            // combination is complete.
            if (m_currentSearchStrategy.Legs[m_currentSearchStrategy.Legs.Count - 1].LegIndex < legIndex)
            {
                var lStrategy = new SearchResultStrategyInfo();

                foreach (var r in m_currentResult)
                {
                    // A null slot fails this test, so an incomplete combination is dropped without
                    // being calculated.
                    if (!(r is SearchResultLeg))
                        return;

                    lStrategy.Legs.Add(new SearchResultLeg(r));
                }

                lStrategy.SearchStrategyName = m_currentSearchStrategy.Name;
                lStrategy.SearchStrategyID = m_currentSearchStrategy.ID;
                lStrategy.Underlying = m_underlyingSymbol;

                lock (CS_CALC)
                {
                    // Only the first completed combination is written to the admin report, because
                    // the flag is cleared right after under the same lock.
                    if (m_includeSampleInAdminReport == true)
                    {
                        m_adminReport.Append("Search1Leg() ").Append(lStrategy.ToString() + Environment.NewLine);
                    }

                    m_includeSampleInAdminReport = false;
                }

                // Retries every 25 ms until TestAndSet succeeds with a condition of fewer than
                // five and an increment by one, which limits how many CalculateResults tasks are
                // started.
                while (m_runningThreads.TestAndSet(cMaxValue => cMaxValue < 5, cMaxValue => cMaxValue + 1) == false)
                    Thread.Sleep(25);

                Task.Run(new Action(() => CalculateResults(lStrategy)));
                return;
            }

            if (legIndex == Convert.ToChar("A"[0]))
            {
                // A new enumeration from the first leg resets the file counter.
                m_fileNumber.Value = 0L;
            }

            var lLegs = new List<SearchResultLeg>();
            {
                ApplyFilters(TrovaLeg(legIndex), lLegs, false);
            }

            {
                int lLegIndex = legIndex - 65;                                  // 'A' is the index '0'
                Char lNextLegIndex = Convert.ToChar(legIndex + 1);              // Next leg index
                int lLegCount = lLegs.Count;

                {
                    var ls1 = lLegs.Select(r => r.Strike).OrderBy(r => r).Select(r => r.ToString());

                    Logger.Iceberg.DebugFormat("FindLeg() Leg{0}: #{1}, {2}", legIndex, lLegCount, string.Join(", ", ls1));
                }

                {
                    // With no candidates for this leg, no combination can be completed along this
                    // branch.
                    if (lLegCount <= 0)
                        return;

                    for (int i = 0; i < lLegCount; i++)
                    {
                        if (lLegIndex == 0)
                        {
                            // Progress follows only the outermost leg; for example candidate 3 of
                            // 12 gives 25 percent.
                            m_progress.Value = ((double)i / lLegCount) * 100.0;
                        }

                        var lLeg = lLegs[i];

                        if (lLeg == null)
                            continue;

                        {
                            // Overwriting the slot before recursing replaces the previous
                            // candidate, so nothing needs clearing between iterations.
                            m_currentResult[lLegIndex] = lLeg;

                            FindLeg(lNextLegIndex);
                        }
                    }
                }
            }
        }
    }
}
