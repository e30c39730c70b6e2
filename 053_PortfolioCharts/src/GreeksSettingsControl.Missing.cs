using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The transparency inputs' reset HistogramSettingsView and
    // PortfolioExposureSettingsControl call on a value change (as 006's ResetInputPosition wrapper) and the series switch SeriesPartControl
    // turns off (as CashFlowSettingsControl.SetSeriesEnabled), which no file holds.
    internal sealed partial class GreeksSettingsControl
    {
        internal static void ResetInputPosition2<T0>(T0 control, int key1, int key2) where T0 : DevComponents.Editors.VisualControlBase => control.ResetInputPosition();

        internal static void SetSeriesEnabled<T0>(T0 series, bool enabled, int key1, int key2) where T0 : Series => series.Enabled = enabled;
    }
}
