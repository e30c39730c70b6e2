namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class frmOrderCancelOrder
    {
        internal static string LogFormat()
        {
            return string.Empty;
        }

        internal static string GetLogFormat()
        {
            return string.Empty;
        }

        internal static bool CompareGuids(System.Guid first, System.Guid second, int keyA, int keyB)
        {
            return first == second;
        }
    }
}
