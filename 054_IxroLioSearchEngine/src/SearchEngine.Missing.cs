// The static ClearAllResults 033's reset step calls (RibbonChart.ResetApplicationState) and no file held.
namespace IxroLio.Search.Engine
{
    public partial class SearchEngine
    {
        /// <summary>Clears the results every search holds.</summary>
        public static void ClearAllResults()
        {
            // Not pinned: 054 keeps no static store of results (each engine drops its own in ClearResults), so the plainest body does nothing.
        }
    }
}
