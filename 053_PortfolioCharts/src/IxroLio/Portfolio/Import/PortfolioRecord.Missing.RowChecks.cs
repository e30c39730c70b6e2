namespace PortfolioCharts
{
    // The row checks its import groups rows by, which no file holds (a row
    // goes into the strategy named by its instrument name, which ImportContent also gives the strategy's symbol), and the
    // nested types its and GallalorImport.StrategyFiles's decoder calls take as keys (typeof; they carry nothing).
    internal sealed partial class PortfolioRecord
    {
        internal bool HasCustomTitle()
        {
            return !string.IsNullOrEmpty(Name);
        }

        internal string DisplayLabel()
        {
            return Name;
        }
    }
}
