// Written for this build from the callers in the other ChartStyleHelper pieces (the generator preview control);
// none of these members is in the source. The trailing key arguments of the wrappers are obfuscation and are ignored.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;

namespace ForwardTestUi
{
    internal sealed partial class ChartStyleHelper
    {
        /// <summary>Raised with the date the user double-clicked on the curve.</summary>
        public delegate void DateSelectedHandler(DateTime date);


        /// <summary>The expiry and sort-key selectors the expiry callouts use.</summary>
        private sealed class DelegateCache
        {
            internal static readonly DelegateCache Instance = new DelegateCache();

            internal DateTime ResolveNearExpiry(OptionChainTradingClassExpirySelection selection) => selection.Expiry.Date;

            internal DateTime ResolveNextExpiry(OptionChainTradingClassExpirySelection selection) => selection.Expiry.Date;

            internal DateTime ResolveFarExpiry(OptionChainTradingClassExpirySelection selection) => selection.Expiry.Date;

            internal DateTime ResolveLastExpiry(OptionChainTradingClassExpirySelection selection) => selection.Expiry.Date;

            internal DateTime ReturnDate(DateTime date) => date;

            internal DateTime NormalizeDate(DateTime date) => date;

            internal DateTime ReturnInput(DateTime date) => date;

            internal DateTime ReturnSource(DateTime date) => date;
        }

        // The embedded assembly table is not in the source.
        private static object ResolveEmbeddedAssembly(object anchor, string resourceId, ResolveEventArgs args, long key1, int key2, int key3, int key4, object state) => null;

        private static double GetStripLineOffset<T0>(T0 strip, int key1, char key2) where T0 : StripLine => strip.IntervalOffset;

        private static SeriesCollection GetChartSeries<T0>(T0 chart, char key1, int key2) where T0 : Chart => chart.Series;

        private static StripLinesCollection GetAxisStripLines<T0>(T0 axis, int key1, int key2) where T0 : Axis => axis.StripLines;

        private static void SetTitleText<T0, T1>(T1 title, T0 text, char key1, int key2) where T0 : class where T1 : Title => title.Text = text as string;

        private static DialogResult ShowCommonDialog<T0>(T0 dialog, int key1, char key2) where T0 : CommonDialog => dialog.ShowDialog();

        private static void SetPrintDocument<T0, T1>(T0 dialog, T1 document, int key1, int key2) where T1 : PrintDocument => (dialog as PrintDialog).Document = document;

        private static void SetDialogFileName<T0, T1>(T0 dialog, T1 fileName, int key1, char key2) where T0 : FileDialog where T1 : class => dialog.FileName = fileName as string;

        private static DateTime GetCurrentTime(char key1, char key2) => DateTime.Now;

        /// <summary>
        /// Builds the chart the constructor expects: one area whose X axis holds two strip lines (the
        /// secondary marker and the analysis date marker), series 0 the Bollinger band range and
        /// series 1 the price, two titles (the second one shown while a curve is generated), the
        /// save dialog and the panel that hosts the chart.
        /// </summary>
        private void InitializeChart()
        {
            this._components = new System.ComponentModel.Container();
            this.chart = new Chart();
            this._panel = new DevComponents.DotNetBar.PanelEx();
            this.previewModel.SaveDialog = new SaveFileDialog();
            this.previewModel.SaveDialog.DefaultExt = "png";
            ChartArea area = new ChartArea("ChartArea1");
            area.AxisX.IsMarginVisible = false;
            area.AxisX.LabelStyle.Format = "d";
            area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            area.AxisY.IsStartedFromZero = false;
            area.AxisX.StripLines.Add(new StripLine { BorderColor = Color.White, BorderDashStyle = ChartDashStyle.Dash });
            area.AxisX.StripLines.Add(new StripLine { BorderColor = Color.White, BorderDashStyle = ChartDashStyle.Dash, BorderWidth = 2 });
            this.chart.ChartAreas.Add(area);
            Series band = new Series { ChartArea = area.Name, ChartType = SeriesChartType.Range, YValuesPerPoint = 2, XValueType = ChartValueType.DateTime, Color = Color.FromArgb(64, Color.Gray) };
            Series price = new Series { ChartArea = area.Name, ChartType = SeriesChartType.Line, BorderWidth = 2, XValueType = ChartValueType.DateTime };
            this.chart.Series.Add(band);
            this.chart.Series.Add(price);
            this.chart.Titles.Add(new Title { Docking = Docking.Bottom, Alignment = ContentAlignment.BottomLeft });
            this.chart.Titles.Add(new Title { Visible = false });
            this.chart.Dock = DockStyle.Fill;
            this.chart.MouseDoubleClick += new MouseEventHandler(this.RaiseDateSelected);
            this._panel.Dock = DockStyle.Fill;
            this._panel.Controls.Add(this.chart);
            this.Controls.Add(this._panel);
            this.DoubleBuffered = true;
            this.Size = new Size(900, 500);
        }

        /// <summary>
        /// One wheel notch moves each end of the X axis by one unit: forward zooms in, backward
        /// zooms out until the axis is back on automatic scaling.
        /// </summary>
        private void OnChartMouseWheel(object sender, MouseEventArgs e)
        {
            Axis axis = this.chart.ChartAreas[0].AxisX;
            double step = e.Delta / 120d;
            if (double.IsNaN(axis.Minimum) || double.IsNaN(axis.Maximum))
            {
                if (step < 0d || this.priceSeries.Points.Count < 2)
                {
                    return;
                }
                axis.Minimum = this.priceSeries.Points[0].XValue;
                axis.Maximum = this.priceSeries.Points[this.priceSeries.Points.Count - 1].XValue;
            }
            double minimum = axis.Minimum + step;
            double maximum = axis.Maximum - step;
            if (maximum - minimum < 1d)
            {
                return;
            }
            if (step < 0d && this.priceSeries.Points.Count > 0 && (minimum < this.priceSeries.Points[0].XValue || maximum > this.priceSeries.Points[this.priceSeries.Points.Count - 1].XValue))
            {
                this.ResetZoom();
                return;
            }
            axis.Minimum = minimum;
            axis.Maximum = maximum;
        }

        /// <summary>Colours the chart from the current metro canvas and the preview line colour.</summary>
        private void ApplyChartColors()
        {
            Color canvas = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            Color text = canvas.R > 127 ? Color.Black : Color.White;
            this.chart.BackColor = canvas;
            this.chart.ChartAreas[0].BackColor = canvas;
            foreach (Axis axis in this.chart.ChartAreas[0].Axes)
            {
                axis.LineColor = text;
                axis.LabelStyle.ForeColor = text;
                axis.MajorGrid.LineColor = canvas.R > 127 ? Color.LightGray : Color.DimGray;
            }
            foreach (Title title in this.chart.Titles)
            {
                title.ForeColor = text;
            }
            this.priceSeries.Color = this.previewModel.LineColor;
        }
    }
}
