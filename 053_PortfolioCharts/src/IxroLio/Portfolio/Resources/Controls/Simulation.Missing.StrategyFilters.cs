using System.Drawing;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers the charts' strategy loops (CashFlowChartControl.ExposureCalculation,
    // ExposureChartControl.Data, PortfolioChartControl2.CalculationWorker, SeriesPartControl.Recalculation, StrategyPartControl.RowCells), ChartPanel's
    // designer, ChartPartControl(.2/.fixed) and PortfolioAnalysisControl.Surface call on Simulation and no file holds.
    internal partial class Simulation
    {
        internal static bool IsStrategyExcluded<T0, T1>(T1 portfolio, T0 strategy, char key1, char key2) where T0 : StrategyContext where T1 : PortfolioData => portfolio.IsStrategyDisabled(strategy);
        internal static bool ShouldSkipStrategy(PortfolioData portfolio, StrategyContext strategy, char key1, char key2) => portfolio.IsStrategyDisabled(strategy);
        internal static bool ShouldSkipStrategy(StrategyContext strategy, int key1, int key2) => strategy.Suspended;
        internal static bool IsStrategyHidden<T0>(T0 strategy, char key1, int key2) where T0 : StrategyContext => strategy.Suspended;
        internal static double Min(double first, double second, int key1, int key2) => System.Math.Min(first, second);
        internal static void SetLabelFormat<T0, T1>(T1 style, T0 format, int key1, int key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.LabelStyle => style.Format = format as string;
        internal static void SetLegendOption<T0>(T0 legend, bool value, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Legend => legend.Enabled = value;
        internal static void AddPaletteEntry<T0>(T0 palette, double level, Color color, int key1, int key2) where T0 : Nevron.Chart.NPalette => palette.Add(level, color);
    }
}
