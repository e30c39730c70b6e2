/*
 * Handles mouse and paint events for a chart panel: a left-button drag on the chart pans the X
 * axis, and a click on a legend entry toggles that series' legend flag, which the legend
 * customizer then shows as grey text. Mouse down saves the current axis range into the view
 * model's total and progress fields, and each later move rebuilds the axis limits from those saved
 * values and the pixel distance moved. When no drag is active, moving the mouse updates a tooltip
 * or a focus column used for repainting. Two paint handlers draw a vertical gradient background
 * and a one-pixel border.
 */
namespace PortfolioCharts
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    using IxroLio.UI;

    internal sealed partial class ChartZoomPanel : AbstractPartControl
    {
        #region Events

        private void OnChartMouseDown(object m, MouseEventArgs s)
        {
            var hti = this.viewModel.chart.HitTest(s.X, s.Y);
            var legendItem = hti?.Object as LegendItem;
            // A legend click only toggles the series and returns, so it never starts a drag.
            if (legendItem != null)
            {
                Series clicked = null;
                foreach (var series in this.viewModel.chart.Series)
                {
                    if (series.Name == legendItem.SeriesName)
                    {
                        clicked = series;
                        break;
                    }
                }

                if (clicked != null)
                {
                    clicked.IsVisibleInLegend = !clicked.IsVisibleInLegend;
                }

                return;
            }

            // Any button other than left clears the drag flag, so a right click also ends an
            // active pan.
            this.viewModel.isBusy = s.Button == MouseButtons.Left;
            if (!this.viewModel.isBusy)
            {
                return;
            }

            this.mouseDownX = s.X;
            // Saves the range at press time; the move handler measures each pan from this fixed
            // origin, so small moves do not add up rounding errors.
            this.viewModel.total = this.viewModel.threshold;
            this.viewModel.progress = this.lastOffset;
        }

        private void OnChartMouseMove(object m, MouseEventArgs s)
        {
            var toolTip = string.Empty;

            if (this.viewModel.isBusy)
            {
                if (double.IsNaN(this.viewModel.total) || double.IsNaN(this.viewModel.progress))
                {
                    return;
                }

                // A zero, negative or unset range leaves the axis untouched.
                var firstLastMinMax = this.viewModel.progress - this.viewModel.total;
                if (firstLastMinMax < double.Epsilon)
                {
                    return;
                }

                // Dragging right lowers both limits. With a saved range of 100 to 200, a width of
                // 500 and a 50-pixel drag, the fraction is 0.1, so the new range is 90 to 190.
                var percentDelta = (s.X - this.mouseDownX) / (double)this.viewModel.chart.ClientSize.Width;
                var minBefDelta = this.viewModel.total - percentDelta * firstLastMinMax;
                var onMove = minBefDelta + firstLastMinMax;

                this.viewModel.threshold = minBefDelta;
                this.lastOffset = onMove;
                this.viewModel.chart.ChartAreas[0].AxisX.Minimum = this.viewModel.threshold;
                this.viewModel.chart.ChartAreas[0].AxisX.Maximum = this.lastOffset;
            }
            else
            {
                var handled = false;
                var hti = this.viewModel.chart.HitTest(s.X, s.Y);
                if (hti != null && hti.Object != null)
                {
                    // Hovering over the legend neither redraws nor moves the focus column.
                    if (hti.Object is LegendItem || hti.Object is Legend || hti.Object is LegendCell)
                    {
                        handled = true;
                    }

                    if (hti.ChartElementType == ChartElementType.DataPoint && hti.Series != null)
                    {
                        handled = true;
                        // Uses the series legend text, or its name when that is empty.
                        toolTip = hti.Series.LegendText;
                        if (string.IsNullOrEmpty(toolTip))
                        {
                            toolTip = hti.Series.Name;
                        }
                    }
                }

                if (!handled)
                {
                    // Stores the cursor X so the next repaint can mark this column.
                    this.focusIndex = s.X;
                    this.viewModel.chart.Invalidate();
                }
            }

            // Runs on every move; an empty string clears any tooltip.
            this.toolTip.SetToolTip(this.viewModel.chart, toolTip);
        }

        private void CustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            e.LegendItems.Clear();
            // Rebuilds every item in series-name order, so the legend does not follow the order in
            // which series were added.
            var stripLines = this.viewModel.chart.Series.ToList().OrderBy(r => r.Name);

            foreach (var strip in stripLines)
            {
                var legendText = strip.LegendText;
                if (string.IsNullOrEmpty(legendText))
                {
                    legendText = strip.Name;
                }

                var lItem = new LegendItem
                {
                    SeriesName = strip.Name,
                    ImageStyle = LegendImageStyle.Rectangle,
                    BorderColor = Color.Transparent,
                    Name = Guid.NewGuid().ToString()
                };

                var cell = new LegendCell(LegendCellType.Text, legendText, ContentAlignment.MiddleLeft)
                {
                    ForeColor = strip.IsVisibleInLegend ? strip.Color : Color.DimGray
                };

                lItem.Cells.Add(cell);
                // A disabled series gets a partly transparent swatch (alpha 105).
                lItem.Color = strip.Enabled ? strip.Color : Color.FromArgb(105, strip.Color);
                
                e.LegendItems.Add(lItem);
            }
        }

        private void PaintBackground(object m, PaintEventArgs s)
        {
            try
            {
                // A gradient brush cannot be built on a rectangle with no width or height, so
                // empty clip areas are skipped.
                if (s.ClipRectangle.Width < 1)
                {
                    return;
                }
                if (s.ClipRectangle.Height < 1)
                {
                    return;
                }
                // An angle of 90 degrees makes the gradient vertical, from BackColor to
                // BackSecondaryColor.
                using (var c = new LinearGradientBrush(s.ClipRectangle, this.viewModel.chart.BackColor, this.viewModel.chart.BackSecondaryColor, 90f))
                {
                    s.Graphics.FillRectangle(c, s.ClipRectangle);
                }
            }
            catch
            {
            }
        }

        private void PaintBorder(object m, PaintEventArgs s)
        {
            try
            {
                using (var p = new Pen(Color.FromArgb(76, 139, 197), 1f))
                {
                    // The width and height are reduced by one so that the right and bottom edges
                    // of the one-pixel pen fall inside the clip area.
                    s.Graphics.DrawRectangle(p, s.ClipRectangle.Left, s.ClipRectangle.Top, s.ClipRectangle.Width - 1, s.ClipRectangle.Height - 1);
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
