/*
 * Three handlers set the volume display of the owner's price distribution control, acting only
 * when that control is a TPOChart. Each passes true to Ⴍ for exactly one of the three volume
 * buttons and false for the other two, then sets the chart's Volume and VolumeOverlay flags to a
 * fixed pair. Mode changed gives false and false, with VolumeItem passed true. Enabled gives true
 * and true, with VolumeOverlayItem passed true. Overlay changed gives true and false, with
 * VolumeResetItem passed true.
 */
namespace App.Ribbon
{
    using System;
    using velroLio;
    using brameDor.Resources.Forms.Ribbon;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm
    {
        /// <summary>
        /// Holds the three volume buttons and the owner form; the handlers only pass these buttons
        /// on and never replace them.
        /// </summary>
        private sealed class ChartResources
        {
            public ButtonItem VolumeItem;
            public ButtonItem VolumeOverlayItem;
            public ButtonItem VolumeResetItem;
            public MainRibbonForm owner;

            internal void OnVolumeModeChanged(object sender, EventArgs e)
            {
                // Nothing changes, buttons included, when the active ralnetec control is
                // not a TPOChart.
                object control = this.owner.GetPriceDistributionControl();
                if (control is TPOChart tpoChart)
                {
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(VolumeItem, true, '¯', 165);
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(VolumeOverlayItem, false, 'Ƹ', 434);
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(VolumeResetItem, false, 'ʍ', 647);
                    tpoChart.Volume = false;
                    // Both flags are written every time, so the chart ends in the same state
                    // whatever it held before.
                    tpoChart.VolumeOverlay = false;
                }
            }

            internal void OnVolumeEnabled(object sender, EventArgs e)
            {
                object control = this.owner.GetPriceDistributionControl();

                if (control is TPOChart tpoChart)
                {
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(VolumeItem, false, 'ǭ', 487);
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(VolumeOverlayItem, true, 'Ŷ', 380);
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(VolumeResetItem, false, '̩', 803);
                    tpoChart.Volume = true;
                    tpoChart.VolumeOverlay = true;
                }
            }

            internal void OnVolumeOverlayChanged(object sender, EventArgs e)
            {
                object control = this.owner.GetPriceDistributionControl();
                if (control is TPOChart tpoChart)
                {
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(VolumeItem, false, 'ʑ', 667);
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(VolumeOverlayItem, false, '2', 56);
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(VolumeResetItem, true, '˂', 712);
                    tpoChart.Volume = true;
                    tpoChart.VolumeOverlay = false;
                }
            }
        }
    }
}
