namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers AnalysisChartControl.AnalysisGrid, GridPartControl.StrategyFiles/.ControlBuilding and
    // HedgeHistoryChartPart's designer call on this class, which no file holds: the row's cells (as ႨႷ), the grid's text
    // colour (its back colour is set just before), the shutdown of a running strategy's file (the running twin of
    // IsStrategyResumed, which RedrawAfterUpdate runs on suspended ones) and a hedge history day's mark-to-market figures, key-
    // switched as the twin HedgeHistoryPanel.Redraw's series show: 47 the non-hedge one, 48 the hedge one.
    internal static partial class ctlPortfolio
    {
        internal static void CreateRowCells(DevComponents.DotNetBar.SuperGrid.GridRow row, DevComponents.DotNetBar.SuperGrid.GridPanel panel, int key1, int key2) => beeUI.GenericColumnTag.CreateRowCells(row, panel);
        internal static void SetControlColor<T0>(T0 control, System.Drawing.Color color, char key1, int key2) where T0 : System.Windows.Forms.Control => control.ForeColor = color;
        internal static bool ShutdownStrategy<T0>(T0 name, char key1, char key2) where T0 : class => galdaLio.Portfolio.PortfolioData.ShutdownStrategy(name as string);
        internal static double ႷႠ(galdaLio.Portfolio.PortfolioHedgeHistoryData data, int key1, int key2) => (key1 ^ key2) == 47 ? data.NonHedgeMarkToMarket : data.HedgeMarkToMarket;
    }
}
