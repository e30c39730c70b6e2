/*
 * Shows a price-history area chart for the underlying of the selected option, with two horizontal
 * lines marking the hedge levels read from that option's strategy settings. Setting
 * SelectedSecurity, Periodicity or BarCount only raises the base class's full-redraw flag.
 * INT_FullRedraw then checks the selection, fetches bars on a background task and fills the
 * series, the level labels and the date-to-close map on the UI thread through BeginInvoke. The
 * range slider, the mouse wheel and mouse movement all work on the loaded points: the slider and
 * wheel set the visible window and Y scale, and mouse movement looks up the date and close under
 * the cursor.
 */
using galdaLio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.UI;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;

namespace Charting
{
    /// <summary>
    /// Chart control hosted as a part; the bars are loaded only by INT_FullRedraw, and the event
    /// handlers read the points it filled.
    /// </summary>
    internal sealed class HedgeChartView : AbstractPartControl
    {
        /// <summary>
        /// Win32 call that returns the handle of the window holding keyboard focus on the calling
        /// thread, or zero if there is none.
        /// </summary>
        [DllImport( "user32.dll", EntryPoint = "GetFocus" )]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Control that had keyboard focus before the mouse entered the chart; focus goes back to
        /// it when the mouse leaves.
        /// </summary>
        private Control m_activeControl;

        private Security m_underlying;

        private int m_barsCount;

        /// <summary>
        /// Close price per bar date, rebuilt on each load; mouse-move reads it by position, so its
        /// sorted order must match the order of the series points.
        /// </summary>
        private SortedDictionary<DateTime, double> m_historicalData;

        /// <summary>
        /// Interval, security and bar count of the last load; INT_FullRedraw fetches again only
        /// when one of these differs from the current settings.
        /// </summary>
        private PeriodicityPair m_lastGraphicPeriod;

        private Security m_lastUnderlying;

        private int m_lastBarsCount;

        private IContainer components = null;

        /// <summary>
        /// Requested bar periodicity; only its Interval is compared when deciding whether a new
        /// value or a reload is needed.
        /// </summary>
        private PeriodicityPair m_periodicity;

        private Color m_level1Color;

        private Color m_level2Color;

        private Chart chart;

        private Panel pnlBottom;

        private beeUI.beeTableLayoutPanel tlpInfo;

        private Label lblDateCaption;

        private Label lblDate;

        private Label lblPriceCaption;

        private Label lblPrice;

        private Label lblLevel1Caption;

        private Label lblLevel1;

        private Label lblLevel2Caption;

        private Label lblLevel2;

        private Nevron.UI.WinForm.Controls.NHRangeSlider rangeSlider;

        private DevComponents.DotNetBar.PanelEx panelMain;

        /// <summary>
        /// The single area series, cached from Series[0] in the constructor.
        /// </summary>
        private Series m_series;

        /// <summary>
        /// Cached from AxisY2.StripLines[1]; note that level 2 is StripLines[0].
        /// </summary>
        private StripLine stripLevel1;

