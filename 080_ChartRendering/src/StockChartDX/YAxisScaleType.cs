namespace StockChartDX
{
    /// <summary>
    /// Starts at 1, so zero is neither SEMILOG nor LINEAR.
    /// </summary>
    public enum YAxisScaleType
    {
        SEMILOG = 1,
        LINEAR = 2,
        // named by 009's chart control (miraFen.ctlChart)
        Percent = 3
    }
}
