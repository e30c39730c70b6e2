namespace PortfolioCharts
{
    // The quantity cell's value ctlPortfolio's comparer sorts by (as the
    // price cells beside it), which no file holds; the keys are obfuscation and are not read.
    internal sealed partial class HedgeSettingsForm2
    {
        internal static double GetQuantityValue<T0>(T0 cell, char key1, int key2) where T0 : beeUI.QuantityGridCell => cell.GetCurrentValue();
    }
}
