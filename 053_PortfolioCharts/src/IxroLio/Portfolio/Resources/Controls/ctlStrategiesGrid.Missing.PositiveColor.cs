namespace IxroLio.Portfolio.Resources.Controls
{
    // The legs view's positive colour PortfolioChartControl3.2 reads;
    // no file holds it.
    internal static partial class ctlStrategiesGrid
    {
        internal static System.Drawing.Color GetPositiveColor<T0>(T0 view, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewLegs => view.PositiveValueColor;
    }
}
