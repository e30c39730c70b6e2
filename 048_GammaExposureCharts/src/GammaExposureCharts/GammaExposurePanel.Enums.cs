// In no file of the source: the history panel's chart mode and legend targets.
namespace GammaExposureCharts
{
    // The values are pinned by the panel's menu items: each item's Tag (GammaExposurePanel.Lifetime.cs) matches the mode that
    // item is checked for (GammaExposurePanel.Painting.cs).
    internal enum PanelState
    {
        Bars = 0,
        Candlesticks = 1,
        Line = 2,
        Area = 3
    }

    // The tags of the panel's two summary legend items (GammaExposurePanel.Legend.cs): a click on the default one toggles
    // IsLegendVisible, which colours the positive item's text; any other toggles IsAxisVisible, the negative item's
    // (GammaExposurePanel.MouseHandlers.cs).
    internal enum LegendTarget
    {
        PositiveGamma = 0,
        NegativeGamma = 1
    }
}
