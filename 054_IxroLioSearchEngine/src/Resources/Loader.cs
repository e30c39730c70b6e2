// Not in the source: the loader's text resources class (the error AutoBrief2.RunBrief reports when the
// index data does not load). Its resource table (Loader.resx) is not in the source, so the text is empty.
namespace IxroLio.Search.Engine.Resources
{
    internal static class Loader
    {
        internal static string MarketDataLoadingIndexError => string.Empty;
    }
}
