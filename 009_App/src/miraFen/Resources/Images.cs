namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class Images
    {
        internal static string DecodeText(long id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string GetString(long id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string Ⴗ(long id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string DecryptString(long id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string GetText(long id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string DecodeString(long id, int salt, int length)
        {
            return string.Empty;
        }

        internal static void SetScaleType<T0>(T0 chart, StockChartDX.YAxisScaleType scaleType, int keyA, int keyB) where T0 : StockChartDX.StockChartControl
        {
            chart.ScaleType = scaleType;
        }

        internal static void SetLineOnCloseColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, char key1, int key2) where T0 : StockChartDX.PriceStyles.Settings.LineOnCloseParameters
        {
            parameters.LineColor = color;
        }
    }
}
