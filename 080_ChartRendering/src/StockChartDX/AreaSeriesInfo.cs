namespace StockChartDX
{
    public enum AreaDrawingMode
    {
        Uniform,
        GreaterOrLess,
        // names other pieces use for the same two modes
        Always = Uniform,
        Smart = GreaterOrLess
    }

    /// <summary>
    /// Values are alpha bytes spaced about a sixth of 255 apart, e.g. Medium = 127 is roughly half
    /// opacity.
    /// </summary>
    public enum AreaOpacityEnum
    {
        Transparent = 0,
        VeryLow = 42,
        Low = 84,
        Medium = 127,
        High = 170,
        VeryHigh = 212,
        Opaque = 255,
        DontDraw = Transparent
    }
}
