namespace PortfolioCharts
{
    // The decoder-key type PayoffAnalysisControl.SimulationColumns hands a decoder (typeof;
    // it carries nothing), which no file holds.
    internal sealed partial class PayoffAnalysisControl
    {
        internal sealed class RowDataType { }
    }
}
