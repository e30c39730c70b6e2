namespace App.Charting
{
    /// <summary>
    /// How CombineWeightedSeries joins two price series: the difference of the rebased index
    /// series (Difference, which FillResults names Absolute) or the weighted sum of the prices (Weighted).
    /// </summary>
    public enum SpreadMode
    {
        Difference,
        Weighted,
        Absolute = Difference
    }
}
