using System.Drawing;
using galdaLio;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers CashFlowChartPanel.Styling (a series' border colour),
    // ChartPointRangeForm.HistogramRefresh/.ChartRefresh (a strategy's delta, and its unrealized delta beside the realized one), ExposureChartControl (an
    // option's delta) and ColorSettingsControl (the history chart's second colour, which GallalorImport.GetHistoryDataColor reads
    // back) call, which no file holds; the keys are obfuscation and are not read.
    internal static partial class CtlAnalysis
    {
        internal static Color GetBorderColor<T0>(T0 series, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties => series.BorderColor;
        internal static double GetAnalysisTotal(StrategyContext context, int key1, int key2) => context.Delta_AssetCurrency;
        internal static double GetExposure(StrategyContext context, int key1, int key2) => context.UnRealizedDelta_AssetCurrency;
        internal static double GetOptionDelta<T0>(T0 security, char key1, int key2) where T0 : Security => security.Delta;
        internal static void SetBackgroundBottomColor(galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings, Color color, int key1, char key2) => settings.BackgroundBottomColor = color;
    }
}
