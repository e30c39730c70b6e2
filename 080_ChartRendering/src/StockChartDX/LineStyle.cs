namespace StockChartDX
{
    /// <summary>
    /// Stroke styles for chart lines; Solid is zero, so it is the default.
    /// </summary>
    public enum LineStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        Point,
        Histogram
    }
}
