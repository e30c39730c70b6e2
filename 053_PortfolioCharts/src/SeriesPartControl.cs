/*
 * Hosts a chart of twelve series plus a range slider, wiring them into a shared bindings object at
 * construction and pairing six series with six others in SeriesMap. Setting Portfolio calls
 * ApplyCashFlowColors and flags a full redraw. The full redraw starts a background recalculation
 * on a fresh ChartState only when the busy flag can be acquired, and a continuation follows it. A
 * custom window message takes a pending ChartState from sharedState and refreshes the chart on the
 * window's thread. A static value, read through CurrentValue, is shared by every instance and is
 * touched by both redraw and dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using galdaLio;
using System.Threading.Tasks;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using Nevron.UI.WinForm.Controls;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
   internal sealed partial class SeriesPartControl : AbstractPartControl
   {

      #region Messages and Flags

      /// <summary>
      /// Win32 GetFocus returns the handle of the window with keyboard focus in the calling
      /// thread's message queue, or zero if none.
      /// </summary>
      [DllImport("user32.dll", EntryPoint = "GetFocus")]
      private static extern IntPtr GetFocus();

      /// <summary>
      /// WM_USER (0x0400) plus one, a private message id that cannot clash with system messages.
      /// </summary>
      private const int WM_HIGHLIGHT_ITEM = 0x0400 + 1;

      #endregion

      #region Private Fields

      private BloombergUnderlyingFactory.ChartControls bindings;

      /// <summary>
      /// Holds a pending ChartState handed over to the window thread; WndProc empties it with
      /// Set(null).
      /// </summary>
      private readonly ThreadSafeObject<ChartState> sharedState;
      private PortfolioData portfolioData = null;
      private Series PrimarySeries = null;
      private Series SecondarySeries = null;
      private Series spreadSeries = null;
      private Series deltaSeries = null;
      private Series gammaSeries = null;
      private Series vegaSeries = null;
      private Color lineColorLow;
      private Color lineColorHigh;
      private Color PrimaryForeColor;
      private Color SecondaryForeColor;
      /// <summary>
      /// Static, so every SeriesPartControl reads and changes the same value; it starts as NaN
      /// until something sets it.
      /// </summary>
      private static readonly ThreadSafeObject<double> SharedValue = new ThreadSafeObject<double>(double.NaN);
      private Chart chart;

      #endregion

      #region Public Properties

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public PortfolioData Portfolio
      {
         get { return portfolioData; }
         set
         {
            // A reference-equal assignment, including null to null, returns here, so it neither
            // recolors nor forces a full redraw.
            if (value == portfolioData)
               return;

            portfolioData = value;
            ApplyCashFlowColors();
            m_fullRedrawRequired = true;
         }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public override StrategyContext Strategy
      {
         // Always returns null, and assignments are dropped, so no strategy can be attached
         // through this control.
         get { return null; }
         set { }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public static double CurrentValue
      {
         get { return SharedValue.Value; }
      }

      #endregion

      #region Constructor

      public SeriesPartControl()
      {
         bindings = new BloombergUnderlyingFactory.ChartControls();
         sharedState = new ThreadSafeObject<ChartState>(null);

         // The map and busy flag must exist before InitializeComponent and the event hookups
         // below, which may reach them.
         bindings.SeriesMap = new Dictionary<Series, Series>();
         bindings.isBusy = new ThreadSafeBool(false);

         lineColorLow = SecurityBuilder.PickColor(545, 594);
         lineColorHigh = ctlGreeksHistogram.GetLineColor('˷', 677);
         PrimaryForeColor = SecurityBuilder.PickColor(936, 987);
         SecondaryForeColor = AlignmentHelper.CreateColor('ˁ', 765);

         InitializeComponent();

         MontecarloSettingsPanel.InitializeChart(chart, 437, 429);
         ControlExtensions.InitializeSlider(bindings.rangeSlider, 'ʔ', 730);

         // Each call is indexed from 0 to 11, so the chart must hold at least twelve series or
         // indexing fails here.
         bindings.PrimarySeries = ChartAccess.GetSeries(chart, 247, 233)[0];
         bindings.SecondarySeries = ChartAccess.GetSeries(chart, 726, 712)[1];
         bindings.TertiarySeries = ChartAccess.GetSeries(chart, 104, 118)[2];
         PrimarySeries = ChartAccess.GetSeries(chart, 263, 281)[3];
         bindings.QuaternarySeries = ChartAccess.GetSeries(chart, 157, 131)[4];
         SecondarySeries = ChartAccess.GetSeries(chart, 520, 534)[5];
         bindings.QuinarySeries = ChartAccess.GetSeries(chart, 509, 483)[6];
         spreadSeries = ChartAccess.GetSeries(chart, 368, 366)[7];
         bindings.SenarySeries = ChartAccess.GetSeries(chart, 880, 878)[8];
         deltaSeries = ChartAccess.GetSeries(chart, 433, 431)[9];
         gammaSeries = ChartAccess.GetSeries(chart, 561, 559)[10];
         vegaSeries = ChartAccess.GetSeries(chart, 428, 434)[11];

         // Passes false for four series, including one key and one value of the SeriesMap pairs
         // below.
         GreeksSettingsControl.SetSeriesEnabled(bindings.SecondarySeries, false, 488, 'Ʊ');
         GreeksSettingsControl.SetSeriesEnabled(bindings.TertiarySeries, false, 336, 'ĉ');
         GreeksSettingsControl.SetSeriesEnabled(spreadSeries, false, 944, 'ϩ');
         GreeksSettingsControl.SetSeriesEnabled(bindings.SenarySeries, false, 272, 'ŉ');

         // Dictionary.Add throws on a duplicate key, so the six key series must be distinct
         // objects.
         bindings.SeriesMap.Add(bindings.PrimarySeries, bindings.QuinarySeries);
         bindings.SeriesMap.Add(bindings.SecondarySeries, spreadSeries);
         bindings.SeriesMap.Add(bindings.TertiarySeries, bindings.SenarySeries);
         bindings.SeriesMap.Add(PrimarySeries, deltaSeries);
         bindings.SeriesMap.Add(bindings.QuaternarySeries, gammaSeries);
         bindings.SeriesMap.Add(SecondarySeries, vegaSeries);

         // Handlers are attached only after every series field and the slider are set up, so no
         // handler sees them unassigned.
         this.Resize += new EventHandler(OnLayoutChanged);
         chart.MouseWheel += new MouseEventHandler(OnSliderMouseWheel);
         chart.MouseEnter += new EventHandler(RestoreFocus);
         chart.MouseLeave += new EventHandler(FocusSavedControl);
         chart.MouseUp += new MouseEventHandler(HandleChartClick);
         chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(OnCustomizeLegend);
         bindings.rangeSlider.RangeChanged += new RangeSliderEventHandler(OnRangeSliderChanged);

         // Requires at least two chart titles; the title is filled in but hidden.
         chart.Titles[1].Text = ctlCashFlowByExpiryHistogram.GetTitle();
         chart.Titles[1].Visible = false;
      }

      #endregion

      #region Protected Members

      protected override void Dispose(bool disposing)
      {
         // Managed components are released only on an explicit dispose, while the field clearing
         // below runs in both cases.
         if (disposing)
            if (bindings.components != null)
            {
               bindings.components.Dispose();
               bindings.components = null;
            }

         portfolioData = null;
         bindings.PrimarySeries = null;
         PrimarySeries = null;
         bindings.QuaternarySeries = null;
         bindings.QuinarySeries = null;
         deltaSeries = null;
         gammaSeries = null;
         bindings.hostControl = null;
         // Acts on the static SharedValue, so disposing one instance changes what CurrentValue
         // returns for all of them.
         SharedValue.TestAndSet(DelegateCache.Default.AcceptValue, DelegateCache.Default.TransformValue);

         base.Dispose(disposing);
      }

      protected override void WndProc(ref Message m)
      {
         if (ctlExpositionByExpiryHistogram.GetMessageId(ref m, 536, 525) == WM_HIGHLIGHT_ITEM)
         {
            // A null result means nothing is pending, and the message is then ignored.
            var data_source = sharedState.Set(null);
            if (null != data_source)
               RefreshChart(data_source);
            // The handled message is not passed to the base WndProc.
            return;
         }
         base.WndProc(ref m);
      }

      protected override void INT_AutoSize()
      {
         // Turns auto-sizing off whenever the base asks this control to auto-size.
         m_autoSize = false;
      }

      protected override void INT_Redraw()
      {
         SharedValue.TestAndSet(DelegateCache.Default.IsAboveEpsilon, DelegateCache.Default.ScaleValue);
      }

      protected override void INT_FullRedraw()
      {
         // Built before the guards, so an early return simply discards it.
         var context = new ControlContext
         {
            Owner = this
         };

         // Without a portfolio or its strategies there is nothing to compute, and no task is
         // started.
         if (null == Portfolio) return;
         if (null == Portfolio.Strategies) return;
         // Only one recalculation runs at a time; if isBusy cannot be acquired, this redraw
         // request is skipped rather than queued.
         if (frmHedgeSettings.TryAcquire(bindings.isBusy, false, true, 822, 847))
         {
            context.Data = new ChartState();
            // ContinueWith with default options runs OnComplete after RecalculateSeries whether it
            // finishes normally, faults or is cancelled.
            ctlExpositionByExpiryHistogram.StartTask(StringHelpers.GetTaskFactory(144, 'á'), new Action(context.RecalculateSeries), 403, 414)
               .ContinueWith(new Action<Task>(context.OnComplete));
         }
      }

      #endregion
   }
}
