/*
 * Holds two small ribbon view classes: ChartSeriesThree, whose ApplyChartState resets its chart
 * toggles, and AccountTabModel, which only carries a tab reference.
 */
#nullable disable
namespace App.Ribbon {
    using brameDor.Resources.Forms.Ribbon;
    using DataFeed;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class ChartSeriesThree
        {
            /// <summary>
            /// Takes no input, so every call passes false for the grid, volume and legend buttons
            /// and unchecks both filter items; null fields are skipped.
            /// </summary>
            public void ApplyChartState()
            {
                if (this.ShowGridButton != null)
                    RibbonOrderManager.Ⴜ<ButtonItem>(this.ShowGridButton, false, 765, 657);
                if (this.ShowVolumeButton != null)
                    RibbonOrderManager.Ⴜ<ButtonItem>(this.ShowVolumeButton, false, 322, 302);
                if (this.ShowLegendButton != null)
                    RibbonOrderManager.Ⴜ<ButtonItem>(this.ShowLegendButton, false, 839, 811);
                if (this.MonthFilterItem != null)
                    this.MonthFilterItem.Checked = false;
                if (this.ArchiveFilterItem != null)
                    this.ArchiveFilterItem.Checked = false;
            }

            static ChartSeriesThree()
            {
                RibbonIcebergVolatilityFinder_it.Ⴍ();
            }
        }

        internal sealed class AccountTabModel
        {
            public RibbonTabItem SpreadTab;

            /// <summary>
            /// As with the other nested views, the static constructor only calls
            /// RibbonIcebergVolatilityFinder_it.Ⴍ, once, before first use.
            /// </summary>
            static AccountTabModel()
            {
                RibbonIcebergVolatilityFinder_it.Ⴍ();
            }
        }
    }

}
