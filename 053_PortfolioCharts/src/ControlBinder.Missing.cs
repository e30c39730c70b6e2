namespace PortfolioCharts
{
    // The portfolio's layout save PortfolioPartControl makes to the file its
    // save dialog picks under the layout folder (false shows the failure); no file holds it.
    internal static partial class ControlBinder
    {
        internal static bool LayoutSaveToFileBinary<T0, T1>(T0 portfolio, T1 path, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData => portfolio.LayoutSaveToFileBinary(path as string);
    }
}
