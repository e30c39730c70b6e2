namespace IxroLio.Portfolio.Resources.Controls
{
    // The grid colour PortfolioAnalysisControl.AxisScale gives the depth axis on a
    // dark canvas (its ApplyAxisColors sets the same pair directly: DimGray on dark, Silver on light), which no file holds.
    internal static partial class ctlStrategiesGrid
    {
        internal static System.Drawing.Color GetGridLineColor(int key1, int key2) => System.Drawing.Color.DimGray;
    }
}
