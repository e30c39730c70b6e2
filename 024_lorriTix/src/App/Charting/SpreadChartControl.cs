/*
 * Wraps a single-series line chart of spread values against dates, draws a crosshair readout and a
 * last-value marker over it, and forwards cursor and zoom activity to listeners through events.
 * Callers load data with AddSeriesPoints, which replaces the series and pads its right edge with
 * empty points. The mouse handlers read the point under the cursor and store the pixel position in
 * viewState, and the Paint handler uses that position to draw the crosshair. ZoomTo and ResetZoom
 * let outside code drive the zoom, while a user X-axis zoom raises ZoomIn and the reset button
 * raises ZoomReset.
 */
using calneVo;
using zalneBex;
using lorriTix;
using beeUI;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.Charting
{
    internal sealed class SpreadChartControl : UserControl
    {
        /// <summary>
        /// Created in the constructor after the scroll bars are turned off; MouseMove fills it with
        /// a date row and a value row, and Paint draws it.
        /// </summary>
        readonly CrossHairHelper crossHair;
        /// <summary>
        /// Gates cursor tracking: when false, MouseMove does nothing, Paint skips the crosshair and
        /// SetCursorX parks the cursor out of view.
        /// </summary>
        public bool IsMarkerVisible;
        /// <summary>
        /// Set by AddSeriesPoints; it picks the general date-time format "g" or the short date "d"
        /// for the crosshair date row.
        /// </summary>
        bool isIntraday;
        public event ctlSpreadViewComplete.TGenericChartOnMouseMove CursorMoved;
        public event ctlSpreadViewComplete.TGenericChartZoomIn ZoomIn;
        public event ctlSpreadViewComplete.TGenericChartResetZoom ZoomReset;
        public Chart MainChart;
        public DevComponents.DotNetBar.ButtonX ResetZoomButton;
        /// <summary>
        /// Holds the last mouse pixel position (-1 means none), the crosshair label color, the
        /// last-value marker and a resource released in Dispose.
        /// </summary>
        private PairSpreadForm.ViewState viewState;

        public SpreadChartControl()
        {
            // With -1 in place, Paint draws no crosshair until a MouseMove stores a real position.
            viewState.MouseX = -1;
            viewState.MouseY = -1;
            viewState.LabelColor = ZScoreBacktestResult.GetColor('\u0082', 178);
            InitializeComponent();
            // Creating the control and reading Handle makes sure the window handle exists before
            // InitializeChart configures the chart.
            CreateControl();
            if (!IsHandleCreated)
                CreateHandle();
            var h = Handle; // forza il creatore dell'handle della finestra.
            lorriTix.Resources.Controls.ctlSpreadViewControl.InitializeChart(MainChart, 485, 504);
            try
            {
                // With the scroll bars off, a zoomed view is undone only through the reset button
                // or ResetZoom.
                MainChart.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
                MainChart.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
                MainChart.ChartAreas[0].AxisY2.ScrollBar.Enabled = false;
                crossHair = new CrossHairHelper();
                viewState.ValueMarker = new LastValueMarker(
                    MainChart.ChartAreas[0],
                    MainChart.Series[0],
                    ""
                    );

            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the control is still created if setup
                // stops part-way.
                Logger.Overspread.Error(ex);
            }
        }
        /// <summary>
        /// Appends a NaN point flagged as empty with a blank axis label, so the indexed X axis
        /// gains a slot that shows no line and no label. A null series is ignored.
        /// </summary>
        private static void AddEmptyPoint(DateTime date, Series series)
        {
            if (series == null)
                return;
            int index = series.Points.AddXY(date, double.NaN);
            if (index >= 0)
            {
                var point = series.Points[index];
                if (point is DataPoint)
                {
                    point.IsEmpty = true;
                    ((DataPoint)point).AxisLabel = string.Empty;
                }
            }
        }
        /// <summary>
        /// Only first, second and dates are checked against values' length; if any array is null or
        /// the lengths differ, the call returns and the previous data stays on the chart. At most
        /// maxPoints of the newest entries are plotted.
        /// </summary>
        public void AddSeriesPoints(double[] first, double[] second, double[] values, DateTime[] dates, double stripOffset, int maxPoints, bool intraday)
        {
            try
            {
                if (first == null)
                    return;
                if (second == null)
                    return;
                if (values == null)
                    return;
                if (dates == null)
                    return;
                if (first.Length != second.Length)
                    return;
                if (first.Length != values.Length)
                    return;
                if (first.Length != dates.Length)
                    return;
                isIntraday = intraday;
                Series series = MainChart.Series[0];
                if (series == null)
                    return;
                // Updates are suspended so the clear and every add lead to a single redraw at
                // ResumeUpdates.
                series.Points.SuspendUpdates();
                series.Points.Clear();
                // Keeps the tail of the arrays: with 500 entries and maxPoints 200, count is 200
                // and offset 300, so indices 300 to 499 are plotted.
                int count = Math.Min(first.Length, maxPoints);
                int offset = first.Length - count;
                DateTime minDate = DateTime.MaxValue;
                DateTime maxDate = DateTime.MinValue;
                for (int i = 0; i < count; i++)
                {
                    double value = values[i + offset];
                    DateTime date = dates[i + offset];
                    series.Points.AddXY(date, value);
                    if (date > maxDate)
                        maxDate = date;
                    if (date < minDate)
                        minDate = date;
                }
                // About 5% padding, at least one point: count 200 gives 10, count 30 gives
                // round(1.5) = 2, and count 10 gives round(0.5) = 0, which is raised to 1.
                int emptyCount = Math.Max((int)Math.Round(count * 5 / 100d), 1);
                double step = 1d;
                // The step is the mean span per point: 200 points covering 100 days give 0.5 day.
                // With no points the step stays 1 day, which avoids dividing by zero.
                if (count > 0)
                    step = (maxDate - minDate).TotalDays / count;
                // Padding dates start one step after the last real date and go on in equal steps.
                DateTime next = maxDate.AddDays(step);
                for (int i = 0; i < emptyCount; i++)
                {
                    AddEmptyPoint(next, series);
                    next = next.AddDays(step);
                }
                series.Points.ResumeUpdates();
                // StripLines[0] on AxisY2 is the strip line added in InitializeComponent; the
                // offset places it on the secondary Y axis, which the series uses.
                MainChart.ChartAreas[0].AxisY2.StripLines[0].IntervalOffset = stripOffset;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        /// <summary>
        /// Mirrors a cursor position coming from elsewhere. A valid position is applied only while
        /// the marker is visible; in every other case, including NaN, the cursor is moved one unit
        /// below the axis minimum, outside the plot.
        /// </summary>
        public void SetCursorX(double position)
        {
            try
            {
                if (IsMarkerVisible && !double.IsNaN(position))
                {
                    MainChart.ChartAreas[0].CursorX.SetCursorPosition(position);
                    return;
                }
                double minimum;
                if (MainChart.ChartAreas[0].CursorX.AxisType == AxisType.Primary)
                {
                    minimum = MainChart.ChartAreas[0].AxisX.Minimum;
                }
                else
                {
                    minimum = MainChart.ChartAreas[0].AxisY.Minimum;
                }
                MainChart.ChartAreas[0].CursorX.SetCursorPosition(minimum - 1);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        /// <summary>
        /// A null template is ignored; otherwise it sets the crosshair area color and the color of
        /// the date row.
        /// </summary>
        public void ApplyTemplate(SpreadViewTemplate template)
        {
            if (template == null)
                return;
            if (crossHair != null)
                crossHair.crosshairAreaColor = template.crosshairAreaColor;
            viewState.LabelColor = template.foregroundColor;
        }
        /// <summary>
        /// Because the series is X-indexed, cursor positions on the X axis are 1-based point
        /// numbers, so a cursor X of 37.6 rounds to index 37. Indices outside the series, padding
        /// excluded, return before the crosshair or CursorMoved is touched.
        /// </summary>
        private void MainChart_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                PointF position = new PointF(e.X, e.Y);
                if (!IsMarkerVisible)
                    return;
                MainChart.ChartAreas[0].CursorX.SetCursorPixelPosition(position, true);
                MainChart.ChartAreas[0].CursorY.SetCursorPixelPosition(position, false);
                Series series = MainChart.Series[0];
                if (series == null)
                    return;
                double cursorX = MainChart.ChartAreas[0].CursorX.Position;
                if (double.IsNaN(cursorX))
                    return;
                int count = series.Points.Count;
                int index = (int)Math.Round(cursorX - 1d);
                if (index < 0)
                    return;
                if (index >= count)
                    return;
                // X values of DateTime points are stored as OLE automation dates, so FromOADate
                // turns them back into dates.
                DateTime date = DateTime.FromOADate(series.Points[index].XValue);
                double value = series.Points[index].YValues[0];
                if (isIntraday)
                {
                    crossHair.AddOrUpdate(lorriTix.Resources.Controls.Common.GetDescription(), viewState.LabelColor, date.ToString("g"));
                }
                else
                {
                    crossHair.AddOrUpdate(lorriTix.Resources.Controls.Common.GetText(), viewState.LabelColor, date.ToString("d"));
                }
                crossHair.AddOrUpdate(series.Name, series.Color, value, 2);
                // Stored only after a point was found, so Paint draws the crosshair at the last
                // position that matched data.
                viewState.MouseX = e.X;
                viewState.MouseY = e.Y;
                // Copying the delegate to a local first keeps an unsubscribe between the check and
                // the call from leaving a null.
                ctlSpreadViewComplete.TGenericChartOnMouseMove handler = CursorMoved;
                if (handler == null)
                    return;
                handler(this, cursorX, MainChart.ChartAreas[0].CursorY.Position);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Chart positions are percentages: the area is placed relative to the chart client size
        /// and the inner plot relative to the area. With a width of 980, an area X of 2% gives
        /// 19.6, rounded to 20, and an area width of 96% gives 941. An inner X of 5% of 941 then
        /// gives 47. The plot rectangle is relative to the area, so areaX is passed to the marker
        /// separately.
        /// </summary>
        private void MainChart_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                Bitmap logo = lorriTix.Resources.Controls.Common.GetIcon();
                Rectangle clip = e.ClipRectangle;
                graphics.DrawImage(logo, new Point(clip.Right - 32, 8));
                // In the designer only the logo is drawn.
                if (DesignMode)
                    return;
                ChartArea area = MainChart.ChartAreas[0];
                Size clientSize = MainChart.ClientSize;
                int areaX = (int)Math.Round(area.Position.X * clientSize.Width / 100d, 0);
                int areaWidth = (int)Math.Round(area.Position.Width * clientSize.Width / 100d, 0);
                int areaHeight = (int)Math.Round(area.Position.Height * clientSize.Height / 100d, 0);
                int plotX = (int)Math.Round(area.InnerPlotPosition.X * areaWidth / 100d, 0);
                int plotWidth = (int)Math.Round(area.InnerPlotPosition.Width * areaWidth / 100d, 0);
                int plotY = (int)Math.Round(area.InnerPlotPosition.Y * areaHeight / 100d, 0);
                int plotHeight = (int)Math.Round(area.InnerPlotPosition.Height * areaHeight / 100d, 0);
                Rectangle plotArea = new Rectangle(plotX, plotY, plotWidth, plotHeight);
                viewState.ValueMarker.Paint(e.Graphics, Font, plotArea, areaX);
                if (!IsMarkerVisible)
                    return;
                // A negative position means no mouse move has been stored yet, or MouseLeave has
                // cleared it.
                if (viewState.MouseX < 0)
                    return;
                if (viewState.MouseY < 0)
                    return;
                crossHair.Paint(e.Graphics, e.ClipRectangle, Font, ForeColor, viewState.MouseX, viewState.MouseY, plotArea);
            }

            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        /// <summary>
        /// Clears the stored position, parks both cursors one unit below their axis minimums, and
        /// sends NaN, NaN so listeners can hide their own cursors; SetCursorX treats NaN as a
        /// request to park.
        /// </summary>
        private void MainChart_MouseLeave(object sender, EventArgs e) // Tipo mouse out...
        {
            try
            {
                viewState.MouseX = -1;
                viewState.MouseY = -1;
                double x;
                if (MainChart.ChartAreas[0].CursorX.AxisType == AxisType.Primary)
                {
                    x = MainChart.ChartAreas[0].AxisX.Minimum;
                }
                else
                {
                    x = MainChart.ChartAreas[0].AxisY.Minimum;
                }

                double y;
                if (MainChart.ChartAreas[0].CursorY.AxisType == AxisType.Primary)
                {
                    y = MainChart.ChartAreas[0].AxisY.Minimum;
                }
                else
                {
                    y = MainChart.ChartAreas[0].AxisY2.Minimum;
                }

                MainChart.ChartAreas[0].CursorX.SetCursorPosition(x - 1);
                MainChart.ChartAreas[0].CursorY.SetCursorPosition(y - 1);
                ctlSpreadViewComplete.TGenericChartOnMouseMove handler = CursorMoved;
                if (handler != null)
                    handler(this, double.NaN, double.NaN);
            }

            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        private void MainChart_MouseUp(object sender, MouseEventArgs e) // open a web site.
        {
            try
            {
                // Checked on any button release, so after a drag selection zooms an axis the reset
                // button appears.
                ResetZoomButton.Visible = MainChart.ChartAreas[0].AxisX.ScaleView.IsZoomed
                    || MainChart.ChartAreas[0].AxisY.ScaleView.IsZoomed
                    || MainChart.ChartAreas[0].AxisY2.ScaleView.IsZoomed;
                if (e.Button != MouseButtons.Left)
                    return;
                // The hit box is the top-right 32 by 32 pixel corner of the chart, the same area
                // where Paint draws the logo.
                if (e.X < MainChart.ClientRectangle.Right - 32)
                    return;
                if (e.Y >= 32)
                    return;
                // English picks one page and every other language picks the other.
                if (LanguageSettings.CurrentLanguageID == LanguageSettings.Language.English)
                {
                    Process.Start("https://www.spread-analyzer.example/en");
                }
                else
                {
                    Process.Start("https://www.spread-analyzer.example/it");
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        /// <summary>
        /// Resets this chart first, then raises ZoomReset so linked views can follow.
        /// </summary>
        private void ResetZoomButton_Click(object sender, EventArgs e)
        {
            try
            {
                ResetZoom();
                ctlSpreadViewComplete.TGenericChartResetZoom handler = ZoomReset;
                if (handler == null)
                    return;
                handler(this);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        private void MainChart_AxisViewChanged(object sender, ViewEventArgs e)
        {
            try
            {
                // Only X-axis view changes are forwarded, as start and end: a NewPosition of 40
                // with a NewSize of 20 sends 40 and 60.
                if (e.Axis.AxisName == AxisName.X)
                {
                    ctlSpreadViewComplete.TGenericChartZoomIn handler = ZoomIn;
                    if (handler == null)
                        return;
                    handler(this, e.NewPosition, e.NewPosition + e.NewSize);
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        /// <summary>
        /// Zooms only the X axis. A range with start at or past end is logged at debug level and
        /// ignored.
        /// </summary>
        public void ZoomTo(double start, double end)
        {
            try
            {
                if (start >= end)
                {
                    Logger.Overspread.Debug(string.Format("Zoom ignored: start {0} >= end {1}", start, end));
                    return;
                }
                MainChart.ChartAreas[0].AxisX.ScaleView.Zoom(start, end);
                ResetZoomButton.Visible = true;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        public void ResetZoom()
        {
            try
            {
                ResetZoomButton.Visible = false;
                Invalidate();
                Refresh();
                // Passing 0 to ZoomReset drops every saved zoom level on the axis, not only the
                // last one.
                MainChart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                MainChart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
                MainChart.ChartAreas[0].AxisY2.ScaleView.ZoomReset(0);
            }

            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }

        }
        /// <summary>
        /// When disposing, the resource held in viewState is released before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (viewState.Resource != null)
                    viewState.Resource.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds one chart area with a strip line on Y and one on Y2, a yellow line series that is
        /// X-indexed and plotted against Y2, and two titles. CursorY uses the secondary axis so it
        /// matches the series, and the reset button starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea = new ChartArea();
            StripLine upperStripLine = new StripLine();
            StripLine lowerStripLine = new StripLine();
            Series series = new Series();
            Title mainTitle = new Title();
            Title bottomTitle = new Title();
            this.MainChart = new Chart();
            this.ResetZoomButton = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.MainChart)).BeginInit();
            this.SuspendLayout();
            // 
            // MainChart
            // 
            this.MainChart.BackColor = CointegrationGridPanel.MakeColor(0, 0, 153, 91, 7);
            this.MainChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.MainChart.BackSecondaryColor = ZScoreBacktestResult.GetColor('\u019A', 427);
            chartArea.AxisX.IsLabelAutoFit = false;
            chartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisX.LabelStyle.ForeColor = ZScoreBacktestResult.GetColor('\u03E1', 977);
            chartArea.AxisX.LineColor = ZScoreBacktestResult.GetColor('\u0227', 535);
            chartArea.AxisX.MajorGrid.LineColor = MarketOrderGrid.GetStatusColor(883, 876);
            chartArea.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea.AxisX.MajorTickMark.LineColor = ZScoreBacktestResult.GetColor('\u025D', 621);
            chartArea.AxisX.TitleFont = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisX.TitleForeColor = ZScoreBacktestResult.GetColor('\u03C7', 1015);
            chartArea.AxisY.IsLabelAutoFit = false;
            chartArea.AxisY.IsStartedFromZero = false;
            chartArea.AxisY.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisY.LabelStyle.ForeColor = ZScoreBacktestResult.GetColor('\u00D0', 224);
            chartArea.AxisY.LineColor = ZScoreBacktestResult.GetColor('\u03F5', 965);
            chartArea.AxisY.MajorGrid.LineColor = MarketOrderGrid.GetStatusColor(541, 514);
            chartArea.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea.AxisY.MajorTickMark.LineColor = ZScoreBacktestResult.GetColor('c', 83);
            upperStripLine.BorderColor = ZScoreBacktestResult.GetColor('\u0305', 821);
            upperStripLine.BorderWidth = 2;
            upperStripLine.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            upperStripLine.ForeColor = ZScoreBacktestResult.GetColor('\u0354', 868);
            chartArea.AxisY.StripLines.Add(upperStripLine);
            chartArea.AxisY.Title = "";
            chartArea.AxisY.TitleFont = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisY.TitleForeColor = ZScoreBacktestResult.GetColor('\u0319', 809);
            chartArea.AxisY2.IsLabelAutoFit = false;
            chartArea.AxisY2.IsStartedFromZero = false;
            chartArea.AxisY2.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisY2.LabelStyle.ForeColor = ZScoreBacktestResult.GetColor('\u01F0', 448);
            chartArea.AxisY2.LabelStyle.Format = "";
            chartArea.AxisY2.LineColor = ZScoreBacktestResult.GetColor('\u03E1', 977);
            chartArea.AxisY2.MajorGrid.LineColor = MarketOrderGrid.GetStatusColor(268, 275);
            chartArea.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea.AxisY2.MajorTickMark.LineColor = ZScoreBacktestResult.GetColor('\u017C', 332);
            lowerStripLine.BorderColor = ZScoreBacktestResult.GetColor('\u02E1', 721);
            lowerStripLine.BorderWidth = 2;
            chartArea.AxisY2.StripLines.Add(lowerStripLine);
            chartArea.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea.AxisY2.Title = "";
            chartArea.AxisY2.TitleFont = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisY2.TitleForeColor = ZScoreBacktestResult.GetColor('f', 86);
            chartArea.BackColor = MarketOrderGrid.GetStatusColor(156, 130);
            chartArea.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea.BackImageAlignment = System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.Center;
            chartArea.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled;
            chartArea.BackSecondaryColor = System.Drawing.Color.Transparent;
            chartArea.CursorX.Interval = 0D;
            chartArea.CursorX.IsUserSelectionEnabled = true;
            chartArea.CursorX.LineColor = System.Drawing.Color.White;
            chartArea.CursorY.AxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            chartArea.CursorY.Interval = 0D;
            chartArea.CursorY.IsUserSelectionEnabled = true;
            chartArea.CursorY.LineColor = System.Drawing.Color.White;
            chartArea.Name = "ChartArea1";
            this.MainChart.ChartAreas.Add(chartArea);
            this.MainChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainChart.Location = new System.Drawing.Point(0, 0);
            this.MainChart.Name = "MainChart";
            series.BorderColor = System.Drawing.Color.Yellow;
            series.BorderWidth = 3;
            series.ChartArea = "ChartArea1";
            series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series.Color = System.Drawing.Color.Yellow;
            series.IsXValueIndexed = true;
            series.Name = "ChartSeries1";
            series.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.MainChart.Series.Add(series);
            this.MainChart.Size = new System.Drawing.Size(980, 482);
            this.MainChart.TabIndex = 1;
            this.MainChart.Text = "Coint";
            mainTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mainTitle.ForeColor = System.Drawing.Color.White;
            mainTitle.Name = "TitleMain";
            mainTitle.Text = "Title";
            bottomTitle.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            bottomTitle.DockedToChartArea = "ChartArea1";
            bottomTitle.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            bottomTitle.Font = new System.Drawing.Font("Tahoma", 11.25F);
            bottomTitle.ForeColor = System.Drawing.Color.White;
            bottomTitle.Name = "TitleBottom";
            bottomTitle.Text = "Date";
            this.MainChart.Titles.Add(mainTitle);
            this.MainChart.Titles.Add(bottomTitle);
            this.MainChart.AxisViewChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(this.MainChart_AxisViewChanged);
            this.MainChart.Paint += new System.Windows.Forms.PaintEventHandler(this.MainChart_Paint);
            this.MainChart.MouseLeave += new System.EventHandler(this.MainChart_MouseLeave);
            this.MainChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainChart_MouseMove);
            this.MainChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainChart_MouseUp);
            // 
            // ResetZoomButton
            // 
            this.ResetZoomButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ResetZoomButton.Location = new System.Drawing.Point(4, 4);
            this.ResetZoomButton.Name = "ResetZoomButton";
            this.ResetZoomButton.Size = new System.Drawing.Size(90, 25);
            this.ResetZoomButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ResetZoomButton.TabIndex = 2;
            this.ResetZoomButton.Text = "strings.Scanner_ႨႥ";
            this.ResetZoomButton.Visible = false;
            this.ResetZoomButton.Click += new System.EventHandler(this.ResetZoomButton_Click);
            // 
            // SpreadChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ResetZoomButton);
            this.Controls.Add(this.MainChart);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SpreadChartControl";
            this.Size = new System.Drawing.Size(980, 482);
            ((System.ComponentModel.ISupportInitialize)(this.MainChart)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
