namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class CtlPriceStyleCandlesFootprint
    {
        internal static string GetLocalizedText()
        {
            return string.Empty;
        }

        internal static string GetDescriptionFormat()
        {
            return string.Empty;
        }

        internal static int GetFirstVisibleRecord<T0>(T0 chart, int keyA, int keyB) where T0 : StockChartDX.StockChartControl
        {
            return chart.FirstVisibleRecord;
        }

        internal static int HandleToInt(System.IntPtr value, int keyA, int keyB)
        {
            return value.ToInt32();
        }

        internal static void SetMousePointer<T0>(T0 chart, StockChartDX.MouseCursorEnum cursor, int key1, char key2) where T0 : StockChartDX.StockChartControl
        {
            chart.MousePointer = cursor;
        }
    }
}
