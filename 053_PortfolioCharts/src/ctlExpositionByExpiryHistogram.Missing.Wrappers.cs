using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The wrappers CashFlowChartPart.SeriesEvents (the new point's index), ChartPartControl4.Layout
    // (the legend's fixed text size, as the twin designers set IsTextAutoFit), GridPartControl.Export/.AlertPanelSetup (row headers, as the twin
    // ctlViewHistoryMesh.SetPanelOption) and ixrolio.portfolio_decompiled call as
    // ctlExpositionByExpiryHistogram, which no file holds.
    internal partial class ctlExpositionByExpiryHistogram
    {
        internal static int AddY<T0>(T0 points, double value, char key1, char key2) where T0 : DataPointCollection => points.AddY(value);

        internal static void SetLegendOption(Legend legend, bool value, int key1, int key2) => legend.IsTextAutoFit = value;

        internal static bool IsNullOrEmptyText<T0>(T0 text, char key1, char key2) where T0 : class => string.IsNullOrEmpty(text as string);

        internal static bool IsNullOrEmpty<T0>(T0 text, char key1, char key2) where T0 : class => string.IsNullOrEmpty(text as string);

        internal static void SetPanelOption<T0>(T0 panel, bool value, char key1, char key2) where T0 : GridPanel => panel.ShowRowHeaders = value;
    }
}
