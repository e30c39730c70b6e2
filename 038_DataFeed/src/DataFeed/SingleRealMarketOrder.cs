namespace DataFeed
{
    /// <summary>
    /// A single-instrument order as the data feeds report it (ComboRealMarketOrder holds several legs).
    /// </summary>
    public class SingleRealMarketOrder : RealMarketOrder
    {
    }
}
