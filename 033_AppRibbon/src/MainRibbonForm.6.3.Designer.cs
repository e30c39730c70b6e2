namespace App.Ribbon
{
    using System;
    using velroLio;
    using brameDor.Forms;
    using brameDor.Resources.Forms.Ribbon;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm
    {
        private sealed partial class ChartOpeningRangeHandlers
        {
            internal void OnOpeningRangeChanged(object sender, CheckBoxChangeEventArgs e)
            {
                object control = this.Form.GetPriceDistributionControl();
                if (!(control is TPOChart tpoChart))
                {
                    return;
                }
                tpoChart.OpeningRange = FrmNotifyFeatureTriggerLevels.ႳႷ<CheckBoxItem>(this.OpeningCheckBox, 159, 'Ý');
            }

            internal void OnOpeningRangeDisabled(object sender, EventArgs e)
            {
                object control = this.Form.GetPriceDistributionControl();

                if (control is TPOChart tpoChart)
                {
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(this.ShowItem, true, '͢', 872);
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(this.HideItem, false, 'Ψ', 930);
                    this.RaceItem.Checked = false;
                    tpoChart.RaceOpeningRangePositions = RaceAndORPositionEnum.Star;
                }
            }

            internal void OnOpeningRangeEnabled(object sender, EventArgs e)
            {
                object control = this.Form.GetPriceDistributionControl();

                if (control is TPOChart tpoChart)
                {
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(this.ShowItem, false, '\u008A', 128);
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(this.HideItem, true, '͋', 833);
                    this.RaceItem.Checked = false;
                    tpoChart.RaceOpeningRangePositions = RaceAndORPositionEnum.Frame;
                }
            }

            internal void OnRaceOpeningRangeSelected(object sender, EventArgs e)
            {
                object control = this.Form.GetPriceDistributionControl();
                if (control is TPOChart tpoChart)
                {
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(this.ShowItem, false, 'Ȥ', 558);
                    RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(this.HideItem, false, 'ʢ', 680);
                    this.RaceItem.Checked = true;
                    tpoChart.RaceOpeningRangePositions = RaceAndORPositionEnum.Cross;
                }
            }
        }
    }
}
