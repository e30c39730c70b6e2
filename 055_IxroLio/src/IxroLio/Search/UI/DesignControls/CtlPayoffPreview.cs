/*
 * Shows a payoff chart for a search strategy, computing it off the UI thread. DrawPreview resets
 * the chart and adds a request to a static queue that all instances share, then starts one worker
 * task if none is running. The worker takes requests one at a time, runs a preview search, turns
 * the first result's Y values into x/y points and hands the request back to its owning control.
 * All title and chart changes from the worker are posted to the UI thread with BeginInvoke. A
 * static counter of pending requests backs IsDrawing, and the static OnAllDrawingComplete event
 * fires when the worker ends with none pending.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using zalneBex;

using galdaLio.Strategies;

using DevComponents.DotNetBar;

using IxroLio.Search.Engine;
using IxroLio.Search.UI.Resources;

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlPayoffPreview : UserControl
    {
        /// <summary>
        /// Carries one draw job from DrawPreview through the worker to DrawChart; as a struct it is
        /// copied into the queue and into each BeginInvoke closure, while all copies keep referring
        /// to the same Points dictionary.
        /// </summary>
        internal struct PayoffRequest
        {
            public CtlPayoffPreview Owner;
            public SearchStrategy   Strategy;

            public Dictionary<double, double> Points;
            public double TargetValue;
            public string Summary;

            /// <summary>
            /// Gives each request its own empty Points dictionary, so requests never share point
            /// data; the caller must set Owner and Strategy afterwards.
            /// </summary>
            public static PayoffRequest Create()
            {
                PayoffRequest request = default( PayoffRequest );
                request.Owner       = null;
                request.Strategy    = null;
                request.Points      = new Dictionary<double, double>();
                request.TargetValue = 0d;
                request.Summary     = SearchUI.LoadTooltipText();

                return request;
            }
        }

        /// <summary>
        /// Static, so every preview control in the process feeds the same queue and is served by
        /// the same single worker.
        /// </summary>
        private static readonly ConcurrentQueue<PayoffRequest> _QUEUE = new ConcurrentQueue<PayoffRequest>();
        /// <summary>
        /// Number of requests queued but not yet handled; DrawPreview increments it and the
        /// worker's finally block decrements it.
        /// </summary>
        private static readonly ThreadSafeLong                 _COUNT = new ThreadSafeLong(0L);
        /// <summary>
        /// Holds the running worker task, or null when no worker runs; DrawPreview only starts a
        /// new task when the test on this slot finds null.
        /// </summary>
        private static readonly ThreadSafeObject<Task>         _TASK  = new ThreadSafeObject<Task>(null);

        private readonly Series _PRIMARY, _SECONDARY;
        private readonly Title _TEMPLATE_TITLE;

        /// <summary>
        /// True only after DrawChart has plotted at least one point; the clear and no-result paths
        /// set it back to false.
        /// </summary>
        private bool _has_data = false;

        private IContainer components = null;
        private Chart dvcChart;
        private PanelEx panelEx1;

        public static bool IsDrawing { get { return (_COUNT.Value > 0L); } }

        public bool HasData
        {
            get
            {
                return _has_data;
            }
            private set
            {
                _has_data = value;
                return;
            }
        }

        #region Events

        public static event EventHandler OnAllDrawingComplete;

        public event EventHandler OnDrawComplete;

        #endregion

        public CtlPayoffPreview()
        {
            InitializeComponent();

            // BeginInvoke, used by ClearPreview, ShowNoResults and Render, needs a window handle,
            // so the handle is forced to exist here even before the control is ever shown.
            this.CreateControl();
            if ( !this.IsHandleCreated )
            {
                this.CreateHandle();
            }
            #pragma warning disable 0219
            var _ = this.Handle;
            #pragma warning restore 0219

            this.dvcChart.ApplyPaletteColors();

            // These indices follow the add order in InitializeComponent: the first series is the
            // thick payoff line, the second the circle marker, and the first title is the hidden
            // large status overlay.
            this._PRIMARY              = this.dvcChart.Series[0];
            this._SECONDARY            = this.dvcChart.Series[1];
            this._TEMPLATE_TITLE       = this.dvcChart.Titles[0];

            PayoffChartTemplate ppt = new PayoffChartTemplate();
            ppt.ApplyToChart( this.dvcChart );

            this._PRIMARY.Color        = ppt.AtExpirySeriesColor;
            this._PRIMARY.BorderColor  = this._PRIMARY.Color;
            this._SECONDARY.Color      = ppt.UnderlyingColor;
            this._SECONDARY.BorderColor = this._SECONDARY.Color;

            this._SECONDARY.MarkerBorderColor = this._SECONDARY.Color;
            this._SECONDARY.MarkerColor       = this._SECONDARY.Color;

            // The only strip line, added to the secondary Y axis in InitializeComponent.
            this.dvcChart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = ppt.ForegroundColor;

            // The second title is the bottom-docked summary line that DrawChart later overwrites;
            // the fourth holds footer text.
            this.dvcChart.Titles[1].Text = SearchUI.LoadTooltipText();
            this.dvcChart.Titles[3].Text = SearchUI.LoadFooterText();
        }

        /// <summary>
        /// Draws the picture.
        /// </summary>
        /// <param name="strategy">Strategy object to parse for rendering data.</param>
        /// <param name="hideSettingsText">Hide the settings line of text at runtime preview run.</param>
        public void DrawPreview( SearchStrategy strategy, bool hideSettingsText = false )
        {
            // A null strategy or missing series returns before the counter is incremented, so
            // nothing is queued and IsDrawing is unaffected.
            if ( null == strategy )
                return;

            if ( null == this._PRIMARY || null == this._SECONDARY )
                return;

            // The counter backs IsDrawing and is decremented once for each request the worker handles.
            _COUNT.Increment();
            // The series are then cleared directly, not through BeginInvoke, so this method
            // touches the chart and belongs on the control's UI thread.
            this.ClearPreview();

            this._PRIMARY.Enabled = false;
            this._SECONDARY.Enabled = false;

            this._PRIMARY  .Points.Clear();
            this._SECONDARY.Points.Clear();

            this.dvcChart.Titles[1].Visible = !hideSettingsText;

            PayoffRequest request = PayoffRequest.Create();
            request.Owner    = this;
            request.Strategy = strategy;

            // The request is queued before the worker check, so a worker that is already looping
            // picks it up; otherwise a new task is started to drain the queue.
            _QUEUE.Enqueue( request );
            _TASK.TestAndSet(
                t => null == t,
                _ => Task.Run( () =>
                {
                    while ( _QUEUE.TryDequeue( out PayoffRequest req ) )
                    {
                        try
                        {
                            // Requests whose control was disposed in the meantime are dropped
                            // without raising OnDrawComplete; the finally block still decrements
                            // the counter.
                            if ( null == req.Owner || req.Owner.IsDisposed || req.Owner.Disposing )
                                continue;

                            if ( null == req.Strategy )
                            {
                                req.Owner.OnDrawComplete?.Invoke( req.Owner, EventArgs.Empty );
                                continue;
                            }

                            req.Owner.ClearPreview();

                            // The preview engine is disposed when this block ends, so everything
                            // Render needs is copied into the request first.
                            using ( var sep = SearchEnginePreview.Search( req.Strategy ) )
                            {
                                // An empty or missing search result switches the status title to
                                // the no-result text and still raises OnDrawComplete.
                                if ( null == sep || sep.Results == null || sep.Results.Count < 1 )
                                {
                                    req.Owner.ShowNoResults();
                                    req.Owner.OnDrawComplete?.Invoke( req.Owner, EventArgs.Empty );
                                    continue;
                                }

                                var ssri = sep.Results[0];
                                // The first result is used only if its file exists, its X range is
                                // finite on both ends and it has at least one Y value.
                                if ( null == ssri
                                     || !File.Exists( ssri.FileName )
                                     || double.IsNaN( ssri.PayoffXMin ) || double.IsNaN( ssri.PayoffXMax )
                                     || double.IsInfinity( ssri.PayoffXMin ) || double.IsInfinity( ssri.PayoffXMax )
                                     || null == ssri.PayoffYValues || ssri.PayoffYValues.Length == 0 )
                                {
                                    req.Owner.ShowNoResults();
                                    req.Owner.OnDrawComplete?.Invoke( req.Owner, EventArgs.Empty );
                                    continue;
                                }

                                var start = ssri.PayoffXMin;
                                // The range is split into PayoffYValues.Length equal steps from the
                                // minimum. For example, min 90, max 110 and 4 values give step 5
                                // and x values 90, 95, 100 and 105; the maximum itself is never
                                // plotted.
                                var step  = ( ssri.PayoffXMax - ssri.PayoffXMin ) / ssri.PayoffYValues.Length;

                                for ( var i = 0; i < ssri.PayoffYValues.Length; ++i )
                                {
                                    req.Points.Add( start, ssri.PayoffYValues[i] );

                                    start += step;
                                }

                                // The underlying price becomes the target that DrawChart uses to
                                // place the marker on the payoff line.
                                req.TargetValue = sep.UnderlyingPrice;
                                IEnumerable<string> days = sep.DaysToExpiries.Select( d => d.ToString() );
                                req.Summary += string.Format( "", SearchUI.LocalizedString37(), string.Join( "", days ) );
                            }

                            // Checked again because the search may take long enough for the
                            // control to be disposed before drawing.
                            if ( null == req.Owner || req.Owner.IsDisposed || req.Owner.Disposing )
                                continue;

                            req.Owner.Render( req );
                            req.Owner.OnDrawComplete?.Invoke( req.Owner, EventArgs.Empty );
                        }
                        catch ( Exception ex )
                        {
                            Logger.Iceberg.Error( ex );
                        }
                        finally
                        {
                            _COUNT.Decrement();
                        }

                        // Pauses the worker 100 ms after each handled request; requests that end
                        // in continue skip this pause.
                        Task.Delay( 100 ).Wait();
                    }
                } ).ContinueWith( t =>
                {
                    // Clearing the slot lets the next DrawPreview start a fresh worker; the
                    // all-complete event is raised only when no request is still pending, from a
                    // thread-pool thread and with a null sender.
                    _TASK.Value = null;
                    if ( _COUNT.Value > 0L )
                        return;

                    OnAllDrawingComplete?.Invoke( null, EventArgs.Empty );
                } )
            );
        }

        /// <summary>
        /// Releases the designer components container before the base control disposes its handle
        /// and children.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( null != components ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Gets the preview as an Image instance.
        /// </summary>
        /// <returns>The preview image.</returns>
        public Image GetImage()
        {
            Image bmp;

            try
            {
                bmp = new Bitmap( this.dvcChart.Width, this.dvcChart.Height );
                this.dvcChart.DrawToBitmap( ( (Bitmap)bmp ), new Rectangle( 0, 0, ( (Bitmap)bmp ).Width, ( (Bitmap)bmp ).Height ) );
            }
            catch ( Exception ex )
            {
                Logger.Iceberg.Error( ex );
                bmp = null;
            }

            return bmp;
        }

        /// <summary>
        /// Called from the worker thread; the owner check keeps a request from drawing into any
        /// control but its own, and the drawing itself is posted to the UI thread.
        /// </summary>
        private void Render( PayoffRequest request )
        {
            if ( this.IsDisposed || this.Disposing )
                return;

            if ( request.Owner != this )
                return;

            base.BeginInvoke( new MethodInvoker( () => this.DrawChart( request ) ) );
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke from Render, and logs rather than rethrows any
        /// chart error.
        /// </summary>
        private void DrawChart( PayoffRequest request )
        {
            if ( this.IsDisposed || this.Disposing )
                return;

            try
            {
                this.dvcChart.Titles[1].Text = request.Summary;

                this._PRIMARY.Enabled   = false;
                this._SECONDARY.Enabled = false;

                // Updates are suspended while both series are refilled, so the chart redraws once
                // on ResumeUpdates instead of after every added point.
                this._PRIMARY.Points.SuspendUpdates();
                this._PRIMARY.Points.Clear();
                this._SECONDARY.Points.SuspendUpdates();
                this._SECONDARY.Points.Clear();

                if ( null != request.Points && request.Points.Count > 0 )
                {
                    // The dictionary gives no sorted order, so points are sorted by x before being
                    // added to the line series.
                    foreach ( var point in request.Points.OrderBy( p => p.Key ) )
                    {
                        this._PRIMARY.Points.AddXY( point.Key, point.Value );
                    }

                    // The marker goes only on a point that is actually plotted: if the returned
                    // key is not in the dictionary, y stays NaN and no marker is added.
                    double x = request.Points.Keys.FindNearest( request.TargetValue );
                    double y;
                    if ( !request.Points.TryGetValue( x, out y ) )
                    {
                        y = double.NaN;
                    }

                    if ( !double.IsNaN( y ) )
                    {
                        this._SECONDARY.Points.AddXY( x, y );
                    }

                    // Set only when points were plotted; a request with an empty Points dictionary
                    // leaves HasData as it was.
                    this.HasData = true;
                }

                this._PRIMARY.Points.ResumeUpdates();
                this._PRIMARY.Enabled = true;
                this._SECONDARY.Points.ResumeUpdates();
                this._SECONDARY.Enabled = true;

                // The status overlay is hidden once drawing finishes, even when the request had no
                // points.
                this._TEMPLATE_TITLE.Visible = false;
            }
            catch ( Exception ex )
            {
                Logger.Iceberg.Error( ex );
            }
        }

        /// <summary>
        /// Clears the results of the preview.
        /// </summary>
        private void ClearPreview()
        {
            // Called from both DrawPreview and the worker thread, so the title change is always
            // posted to the UI thread.
            if ( this.IsDisposed || this.Disposing )
                return;

            base.BeginInvoke( new MethodInvoker( this.ClearPreviewCore ) );
        }

        private void ClearPreviewCore()
        {
            if ( this.IsDisposed || this.Disposing )
                return;

            if ( null == this._TEMPLATE_TITLE )
                return;

            // Shows the pending-state text in the overlay and marks the control as holding no data
            // until DrawChart succeeds.
            this._TEMPLATE_TITLE.Text    = SearchUI.LocalizedString38();
            this._TEMPLATE_TITLE.Visible = true;
            this.HasData = false;

            return;
        }

        /// <summary>
        /// Shows the notice that no result is available.
        /// </summary>
        private void ShowNoResults()
        {
            // Called only from the worker thread, so the change is posted to the UI thread like
            // ClearPreview.
            if ( this.IsDisposed || this.Disposing )
                return;

            base.BeginInvoke( new MethodInvoker( this.ShowNoResultsCore ) );
        }

        private void ShowNoResultsCore()
        {
            if ( this.IsDisposed || this.Disposing )
                return;

            if ( null == this._TEMPLATE_TITLE )
                return;

            // Same as ClearPreviewCore but with the no-result text, leaving HasData false.
            this._TEMPLATE_TITLE.Text    = SearchUI.LocalizedString39();
            this._TEMPLATE_TITLE.Visible = true;
            this.HasData = false;

            return;
        }

        /// <summary>
        /// Designer-generated layout; the order in which series and titles are added fixes the
        /// indices that the constructor and DrawPreview rely on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( CtlPayoffPreview ) );
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            Title title4 = new Title();
            this.dvcChart = new Chart();
            this.panelEx1 = new PanelEx();
            ( (ISupportInitialize)this.dvcChart ).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dvcChart
            // 
            resources.ApplyResources( this.dvcChart, "" );
            this.dvcChart.BackColor = Color.FromArgb( 40, 40, 40 );
            this.dvcChart.BackGradientStyle = GradientStyle.TopBottom;
            this.dvcChart.BackSecondaryColor = Color.FromArgb( 20, 20, 20 );
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new Font( "", 9F, FontStyle.Regular, GraphicsUnit.Point, 0 ) ;
            chartArea1.AxisX.LabelStyle.ForeColor = Color.Silver;
            chartArea1.AxisX.LabelStyle.Format = "";
            chartArea1.AxisX.LineColor = Color.Gray;
            chartArea1.AxisX.MajorGrid.LineColor = Color.DimGray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = Color.Gray;
            chartArea1.AxisX.TitleFont = new Font( "", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0 ) ;
            chartArea1.AxisX.TitleForeColor = Color.Silver;
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font( "", 9F, FontStyle.Regular, GraphicsUnit.Point, 0 ) ;
            chartArea1.AxisY2.LabelStyle.ForeColor = Color.Silver;
            chartArea1.AxisY2.LineColor = Color.Gray;
            chartArea1.AxisY2.MajorGrid.LineColor = Color.DimGray;
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = Color.Gray;
            stripLine1.BackColor = Color.Gray;
            stripLine1.BorderColor = Color.Gray;
            chartArea1.AxisY2.StripLines.Add( stripLine1 );
            chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
            chartArea1.AxisY2.TitleFont = new Font( "", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0 ) ;
            chartArea1.AxisY2.TitleForeColor = Color.Silver;
            chartArea1.BackColor = Color.Transparent;
            chartArea1.Name = "";
            this.dvcChart.ChartAreas.Add( chartArea1 );
            legend1.Enabled = false;
            legend1.Name = "";
            this.dvcChart.Legends.Add( legend1 );
            this.dvcChart.Name = "";
            series1.BorderColor = Color.FromArgb( 253, 158, 38 );
            series1.BorderWidth = 3;
            series1.ChartArea = "";
            series1.ChartType = SeriesChartType.FastLine;
            series1.Color = Color.FromArgb( 253, 158, 38 );
            series1.Legend = "";
            series1.Name = "";
            series1.YAxisType = AxisType.Secondary;
            series2.ChartArea = "";
            series2.ChartType = SeriesChartType.Point;
            series2.Legend = "";
            series2.MarkerBorderColor = Color.FromArgb( 247, 50, 70 );
            series2.MarkerBorderWidth = 4;
            series2.MarkerColor = Color.Transparent;
            series2.MarkerSize = 10;
            series2.MarkerStyle = MarkerStyle.Circle;
            series2.Name = "";
            series2.YAxisType = AxisType.Secondary;
            this.dvcChart.Series.Add( series1 );
            this.dvcChart.Series.Add( series2 );
            title1.DockedToChartArea = "";
            title1.Font = new Font( "", 24F, FontStyle.Bold, GraphicsUnit.Point, 0 ) ;
            title1.ForeColor = Color.FromArgb( 32, 255, 255, 255 );
            title1.Name = "";
            title1.Text = "";
            title1.Visible = false;
            title2.DockedToChartArea = "";
            title2.Docking = Docking.Bottom;
            title2.Font = new Font( "", 9F, FontStyle.Regular, GraphicsUnit.Point, 0 ) ;
            title2.ForeColor = Color.White;
            title2.IsDockedInsideChartArea = false;
            title2.Name = "";
            title2.Text = "";
            title3.Alignment = ContentAlignment.BottomLeft;
            title3.DockedToChartArea = "";
            title3.Docking = Docking.Bottom;
            title3.Font = new Font( "", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0 ) ;
            title3.ForeColor = Color.White;
            title3.Name = "";
            title3.Text = "";
            title4.Font = new Font( "", 9F, FontStyle.Bold, GraphicsUnit.Point, 0 ) ;
            title4.ForeColor = Color.White;
            title4.Name = "";
            title4.Text = "";
            this.dvcChart.Titles.Add( title1 );
            this.dvcChart.Titles.Add( title2 );
            this.dvcChart.Titles.Add( title3 );
            this.dvcChart.Titles.Add( title4 );
            // 
            // panelEx1
            // 
            resources.ApplyResources( this.panelEx1, "" );
            this.panelEx1.CanvasColor = Color.Empty;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add( this.dvcChart );
            this.panelEx1.DisabledBackColor = Color.Empty;
            this.panelEx1.Name = "";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // CtlPayoffPreview
            // 
            resources.ApplyResources( this, "" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.panelEx1 );
            this.DoubleBuffered = true;
            this.Name = "";
            ( (ISupportInitialize)this.dvcChart ).EndInit();
            this.panelEx1.ResumeLayout( false );
            this.ResumeLayout( false );
        }
    }
}
