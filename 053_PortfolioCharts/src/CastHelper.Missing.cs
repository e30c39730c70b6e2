using System.Drawing;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers ChartPointRangeForm.ChartRefresh (the second title's text),
    // GreeksSettingsControl (its third picker's colour, the foreground as the settings' order and its save's key pair show),
    // HedgeHistoryPanel (its redraw signal's release) and StrategyPartControl.RowCells (a currency cell's symbol) call as CastHelper,
    // which no file holds.
    internal static partial class CastHelper
    {
        internal static void SetTitleText(Title title, string text, int key1, int key2) => title.Text = text;

        internal static Color GetPositiveHedgeColor(PortfolioViewGreeksSettings settings, int key1, int key2) => settings.ForegroundColor;

        internal static void DisposeWaitHandle<T0>(T0 handle, int key1, int key2) where T0 : WaitHandle => handle.Dispose();

        internal static void SetCurrencySymbol(beeUI.CurrencyGridCell cell, string symbol, int key1, int key2) => cell.CurrencySymbol = symbol;
    }
}
