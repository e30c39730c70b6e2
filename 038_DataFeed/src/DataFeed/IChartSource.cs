namespace DataFeed
{
    /// <summary>
    /// The bars and prices a chart draws: one asset (ChartSources.SingleAsset) or a composite of
    /// several (ChartSources.CompositeAsset).
    /// </summary>
    public interface IChartSource
    {
    }

    /// <summary>
    /// The settings panel of a chart source's assets, shown in the chart selection forms.
    /// </summary>
    public interface IChartSourceAssetsSettingsControl
    {
    }
}
