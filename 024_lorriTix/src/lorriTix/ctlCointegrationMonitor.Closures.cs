// The monitor's calculation closures: the fields its INT_CalculateThread (ctlCointegrationMonitor.CalculateThread.cs) and the
// GridBuildState.ProcessPair piece (ctlCointegrationMonitor.Recalc.cs) use, and the two bodies no file holds, written
// from those callers and from their siblings (CointegrationJob.ProcessSelection, ctlCointegrationResult's CalculationContext).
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
        // Scheduled by the constructor one second after the control is built: the first redraw (Redraw marshals to the GUI thread).
        private void MarshalRefresh()
        {
            Redraw(false);
        }

        internal sealed class CalculationContext
        {
            public List<ChartSelection> selections;

            public ctlCointegrationMonitor owner;

            public OverspreadScannerData scannerData;

            // symbols whose history is longer than the score period (LoadHistory); none ends the run with a message
            public int completedCount;

            // the pass over Pairs that starts each pair (ProcessPair)
            public long elapsedTicks;

            // pairs handed to the grid (GridBuildState.ProcessPair)
            public int pendingCount;

            // a pair's history warning
            public bool isRunning;

            // Started for every built pair after the grid is built, as the result grid's CalculationContext does.
            internal void ProcessPair(int index)
            {
                CointegrationPair pair = owner.Pairs[index];
                owner.PairStartup(pair);
                Interlocked.Increment(ref elapsedTicks);
                long processed = Interlocked.Read(ref elapsedTicks);
                if (processed % 10L == 0L)
                {
                    owner.ShowProgress((int)processed);
                }
            }

            // Scheduled one second after a completed run: the monitor redraws its grid and view.
            internal void UpdateView()
            {
                owner.Redraw(true);
            }
        }

        internal sealed partial class GridBuildState
        {
            public CalculationContext parent;

            public List<GridColumn> gridColumns;

            public long processedCount;

            public bool hasDataFilter;

            public List<string> symbolKeys;

            public int barIndex;

            // Phase one of the run (one call per selection): the symbol's history through its connected feed into PairCache,
            // as CointegrationJob.ProcessSelection loads it; GridBuildState.ProcessPair builds the pairs from it.
            internal void LoadHistory(int index)
            {
                ChartSelection selection = parent.selections[index];
                if (selection == null || selection.SymbolSelection == null)
                {
                    return;
                }
                if (!parent.owner.PairCache.ContainsKey(selection.SymbolSelection.ToString()))
                {
                    if (!DataManager.ConnectedDataFeeds.TryGetValue(selection.SymbolSelection.DataFeed, out IDataFeed dataFeed))
                    {
                        dataFeed = null;
                    }
                    if (dataFeed == null)
                    {
                        return;
                    }
                    List<Bar> history = dataFeed.GetHistory(selection, out _, Guid.Empty);
                    if (history != null && history.Count > 3)
                    {
                        BarSerie series = new BarSerie();
                        series.SetFromList(history);
                        if (series.Count < selection.BarsCount && parent.owner.filesToImport != null && parent.owner.filesToImport.ContainsKey(selection.SymbolSelection))
                        {
                            parent.owner.ImportDataFromFile(parent.owner.filesToImport[selection.SymbolSelection], series, selection);
                        }
                        parent.owner.PairCache.TryAdd(selection.SymbolSelection.ToString(), new ChartFeedSubscriber(dataFeed, selection, series));
                        if (history.Count > parent.owner.m_scorePeriods)
                        {
                            Interlocked.Increment(ref parent.completedCount);
                        }
                    }
                }
                Interlocked.Increment(ref processedCount);
                parent.owner.ShowProgress((int)Interlocked.Read(ref processedCount));
                Thread.Yield();
            }
        }
    }
}
