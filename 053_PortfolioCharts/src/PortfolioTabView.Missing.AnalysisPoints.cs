namespace PortfolioCharts
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using galdaLio.Analysis;

    // The analysis view model's points PortfolioAnalysisControl.Surface stores and
    // .3 tests (as its results), and its window .6 posts to (the handle ctlAnalysis.ui stores), which no file holds.
    internal sealed partial class PortfolioTabView
    {
        internal sealed partial class AnalysisState
        {
            internal List<AnalysisPointData> AnalysisPoints;
            internal List<AnalysisPointData> Results => AnalysisPoints;
            internal HandleRef Host => WindowHandle;
        }
    }
}
