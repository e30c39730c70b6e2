namespace Cointegration
{
    /// <summary>
    /// How CombineSeries joins two price series: the difference of the rebased series (Relative,
    /// which callers name INDEXED) or the weighted sum of the prices (Weighted).
    /// </summary>
    public enum ScanMode
    {
        Relative,
        Weighted,
        INDEXED = Relative
    }
}
