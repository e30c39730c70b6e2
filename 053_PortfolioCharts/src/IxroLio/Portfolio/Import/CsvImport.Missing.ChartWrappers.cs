namespace IxroLio.Portfolio.Import
{
    // Wrappers the charts call on CsvImport (CashFlowChartControl.SeriesEvents,
    // ChartDashboardPart.SeriesRebuild, ChartPointRangeForm.AxisLimits, ExposureChartControl.Data, PortfolioAnalysisControl.Surface, PortfolioChartControl2,
    // PortfolioGridControl2.StrategyOpening), each as its twin elsewhere, which no file holds.
    public static partial class CsvImport
    {
        internal static string FormatValue<T0>(double value, T0 format, int key1, int key2) where T0 : class => value.ToString((string)(object)format);

        internal static string FormatNumber<T0>(double value, T0 format, int key1, int key2) where T0 : class => value.ToString((string)(object)format);

        internal static string Ⴍ<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.Name;

        internal static string GetSymbol<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.Symbol.Symbol;

        internal static bool IsInvalid(double value, int key1, int key2) => double.IsNaN(value) || double.IsInfinity(value);

        internal static bool IsEmptyValue(double value, int key1, int key2) => value == 0d;

        internal static bool IsZero(double value, int key1, int key2) => value == 0d;

        internal static double GetMeasureValue<T0>(T0 point, galdaLio.Analysis.AnalysisMeasureType type, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData => point[type];
    }
}
