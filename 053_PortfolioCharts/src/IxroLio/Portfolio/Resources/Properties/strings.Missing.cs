namespace IxroLio.Portfolio.Resources.Properties
{
    // The resource text PayoffAnalysisControl.SimulationGrid reads for its position
    // column; the resource table is not in the source, so it is empty.
    internal static class strings
    {
        internal static string ctlSimulationSummary1_Position_column_text => string.Empty;
    }
}
