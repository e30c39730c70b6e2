using System;
using System.Drawing;

namespace IxroLio.Portfolio.Resources.Controls
{
    // What the charts (the grid line and second colour on a dark canvas, DimGray,
    // as PortfolioAnalysisControl.Surface pairs it with Silver on a light one; a date's month; a periodicity's interval), the grids (the
    // group-by row's watermark, as its twin Resources.SetWatermarkText; a currency cell's symbol) and SimulationAnalysisView.Simulation's
    // designer (the chart's state) call as this resource class, and GridPartControl.StrategyFiles's obfuscated names of the file-name
    // formats and save-error texts (as its twin PortfolioGridControl2.StrategyOpening calls them), which no file holds; the keys are obfuscation.
    internal static partial class ctlStrategiesGrid
    {
        internal static Color GetDefaultColor(int key1, int key2) => Color.DimGray;
        internal static Color GetLineColor(int key1, int key2) => Color.DimGray;
        internal static int GetMonth(ref DateTime date, int key1, int key2) => date.Month;
        internal static int GetInterval<T0>(T0 periodicity, int key1, int key2) where T0 : DataFeed.PeriodicityPair => periodicity.Interval;
        internal static void SetGroupByRowText<T0, T1>(T0 row, T1 text, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow where T1 : class => row.WatermarkText = text as string;
        internal static void FormatCurrencyForGrid(beeUI.CurrencyGridCell cell, string symbol) => cell.CurrencySymbol = symbol;
        internal static void SetChartState<T0, T1>(T1 chart, T0 state, int key1, int key2) where T0 : Nevron.Chart.WinForm.NState where T1 : Nevron.Chart.WinForm.NChartControl => chart.State = state;
        internal static string ႠႣ() => FileNameFormat();
        internal static string ႠႰ() => IndexedFileNameFormat();
        internal static string ႳႥ() => SaveErrorCaption();
        internal static string ႠႼ() => SaveErrorText();
    }
}
