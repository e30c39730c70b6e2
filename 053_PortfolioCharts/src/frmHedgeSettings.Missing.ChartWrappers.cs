using System.Windows.Forms;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.Portfolio.Resources.Forms
{
    // The wrappers AnalysisChartControl.AnalysisPoints/.AnalysisWorker, ChartPanel.UnsetMode,
    // GridPartControl.Export, PortfolioAnalysisControl, SimulationAnalysisView.RunContext and ixrolio.portfolio_decompiled call, which
    // no file holds. Readings: a hedge context is one set to delta hedge, an excluded strategy a suspended one, the primary
    // measure the delta (beside theta and vega), the underlying's value its last price, a ready portfolio one whose
    // correlation data is ready, the control's preparation an Update before the repaint; the copy is Underlying.CreateCopy.
    internal partial class frmHedgeSettings
    {
        internal static bool IsHedgeContext(StrategyContext strategy, int key1, int key2) => strategy.Settings != null && strategy.Settings.DeltaHedge;
        internal static bool IsStrategyExcluded(StrategyContext strategy, int key1, int key2) => strategy.Suspended;
        internal static double GetPrimaryMeasure(StrategyContext strategy, int key1, int key2) => strategy.Delta;
        internal static double GetUnderlyingValue<T0>(T0 underlying, int key1, int key2) where T0 : Underlying => underlying.Last;
        internal static bool IsPortfolioReady<T0>(T0 portfolio, int key1, int key2) where T0 : PortfolioData => portfolio.IsCorrelationDataReady;
        internal static void PrepareControl<T0>(T0 control, int key1, int key2) where T0 : Control => control.Update();
        internal static Security CreateCopy(Underlying underlying, bool copyDownloadedData, bool deepCopy, bool lockSource, int key1, int key2) => Underlying.CreateCopy(underlying, copyDownloadedData, deepCopy, lockSource);
    }
}
