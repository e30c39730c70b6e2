using Nevron.Chart;

namespace IxroLio.Tools
{
    // The chart set-up the constructor calls, which no file holds; written from its readers: ComputeSurface and
    // RefreshTimer_Tick take the first chart of the control as a 3D chart whose first series is the triangulated surface
    // they fill and hit-test, and ResetView sets that chart's projection.
    public partial class ctlOptionEvaluatorChart3D
    {
        private void SetupChart()
        {
            NChart chart = this.Chart.Charts[0];
            chart.Enable3D = true;
            chart.Series.Clear();
            chart.Series.Add(new NTriangulatedSurfaceSeries());
        }
    }
}
