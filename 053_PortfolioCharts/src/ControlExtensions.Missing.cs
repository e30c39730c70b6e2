namespace PortfolioCharts
{
    // The range slider's set-up ChartPanel's and SeriesPartControl's
    // constructors run after the chart's (as the twin CashFlowChartControl's HedgeHistoryPanel.ApplyMetroStyle), the delayed
    // restore PayoffRiskRewardForm posts to its own thread, and the hedge history's secondary colour PortfolioColorSettingsPanel
    // loads (the grid colour, which it saves through PortfolioCorrelationPanel.SetGridColors), which no file holds; the
    // trailing keys are obfuscation and are not read.
    internal static partial class ControlExtensions
    {
        internal static void ConfigureRangeSlider(Nevron.UI.WinForm.Controls.NHRangeSlider slider, char key1, int key2) => beeUI.UIStyler.SetMetroStyle(slider);
        internal static void InitializeSlider(Nevron.UI.WinForm.Controls.NHRangeSlider slider, char key1, int key2) => beeUI.UIStyler.SetMetroStyle(slider);
        internal static void BeginInvoke<T0, T1>(T1 control, T0 method, int key1, int key2) where T0 : System.Delegate where T1 : System.Windows.Forms.Control => control.BeginInvoke(method);
        internal static System.Drawing.Color GetGridColor<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings => settings.GridColor;
    }
}
