namespace galdaLio.Portfolio
{
    public partial class PortfolioLayout
    {
        // The layout file the constructor falls back to: the same path the root-namespace copy builds
        // (the application data folder and the file name from the string table).
        private static string DefaultFileName => System.IO.Path.Combine(calneVo.UserFolders.AppData, galdaLio.Strategies.ChainViewSettings.LookupString(1243081353, null, 4, typeof(galdaLio.Strategies.EquityChartTemplate)));
    }
}
