namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class CtlPriceStyleTPOView
    {
        internal static string DecodeString(int id, System.Type keyType, int salt)
        {
            return string.Empty;
        }

        internal static string getPositionNoneTitle()
        {
            return string.Empty;
        }

        internal static string getPositionLeftTitle()
        {
            return string.Empty;
        }

        internal static string getPositionRightTitle()
        {
            return string.Empty;
        }

        internal static string PositionNone()
        {
            return string.Empty;
        }

        internal static string PositionLeft()
        {
            return string.Empty;
        }

        internal static string PositionRight()
        {
            return string.Empty;
        }

        internal static string getPositionBothTitle()
        {
            return string.Empty;
        }

        internal static string PositionHidden()
        {
            return string.Empty;
        }

        internal static string GetLocalizedHeader()
        {
            return string.Empty;
        }

        internal static string GetLocalizedHint()
        {
            return string.Empty;
        }

        internal static string GetLocalizedFooter()
        {
            return string.Empty;
        }

        internal static string GetLocalizedCaption()
        {
            return string.Empty;
        }
    }
}
