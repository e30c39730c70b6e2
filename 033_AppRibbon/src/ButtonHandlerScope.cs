/*
 * Two click handlers pass the string Tag of a ribbon item to the watchlist control's
 * AddQuickAlert, and do nothing when no watchlist control is returned.
 */
using System;
using dalmeRel;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed partial class ButtonHandlerScope
        {
            internal void OnQuickAlertClick(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlistControl();
                if (watchlist == null) return;
                // A Tag that is not a string reaches AddQuickAlert as null, because the as cast
                // does not throw.
                watchlist.AddQuickAlert(AlertItem.Tag as string);
            }

            internal void OnQuickAlertItemClick(object sender, EventArgs e)
            {
                // Same as the handler above but reads FourthAlertItem's Tag; the null-conditional
                // call takes the place of the explicit early return.
                Owner.GetWatchlistControl()?.AddQuickAlert(FourthAlertItem.Tag as string);
            }
        }
    }
}
