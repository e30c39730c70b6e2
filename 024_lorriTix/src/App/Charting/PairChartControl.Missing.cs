// The RSI chart PairChartControl that ctlSpreadViewComplete creates (statisticalPanel.pairChart) and
// that no file holds (only its decoder and menu holder are in the tree). Only the members the view calls, written as its sibling
// SpreadChartView2 does the same work (handlers, zoom, cursor, plotting the newest bars, the two reference levels as strip lines);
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
    internal sealed partial class PairChartControl : UserControl
    {
        public Chart PriceChart;
        public DevComponents.DotNetBar.ButtonX ResetButton;
        public bool IsCrossHairActive;
        private ctlSpreadViewComplete.TGenericChartOnMouseMove mouseMoveHandler;
        private ctlSpreadViewComplete.TGenericChartZoomIn zoomInHandler;
        private ctlSpreadViewComplete.TGenericChartResetZoom resetZoomHandler;

        public PairChartControl()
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

        public void SetTitleText(string text)
        {
            if (PriceChart.Titles.Count == 0)
                PriceChart.Titles.Add(new Title());
            PriceChart.Titles[0].Text = text;
        }

        // The sibling charts' ApplyTemplate (SpreadChartView, SpreadChartView2, SpreadChartControl..3) colour their
        // crosshair helper and their readout's marker from the template; this control has neither, so it takes nothing.
        public void ApplyTemplate(SpreadViewTemplate template)
        {
        }

        // The newest histLength values against the tail of the dates, as SpreadChartView2.PlotData, with the lower and upper
        // reference levels as strip lines.
        public void PlotSeries(double[] values, DateTime[] dates, double lowerLevel, double upperLevel, int histLength, bool showMarkers)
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
                Axis axisY = PriceChart.ChartAreas[0].AxisY;
                axisY.StripLines.Clear();
                axisY.StripLines.Add(new StripLine { IntervalOffset = lowerLevel, BorderWidth = 1 });
                axisY.StripLines.Add(new StripLine { IntervalOffset = upperLevel, BorderWidth = 1 });
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public void MoveCursorX(double position)
        {
            if (!IsCrossHairActive || PriceChart.ChartAreas.Count == 0)
                return;
            PriceChart.ChartAreas[0].CursorX.SetCursorPosition(position);
        }

        public void ZoomTo(double start, double end)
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
            Name = nameof(PairChartControl);
        }
    }
}
