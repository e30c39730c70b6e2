/*
 * Loads and caches price history for one chart selection of a cointegration job, called once per
 * index, with interlocked counters so several threads can run it at once. A selection whose symbol
 * is already in the owner's pair cache is only counted. Otherwise its history is fetched from the
 * connected feed, topped up from an import file when it is short, wrapped in a subscriber and
 * cached by symbol string. Every non-null selection that reaches the end advances the processed
 * count and the owner's progress display.
 */
namespace lorriTix
{
using System;
using System.Collections.Generic;
using System.Threading;
using App.Charting;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

    public partial class ctlCointegrationMonitor
    {
        private sealed partial class CointegrationJob
        {
            public ctlCointegrationMonitor Owner;
            public double Serie0Ratio;
            public double Serie1Ratio;
            public List<ChartSelection> ChartSelections;
            public int Phase;
            public long ProcessedCount;
            public CointegrationPair CurrentPair;
            public long Tick;
            public List<GridColumn> GridColumns;
            public Tuple<ChartSelection, ChartSelection> SelectionPair;

            internal void ProcessSelection(int index)
            {
                ChartSelection selection = ChartSelections[index];

                if (selection == null || selection.SymbolSelection == null)
                {
                    return;
                }

                // The cache key is the symbol selection's string form, which is the same key the
                // pair builder uses to look up both legs.
                if (!Owner.PairCache.TryGetValue(selection.SymbolSelection.ToString(), out ChartFeedSubscriber cachedSeries))
                {
                    if (!DataManager.ConnectedDataFeeds.TryGetValue(selection.SymbolSelection.DataFeed, out IDataFeed dataFeed))
                    {
                        dataFeed = null;
                    }

                    if (dataFeed == null)
                    {
                        return;
                    }

                    List<DataFeed.Bar> data0 = dataFeed.GetHistory(selection, out _, Guid.Empty);

                    if (data0 != null)
                    {
                        // A history of three bars or fewer is neither cached nor counted toward
                        // Phase, but the selection still counts as processed.
                        if (data0.Count > 3)
                        {
                            DataFeed.BarSerie barSeries0 = new DataFeed.BarSerie();

                            barSeries0.SetFromList(data0);

                            // Example: with BarsCount 500, 300 loaded bars and an import file
                            // registered for this symbol, the file is imported into barSeries0
                            // before caching.
                            if (barSeries0.Count < selection.BarsCount && Owner.filesToImport != null && Owner.filesToImport.ContainsKey(selection.SymbolSelection))
                            {
                                object fileToImport = Owner.filesToImport[selection.SymbolSelection];

                                Owner.ImportDataFromFile(fileToImport as string, barSeries0, selection);
                            }

                            ChartFeedSubscriber parallelData0 = new ChartFeedSubscriber(dataFeed, selection, barSeries0);

                            // TryAdd keeps whichever subscriber was cached first for this symbol,
                            // so if another thread got there earlier, this new subscriber is not
                            // stored.
                            _ = Owner.PairCache.TryAdd(selection.SymbolSelection.ToString(), parallelData0);

                            // Phase counts selections whose raw history is longer than the score
                            // period. The comparison uses data0, not the series after import.
                            if (data0.Count > Owner.m_scorePeriods)
                            {
                                _ = Interlocked.Increment(ref Phase);
                            }
                        }
                    }
                }

                // Reached by both cached and freshly loaded selections, but not by null selections
                // or missing feeds, which return earlier.
                _ = Interlocked.Increment(ref ProcessedCount);

                long worked = Interlocked.Read(ref ProcessedCount);

                Owner.ShowProgress((int)worked);

                Thread.Yield();
            }
        }
    }
}
