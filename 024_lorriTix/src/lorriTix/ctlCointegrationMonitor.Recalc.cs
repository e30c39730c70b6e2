/*
 * Builds the cointegration pair for one grid entry, as the body of a parallel loop over the
 * indices of symbolKeys. It looks up the two chart selections stored for the key and fetches each
 * leg's feed subscriber from the owner's cache. It then constructs a CointegrationPair, copies the
 * owner's period and threshold settings onto it, wires its events to the owner and recalculates
 * it. Finally it adds the pair to the owner's results and advances the shared counters. Running
 * out of memory during construction trims the owner's pair list, stops the loop and notifies the
 * user once.
 */
namespace lorriTix
{
    using App.Charting;
    using calneVo;
    using zalneBex;
    using DataFeed;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class ctlCointegrationMonitor : ctlCointegrationResult
    {
        internal sealed partial class GridBuildState
        {
            /// <summary>
            /// The index selects one key from symbolKeys. The loop state is used only to stop the
            /// whole loop when memory runs out.
            /// </summary>
            internal void ProcessPair(int index, ParallelLoopState loopState)
            {
                try
                {
                    // A key with no entry, or with a null tuple, is skipped without touching
                    // progress or counters.
                    if (parent.owner.calculatedPairs.TryGetValue(symbolKeys[index], out Tuple<ChartSelection, ChartSelection> tuple))
                    {
                        if (tuple != null)
                        {
                            // This is looked up before the pair exists so its weights can seed the
                            // fallback results further down. Anything other than
                            // OverspreadViewData falls back to ratios of 1.
                            object calcParams = ctlCointegrationResult.FindMatchingOverspreadData(parent.scannerData, tuple.Item1, tuple.Item2);

                            // Both legs need a non-null cached subscriber under their symbol's
                            // string form, otherwise the index is skipped.
                            if (parent.owner.PairCache.TryGetValue(tuple.Item1.SymbolSelection.ToString(), out ChartFeedSubscriber pairSeries0))
                            {
                                if (parent.owner.PairCache.TryGetValue(tuple.Item2.SymbolSelection.ToString(), out ChartFeedSubscriber pairSeries1))
                                {
                                    if (pairSeries0 != null)
                                    {
                                        if (pairSeries1 != null)
                                        {
                                            CointegrationPair targetPair = null;

                                            try
                                            {
                                                // Construction is guarded on its own, so a failure
                                                // ends only this index, before any settings or
                                                // handlers are attached.
                                                targetPair = new CointegrationPair(pairSeries0, pairSeries1, parent.owner);
                                            }
                                            catch (OutOfMemoryException argsE)
                                            {
                                                Logger.Overspread.Error(argsE);

                                                // Trims the owner's pair list to its first 80%,
                                                // truncated. With 10 pairs maxPairs is 8, so the
                                                // loop runs twice, each time disposing and removing
                                                // whatever now sits at index 8. With 1 pair maxPairs
                                                // is 0 and nothing is removed.
                                                int pairsCount = parent.owner.Pairs.Count;
                                                int maxPairs = (int)(pairsCount * 0.8);

                                                if (maxPairs > 0)
                                                {
                                                    for (int removed = maxPairs; removed < pairsCount; removed++)
                                                    {
                                                        targetPair = parent.owner.Pairs[maxPairs];

                                                        // The owner's handlers are detached before Dispose,
                                                        // so the removed pair's events no longer point back
                                                        // at the owner.
                                                        targetPair.OnGetCalculationType -= new CointegrationPair.OnGetCalculationTypeDelegate.OnValueChanged(parent.owner.OnGetCalculationType);
                                                        targetPair.OnRedraw -= new CointegrationPair.OnRedrawDelegate(parent.owner.OnPairRedraw);
                                                        targetPair.OnRealMarketUpdated -= new CointegrationPair.OnRealMarketUpdatedDelegate(parent.owner.OnPairChanged);

                                                        targetPair.Dispose();

                                                        parent.owner.Pairs.RemoveAt(maxPairs);
                                                    }
                                                }

                                                // A forced full collection reclaims the disposed
                                                // pairs. Stopping the loop prevents new iterations
                                                // from starting, but iterations already running
                                                // still finish.
                                                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                                                loopState.Stop();

                                                targetPair = null;

                                                bool alreadyNotified = false;

                                                // hasDataFilter acts here as a shared flag that is
                                                // read and set under the owner's lock. Because of
                                                // this, only the first thread that reaches this path
                                                // shows the notice.
                                                lock (parent.owner)
                                                {
                                                    alreadyNotified = hasDataFilter;

                                                    hasDataFilter = true;
                                                }

                                                if (!alreadyNotified)
                                                {
                                                    // ShowDialog is modal and blocks this worker thread
                                                    // until the notice is dismissed.
                                                    using (App.Grids.NoticeForm messageForm = new App.Grids.NoticeForm())
                                                    {
                                                        messageForm.MessageLabel.Text = global::lorriTix.Resources.Controls.ctlCointegrationResult.GetTextAe();

                                                        _ = messageForm.ShowDialog();
                                                    }
                                                }

                                                return;
                                            }
                                            catch (Exception exc)
                                            {
                                                // Any other construction failure is logged, and the
                                                // loop carries on with the remaining indices.
                                                Logger.Overspread.Error(exc);

                                                return;
                                            }

                                            // The owner's settings are copied onto both the pair's
                                            // properties and its parameters object before
                                            // FullRecalc runs.
                                            targetPair.StatisticalPeriods = parent.owner.m_periods;
                                            targetPair.ScorePeriods = parent.owner.m_scorePeriods;

                                            targetPair.MinCointegrationValue = parent.owner.m_minValue;

                                            targetPair.parameters.paramStatisticsPeriods = parent.owner.m_periods;
                                            targetPair.parameters.paramScorePeriods = parent.owner.m_scorePeriods;

                                            targetPair.IsFromWatchlist = true;

                                            // Handlers are attached before FullRecalc, so events
                                            // raised during the recalculation already reach the
                                            // owner. The trimming path above detaches these same
                                            // three handlers.
                                            targetPair.OnGetCalculationType += new CointegrationPair.OnGetCalculationTypeDelegate.OnValueChanged(parent.owner.OnGetCalculationType);
                                            targetPair.OnRedraw += new CointegrationPair.OnRedrawDelegate(parent.owner.OnPairRedraw);
                                            targetPair.OnRealMarketUpdated += new CointegrationPair.OnRealMarketUpdatedDelegate(parent.owner.OnPairChanged);

                                            targetPair.FullRecalc();

                                            // A historical data warning from any pair sets
                                            // parent.isRunning under the owner's lock. Nothing
                                            // here clears it.
                                            if (targetPair.Results?.historicalDataWarning == true)
                                            {
                                                lock (parent.owner)
                                                {
                                                    parent.isRunning = true;
                                                }
                                            }

                                            // When the calculation gives no results or no optimal
                                            // result, placeholder results are created. They carry
                                            // the scanner weights (or 1 and 1) with every
                                            // statistic zeroed, and the chart is recalculated from
                                            // them.
                                            if (targetPair.Results == null || targetPair.Results.optimalResult == null)
                                            {
                                                targetPair.Results = new JohansenCointegrationResults()
                                                {
                                                    serie0Ratio = calcParams is OverspreadViewData ? (calcParams as OverspreadViewData).Weight0 : 1,
                                                    serie1Ratio = calcParams is OverspreadViewData ? (calcParams as OverspreadViewData).Weight1 : 1,
                                                    cointegrationRow = 0,
                                                    cointegrationFactor = 0,
                                                    approxCointegrationConfidenceLevel = 0,
                                                    halfLife = 0,
                                                    meanReversionCoefficient = 0
                                                };

                                                targetPair.ChartRecalc();
                                            }

                                            if (targetPair.AssetsActions != null && targetPair.AssetsActions.TradesA != null && targetPair.AssetsActions.TradesB != null)
                                            {
                                                targetPair.AssetsActions.TradesA.Reset();
                                                targetPair.AssetsActions.TradesB.Reset();
                                            }

                                            int wl = 0;

                                            // pendingCount is raised atomically because several
                                            // loop bodies may run at once.
                                            _ = Interlocked.Increment(ref parent.pendingCount);
                                            targetPair.CalculateGridResults(gridColumns);

                                            parent.owner.AddResult(targetPair, false, true);

                                            // Whenever barIndex is positive, the worker yields its
                                            // time slice between pairs.
                                            if (barIndex > 0)
                                            {
                                                if (wl % barIndex == 0)
                                                {
                                                    Thread.Yield();
                                                }
                                            }

                                            // The counter is incremented and then re-read as
                                            // separate steps. With concurrent bodies, the value
                                            // passed to ShowProgress can already include other
                                            // threads' increments.
                                            _ = Interlocked.Increment(ref processedCount);

                                            long worked = Interlocked.Read(ref processedCount);

                                            parent.owner.ShowProgress((int)worked);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures outside construction, such as in the lookups, the recalculation or
                    // adding the result, are shown in a message box instead of leaving the loop
                    // body.
                    _ = MessageBox.Show($"{ex?.ExtendedMessage()}");
                }
            }
        }
    }
}
