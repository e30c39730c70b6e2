namespace IxroLio.Portfolio.Resources.Controls
{
    // The point's commitment PortfolioAnalysisControl.ChartState orders the merged
    // points by, which no file holds.
    internal sealed partial class ctlCommitmentPieChart
    {
        internal static double GetCommitment<T0>(T0 point, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData => point.Commitment;
    }
}
