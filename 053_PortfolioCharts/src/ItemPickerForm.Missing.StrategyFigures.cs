namespace PortfolioCharts
{
    // Two strategy figures ChartPointRangeForm.HistogramRefresh/.ChartRefresh read through
    // ItemPickerForm, which no file holds. GetRealizedExposure is the realized delta added to the unrealized exposure (as the
    // gamma and vega rows there add their realized twins); reading: GetPositionValue, the first of the five figures a bar
    // needs one of, is the strategy's portfolio value.
    internal sealed partial class ItemPickerForm
    {
        internal static double GetPositionValue(galdaLio.Strategies.StrategyContext context, int key1, char key2) => context.PortfolioValue_AssetCurrency;

        internal static double GetRealizedExposure(galdaLio.Strategies.StrategyContext context, int key1, char key2) => context.RealizedDelta_AssetCurrency;
    }
}
