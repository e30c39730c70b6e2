namespace DataFeed
{
    /// <summary>
    /// The base form of a feed's depth-of-market window (IDataFeed.CreateDOM returns it; the book
    /// forms of other parts derive from it). Written from its callers.
    /// </summary>
    public class FrmBaseDOM : DevComponents.DotNetBar.Metro.MetroForm
    {
    }
}
