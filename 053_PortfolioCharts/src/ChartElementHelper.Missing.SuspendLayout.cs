namespace PortfolioCharts
{
    // GridPartControl.ControlBuilding's layout suspend, which no file holds.
    internal static partial class ChartElementHelper
    {
        internal static void SuspendControl<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control => control.SuspendLayout();
    }
}
