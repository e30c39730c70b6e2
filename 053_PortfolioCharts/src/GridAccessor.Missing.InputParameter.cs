namespace PortfolioCharts
{
    // Its evaluator inputs are the galdaLio.Analysis version's, so the
    // input-parameter setter GridAccessor holds for the other version's input serves this one too.
    internal sealed partial class GridAccessor
    {
        internal static void SetInputParameter<T0>(T0 input, galdaLio.Analysis.InputParameterType parameterType, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            input.InputParameter = parameterType;
        }
    }
}
