using System;

namespace beeChart.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class frmOrderCancelOrder
    {
        internal static string DecodeCachedString(int id, long key, int salt, int length)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string GetLocalizedMessage()
        {
            return string.Empty;
        }

        internal static string GetLocalizedLabel()
        {
            return string.Empty;
        }

        internal static string GetLocalizedString()
        {
            return string.Empty;
        }

        internal static string ႤႭ()
        {
            return string.Empty;
        }
    }
}
