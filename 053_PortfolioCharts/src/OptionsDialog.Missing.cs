namespace PortfolioCharts
{
    // The measure name AnalysisChartControl.AnalysisGrid asks for a
    // galdaLio.Analysis measure, which no file holds; as the designer's overload does for the other enum.
    internal sealed partial class OptionsDialog
    {
        internal static string DescribeMeasure(galdaLio.Analysis.AnalysisMeasureType measureType, short key, char salt) => galdaLio.Analysis.AnalysisPointData.GetAnalysisMeasureString(measureType);
    }
}
