// The lag chart ChartControl that ctlSpreadViewComplete creates twice (overviewChart for the PACF,
// talnotixView for the TALNOTIX values) and that no file holds (only its lookup table is in the tree). Only the members the view calls:
// the values as columns per lag, the axis range and the confidence levels as strip lines (DrawStripLines' arguments), titles, colours,
// handlers, zoom and cursor as its sibling SpreadChartView2 does them; designer in its plainest form.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using lorriTix;
using zalneBex;

namespace App.Charting
{
    internal partial class ChartControl : UserControl
    {
        public delegate void CursorMovedEventHandler(object sender, double x);

        public Chart PriceChart;
        public DevComponents.DotNetBar.ButtonX ResetZoomButton;
        public bool ShowCrosshair;
        public bool IsAltLayout;
        private CursorMovedEventHandler cursorMovedHandler;
        private ctlSpreadViewComplete.TGenericChartZoomIn zoomInHandler;
        private ctlSpreadViewComplete.TGenericChartResetZoom resetZoomHandler;

        public ChartControl()
        {
            InitializeComponent();
        }

        public void SubscribeCursorMoved(CursorMovedEventHandler value)
        {
            cursorMovedHandler = (CursorMovedEventHandler)Delegate.Combine(cursorMovedHandler, value);
        }

        public void SubscribeZoomIn(ctlSpreadViewComplete.TGenericChartZoomIn value)
        {
            zoomInHandler = (ctlSpreadViewComplete.TGenericChartZoomIn)Delegate.Combine(zoomInHandler, value);
        }

        public void SubscribeResetZoom(ctlSpreadViewComplete.TGenericChartResetZoom value)
        {
            resetZoomHandler = (ctlSpreadViewComplete.TGenericChartResetZoom)Delegate.Combine(resetZoomHandler, value);
        }

        public void SetTitleText(string text)
        {
            if (PriceChart.Titles.Count == 0)
                PriceChart.Titles.Add(new Title());
            PriceChart.Titles[0].Text = text;
        }

        public void SetAxisLabel(string text)
        {
            EnsureSeries();
            PriceChart.ChartAreas[0].AxisY.Title = text;
        }

        public void SetSeriesColor(Color color)
        {
            EnsureSeries();
            PriceChart.Series[0].Color = color;
        }

        // The sibling charts' ApplyTemplate (SpreadChartView, SpreadChartView2, SpreadChartControl..3) colour their
        // crosshair helper and their readout's marker from the template; this control has neither, so it takes nothing.
        public void ApplyTemplateColors(SpreadViewTemplate template)
        {
        }

        // The values as columns at lags 1..n, the Y axis held to [min, max] when given, and the 90%/95% confidence levels (NaN: none)
        // as strip lines on both sides of zero.
        public void DrawStripLines(double[] values, double min, double max, double confidence90, double confidence95, bool clear, SpreadViewTemplate template)
        {
            try
            {
                if (values == null)
                    return;
                EnsureSeries();
                Series series = PriceChart.Series[0];
                if (clear)
                    series.Points.Clear();
                for (int i = 0; i < values.Length; i++)
                    series.Points.AddXY(i + 1, values[i]);
                Axis axisY = PriceChart.ChartAreas[0].AxisY;
                if (!double.IsNaN(min))
                    axisY.Minimum = min;
                if (!double.IsNaN(max))
                    axisY.Maximum = max;
                axisY.StripLines.Clear();
                foreach (double level in new[] { confidence90, confidence95 })
                {
                    if (double.IsNaN(level))
                        continue;
                    axisY.StripLines.Add(new StripLine { IntervalOffset = level, BorderWidth = 1 });
                    axisY.StripLines.Add(new StripLine { IntervalOffset = -level, BorderWidth = 1 });
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public void SetCursorXPosition(double position)
        {
            if (!ShowCrosshair || PriceChart.ChartAreas.Count == 0)
                return;
            PriceChart.ChartAreas[0].CursorX.SetCursorPosition(position);
        }

        public void ZoomToRange(double start, double end)
        {
            if (start >= end || PriceChart.ChartAreas.Count == 0)
                return;
            PriceChart.ChartAreas[0].AxisX.ScaleView.Zoom(start, end);
            ResetZoomButton.Visible = true;
        }

        public void ResetZoom()
        {
            ResetZoomButton.Visible = false;
            if (PriceChart.ChartAreas.Count == 0)
                return;
            PriceChart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            PriceChart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
        }

        private void EnsureSeries()
        {
            if (PriceChart.ChartAreas.Count == 0)
                PriceChart.ChartAreas.Add(new ChartArea());
            if (PriceChart.Series.Count == 0)
                PriceChart.Series.Add(new Series { ChartType = SeriesChartType.Column });
        }

        private void ResetZoomButton_Click(object sender, EventArgs e)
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
            ResetZoomButton = new DevComponents.DotNetBar.ButtonX();
            PriceChart.Dock = DockStyle.Fill;
            PriceChart.Name = nameof(PriceChart);
            ResetZoomButton.Name = nameof(ResetZoomButton);
            ResetZoomButton.Click += ResetZoomButton_Click;
            PriceChart.AxisViewChanged += PriceChart_AxisViewChanged;
            Controls.Add(ResetZoomButton);
            Controls.Add(PriceChart);
            Name = nameof(ChartControl);
        }
    }
}
