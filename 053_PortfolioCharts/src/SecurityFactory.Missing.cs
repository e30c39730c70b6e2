namespace PortfolioCharts
{
    // The double-barrier kind SecurityFactory.EmptySecurities's touch import sorts its
    // rows into (and .5 and BloombergSecurityImporter.UnderlyingBuilding take as a decoder key), which no file holds.
    internal enum ExoticKind
    {
        Unknown,
        DoubleTouch,
        DoubleNoTouch
    }
}
