using Nevron.Chart;

namespace PremiumIntelligenceUi
{
    // The chart set-up the constructor calls, which no file holds; written from its readers as the part's 3D
    // option evaluator chart writes its own (ctlOptionEvaluatorChart3D.SetupChart): RefreshChart takes the first chart
    // of the control as a 3D chart whose first series is the triangulated surface it fills, and returns when it is not.
    internal sealed partial class PayoffChartPanel
    {
        private void InitializeChart()
        {
            NChart chart = analysisSource.ChartControl.Charts[0];
            chart.Enable3D = true;
            chart.Series.Clear();
            chart.Series.Add(new NTriangulatedSurfaceSeries());
        }
    }
}
