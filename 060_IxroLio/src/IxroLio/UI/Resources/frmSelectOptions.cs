namespace IxroLio.UI.Resources
{
    // The texts of frmSelectOptions' filter ribbon: the form's .resx is not in the source, so each gives no text.
    internal static class frmSelectOptions
    {
        internal static string LocalizedString01() { return ""; }
        internal static string LocalizedString02() { return ""; }
        internal static string LocalizedString03() { return ""; }
        internal static string LocalizedString04() { return ""; }
        internal static string LocalizedString05() { return ""; }
        internal static string LocalizedString06() { return ""; }
        internal static string LocalizedString07() { return ""; }
        internal static string LocalizedString08() { return ""; }
        internal static string LocalizedString09() { return ""; }
        internal static string LocalizedString10() { return ""; }
        internal static string LocalizedString11() { return ""; }
        internal static string LocalizedString12() { return ""; }
        internal static string LocalizedString13() { return ""; }
        internal static string LocalizedString14() { return ""; }
        internal static string LocalizedString15() { return ""; }
        internal static string LocalizedString16() { return ""; }
    }
}