        private StripLine stripLevel2;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Security SelectedSecurity
        {
            get
            {
                return this.m_underlying;
            }
            set
            {
                // Flags a full redraw on every set, even when the same security is assigned again.
                this.m_underlying = value;
                this.m_fullRedrawRequired = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PeriodicityPair Periodicity
        {
            get
            {
                return this.m_periodicity;
            }
            set
            {
                // A null value is ignored. A value whose Interval equals the current one is also
                // dropped, even if its Periodicity differs, so that change neither applies nor
                // flags a redraw.
                if( value == null || ( this.m_periodicity != null && this.m_periodicity.Interval == value.Interval ) )
                {
                    return;
                }
                this.m_periodicity = value;
                this.m_fullRedrawRequired = true;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BarCount
        {
            get
            {
                return this.m_barsCount;
            }
            set
            {
                // Counts under 50 are silently ignored, as are repeats of the current count; 500
                // is the default set in the constructor.
                if( value < 50 )
                {
                    return;
                }
                if( value == this.m_barsCount )
                {
                    return;
                }
                this.m_barsCount = value;
                this.m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Applies the default periodicity and bar count, builds the controls, then restyles them
        /// from the canvas luminance. Strip lines and the series are cached only after
        /// InitializeComponent has created them.
        /// </summary>
        public HedgeChartView()
        {
            this.m_periodicity = new PeriodicityPair( DataFeed.Periodicity.Day, 1 );
            this.m_barsCount = 500;
            this.m_level1Color = ChartFactory.GetThemeColor( 661, 741 );
            this.m_level2Color = ctlSettingsWizardSecurities.GetThemeColor( 142, 249 );
            this.InitializeComponent();
            LegendHelpers.ApplyChartStyle( this.chart, 78, '@' );
            PeriodicityChartPanel.ApplyRangeSliderStyle( this.rangeSlider, 'æ', 224 );
            this.m_series = this.chart.Series[0];
            this.stripLevel2 = this.chart.ChartAreas[0].AxisY2.StripLines[0];
            this.stripLevel1 = this.chart.ChartAreas[0].AxisY2.StripLines[1];
            // Entering the chart takes focus so that wheel events reach OnChartMouseWheel; leaving
            // gives focus back.
            this.chart.MouseEnter += this.OnChartMouseEnter;
            this.chart.MouseLeave += this.OnChartMouseLeave;
            this.chart.MouseWheel += this.OnChartMouseWheel;
            this.chart.MouseMove += this.OnChartMouseMove;
            int luminance = HedgeFrequencyPanel.GetLuminanceLevel( DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor, '\0', '\u000F' );
            // A luminance above 127 counts as a light canvas, and each colour pair takes its first
            // choice for light and its second for dark.
            Color textColor = luminance > 127 ? ctlSettingsWizardSecurities.GetThemeColor( 666, 738 ) : ChartFactory.GetThemeColor( 478, 431 );
            Color gridColor = luminance > 127 ? ctlSettingsWizardSecurities.GetThemeColor( 154, 224 ) : ctlSettingsWizardSecurities.GetThemeColor( 730, 675 );
            this.m_level1Color = luminance > 127 ? ChartFactory.GetThemeColor( 235, 153 ) : ChartFactory.GetThemeColor( 548, 596 );
            this.m_level2Color = luminance > 127 ? ctlSettingsWizardSecurities.GetThemeColor( 432, 459 ) : ctlSettingsWizardSecurities.GetThemeColor( 397, 506 );
            this.chart.BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.chart.BackSecondaryColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.pnlBottom.BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            foreach( Title title in this.chart.Titles )
            {
                if( title != null )
                {
                    title.ForeColor = textColor;
                }
            }
            // Titles[1] carries the status text and the security name; it is drawn faint, with
            // alpha 64 on a light canvas and 32 on a dark one.
            this.chart.Titles[1].ForeColor = luminance > 127 ? Color.FromArgb( 64, textColor ) : Color.FromArgb( 32, textColor );
            Axis[] axes = this.chart.ChartAreas[0].Axes;
            for( int i = 0; i < axes.Length; i++ )
            {
                Axis axis = axes[i];
                if( axis != null )
                {
                    axis.LineColor = textColor;
                    axis.LabelStyle.ForeColor = textColor;
                    axis.TitleForeColor = textColor;
                    axis.MajorTickMark.LineColor = textColor;
                    axis.MajorGrid.LineColor = gridColor;
                }
            }
            foreach( Legend legend in this.chart.Legends )
            {
                if( legend != null )
                {
                    legend.ForeColor = textColor;
                    legend.TitleForeColor = textColor;
                }
            }
            foreach( Series series in this.chart.Series )
            {
                if( series != null )
                {
                    series.BorderColor = textColor;
                    series.LabelForeColor = textColor;
                }
            }
            // The strip lines and their value labels share one colour per level, so a line and its
            // number match.
            this.stripLevel1.BorderColor = this.m_level1Color;
            this.stripLevel1.BackColor = this.m_level1Color;
            this.stripLevel1.ForeColor = this.m_level1Color;
            this.stripLevel2.BorderColor = this.m_level2Color;
            this.stripLevel2.BackColor = this.m_level2Color;
            this.stripLevel2.ForeColor = this.m_level2Color;
            this.lblLevel1.ForeColor = this.m_level1Color;
            this.lblLevel2.ForeColor = this.m_level2Color;
            // These lines come after the generic series loop above, so they replace its border
            // colour for the main series with a half-transparent one.
            this.m_series.BorderColor = Color.FromArgb( 128, textColor );
            this.m_series.Color = luminance > 127 ? Color.FromArgb( 32, 0, 96, 128 ) : Color.FromArgb( 32, 0, 192, 255 );
            this.m_series.BackSecondaryColor = luminance > 127 ? Color.FromArgb( 32, 0, 0, 64 ) : Color.FromArgb( 32, 0, 0, 128 );
            this.chart.ChartAreas[0].CursorX.LineColor = textColor;
        }

        protected override void INT_AutoSize()
        {
            // Turns auto-sizing off; the control keeps the size its host gives it.
            this.m_autoSize = false;
        }

        /// <summary>
        /// Left empty: a light redraw changes nothing here, and all updates happen in
        /// INT_FullRedraw.
        /// </summary>
        protected override void INT_Redraw()
        {
        }

        /// <summary>
        /// Each failed precondition resets the display and puts a status message in Titles[1]. When
        /// all pass, the method reloads only if the interval, the security reference or the bar
        /// count differs from the last load. The last-load values are recorded before the fetch, so
        /// a failed or empty fetch is not retried until one of them changes.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if( this.m_underlying == null || this.m_periodicity == null )
            {
                this.ResetDisplay();
                this.chart.Titles[1].Text = ctlSettingsWizardOrders.DecodeString( 5, 935025968, 'Ñ', null );
                return;
            }
            // Only options are charted; any other security type ends with a message.
            Option selectedOption = this.m_underlying as Option;
            if( selectedOption == null )
            {
                this.ResetDisplay();
                this.chart.Titles[1].Text = ctlSettingsWizardOrders.DecodeString( 0, 935025973, 'ò', null );
                return;
            }
            Underlying underlyingSecurity = StrategySettingsView.GetUnderlying( selectedOption, 755, 742 );
            if( underlyingSecurity == null || ( (Security)underlyingSecurity ).Symbol == null || ctlSubviewCharts.GetDataFeed( underlyingSecurity, '̠', '̌' ) == null )
            {
                this.ResetDisplay();
                this.chart.Titles[1].Text = ctlSettingsWizardOrders.DecodeString( 3, 935025974, '.', null );
                return;
            }
            StrategyContext context = HedgeOrdersSettingsPanel.GetStrategyContext( selectedOption, 551, 539 );
            if( context == null || ControlChecker.IsInvalid( context, 'Ϲ', 'λ' ) || IxroLio.Hedging.Properties.Resources.GetStrategySettings( context, 437, 463 ) == null )
            {
                this.ResetDisplay();
                this.chart.Titles[1].Text = ctlSettingsWizardOrders.DecodeString( 3, 935025974, 'p', null );
                return;
            }
            bool reload = false;
            // Sets reload when the interval changed since the last load; the next two checks do
            // the same for the security and the bar count.
            if( this.m_lastGraphicPeriod == null || this.m_lastGraphicPeriod.Interval != this.m_periodicity.Interval )
            {
                reload = true;
            }
            if( this.m_lastUnderlying == null || this.m_lastUnderlying != this.m_underlying )
            {
                reload = true;
            }
            if( this.m_barsCount != this.m_lastBarsCount )
            {
                reload = true;
            }
            if( !reload )
            {
                return;
            }
            this.m_lastGraphicPeriod = this.m_periodicity;
            this.m_lastUnderlying = this.m_underlying;
            this.m_lastBarsCount = this.m_barsCount;
            ChartSelection chartSelection = new ChartSelection()
            {
                BarsCount = this.m_barsCount,
                Interval = this.m_periodicity.Interval,
                Periodicity = this.m_periodicity.Periodicity,
                SymbolSelection = ( (Security)underlyingSecurity ).Symbol
            };
            // Daily or coarser periodicity selects the first date format, and intraday selects the
            // second; the same format is used for point labels and X axis labels.
            string dateFormat = this.m_periodicity.Periodicity >= DataFeed.Periodicity.Day ? ctlSettingsWizardOrders.DecodeString( 6, 935025941, 'o', null ) : ctlSettingsWizardOrders.DecodeString( 7, 935025959, 'o', null );
            this.ResetDisplay();
            this.chart.Titles[1].Text = ctlSubviewCharts.DecodeString( 461609925, 'G', null, 2 );
            List<Bar> bars = null;
            // The history request runs on a thread-pool task so the UI does not block; bars is
            // captured and read by the continuation once the task finishes.
            Task.Factory.StartNew( () =>
            {
                string error;
                bars = ctlSubviewCharts.GetDataFeed( underlyingSecurity, 'ɛ', 'ɷ' ).GetHistory( chartSelection, out error, Guid.Empty );
            } ).ContinueWith( task =>
            {
                // Fewer than 3 bars, or a null result, ends the load with a status message and
                // leaves the earlier points in the series.
                if( bars == null || bars.Count < 3 )
                {
                    this.chart.Titles[1].Text = ctlSubviewCharts.DecodeString( 461609946, '\u0095', null, 8 );
                    return;
                }
                if( SecurityChartPanel.TryFocusControl( this, 74, '9' ) )
                {
                    return;
                }
                // The series and labels are changed on the UI thread by marshalling through
                // BeginInvoke.
                this.BeginInvoke( new MethodInvoker( () =>
                {
                    if( SecurityChartPanel.TryFocusControl( this, 883, '̀' ) )
                    {
                        return;
                    }
                    // When the control is not visible, the full-redraw flag is raised again and
                    // nothing is drawn.
                    if( !ctlViewHedging.IsControlVisible( this, 415, 504 ) )
                    {
                        ControlChecker.SetFullRedrawRequired( this, true, 'ų', 365 );
                        return;
                    }
                    try
                    {
                        this.m_historicalData = new SortedDictionary<DateTime, double>();
                        this.chart.Titles[1].Text = ctlSettingsWizardSecurities.GetDisplayName( underlyingSecurity, 525, 625 );
                        // SuspendUpdates is paired with ResumeUpdates in the finally block, so the
                        // series is resumed even when filling it throws.
                        this.m_series.Points.SuspendUpdates();
                        this.m_series.Points.Clear();
                        this.m_series.Enabled = true;
                        HedgeMode hedgeMode = HedgeOrdersSettingsPanel.GetHedgeMode( IxroLio.Hedging.Properties.Resources.GetStrategySettings( HedgeOrdersSettingsPanel.GetStrategyContext( selectedOption, 410, 422 ), 19, 105 ), 990, 'Ͼ' );
                        // With no automatic hedge mode, both strip offsets go to negative
                        // infinity, which keeps the lines off any visible range, and the labels
                        // show fixed text in place of values.
                        if( hedgeMode == HedgeMode.None || hedgeMode == HedgeMode.Manual )
                        {
                            this.stripLevel1.IntervalOffset = double.NegativeInfinity;
                            this.stripLevel2.IntervalOffset = double.NegativeInfinity;
                            this.lblLevel1.Text = ctlSettingsWizardOrders.DecodeString( 8, 935025978, 'F', null );
                            this.lblLevel2.Text = ctlSettingsWizardOrders.DecodeString( 0, 935025970, 'â', null );
                        }
                        else
                        {
                            // stripLevel1 sits at the hedge ratio and stripLevel2 at the hedge
                            // level; both values are computed again below to fill the labels with
                            // the same numbers.
                            this.stripLevel1.IntervalOffset = StrategySettingsView.ComputeHedgeRatio( selectedOption, 530, 631 );
                            this.stripLevel2.IntervalOffset = ctlSettingsWizardOrders.ComputeHedgeLevel( selectedOption, 722, 644 );
                            double level1 = StrategySettingsView.ComputeHedgeRatio( selectedOption, 415, 506 );
                            this.lblLevel1.Text = level1.ToString( ctlSubviewCharts.DecodeString( 461609946, 'ú', null, 2 ), ctlViewHedging.GetFormatProvider( 361, 354 ) );
                            double level2 = ctlSettingsWizardOrders.ComputeHedgeLevel( selectedOption, 265, 351 );
                            this.lblLevel2.Text = level2.ToString( ctlSubviewCharts.DecodeString( 461609946, '\u001B', null, 2 ), ctlViewHedging.GetFormatProvider( 137, 130 ) );
                        }
                        foreach( Bar bar in bars )
                        {
                            BarInterface barData = bar;
                            // AddY gives no X value, so points are plotted at positions 1, 2, 3
                            // and so on; OnChartMouseMove relies on that when it subtracts 1.
                            int index = this.m_series.Points.AddY( barData.Close );
                            DataPoint dataPoint = this.m_series.Points[index];
                            if( dataPoint != null )
                            {
                                dataPoint.AxisLabel = barData.Date.ToString( dateFormat );
                            }
                            // A repeated bar date makes Add throw; the catch logs it, and finally
                            // still resumes updates and resets the slider over the points added so
                            // far.
                            this.m_historicalData.Add( barData.Date, barData.Close );
                        }
                        this.chart.ChartAreas[0].AxisX.LabelStyle.Format = dateFormat;
                    }
                    catch( Exception ex )
                    {
                        zalneBex.Logger.Iceberg.Error( ex );
                    }
                    finally
                    {
                        // If fewer than 3 points were plotted, the name in Titles[1] is replaced
                        // by a status message.
                        if( this.m_series.Points.Count < 3 )
                        {
                            this.chart.Titles[1].Text = ctlSubviewCharts.DecodeString( 461609941, '@', null, 7 );
                        }
                        this.m_series.Points.ResumeUpdates();
                        // The slider spans 0 to the point count and is set to its full range, so,
                        // for example, 500 bars give a range of 0 to 500.
                        this.rangeSlider.Minimum = 0d;
                        this.rangeSlider.Maximum = (double)this.m_series.Points.Count;
                        this.rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD( this.rangeSlider.Minimum, this.rangeSlider.Maximum );
                    }
                } ) );
            } );
        }

        /// <summary>
        /// Hides the series, blanks every value label and parks the cursor at pixel -100 so it is
        /// drawn outside the plot.
        /// </summary>
        private void ResetDisplay()
        {
            this.m_series.Enabled = false;
            this.lblDate.Text = String.Empty;
            this.lblPrice.Text = String.Empty;
            this.lblLevel1.Text = String.Empty;
            this.lblLevel2.Text = String.Empty;
            this.chart.ChartAreas[0].CursorX.SetCursorPixelPosition( new PointF( -100f, 0f ), true );
        }

        /// <summary>
        /// Sets the X window to the slider range and fits the Y2 axis to the lowest and highest
        /// close inside it. For 500 points and a range of 100 to 600, the scan runs from 100 to
        /// 499.
        /// </summary>
        private void OnRangeSliderRangeChanged( object sender, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e )
        {
            if( this.m_series.Points.Count < 1 )
            {
                return;
            }
            int rangeStart = (int)HedgeFrequencyPanel.GetRangeSlider( e, 1, 80 ).Range.Begin;
            int rangeEnd = (int)HedgeFrequencyPanel.GetRangeSlider( e, 325, 276 ).Range.End;
            // An empty or inverted range leaves the axes as they are.
            if( rangeStart >= rangeEnd )
            {
                return;
            }
            // Clamps the scan end to the last point index; the X maximum below still uses the
            // unclamped rangeEnd.
            int last = rangeEnd >= this.m_series.Points.Count - 1 ? this.m_series.Points.Count - 1 : rangeEnd;
            double minValue = double.PositiveInfinity;
            double maxValue = double.NegativeInfinity;
            for( int i = rangeStart; i <= last; i++ )
            {
                DataPoint dataPoint = this.m_series.Points[i];
                // Null, empty or valueless points are skipped, so they take no part in the Y
                // bounds.
                if( dataPoint == null || dataPoint.YValues == null || dataPoint.YValues.Length < 1 || dataPoint.IsEmpty )
                {
                    continue;
                }
                double value = dataPoint.YValues[0];
                if( value < minValue )
                {
                    minValue = value;
                }
                if( value > maxValue )
                {
                    maxValue = value;
                }
            }
            // If no point was scanned, the bounds stay infinite and become NaN, which lets the
            // chart auto-scale that axis.
            if( double.IsInfinity( minValue ) || double.IsInfinity( maxValue ) )
            {
                minValue = double.NaN;
                maxValue = double.NaN;
            }
            // The label format is derived from the larger absolute bound; this is computed before
            // the UI delegate runs.
            string axisFormat = calneVo.Extensions.ScaleString( System.Math.Max( System.Math.Abs( minValue ), System.Math.Abs( maxValue ) ), ctlSubviewCharts.DecodeString( 461609981, 'M', null, 4 ) );
            base.BeginInvoke( new MethodInvoker( () =>
            {
                this.chart.ChartAreas[0].AxisX.Minimum = rangeStart;
                // A flat range with minimum equal to maximum would give a zero-height axis, so
                // auto-scaling is used for it too.
                if( System.Math.Abs( minValue - maxValue ) < double.Epsilon )
                {
                    minValue = double.NaN;
                    maxValue = double.NaN;
                }
                this.chart.ChartAreas[0].AxisY2.Minimum = minValue;
                this.chart.ChartAreas[0].AxisX.Maximum = rangeEnd;
                this.chart.ChartAreas[0].AxisY2.Maximum = maxValue;
                this.chart.ChartAreas[0].AxisY2.LabelStyle.Format = axisFormat;
            } ) );
        }

        /// <summary>
        /// Focus is taken only when this control's form is the active form; m_activeControl is
        /// cleared first so a stale control is never refocused.
        /// </summary>
        private void OnChartMouseEnter( object sender, EventArgs e )
        {
            this.m_activeControl = null;
            if( Form.ActiveForm != this.FindForm() )
            {
                return;
            }
            IntPtr focus = GetFocus();
            if( focus != IntPtr.Zero )
            {
                this.m_activeControl = Control.FromHandle( focus );
            }
            this.chart.Focus();
        }

        /// <summary>
        /// Clears the hover readout, hides the cursor line and gives focus back to whatever held it
        /// before OnChartMouseEnter.
        /// </summary>
        private void OnChartMouseLeave( object sender, EventArgs e )
        {
            this.lblDate.Text = String.Empty;
            this.lblPrice.Text = String.Empty;
            this.chart.ChartAreas[0].CursorX.SetCursorPixelPosition( new PointF( -100f, 0f ), true );
            if( this.m_activeControl != null )
            {
                this.m_activeControl.Focus();
            }
        }

        /// <summary>
        /// Each wheel notch of 120 moves both slider ends one point inward, and a negative delta
        /// moves them outward. For a range of 0 to 500 and a delta of 240, the new range is 2 to
        /// 498.
        /// </summary>
        private void OnChartMouseWheel( object sender, MouseEventArgs e )
        {
            int num = e.Delta / 120;
            int num2 = (int)this.rangeSlider.Range.Begin;
            int num3 = (int)this.rangeSlider.Range.End;
            num2 += num;
            num3 -= num;
            // The ends are clamped to the slider bounds; a move that would make the range empty or
            // inverted is dropped.
            if( num3 > this.rangeSlider.Maximum )
            {
                num3 = (int)this.rangeSlider.Maximum;
            }
            if( num2 < this.rangeSlider.Minimum )
            {
                num2 = (int)this.rangeSlider.Minimum;
            }
            if( num2 >= num3 )
            {
                return;
            }
            this.rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD( (double)num2, (double)num3 );
        }

        /// <summary>
        /// Moves the X cursor to the mouse and shows the date and close of the bar under it.
        /// </summary>
        private void OnChartMouseMove( object sender, MouseEventArgs e )
        {
            PointF location = new PointF( (float)e.X, (float)e.Y );
            this.chart.ChartAreas[0].CursorX.SetCursorPixelPosition( location, true );
            double position = this.chart.ChartAreas[0].CursorX.Position;
            if( double.IsNaN( position ) )
            {
                return;
            }
            int count = this.m_series.Points.Count;
            // Converts the 1-based cursor position to a point index with Convert's
            // round-to-nearest rule; for example, position 3.4 gives 2.4, which rounds to 2, the
            // third point.
            long num = System.Convert.ToInt64( position - 1.0 );
            // Positions outside the loaded points leave the readout unchanged.
            if( num < 0L || num >= (long)count )
            {
                return;
            }
            // Index lookup by position in the date-sorted map; it matches the plotted point only
            // when the bars arrived in ascending date order.
            DateTime key = this.m_historicalData.Keys.ToList<DateTime>()[(int)num];
            double value = this.m_historicalData.Values.ToList<double>()[(int)num];
            string dateFormat;
            // Chooses the date format from the periodicity, like INT_FullRedraw but with its own
            // format strings.
            if( this.m_periodicity != null && this.m_periodicity.Periodicity >= DataFeed.Periodicity.Day )
            {
                dateFormat = ctlSettingsWizardOrders.DecodeString( 5, 935025942, 'ð', null );
            }
            else
            {
                dateFormat = ctlSettingsWizardOrders.DecodeString( 6, 935025958, 'V', null );
            }
            this.lblDate.Text = key.ToString( dateFormat );
            // The price is formatted with the invariant culture, whatever the user's locale.
            this.lblPrice.Text = value.ToString( ctlSubviewCharts.DecodeString( 461609951, '\u0082', null, 7 ), CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then defers to the
        /// base class.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( this.components != null )
                {
                    this.components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer-generated layout: a chart over a bottom info row and a range slider, all docked
        /// in one panel. AxisY2 gets two strip lines whose initial offsets are replaced at load,
        /// and the area series is plotted against that secondary Y axis. The info row has ten
        /// columns: fixed edge columns of 20 and 24 pixels and eight equal 12.5% columns for the
        /// caption and value pairs. The slider's RangeChanged event is wired to
        /// OnRangeSliderRangeChanged here.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea = new ChartArea();
            StripLine stripLine = new StripLine();
            StripLine stripLine2 = new StripLine();
            StripLine stripLine3 = new StripLine();
            StripLine stripLine4 = new StripLine();
            Series series = new Series();
            Title title = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager( typeof( HedgeChartView ) );
            this.chart = new Chart();
            this.pnlBottom = new Panel();
            this.tlpInfo = new beeUI.beeTableLayoutPanel();
            this.lblDateCaption = new Label();
            this.lblDate = new Label();
            this.lblPriceCaption = new Label();
            this.lblPrice = new Label();
            this.lblLevel1Caption = new Label();
            this.lblLevel1 = new Label();
            this.lblLevel2Caption = new Label();
            this.lblLevel2 = new Label();
            this.rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            ((ISupportInitialize)this.chart).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.tlpInfo.SuspendLayout();
            this.panelMain.SuspendLayout();
            base.SuspendLayout();
            this.chart.BackColor = Color.FromArgb( 40, 40, 40 );
            this.chart.BackGradientStyle = GradientStyle.TopBottom;
            this.chart.BackSecondaryColor = Color.FromArgb( 26, 26, 26 );
            chartArea.AxisX.IsMarginVisible = false;
            chartArea.AxisX.IsStartedFromZero = false;
            chartArea.AxisX.LabelStyle.Font = new Font( ctlSubviewCharts.DecodeString( 461609977, 'Ñ', null, 4 ), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
            chartArea.AxisX.LabelStyle.ForeColor = ChartFactory.GetThemeColor( 505, 392 );
            chartArea.AxisX.LineColor = ChartFactory.GetThemeColor( 401, 480 );
            chartArea.AxisX.MajorGrid.LineColor = Color.FromArgb( 60, 60, 60 );
            chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisX.MajorTickMark.LineColor = ChartFactory.GetThemeColor( 409, 488 );
            chartArea.AxisX2.IsMarginVisible = false;
            chartArea.AxisX2.IsStartedFromZero = false;
            chartArea.AxisX2.LabelStyle.Font = new Font( ctlSubviewCharts.DecodeString( 461609982, 'y', null, 3 ), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
            chartArea.AxisX2.LabelStyle.ForeColor = ChartFactory.GetThemeColor( 686, 735 );
            chartArea.AxisX2.LineColor = ChartFactory.GetThemeColor( 376, 265 );
            chartArea.AxisX2.MajorGrid.LineColor = ctlSettingsWizardSecurities.GetThemeColor( 883, 778 );
            chartArea.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisX2.MajorTickMark.LineColor = ChartFactory.GetThemeColor( 148, 229 );
            stripLine.BackColor = ctlSettingsWizardSecurities.GetThemeColor( 91, 32 );
            stripLine.BorderColor = ctlSettingsWizardSecurities.GetThemeColor( 84, 47 );
            stripLine.Font = new Font( ctlSubviewCharts.DecodeString( 461609980, '\r', null, 1 ), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
            stripLine.ForeColor = ctlSettingsWizardSecurities.GetThemeColor( 537, 610 );
            stripLine.IntervalOffset = 55.0;
            stripLine.Text = ctlSubviewCharts.DecodeString( 461609960, '¼', null, 2 );
            stripLine2.BackColor = ctlSettingsWizardSecurities.GetThemeColor( 280, 356 );
            stripLine2.BorderColor = ctlSettingsWizardSecurities.GetThemeColor( 30, 98 );
            stripLine2.Font = new Font( ctlSubviewCharts.DecodeString( 461609982, 'G', null, 3 ), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
            stripLine2.ForeColor = ctlSettingsWizardSecurities.GetThemeColor( 931, 991 );
            stripLine2.IntervalOffset = 45.0;
            stripLine2.Text = ctlSettingsWizardOrders.DecodeString( 1, 935025949, 'Ô', null );
            chartArea.AxisX2.StripLines.Add( stripLine );
            chartArea.AxisX2.StripLines.Add( stripLine2 );
            chartArea.AxisX2.Title = ctlSubviewCharts.DecodeString( 461609961, '\u0080', null, 5 );
            chartArea.AxisX2.TitleFont = new Font( ctlSubviewCharts.DecodeString( 461609982, ',', null, 3 ), 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0 );
            chartArea.AxisX2.TitleForeColor = ChartFactory.GetThemeColor( 780, 893 );
            chartArea.AxisY.IsMarginVisible = false;
            chartArea.AxisY2.IsStartedFromZero = false;
            chartArea.AxisY2.LabelStyle.Font = new Font( ctlSubviewCharts.DecodeString( 461609976, 'ú', null, 5 ), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
            chartArea.AxisY2.LabelStyle.ForeColor = ChartFactory.GetThemeColor( 807, 854 );
            chartArea.AxisY2.LineColor = ChartFactory.GetThemeColor( 431, 478 );
            chartArea.AxisY2.MajorGrid.LineColor = Color.FromArgb( 60, 60, 60 );
            chartArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisY2.MajorTickMark.LineColor = ChartFactory.GetThemeColor( 401, 480 );
            stripLine3.BackColor = ctlSettingsWizardSecurities.GetThemeColor( 131, 248 );
            stripLine3.BorderColor = ctlSettingsWizardSecurities.GetThemeColor( 406, 493 );
            stripLine3.Font = new Font( ctlSubviewCharts.DecodeString( 461609979, 'å', null, 6 ), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
            stripLine3.ForeColor = ctlSettingsWizardSecurities.GetThemeColor( 558, 597 );
            stripLine3.IntervalOffset = 45.0;
            stripLine3.Text = ctlSubviewCharts.DecodeString( 461609962, '\u008E', null, 0 );
            stripLine4.BackColor = ctlSettingsWizardSecurities.GetThemeColor( 967, 955 );
            stripLine4.BorderColor = ctlSettingsWizardSecurities.GetThemeColor( 238, 146 );
            stripLine4.Font = new Font( ctlSubviewCharts.DecodeString( 461609978, '#', null, 7 ), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
            stripLine4.ForeColor = ctlSettingsWizardSecurities.GetThemeColor( 806, 858 );
            stripLine4.IntervalOffset = 55.0;
            stripLine4.Text = ctlSettingsWizardOrders.DecodeString( 2, 935025950, '3', null );
            chartArea.AxisY2.StripLines.Add( stripLine3 );
            chartArea.AxisY2.StripLines.Add( stripLine4 );
            chartArea.AxisY2.TextOrientation = TextOrientation.Rotated270;
            chartArea.AxisY2.Title = ctlSubviewCharts.DecodeString( 461609964, 'Í', null, 0 );
            chartArea.AxisY2.TitleFont = new Font( ctlSubviewCharts.DecodeString( 461609982, 'Ú', null, 3 ), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0 );
            chartArea.AxisY2.TitleForeColor = ChartFactory.GetThemeColor( 342, 295 );
            chartArea.BackColor = ctlSettingsWizardSecurities.GetThemeColor( 13, 112 );
            chartArea.BackGradientStyle = GradientStyle.TopBottom;
            chartArea.BackSecondaryColor = ctlSettingsWizardSecurities.GetThemeColor( 305, 332 );
            chartArea.CursorX.LineColor = ChartFactory.GetThemeColor( 107, 26 );
            chartArea.Name = ctlSubviewCharts.DecodeString( 461609878, 'w', null, 8 );
            this.chart.ChartAreas.Add( chartArea );
            this.chart.Dock = DockStyle.Fill;
            this.chart.Location = new Point( 0, 0 );
            this.chart.Name = ctlSubviewCharts.DecodeString( 461609867, '\u001F', null, 0 );
            series.BackGradientStyle = GradientStyle.TopBottom;
            series.BackSecondaryColor = Color.FromArgb( 32, 0, 0, 128 );
            series.BorderColor = Color.FromArgb( 128, 255, 255, 255 );
            series.BorderWidth = 2;
            series.ChartArea = ctlSubviewCharts.DecodeString( 461609885, 'A', null, 3 );
            series.Name = ctlSubviewCharts.DecodeString( 461609865, '÷', null, 5 );
            series.ChartType = SeriesChartType.Area;
            series.Color = Color.FromArgb( 32, 0, 192, 255 );
            series.YAxisType = AxisType.Secondary;
            this.chart.Series.Add( series );
            this.chart.Size = new Size( 916, 475 );
            this.chart.TabIndex = 1;
            this.chart.Text = ctlSubviewCharts.DecodeString( 461609914, 'b', null, 0 );
            title.Alignment = ContentAlignment.BottomLeft;
            title.DockedToChartArea = ctlSubviewCharts.DecodeString( 461609887, '\n', null, 1 );
            title.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title.Font = new Font( ctlSubviewCharts.DecodeString( 461609981, 'h', null, 0 ), 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
            title.ForeColor = ChartFactory.GetThemeColor( 724, 677 );
            title.Name = ctlSettingsWizardOrders.DecodeString( 2, 935025923, 'l', null );
            title.Text = ctlSettingsWizardOrders.DecodeString( 5, 935025931, 'ú', null );
            title2.Alignment = ContentAlignment.MiddleLeft;
            title2.DockedToChartArea = ctlSubviewCharts.DecodeString( 461609878, '\u0080', null, 8 );
            title2.Font = new Font( ctlSubviewCharts.DecodeString( 461609979, '\u009B', null, 6 ), 36f, FontStyle.Bold, GraphicsUnit.Point, (byte)0 );
            title2.ForeColor = Color.FromArgb( 32, 255, 255, 255 );
            title2.Name = ctlSubviewCharts.DecodeString( 461609890, 'ù', null, 1 );
            title2.Text = ctlSubviewCharts.DecodeString( 461609900, 'ê', null, 4 );
            title3.Font = new Font( ctlSubviewCharts.DecodeString( 461609973, '4', null, 8 ), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0 );
            title3.ForeColor = ChartFactory.GetThemeColor( 662, 743 );
            title3.Name = ctlSettingsWizardOrders.DecodeString( 2, 935026042, 'ñ', null );
            title3.Text = ctlSettingsWizardOrders.DecodeString( 8, 935026025, 'q', null );
            this.chart.Titles.Add( title );
            this.chart.Titles.Add( title2 );
            this.chart.Titles.Add( title3 );
            this.pnlBottom.BackColor = Color.FromArgb( 26, 26, 26 );
            this.pnlBottom.Controls.Add( this.tlpInfo );
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point( 0, 475 );
            this.pnlBottom.Name = ctlSettingsWizardOrders.DecodeString( 2, 935026009, '\u0091', null );
            this.pnlBottom.Size = new Size( 916, 28 );
            this.pnlBottom.TabIndex = 2;
            this.tlpInfo.BackColor = ctlSettingsWizardSecurities.GetThemeColor( 705, 700 );
            this.tlpInfo.ColumnCount = 10;
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Absolute, 20f ) );
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 12.5f ) );
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 12.5f ) );
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 12.5f ) );
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 12.5f ) );
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 12.5f ) );
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 12.5f ) );
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 12.5f ) );
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 12.5f ) );
            this.tlpInfo.ColumnStyles.Add( new ColumnStyle( SizeType.Absolute, 24f ) );
            this.tlpInfo.Controls.Add( this.lblDateCaption, 1, 0 );
            this.tlpInfo.Controls.Add( this.lblDate, 2, 0 );
            this.tlpInfo.Controls.Add( this.lblPriceCaption, 3, 0 );
            this.tlpInfo.Controls.Add( this.lblPrice, 4, 0 );
            this.tlpInfo.Controls.Add( this.lblLevel1Caption, 5, 0 );
            this.tlpInfo.Controls.Add( this.lblLevel1, 6, 0 );
            this.tlpInfo.Controls.Add( this.lblLevel2Caption, 7, 0 );
            this.tlpInfo.Controls.Add( this.lblLevel2, 8, 0 );
            this.tlpInfo.Dock = DockStyle.Fill;
            this.tlpInfo.Location = new Point( 0, 0 );
            this.tlpInfo.Name = ctlSubviewCharts.DecodeString( 461609814, '®', null, 3 );
            this.tlpInfo.RowCount = 1;
            this.tlpInfo.RowStyles.Add( new RowStyle( SizeType.Percent, 100f ) );
            this.tlpInfo.Size = new Size( 916, 28 );
            this.tlpInfo.TabIndex = 0;
            this.lblDateCaption.AutoSize = true;
            this.lblDateCaption.Dock = DockStyle.Fill;
            this.lblDateCaption.Location = new Point( 23, 0 );
            this.lblDateCaption.Name = ctlSubviewCharts.DecodeString( 461609816, '\u0081', null, 6 );
            this.lblDateCaption.Size = new Size( 103, 28 );
            this.lblDateCaption.TabIndex = 0;
            this.lblDateCaption.Text = ctlSettingsWizardOrders.DecodeString( 1, 935026013, '"', null );
            this.lblDateCaption.TextAlign = ContentAlignment.MiddleRight;
            this.lblDate.AutoSize = true;
            this.lblDate.Dock = DockStyle.Fill;
            this.lblDate.Location = new Point( 132, 0 );
            this.lblDate.Name = ctlSubviewCharts.DecodeString( 461609798, '§', null, 5 );
            this.lblDate.Size = new Size( 103, 28 );
            this.lblDate.TabIndex = 1;
            this.lblDate.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPriceCaption.AutoSize = true;
            this.lblPriceCaption.Dock = DockStyle.Fill;
            this.lblPriceCaption.Location = new Point( 241, 0 );
            this.lblPriceCaption.Name = ctlSettingsWizardOrders.DecodeString( 8, 935025984, 'c', null );
            this.lblPriceCaption.Size = new Size( 103, 28 );
            this.lblPriceCaption.TabIndex = 2;
            this.lblPriceCaption.Text = ctlSubviewCharts.DecodeString( 461609794, 'ö', null, 6 );
            this.lblPriceCaption.TextAlign = ContentAlignment.MiddleRight;
            this.lblPrice.AutoSize = true;
            this.lblPrice.Dock = DockStyle.Fill;
            this.lblPrice.Location = new Point( 350, 0 );
            this.lblPrice.Name = ctlSettingsWizardOrders.DecodeString( 4, 935025993, 'x', null );
            this.lblPrice.Size = new Size( 103, 28 );
            this.lblPrice.TabIndex = 3;
            this.lblPrice.TextAlign = ContentAlignment.MiddleLeft;
            this.lblLevel1Caption.AutoSize = true;
            this.lblLevel1Caption.Dock = DockStyle.Fill;
            this.lblLevel1Caption.Location = new Point( 459, 0 );
            this.lblLevel1Caption.Name = ctlSubviewCharts.DecodeString( 461609803, 'Î', null, 7 );
            this.lblLevel1Caption.Size = new Size( 103, 28 );
            this.lblLevel1Caption.TabIndex = 4;
            this.lblLevel1Caption.Text = ctlSettingsWizardOrders.DecodeString( 4, 935026098, '\u0018', null );
            this.lblLevel1Caption.TextAlign = ContentAlignment.MiddleRight;
            this.lblLevel1.AutoSize = true;
            this.lblLevel1.Dock = DockStyle.Fill;
            this.lblLevel1.ForeColor = Color.Lime;
            this.lblLevel1.Location = new Point( 568, 0 );
            this.lblLevel1.Name = ctlSettingsWizardOrders.DecodeString( 8, 935026089, 'é', null );
            this.lblLevel1.Size = new Size( 103, 28 );
            this.lblLevel1.TabIndex = 5;
            this.lblLevel1.TextAlign = ContentAlignment.MiddleLeft;
            this.lblLevel2Caption.AutoSize = true;
            this.lblLevel2Caption.Dock = DockStyle.Fill;
            this.lblLevel2Caption.Location = new Point( 677, 0 );
            this.lblLevel2Caption.Name = ctlSubviewCharts.DecodeString( 461609840, 'P', null, 1 );
            this.lblLevel2Caption.Size = new Size( 103, 28 );
            this.lblLevel2Caption.TabIndex = 6;
            this.lblLevel2Caption.Text = ctlSettingsWizardOrders.DecodeString( 2, 935026088, '\u0019', null );
            this.lblLevel2Caption.TextAlign = ContentAlignment.MiddleRight;
            this.lblLevel2.AutoSize = true;
            this.lblLevel2.Dock = DockStyle.Fill;
            this.lblLevel2.ForeColor = Color.Red;
            this.lblLevel2.Location = new Point( 786, 0 );
            this.lblLevel2.Name = ctlSettingsWizardOrders.DecodeString( 5, 935026079, 'n', null );
            this.lblLevel2.Size = new Size( 103, 28 );
            this.lblLevel2.TabIndex = 7;
            this.lblLevel2.TextAlign = ContentAlignment.MiddleLeft;
            this.rangeSlider.Dock = DockStyle.Bottom;
            this.rangeSlider.LargeChange = 10.0;
            this.rangeSlider.Location = new Point( 0, 503 );
            this.rangeSlider.Maximum = 100.0;
            this.rangeSlider.Minimum = 0.0;
            this.rangeSlider.MinimumSize = new Size( 34, 17 );
            this.rangeSlider.Name = ctlSettingsWizardOrders.DecodeString( 2, 935026077, 'f', null );
            this.rangeSlider.Range = (Nevron.GraphicsCore.NRange1DD)componentResourceManager.GetObject( ctlSubviewCharts.DecodeString( 461609852, '\u0018', null, 6 ) );
            this.rangeSlider.Size = new Size( 916, 17 );
            this.rangeSlider.SmallChange = 1.0;
            this.rangeSlider.TabIndex = 0;
            this.rangeSlider.Text = ctlSubviewCharts.DecodeString( 461609826, '¿', null, 3 );
            this.rangeSlider.Value = 0.0;
            this.rangeSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler( this.OnRangeSliderRangeChanged );
            this.panelMain.CanvasColor = Color.Empty;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add( this.chart );
            this.panelMain.Controls.Add( this.pnlBottom );
            this.panelMain.Controls.Add( this.rangeSlider );
            this.panelMain.DisabledBackColor = Color.Empty;
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point( 0, 0 );
            this.panelMain.Name = ctlSubviewCharts.DecodeString( 461609744, 'r', null, 6 );
            this.panelMain.Size = new Size( 916, 520 );
            this.panelMain.Style.Alignment = StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            this.panelMain.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF( 7f, 14f );
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add( this.panelMain );
            this.Font = new Font( ctlSubviewCharts.DecodeString( 461609981, '\u009A', null, 0 ), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0 );
            base.Name = ctlSettingsWizardOrders.DecodeString( 6, 935026054, '$', null );
            base.Size = new Size( 916, 520 );
            ((ISupportInitialize)this.chart).EndInit();
            this.pnlBottom.ResumeLayout( false );
            this.tlpInfo.ResumeLayout( false );
            this.tlpInfo.PerformLayout();
            this.panelMain.ResumeLayout( false );
            base.ResumeLayout( false );
        }
    }
}
