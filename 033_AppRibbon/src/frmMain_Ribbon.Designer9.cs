/*
 * Four handlers each add a quick alert to the owner's watchlist, using the value ႰႭ returns for
 * their own button.
 */
namespace App.Ribbon
{
    using System;
    using brameDor.Resources.Forms.Ribbon;
    using dalmeRel;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm
    {
        /// <summary>
        /// Holds the four alert buttons and the owner form; the four handlers differ only in which
        /// button they read.
        /// </summary>
        private sealed class AlertHandlers
        {
            public ButtonItem FirstAlertItem;
            public ButtonItem SecondAlertItem;
            public ButtonItem ThirdAlertItem;
            public ButtonItem FourthAlertItem;
            public MainRibbonForm owner;

            internal void OnFirstAlertClick(object sender, EventArgs e)
            {
                // With no watchlist the null-conditional call evaluates nothing; a returned value
                // that is not a string becomes null through the as cast before it reaches
                // AddQuickAlert.
                this.owner.GetWatchlistControl()?.AddQuickAlert(RibbonIcebergStrategyTrades.ႰႭ<BaseItem>(this.FirstAlertItem, 959, 992) as string);
            }

            internal void OnSecondAlertClick(object sender, EventArgs e)
            {
                this.owner.GetWatchlistControl()?.AddQuickAlert(RibbonIcebergStrategyTrades.ႰႭ<BaseItem>(this.SecondAlertItem, 137, 214) as string);
            }

            internal void OnThirdAlertClick(object sender, EventArgs e)
            {
                this.owner.GetWatchlistControl()?.AddQuickAlert(RibbonIcebergStrategyTrades.ႰႭ<BaseItem>(this.ThirdAlertItem, 168, 247) as string);
            }

            internal void OnFourthAlertClick(object sender, EventArgs e)
            {
                // This explicit null check behaves the same as the null-conditional calls in the
                // other three handlers.
                ctlWatchlist watchlist = this.owner.GetWatchlistControl();
                if (watchlist != null)
                {
                    watchlist.AddQuickAlert(RibbonIcebergStrategyTrades.ႰႭ<BaseItem>(this.FourthAlertItem, 134, 217) as string);
                }
            }
        }
    }
}
