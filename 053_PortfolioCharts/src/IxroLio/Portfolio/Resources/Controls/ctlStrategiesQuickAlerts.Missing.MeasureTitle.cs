namespace IxroLio.Portfolio.Resources.Controls
{
    // The measure's name PortfolioAnalysisControl.AxisScale titles the value axis with
    // (as the twin PayoffAnalysisControl.AxisSetup titles it) and the greeks view's positive colour ChartPanel.Settings gives the labels of values
    // from zero up (ChartPanel.SliderEvents/.ImageExport), which no file holds.
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static string GetMeasureTitle(galdaLio.Analysis.AnalysisMeasureType measure, int key1, int key2)
            => galdaLio.Analysis.AnalysisPointData.GetAnalysisMeasureString(measure);

        internal static System.Drawing.Color GetLabelColor<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings
            => settings.PositiveValuesColor;
    }
}
