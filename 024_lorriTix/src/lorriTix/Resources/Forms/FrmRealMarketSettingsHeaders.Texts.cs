// The column header texts of the real-market settings grid that AssetGridPanel (App/Charting) and the other settings views read
// from this resource class. The class's text table is not in the source: each getter returns the empty text.
namespace lorriTix.Resources.Forms
{
    internal sealed partial class FrmRealMarketSettingsHeaders
    {
        internal static string LocalizedTextOne()
        {
            return string.Empty;
        }

        internal static string LocalizedTextTwo()
        {
            return string.Empty;
        }

        internal static string LocalizedTextThree()
        {
            return string.Empty;
        }

        internal static string LocalizedTextFour()
        {
            return string.Empty;
        }

        internal static string LocalizedTextFive()
        {
            return string.Empty;
        }

        internal static string LocalizedTextSix()
        {
            return string.Empty;
        }

        internal static string LocalizedTextSeven()
        {
            return string.Empty;
        }

        internal static string LocalizedTextEight()
        {
            return string.Empty;
        }

        internal static string LocalizedTextNine()
        {
            return string.Empty;
        }

        internal static string LocalizedTextTen()
        {
            return string.Empty;
        }

        internal static string LocalizedTextEleven()
        {
            return string.Empty;
        }

        internal static string LocalizedTextTwelve()
        {
            return string.Empty;
        }

        internal static string LocalizedTextThirteen()
        {
            return string.Empty;
        }

        internal static string LocalizedTextFourteen()
        {
            return string.Empty;
        }

        internal static string LocalizedTextFifteen()
        {
            return string.Empty;
        }

        internal static string LocalizedTextSixteen()
        {
            return string.Empty;
        }

        internal static string LocalizedTextSeventeen()
        {
            return string.Empty;
        }

        internal static string LocalizedTextEighteen()
        {
            return string.Empty;
        }

        internal static string LocalizedTextNineteen()
        {
            return string.Empty;
        }

        internal static string LocalizedTextTwenty()
        {
            return string.Empty;
        }
    }
}
