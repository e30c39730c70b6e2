// The two NewsReader members 033's news ribbon tab calls (MainRibbonForm.FilterHandlers.cs) and no file held: the filter its buttons
// choose (read back as LastFilterType by the tab's state, frmRibbon.NewsReader.cs and MainRibbonForm.OrderFilters.cs) and the search its box
// sends (read back as LastSearchText).
namespace garraTra
{
    public partial class NewsReader
    {
        /// <summary>Records the filter the news tab's buttons chose; the tab reads it back to check its buttons.</summary>
        public void ApplyFilter(FilterType filter)
        {
            LastFilterType = filter;
            ShowItems();
        }

        /// <summary>Searches the listed items for the text given, as typing it in the search box does.</summary>
        public void CommandSearch(string text)
        {
            tbSearch.Text = text ?? string.Empty;
        }
    }
}
