/*
 * A WinForms chart panel that shows the price history of the underlying of a selected option. The
 * property setters store the security, periodicity and bar count in the model and set
 * m_fullRedrawRequired. INT_FullRedraw then checks the selection step by step. When a check fails,
 * it clears the chart and writes a message into the second chart title. When nothing has changed
 * since the last load, it returns without touching the chart. Otherwise it records the new
 * selection, builds a DataFeed.ChartSelection and hands a ChartLoadState to a background task,
 * which runs LoadHistory and then OnHistoryLoaded. The constructor picks every chart color from
 * the brightness of the canvas color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class ChartPanel : IxroLio.UI.AbstractPartControl
    {
        private Control focusedControl;

        /// <summary>
        /// Periodicity used for the last history load, or null before the first one; INT_FullRedraw
        /// compares its interval with the current one to decide whether to reload.
        /// </summary>
        private DataFeed.PeriodicityPair lastPeriodicity;

        /// <summary>
        /// First series of the chart, taken in the constructor; ResetChartView clears its points.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Series priceSeries;

        /// <summary>
        /// Color for the primary strip line and the value label; the constructor sets it twice, and
        /// the brightness-based value is the one that stays.
        /// </summary>
        private Color accentColor;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.DataVisualization.Charting.Chart chart;

        private System.Windows.Forms.Panel chartPanel;

        private beeUI.beeTableLayoutPanel layoutPanel;

        private System.Windows.Forms.Label headerLabel;

        private System.Windows.Forms.Label dateLabel;

        private System.Windows.Forms.Label periodLabel;

        private System.Windows.Forms.Label summaryLabel;

        private System.Windows.Forms.Label infoLabel;

        private DevComponents.DotNetBar.PanelEx sidePanel;

        /// <summary>
        /// Holds the current selection, the values of the last load, the strip lines and labels,
        /// and the line color.
        /// </summary>
        private ChartModels.ChartSettings model = new ChartModels.ChartSettings();

        /// <summary>
        /// The setter always sets the redraw flag, even when given the same security;
        /// INT_FullRedraw's change check then skips the reload.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public galdaLio.Security SelectedSecurity
        {
            get
            {
                return model.Security;
            }
            set
            {
                // The as cast turns any object that is not a galdaLio.Security into null, which
                // later routes the redraw to the no-selection message.
                model.Security = value as galdaLio.Security;
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Null values are ignored, so the periodicity can never be cleared once set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataFeed.PeriodicityPair SelectedPeriodicity
        {
            get
            {
                return model.Periodicity;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                // Periodicities are compared by interval, not by reference, so a new
                // PeriodicityPair with the same interval as the current one is dropped and does
                // not set the redraw flag.
                if (model.Periodicity != null
                    && ChartUtil.GetInterval<DataFeed.PeriodicityPair>(model.Periodicity, 841, '̵') == ChartUtil.GetInterval<DataFeed.PeriodicityPair>(value, 104, '\u0014'))
                {
                    return;
                }
                model.Periodicity = value as DataFeed.PeriodicityPair;
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Values below 50 are ignored; for example, setting 40 keeps the default 500. The redraw
        /// flag is set only when the count actually changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int BarsCount
        {
            get
            {
                return model.BarsCount;
            }
            set
            {
                if (value < 50)
                {
                    return;
                }
                if (value != model.BarsCount)
                {
                    model.BarsCount = value;
                    m_fullRedrawRequired = true;
                }
            }
        }

        /// <summary>
        /// Win32 GetFocus: returns the handle of the window with keyboard focus for the calling
        /// thread's message queue, or zero.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Sets the model defaults, builds the designer controls, takes references to the series
        /// and strip lines, wires the mouse handlers, and then colors every chart part from the
        /// canvas brightness.
        /// </summary>
        public ChartPanel()
        {
            // The defaults give a new panel a usable periodicity (daily, multiplier 1) and a bar
            // count above the setter's minimum of 50.
            model.Periodicity = new DataFeed.PeriodicityPair(DataFeed.Periodicity.d1, 1);
            model.BarsCount = 500;
            // These first colors are replaced by the brightness branches further down in this
            // constructor.
            System.Drawing.Color lineColor = HedgeSecuritiesView.PickSeriesColor(172, '¯');
            model.LineColor = lineColor;
            accentColor = ChartUtil.GetThemeColor(451, 'ƌ');
            // Must run before any use of this.chart or the labels, because the designer code
            // creates them.
            this.InitializeComponent();
            ChartHelpers.ApplyChartStyle<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 527, 'ɬ');
            IxroLio.Hedging.Properties.Resources.InitializeSlider<Nevron.UI.WinForm.Controls.NHRangeSlider>(model.RangeSlider, 928, 1019);
            // Index 0 throws if the designer chart has no series.
            this.priceSeries = GetChartSeries<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 188, 246)[0];
            // The primary and secondary strip lines are elements 0 and 1 of the same strip-line
            // lookup on the Y axis of the first chart area, so that axis needs at least two strip
            // lines.
            System.Windows.Forms.DataVisualization.Charting.StripLine primaryStripLine = IxroLio.Hedging.Views.ctlViewHedging.GetStripLines<System.Windows.Forms.DataVisualization.Charting.Axis>(ChartHelpers.GetYAxis<System.Windows.Forms.DataVisualization.Charting.ChartArea>(HedgeSecuritiesView.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 197, 159)[0], 478, 'ǿ'), '\u0344', 857)[0];
            model.PrimaryStripLine = primaryStripLine;
            System.Windows.Forms.DataVisualization.Charting.StripLine secondaryStripLine = IxroLio.Hedging.Views.ctlViewHedging.GetStripLines<System.Windows.Forms.DataVisualization.Charting.Axis>(ChartHelpers.GetYAxis<System.Windows.Forms.DataVisualization.Charting.ChartArea>(HedgeSecuritiesView.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 931, 1017)[0], 185, '\u0098'), 'Ʀ', 443)[1];
            model.SecondaryStripLine = secondaryStripLine;
            // Four mouse handlers on the chart: enter, leave, wheel zoom, and move for updating
            // the labels.
            EventBinder.AttachMouseEnter<System.EventHandler, System.Windows.Forms.Control>(this.chart, new System.EventHandler(this.RestoreFocus), '(', 60);
            IxroLio.Hedging.SubViews.ctlSubviewSettings.AttachMouseLeave<System.EventHandler, System.Windows.Forms.Control>(this.chart, new System.EventHandler(this.ResetChartCursor), 699, 'ʻ');
            ChartModels.AttachMouseWheel<System.Windows.Forms.Control, System.Windows.Forms.MouseEventHandler>(this.chart, new System.Windows.Forms.MouseEventHandler(this.OnMouseWheelZoom), 587, 579);
            StrategySettingsPanel.AttachMouseHandlers<System.Windows.Forms.Control, System.Windows.Forms.MouseEventHandler>(this.chart, new System.Windows.Forms.MouseEventHandler(this.OnMouseMoveUpdateLabels), 279, 331);

            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroParameters = ChartUtil.GetMetroParameters('Ʌ', 568);
            // Brightness on a 0–255 scale; values above 127 count as a light canvas and select the
            // first color of each pair below.
            int brightness = AxisAccessor.GetBrightness(ChartSettings.GetCanvasColor(ref metroParameters, 608, 521), 635, 'Ȩ');
            System.Drawing.Color foreColor = brightness > 127 ? ChartUtil.GetThemeColor(757, 'ʥ') : HedgeSecuritiesView.PickSeriesColor(453, 'ǁ');
            System.Drawing.Color gridColor = brightness > 127 ? HedgeSecuritiesView.PickSeriesColor(456, 'Ǎ') : ChartUtil.GetThemeColor(103, '6');
            model.LineColor = brightness > 127 ? ChartUtil.GetThemeColor(495, 'ƽ') : HedgeSecuritiesView.PickSeriesColor(993, 'Ϣ');
            accentColor = brightness > 127 ? ChartUtil.GetThemeColor(871, '̴') : ChartUtil.GetThemeColor(988, 'Γ');

            // metroParameters is fetched again before each GetCanvasColor call because it is
            // passed by ref and the call may change it.
            metroParameters = ChartUtil.GetMetroParameters('Ċ', 375);
            HedgeSecuritiesView.ApplyColors<System.Windows.Forms.Control>(this.chart, ChartSettings.GetCanvasColor(ref metroParameters, 920, 1009), 256, 286);
            metroParameters = ChartUtil.GetMetroParameters('ˮ', 659);
            IxroLio.Hedging.Properties.Resources.SetChartBackColor<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, ChartSettings.GetCanvasColor(ref metroParameters, 975, 934), 'ʚ', 'ʄ');
            metroParameters = ChartUtil.GetMetroParameters('B', 63);
            HedgeSecuritiesView.ApplyColors<System.Windows.Forms.Control>(this.chartPanel, ChartSettings.GetCanvasColor(ref metroParameters, 102, 15), 608, 638);

            // Explicit enumerator loop with disposal in finally, the same as a foreach; null
            // titles are skipped.
            IEnumerator<System.Windows.Forms.DataVisualization.Charting.Title> enumerator = HedgeSecuritiesView.GetChartTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 28, 'Q').GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    System.Windows.Forms.DataVisualization.Charting.Title title = enumerator.Current;
                    if (title != null)
                    {
                        CheckBoxHelper.SetTitleForeColor<System.Windows.Forms.DataVisualization.Charting.Title>(title, foreColor, 'Ͳ', 805);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            // The second title, which INT_FullRedraw uses for status messages, gets a faded
            // foreColor: alpha argument 64 on light canvases and 32 on dark ones.
            CheckBoxHelper.SetTitleForeColor<System.Windows.Forms.DataVisualization.Charting.Title>(HedgeSecuritiesView.GetChartTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 203, '\u0086')[1], brightness > 127 ? EventBinder.ApplyAlpha(64, foreColor, 931, 938) : EventBinder.ApplyAlpha(32, foreColor, 253, 244), 'ξ', 1001);
            System.Windows.Forms.DataVisualization.Charting.Axis[] array = IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.GetAxes<System.Windows.Forms.DataVisualization.Charting.ChartArea>(HedgeSecuritiesView.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 388, 478)[0], 'Ċ', 336);
            for (int i = 0; i < array.Length; i++)
            {
                System.Windows.Forms.DataVisualization.Charting.Axis axis = array[i];
                // True for any non-null element, so this only filters out null entries.
                if (axis is System.Windows.Forms.DataVisualization.Charting.Axis)
                {
                    SetAxisColors<System.Windows.Forms.DataVisualization.Charting.Axis>(axis, foreColor, '}', 118);
                    SetLabelForeColor<System.Windows.Forms.DataVisualization.Charting.LabelStyle>(AxisHelper.GetLabelStyle<System.Windows.Forms.DataVisualization.Charting.Axis>(axis, 788, '̶'), foreColor, 944, 979);
                    SetAxisColors<System.Windows.Forms.DataVisualization.Charting.Axis>(axis, foreColor, 'Ƃ', 398);
                    // Tick marks take the foreground color, while the major grid takes the
                    // separate gridColor so that grid lines differ from the axis text.
                    ChartSettings.SetGridColor<System.Windows.Forms.DataVisualization.Charting.Grid>(DataPointPropertySetter.GetMajorTickMark<System.Windows.Forms.DataVisualization.Charting.Axis>(axis, 645, 654), foreColor, 'ͪ', '̴');
                    ChartSettings.SetGridColor<System.Windows.Forms.DataVisualization.Charting.Grid>(IxroLio.Hedging.SubViews.ctlSubviewCharts.GetMajorGrid<System.Windows.Forms.DataVisualization.Charting.Axis>(axis, 168, 'ª'), gridColor, 'W', '\t');
                }
            }
            foreach (System.Windows.Forms.DataVisualization.Charting.Legend legend in AxisTextSetter.GetLegends<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 873, 'ͧ'))
            {
                if (legend != null)
                {
                    legend.ForeColor = foreColor;
                    legend.TitleForeColor = foreColor;
                }
            }
            foreach (System.Windows.Forms.DataVisualization.Charting.Series series in this.chart.Series)
            {
                if (series != null)
                {
                    series.BorderColor = foreColor;
                    series.LabelForeColor = foreColor;
                }
            }
            // The secondary strip line and the summary label share LineColor, and the primary
            // strip line and the value label share accentColor, so each label matches the color of
            // its line.
            model.SecondaryStripLine.BorderColor = model.LineColor;
            model.SecondaryStripLine.BackColor = model.LineColor;
            model.SecondaryStripLine.ForeColor = model.LineColor;
            model.PrimaryStripLine.BorderColor = this.accentColor;
            model.PrimaryStripLine.BackColor = this.accentColor;
            model.PrimaryStripLine.ForeColor = this.accentColor;
            this.summaryLabel.ForeColor = model.LineColor;
            model.ValueLabel.ForeColor = this.accentColor;
            // The border is foreColor at half opacity (alpha 128). The fill is alpha 32 in both
            // themes: a darker blue on light canvases and a brighter one on dark canvases.
            this.priceSeries.BorderColor = System.Drawing.Color.FromArgb(128, foreColor);
            this.priceSeries.Color = brightness > 127 ? System.Drawing.Color.FromArgb(32, 0, 96, 128) : System.Drawing.Color.FromArgb(32, 0, 192, 255);
            this.priceSeries.BackSecondaryColor = brightness > 127 ? System.Drawing.Color.FromArgb(32, 0, 0, 64) : System.Drawing.Color.FromArgb(32, 0, 0, 128);
            // The cursor line takes the foreground color so it stays visible against the canvas.
            this.chart.ChartAreas[0].CursorX.LineColor = foreColor;
        }

        /// <summary>
        /// Turns off the base class's auto sizing on every call.
        /// </summary>
        protected override void INT_AutoSize()
        {
            m_autoSize = false;
        }

        /// <summary>
        /// Left empty: partial redraws do nothing, and all chart updates happen in INT_FullRedraw.
        /// </summary>
        protected override void INT_Redraw()
        {
        }

        /// <summary>
        /// Each failing guard clears the view and returns before the last-load values are updated,
        /// so the next full redraw checks everything again.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // Carries everything the background load needs; Owner lets its callbacks reach this
            // panel.
            ChartPanel.ChartLoadState state = new ChartPanel.ChartLoadState();
            state.Owner = this;
            // A missing security or periodicity shows a resource message in title 1 instead of a
            // chart.
            if (model.Security == null || model.Periodicity == null)
            {
                this.ResetChartView();
                ChartHelpers.SetTitleText<System.Windows.Forms.DataVisualization.Charting.Title, string>(HedgeSecuritiesView.GetChartTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 807, 'ͪ')[1], ChartHelpers.GetResourceText(16, 8, 29, 1177524539), 227, 136);
                return;
            }

            // Only options are charted; any other security type gets its own message.
            state.Option = model.Security as galdaLio.Option;
            if (state.Option == null)
            {
                this.ResetChartView();
                ChartHelpers.SetTitleText<System.Windows.Forms.DataVisualization.Charting.Title, string>(HedgeSecuritiesView.GetChartTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 886, '̻')[1], ChartHelpers.GetResourceText(12, 2, 28, 1177524529), 314, 337);
                return;
            }

            state.Underlying = HedgeSecuritiesView.GetOptionUnderlying<galdaLio.Option>(state.Option, 111, 'R');
            // The underlying must exist, have a symbol selection and have a data source, because
            // the load reads the underlying's symbol.
            if (state.Underlying == null
                || EventBinder.AreEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(ChartSettings.GetSymbolSelection<galdaLio.Security>(state.Underlying, 519, 'ȋ'), null, 'Ɓ', 410)
                || ControlAdder.GetDataSource<galdaLio.Security>(state.Underlying, 'Ϣ', 913) == null)
            {
                this.ResetChartView();
                ChartHelpers.SetTitleText<System.Windows.Forms.DataVisualization.Charting.Title, string>(HedgeSecuritiesView.GetChartTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 415, 'ǒ')[1], ChartHelpers.GetResourceText(12, 4, 9, 1177524535), 369, 282);
                return;
            }

            // When the underlying's strategy context reports active but has no strategy settings,
            // the panel shows a message instead of loading.
            if (EventBinder.GetUnderlyingSecurity<galdaLio.Security>(state.Option, 492, 507) != null
                && DataPointAccessor.IsActive<galdaLio.StrategyContext>(EventBinder.GetUnderlyingSecurity<galdaLio.Security>(state.Option, 847, 856), 'ʌ', '˹')
                && AxisHelper.GetStrategySettings<galdaLio.StrategyContext>(EventBinder.GetUnderlyingSecurity<galdaLio.Security>(state.Option, 347, 332), 209, 132) == null)
            {
                this.ResetChartView();
                ChartHelpers.SetTitleText<System.Windows.Forms.DataVisualization.Charting.Title, string>(HedgeSecuritiesView.GetChartTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 862, '̓')[1], ChartHelpers.GetResourceText(25, 0, 3, 1177524531), 963, 936);
                return;
            }

            // A reload happens only if the interval, the security's identity or the bar count
            // differs from the last load. For example, after a 500-bar daily load for option A,
            // selecting A again sets the redraw flag but returns here and leaves the chart as it
            // is.
            bool changed = false;
            if (lastPeriodicity == null
                || ChartUtil.GetInterval<DataFeed.PeriodicityPair>(lastPeriodicity, 547, 'ɟ') != ChartUtil.GetInterval<DataFeed.PeriodicityPair>(model.Periodicity, 275, 'ů'))
            {
                changed = true;
            }
            // Casting to object forces a reference comparison, so an overloaded equality operator
            // on the security types cannot affect it.
            if (model.LastSecurity == null || (object)model.LastSecurity != (object)model.Security)
            {
                changed = true;
            }
            if (model.BarsCount != model.LastBarsCount)
            {
                changed = true;
            }
            if (!changed)
            {
                return;
            }

            // The selection is recorded before the task starts, so a second full redraw with the
            // same selection during loading does not start a second load.
            lastPeriodicity = model.Periodicity;
            model.LastSecurity = model.Security;
            model.LastBarsCount = model.BarsCount;
            // The request uses the underlying's symbol, not the option's, together with the
            // current bar count and interval.
            state.Selection = new DataFeed.ChartSelection
            {
                BarsCount = model.BarsCount,
                Interval = ChartUtil.GetInterval<DataFeed.PeriodicityPair>(model.Periodicity, 287, 'Ţ'),
                Periodicity = model.Periodicity.Periodicity,
                SymbolSelection = ((galdaLio.Security)state.Underlying).Symbol
            };
            // Periodicities ordered at or after d1 in the enum get one date format; shorter ones
            // get the other.
            state.DateFormat = (model.Periodicity.Periodicity >= DataFeed.Periodicity.d1) ? ChartHelpers.GetResourceText(11, 5, 21, 1177524496) : ChartHelpers.GetResourceText(0, 8, 4, 1177524526);
            this.ResetChartView();
            // Title 1 shows the loading text until the load's callbacks change it.
            this.chart.Titles[1].Text = IxroLio.Hedging.Views.ctlViewHedging.GetResourceText(6, null, 6, 1760314278);
            state.Bars = null;
            // LoadHistory runs on a thread-pool thread. OnHistoryLoaded runs after it finishes,
            // whether it succeeded or failed, because ContinueWith is given no options; with no
            // scheduler given, the continuation is not bound to the UI thread.
            System.Threading.Tasks.Task.Factory.StartNew(new Action(state.LoadHistory)).ContinueWith(new Action<System.Threading.Tasks.Task>(state.OnHistoryLoaded));
        }

        /// <summary>
        /// Empties the series and all four labels, then moves the X cursor to pixel -100, left of
        /// the plot, so no cursor line shows.
        /// </summary>
        private void ResetChartView()
        {
            IxroLio.Hedging.Properties.Resources.ClearSeriesPoints<System.Windows.Forms.DataVisualization.Charting.Series>(this.priceSeries, false, 626, 577);
            ControlAdder.AssignControlText<string, System.Windows.Forms.Control>(this.dateLabel, string.Empty, 202, '\u0088');
            ControlAdder.AssignControlText<string, System.Windows.Forms.Control>(model.CaptionLabel, string.Empty, 548, 'ɦ');
            ControlAdder.AssignControlText<string, System.Windows.Forms.Control>(this.summaryLabel, string.Empty, 600, 'Ț');
            ControlAdder.AssignControlText<string, System.Windows.Forms.Control>(model.ValueLabel, string.Empty, 8, 'J');
            // The true argument keeps the position inside the plot area limits.
            this.chart.ChartAreas[0].CursorX.SetCursorPixelPosition(new System.Drawing.PointF(-100f, 0f), true);
        }
    }
}
