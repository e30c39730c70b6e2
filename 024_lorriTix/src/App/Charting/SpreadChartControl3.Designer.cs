using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using DataVisualization = System.Windows.Forms.DataVisualization;

namespace App.Charting
{
    internal sealed partial class SpreadChartControl3
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.DataVisualization.Charting.Chart SpreadChart;
        public DevComponents.DotNetBar.ButtonX ResetZoomButton;

        public SpreadChartControl3()
        {
            this.mouseX = -1;
            this.mouseY = -1;
            this.crosshairColor = Color.White;

            InitializeComponent();

            this.CreateControl();
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            var createHandleVariable = this.Handle;

            this.SpreadChart.CreateControl();
            try
            {
                this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;

                // horizontal axes of spread graph
                this.SpreadChart.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
                this.SpreadChart.ChartAreas[0].AxisX2.ScrollBar.Enabled = false;

                // vertical axes of spread graph
                this.SpreadChart.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
                this.SpreadChart.ChartAreas[0].AxisY2.ScrollBar.Enabled = false;

                this.SpreadChart.Titles[1].Text = string.Empty;

                this.crossHair = new beeUI.CrossHairHelper();
                this.primarySeries = this.SpreadChart.Series[0];
                this.secondarySeries = this.SpreadChart.Series[1] as DataVisualization.Charting.Series;
                this.spreadSeries = this.SpreadChart.Series[2];

                // last value marker for indexed0
                var indexed0Marker = new beeUI.LastValueMarker(this.SpreadChart.ChartAreas[0], this.primarySeries, string.Empty);
                indexed0Marker.ForceRightAxisLabel = true;
                this.indexed0Marker = indexed0Marker;

                // last value marker for indexed1
                this.indexed1Marker = new beeUI.LastValueMarker(this.SpreadChart.ChartAreas[0], this.secondarySeries, string.Empty)
                {
                    ForceRightAxisLabel = true
                };

                // last value marker for spread
                this.spreadMarker = new beeUI.LastValueMarker(this.SpreadChart.ChartAreas[0], this.spreadSeries, string.Empty);

                this.SpreadChart.AxisViewChanged += this.OnChartAxisViewChanged;
                this.SpreadChart.Click += this.OnChartClick;
                this.SpreadChart.Paint += this.OnChartPaint;
                this.SpreadChart.MouseLeave += this.OnChartMouseLeave;
                this.SpreadChart.MouseMove += this.OnChartMouseMove;
                this.SpreadChart.MouseUp += this.OnChartMouseUp;
                this.SpreadChart.CustomizeLegend += this.OnChartCustomizeLegend;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Add a custom handler for the OnMouseMove event.
        /// </summary>
        /// <param name="value">Handler delegate to add</param>
        public void AddMouseMoveHandler(lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove value)
        {
            lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove ls;
            lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove comparand;
            do
            {
                ls = this.onMouseMove;
                comparand = ls;
                var value2 = (lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove)Delegate.Combine(comparand, value);
                ls = Interlocked.CompareExchange(ref this.onMouseMove, value2, comparand);
            }
            while ((object)ls != (object)comparand);
        }

        /// <summary>
        /// Remove a custom handler for the OnMouseMove event.
        /// </summary>
        /// <param name="value">Handler delegate to remove</param>
        public void RemoveMouseMoveHandler(lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove value)
        {
            lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove ls;
            lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove comparand;
            do
            {
                ls = this.onMouseMove;
                comparand = ls;
                var value2 = (lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove)Delegate.Remove(comparand, value);
                ls = Interlocked.CompareExchange(ref this.onMouseMove, value2, comparand);
            }
            while ((object)ls != (object)comparand);
        }

        /// <summary>
        /// Add a custom handler for the Zoom In event of the chart.
        /// </summary>
        /// <param name="value">Handler delegate to add</param>
        public void AddZoomInHandler(lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn value)
        {
            lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn tGenericChartZoomIn;
            lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn comparand;
            do
            {
                tGenericChartZoomIn = this.onZoomIn;
                comparand = tGenericChartZoomIn;
                var value2 = (lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn)Delegate.Combine(comparand, value);
                tGenericChartZoomIn = Interlocked.CompareExchange(ref this.onZoomIn, value2, comparand);
            }
            while ((object)tGenericChartZoomIn != (object)comparand);
        }

        /// <summary>
        /// Remove a custom handler for the Zoom In event of the chart.
        /// </summary>
        /// <param name="value">Handler delegate to remove</param>
        public void RemoveZoomInHandler(lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn value)
        {
            lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn tGenericChartZoomIn;
            lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn comparand;
            do
            {
                tGenericChartZoomIn = this.onZoomIn;
                comparand = tGenericChartZoomIn;
                var value2 = (lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn)Delegate.Remove(comparand, value);
                tGenericChartZoomIn = Interlocked.CompareExchange(ref this.onZoomIn, value2, comparand);
            }
            while ((object)tGenericChartZoomIn != (object)comparand);
        }

        /// <summary>
        /// Add a custom handler for the Reset Zoom event.
        /// </summary>
        /// <param name="value">Handler delegate to add</param>
        public void AddResetZoomHandler(lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom value)
        {
            lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom tGenericChartResetZoom;
            lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom comparand;
            do
            {
                tGenericChartResetZoom = this.onResetZoom;
                comparand = tGenericChartResetZoom;
                var value2 = (lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom)Delegate.Combine(comparand, value);
                tGenericChartResetZoom = Interlocked.CompareExchange(ref this.onResetZoom, value2, comparand);
            }
            while ((object)tGenericChartResetZoom != (object)comparand);
        }

        /// <summary>
        /// Remove a custom handler for the Reset Zoom event.
        /// </summary>
        /// <param name="value">Handler delegate to remove</param>
        public void RemoveResetZoomHandler(lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom value)
        {
            lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom tGenericChartResetZoom;
            lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom comparand;
            do
            {
                tGenericChartResetZoom = this.onResetZoom;
                comparand = tGenericChartResetZoom;
                var value2 = (lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom)Delegate.Remove(comparand, value);
                tGenericChartResetZoom = Interlocked.CompareExchange(ref this.onResetZoom, value2, comparand);
            }
            while ((object)tGenericChartResetZoom != (object)comparand);
        }

        /// <summary>
        /// Sets the header on the chart.
        /// </summary>
        /// <param name="text">Header text</param>
        public void SetChartTitle(string text)
        {
            try
            {
                this.SpreadChart.Titles[0].Text = text;
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        /// <summary>
        /// Sets the title of the secondary vertical axis.
        /// </summary>
        /// <param name="text">Axis title</param>
        public void SetAxisTitle(string text)
        {
            try
            {
                this.SpreadChart.ChartAreas[0].AxisY2.Title = text;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public void SetZScoreSeriesName(string priceAssetCode)
        {
            try
            {
                this.SpreadChart.Series[2].Name = priceAssetCode;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Loads the series of the pair into the chart.
        /// </summary>
        /// <param name="pair">Pair to show</param>
        /// <param name="showZScore">Should the third series show the z-score instead of the spread?</param>
        /// <param name="keepSelection">Selects the label used for the date in the crosshair readout</param>
        public void LoadPairSeries(lorriTix.CointegrationPair pair, bool showZScore, bool keepSelection)
        {
            try
            {
                if (this.IsDisposed || this.Disposing)
                {
                    return;
                }

                if (Thread.CurrentThread.ManagedThreadId != this.ownerThreadId)
                {
                    this.Invoke(new MethodInvoker(() => this.LoadPairSeries(pair, showZScore, keepSelection)));
                    return;
                }

                this.pair = pair;

                if (pair == null ||
                    pair.Results == null ||
                    pair.parameters == null ||

                    pair.Results.indexed0 == null ||
                    pair.Results.indexed1 == null ||
                    pair.Results.spread == null ||
                    pair.Results.dates == null ||
                    pair.Results.zscore == null ||

                    pair.Results.indexed0.Length != pair.Results.indexed1.Length ||
                    pair.Results.indexed0.Length != pair.Results.spread.Length ||
                    pair.Results.indexed0.Length != pair.Results.dates.Length ||
                    pair.Results.indexed0.Length != pair.Results.zscore.Length ||
                    pair.Results.indexed0.Length < 3)
                {
                    return;
                }

                this.keepSelection = keepSelection;

                DataVisualization.Charting.Series series0 = this.SpreadChart.Series[0];
                DataVisualization.Charting.Series series1 = this.SpreadChart.Series[1];
                DataVisualization.Charting.Series series2 = this.SpreadChart.Series[2];

                if (series0 == null || series1 == null || series2 == null)
                {
                    return;
                }

                series0.Name = lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName(this.pair.AssetA.selection.SymbolSelection, 802, 823);
                series1.Name = lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName(this.pair.Actions.selection.SymbolSelection, 467, 454);
                series0.LegendText = series0.Name;
                series1.LegendText = series1.Name;

                int barCount = Math.Min(pair.Results.spread.Length, pair.parameters.paramNumBars);
                int skipsAmount = pair.Results.spread.Length - barCount;

                Dictionary<DateTime, Tuple<double, double, double>> hashPair2PriceSpread = new Dictionary<DateTime, Tuple<double, double, double>>();
                try
                {
                    for (int i = 0; i < barCount; i++)
                    {
                        DateTime date = pair.Results.dates[i + skipsAmount];

                        if (hashPair2PriceSpread.ContainsKey(date))
                        {
                            continue;
                        }

                        double indexed0 = pair.Results.indexed0[i + skipsAmount];
                        double indexed1 = pair.Results.indexed1[i + skipsAmount];
                        double spread = showZScore ? pair.Results.zscore[i + skipsAmount] : pair.Results.spread[i + skipsAmount];

                        if (double.IsNaN(indexed0) || double.IsInfinity(indexed0) ||
                            double.IsNaN(indexed1) || double.IsInfinity(indexed1) ||
                            double.IsNaN(spread) || double.IsInfinity(spread))
                        {
                            continue;
                        }

                        var tupleData = new Tuple<double, double, double>(indexed0, indexed1, spread);
                        hashPair2PriceSpread.Add(date, tupleData);
                    }

                    // number of empty points added after the last one, so it doesn't stick to the border
                    int skipFactor = Math.Max((int)Math.Round(hashPair2PriceSpread.Count * 5 / 100.0), 1);

                    series0.Points.SuspendUpdates();
                    series1.Points.SuspendUpdates();
                    series2.Points.SuspendUpdates();

                    series0.Points.Clear();
                    series1.Points.Clear();
                    series2.Points.Clear();

                    foreach (var tuple in hashPair2PriceSpread)
                    {
                        series0.Points.AddXY(tuple.Key, tuple.Value.Item1);
                        series1.Points.AddXY(tuple.Key, tuple.Value.Item2);
                        series2.Points.AddXY(tuple.Key, tuple.Value.Item3);
                    }

                    double interval = 1;
                    DateTime firstDate = DateTime.MinValue;
                    if (hashPair2PriceSpread.Count > 0)
                    {
                        firstDate = hashPair2PriceSpread.Keys.Max();
                        TimeSpan difference = firstDate - hashPair2PriceSpread.Keys.Min();
                        interval = difference.TotalDays / hashPair2PriceSpread.Count;
                    }

                    var date4Label = firstDate.AddDays(interval);
                    for (int i = 0; i < skipFactor; ++i)
                    {
                        FormatLabelAncor(date4Label, series0);
                        FormatLabelAncor(date4Label, series1);
                        FormatLabelAncor(date4Label, series2);
                        date4Label = date4Label.AddDays(interval);
                    }

                    series0.Points.ResumeUpdates();
                    series1.Points.ResumeUpdates();
                    series2.Points.ResumeUpdates();
                }
                catch (Exception ex)
                {
                    Logger.Overspread.Error(ex);

                    string message = calneVo.Extensions.ExtendedMessage(ex, -1);
                    if (message != lastErrorMessage)
                    {
                        beeUI.beeDialogs.ShowTaskError(lorriTix.Resources.Controls.ctlCointegrationResult.GetTextT(), message, true, null);
                        lastErrorMessage = message;
                    }
                }

                this.isLoaded = true;
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        private static void FormatLabelAncor(DateTime date, DataVisualization.Charting.Series series)
        {
            if (series == null)
            {
                return;
            }

            int index = series.Points.AddXY(date, double.NaN);
            if (index >= 0)
            {
                DataVisualization.Charting.DataPoint point = series.Points[index];
                if (point is DataVisualization.Charting.DataPoint)
                {
                    point.IsEmpty = true;
                    point.AxisLabel = string.Empty;
                }
            }
        }

        /// <summary>
        /// Moves the vertical cursor to the given position, or hides it.
        /// </summary>
        /// <param name="position">Cursor position on the horizontal axis</param>
        public void SetCursorX(double position)
        {
            try
            {
                if (this.ShowCrosshair && !double.IsNaN(position))
                {
                    this.SpreadChart.ChartAreas[0].CursorX.SetCursorPosition(position);
                    return;
                }

                double xMargin = this.SpreadChart.ChartAreas[0].CursorX.AxisType == DataVisualization.Charting.AxisType.Primary
                    ? this.SpreadChart.ChartAreas[0].AxisX.Minimum
                    : this.SpreadChart.ChartAreas[0].AxisX2.Minimum;

                this.SpreadChart.ChartAreas[0].CursorX.SetCursorPosition(xMargin - 1d);
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
        }

        /// <summary>
        /// Applies the colours of the template.
        /// </summary>
        public void ApplyTemplate(lorriTix.SpreadViewTemplate style)
        {
            if (style == null)
            {
                return;
            }

            if (this.crossHair != null)
            {
                CointegrationMonitorForm.SetBackgroundColor(this.crossHair, style.crosshairAreaColor, 840, 828);
            }

            this.crosshairColor = style.foregroundColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        private void InitializeComponent()
        {
            var chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SpreadChartControl3));
            var legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            var series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            var title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            var title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            var title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.SpreadChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ResetZoomButton = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.SpreadChart)).BeginInit();
            this.SuspendLayout();

            // 
            // SpreadChart 
            // 
            this.SpreadChart.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.SpreadChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.SpreadChart.BackSecondaryColor = System.Drawing.Color.Black;
            this.SpreadChart.BorderlineColor = System.Drawing.Color.Black;

            // ------------------------------
            // Chart area 1 appearance.
            // ------------------------------

            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LabelStyle.Format = string.Empty;
            chartArea1.AxisY.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY.Title = string.Empty;
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY2.LabelStyle.Format = string.Empty;
            chartArea1.AxisY2.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = string.Empty;
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.TitleForeColor = System.Drawing.Color.White;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackImageAlignment = System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.Center;
            chartArea1.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled;
            chartArea1.BackSecondaryColor = System.Drawing.Color.Transparent;
            chartArea1.CursorX.Interval = 0D;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineColor = System.Drawing.Color.White;
            chartArea1.CursorY.Interval = 0D;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.CursorY.LineColor = System.Drawing.Color.White;
            chartArea1.Name = "ChartArea1";
            this.SpreadChart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.SpreadChart, "chartSpreadMain");

            // 
            // legend1 
            // 
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            this.SpreadChart.Legends.Add(legend1);
            this.SpreadChart.Name = "chartSpreadMain";

            // 
            // Series 1
            // 
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.FromArgb(0, 204, 0);
            series1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series1.IsXValueIndexed = true;
            series1.LabelForeColor = System.Drawing.Color.White;
            series1.Legend = "Legend1";
            series1.LegendText = "Indicator";
            series1.Name = "Indicator";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            // 
            // Series 2
            // 
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.FromArgb(204, 0, 0);
            series2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series2.IsXValueIndexed = true;
            series2.LabelForeColor = System.Drawing.Color.White;
            series2.Legend = "Legend1";
            series2.LegendText = "Tag";
            series2.Name = "Tag";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            // 
            // Series 3
            // 
            series3.BorderWidth = 3;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.Yellow;
            series3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series3.IsXValueIndexed = true;
            series3.LabelForeColor = System.Drawing.Color.White;
            series3.Legend = "Legend1";
            series3.LegendText = "Tag";
            series3.Name = "Tag2";
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series3.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series3.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            this.SpreadChart.Series.Add(series1);
            this.SpreadChart.Series.Add(series2);
            this.SpreadChart.Series.Add(series3);

            // 
            // title1 
            // 
            title1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = System.Drawing.Color.White;
            title1.Name = "Title1";
            title1.Text = string.Empty;

            // 
            // title2 
            // 
            title2.Alignment = System.Drawing.ContentAlignment.TopCenter;
            title2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = System.Drawing.Color.White;
            title2.Name = "symbol0";
            title2.Text = "(title2)";

            // 
            // title3 
            // 
            title3.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title3.DockedToChartArea = "ChartArea1";
            title3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title3.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = System.Drawing.Color.White;
            title3.Name = "time";
            title3.Text = string.Empty;

            // 
            // title4 
            // 
            title4.Alignment = System.Drawing.ContentAlignment.TopRight;
            title4.DockedToChartArea = "Legend1";
            title4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title4.ForeColor = System.Drawing.Color.White;
            title4.Name = "priceTag";
            title4.Text = "PriceTag";
            title4.Visible = false;

            this.SpreadChart.Titles.Add(title1);
            this.SpreadChart.Titles.Add(title2);
            this.SpreadChart.Titles.Add(title3);
            this.SpreadChart.Titles.Add(title4);

            // 
            // ResetZoomButton 
            // 
            this.ResetZoomButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ResetZoomButton, "buttonWindowize");
            this.ResetZoomButton.Name = "buttonWindowize";
            this.ResetZoomButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.ResetZoomButton.Click += this.OnResetZoomButtonClick;

            // 
            // SpreadChartControl3 
            //
            resources.ApplyResources(this, "$this");

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ResetZoomButton);
            this.Controls.Add(this.SpreadChart);
            this.Name = "ctlChartMonitor";
            ((System.ComponentModel.ISupportInitialize)(this.SpreadChart)).EndInit();

            this.ResumeLayout(false);
        }
    }
}
