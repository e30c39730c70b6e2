/*
 * Builds a ChartSelectionInvoker bound to this object and to a newly created watchlist, then
 * schedules that invoker's ApplySelection through Program.RunAfterDelay.
 */
using System;
using DataFeed;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class ChartSelectionCapture
        {
            public MainRibbonForm Parent;
            public ChartSelectionList SelectionList;

            internal void ShowChartSelection()
            {
                ChartSelectionInvoker invoker = new ChartSelectionInvoker();
                // The invoker keeps this object rather than a copy of the list, so SelectionList
                // is read when ApplySelection runs, not when it is scheduled.
                invoker.Context = this;
                invoker.Watchlist = Parent.CreateWatchlist();
                // Nothing is scheduled when CreateWatchlist returns null, so ApplySelection never
                // gets a null Watchlist from this path.
                if (invoker.Watchlist == null) return;
                Program.RunAfterDelay(200, new Action(invoker.ApplySelection), 233, 223);
            }
        }
    }
}
