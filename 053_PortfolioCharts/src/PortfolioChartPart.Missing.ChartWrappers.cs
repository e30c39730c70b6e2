namespace PortfolioCharts
{
    // The chart wrappers PayoffChartControl.ChartRefresh calls when it fills the payoff
    // surface, which no file holds (as their twins in 059's chart proxies); the trailing keys are obfuscation.
    internal sealed partial class PortfolioChartPart
    {
        internal static Nevron.Chart.NChartCollection GetChartCollection<T0>(T0 control, char key1, int key2) where T0 : Nevron.Chart.WinForm.NChartControl
        {
            return control.Charts;
        }

        internal static Nevron.Dom.NValueFormatter GetValueFormatter<T0>(T0 surface, int key1, int key2) where T0 : Nevron.Chart.NSurfaceSeriesBase
        {
            return surface.ValueFormatter;
        }
    }
}
