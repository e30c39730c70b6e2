namespace IxroLio.Portfolio.Resources.Controls
{
    // The stroke colour PortfolioAnalysisControl.AxisScale gives the ticks and the ruler's border
    // (its twin PayoffAnalysisControl.ScaleFont styles the same parts directly), which no file holds.
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static void ApplyStroke(Nevron.GraphicsCore.NStrokeStyle stroke, System.Drawing.Color color, int key1, int key2) => stroke.Color = color;
    }
}
