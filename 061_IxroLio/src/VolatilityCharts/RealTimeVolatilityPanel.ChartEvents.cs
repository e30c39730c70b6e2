/*
 * Builds the chart legend, narrows or widens the visible X-axis range with the mouse wheel, and
 * moves keyboard focus between the chart and the control that held it. BuildLegend replaces the
 * legend's entries with one entry per price-chart series, then a blank spacer and two tagged
 * status entries. HandleMouseWheel finds the current bounds, realTimeView.Average and
 * realTimeView.Spread, in pendingValues and moves both indices before UpdateAxisRange applies
 * them. RestoreChartFocus records the focused control in realTimeView.HostControl, and
 * HandleRefreshTick reads it after clearing the selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Forms;

using Res = IxroLio.Volatility.Resources;

namespace VolatilityCharts
{
    /// <summary>
    /// Displays real-time implied volatility charts and handles legend customization,
    /// mouse wheel range navigation and focus handling.
    /// </summary>
    internal sealed partial class RealTimeVolatilityPanel : AbstractPartControl
    {
        /// <summary>
        /// Customizes the chart legend with one entry per series plus the status entries.
        /// </summary>
        /// <param name="sender">Chart object sender.</param>
        /// <param name="e">Event arguments containing legend items.</param>
        private void BuildLegend(object sender, CustomizeLegendEventArgs e)
        {
            LegendItem item;
            LegendCell cell;

            // Existing legend items are cleared first, so the entries built below replace the
            // legend's contents instead of being added to them.
            ImpliedVolatilityChart.GetLegendItems(e, 698, '˰').Clear();

            foreach (DataPointCustomProperties serie in SerializationExtensions.GetSeriesCollection(realTimeView.PriceChart, 687, 743))
            {
                // Null entries in the series collection are skipped and get no legend row.
                if (null == serie)
                    continue;

                item = new LegendItem();
                // Line is the default symbol style; area series switch to the marker style further
                // down.
                UiPropertyHelpers.SetLegendImageStyle(item, LegendImageStyle.Line, 906, 994);
                // The item takes its colors, border, marker settings and series name from the
                // series' own properties through the helper calls that follow.
                CtlRealTimeImpliedVolatility.SetLegendItemColors(item, SnapshotCache.GetPointColor(serie, 462, 384), 1014, 981);
                ChartPartControl.ApplyLegendItemStyle(item, ImpliedVolatilityChart.GetBorderWidth(serie, 141, 216), 608, 571);
                IVCompareDataSerializationSupport.SetBorderDashStyle(item, ctlVolatility.GetBorderDashStyle(serie, 767, 765), 'Ś', 'ď');
                Res.CtlHistoricalImpliedComparison.SetLegendItemColor(item, Res.ctlImpliedVolatilityStandard.GetPointColor(serie, 975, 913), 350, 'Ļ');
                CtlRealTimeImpliedVolatility.SetLegendItemColors(item, Res.ctlImpliedVolatilityStandard.GetPointColor(serie, 701, 738), 55, 19);
                Res.CtlRealTimeImpliedVolatility.SetMarkerBorderWidth(item, SerializationExtensions.GetMarkerBorderWidth(serie, 440, 'ǽ'), 'Ǣ', 507);
                Res.CtlHistoricalImpliedComparison.SetLegendItemMarkerColor(item, SnapshotCache.GetPointColor(serie, 502, 441), 998, 'Σ');
                ChartPartControl.ApplyLegendItemStyle(item, FrmTriggerLevels.GetMarkerSize(serie, 'Ċ', 320), 163, 255);
                CtlRealTimeImpliedVolatility.SetLegendItemMarkerStyle(item, ChartPartControl.GetMarkerStyle(serie, 947, 941), 664, 677);
                Res.CtlSkewness.SetLegendItemSeriesName(item, CtlRealTimeImpliedVolatility.GetChartElementName<ChartNamedElement>(serie as Series, 221, 223), '΅', 964);

                // Area series get a marker symbol in place of a line.
                if (FrmTriggerLevels.GetChartType(serie as Series, 353, 358) == SeriesChartType.Area)
                    UiPropertyHelpers.SetLegendImageStyle(item, LegendImageStyle.Marker, 376, 272);

                // The first cell is a right-aligned series symbol with no text; the text cell
                // built next is appended after it, so each row reads symbol, then label.
                IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.AddLegendCell(ctlImpliedCompare.GetLegendCells(item, 'β', 932), LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight, 693, 667);

                cell = new LegendCell();
                ctlVolatilityCone.SetLegendAlignment(cell, ContentAlignment.MiddleLeft, 'Å', 145);
                IVCompareDataSerializationSupport.SetCellType(cell, LegendCellType.Text, 398, 'ǚ');
                // The text color separates enabled series (LineColor) from the others (FillColor).
                UiPropertyHelpers.SetLegendCellForeColor(cell, ImpliedVolatilityChart2.IsSeriesEnabled(serie as Series, 129, 'Ð') ? realTimeView.LineColor : realTimeView.FillColor, 806, 875);
                // The series' legend text is shown when it is not empty; otherwise the series name
                // is used, so a series named "IV 30d" with empty legend text is labelled "IV 30d".
                CtlRealTimeImpliedVolatility.SetLegendCellText(cell,
                    VolatilityViewSettings.IsTextEmpty(Res.ctlImpliedVolatilityStandard.GetLegendText(serie, 'ǹ', 478), 'ƺ', 432)
                        ? CtlRealTimeImpliedVolatility.GetChartElementName<ChartNamedElement>(serie as Series, 823, 821)
                        : Res.ctlImpliedVolatilityStandard.GetLegendText(serie, 'Ȋ', 557),
                    147, 198);

                ctlImpliedCompare.GetLegendCells(item, '\u001C', 10).Add(cell);
                // Series rows appear in the same order as the chart's series collection.
                ImpliedVolatilityChart.GetLegendItems(e, 1009, 'λ').Add(item);
            }

            // Empty spacer entry
            item = new LegendItem();
            // A blank row with two empty text cells separates the series rows from the status
            // rows.
            Res.CtlSkewness.SetLegendItemSeriesName(item, string.Empty, '\u001B', 90);
            ctlImpliedCompare.GetLegendCells(item, '\u033B', 813).Add(LegendCellType.Text, string.Empty, ContentAlignment.MiddleRight);
            item.Cells.Add(new LegendCell()
            {
                Alignment = ContentAlignment.MiddleLeft,
                CellType = LegendCellType.Text,
                ForeColor = realTimeView.LineColor,
                Text = string.Empty
            });
            e.LegendItems.Add(item);

            // The Tag marks this row as the underlying status entry; its series name is empty like
            // the spacer's, so the tag is what tells them apart.
            item = new LegendItem() { SeriesName = String.Empty };
            item.Tag = ItemState.Underlying;
            item.Cells.Add(LegendCellType.Text, String.Empty, ContentAlignment.MiddleRight);
            item.Cells.Add(new LegendCell()
            {
                Alignment = ContentAlignment.MiddleLeft,
                CellType = LegendCellType.Text,
                ForeColor = realTimeView.LineColor,
                Text = Res.ctlImpliedRealTime.BuildText(289761399, 3, 3)
            });
            e.LegendItems.Add(item);

            item = new LegendItem() { SeriesName = String.Empty };
            // Second status row, tagged ItemState.Updated, with the same two-cell layout.
            item.Tag = ItemState.Updated;
            item.Cells.Add(LegendCellType.Text, String.Empty, ContentAlignment.MiddleRight);
            item.Cells.Add(new LegendCell()
            {
                Alignment = ContentAlignment.MiddleLeft,
                CellType = LegendCellType.Text,
                ForeColor = realTimeView.LineColor,
                Text = Res.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604672991)
            });
            e.LegendItems.Add(item);
        }

        /// <summary>
        /// Handles mouse wheel events to narrow or widen the displayed X-axis range.
        /// </summary>
        /// <param name="sender">Chart object sender.</param>
        /// <param name="e">MouseEventArgs event arguments.</param>
        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            int beginIndex;
            int endIndex;
            int step;

            // Only proceed if the axis range is fully defined
            if (Res.ctlImpliedRealTime.IsNaNValue(realTimeView.Minimum, 612, 'Ȱ'))
                return;
            if (Res.ctlImpliedRealTime.IsNaNValue(realTimeView.Maximum, 578, 'Ȗ'))
                return;
            if (Res.ctlImpliedRealTime.IsNaNValue(realTimeView.Average, 289, 'ŵ'))
                return;
            if (Res.ctlImpliedRealTime.IsNaNValue(realTimeView.Spread, 961, 'Ε'))
                return;

            // Without a pending value list there are no positions to step through.
            if (pendingValues == null)
                return;

            // The bounds are found by exact value match; if either is absent, IndexOf returns -1
            // and the wheel is ignored.
            beginIndex = pendingValues.IndexOf(realTimeView.Average);
            endIndex = pendingValues.IndexOf(realTimeView.Spread);

            // Return if indices are not properly defined
            if (beginIndex < 0 || endIndex < 0)
                return;
            // Zooming in is refused once the bounds are adjacent, since narrowing would make them
            // meet or cross; zooming out is still allowed.
            if (endIndex - beginIndex <= 1 && Res.ctlImpliedVolatilityStandard.GetWheelDelta(e, 374, 304) > 0)
                return;

            // The delta is divided by 120, one wheel notch in Windows Forms, so one notch gives a
            // step of 1; positive steps narrow the range and negative ones widen it, and integer
            // division turns a partial delta such as 60 into 0.
            step = Res.ctlImpliedVolatilityStandard.GetWheelDelta(e, 374, 304) / 120;

            // Example: with 10 values, bounds at indices 3 and 6 and a delta of 120, the range
            // becomes 4..5; a delta of -480 gives -1..10, clamped to 0..9.
            beginIndex += step;
            endIndex -= step;

            // Constrain the indices within the available range
            if (endIndex >= pendingValues.Count)
                endIndex = pendingValues.Count - 1;
            if (beginIndex < 0)
                beginIndex = 0;

            // Stops before an inverted or zero-width range is stored.
            if (beginIndex >= endIndex)
                return;

            // The bounds are stored as values, not indices, which is why each wheel event looks
            // them up again with IndexOf.
            realTimeView.Average = pendingValues[beginIndex];
            realTimeView.Spread = pendingValues[endIndex];

            // UpdateAxisRange applies the new bounds to the chart.
            UpdateAxisRange();
        }

        /// <summary>
        /// Remembers the currently focused control and moves the focus to the chart.
        /// </summary>
        private void RestoreChartFocus(object sender, EventArgs e)
        {
            IntPtr focused;

            // Cleared first, so an early return or a zero handle leaves no control remembered from
            // an earlier call.
            realTimeView.HostControl = null;

            // Only acts when the form holding this panel is the active form.
            if (Res.CtlSkewness.GetActiveForm(480, 487) != Res.ctlImpliedVolatilityStandard.FindParentForm<Control>(this, 'ʪ', 702))
                return;

            // GetFocus yields a window handle; a non-zero handle is turned into its Control and
            // remembered.
            focused = GetFocus();
            if (ctlVolatility.IntPtrNotEquals(focused, IntPtr.Zero, 189, 168))
                realTimeView.HostControl = SerializationExtensions.GetControlFromHandle(focused, 136, 197);

            // Focus moves to the chart only after the previous holder is recorded, so the recorded
            // control is the one that had focus before the chart.
            realTimeView.PriceChart.Focus();
        }

        /// <summary>
        /// Clears the selection and hands the focus back to the remembered control.
        /// </summary>
        private void HandleRefreshTick(object sender, EventArgs e)
        {
            // The selection is cleared on every tick, before HostControl is checked.
            ClearSelection();

            // Only acts when RestoreChartFocus found a focused control; with null nothing more
            // happens.
            if (realTimeView.HostControl != null)
                Res.CtlSkewness.IsControlUsable(realTimeView.HostControl, 'Ū', 345);
        }
    }
}
