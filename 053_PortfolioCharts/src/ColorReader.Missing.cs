namespace PortfolioCharts
{
    // A strategy bar label's colour ChartPanel.UnsetMode reads (the strategy's colour,
    // as ChartPanel.PrimaryMode colours the same labels) and the greeks view's colours ChartPanel.Settings reads under one name, told apart by the
    // keys' xor: 83 the disabled colour (ChartPanel.SliderEvents gives it a disabled series' legend cell), 84 the negative colour (the
    // labels of values below zero, ChartPanel.SliderEvents/.ImageExport), which no file holds.
    internal static partial class ColorReader
    {
        internal static System.Drawing.Color ReadColor<T0>(T0 strategy, char key1, char key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.Color;

        internal static System.Drawing.Color GetSeriesColor<T0>(T0 settings, char key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings
            => (key1 ^ key2) == 83 ? settings.DisabledColor : settings.NegativeValuesColor;
    }
}
