namespace beeOptimizer
{
    // The string table this decoder reads is not in the source: it returns no text.
    public partial class ResultAnalyzer
    {
        internal static string ႤႭ(object a, int b, int c, int d) => string.Empty;
    }
}
