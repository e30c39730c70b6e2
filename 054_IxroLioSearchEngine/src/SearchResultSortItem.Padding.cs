// Not in the source: the column width that SearchStrategy's settings preview pads its labels to, the same
// width ToString pads the property header to.
namespace IxroLio.Search.Engine
{
    public partial class SearchResultSortItem
    {
        public const int DEFAULT_PADDING = 50;
    }
}
