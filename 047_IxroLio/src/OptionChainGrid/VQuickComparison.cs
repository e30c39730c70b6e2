namespace OptionChainGrid
{
    /// <summary>
    /// Written: the number formats the chain grid's column tags take (ChainGridPanel.BuildColumns). The class
    /// is not in the source; each name gives the decimals (none: the culture's default) and pc a percentage.
    /// </summary>
    internal static class VQuickComparison
    {
        internal const string fe = "N";
        internal const string fe0 = "N0";
        internal const string fe2 = "N2";
        internal const string fe3 = "N3";
        internal const string fe0pc = "P0";
        internal const string fe2pc = "P2";
    }
}
