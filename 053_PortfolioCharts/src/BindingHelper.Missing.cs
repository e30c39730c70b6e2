namespace PortfolioCharts
{
    // The label option ChartPanel.Layout.Designer sets on the date axis (its end
    // labels shown, as the twin ChartExportControl.Layout's designer sets the same axis directly), which no file holds; the keys are
    // obfuscation and are not read.
    internal static partial class BindingHelper
    {
        internal static void SetLabelOption(System.Windows.Forms.DataVisualization.Charting.LabelStyle style, bool value, int key1, char key2) => style.IsEndLabelVisible = value;
    }
}
