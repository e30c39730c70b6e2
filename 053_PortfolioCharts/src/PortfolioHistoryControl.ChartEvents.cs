/*
 * Colours the control's labels, builds the chart legend, and handles mouse, activation and reset
 * events for the history chart. Each legend rebuild clears legendCells and chartHost.Legend and
 * fills them again: a header value cell goes in chartHost.Legend and one value cell per listed
 * series goes in legendCells. A left click on a legend item flips that series' Enabled flag, and
 * the next rebuild shows this in the text colour. OnActivated records the focused control before
 * moving focus to the chart, and OnResetState hands focus back to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioHistoryControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Paints all eleven labels in accentColor, then sets the one label matching displayMode to
        /// defaultColor. For example, StrikePrice leaves only chartHost.detailLabel in defaultColor
        /// and the other ten in accentColor. A mode with no case here leaves every label in
        /// accentColor.
        /// </summary>
        private void ApplyLabelTheme()
        {
            captionLabel.ForeColor = accentColor;
            chartHost.detailLabel.ForeColor = accentColor;
            dateLabel.ForeColor = accentColor;
            statusLabel.ForeColor = accentColor;
            dateLabel2.ForeColor = accentColor;
            exposureLabel.ForeColor = accentColor;
            minLabel.ForeColor = accentColor;
            chartHost.headerLabel2.ForeColor = accentColor;
            valueLabel.ForeColor = accentColor;
            rangeLabel.ForeColor = accentColor;
            chartHost.headerLabel5.ForeColor = accentColor;

            switch (displayMode)
            {
                case SeriesKind.ReferencePrice:
                    captionLabel.ForeColor = defaultColor;
                    break;
                case SeriesKind.StrikePrice:
                    chartHost.detailLabel.ForeColor = defaultColor;
                    break;
                case SeriesKind.UnderlyingAssetSymbol:
                    dateLabel.ForeColor = defaultColor;
                    break;
                case SeriesKind.UnderlyingAssetCloseLevel:
                    statusLabel.ForeColor = defaultColor;
                    break;
                case SeriesKind.UnderlyingAssetHighLevel:
                    dateLabel2.ForeColor = defaultColor;
                    break;
                case SeriesKind.UnderlyingAssetLowLevel:
                    exposureLabel.ForeColor = defaultColor;
                    break;
                case SeriesKind.UnderlyingAssetImpliedVolatilityLevel:
                    minLabel.ForeColor = defaultColor;
                    break;
                case SeriesKind.UnderlyingAssetOptionHistoricalVolatilityLevel:
                    chartHost.headerLabel2.ForeColor = defaultColor;
                    break;
                case SeriesKind.NoOfOptionsReciprocal:
                    valueLabel.ForeColor = defaultColor;
                    break;
                case SeriesKind.NoOfOptionsContracts:
                    rangeLabel.ForeColor = defaultColor;
                    break;
                case SeriesKind.PartState:
                    chartHost.headerLabel5.ForeColor = defaultColor;
                    break;
            }
        }

        #region Events

        private void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            // Clearing legendCells and chartHost.Legend first means a rebuild never keeps cells
            // from an earlier pass.
            legendCells.Clear();
            chartHost.Legend = null;

            e.LegendItems.Clear();

            // The first item is a header row with transparent line and border and an empty series
            // name, so it draws no line sample.
            LegendItem itemA = new LegendItem();
            itemA.BorderWidth = 3;
            itemA.BorderColor = Color.Transparent;
            itemA.Color = Color.Transparent;
            itemA.ImageStyle = LegendImageStyle.Line;
            itemA.SeriesName = string.Empty;

            itemA.Cells.Add(LegendCellType.Text, string.Empty, ContentAlignment.MiddleRight);
            itemA.Cells.Add(LegendCellType.Text, CorrelationPartControl.ResolveText(15, null, 3, 659709365), ContentAlignment.MiddleLeft);

            LegendCell headerValueCell = new LegendCell();
            headerValueCell.Alignment = ContentAlignment.MiddleRight;
            headerValueCell.CellType = LegendCellType.Text;
            headerValueCell.ForeColor = Color.Transparent;
            // Twelve transparent underscores take up a fixed width without showing, which reserves
            // room for a value in this column.
            headerValueCell.Text = new string('_', 12);

            itemA.Cells.Add(headerValueCell);
            chartHost.Legend = headerValueCell;

            e.LegendItems.Add(itemA);

            foreach (Series series in chartHost.historyChart.Series)
            {
                // Series hidden from the legend get no item and no entry in legendCells.
                if (!series.IsVisibleInLegend)
                    continue;

                string itemText = series.LegendText;

                if (string.IsNullOrEmpty(itemText))
                    itemText = series.Name;

                LegendItem item = new LegendItem();
                item.BorderWidth = series.BorderWidth;
                item.BorderColor = series.BorderColor;
                item.Color = series.Color;
                item.ImageStyle = LegendImageStyle.Line;
                item.SeriesName = series.Name;

                item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                LegendCell cell = new LegendCell()
                {
                    Alignment = ContentAlignment.MiddleLeft,
                    CellType = LegendCellType.Text
                };

                // Enabled series show their name in defaultColor and disabled ones in accentColor,
                // so toggling a series in OnChartMouseDown changes its colour on the next rebuild.
                if (series.Enabled)
                    cell.ForeColor = defaultColor;
                else
                    cell.ForeColor = accentColor;

                cell.Text = itemText;
                item.Cells.Add(cell);

                cell = new LegendCell()
                {
                    Alignment = ContentAlignment.MiddleRight,
                    CellType = LegendCellType.Text,
                    ForeColor = Color.Transparent,
                    Text = new string('_', 12)
                };

                item.Cells.Add(cell);
                // Keyed by series, the last cell built for a series replaces any earlier entry, so
                // each series maps to the value cell of the current legend.
                legendCells.AddOrUpdate(series, cell, (key, existing) => cell);

                e.LegendItems.Add(item);
            }
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Only a left click that hits a legend item goes on, and the item's SeriesName is used
            // to find the series to toggle.
            HitTestResult result = chartHost.historyChart.HitTest(e.X, e.Y);

            if (result == null)
                return;

            if (result.ChartElementType != ChartElementType.LegendItem)
                return;

            if (result.Object is LegendItem legendItem)
            {
                Series series = chartHost.historyChart.Series.FindByName(legendItem.SeriesName);

                // An item whose name matches no series is ignored.
                if (series != null)
                    series.Enabled = !series.Enabled;
            }
        }

        private void OnMouseDownSelect(object sender, MouseEventArgs e)
        {
            // The pixel X of the click is kept as the selection, and OnResetState later sets it to
            // -1 to clear it.
            selectedIndex = e.X;
            chartHost.ReadyEvent.Set();
        }

        private void OnActivated(object sender, EventArgs e)
        {
            // Clearing this first means a deactivated or foreign form never leaves a stale control
            // to refocus.
            hostControl = null;

            if (Form.ActiveForm != FindForm())
                return;

            // The focused handle has to be read before the chart takes focus below, otherwise the
            // chart itself would be recorded. Control.FromHandle gives null for a handle that
            // belongs to no control.
            IntPtr key = GetFocus();

            if (key != IntPtr.Zero)
            {
                hostControl = Control.FromHandle(key);
            }

            chartHost.historyChart.Focus();
        }

        private void OnResetState(object sender, EventArgs e)
        {
            ProcessLegendEntries();

            // An offset of negative infinity moves the strip line off every real axis position.
            if (stripLine != null)
                stripLine.IntervalOffset = double.NegativeInfinity;

            selectedIndex = -1;

            // Focus goes back to the control recorded in OnActivated, if there was one.
            if (hostControl != null)
                hostControl.Focus();
        }

        #endregion
    }
}
