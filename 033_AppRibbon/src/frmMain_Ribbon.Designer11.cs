/*
 * Two small handlers push a ribbon choice to the owner form's watchlist through their HoverPanel's
 * owner, and do nothing when no watchlist exists.
 */
namespace App.Ribbon
{
    using System;
    using brameDor.Resources.Forms.Ribbon;
    using dalmeRel;
    using DataFeed;

    internal sealed partial class MainRibbonForm
    {
        private sealed class RibbonPeriodHandler
        {
            public PeriodicityPair Periodicity;
            public HoverPanel Source;

            internal void OnTimeframeSelected(object sender, EventArgs e)
            {
                // With no watchlist the null-conditional call skips the whole update, including
                // the reads of Periodicity; otherwise Interval goes in beside the value derived
                // from the pair.
                this.Source.owner.GetWatchlistControl()?.SetAllTimeframe(RibbonOrderManager.Ⴐ<PeriodicityPair>(this.Periodicity, 961, 'Ώ'), this.Periodicity.Interval);
            }
        }

        private sealed class RibbonDepthHandler
        {
            public int ThresholdValue;
            public HoverPanel Source;

            internal void OnWatchlistChanged(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = this.Source.owner.GetWatchlistControl();
                if (watchlist == null)
                {
                    return;
                }
                RibbonLookupService.Ⴅ<ctlWatchlist>(watchlist, this.ThresholdValue, 24, 37);
            }
        }
    }
}
