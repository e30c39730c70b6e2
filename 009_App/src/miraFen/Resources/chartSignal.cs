namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class chartSignal
    {
        internal static string GetIndicatorLabel()
        {
            return string.Empty;
        }

        internal static string GetSelectChartGroupTitle()
        {
            return string.Empty;
        }

        internal static string GetParameterLabel()
        {
            return string.Empty;
        }

        internal static string GetChartGroupLabel()
        {
            return string.Empty;
        }

        internal static string DecodeString(char key, long index, int salt, int length)
        {
            return string.Empty;
        }

        internal static string DecodeStringFromTable(int index, int salt, char key)
        {
            return string.Empty;
        }

        internal static double ComputeAbsoluteValue(double value, int keyA, int keyB)
        {
            return System.Math.Abs(value);
        }
    }
}
