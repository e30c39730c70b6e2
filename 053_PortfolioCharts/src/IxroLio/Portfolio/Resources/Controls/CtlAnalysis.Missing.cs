using System.Drawing;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The series' border colour ChartPartControl.3.2's legend takes, the
    // pie settings' zero-strategies switch PortfolioChartPart reads, the history page's third series colour (realized, after
    // at-now and unrealized) PortfolioSettingsControl3 saves and the tab control's back colour PortfolioTabView's designer
    // sets, which no file holds; the keys are obfuscation and are not read.
    internal static partial class CtlAnalysis
    {
        internal static Color GetSeriesBorderColor<T0>(T0 series, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties => series.BorderColor;
        internal static bool GetExcludeZeroStrategies(galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings settings, int key1, int key2) => settings.ExcludeZeroStrategies;
        internal static void SetSettingsColor(galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings, Color color, char key1, int key2) => settings.Realized = color;
        internal static void SetBackColor<T0>(T0 control, Color color, int key1, char key2) where T0 : System.Windows.Forms.Control => control.BackColor = color;
    }
}
