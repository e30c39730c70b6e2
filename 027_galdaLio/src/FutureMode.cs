/*
 * Chooses whether a future is handled as a future or as a stock.
 */
namespace galdaLio
{
    public enum FutureMode
    {
        TreatAsFuture = 0,
        TreatAsStock = 1,
    }
}
