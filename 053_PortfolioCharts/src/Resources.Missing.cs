namespace IxroLio.Portfolio.Properties
{
    // The column width AnalysisChartControl.AnalysisPoints gives each result column, and
    // the inner major tick style and its length PortfolioAnalysisControl.AxisScale styles (as its twin PayoffAnalysisControl.ScaleFont does
    // directly), which no file holds.
    internal sealed partial class Resources
    {
        internal static void SetColumnWidth<T0>(T0 column, int value, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn => column.Width = value;

        internal static Nevron.Chart.NScaleTickStyle SelectScale<T0>(T0 configurator, int key1, int key2) where T0 : Nevron.Chart.NScaleConfigurator => configurator.InnerMajorTickStyle;

        internal static void SetTickStyle(Nevron.Chart.NScaleTickStyle style, Nevron.GraphicsCore.NLength length, int key1, int key2) => style.Length = length;
    }
}
