/*
 * Handles the chart's menu actions and mouse interaction for this report form. It switches between
 * 2D and 3D, saves the chart as a bitmap, prints it through a landscape preview, and opens a
 * property editor on the chart. The mouse-move and click handlers do nothing while ev is true. A
 * click on a data point copies its tag text into the second chart title and restyles markers. How
 * the markers are restyled depends on whether Ⴅ equals Aggregate_GANTT.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

using Microsoft.VisualBasic;
using beeAnalyzer.My;
using beeAnalyzer.My.Resources;
using fenviLin;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_GANTT : BackTestReportBase_Aggregate
    {

        /// <summary>
        /// Any value other than _2D enables 3D on the first chart area. The same value is then also
        /// assigned to ww.
        /// </summary>
        public void SetNumberDimension(GraphDimensions GraphDimensions)
        {

            {
                this.Crt2D.ChartAreas[0].Area3DStyle.Enable3D = GraphDimensions != GraphDimensions._2D;
            }
            {
                this.ww.GraphDimensions = GraphDimensions;
            }

        }



        public void SalvaImmagine(string FileNamen)
        {
            // The image is always written in BMP format, whatever extension the file name carries.
            this.Crt2D.SaveImage(FileNamen, ChartImageFormat.Bmp);
        }

        public void StampaImmagineChart()

        {
            bool bMode = default;
            // Top-most status is toggled off before the preview. It is toggled back only if it was
            // on at the start, once PrintPreview returns.
            if (MyUiController._mybaktestReportUI.TopMost)
            {
                bMode = true;
                MyUiController.ChangeTopMostUIStatus();
            }
            Crt2D.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
            Crt2D.Printing.PrintPreview();
            if (bMode)
            {
                MyUiController.ChangeTopMostUIStatus();
            }

        }

        private void FinestraImpostazioniToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
        }

        private void ImpostazioniToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // The editor is shown modelessly and bound to Crt2D itself, so edits apply to the live
            // chart.
            new MyPropertygridFormAdvanced(this.Crt2D).Show();
        }

        private void SalvaImmagineToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
        }

        private void ButtonStampaChart_Click(System.Object sender, System.EventArgs e)
        {
        }

        private void InvertiAsseYToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Hides two widgets and sets both axis scrollbars to 20 pixels; no axis direction is
            // changed here.
            Widget_TabUcGenericGraph1.Visible = false;
            Widget_TabUcGenericGraph2.Visible = false;
            {
                Crt2D.ChartAreas[0].AxisX.ScrollBar.Size = 20;
                Crt2D.ChartAreas[0].AxisY.ScrollBar.Size = 20;
            }
        }

        private void Crt2D_MouseMove(object sender, MouseEventArgs e)
        {

            object Hit;

            if (!ev)
            {
                Hit = this.Crt2D.HitTest(e.X, e.Y);
                // The cursor lines track the mouse only over the plotting area or gridlines.
                // Elsewhere their positions are set to double.MinValue, which moves them out of
                // view, and user cursors are disabled.
                if (((HitTestResult)Hit).ChartElementType == ChartElementType.PlottingArea | ((HitTestResult)Hit).ChartElementType == ChartElementType.Gridlines)
                {
                    Crt2D.ChartAreas[0].CursorX.IsUserEnabled = true;
                    Crt2D.ChartAreas[0].CursorY.IsUserEnabled = true;
                    // The false argument places the cursor at the exact pixel instead of rounding
                    // it to an axis boundary.
                    Crt2D.ChartAreas[0].CursorX.SetCursorPixelPosition(e.Location, false);
                    Crt2D.ChartAreas[0].CursorY.SetCursorPixelPosition(e.Location, false);
                }
                else
                {
                    Crt2D.ChartAreas[0].CursorX.Position = double.MinValue;
                    Crt2D.ChartAreas[0].CursorY.Position = double.MinValue;
                    Crt2D.ChartAreas[0].CursorX.IsUserEnabled = false;
                    Crt2D.ChartAreas[0].CursorY.IsUserEnabled = false;
                }
            }
        }



        private void Crt2D_MouseClick(object sender, MouseEventArgs e)
        {

            if (!ev && e.Button != MouseButtons.None)
            {
                object Hit = null;
                // If the hit test throws, the click is ignored.
                try
                {
                    Hit = Crt2D.HitTest(e.X, e.Y);
                }
                catch (Exception)
                {
                    return;
                }

                if (((HitTestResult)Hit).ChartElementType == ChartElementType.DataPoint)
                {
                    object DP = ((HitTestResult)Hit).Series.Points[((HitTestResult)Hit).PointIndex];
                    // Tag text is written to Titles[1], so the chart needs at least two titles.
                    // Tags of any other type leave the title unchanged.
                    if (!Information.IsNothing(((DataPoint)DP).Tag))
                    {
                        if (((DataPoint)DP).Tag is TagPerPoints)
                        {
                            this.Crt2D.Titles[1].Text = ((TagPerPoints)((DataPoint)DP).Tag).Testo;
                        }
                        else if ((((DataPoint)DP).Tag is TagPerInterval))
                        {
                            Crt2D.Titles[1].Text = ((TagPerInterval)((DataPoint)DP).Tag).Testo;
                        }
                    }

                    this.Crt2D.Cursor = System.Windows.Forms.Cursors.Hand;
                    ((DataPoint)DP).MarkerSize = 12;
                    ((DataPoint)DP).MarkerBorderWidth = 1;

                    // In the non-GANTT branch, the loop below also reaches the clicked point. Its
                    // marker size therefore goes from 12 back to 8, and only its black border
                    // marks it as selected. In the GANTT branch it keeps size 12 and gets a custom
                    // property.
                    ChartType _chartType = this.Ⴅ;
                    if (_chartType == ChartType.Aggregate_GANTT)
                    {
                        ((DataPoint)DP)["PropertyName"] = "PropertyValue";
                    }
                    else
                    {
                        foreach (object SingleCrt in this.Crt2D.Series)
                        {
                            foreach (object SingleDP in ((System.Windows.Forms.DataVisualization.Charting.Series)SingleCrt).Points)
                            {
                                ((DataPointCustomProperties)SingleDP).MarkerSize = 8;
                                ((DataPointCustomProperties)SingleDP).MarkerBorderColor = System.Drawing.Color.DarkRed;
                                ((DataPointCustomProperties)SingleDP).MarkerBorderWidth = 1;
                            }
                        }

                        ((DataPointCustomProperties)DP).MarkerBorderColor = System.Drawing.Color.Black;
                    }
                }
                else
                {
                    // A click anywhere other than a data point restores the default cursor and
                    // resets the title text.
                    this.Crt2D.Cursor = System.Windows.Forms.Cursors.Default;
                    this.Crt2D.Titles[1].Text = Colore.TagPerPoints.DelegatedConstants.Colonna.ColonnaData;
                    ChartType _chartType = this.Ⴅ;


                    if (_chartType == ChartType.Aggregate_GANTT)
                    {
                        // Only the points of Series[0] are updated, each under the custom-property
                        // key UConstants.Colonna.Chiusura.
                        foreach (object singleDP in this.Crt2D.Series[0].Points)
                        {
                            ((DataPointCustomProperties)singleDP)[UConstants.Colonna.Chiusura] = Core.ConstantEquityCurveSeries.ProfitAndLossValues;
                        }
                    }
                }
            }

        }

        private void ResetZoom()
        {
            // ZoomReset(100) undoes up to 100 stacked zoom levels on each axis. Setting the
            // selection bounds to NaN clears any highlighted range.
            this.Crt2D.ChartAreas[0].AxisX.ScaleView.ZoomReset(100);
            this.Crt2D.ChartAreas[0].AxisY.ScaleView.ZoomReset(100);
            this.Crt2D.ChartAreas[0].CursorX.SelectionStart = double.NaN;
            this.Crt2D.ChartAreas[0].CursorX.SelectionEnd = double.NaN;

            this.Widget_TabUcGenericGraph3.Visible = false;
        }

    }
}
