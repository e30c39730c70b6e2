/*
 * Deferred action: ApplySelection hands its watchlist and the capturing object's current
 * SelectionList to RibbonOverSpreadView.LoadChartSelection.
 */
using dalmeRel;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class ChartSelectionInvoker
        {
            public ctlWatchlist Watchlist;
            public ChartSelectionCapture Context;

            internal void ApplySelection()
            {
                // Context must be set before this runs, or reading SelectionList throws a
                // NullReferenceException.
                RibbonOverSpreadView.LoadChartSelection(Watchlist, Context.SelectionList, true, 684, 740);
            }
        }
    }
}
