/*
 * Builds and themes a comparison view of volatility data (a grid plus a five-series chart), wires
 * its grid, chart, menu and timer events, and handles private window messages that run follow-up
 * work on the UI thread. The constructor sets provisional colors, creates the snapshot cache and
 * the pending-update queue, then forces a window handle before reading the theme. It then
 * configures the grid, chart series, strip line and crosshair, and creates two threading timers
 * that stay stopped. Dispose stops and releases both timers and the designer components. WndProc
 * handles six custom messages for layout, run completion, queue draining, progress, grid
 * autosizing and chart redraws.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

using IxroLio.Volatility.Controls.Charts;
using VolatilityCharts;

using ComparisonResources      = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison;
using RealTimeResources        = IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility;
using StandardResources        = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard;
using ImpliedRealTimeResources = IxroLio.Volatility.Resources.ctlImpliedRealTime;
using SkewnessResources        = IxroLio.Volatility.Resources.CtlSkewness;

namespace IxroLio.Volatility.Controls.Comparison {

   public partial class CtlHistoricalImpliedComparison : UserControl {
      public CtlHistoricalImpliedComparison(){
         // These colors are only provisional; once the canvas luminance is known they are
         // overwritten with light- or dark-theme values.
         view.ForeColor   = ComparisonResources.GetNamedColor('Ŝ', 377);
         view.BackColor   = ComparisonResources.GetNamedColor('\u008F', 171);
         view.BorderColor = ComparisonResources.GetNamedColor('έ', 901);
         primaryColor     = ComparisonResources.GetNamedColor('ǜ', 509);
         secondaryColor   = ComparisonResources.GetNamedColor('ĕ', 308);
         view.Text        = string.Empty;

         // A ConcurrentQueue accepts items from any thread, while the WM_PROCESS_QUEUE case in
         // WndProc drains it on the UI thread.
         dataSource         = new SnapshotCache();
         view.PendingEvents = new ConcurrentQueue<ComparisonRunner>();

         view.Margin  = -1;
         view.Spacing = -1;
         view.Offset  = -1;

         // Designer fields such as ctlImpliedCompare, superGrid and statusLabel exist only after
         // this call, so every step that touches them comes after it.
         InitializeComponent();
         ctlImpliedCompare.InitializeControl<Control>(this, 756, 'ʥ');

         // The handle is created here if needed, so the HandleRef on the next line wraps a real
         // window handle and WndProc can receive the custom messages.
         if(!ImpliedRealTimeResources.IsControlReady<Control>(this, 'ų', 374))  this.CreateHandle();
         view.Handle = new HandleRef(this, this.Handle);

         //-- Theme Colors
         var metroParameters = ImpliedVolatilityChart.GetMetroParameters(977, 910);
         var luminance       = ctlImpliedCompare.GetLuminance(metroParameters.CanvasColor, 165, 222);
         // Luminance above 127 selects the light theme, for example 128 gives light colors and 127
         // gives dark ones.
         var lightTheme      = luminance > 127;

         view.ForeColor   = lightTheme ? ComparisonResources.GetNamedColor('Ɛ', 437) : ImpliedVolatilityChart.ColorForCode('ő', 305);
         view.BackColor   = lightTheme ? ComparisonResources.GetNamedColor('Ŵ', 336) : ColorPickerForm.GetDefaultColor(46, 20);
         view.BorderColor = lightTheme ? ImpliedVolatilityChart.PickNamedColor('ʎ', 729) : ImpliedVolatilityChart.ColorForCode('\u0380', 989);
         var lineColor    = lightTheme ? ComparisonResources.GetNamedColor('ʹ', 853) : ComparisonResources.GetNamedColor('`', 64);
         // Primary and secondary colors share one line color, which is also reused for the
         // threshold strip, both cursors and the faded status label.
         primaryColor     = lineColor;
         secondaryColor   = lineColor;

         //-- Grid
         BuildColumns();
         ImpliedVolatilityChart.SetGridNoRowsText<string, GridPanel>(superGrid.PrimaryGrid, ComparisonResources.LocalizedText27(), 914, '\u0380');
         superGrid.Font = this.Font;
         superGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
         IVCompareDataSerializationSupport.SetFilterImageVisibility<GridGroupByRow>(superGrid.PrimaryGrid.GroupByRow, default(ImageVisibility), 'ĸ', 'Ĩ');
         // The group-by row is configured first and then hidden, so users cannot group the grid.
         superGrid.PrimaryGrid.GroupByRow.Visible = false;
         UiPropertyHelpers.SetGridReadOnly<GridContainer>(superGrid.PrimaryGrid, true, 'Ÿ', 'Ŷ');
         ImpliedVolatilityChart2.ConfigureGridBehavior<GridPanel>(superGrid.PrimaryGrid, true, 763, 'ˣ');
         ImpliedVolatilityChart2.ConfigureGridBehavior<GridPanel>(superGrid.PrimaryGrid, false, 550, 'ȼ');

         //-- Sorting
         var sortColumn = ImpliedVolatilityChart.FindGridColumn<beeSuperGrid, object, GridPanel>(superGrid, ComparisonColumn.Underlying, superGrid.PrimaryGrid, 513, 527) as GridColumn;
         // The `as` cast yields null when the lookup finds nothing or the result is not a
         // GridColumn; in that case the grid keeps no default sort on the underlying column.
         if(null != sortColumn) SerializationExtensions.AddGridSort<GridColumn, GridPanel>(superGrid.PrimaryGrid, sortColumn, SortDirection.Ascending, 698, 'ʌ');

         ImpliedRealTimeResources.AddKeyUpHandler<KeyEventHandler, Control>(superGrid, new KeyEventHandler(OnGridKeyDown), 'Ĳ', 335);
         // Cell text and cell styles are produced on demand through these events rather than
         // stored in the cells.
         superGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(OnCellFormatting);
         superGrid.GetCellStyle          += new EventHandler<GridGetCellStyleEventArgs>(OnGridGetCellStyle);
         SkewnessResources.AddMouseUpHandler<MouseEventHandler, Control>(superGrid, new MouseEventHandler(ShowContextMenu), 'ò', 251);
         view.IconBox.Click += new EventHandler(OpenHelp);

         //-- Ctx Menu
         contextMenuItem.Click += new EventHandler(ResetSymbolAndStart);
         copyMenuItem.Click    += new EventHandler(OnSymbolSelected);
         view.ExportItem.Click += new EventHandler(RaiseSymbolChanged);

         //-- Status
         statusLabel.Text      = ComparisonResources.LocalizedText18();
         statusLabel.Visible   = false;
         view.ImageBox.Visible = false;

         //-- Chart Style (Theme)
         ChartPartControl.ApplyPointColors<DataPointCustomProperties>(view.ChartView.Series[0], lightTheme ? ComparisonResources.GetNamedColor('\u009B', 190) : ImpliedVolatilityChart.ColorForCode('ø', 152), 'Ŷ', 363);
         ChartPartControl.ApplyPointColors<DataPointCustomProperties>(view.ChartView.Series[1], lightTheme ? ImpliedVolatilityChart.MakeColor(103, 4, 4, 'ʲ', 691) : ImpliedVolatilityChart.MakeColor(251, 152, 152, 'ɞ', 607), '˄', 729);
         ChartPartControl.ApplyPointColors<DataPointCustomProperties>(view.ChartView.Series[2], lightTheme ? ComparisonResources.GetNamedColor('ȱ', 536) : ImpliedVolatilityChart.PickNamedColor('¬', 245), '̲', 815);
         ChartPartControl.ApplyPointColors<DataPointCustomProperties>(view.ChartView.Series[3], lightTheme ? ImpliedVolatilityChart.PickNamedColor('˙', 642) : ImpliedVolatilityChart.MakeColor(152, 152, 251, 'ɀ', 577), '̆', 795);
         ChartPartControl.ApplyPointColors<DataPointCustomProperties>(view.ChartView.Series[4], lightTheme ? ImpliedVolatilityChart.MakeColor(103, 103, 4, 'ͭ', 876) : ImpliedVolatilityChart.MakeColor(251, 251, 152, 'Þ', 223), '\u008C', 145);
         // This pass covers every series in the chart, including any beyond the five colored
         // above.
         foreach(Series s in view.ChartView.Series) RealTimeResources.SetDataPointColors<DataPointCustomProperties>(s, StandardResources.GetPointColor<DataPointCustomProperties>(s, 171, 245), 989, 896);

         // The tags tie each series to a period by index: 0 is 15 days, 1 is 30, 2 is 90, 3 is 180
         // and 4 is 360.
         view.ChartView.Series[0].Tag    = ComparisonVolatilityPeriods.Days_15;
         view.ChartView.Series[1].Tag    = ComparisonVolatilityPeriods.Days_30;
         view.ChartView.Series[2].Tag    = ComparisonVolatilityPeriods.Days_90;
         view.ChartView.Series[3].Tag    = ComparisonVolatilityPeriods.Days_180;
         view.ChartView.Series[4].Tag    = ComparisonVolatilityPeriods.Days_360;

         // The first X-axis strip line must exist in the designer chart; it is kept as the
         // threshold marker and drawn in the line color.
         view.ThresholdStrip = view.ChartView.ChartAreas[0].AxisX.StripLines[0];
         view.ThresholdStrip.BackColor   = lineColor;
         view.ThresholdStrip.BorderColor = lineColor;
         view.ThresholdStrip.BorderWidth = 2;
         view.ChartView.ChartAreas[0].CursorX.LineColor = lineColor;
         view.ChartView.ChartAreas[0].CursorY.LineColor = lineColor;

         view.CrossHair = new CrossHairHelper();
         view.CrossHair.VerticalPosition = CrossHairHelper.VerticalPreference.Top;
         // An alpha of 192 makes the crosshair background about three-quarters opaque, light grey
         // on light themes and dark grey on dark ones.
         view.CrossHair.BackgroundColor  = lightTheme ? Color.FromArgb(192, 192, 192, 192) : Color.FromArgb(192, 64, 64, 64);

         // Styling runs after the theme colors and series colors are set, so it sees their final
         // values.
         ApplyChartStyling();

         //-- Chart
         view.ChartView.Titles[0].Text = ComparisonResources.LocalizedText01();
         view.ChartView.Titles[1].Text = ComparisonResources.LocalizedText25();
         view.ChartView.Titles[2].Text = ComparisonResources.LocalizedText26();
         view.ChartView.ChartAreas[0].AxisY.Title  = ComparisonResources.LocalizedText33();
         view.ChartView.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
         // X-axis labels are turned off, and the legend is adjusted each time through
         // CustomizeLegend.
         view.ChartView.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(OnCustomizeLegend);

         view.ChartView.MouseMove     += new MouseEventHandler(HandleChartClick);
         view.ChartView.MouseLeave    += new EventHandler(StartRefreshTimer);
         view.ChartView.MouseDown     += new MouseEventHandler(HandleChartMouseMove);
         view.ChartView.MouseUp       += new MouseEventHandler(HandleLegendClick);
         view.ChartView.Paint         += new PaintEventHandler(this.PaintChart);
         view.ContextItem.Click       += new EventHandler(OnChangeColorsRequested);

         //-- Polling
         pollTimer = new System.Threading.Timer(new TimerCallback(OnRefreshTimerTick), null, Timeout.Infinite, Timeout.Infinite);

         // An alpha of 64 draws the status text as a faint version of the line color.
         view.StatusLabel.ForeColor = Color.FromArgb(64, lineColor);

         //-- Run Monitoring
         view.ActionButton.Click += new EventHandler(OnStopRequested);
         uiTimer.Tick += new EventHandler(HandleLoad);
         // Like pollTimer, this timer starts stopped.
         refreshTimer = new System.Threading.Timer(new TimerCallback(StopRefresh), null, Timeout.Infinite, Timeout.Infinite);

         //- Scaling
         this.Resize += new EventHandler(HandleTimerTick);

         // Layout runs last, after every control has been configured; WM_LAYOUT_CONTROLS triggers
         // the same method later.
         LayoutControls();
      }

      /// <summary>
      /// Each timer is stopped with Change before it is disposed, and the field is then set to null
      /// so a second Dispose call skips it.
      /// </summary>
      protected override void Dispose( bool disposing){
         if(disposing){
            ClearSymbolStore();

            if( pollTimer != null){
               pollTimer.Change(Timeout.Infinite, Timeout.Infinite);
               pollTimer.Dispose();
               pollTimer = null;
            }

            if( refreshTimer != null){
               refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
               refreshTimer.Dispose();
               refreshTimer = null;
            }

            if(null != components){
               components.Dispose();
               components = null;
            }
         }
         // The base class is disposed in both cases, even when disposing is false and managed
         // resources were left alone.
         base.Dispose(disposing);
      }

// -------------------------------------------------------
      protected override void WndProc( ref Message m ){
         // Values from WM_USER upward form the Win32 range for a window class's private messages,
         // so these six codes are WM_USER+1 through WM_USER+6.
         const Int32 WM_USER             = 0x0400;
         const Int32 WM_LAYOUT_CONTROLS  = WM_USER + 1;
         const Int32 WM_RUN_FINISHED     = WM_USER + 2;
         const Int32 WM_PROCESS_QUEUE    = WM_USER + 3;
         const Int32 WM_UPDATE_PROGRESS  = WM_USER + 4;
         const Int32 WM_AUTOSIZE_GRID    = WM_USER + 5;
         const Int32 WM_REFRESH_CHART    = WM_USER + 6;

         // Handled messages return without reaching base.WndProc; all other messages fall through
         // to it.
         switch( m.Msg ) {
            default:                 break;
            case WM_LAYOUT_CONTROLS: LayoutControls(); return;
            case WM_RUN_FINISHED:
               view.Status = RunStatus.OK;
               // Volatile.Write publishes the cleared running flag to other threads before the
               // panel is hidden, the UI timer stopped, the grid re-enabled and the chart redrawn.
               Volatile.Write(ref view.IsRunning, false);
               view.PanelHost.Visible = false;
               uiTimer.Enabled = false;
               superGrid.Enabled = true;
               RefreshChart();
               return;
            case WM_PROCESS_QUEUE:
               ComparisonRunner update;
               // The loop drains until the queue is empty, so one message can apply many updates,
               // including items added while it runs; null entries are skipped.
               while(view.PendingEvents.TryDequeue(out update)){
                  if(update != null) RefreshGridRows(update);
               }
               return;
            case WM_UPDATE_PROGRESS: UpdateProgress(); return;
            // Columns are resized using the control's own font, the same font the grid was given
            // in the constructor.
            case WM_AUTOSIZE_GRID:   beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, this.Font); return;
            // Refresh repaints the chart immediately instead of only invalidating it.
            case WM_REFRESH_CHART:   view.ChartView.Refresh(); return;
         }
         base.WndProc(ref m);
      }
   }
}
