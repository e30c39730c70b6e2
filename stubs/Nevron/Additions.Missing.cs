// Stand-in member of the Nevron chart model that 053's SimulationAnalysisView and PayoffAnalysisControl set on a scale's grid style; it holds its value, nothing is drawn.
namespace Nevron.Chart
{
    public partial class NScaleGridStyle
    {
        public bool ExtendInChartArea { get; set; }
    }
}
