namespace PortfolioCharts
{
    // The input's ends PortfolioAnalysisControl.AxisScale reads as an axis' bounds,
    // told apart by the keys' xor (65 the minimum, 66 the maximum: each pair reads one first, the other second), which no file holds.
    internal static partial class TextBuilder
    {
        internal static double ReadValue<T0>(T0 input, int key1, char key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
            => (key1 ^ key2) == 65 ? input.Minimum : input.Maximum;
    }
}
