/*
 * Draws a crosshair over the chart's inner plot area, builds a custom legend, lets the user toggle
 * series by clicking legend items, and exports the chart to a PNG file or a printed page.
 * OnChartPaint and OnChartStateChanged share the cursor fields of chartState: a state change
 * invalidates the chart only when the cursor moved, and the repaint then draws the crosshair from
 * those fields. A legend click flips Series.Enabled and recomputes axis ranges. The next legend
 * build shows that series' text in the disabled color.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using zalneBex;
using IxroLio.UI;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorChart2D : UserControl
    {
        private void OnChartPaint(object sender, PaintEventArgs e)
        {
            try
            {
                if (IsRendering)
                {
                    if (chartState.CursorX >= 0)
                    {
                        ElementPosition position = chart.ChartAreas[0].Position;
                        ElementPosition innerPlot = chart.ChartAreas[0].InnerPlotPosition;
                        Size s = chart.Size;

                        // ChartArea.Position is in percent of the chart size and InnerPlotPosition
                        // is in percent of the area. For example, a chart 800 wide with area X 0,
                        // width 100 and inner X 10, width 80 gives plotX 80 and plotWidth 640
                        // pixels.
                        float areaWidth = position.Width * s.Width / 100f;
                        float areaY = position.Y * s.Height / 100f;
                        float areaHeight = position.Height * s.Height / 100f;

                        float plotX = position.X * s.Width / 100f + innerPlot.X * areaWidth / 100f;
                        float plotWidth = innerPlot.Width * areaWidth / 100f;
                        float plotY = areaY + innerPlot.Y * areaHeight / 100f;
                        float plotHeight = innerPlot.Height * areaHeight / 100f;

                        Rectangle ChartPlotAreaRectangle = new Rectangle(
                            (int)Math.Round((double)plotX),
                            (int)Math.Round((double)plotY),
                            (int)Math.Round((double)plotWidth),
                            (int)Math.Round((double)plotHeight));

                        int y = chartState.CursorY;
                        // A cursor outside the plot rectangle keeps its X, but the horizontal line
                        // drops to the plot's bottom edge.
                        if (!ChartPlotAreaRectangle.Contains(chartState.CursorX, y))
                        {
                            y = ChartPlotAreaRectangle.Bottom;
                        }

                        chartState.CrossHair.Paint(
                            e.Graphics, e.ClipRectangle, Font, ForeColor, chartState.CursorX,
                            y, ChartPlotAreaRectangle);
                    }
                }
            }
            catch (Exception ex)
            {
                // Paint failures are logged and swallowed, so an exception never leaves the paint
                // handler.
                Logger.Iceberg.Error(ex);
            }
        }

        private void OnChartStateChanged(object sender, EventArgs e)
        {
            if (!IsRendering) return;
            if (chartState.CursorX < 0) return;

            // lastIndex holds the last seen CursorY. When neither coordinate changed, the
            // invalidate is skipped to avoid redundant repaints.
            if ((chartState.LastMouseX == chartState.CursorX) && (lastIndex == chartState.CursorY)) return;

            chartState.LastMouseX = chartState.CursorX;
            lastIndex = chartState.CursorY;
            chart.Invalidate();
        }

        private void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            try
            {
                // The default items are discarded and rebuilt from the series collection on every
                // legend layout.
                e.LegendItems.Clear();
                // Iterating in reverse lists the legend items in the opposite order to the series
                // collection.
                foreach (Series s in chart.Series.Reverse())
                {
                    // Disabled series are still listed, in DisabledColor, so they can be clicked
                    // back on; only series hidden from the legend are left out.
                    if (!s.IsVisibleInLegend) continue;

                    String name = s.LegendText;
                    if (string.IsNullOrEmpty(name)) name = s.Name;

                    LegendItem item = new LegendItem();
                    item.BorderWidth = s.BorderWidth;
                    item.BorderColor = s.BorderColor;
                    item.Color = s.Color;
                    item.ImageStyle = LegendImageStyle.Rectangle;
                    // SeriesName is what OnChartMouseDown uses to find the series behind a clicked
                    // item.
                    item.SeriesName = s.Name;

                    // The symbol cell comes first and the name cell second.
                    item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                    LegendCell cellChecked = new LegendCell();
                    cellChecked.Alignment = ContentAlignment.MiddleLeft;
                    cellChecked.CellType = LegendCellType.Text;
                    cellChecked.ForeColor = s.Enabled ? accentColor : chartState.DisabledColor;
                    cellChecked.Text = name;
                    item.Cells.Add(cellChecked);
                    e.LegendItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            object findedElement = chart.HitTest(e.X, e.Y);
            if (!(findedElement is HitTestResult)) return;

            HitTestResult hitTestResult = (HitTestResult)findedElement;
            // Only clicks on legend items toggle a series; clicks elsewhere on the chart are
            // ignored.
            if (hitTestResult.ChartElementType != ChartElementType.LegendItem) return;

            LegendItem legendItem = hitTestResult.Object as LegendItem;
            if (legendItem == null) return;

            Series s = chart.Series[legendItem.SeriesName];
            s.Enabled = !s.Enabled;

            // Axis ranges are recalculated so the toggled series is included or excluded.
            UpdateAxisRanges();
        }

        public void SaveAsImage()
        {
            exportDialog.InitialDirectory = Global.imagesFolder;
            // Clearing the name keeps the previous export's file name from being offered again.
            exportDialog.FileName = string.Empty;

            if (exportDialog.ShowDialog() != DialogResult.OK) return;

            chart.SaveImage(exportDialog.FileName, ImageFormat.Png);
        }

        public void PrintChart()
        {
            using (var printDocument = new PrintDocument())
            {
                printDocument.DefaultPageSettings.Landscape = true;
                printDocument.PrintPage += OnPrintPage;

                using (var printDialog = new PrintDialog())
                {
                    printDialog.Document = printDocument;

                    // Print runs inside both using blocks, so the document and dialog are disposed
                    // only after printing finishes.
                    if (printDialog.ShowDialog() == DialogResult.OK) printDocument.Print();
                }
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            var rect = e.MarginBounds;
            // The margin bounds are scaled into device pixels before pixel units are set. For
            // example, at DpiX 600 a margin X of 100 becomes 600.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel; //document units are 1/100 inch
                rect.X = (int)(rect.X * (e.Graphics.DpiX / 100f));
                rect.Y = (int)(rect.Y * (e.Graphics.DpiY / 100f));
                rect.Width = (int)(rect.Width * (e.Graphics.DpiX / 100f));
                rect.Height = (int)(rect.Height * (e.Graphics.DpiY / 100f));
            }

            chart.Printing.PrintPaint(e.Graphics, rect);
        }
    }
}
