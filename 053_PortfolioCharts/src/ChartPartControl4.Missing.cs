namespace PortfolioCharts
{
    // The input's parameter type SimulationAnalysisView.Surface picks the depth
    // axis's scale by (the root version of Proxies.Missing.2's GetInputParameterType), which no file holds.
    internal sealed partial class ChartPartControl4
    {
        internal static galdaLio.InputParameterType GetInputParameterType<T0>(T0 input, int key1, int key2) where T0 : galdaLio.OptionEvaluatorInput => input.InputParameter;
    }
}
