/*
 * Handler that passes the watchlist control and the stored ImageIndex to
 * RibbonTPOImages.ShowTpoChart. It reaches the form through the FilterInSessionToggleHandler in
 * Parent.
 */
using System;
using dalmeRel;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class IntervalScope
        {
            public int ImageIndex;
            public FilterInSessionToggleHandler Parent;

            internal void OnTpoChartRequested(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Parent.Owner.GetWatchlistControl();
                // When no watchlist control is returned, no chart is requested.
                if (watchlist == null) return;
                RibbonTPOImages.ShowTpoChart(watchlist, ImageIndex, 'ē', 'Ŝ');
            }
        }
    }
}
