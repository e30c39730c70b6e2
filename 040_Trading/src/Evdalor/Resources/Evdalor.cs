namespace Evdalor.Resources
{
    // The Evdalor message table (the strings these getters return) is not in the source; every getter returns no text.
    internal static class Evdalor
    {
        internal static string EvdalorBadParameters => string.Empty;
        internal static string StrategyOnlyWebFeedMsg => string.Empty;
        internal static string GetMessage01() => string.Empty;
        internal static string GetMessage02() => string.Empty;
        internal static string GetMessage03() => string.Empty;
        internal static string GetMessage04() => string.Empty;
        internal static string GetMessage05() => string.Empty;
        internal static string GetMessage06() => string.Empty;
        internal static string GetMessage07() => string.Empty;
        internal static string GetMessage08() => string.Empty;
        internal static string GetMessage09() => string.Empty;
        internal static string GetMessage10() => string.Empty;
        internal static string GetMessage17() => string.Empty;
        internal static string GetMessage18() => string.Empty;
        internal static string GetMessage19() => string.Empty;
        internal static string GetMessage20() => string.Empty;
        internal static string GetMessage21() => string.Empty;
        internal static string GetMessage22() => string.Empty;
        internal static string GetMessage23() => string.Empty;
        internal static string GetMessage24() => string.Empty;
        internal static string GetMessage25() => string.Empty;
        internal static string GetMessage27() => string.Empty;
        internal static string GetMessage28() => string.Empty;
        internal static string GetMessage29() => string.Empty;
        internal static string GetMessage30() => string.Empty;
        internal static string GetMessage31() => string.Empty;
        internal static string GetMessage32() => string.Empty;
        internal static string GetMessage33() => string.Empty;
        internal static string GetMessage34() => string.Empty;
        internal static string GetMessage35() => string.Empty;
        internal static string GetMessage36() => string.Empty;
        internal static string GetMessage37() => string.Empty;
        internal static string GetMessage38() => string.Empty;
        internal static string GetMessage39() => string.Empty;
        internal static string GetMessage40() => string.Empty;
        internal static string GetMessage41() => string.Empty;
        internal static string GetMessage42() => string.Empty;
        internal static string GetMessage45() => string.Empty;
        internal static string GetMessage46() => string.Empty;
    }
}
