namespace DataFeed
{
    /// <summary>
    /// The open position of an account in one symbol; Empty stands for no position.
    /// </summary>
    public class OpenPosition
    {
        public static readonly OpenPosition Empty = new OpenPosition();
    }
}
