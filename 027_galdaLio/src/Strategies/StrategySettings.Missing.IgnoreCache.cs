// IgnoreCache, which AnalysisChartControl.AnalysisWorker sets on a new base
// context's settings before it is calculated; no file holds a cache flag on the settings, so it is a plain flag.
namespace galdaLio.Strategies
{
    public partial class StrategySettings
    {
        public bool IgnoreCache { get; set; }
    }
}
