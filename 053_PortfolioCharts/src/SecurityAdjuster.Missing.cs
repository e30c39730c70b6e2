using System.Drawing;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The template colour HedgeSummaryPanel.ChartSettings (ApplyChartSettings) reads as the panel's background and no file holds
    //: the template's top background colour, as CorrelationSettingsControl reads its template's.
    internal sealed partial class SecurityAdjuster
    {
        internal static Color GetChartBackColor<T0>(T0 template, int key1, int key2) where T0 : PayoffChartTemplate
        {
            return template.BackgroundColorTop;
        }
    }
}
