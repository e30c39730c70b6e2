/*
 * Handler that passes the stored PeriodicityPair, after conversion, and its Interval to the
 * watchlist control's SetAllTimeframe. It reaches the form through the
 * FilterInSessionToggleHandler in Parent.
 */
using System;
using DataFeed;
using brameDor.Resources.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class PeriodicityScope
        {
            public PeriodicityPair Periodicity;
            public FilterInSessionToggleHandler Parent;

            internal void OnTimeframeChanged(object sender, EventArgs e)
            {
                // The periodicity is converted by frmDatafeedConnectionLost.GetPeriodicity while
                // Interval is passed unchanged. Nothing happens when no watchlist control is
                // returned.
                Parent.Owner.GetWatchlistControl()?.SetAllTimeframe(frmDatafeedConnectionLost.GetPeriodicity(Periodicity, 383, 'Ċ'), Periodicity.Interval);
            }
        }
    }
}
