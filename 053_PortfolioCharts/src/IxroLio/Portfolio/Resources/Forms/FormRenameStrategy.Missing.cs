namespace IxroLio.Portfolio.Resources.Forms
{
    // The tick style's line PortfolioAnalysisControl.AxisScale colours
    // (its twin PayoffAnalysisControl.ScaleFont styles the same parts directly), which no file holds.
    internal static partial class FormRenameStrategy
    {
        internal static Nevron.GraphicsCore.NStrokeStyle ResolveTick(Nevron.Chart.NScaleTickStyle style, int key1, int key2) => style.LineStyle;
    }
}
