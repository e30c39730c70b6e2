namespace IxroLio.Portfolio.Resources
{
    // The cap style PortfolioAnalysisControl.AxisScale gives the ruler's caps
    // (its twin PayoffAnalysisControl.ScaleFont styles the same parts directly), which no file holds.
    internal sealed partial class Import
    {
        internal static void SetCapStyle(Nevron.GraphicsCore.NCapStyle cap, Nevron.GraphicsCore.CapStyle style, int key1, int key2) => cap.Style = style;
    }
}
