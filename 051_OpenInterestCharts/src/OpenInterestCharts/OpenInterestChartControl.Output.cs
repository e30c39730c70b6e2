/*
 * Customizes the chart legend, toggles series visibility by clicking legend entries, and saves or
 * prints the chart. When the legend is built, its items are rebuilt from the chart's series, with
 * text colors that reflect each series' Enabled flag. A legend click flips that flag and rescales
 * the axes, so the next legend build shows the new state. Saving writes a PNG to a path the user
 * picks, and printing sends the chart to a user-confirmed landscape print job.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using IxroLio.OpenInterest.Resources;
using zalneBex;
using beeUI;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartControl : AbstractPartControl
    {
        private void OnLegendCustomize(object sender, CustomizeLegendEventArgs e)
        {
            try {
                // Without a payoff template there are no text colors, so the legend keeps the
                // chart's own items.
                if (e == null || e.LegendItems == null || strategy == null || strategy.PayoffTemplate == null) {
                    return;
                }

                // Default items are cleared so that each series appears exactly once, as built
                // below.
                e.LegendItems.Clear();

                foreach (object obj in chartView.ChartView.Series) {
                    Series tSeries = (Series)obj;

                    // A series with no tooltip falls back to its name, so an entry never has empty
                    // text.
                    string tText = tSeries.ToolTip;
                    if (string.IsNullOrEmpty(tText)) {
                        tText = tSeries.Name;
                    }

                    LegendItem tLegendItem = new LegendItem();
                    tLegendItem.BackGradientStyle = tSeries.BackGradientStyle;
                    tLegendItem.BackHatchStyle = tSeries.BackHatchStyle;
                    tLegendItem.BackSecondaryColor = tSeries.BackSecondaryColor;
                    tLegendItem.BorderColor = tSeries.BorderColor;
                    tLegendItem.BorderDashStyle = tSeries.BorderDashStyle;
                    tLegendItem.BorderWidth = tSeries.BorderWidth;
                    tLegendItem.ShadowColor = tSeries.ShadowColor;
                    // The color is rebuilt from RGB only, so the swatch is fully opaque even when
                    // the series color is translucent.
                    tLegendItem.Color = Color.FromArgb(tSeries.Color.R, tSeries.Color.G, tSeries.Color.B);
                    tLegendItem.ImageStyle = LegendImageStyle.Rectangle;
                    tLegendItem.MarkerBorderColor = tSeries.MarkerBorderColor;
                    tLegendItem.MarkerBorderWidth = tSeries.MarkerBorderWidth;
                    tLegendItem.MarkerColor = tSeries.MarkerColor;
                    tLegendItem.MarkerImageTransparentColor = tSeries.MarkerImageTransparentColor;
                    tLegendItem.MarkerSize = tSeries.MarkerSize;
                    tLegendItem.MarkerStyle = tSeries.MarkerStyle;
                    tLegendItem.SeriesName = tSeries.Name;
                    tLegendItem.ToolTip = tText;

                    // Each entry has two cells: the series symbol, then a left-aligned text cell.
                    tLegendItem.Cells.Add(LegendCellType.SeriesSymbol, string.Empty,
                        ContentAlignment.MiddleCenter);
                    LegendCell tLegendCell = new LegendCell() {
                        Alignment = ContentAlignment.MiddleLeft,
                        BackColor = Color.Transparent,
                        CellType = LegendCellType.Text,
                        Font = Font
                    };

                    // Disabled series keep their legend entry but show their text in the grid
                    // color, so they look greyed out and can be clicked to turn them back on.
                    if (tSeries.Enabled) {
                        tLegendCell.ForeColor = strategy.PayoffTemplate.ForegroundColor;
                    }
                    else {
                        tLegendCell.ForeColor = strategy.PayoffTemplate.GridColor;
                    }

                    tLegendCell.Text = tText;
                    tLegendItem.Cells.Add(tLegendCell);
                    e.LegendItems.Add(tLegendItem);
                }
            }
            catch (Exception ex) {
                // Errors are logged rather than thrown, so a failure here does not break chart
                // painting.
                Logger.Iceberg.Error(ex);
            }
        }

        private void OnChartMouseClick(object sender, MouseEventArgs e)
        {
            try {
                if (e.Button == MouseButtons.Left) {
                    HitTestResult hitResult = chartView.ChartView.HitTest(e.X, e.Y);
                    // Only a left click that lands on a legend item toggles a series; clicks
                    // elsewhere skip straight to the drag reset.
                    if (hitResult != null && hitResult.ChartElementType == ChartElementType.LegendItem) {
                        LegendItem legendItem = hitResult.Object as LegendItem;
                        if (legendItem != null) {
                            Series series = chartView.ChartView.Series[legendItem.SeriesName];
                            if (series != null) {
                                series.Enabled = !series.Enabled;
                                // After a series is hidden or shown, the axes are recalculated so
                                // the scale fits the series that remain visible.
                                chartView.ChartView.ChartAreas[0].RecalculateAxesScale();
                                UIExtensions.AutoRecalculateYScale(chartView.ChartView, 0, false, AxisType.Secondary, true, 0d, true);
                                // A NaN minimum means automatic scaling; any explicit minimum on
                                // the secondary Y axis is pinned to zero.
                                if (!double.IsNaN(chartView.ChartView.ChartAreas[0].AxisY2.Minimum)) {
                                    chartView.ChartView.ChartAreas[0].AxisY2.Minimum = 0d;
                                }
                            }
                        }
                    }
                }

                // The drag state and the MaxRows value are reset after every click, whatever the
                // button or hit result.
                isDragging = false;
                chartView.MaxRows = -1;
            }
            catch (Exception ex) {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Called when save called.
        /// </summary>
        public void SaveChartImage()
        {
            DateTime now = DateTime.Now;
            // The default name is a decoded prefix plus the current time formatted with a decoded
            // pattern.
            string fileName = CtlTradingClassExpiry.DecodeResourceString(1116787408, null, 2)
                + now.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787360, null, 8));
            // With a security name, the file name is that name plus a suffix, replacing the
            // timestamped default.
            // SecurityName: StrategyContext holds no member of that name; the strategy's name stands for it (a guess).
            if (strategy != null && !string.IsNullOrEmpty(strategy.Name)) {
                fileName = strategy.Name;
                fileName = fileName + CtlTradingClassExpiry.DecodeResourceString(1116787389, null, 6);
            }

            // The dialog is filtered to PNG files and starts in the images folder; an empty result
            // means it was cancelled and nothing is written.
            string filePath = Globals.SaveDialog("Image PNG Files (*.png)|*.png", Global.imagesFolder, fileName);
            if (!string.IsNullOrEmpty(filePath)) {
                chartView.ChartView.SaveImage(filePath, ImageFormat.Png);
            }
        }

        /// <summary>
        /// Called when print called.
        /// </summary>
        public void PrintChart()
        {
            using (PrintDocument printD = new PrintDocument()) {
                // The page is set to landscape before the dialog opens, so the user's settings
                // start from landscape.
                printD.DefaultPageSettings.Landscape = true;
                printD.PrintPage += PrintPage;

                // https://learn.microsoft.com/en-us/dotnet/api/system.windows.forms.printdialog
                using (PrintDialog print = new PrintDialog()) {
                    print.Document = printD;
                    // The job prints only when the user confirms; both the document and the dialog
                    // are disposed when the using blocks end.
                    if (print.ShowDialog() == DialogResult.OK) {
                        print.Document.Print();
                    }
                }
            }
        }
    }
}
