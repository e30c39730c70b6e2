/*
 * Six ribbon handlers follow one pattern. Each fetches the order manager for the current watchlist
 * control through FrmSettings.GetOrderManager, changes one order-manager setting, and copies the
 * result to the matching ribbon item's Checked state. Five of them invert a status filter
 * directly: waiting, partially filled, filled, cancelled and rejected. The legend handler instead
 * calls ContextMenu.ToggleLegendVisible and then reads LegendVisible back. Every item's check mark
 * is set from the manager after the change, so it follows the manager's state rather than the
 * item's previous one.
 */
using System;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class OrderFilterScope
        {
            public ButtonItem LegendVisibleItem;
            public ButtonItem WaitingItem;
            public ButtonItem PartiallyFilledItem;
            public ButtonItem FilledItem;
            public ButtonItem CancelledItem;
            public ButtonItem RejectedItem;
            public MainRibbonForm Owner;

            internal void OnLegendVisibleRefresh(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlistControl();
                // The conditional skips GetOrderManager when there is no watchlist control, so a
                // missing watchlist and a missing order manager both stop at the guard below.
                ctlBaseOrderManager orderManager = watchlist == null ? null : FrmSettings.GetOrderManager(watchlist, 37, '\u0013');
                if (orderManager == null) return;
                // The item is set from LegendVisible after this call rather than by inverting
                // Checked, so it shows whatever state the call left.
                ContextMenu.ToggleLegendVisible(orderManager, 390, 477);
                LegendVisibleItem.Checked = orderManager.LegendVisible;
            }

            internal void OnWaitingRefresh(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = watchlist == null ? null : FrmSettings.GetOrderManager(watchlist, 669, 'ʫ');
                if (orderManager == null) return;
                // Example: with the filter on, this line turns it off and the next one unchecks
                // WaitingItem, whatever WaitingItem showed before.
                orderManager.StatusFilterWaiting = !orderManager.StatusFilterWaiting;
                WaitingItem.Checked = orderManager.StatusFilterWaiting;
            }

            internal void OnPartiallyFilledRefresh(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = watchlist == null ? null : FrmSettings.GetOrderManager(watchlist, 321, 'ŷ');
                if (orderManager == null) return;
                // The same invert-then-copy order as the waiting filter; reversing the two lines
                // would show the old state.
                orderManager.StatusFilterPartiallyFilled = !orderManager.StatusFilterPartiallyFilled;
                PartiallyFilledItem.Checked = orderManager.StatusFilterPartiallyFilled;
            }

            internal void OnFilledRefresh(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = watchlist == null ? null : FrmSettings.GetOrderManager(watchlist, 246, 'À');
                if (orderManager == null) return;
                orderManager.StatusFilterFilled = !orderManager.StatusFilterFilled;
                FilledItem.Checked = orderManager.StatusFilterFilled;
            }

            internal void OnCancelledRefresh(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = watchlist == null ? null : FrmSettings.GetOrderManager(watchlist, 283, 'ĭ');
                if (orderManager == null) return;
                orderManager.StatusFilterCancelled = !orderManager.StatusFilterCancelled;
                CancelledItem.Checked = orderManager.StatusFilterCancelled;
            }

            internal void OnRejectedRefresh(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlistControl();
                // Only the order manager's own flag decides the new state, so the item cannot
                // drift from it after a click that reaches this point.
                ctlBaseOrderManager orderManager = watchlist == null ? null : FrmSettings.GetOrderManager(watchlist, 859, 'ͭ');
                if (orderManager == null) return;
                orderManager.StatusFilterRejected = !orderManager.StatusFilterRejected;
                RejectedItem.Checked = orderManager.StatusFilterRejected;
            }
        }
    }
}
