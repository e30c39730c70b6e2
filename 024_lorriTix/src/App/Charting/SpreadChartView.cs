/*
 * Plots an array of sample values against matching theoretical values, with a diagonal reference
 * line and two lines one unit above and below it, and forwards cursor and zoom activity to
 * listeners through events. PopulateSeries fills the four series and stores the theoretical range
 * in chartState and maxTheoretical. The mouse-move handler reads that range, finds the plotted
 * point nearest the cursor, feeds both values to the crosshair helper and saves the mouse pixel
 * position. The paint handler then draws the crosshair from that saved position until mouse-leave
 * resets it to -1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using zalneBex;
using lorriTix;
using beeUI;

namespace App.Charting
{

    /// <summary>
    /// Its series order is fixed: indexes 0 to 2 hold the reference lines and index 3 holds the
    /// plotted points, and the handlers below index the series by position.
    /// </summary>
    internal sealed class SpreadChartView : UserControl
    {
        /// <summary>
        /// Holds the highlight colour, the last result, the lowest theoretical value (threshold)
        /// and the mouse pixel position, kept in intervalSeconds and windowSize, where -1 means no
        /// crosshair to paint.
        /// </summary>
        private CointegrationMonitorView.ViewSettings chartState;
        private readonly CrossHairHelper crossHair;
        public bool ShowCrosshair;
        /// <summary>
        /// Last theoretical value of the current result; with chartState.threshold it bounds the
        /// reference lines.
        /// </summary>
        private double maxTheoretical;

        public Chart PriceChart;
        public DevComponents.DotNetBar.ButtonX ZoomResetButton;

        public event ctlSpreadViewComplete.TGenericChartOnMouseMove CursorMoved;

        public event ctlSpreadViewComplete.TGenericChartZoomIn ZoomRequested;

        public event ctlSpreadViewComplete.TGenericChartResetZoom ResetZoomRequested;

        public SpreadChartView()
        {
            // Both position fields start at -1 so nothing is painted before the first mouse move.
            chartState = new CointegrationMonitorView.ViewSettings
            {
                intervalSeconds = -1,
                windowSize = -1,
                highlightColor = Color.White
            };

            InitializeComponent();

            // Creating the control and reading Handle forces the native window to exist before the
            // palette and axes are set up.
            CreateControl();
            if (!IsHandleCreated)
                CreateHandle();

            var _ = Handle;

            PriceChart.ApplyPaletteColors();

            try
            {
                PriceChart.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
                PriceChart.ChartAreas[0].AxisX2.ScrollBar.Enabled = false;
                PriceChart.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
                PriceChart.ChartAreas[0].AxisY2.ScrollBar.Enabled = false;
                // If any scrollbar setting throws, crossHair stays null and the failure is only
                // logged.
                crossHair = new CrossHairHelper();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Leaves the chart unchanged when the result, either array or fewer than three samples are
        /// present; theoretical is read at every sample index, so it must be at least as long as
        /// samples.
        /// </summary>
        public void PopulateSeries(QQResult QQUpload)
        {
            try
            {
                if (QQUpload == null) return;

                if (QQUpload.samples == null) return;

                if (QQUpload.theoretical == null) return;

                if (QQUpload.samples.Length >= 3)
                {
                    var series1 = PriceChart.Series[0];
                    var series2 = PriceChart.Series[1];
                    var series3 = PriceChart.Series[2];
                    var series4 = PriceChart.Series[3];

                    if ((series1 == null) ||
                        (series4 == null))
                        return;

                    // Suspending updates on all four series avoids a redraw for each added point;
                    // each is resumed after filling.
                    series1.Points.SuspendUpdates();
                    series2.Points.SuspendUpdates();
                    series3.Points.SuspendUpdates();
                    series4.Points.SuspendUpdates();

                    series1.Points.Clear();
                    series2.Points.Clear();
                    series3.Points.Clear();
                    series4.Points.Clear();

                    var length = QQUpload.samples.Length;
                    for (var index = 0; index < length; ++index)
                    {
                        var x = QQUpload.theoretical[index];
                        var y = QQUpload.samples[index];
                        series4.Points.AddXY(x, y);
                    }
                    // The first and last theoretical values are taken as the range ends, so the
                    // array is expected in ascending order.
                    chartState.threshold = QQUpload.theoretical[0];
                    maxTheoretical = QQUpload.theoretical[length - 1];
                    chartState.result = QQUpload;

                    // Rounding outward makes the reference lines span the whole point cloud: a
                    // range of -2.3 to 2.7 gives lines from -3 to 3, so series1 runs (-3,-3) to
                    // (3,3), series2 (-3,-2) to (3,4) and series3 (-3,-4) to (3,2).
                    var lower = Math.Floor(chartState.threshold);
                    var upper = Math.Ceiling(maxTheoretical);

                    series1.Points.AddXY(lower, lower);
                    series1.Points.AddXY(upper, upper);
                    series2.Points.AddXY(lower, lower + 1.0);
                    series2.Points.AddXY(upper, upper + 1.0);
                    series3.Points.AddXY(lower, lower - 1.0);
                    series3.Points.AddXY(upper, upper - 1.0);

                    series1.Points.ResumeUpdates();
                    series2.Points.ResumeUpdates();
                    series3.Points.ResumeUpdates();
                    series4.Points.ResumeUpdates();
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// A null template is ignored; otherwise the crosshair background and the highlight colour
        /// are taken from it.
        /// </summary>
        public void ApplyTemplate(SpreadViewTemplate pTemplate)
        {
            if (pTemplate == null) return;

            if (crossHair != null)
                crossHair.BackgroundColor = pTemplate.crosshairAreaColor;

            chartState.highlightColor = pTemplate.foregroundColor;
        }

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                var position = new PointF(e.X, e.Y);

                // The cursor lines follow the mouse only when the crosshair is switched on, but
                // the nearest-point search below runs either way and uses the cursor's last X
                // position.
                if (ShowCrosshair)
                {
                    PriceChart.ChartAreas[0].CursorX.SetCursorPixelPosition(position, false);
                    PriceChart.ChartAreas[0].CursorY.SetCursorPixelPosition(position, false);
                }

                var series1 = PriceChart.Series[0];
                var series2 = PriceChart.Series[3];

                if (series1 == null || !(series2 is Series))
                    return;

                // A NaN position means the cursor is not on the chart, so nothing is reported.
                var x = PriceChart.ChartAreas[0].CursorX.Position;
                if (double.IsNaN(x)) return;

                var count = series2.Points.Count;
                var num1 = -1;
                var end = double.PositiveInfinity;
                // Linear search for the point in series 3 whose X is closest to the cursor: with
                // points at 1, 2, 4 and cursor X 2.8, index 1 wins with distance 0.8.
                for (var index = 0; index < count; ++index)
                {
                    var num2 = Math.Abs(series2.Points[index].XValue - x);
                    if (num2 < end)
                    {
                        end = num2;
                        num1 = index;
                    }
                }
                // An empty series leaves the distance infinite, so the method stops here.
                if (double.IsInfinity(end)) return;

                if (num1 < 0 || num1 >= count) return;

                // The value shown for the reference line is mapped from cursor X through the
                // theoretical range stored by PopulateSeries.
                var num3 = maxTheoretical - chartState.threshold;
                var num4 = maxTheoretical - chartState.threshold;
                var num5 = x - chartState.threshold;
                var num6 = chartState.threshold;
                var width = num3 / num4 * num5 + num6;

                var pointY = series2.Points[num1].YValues[0];

                crossHair.AddOrUpdate(series1.Name, series1.Color, width, 2);
                crossHair.AddOrUpdate(series2.Name, series2.Color, pointY, 2);

                // The pixel position is stored so OnChartPaint can place the crosshair labels.
                chartState.intervalSeconds = e.X;
                chartState.windowSize = e.Y;

                var mOnMouseMove = CursorMoved;
                mOnMouseMove?.Invoke(this, x, PriceChart.ChartAreas[0].CursorY.Position);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Draws the icon in the top-right corner on every paint, then the crosshair only when
        /// enabled, outside the designer, and after a mouse move has set a position.
        /// </summary>
        private void OnChartPaint(object sender, PaintEventArgs e)
        {
            try
            {
                var graphics = e.Graphics;
                var clipRectangle = e.ClipRectangle;
                graphics.DrawImage(lorriTix.Resources.Controls.Common.GetIcon(), new Point(clipRectangle.Right - 32, 8));

                if (!ShowCrosshair) return;

                if (DesignMode) return;

                if (chartState.intervalSeconds < 0) return;

                if (chartState.windowSize < 0) return;

                // Chart positions are percentages: ChartArea.Position is relative to the chart's
                // client size and InnerPlotPosition to the chart area, so an 800-pixel-wide chart
                // with a full-width area and an inner X of 10% gives left = 80.
                var areaWidth = (int)Math.Round(PriceChart.ChartAreas[0].Position.Width * PriceChart.ClientSize.Width / 100.0, 0);
                var areaHeight = (int)Math.Round(PriceChart.ChartAreas[0].Position.Height * PriceChart.ClientSize.Height / 100.0, 0);
                var left = (int)Math.Round(PriceChart.ChartAreas[0].InnerPlotPosition.X * areaWidth / 100.0, 0);
                var width = (int)Math.Round(PriceChart.ChartAreas[0].InnerPlotPosition.Width * areaWidth / 100.0, 0);
                var top = (int)Math.Round(PriceChart.ChartAreas[0].InnerPlotPosition.Y * areaHeight / 100.0, 0);
                var height = (int)Math.Round(PriceChart.ChartAreas[0].InnerPlotPosition.Height * areaHeight / 100.0, 0);

                var rectangle = new Rectangle(left, top, width, height);

                crossHair.Paint(e.Graphics, e.ClipRectangle, Font, ForeColor, chartState.intervalSeconds, chartState.windowSize, rectangle);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Resetting the position to -1 stops the crosshair painting, and moving both cursors one
        /// unit below the axis minimum hides them.
        /// </summary>
        private void OnChartMouseLeave(object sender, EventArgs e)
        {
            try
            {
                chartState.intervalSeconds = -1;
                chartState.windowSize = -1;

                var minX = PriceChart.ChartAreas[0].CursorX.AxisType == AxisType.Primary
                    ? PriceChart.ChartAreas[0].AxisX.Minimum
                    : PriceChart.ChartAreas[0].AxisX2.Minimum;
                var minY = PriceChart.ChartAreas[0].CursorY.AxisType == AxisType.Primary
                    ? PriceChart.ChartAreas[0].AxisY.Minimum
                    : PriceChart.ChartAreas[0].AxisY2.Minimum;

                PriceChart.ChartAreas[0].CursorX.SetCursorPosition(minX - 1.0);
                PriceChart.ChartAreas[0].CursorY.SetCursorPosition(minY - 1.0);

                var mOnMouseMove = CursorMoved;
                // NaN coordinates tell listeners the cursor has left the chart.
                mOnMouseMove?.Invoke(this, double.NaN, double.NaN);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        private void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The reset button is shown whenever an axis named here is zoomed, checked on
                // every mouse button release.
                ZoomResetButton.Visible = PriceChart.ChartAreas[0].AxisX.ScaleView.IsZoomed ||
                                          PriceChart.ChartAreas[0].AxisX2.ScaleView.IsZoomed ||
                                          PriceChart.ChartAreas[0].AxisY2.ScaleView.IsZoomed;

                if (e.Button != MouseButtons.Left) return;

                // The 32-pixel square in the top-right corner matches where OnChartPaint draws the
                // icon; a left click there opens a web page chosen by the current language.
                if (e.X >= PriceChart.ClientRectangle.Right - 32 && e.Y < 32)
                {
                    if (LanguageSettings.CurrentLanguageID != LanguageSettings.Language.Italiano)
                        System.Diagnostics.Process.Start("https://sponsor.example/");
                    else
                        System.Diagnostics.Process.Start("https://donate.example/");
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Resets the local zoom first, then tells listeners so linked views can do the same.
        /// </summary>
        private void OnResetZoomClick(object sender, EventArgs e)
        {
            try
            {
                ResetZoom();
                var mOnResetZoom = ResetZoomRequested;
                mOnResetZoom?.Invoke(this);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        private void OnAxisViewChanged(object sender, ViewEventArgs e)
        {
            try
            {
                // Only horizontal view changes are forwarded, as a start and end: a new position
                // of 2 with size 3 reports 2 to 5.
                if (e.Axis.AxisName != AxisName.X) return;

                var mOnZoomIn = ZoomRequested;
                mOnZoomIn?.Invoke(this, e.NewPosition, e.NewPosition + e.NewSize);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Reset zoom
        /// </summary>
        public void ResetZoom()
        {
            try
            {
                ZoomResetButton.Visible = false;

                Invalidate();
                Refresh();

                // ZoomReset(0) undoes every stored zoom step on the axis, not just the last one.
                PriceChart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                PriceChart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
                PriceChart.ChartAreas[0].AxisY2.ScaleView.ZoomReset(0);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Disposes the components container held in chartState, then the control itself.
            if (disposing && chartState.components != null)
                chartState.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one chart area named ChartArea1, three line series for the reference lines and a
        /// circle-marker point series for the data, adds them in the order the handlers rely on,
        /// and wires the chart's mouse, paint and view events and the reset button's click.
        /// </summary>
        private void InitializeComponent()
        {
            var chartArea = new ChartArea();
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SpreadChartView));
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            Series series4 = new Series();
            var title1 = new Title();
            var title2 = new Title();
            PriceChart = new Chart();
            ZoomResetButton = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)PriceChart).BeginInit();
            SuspendLayout();
            // chart1
            PriceChart.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            PriceChart.BackGradientStyle = GradientStyle.TopBottom;
            PriceChart.BackSecondaryColor = System.Drawing.Color.White;
            PriceChart.BorderlineColor = System.Drawing.Color.White;
            // chartArea
            chartArea.AxisX.IsLabelAutoFit = false;
            chartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            chartArea.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea.AxisX.LabelStyle.Format = "";
            chartArea.AxisX.LineColor = System.Drawing.Color.White;
            chartArea.AxisX.MajorGrid.LineColor = System.Drawing.Color.Transparent;
            chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea.AxisX.Title = "";
            chartArea.AxisX.TitleFont = new System.Drawing.Font("Arial Black", 9.75F, FontStyle.Bold);
            chartArea.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea.AxisX2.IsLabelAutoFit = false;
            chartArea.AxisX2.IsStartedFromZero = false;
            chartArea.AxisX2.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            chartArea.AxisX2.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea.AxisX2.LabelStyle.Format = "";
            chartArea.AxisX2.LineColor = System.Drawing.Color.White;
            chartArea.AxisX2.MajorGrid.LineColor = System.Drawing.Color.Transparent;
            chartArea.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisX2.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea.AxisX2.Title = "";
            chartArea.AxisX2.TitleFont = new System.Drawing.Font("Arial Black", 9.75F, FontStyle.Bold);
            chartArea.AxisX2.TitleForeColor = System.Drawing.Color.White;
            chartArea.AxisY2.IsLabelAutoFit = false;
            chartArea.AxisY2.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            chartArea.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea.AxisY2.LineColor = System.Drawing.Color.White;
            chartArea.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Transparent;
            chartArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea.AxisY2.TextOrientation = TextOrientation.Rotated270;
            chartArea.AxisY2.Title = "";
            chartArea.AxisY2.TitleFont = new System.Drawing.Font("Arial Black", 9.75F, FontStyle.Bold);
            chartArea.AxisY2.TitleForeColor = System.Drawing.Color.White;
            chartArea.BackColor = System.Drawing.Color.Transparent;
            chartArea.BackGradientStyle = GradientStyle.TopBottom;
            chartArea.BackImageAlignment = ChartImageAlignmentStyle.Center;
            chartArea.BackImageWrapMode = ChartImageWrapMode.Scaled;
            chartArea.BackSecondaryColor = System.Drawing.Color.Transparent;
            chartArea.CursorX.Interval = 0D;
            chartArea.CursorX.IsUserSelectionEnabled = true;
            chartArea.CursorX.LineColor = System.Drawing.Color.White;
            chartArea.CursorY.Interval = 0D;
            chartArea.CursorY.IsUserSelectionEnabled = true;
            chartArea.CursorY.LineColor = System.Drawing.Color.White;
            chartArea.Name = "ChartArea1";
            PriceChart.ChartAreas.Add(chartArea);
            componentResourceManager.ApplyResources(PriceChart, "chart1");
            PriceChart.Name = "chart1";
            // series1
            series1.BorderColor = System.Drawing.Color.White;
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Color = System.Drawing.Color.White;
            series1.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            series1.LabelForeColor = System.Drawing.Color.White;
            series1.Name = "Series1";
            series1.XValueType = ChartValueType.Double;
            series1.YValueType = ChartValueType.Double;
            // series2
            series2.BorderColor = System.Drawing.Color.Lime;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Line;
            series2.Color = System.Drawing.Color.Lime;
            series2.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            series2.LabelForeColor = System.Drawing.Color.White;
            series2.Name = "Series2";
            series2.XValueType = ChartValueType.Double;
            series2.YValueType = ChartValueType.Double;
            // series3
            series3.BorderColor = System.Drawing.Color.Lime;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = SeriesChartType.Line;
            series3.Color = System.Drawing.Color.Lime;
            series3.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            series3.LabelForeColor = System.Drawing.Color.White;
            series3.Name = "Series3";
            series3.XValueType = ChartValueType.Double;
            series3.YValueType = ChartValueType.Double;
            // series4
            series4.BorderColor = System.Drawing.Color.FromArgb(204, 0, 0);
            series4.BorderWidth = 4;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = SeriesChartType.Point;
            series4.Color = System.Drawing.Color.FromArgb(204, 0, 0);
            series4.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            series4.LabelForeColor = System.Drawing.Color.White;
            series4.MarkerBorderColor = System.Drawing.Color.FromArgb(204, 0, 0);
            series4.MarkerBorderWidth = 2;
            series4.MarkerColor = System.Drawing.Color.Transparent;
            series4.MarkerSize = 6;
            series4.MarkerStyle = MarkerStyle.Circle;
            series4.Name = "Series4";
            series4.XValueType = ChartValueType.Double;
            series4.YValueType = ChartValueType.Double;

            PriceChart.Series.Add(series1);
            PriceChart.Series.Add(series2);
            PriceChart.Series.Add(series3);
            PriceChart.Series.Add(series4);
            // title1
            title1.Font = new System.Drawing.Font("Arial Black", 9.75F, FontStyle.Bold);
            title1.ForeColor = System.Drawing.Color.White;
            title1.Name = "Title1";
            title1.Text = "";
            // title2
            title2.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title2.DockedToChartArea = "ChartArea1";
            title2.Docking = Docking.Bottom;
            title2.Font = new System.Drawing.Font("Trebuchet MS", 11.25F);
            title2.ForeColor = System.Drawing.Color.White;
            title2.Name = "Title2";
            title2.Text = "";

            PriceChart.Titles.Add(title1);
            PriceChart.Titles.Add(title2);
            PriceChart.AxisViewChanged += new System.EventHandler<ViewEventArgs>(this.OnAxisViewChanged);
            PriceChart.Paint += new PaintEventHandler(OnChartPaint);
            PriceChart.MouseLeave += new System.EventHandler(OnChartMouseLeave);
            PriceChart.MouseMove += new MouseEventHandler(OnChartMouseMove);
            PriceChart.MouseUp += new MouseEventHandler(OnChartMouseUp);
            // 
            // ZoomResetButton
            // 
            ZoomResetButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(ZoomResetButton, "ZoomResetButton");
            ZoomResetButton.Name = "ZoomResetButton";
            ZoomResetButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ZoomResetButton.Click += new System.EventHandler(this.OnResetZoomClick);
            // 
            // SpreadChartView
            // 
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ZoomResetButton);
            Controls.Add(PriceChart);
            Name = "SpreadView";
            ((System.ComponentModel.ISupportInitialize)PriceChart).EndInit();
            ResumeLayout(false);
        }
    }
}
