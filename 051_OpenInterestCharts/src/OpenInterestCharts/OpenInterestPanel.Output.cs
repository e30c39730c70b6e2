/*
 * Produces the chart panel's outputs: a custom legend, legend clicks that show or hide a series, a
 * PNG export and a landscape printout. BuildLegendItems rebuilds the legend from chart.Series and
 * colours each label by whether its series is enabled. OnChartMouseDown2 flips that enabled flag
 * for a clicked legend entry and rescales the axes, so the legend and the plotted data change
 * together. SaveChartImage and PrintChart each open a dialog and write or print the chart only
 * when the user confirms.
 */
using galdaLio.Strategies;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using static System.Windows.Forms.DataVisualization.Charting.Axis;
using System.Windows.Forms.DataVisualization.Charting;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestPanel : IxroLio.UI.AbstractPartControl
    {
        #region рисование легенды

        /// <summary>
        /// Handles the chart's legend customisation by discarding the default entries and adding
        /// one entry per series, in chart.Series order, each with a symbol cell followed by a text
        /// cell. It returns unchanged when the event args, their item list, the strategy or its
        /// payoff template is null. Exceptions are logged rather than rethrown, so a failure part
        /// way through leaves only the entries added so far.
        /// </summary>
        private void BuildLegendItems(object sender, CustomizeLegendEventArgs e)
        {
            object item;
            IEnumerable<char> text;
            ChartNamedElement legendItem, cell;

            try
            {
                if (e == null) return;
                if (e.LegendItems == null) return;
                if (strategy == null || strategy.PayoffTemplate == null) return;

                // Clearing first stops the default items from appearing next to the rebuilt ones.
                e.LegendItems.Clear();

                foreach (var varSeries in chart.Series)
                {
                    item = varSeries;

                    text = ((Series)item).LegendText;
                    // Falls back to the series name when LegendText is empty, so every entry gets
                    // a label and a tooltip.
                    if (string.IsNullOrEmpty(text as string))
                    {
                        text = ((Series)item).Name;
                    }

                    LegendItem newLegend = new LegendItem();

                    newLegend.BackGradientStyle = ((Series)item).BackGradientStyle;
                    newLegend.BackHatchStyle = ((Series)(item as Series)).BackHatchStyle;
                    newLegend.BackSecondaryColor = ((Series)item).BackSecondaryColor;
                    newLegend.BorderColor = ((Series)(item as Series)).BorderColor;
                    newLegend.BorderDashStyle = ((Series)item).BorderDashStyle;
                    newLegend.BorderWidth = ((Series)item).BorderWidth;
                    newLegend.Color = ((Series)(item as Series)).Color;
                    // Builds the colour from red, green and blue only, which yields full alpha, so
                    // a semi-transparent series still shows a solid swatch; this value replaces
                    // the one assigned just above.
                    newLegend.Color = Color.FromArgb(((Series)item).Color.R, ((Series)item).Color.G, ((Series)item).Color.B);
                    newLegend.ImageStyle = LegendImageStyle.Rectangle;

                    newLegend.MarkerBorderColor = ((Series)item).MarkerBorderColor;
                    newLegend.MarkerBorderWidth = ((Series)item).MarkerBorderWidth;
                    newLegend.MarkerColor = ((Series)item).MarkerColor;
                    newLegend.MarkerImageTransparentColor = ((Series)item).MarkerImageTransparentColor;
                    newLegend.MarkerSize = ((Series)item).MarkerSize;
                    newLegend.MarkerStyle = ((Series)item).MarkerStyle;
                    // SeriesName links the entry back to its series, and the mouse-down handler
                    // uses it to find the series to toggle.
                    newLegend.SeriesName = ((Series)(item as Series)).Name;

                    legendItem = newLegend;

                    ((LegendItem)legendItem as LegendItem).ToolTip = text as string;
                    ((LegendItem)legendItem as LegendItem).Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleCenter);

                    // The text cell uses the panel's font and a transparent background so it sits
                    // on the legend's own background.
                    cell = new LegendCell() { Alignment = ContentAlignment.MiddleLeft, BackColor = System.Drawing.Color.Transparent, CellType = LegendCellType.Text, Font = this.Font };

                    // Hidden series get the template's grid colour and visible ones its foreground
                    // colour, so the legend shows which series are switched off.
                    if (!((Series)item as Series).Enabled)
                    {
                        ((LegendCell)cell).ForeColor = strategy.PayoffTemplate.GridColor;
                    }
                    else
                    {
                        ((LegendCell)cell).ForeColor = strategy.PayoffTemplate.ForegroundColor;
                    }

                    ((LegendCell)cell).Text = text as string;

                    ((LegendItem)(object)legendItem).Cells.Add((LegendCell)cell);

                    e.LegendItems.Add((LegendItem)(object)legendItem);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// On a left click, hit-tests the chart; if the hit is a legend item, it toggles the named
        /// series' Enabled flag and rescales the axes. Any left click, whether or not it hits the
        /// legend, then resets the panel's tooltip state. Errors are logged rather than thrown.
        /// </summary>
        private void OnChartMouseDown2(object sender, MouseEventArgs e)
        {
            HitTestResult tHit;
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    tHit = chart.HitTest(e.X, e.Y);
                    if (tHit != null)
                    {
                        if (tHit.ChartElementType == ChartElementType.LegendItem)
                        {
                            if (tHit.Object is LegendItem)
                            {
                                var varSeries = chart.Series[((LegendItem)tHit.Object).SeriesName];

                                if (varSeries is Series)
                                {
                                    varSeries.Enabled = !((Series)varSeries).Enabled;
                                    // Recomputes the axis scales after the set of visible series
                                    // changes, then passes the secondary axis to the helper. If
                                    // the secondary Y minimum is not NaN afterwards, meaning it is
                                    // fixed rather than automatic, it is pinned to zero.
                                    chart.ChartAreas[0].RecalculateAxesScale();
                                    IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.AutoRecalculateScale(chart, 0, false, AxisType.Secondary, true, 0d, true, '\u00D9', '\u00BC');
                                    if (!double.IsNaN(chart.ChartAreas[0].AxisY2.Minimum))
                                    {
                                        chart.ChartAreas[0].AxisY2.Minimum = 0;
                                    }
                                }
                            }
                        }
                    }

                    (this).PanelState.ToolTipActive = false;
                    (this).PanelState.ToolTipDataPoint = -1;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Builds a default file name from a prefix plus the current time, or uses the strategy's
        /// security name when one is available. It then adds an extension, offers a save dialog
        /// that starts in the images folder, and writes the chart to the chosen path.
        /// </summary>
        public void SaveChartImage()
        {
            string tFileName;
            object tSaveFile;

            tFileName = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787414, null, 4) + DateTime.Now.ToString(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787373, null, 5));
            if (strategy != null && !string.IsNullOrEmpty(IxroLio.OpenInterest.Resources.CtlViewOpenInterest.GetSecurityName(strategy, '\u0384', 1019)))
            {
                tFileName = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.GetSecurityName(strategy, '\u0219', 614);
            }

            // save as a png file, the only real alternative is EMF which does not export the legend
            tFileName = tFileName + IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787384, null, 3);

            tSaveFile = beeUI.Globals.SaveDialog(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787386, null, 6), IxroLio.UI.Global.imagesFolder, tFileName);

            // Cancels save as a picture if no file is selected in the dialog
            if (string.IsNullOrEmpty(tSaveFile as string)) { return; }

            // The format is always PNG, whatever extension the user typed in the dialog.
            chart.SaveImage((string)tSaveFile as string, System.Drawing.Imaging.ImageFormat.Png);
        }

        //-------------------------------
        // Handle the Printing.
        //-------------------------------
        public void PrintChart()
        {
            // The document is disposed in the finally block whether the user prints, cancels or an
            // exception occurs.
            PrintDocument tDocument = new PrintDocument();
            try
            {
                // Landscape orientation gives the wide chart more horizontal room on the page.
                tDocument.DefaultPageSettings.Landscape = true;

                // Page drawing is delegated to OnPrintPage, which is invoked for each page while
                // Print runs.
                tDocument.PrintPage += OnPrintPage;

                // show a dialog allowing the user to choose a printer, and eventually to
                // print the document
                using (PrintDialog tPrintDialog = new PrintDialog())
                {
                    tPrintDialog.Document = tDocument;
                    // Printing starts only when the dialog returns OK; on cancel the document is
                    // simply disposed.
                    if (tPrintDialog.ShowDialog() == DialogResult.OK)
                    {
                        (tPrintDialog.Document).Print();
                    }
                }
            }
            finally { if (tDocument is PrintDocument) { tDocument.Dispose(); } }
        }
    }
}
