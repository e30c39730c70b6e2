/*
 * Drives the exposure chart's cursor readout and its chart-style menu. On each whole-chart paint,
 * the cursor's pixel position becomes an axis value and then a point index. The point's tag values
 * and the matching point of the second series are then written to labels, and the strip line is
 * placed or reset. The menu handlers share displayMode and the isSubscribed flag. Opening the menu
 * syncs the check marks with the mode while the flag is cleared, and a click maps the item's tag
 * to a series chart type before refilling points.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposurePanel : AbstractPartControl
    {
        /// <summary>
        /// Moves the strip line to the cursor and shows the values of the data point under it.
        /// </summary>
        /// <param name="m"></param>
        /// <param name="am"></param>
        private void OnChartPaint(object m, ChartPaintEventArgs am)
        {
            // Every label is formatted with the underlying Security's symbol, so nothing is done
            // without one.
            var underlying = strategy?.UserDefinedMainUnderlying;
            var symbol = (underlying as Security)?.Symbol;
            if (symbol == null)
            {
                return;
            }

            // Paint events arrive for several chart elements; only the whole-chart pass continues,
            // so the work runs once per repaint.
            if (!(am.ChartElement is Chart))
            {
                return;
            }

            try
            {
                // This condition is the exact complement of the one further down, so when
                // stripLine exists it gets either negative infinity here or the cursor value
                // there, never both.
                if ((!isUpdating || isDragging) && stripLine != null)
                {
                    GammaExposureCalculator.ConfigureStripLine(stripLine, double.NegativeInfinity, 55, 23);
                }

                // A negative cursorIndex returns before any label changes, so the labels keep
                // their previous text.
                if (cursorIndex < 0)
                {
                    return;
                }

                double value;
                // A failed pixel conversion becomes NaN, which the IsInvalidPrice check below
                // rejects by clearing the labels.
                try
                {
                    var axis = CtlViewGammaExposure.GetChartAxis(data.ExposureChart.ChartAreas[0], '͙', 837);
                    value = axis.PixelPositionToValue(cursorIndex);
                }
                catch
                {
                    value = double.NaN;
                }

                if (CtlTradingClassExpiry.IsInvalidPrice(value, 439, 'Ǎ'))
                {
                    ClearLabelsSafe();
                    return;
                }

                // The index comes from series 0's point count, and series 1 is bounds-checked
                // separately further down.
                var index = (int)CtlTradingClassExpiry.ApplyMathOperation(value, 223, 230);
                var series = data.ExposureChart.Series;
                if (index < 0 || index >= series[0].Points.Count)
                {
                    ClearLabelsSafe();
                    return;
                }

                if (isUpdating && !isDragging && stripLine != null)
                {
                    GammaExposureCalculator.ConfigureStripLine(stripLine, value, 793, 825);
                }

                var point = series[0].Points[index];
                if (point.IsEmpty)
                {
                    ClearLabelsSafe();
                    return;
                }

                // The tag needs at least four entries, each cast to double. A non-double entry
                // throws and is only logged by the outer handler. The third value goes to
                // callLabel, the first to strikeLabel, the second to expiryLabel and the fourth to
                // footerLabel.
                if (point.Tag is object[] values && values.Length > 3)
                {
                    var first = (double)values[0];
                    var second = (double)values[1];
                    var third = (double)values[2];
                    var fourth = (double)values[3];
                    callLabel.Text = symbol.GetPriceString(third);
                    strikeLabel.Text = symbol.GetPriceString(first);
                    expiryLabel.Text = symbol.GetPriceString(second);
                    footerLabel.Text = symbol.GetPriceString(fourth);
                }

                // The axis label is shown even when the tag is missing or too short.
                data.SummaryLabel.Text = point.AxisLabel;
                // Series 1 may hold fewer points than series 0. A missing or empty point blanks
                // dateLabel; otherwise its first Y value is shown through ToScaledString with 1.
                if (index < series[1].Points.Count)
                {
                    var secondPoint = series[1].Points[index];
                    dateLabel.Text = secondPoint.IsEmpty
                        ? string.Empty
                        : calneVo.Extensions.ToScaledString(secondPoint.YValues[0], 1);
                }
                else
                {
                    dateLabel.Text = string.Empty;
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and swallowed so a failure does not escape the paint
                // event.
                Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Sets the check state of the chart style menu items.
        /// </summary>
        /// <param name="m"></param>
        /// <param name="am"></param>
        private void OnMenuOpening(object m, CancelEventArgs am)
        {
            // While check states are set, OnModeChanged returns at once because isSubscribed is
            // false.
            isSubscribed = false;
            contextMenuItem.Checked = displayMode == PanelState.Area;
            data.SaveMenuItem.Checked = displayMode == PanelState.Candlesticks;
            data.PrintMenuItem.Checked = displayMode == PanelState.Line;
            data.CopyMenuItem.Checked = displayMode == PanelState.Bars;
            isSubscribed = true;
        }

        /// <summary>
        /// Sets the display mode from the clicked menu item, sets the series chart type and refills the points.
        /// </summary>
        /// <param name="m"></param>
        /// <param name="am"></param>
        private void OnModeChanged(object m, EventArgs am)
        {
            if (!isSubscribed)
            {
                return;
            }

            var item = m as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }

            PanelState mode;
            try
            {
                // A null or non-PanelState tag throws; falling back to displayMode makes the
                // equality check below return without changes.
                mode = (PanelState)item.Tag;
            }
            catch
            {
                mode = displayMode;
            }

            if (mode == displayMode)
            {
                return;
            }

            displayMode = mode;
            var series = data.ExposureChart.Series[0];
            // Bars maps to Stock. There is no default case, so any other value keeps the old chart
            // type but still refills the points.
            switch (mode)
            {
                case PanelState.Bars:
                    series.ChartType = SeriesChartType.Stock;
                    break;
                case PanelState.Candlesticks:
                    series.ChartType = SeriesChartType.Candlestick;
                    break;
                case PanelState.Line:
                    series.ChartType = SeriesChartType.Line;
                    break;
                case PanelState.Area:
                    series.ChartType = SeriesChartType.Area;
                    break;
            }

            // The points are refilled after displayMode and the chart type change, so they are
            // built for the new mode.
            PopulateDataPoints();
        }
    }
}
