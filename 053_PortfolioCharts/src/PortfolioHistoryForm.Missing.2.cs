using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The wrappers the charts' designers (staggered X labels, as the twin
    // PortfolioChartControl's designer), ChartPointRangeForm (the hedge series off, as the twin ChartPanel; the strategy's name
    // as label, as its twins .2/.3), ExposureChartControl (the underlying's symbol text as key), PortfolioChartControl2 and
    // StrategyPartControl call as PortfolioHistoryForm, which no file holds.
    internal sealed partial class PortfolioHistoryForm
    {
        internal static void SetLabelStyleOption<T0>(T0 labelStyle, bool value, int key1, int key2) where T0 : LabelStyle => labelStyle.IsStaggered = value;

        internal static string FormatLabelText(string text, int key1, int key2) => text;

        internal static void SetSeriesFlag(Series series, bool enabled, char key1, int key2) => series.Enabled = enabled;

        internal static string GetSymbol<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.Symbol.Symbol;

        internal static bool IsControlDisposing<T0>(T0 control, char key1, int key2) where T0 : Control => control.Disposing;

        internal static void SetPointGradientStyle<T0>(T0 point, GradientStyle style, char key1, char key2) where T0 : DataPointCustomProperties => point.BackGradientStyle = style;

        internal static string GetSecurityText<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.Name;

        internal static string GetConditionText<T0>(T0 condition, char key1, char key2) => condition.ToString();
    }
}
