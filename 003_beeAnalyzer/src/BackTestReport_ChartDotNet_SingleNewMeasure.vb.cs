/*
 * Fills a chart with one series of dated measures and styles it, and also saves it as PNG, opens a
 * landscape print preview and handles a few form events. AssegnaGrafico_MisuraGenerica clears the
 * chart, binds the dates to the values and attaches one tag per point from the labels. It then
 * sets titles, axes, cursors and palette, and passes to SetNumberDimension and shared helpers for
 * the scale break, trademark title and template settings. SetNumberDimension switches 3D on the
 * first chart area and records the choice in _CurrentChartDimension. Printing briefly turns off
 * the report window's TopMost and restores it after the preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
    {
        public void AssegnaGrafico_MisuraGenerica(SeriesChartType ChartType, GraphDimensions GraphDimensions,
            List<DateTime> ValoriX, List<double> valoriY,
            List<string> Labels,
            string Titolo, string GrandezzaMisurata

        )
        {
            ResetChart();
            MyChartType = beeAnalyzer.ChartType.Signal_GenericMeasure;
            // ToList builds new lists, so the chart is bound to lists separate from the ones the
            // caller passed in.
            List<double> _valoriY = (from x in valoriY
                                     select x).ToList();
            List<DateTime> _valoriX = (from y in ValoriX
                                       select y).ToList();
            List<TagPerPoints> TagsXY = new List<TagPerPoints>();
            // The tag loop below reads this list by point index, so Labels must have at least as
            // many entries as there are points, or TagsXY[i] throws.
            TagsXY.AddRange((from Z in Labels
                             select new TagPerPoints(Z)).ToList());
            Chart.Titles.Add("Title1");
            Chart.Titles[0].Text = Titolo;
            Chart.Titles.Add("Title2");
            Chart.Titles[1].Text = "Misure Per Signal";
            Chart.Titles[0].Font = new Font("Microsoft Sans Serif", 12.75f, FontStyle.Bold);
            // Updates stay suspended while points are bound and tagged, and resume once every tag
            // is set.
            Chart.Series[0].Points.SuspendUpdates();
            Chart.Series[0].ChartType = ChartType;
            Chart.Series[0].Points.DataBindXY(_valoriX, _valoriY);
            // #VALX formats each point's date and #VALY{N2} shows its value with two decimals; the
            // measured quantity is added as a third line.
            Chart.Series[0].ToolTip = "X= #VALX{d MMMM yyyy HH:mm}" + "\n" + "Misure/Signals = #VALY{N2}" + "\n" + GrandezzaMisurata;
            Chart.Series[0].MarkerStyle = MarkerStyle.Circle;
            Chart.Series[0].Color = Color.DarkBlue;
            // Point labels show only for small series, e.g. 15 points show labels while 16 hide
            // them.
            if (Chart.Series[0].Points.Count > 15)
                Chart.Series[0].IsValueShownAsLabel = false;
            else
                Chart.Series[0].IsValueShownAsLabel = true;

            int i, loopTo;

            // The point count is the number of X/Y pairs bound above.
            loopTo = Chart.Series[0].Points.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                Chart.Series[0].Points[i].Tag = TagsXY[i];
            }

            Chart.Series[0].Points.ResumeUpdates();
            Chart.ChartAreas[0].AxisX.Title = "Measures " + GrandezzaMisurata;
            Chart.Legends[0].Title = "Measure by Date";
            Chart.Palette = ChartColorPalette.SemiTransparent;
            // Perspective and lighting take effect only when SetNumberDimension turns 3D on.
            ChartArea3DStyle style3D = Chart.ChartAreas[0].Area3DStyle;
            style3D.Perspective = 0;
            style3D.LightStyle = LightStyle.Realistic;
            // An interval of 0 lets the axis choose its own steps, and VariableCount adapts the
            // number of labels to the axis size.
            Chart.ChartAreas[0].AxisX.Interval = 0d;
            Chart.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            Chart.ChartAreas[0].AxisY.Title = GrandezzaMisurata;
            Chart.ChartAreas[0].AxisY.Interval = 0d;
            Chart.ChartAreas[0].AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
            Chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            Chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            // The X cursor steps automatically for dates and the Y cursor steps by number, and
            // both let the user drag to select a range.
            Chart.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            Chart.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            Chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            Chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
            SupportoGrafici.SetScaleBreak(Chart);
            // The UI switch is then set to the same dimension, so the control matches the chart.
            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
            Tools.Chart_Insert_TradeMarkTitle(Chart, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true,
                    MyStrategyPerformanceReport.SettingsSymbolName, 32);
            Tools.Chart_Refresh(Chart);
            // The report template's single-signal chart settings are applied after the refresh,
            // and Update then redraws.
            Tools.Chart_Settings(Chart, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);
            Chart.Update();
        }

        public void SetNumberDimension(GraphDimensions GraphDimensions)
        {
            // Any value other than _2D or _3D leaves Enable3D unchanged, but it is still recorded
            // below.
            switch (GraphDimensions)
            {
                case GraphDimensions._2D:
                    {
                        Chart.ChartAreas[0].Area3DStyle.Enable3D = false;
                        break;
                    }

                case GraphDimensions._3D:
                    {
                        Chart.ChartAreas[0].Area3DStyle.Enable3D = true;
                        break;
                    }
            }

            _CurrentChartDimension = GraphDimensions;
        }

        public void SalvaImmagine(string FileNamen)
        {
            // Writes the chart as it is currently drawn to the given path in PNG format.
            Chart.SaveImage(FileNamen, ChartImageFormat.Png);
        }


        public void StampaImmagineChart()
        {
            // Notes whether the report window was TopMost, so the same state can be set again
            // after the preview returns.
            bool TopMostFulltratto;
            TopMostFulltratto = false;
            if (MyUiController._mybaktestReportUI.TopMost)
            {
                TopMostFulltratto = true;
                MyUiController.ChangeTopMostUIStatus();
            }

            // Landscape is set on the chart's own PrintDocument before the preview opens.
            Chart.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
            Chart.Printing.PrintPreview();
            if (TopMostFulltratto)
                MyUiController.ChangeTopMostUIStatus();
        }

        private void Form1_MouseDown(object sender, EventArgs e)
        {
        }

        private void Form1_MouseUp(object sender, EventArgs e)
        {
            // Each mouse-up opens a new property grid window bound to this chart.
            new MyPropertygridFormAdvanced(Chart).Show();
        }

        private void Form1_SizeChanged(object sender, EventArgs e)
        {
        }

        private void LookChartsForm_Click(object sender, EventArgs e)
        {
        }

        private void LookChartsForm_Scroll(object sender, EventArgs e)
        {
            // Scrolling widens both axis scrollbars to 20 and hides panel1 and panel2.
            Chart.ChartAreas[0].AxisX.ScrollBar.Size = 20d;
            Chart.ChartAreas[0].AxisY.ScrollBar.Size = 20d;
            panel1.Visible = false;
            panel2.Visible = false;
        }
    }
}
