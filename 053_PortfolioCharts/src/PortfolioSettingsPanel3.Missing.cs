using System.Diagnostics;

namespace PortfolioCharts
{
    // The two-argument text the importers and TextDecoder format names
    // with, the wait on the report converter's process ctlReportsPortfolios starts and the grid's empty text the grid parts
    // set (the twin PayoffAnalysisControl.12 sets NoRowsText where .14 calls it), which no file holds.
    internal sealed partial class PortfolioSettingsPanel3
    {
        internal static string FormatText<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, int key1, int key2) where T0 : class => string.Format(format as string, arg0, arg1);

        internal static string FormatText(string format, object arg0, object arg1) => string.Format(format, arg0, arg1);

        internal static void GridPanelHelper<T0, T1>(T0 panel, T1 text, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel where T1 : class => panel.NoRowsText = text as string;

        internal static bool ProcessHelper<T0>(T0 process, int milliseconds, int key1, int key2) where T0 : Process => process.WaitForExit(milliseconds);
    }
}
