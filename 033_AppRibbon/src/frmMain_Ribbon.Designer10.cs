/*
 * Ribbon event handlers that keep order-status buttons in step with the watchlist's order manager.
 * Each handler asks the owning form for its watchlist control, looks up an order manager from it,
 * and returns early when either is missing. Otherwise it passes the manager to a helper, then
 * copies a matching manager property into its own button's Checked state. The five filter handlers
 * pass that helper the negation of a value read from the manager.
 */
namespace App.Ribbon
{
    using System;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls.Sidebar;
    using dalmeRel;
    using DataFeed;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm
    {
        /// <summary>
        /// The class holds the owner form and six ribbon buttons, so each handler can reach both
        /// the manager and the button that shows its state.
        /// </summary>
        private sealed class OrderStatusHandlers
        {
            public ButtonItem LegendItem;
            public ButtonItem WaitingFilterItem;
            public ButtonItem PartiallyFilledItem;
            public ButtonItem FilledItem;
            public ButtonItem CancelledItem;
            public ButtonItem RejectedItem;
            /// <summary>
            /// Every handler reads this field first, so a null owner throws instead of returning
            /// early.
            /// </summary>
            public MainRibbonForm owner;

            internal void OnLegendVisibilityChanged(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = this.owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = ((watchlist == null) ? null : SidebarPanel.GetOrderManager<ctlWatchlist>(watchlist, 68, 66));

                // A missing watchlist and a missing manager both end here and leave the button's
                // check state unchanged.
                if (orderManager == null)
                {
                    return;
                }

                ctlOptimizationEstimate.ႨႳ<ctlBaseOrderManager>(orderManager, 891, 'ͪ');
                // The button is read back from LegendVisible rather than flipped locally, so it
                // shows whatever state the preceding call left on the manager.
                LegendItem.Checked = orderManager.LegendVisible;
            }

            internal void OnWaitingFilterClick(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = this.owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = ((watchlist == null) ? null : SidebarPanel.GetOrderManager<ctlWatchlist>(watchlist, 27, 29));

                if (orderManager == null)
                {
                    return;
                }

                // The second argument is the negation of the bool returned for the same manager: a
                // true read passes false and a false read passes true. The button is then read
                // back from StatusFilterWaiting.
                BinaryStreamExtensions.SetStatusFilterWaiting<ctlBaseOrderManager>(orderManager, !RibbonIcebergStrategyWhatIf.ႭႣ<ctlBaseOrderManager>(orderManager, 1009, 918), 871, '̮');
                WaitingFilterItem.Checked = orderManager.StatusFilterWaiting;
            }

            internal void OnPartiallyFilledFilterClick(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = this.owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = ((watchlist == null) ? null : SidebarPanel.GetOrderManager<ctlWatchlist>(watchlist, 377, 383));
                if (orderManager == null)
                {
                    return;
                }

                RibbonIcebergStrategyVolatilityIndex.ႣႳ<ctlBaseOrderManager>(orderManager, !PowerSavingsSidebar.GetPartiallyFilledStatusFilter<ctlBaseOrderManager>(orderManager, 'Á', 220), '\u0018', 32);
                // As in the other filter handlers, the check state comes from the manager's
                // property after the call.
                PartiallyFilledItem.Checked = orderManager.StatusFilterPartiallyFilled;
            }

            internal void OnFilledFilterClick(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = this.owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = ((watchlist == null) ? null : SidebarPanel.GetOrderManager<ctlWatchlist>(watchlist, 544, 550));

                if (orderManager == null)
                {
                    return;
                }

                RibbonTools.ႠႠ<ctlBaseOrderManager>(orderManager, !chartSignal.ႥႤ<ctlBaseOrderManager>(orderManager, 134, 185), '<', 107);
                FilledItem.Checked = orderManager.StatusFilterFilled;
            }

            internal void OnCancelledFilterClick(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = this.owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = ((watchlist == null) ? null : SidebarPanel.GetOrderManager<ctlWatchlist>(watchlist, 177, 183));
                if (orderManager == null)
                {
                    return;
                }

                // The cancelled handler reads its current StatusFilterCancelled value, then
                // inverts it.
                frmOptimizeParameter.ႳႰ<ctlBaseOrderManager>(orderManager, !orderManager.StatusFilterCancelled, 237, '\u0098');
                CancelledItem.Checked = orderManager.StatusFilterCancelled;
            }

            internal void OnRejectedFilterClick(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = this.owner.GetWatchlistControl();
                ctlBaseOrderManager orderManager = ((watchlist == null) ? null : SidebarPanel.GetOrderManager<ctlWatchlist>(watchlist, 450, 452));
                if (orderManager == null)
                {
                    return;
                }

                // Unlike the cancelled handler, this one negates a helper's return value rather
                // than a property. The button is then read back from StatusFilterRejected.
                frmOptimizeParameter.ႳႰ<ctlBaseOrderManager>(orderManager, !chartSignal.ႥႤ<ctlBaseOrderManager>(orderManager, 698, 763), 452, 'Ʋ');
                RejectedItem.Checked = orderManager.StatusFilterRejected;
            }
        }
    }
}
