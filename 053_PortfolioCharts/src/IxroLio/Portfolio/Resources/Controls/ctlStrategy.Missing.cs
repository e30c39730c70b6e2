namespace IxroLio.Portfolio.Resources.Controls
{
    // The resource text PortfolioView3 reads for its title column; the
    // resource table is not in the source, so it is empty.
    internal static class ctlStrategy
    {
        internal static string strTitle => string.Empty;
    }
}
