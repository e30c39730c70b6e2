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
        /// Holds the session filter button and owner form; the handler updates the button, then
        /// copies its Checked flag into FilterInSession.
        /// </summary>
        private sealed class HoverPanel
        {
            public ButtonItem SessionFilterItem;
            public MainRibbonForm owner;

            internal void OnSessionFilterChanged(object sender, EventArgs e)
            {
                RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(this.SessionFilterItem, !chartSignal.Ⴓ<ButtonItem>(this.SessionFilterItem, 678, '˦'), '5', 63);

                // Because the button step comes first, the button still changes when there is no
                // watchlist; only the filter assignment is skipped.
                ctlWatchlist watchlist = this.owner.GetWatchlistControl();
                if (watchlist == null)
                {
                    return;
                }

                watchlist.FilterInSession = this.SessionFilterItem.Checked;
            }
        }
    }
}
