using Nevron.Chart;

namespace IxroLio.Portfolio.Import
{
    // An axis scale's title style, whose text PortfolioAnalysisControl.Surface and .AxisScale
    // set, which no file holds.
    public static partial class CsvImport
    {
        internal static NScaleTitleStyle GetTitle<T0>(T0 configurator, int key1, int key2) where T0 : NScaleConfigurator => configurator.Title;

        internal static NScaleTitleStyle GetTitleStyle<T0>(T0 configurator, int key1, int key2) where T0 : NScaleConfigurator => configurator.Title;
    }
}
