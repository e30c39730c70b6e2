namespace FeedReader
{
    /// <summary>
    /// Names of the non-public date parsers of the framework's RSS 2.0 and Atom 1.0 formatters,
    /// which FeedXmlReader calls for dates its own parse rejects.
    /// </summary>
    internal static class Utils
    {
        internal const string RSS20GetDatePropertyName = "DateFromString";
        internal const string Atom10GetDatePropertyName = "DateFromString";
    }
}
