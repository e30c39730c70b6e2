namespace IxroLio.Search.Engine
{
    // The running search's strategy name, which 033's what-if ribbon reads (RibbonIcebergStrategyWhatIf.cs
    // GetCurrentStrategyName) and no file holds; it follows that caller and the strategy the engine runs
    // (m_currentSearchStrategy, whose Name the admin report prints). Null before a search has started.
    public partial class SearchEngine
    {
        public string CurrentSearchStrategyName
        {
            get { return m_currentSearchStrategy?.Name; }
        }
    }
}
