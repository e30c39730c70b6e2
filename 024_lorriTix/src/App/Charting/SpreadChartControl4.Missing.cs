// The z-score chart SpreadChartControl4 that ctlSpreadViewComplete (mainChart), ctlSpreadViewStategy
// (Chart0..2), ctlSpreadViewTechnical (configTable) and ctlSpreadViewAssetsZScore (layout.Primary) create and that no file holds. Only the
// members they call, written as its sibling SpreadChartView2 does the same work (handlers, zoom, cursor, plotting the newest bars);
// designer in its plainest form.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using lorriTix;
using zalneBex;

namespace App.Charting
{
    internal sealed partial class SpreadChartControl4 : UserControl
    {
        public Chart PriceChart;
        public DevComponents.DotNetBar.ButtonX ResetButton;
        public bool IsCursorEnabled;
        private ctlSpreadViewComplete.TGenericChartOnMouseMove mouseMoveHandler;
        private ctlSpreadViewComplete.TGenericChartZoomIn zoomInHandler;
        private ctlSpreadViewComplete.TGenericChartResetZoom resetZoomHandler;

        public SpreadChartControl4()
        {
            InitializeComponent();
        }

        public void AddMouseMoveHandler(ctlSpreadViewComplete.TGenericChartOnMouseMove value)
        {
            mouseMoveHandler = (ctlSpreadViewComplete.TGenericChartOnMouseMove)Delegate.Combine(mouseMoveHandler, value);
        }

        public void AddZoomInHandler(ctlSpreadViewComplete.TGenericChartZoomIn value)
        {
            zoomInHandler = (ctlSpreadViewComplete.TGenericChartZoomIn)Delegate.Combine(zoomInHandler, value);
        }

        public void AddResetZoomHandler(ctlSpreadViewComplete.TGenericChartResetZoom value)
        {
            resetZoomHandler = (ctlSpreadViewComplete.TGenericChartResetZoom)Delegate.Combine(resetZoomHandler, value);
        }

        public void SetTitleTextAndColor(string text, Color color)
        {
            if (PriceChart.Titles.Count == 0)
                PriceChart.Titles.Add(new Title());
            PriceChart.Titles[0].Text = text;
            PriceChart.Titles[0].ForeColor = color;
        }

        // The sibling charts' ApplyTemplate (SpreadChartView, SpreadChartView2, SpreadChartControl..3) colour their
        // crosshair helper and their readout's marker from the template; this control has neither, so it takes nothing.
        public void ApplyTemplate(SpreadViewTemplate template)
        {
        }

        // The newest histLength values against the tail of the dates, as SpreadChartView2.PlotData.
        public void PlotPairSeries(CointegrationPair pair, double[] values, DateTime[] dates, int histLength, bool showMarkers)
        {
            try
            {
                if (values == null || dates == null || values.Length > dates.Length)
                    return;
                if (PriceChart.ChartAreas.Count == 0)
                    PriceChart.ChartAreas.Add(new ChartArea());
                if (PriceChart.Series.Count == 0)
                    PriceChart.Series.Add(new Series());
                Series series = PriceChart.Series[0];
                series.Points.Clear();
                int num = Math.Min(values.Length, histLength);
                int num2 = values.Length - num;
                int num3 = dates.Length - num;
                for (int i = 0; i < num; i++)
                    series.Points.AddXY(dates[i + num3], values[i + num2]);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public void MoveCursorX(double position)
        {
            if (!IsCursorEnabled || PriceChart.ChartAreas.Count == 0)
                return;
            PriceChart.ChartAreas[0].CursorX.SetCursorPosition(position);
        }

        public void ZoomToRange(double start, double end)
        {
            if (start >= end || PriceChart.ChartAreas.Count == 0)
                return;
            PriceChart.ChartAreas[0].AxisX.ScaleView.Zoom(start, end);
            ResetButton.Visible = true;
        }

        public void ResetZoom()
        {
            ResetButton.Visible = false;
            if (PriceChart.ChartAreas.Count == 0)
                return;
            PriceChart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            PriceChart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            ResetZoom();
            resetZoomHandler?.Invoke(this);
        }

        // Only the X axis view is forwarded, as a start and end range (as SpreadChartView2).
        private void PriceChart_AxisViewChanged(object sender, ViewEventArgs e)
        {
            if (e.Axis.AxisName != AxisName.X)
                return;
            zoomInHandler?.Invoke(this, e.NewPosition, e.NewPosition + e.NewSize);
        }

        private void InitializeComponent()
        {
            PriceChart = new Chart();
            ResetButton = new DevComponents.DotNetBar.ButtonX();
            PriceChart.Dock = DockStyle.Fill;
            PriceChart.Name = nameof(PriceChart);
            ResetButton.Name = nameof(ResetButton);
            ResetButton.Click += ResetButton_Click;
            PriceChart.AxisViewChanged += PriceChart_AxisViewChanged;
            Controls.Add(ResetButton);
            Controls.Add(PriceChart);
            Name = nameof(SpreadChartControl4);
        }
    }
}
