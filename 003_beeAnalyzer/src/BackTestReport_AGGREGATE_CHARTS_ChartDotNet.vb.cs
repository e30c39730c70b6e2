/*
 * Puts controls on an aggregate back-test report chart: 3D switching, PNG export, landscape print
 * preview, a property-grid editor, scrollbar sizing and axis-following cursors. Every action works
 * on the first chart area of _ChartAggregateReport, and printing coordinates with the shared
 * MyUiController around its top-most state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using Microsoft.VisualBasic.CompilerServices;
using beeUI;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
    {
        public void SetNumberDimension(GraphDimensions GraphDimensions)
        {
            // 3D is on for any dimension value other than the enum's default; GraphDimension keeps
            // the requested value.
            _ChartAggregateReport.ChartAreas[0].Area3DStyle.Enable3D = GraphDimensions != default(GraphDimensions);
            GraphDimension = GraphDimensions;
        }

        public void SalvaImmagine(string FileNamen)
        {
            _ChartAggregateReport.SaveImage(FileNamen, ChartImageFormat.Png);
        }

        public void StampaImmagineChart()
        {
            // Records whether the top-most status was changed here, so it is changed back only in
            // that case.
            bool Manualmente = default;
            if (MyUiController._mybaktestReportUI.TopMost == true)
            {
                Manualmente = true;
                MyUiController.ChangeTopMostUIStatus();
            }

            // The landscape setting must be made before PrintPreview for the preview to use it.
            _ChartAggregateReport.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
            _ChartAggregateReport.Printing.PrintPreview();
            // Pairs the second ChangeTopMostUIStatus call with the first once PrintPreview
            // returns.
            if (Manualmente == true)
            {
                MyUiController.ChangeTopMostUIStatus();
            }
        }

        private void Button2_Click(object sender, EventArgs e)
        {
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            new MyPropertygridFormAdvanced(_ChartAggregateReport).Show();
        }

        private void Button4_Click(object sender, EventArgs e)
        {
        }

        private void Button6_Click(object sender, EventArgs e)
        {
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            // Sets both scrollbars of the first chart area to size 20, then hides Button3 and
            // Button5.
            _ChartAggregateReport.ChartAreas[0].AxisX.ScrollBar.Size = 20d;
            _ChartAggregateReport.ChartAreas[0].AxisY.ScrollBar.Size = 20d;

            Button3.Visible = false;
            Button5.Visible = false;
        }

        private void ChartAggregateReport_MouseMove(object sender, MouseEventArgs e)
        {
            // Returns without touching cursors when ChartMain exists and its AnnotazioneInCorso
            // flag is true.
            if (!(Ⴀ.ChartMain == null || !Ⴀ.ChartMain.AnnotazioneInCorso))
            {
                return;
            }

            HitTestResult testResult = _ChartAggregateReport.HitTest(e.X, e.Y);
            // Cursors follow the pointer only over an axis or a strip line.
            if (testResult.ChartElementType == ChartElementType.Axis | testResult.ChartElementType == ChartElementType.StripLines)
            {
                _ChartAggregateReport.ChartAreas[0].CursorX.IsUserEnabled = true;
                _ChartAggregateReport.ChartAreas[0].CursorY.IsUserEnabled = true;
                _ChartAggregateReport.ChartAreas[0].CursorX.SetCursorPixelPosition(e.Location, false);
                _ChartAggregateReport.ChartAreas[0].CursorY.SetCursorPixelPosition(e.Location, false);
                return;
            }

            // Elsewhere the cursor positions are set to double.MinValue and user cursors are
            // turned off.
            _ChartAggregateReport.ChartAreas[0].CursorX.Position = double.MinValue;
            _ChartAggregateReport.ChartAreas[0].CursorY.Position = double.MinValue;
            _ChartAggregateReport.ChartAreas[0].CursorX.IsUserEnabled = false;
            _ChartAggregateReport.ChartAreas[0].CursorY.IsUserEnabled = false;
        }
    }
}
