namespace beeChart
{
    // Side from which a ChartHLine alert waits for the price to cross; the enum was not in the source.
    // Stored as its integer value in saved lines.
    public enum HLineDirection
    {
        Up,
        Down
    }
}
