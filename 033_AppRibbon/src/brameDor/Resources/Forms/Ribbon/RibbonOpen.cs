namespace brameDor.Resources.Forms.Ribbon
{
    /// <summary>
    /// Resource texts of the ribbon's workspace tab; no file held the class. Its string table is
    /// not in the source, so the texts are empty.
    /// </summary>
    internal static partial class RibbonOpen
    {
        internal static string GetLocalizedText1()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText2()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText3()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText4()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText5()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText6()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText7()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText8()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText9()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText10()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText11()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText12()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText13()
        {
            return string.Empty;
        }
    }
}
