namespace PortfolioCharts
{
    // The data folder SecurityImporterBase reads bars under (the user's
    // application data folder, as the twins FeedSession2/IBDataFeed.GetDataFolder return), the history view's background
    // bottom colour PortfolioSettingsControl3 saves from its second general picker (the pickers follow the settings' colour
    // order: background top, bottom, foreground, grid, disabled), the strategy's analysis date ctlPortfolio sets italic
    // text by, the item's command parameter PortfolioTabView's designer sets from its resources (in the designer's
    // property order, as the twin ctlVolatility.Designer sets CommandParameter between Category and Description), and the
    // line break PortfolioGridControl2.CellToolTips joins an alert's condition and action with (the same getter as ႷႤ: its keys'
    // xor is 122 too); no file holds them.
    internal sealed partial class PortfolioForm
    {
        internal static string GetText(int key1, int key2) => System.Environment.NewLine;
        internal static string GetDataFolder(int key1, int key2) => calneVo.UserFolders.AppData;
        internal static void SetSettingsColor<T0>(T0 settings, System.Drawing.Color color, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewHistoryDataSettings => settings.BackgroundBottomColor = color;
        internal static void SetCommandParameter<T0, T1>(T0 item, T1 value, int key1, int key2) where T0 : DevComponents.DotNetBar.BaseItem => item.CommandParameter = value;
        internal static System.DateTime GetStrategyDate<T0>(T0 strategy, char key1, char key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.AnalysisDate;
    }
}
