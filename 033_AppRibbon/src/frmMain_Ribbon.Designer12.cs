namespace App.Ribbon
{
    using System;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls.Sidebar;
    using dalmeRel;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm
    {
        /// <summary>
        /// Handles the micro chart button: it passes the negation of the button's current reading
        /// to Ⴍ, then copies the button's Checked flag into MicroChartVisible.
        /// </summary>
        private sealed class MicroChartHandlers
        {
            public ButtonItem MicroChartItem;
            public MainRibbonForm owner;

            internal void OnMicroChartToggled(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = this.owner.GetWatchlistControl();
                // Returning here leaves the button untouched when there is no watchlist, unlike
                // the session filter handler, which updates its button first.
                if (watchlist == null)
                {
                    return;
                }

                RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(this.MicroChartItem, !chartSignal.Ⴓ<ButtonItem>(this.MicroChartItem, 225, '¡'), 'ͻ', 881);
                watchlist.MicroChartVisible = this.MicroChartItem.Checked;
            }
        }
    }
}
