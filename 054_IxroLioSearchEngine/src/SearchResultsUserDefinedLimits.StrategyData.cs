// Not in the source: the holder a SearchStrategy keeps its own values in (the fields its accessors read and write).
using System.Collections.Generic;
using DataFeed;

namespace IxroLio.Search.Engine
{
    public partial class SearchResultsUserDefinedLimits
    {
        internal sealed class StrategyData
        {
            internal string Name;
            internal List<SearchLeg> Legs;
            internal List<SearchResultFilter> Filters;
            internal List<SearchResultSortItem> SortItems;
            internal OptionChainFilters ChainFilters;
            internal string FileName;
            internal int Owner;
        }
    }
}
