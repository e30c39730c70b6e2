namespace PortfolioCharts
{
    // A point's analysis date, which PortfolioAnalysisControl.Surface adds to the
    // surface, which no file holds.
    internal static partial class RenameDialog2
    {
        internal static double ReadAnalysisDate<T0>(T0 point, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData => point.AnalysisDate;
    }
}
