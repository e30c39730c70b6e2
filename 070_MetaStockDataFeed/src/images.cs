// The text holder MetastockDataPreview.TagPerPoints keeps its Testo in; its class is not in the tree.
namespace MetaStockDataFeed
{
    internal static class images
    {
        internal sealed class TextHolder
        {
            internal string Value;
        }
    }
}
