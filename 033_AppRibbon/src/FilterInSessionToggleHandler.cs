/*
 * Click handler that flips the ribbon item's Checked state and copies the new state to the
 * watchlist control's FilterInSession.
 */
using System;
using dalmeRel;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class FilterInSessionToggleHandler
        {
            public ButtonItem FilterInSessionItem;
            /// <summary>
            /// IntervalScope and PeriodicityScope also reach the form through this field.
            /// </summary>
            public MainRibbonForm Owner;

            internal void OnFilterInSessionToggled(object sender, EventArgs e)
            {
                // The flip happens before the watchlist lookup, so the check mark changes even
                // when no watchlist control is returned.
                FilterInSessionItem.Checked = !FilterInSessionItem.Checked;
                ctlWatchlist watchlist = Owner.GetWatchlistControl();
                if (watchlist == null) return;
                watchlist.FilterInSession = FilterInSessionItem.Checked;
            }
        }
    }
}
