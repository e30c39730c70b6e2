namespace DataFeed
{
    /// <summary>
    /// The margins a broker reports for an order request.
    /// </summary>
    public class MarginsItem
    {
    }
}
