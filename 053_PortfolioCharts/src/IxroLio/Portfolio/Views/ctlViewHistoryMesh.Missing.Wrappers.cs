using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Views
{
    // The wrappers HedgeColorSettingsControl (the fourth picker's colour, the
    // grid colour ChartLegendHelpers.SetHedgeHistoryColor writes back), PortfolioGridControl2.AlertHolders (the row headers, as the twin
    // list GridPartControl.ColumnPanelSetup sets them), PortfolioPartControl (the portfolio's notes its Description column edits) and
    // SecurityFactory.Futures/.Stocks (an underlying's name in a future's or ETF's name) call as ctlViewHistoryMesh, and the two types
    // BloombergSecurityImporter.SecurityImport and StrategyPartControl.CellToolTips hand their decoders as keys (they carry nothing), which no file holds.
    public partial class ctlViewHistoryMesh
    {
        internal static Color GetHedgeHistoryColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHedgeHistoryDataSettings => settings.GridColor;
        internal static void SetPanelOption<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => panel.ShowRowHeaders = value;
        internal static void SetNotes<T0, T1>(T0 portfolio, T1 text, int key1, char key2) where T0 : PortfolioData where T1 : class => portfolio.Notes = text as string;
        internal static string GetName<T0>(T0 underlying, char key1, int key2) where T0 : Security => underlying.Name;
        internal static string GetSecurityName<T0>(T0 security) where T0 : Security => security.Name;

        internal sealed class HistoryMeshState { }
        internal sealed class MeshSeries { }
    }
}
