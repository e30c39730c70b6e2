namespace PortfolioCharts
{
    // The wrappers ChartPartControl2.HedgeSettings and GridPartControl.ControlBuilding call on
    // SimulationSettingsPanel and no file holds: the legend's text colour and the colour dialog's full view.
    internal sealed partial class SimulationSettingsPanel
    {
        internal static void SetLegendColors<T0>(T0 legend, System.Drawing.Color color, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Legend => legend.ForeColor = color;

        internal static void SetFullOpen<T0>(T0 dialog, bool fullOpen, int key1, int key2) where T0 : System.Windows.Forms.ColorDialog => dialog.FullOpen = fullOpen;
    }
}
