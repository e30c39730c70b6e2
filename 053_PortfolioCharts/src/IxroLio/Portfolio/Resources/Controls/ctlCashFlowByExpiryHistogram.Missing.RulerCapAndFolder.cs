namespace IxroLio.Portfolio.Resources.Controls
{
    // The ruler cap PayoffAnalysisControl.ScaleFont clears (reading: the begin
    // cap, beside HedgeHistoryChartPart.GetEndCapStyle) and the data folder SecurityImporterBase imports into (as the twin
    // GetDataFolder), which no file holds.
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static Nevron.GraphicsCore.NCapStyle GetRulerCapStyle<T0>(T0 rulerStyle, int key1, char key2) where T0 : Nevron.Chart.NRulerStyle => rulerStyle.BeginCapStyle;
        internal static string GetFolder(int key1, int key2) => calneVo.UserFolders.AppData;
    }
}
