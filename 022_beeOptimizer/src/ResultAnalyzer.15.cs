/*
 * A Nevron chart paint callback that keeps a reference to its owning result analyzer form in a
 * private state object.
 */
namespace beeOptimizer;

public partial class ResultAnalyzer : global::DevComponents.DotNetBar.RibbonForm
{
    private sealed partial class ChartPaintCallback : global::Nevron.Chart.NPaintCallback
    {
        private global::beeOptimizerBruteForce.ႰႠႨႷ.ႳႰ state = new();
        public ChartPaintCallback(ResultAnalyzer a)
        {
            // The passed analyzer is stored as given, with no null check.
            this.state.Ⴀ = (ResultAnalyzer)a;
        }
    }
}
