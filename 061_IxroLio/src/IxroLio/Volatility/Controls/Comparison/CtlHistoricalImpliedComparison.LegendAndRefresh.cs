/*
 * Rebuilds chart legends and relays refresh-timer ticks to the UI. For the one legend whose name
 * matches a resource-built string, the legend is replaced by two fixed rectangle entries, colored
 * from the view's foreground and background colors and labeled with localized text. Every other
 * legend is rebuilt with one entry per chart series, copying that series' line and marker styling.
 * The timer callback stops `pollTimer` and posts a message to the view's window, so the refresh
 * itself runs wherever that message is handled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison : UserControl
    {
        private void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            // A null argument is ignored instead of throwing inside the chart's legend event.
            if (e == null) return;

            if (e.LegendName == IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761629, 7, 11))
            {
                // Clearing first keeps the chart's automatically generated items from appearing
                // next to the two custom entries.
                e.LegendItems.Clear();

                // The first entry takes its fill and marker colors from `view.ForeColor`.
                var legendCell1 = new LegendItem();
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.SetLegendItemColor<LegendItem>(legendCell1, IxroLio.Volatility.Resources.ctlImpliedRealTime.MakeColor(32, view.ForeColor, 898, 'Ͽ'), 124, '\u0019');
                legendCell1.ImageStyle = LegendImageStyle.Rectangle;
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.SetLegendItemMarkerColor<LegendItem>(legendCell1, view.ForeColor, 56, '}');
                IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetLegendItemColors<LegendItem>(legendCell1, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('̠', 895), 246, 210);
                IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetLegendItemColors<LegendItem>(legendCell1, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ͫ', 820), 97, 66);

                legendCell1.Cells.Add(new LegendCell(LegendCellType.SeriesSymbol, string.Empty));
                legendCell1.Cells.Add(new LegendCell(LegendCellType.Text, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.LocalizedText19(), ContentAlignment.MiddleLeft));
                e.LegendItems.Add(legendCell1);

                // The second entry mirrors the first but is based on `view.BackColor`.
                var legendCell2 = new LegendItem();
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.SetLegendItemColor<LegendItem>(legendCell2, IxroLio.Volatility.Resources.ctlImpliedRealTime.MakeColor(32, view.BackColor, 286, 'ţ'), 147, 'ö');
                legendCell2.ImageStyle = LegendImageStyle.Rectangle;
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.SetLegendItemMarkerColor<LegendItem>(legendCell2, view.BackColor, 656, '˕');
                IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetLegendItemColors<LegendItem>(legendCell2, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('â', 189), 59, 31);
                IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetLegendItemColors<LegendItem>(legendCell2, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('̀', 863), 943, 908);

                legendCell2.Cells.Add(new LegendCell(LegendCellType.SeriesSymbol, string.Empty));
                legendCell2.Cells.Add(new LegendCell(LegendCellType.Text, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.LocalizedText20(), ContentAlignment.MiddleLeft));
                e.LegendItems.Add(legendCell2);
                // Returning here keeps the per-series loop below from adding series entries to
                // this legend.
                return;
            }

            // The chart's default items are discarded, and each kept series gets a hand-built
            // entry.
            e.LegendItems.Clear();
            foreach (Series item in view.ChartView.Series)
            {
                if (item == null) continue;
                // A series whose name matches the looked-up string gets no legend entry.
                if (item.Name == global::StringTable.LookupString(13L, 8, 1668618299, null)) continue;

                var legendCell = new LegendItem();
                legendCell.ImageStyle = LegendImageStyle.Line;
                IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetLegendItemColors<LegendItem>(legendCell, global::VolatilityCharts.SnapshotCache.GetPointColor<DataPointCustomProperties>(item, 801, 879), 948, 919);
                legendCell.BorderWidth = item.BorderWidth;
                legendCell.BorderDashStyle = item.BorderDashStyle;
                legendCell.Color = item.Color;
                legendCell.MarkerBorderColor = item.MarkerBorderColor;
                legendCell.MarkerBorderWidth = item.MarkerBorderWidth;
                legendCell.MarkerColor = item.MarkerColor;
                legendCell.MarkerSize = item.MarkerSize;
                legendCell.MarkerStyle = item.MarkerStyle;
                legendCell.SeriesName = item.Name;

                // Area series show a marker symbol instead of the line symbol set above.
                if (item.ChartType == SeriesChartType.Area)
                    legendCell.ImageStyle = LegendImageStyle.Marker;

                // The symbol cell is right-aligned so it sits against the left-aligned text cell
                // added next.
                legendCell.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                var dados = new LegendCell();
                dados.Alignment = ContentAlignment.MiddleLeft;
                dados.CellType = LegendCellType.Text;
                // Disabled series have their text drawn in `view.BorderColor`, which sets them
                // apart from enabled series drawn in `primaryColor`.
                dados.ForeColor = item.Enabled ? primaryColor : view.BorderColor;
                // When `LegendText` is null or empty, the series name is used as the label.
                dados.Text = string.IsNullOrEmpty(item.LegendText) ? item.Name : item.LegendText;

                legendCell.Cells.Add(dados);
                e.LegendItems.Add(legendCell);
            }
        }

        private void OnRefreshTimerTick(object sender)
        {
            // Passing -1 for both due time and period stops the threading timer, so it does not
            // fire again until `Change` is called with other values.
            pollTimer?.Change(-1, -1);
            // `PostMessage` queues the message and returns without waiting, so the work it
            // triggers runs on the thread that owns the view's window, not on the timer thread.
            beeUI.UIExtensions.PostMessage(view.Handle, 1030u, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
