using System.Windows.Forms.DataVisualization.Charting;
using calneVo;

namespace Hedging.Controls
{
    /// <summary>
    /// The contracts page of the hedge settings (not in the source; not the chart-settings panels of
    /// the same name in App.Charting and Charting): HedgeSettingsPanel2 hosts it in its contracts
    /// tab beside the other ControlHelpers pages; no file declares its controls, so it stands empty.
    /// It also holds proxy wrappers the hedging controls call.
    /// </summary>
    internal sealed partial class StrategySettingsPanel : ControlHelpers
    {
        internal static string FormatCurrency(double value, string currencySymbol, int key1, char key2)
        {
            return value.ToCurrencyString(currencySymbol);
        }

        internal static ChartAreaCollection GetChartAreas<T0>(T0 chart, char key1, char key2) where T0 : Chart
        {
            return chart.ChartAreas;
        }
    
        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class SecurityFilters { }
}
}
