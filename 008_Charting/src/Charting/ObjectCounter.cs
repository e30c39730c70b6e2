namespace Charting
{
    /// <summary>
    /// A shared count the chart code reads and sets (the class was not in the source; written from
    /// its uses).
    /// </summary>
    internal static class ObjectCounter
    {
        internal static int Value;
    }
}
