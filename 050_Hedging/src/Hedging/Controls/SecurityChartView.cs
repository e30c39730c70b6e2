/*
 * Charts the price history of an option's underlying, with a range slider that picks the visible
 * bars and a bottom strip that shows the date and value under the mouse. Setting SelectedSecurity,
 * SelectedPeriodicity or BarCount sets m_fullRedrawRequired. INT_FullRedraw then checks the
 * option, underlying, data feed and strategy context, and reloads only when the security,
 * periodicity or bar count differs from the last load. The load runs in a HistoryLoader on a
 * worker task, and its continuation returns to the UI thread through BeginInvoke. Slider moves
 * compute the Y range of the visible points and apply it through RangeState.ApplyAxes, queued the
 * same way.
 */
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
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.UI;
using Nevron.GraphicsCore;
using ResourceText = IxroLio.Hedging.Properties.Resources;


namespace Hedging.Controls
{
    internal sealed partial class SecurityChartView : AbstractPartControl
    {
        /// <summary>
        /// Holds the control that had focus when the mouse entered the chart, so MouseLeave can
        /// give focus back after the chart borrowed it for wheel input.
        /// </summary>
        private Control previousActiveControl;
        private Security _security;
        /// <summary>
        /// Read by position in MouseMove, so its sorted entries are taken to line up one to one
        /// with the points of _seriesUnderlying.
        /// </summary>
        private SortedDictionary<DateTime, double> _history;
        private DataFeed.PeriodicityPair _periodicity;
        /// <summary>
        /// The _last* fields record what the last started load used; INT_FullRedraw compares
        /// against them to skip a reload when nothing changed.
        /// </summary>
        private DataFeed.PeriodicityPair _lastPeriodicity;
        private Security _lastSecurity;
        private int _barsCount;
        private int _lastBarsCount;
        private Series _seriesUnderlying;
        /// <summary>
        /// Both strip lines are fetched by index from AxisY2 after InitializeComponent: index 0 is
        /// stripLine3 and index 1 is stripLine4.
        /// </summary>
        private StripLine _gridStripLineRounded;
        private StripLine _gridLineRoundedStrike;
        /// <summary>
        /// _chartColor is shared by the second AxisY2 strip line and LabelValueStrike, and
        /// _chartColor2 by the first strip line and LabelValuePrice, so each label matches its
        /// line.
        /// </summary>
        private Color _chartColor;
        private Color _chartColor2;
        private IContainer components;
        private Chart _chartData;
        private Nevron.UI.WinForm.Controls.NHRangeSlider _paramsRange;
        private Panel _infoPanel;
        private beeTableLayoutPanel _infoLayout;
        private Label LabelCaptionDate;
        private Label LabelValueDate;
        private Label LabelCaptionClose;
        private Label LabelValueClose;
        private Label LabelCaptionStrike;
        private Label LabelValueStrike;
        private Label LabelCaptionPrice;
        private Label LabelValuePrice;
        private PanelEx _mainPanel;

        /// <summary>
        /// Win32 GetFocus returns the handle of the focused window of the calling thread's queue,
        /// or zero when none has focus.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        #region Controls 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Security SelectedSecurity
        {
            get => _security;
            // There is no equality check, so every assignment, even of the same object, flags a
            // full redraw; INT_FullRedraw's reference comparison with _lastSecurity is what
            // prevents a needless reload.
            set
            {
                _security = value;
                m_fullRedrawRequired = true;
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataFeed.PeriodicityPair SelectedPeriodicity
        {
            get => _periodicity;
            set
            {
                // Null is ignored, and the constructor sets a daily periodicity, so _periodicity
                // stays non-null once built.
                if (value == null)
                    return;
                // Two periodicities count as equal when HedgeSettingsPanel2.GetSeconds returns the
                // same value for both, so a new instance equal to the current one does not flag a
                // redraw.
                if (_periodicity != null && HedgeSettingsPanel2.GetSeconds<DataFeed.PeriodicityPair>(_periodicity, 379, 348) == HedgeSettingsPanel2.GetSeconds<DataFeed.PeriodicityPair>(value, 462, 489))
                    return;
                _periodicity = value;
                m_fullRedrawRequired = true;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int BarCount
        {
            get => _barsCount;
            set
            {
                // Values under 50 are dropped silently; for example, setting 30 keeps the current
                // count, which starts at 500.
                if (value < 50)
                    return;
                if (value == _barsCount)
                    return;
                _barsCount = value;
                m_fullRedrawRequired = true;
            }
        }
        #endregion

        static SecurityChartView()
        {
            // Runs once before any instance is built, so the resolver is in place before the
            // constructor and InitializeComponent look up resource text.
            HedgeSettingsPanel.EnsureResourceResolver();
        }

        public SecurityChartView()
        {
            _periodicity = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            _barsCount = 500;
            // These starting colours are replaced further down by the theme-dependent choices.
            _chartColor = HedgingOptionsView.ChooseColor('û', 'í');
            _chartColor2 = HedgeFrequencyPanel.GetColorForIndex(221, 205);
            InitializeComponent();
            HedgingOptionsView.InitializeChart<Chart>(_chartData, 'ɾ', 568);
            ctlSubviewCharts.ApplyMetroStyle<Nevron.UI.WinForm.Controls.NHRangeSlider>(_paramsRange, 55, 'd');

            // These references depend on InitializeComponent having added the series and the
            // AxisY2 strip lines in that order.
            _seriesUnderlying = _chartData.Series[0];
            _gridStripLineRounded = _chartData.ChartAreas[0].AxisY2.StripLines[0];
            _gridLineRoundedStrike = _chartData.ChartAreas[0].AxisY2.StripLines[1];

            _chartData.MouseEnter += _chartData_MouseEnter;
            _chartData.MouseLeave += _chartData_MouseLeave;
            _chartData.MouseWheel += _chartData_MouseWheel;
            _chartData.MouseMove += _chartData_MouseMove;

            var metroParameters = ctlSubviewCharts.GetMetroColorParameters('ό', 934);
            // A luminance above 127 selects the first colour of each pair below, and the same test
            // picks the title, series and strip-line shades.
            int luminance = calneVo.Extensions.Luminance(HedgingSettingsPanel2.GetCanvasColor(ref metroParameters, 723, 747));
            Color foreColor = luminance > 127 ? HedgingOptionsView.ChooseColor('̀', '̘') : HedgingOptionsView.ChooseColor('ǐ', 'Ǉ');
            Color gridColor = luminance > 127 ? HedgingOptionsView.ChooseColor('ȉ', 'ȓ') : HedgingOptionsView.ChooseColor('͇', '͞');
            _chartColor = luminance > 127 ? HedgeFrequencyPanel.GetColorForIndex(25, 8) : HedgingOptionsView.ChooseColor('-', ';');
            _chartColor2 = luminance > 127 ? HedgingOptionsView.ChooseColor('ρ', 'Ϛ') : HedgeFrequencyPanel.GetColorForIndex(408, 392);

            // metroParameters is fetched again with different arguments before each GetCanvasColor
            // call, and the result is passed by ref.
            metroParameters = ctlSubviewCharts.GetMetroColorParameters('ȿ', 597);
            HedgeSettingsControl.SetControlColors<Control>(_chartData, HedgingSettingsPanel2.GetCanvasColor(ref metroParameters, 706, 762), 'Ĥ', 'ĳ');
            metroParameters = ctlSubviewCharts.GetMetroColorParameters('9', 83);
            ctlSubviewCharts.SetChartBackColor<Chart>(_chartData, HedgingSettingsPanel2.GetCanvasColor(ref metroParameters, 80, 104), 'Þ', 161);
            metroParameters = ctlSubviewCharts.GetMetroColorParameters('Ǯ', 388);
            HedgeSettingsControl.SetControlColors<Control>(_infoPanel, HedgingSettingsPanel2.GetCanvasColor(ref metroParameters, 888, 832), 'ͪ', 'ͽ');

            foreach (Title titleTmp in _chartData.Titles)
            {
                if (titleTmp != null)
                    titleTmp.ForeColor = foreColor;
            }
            // Titles[1] is title2, the large 36 pt title that INT_FullRedraw uses for status text,
            // so it is drawn very faint with alpha 64 or 32.
            _chartData.Titles[1].ForeColor = luminance > 127 ? Color.FromArgb(64, foreColor) : Color.FromArgb(32, foreColor);

            foreach (Axis axis in _chartData.ChartAreas[0].Axes)
            {
                if (axis != null)
                {
                    axis.LineColor = foreColor;
                    axis.LabelStyle.ForeColor = foreColor;
                    axis.TitleForeColor = foreColor;
                    axis.MajorTickMark.LineColor = foreColor;
                    axis.MajorGrid.LineColor = gridColor;
                }
            }
            foreach (Legend legend in _chartData.Legends)
            {
                if (legend != null)
                {
                    legend.ForeColor = foreColor;
                    legend.TitleForeColor = foreColor;
                }
            }
            foreach (var series in _chartData.Series)
            {
                // With a var loop variable, this type test works only as a null check.
                if (series is Series)
                {
                    series.BorderColor = foreColor;
                    series.LabelForeColor = foreColor;
                }
            }
            _gridLineRoundedStrike.BorderColor = _chartColor;
            _gridLineRoundedStrike.BackColor = _chartColor;
            _gridLineRoundedStrike.ForeColor = _chartColor;
            _gridStripLineRounded.BorderColor = _chartColor2;
            _gridStripLineRounded.BackColor = _chartColor2;
            _gridStripLineRounded.ForeColor = _chartColor2;
            LabelValueStrike.ForeColor = _chartColor;
            LabelValuePrice.ForeColor = _chartColor2;
            _seriesUnderlying.BorderColor = Color.FromArgb(128, foreColor);
            // Both fill colours use alpha 32 so the area series stays translucent behind the strip
            // lines.
            _seriesUnderlying.Color = luminance > 127 ? Color.FromArgb(32, 0, 96, 128) : Color.FromArgb(32, 0, 192, 255);
            _seriesUnderlying.BackSecondaryColor = luminance > 127 ? Color.FromArgb(32, 0, 0, 64) : Color.FromArgb(32, 0, 0, 128);
            _chartData.ChartAreas[0].CursorX.LineColor = foreColor;
        }
        protected override void INT_AutoSize()
        {
            // The control never sizes itself to its content.
            m_autoSize = false;
        }
        protected override void INT_Redraw()
        {
        }
        /// <summary>
        /// Each failed check clears the quotes, forgets _lastSecurity so the next valid selection
        /// reloads, and writes a message into Titles[1]. A null periodicity writes the message but
        /// leaves _lastSecurity and the quotes unchanged.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // A new loader per call means a load still running keeps its own Bars and selection,
            // and a later call does not overwrite them.
            var loader = new HistoryLoader();
            loader.Owner = this;
            if (_security == null)
            {
                ResetQuotes();
                _lastSecurity = null;
                _chartData.Titles[1].Text = HedgeSettingsPanel3.LookupResourceText(5, 543690676, null, null);
                return;
            }
            if (_periodicity == null)
            {
                _chartData.Titles[1].Text = HedgeSettingsPanel3.LookupResourceText(5, 543690676, null, null);
                return;
            }
            loader.SelectedOption = _security as Option;
            if (loader.SelectedOption == null)
            {
                ResetQuotes();
                _lastSecurity = null;
                _chartData.Titles[1].Text = HedgeSettingsPanel3.LookupResourceText(5, 543690676, null, null);
                return;
            }
            loader.SelectedUnderlying = loader.SelectedOption.Underlying;
            // Fails when the option has no underlying, when the underlying's symbol selection
            // compares as matching null, or when the underlying has no data feed.
            if (loader.SelectedUnderlying == null
                || FlickerFreeRichTextBox.CompareSymbolSelections<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(HedgeFrequencyControl.GetSymbolSelection<Security>(loader.SelectedUnderlying, 24, 111), null, 853, 797)
                || ctlSettingsWizardSecurities.GetDataFeed<Security>(loader.SelectedUnderlying, 830, 865) == null)
            {
                ResetQuotes();
                _lastSecurity = null;
                _chartData.Titles[1].Text = HedgeSettingsPanel3.LookupResourceText(2, 543690675, null, null);
                return;
            }
            var context = HedgeFrequencyPanel.GetStrategyContext<Security>(loader.SelectedOption, 'Ȥ', 'ɖ');
            if (context == null
                || ctlSettingsWizardOrders.IsStrategyContextDisposed<StrategyContext>(context, 254, 185)
                || StrategyHedgePanel.GetStrategySettings<StrategyContext>(context, 320, 317) == null)
            {
                ResetQuotes();
                _lastSecurity = null;
                _chartData.Titles[1].Text = HedgeSettingsPanel3.LookupResourceText(7, 543690678, null, null);
                return;
            }

            // For example, same security and periodicity but BarCount moved from 500 to 600 sets
            // changed and starts a reload.
            bool changed = false;
            if (_lastPeriodicity == null || HedgeSettingsPanel2.GetSeconds<DataFeed.PeriodicityPair>(_lastPeriodicity, 837, 866) != HedgeSettingsPanel2.GetSeconds<DataFeed.PeriodicityPair>(_periodicity, 591, 616))
                changed = true;
            if (!ReferenceEquals(_lastSecurity, _security))
                changed = true;
            if (_barsCount != _lastBarsCount)
                changed = true;
            if (!changed)
                return;

            // The _last* values are recorded before the load starts, so a failed load is not
            // retried until one of the three inputs changes.
            _lastPeriodicity = _periodicity;
            _lastSecurity = _security;
            _lastBarsCount = _barsCount;
            loader.Selection = new DataFeed.ChartSelection()
            {
                BarsCount = _barsCount,
                Interval = HedgeFrequencyPanel2.GetInterval<DataFeed.PeriodicityPair>(_periodicity, '̎', '̜'),
                Periodicity = _periodicity.Periodicity,
                SymbolSelection = loader.SelectedUnderlying.Symbol,
            };
            // The message is chosen by whether the periodicity is Daily or coarser.
            loader.HistoryError = _periodicity.Periodicity >= DataFeed.Periodicity.Daily
                ? HedgeSettingsPanel3.LookupResourceText(2, 543690645, null, null)
                : HedgeSettingsPanel3.LookupResourceText(7, 543690659, null, null);
            // The old quotes are cleared and the loading text shown before the worker starts, so
            // stale values never sit beside the new request.
            ResetQuotes();
            _chartData.Titles[1].Text = ResourceText.LookupString(1417207941, 3, 2, typeof(HedgingSettingsPanel.HedgeFilterCache));
            loader.Bars = null;
            // ContinueWith runs here under the default scheduler, so OnHistoryLoaded runs off the
            // UI thread and must marshal. It also runs if LoadHistory threw, in which case Bars
            // stays null and the short-data branch handles it.
            Task.Run(new Action(loader.LoadHistory)).ContinueWith(new Action<Task>(loader.OnHistoryLoaded));
        }

        /// <summary>
        /// Hides the series, clears all four value labels and moves the cursor to x = -100 so it is
        /// drawn outside the plot.
        /// </summary>
        private void ResetQuotes()
        {
            HedgeSettingsPanel3.SetSeriesEnabled<Series>(_seriesUnderlying, false, '¶', 244);
            LabelValueDate.Text = string.Empty;
            LabelValueClose.Text = string.Empty;
            LabelValueStrike.Text = string.Empty;
            LabelValuePrice.Text = string.Empty;
            _chartData.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100, 0), true);
        }

        /// <summary>
        /// Scans the slider's index window for the smallest and largest Y value and passes them in
        /// a RangeState to be applied on the UI thread.
        /// </summary>
        private void _paramsRange_RangeChanged(object sender, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            var state = new RangeState();
            state.Owner = this;
            if (_seriesUnderlying.Points.Count < 1)
                return;
            var slider = HedgeSettingsPanel3.GetRangeSliderFromArgs<Nevron.UI.WinForm.Controls.RangeSliderEventArgs>(e, 1, 82);
            state.BeginIndex = (int)slider.Range.Begin;
            state.EndIndex = (int)slider.Range.End;
            // An empty or reversed window leaves the axes as they are.
            if (state.BeginIndex >= state.EndIndex)
                return;
            // The end is clamped to the last point; for example, with 500 points and End = 520,
            // the scan stops at index 499.
            int lastIndex = state.EndIndex >= _seriesUnderlying.Points.Count - 1 ? _seriesUnderlying.Points.Count - 1 : state.EndIndex;
            state.MinValue = double.PositiveInfinity;
            state.MaxValue = double.NegativeInfinity;
            for (int i = state.BeginIndex; i <= lastIndex; i++)
            {
                DataPoint point = _seriesUnderlying.Points[i];
                // Null or empty points and points with no Y value are skipped, so they do not
                // affect the range.
                if (point == null || point.YValues == null || point.YValues.Length < 1 || point.IsEmpty)
                    continue;
                double value = point.YValues[0];
                if (value < state.MinValue)
                    state.MinValue = value;
                if (value > state.MaxValue)
                    state.MaxValue = value;
            }
            // When no point was usable, MaxValue is still negative infinity, and both bounds
            // become NaN, which the chart treats as automatic scaling.
            if (StrategyHedgePanel.IsValidHedgeValue(state.MinValue, 399, 'ǖ') || double.IsInfinity(state.MaxValue))
            {
                state.MinValue = double.NaN;
                state.MaxValue = double.NaN;
            }
            // The label format is scaled by the larger absolute bound, so a range of -3 to 1200 is
            // formatted for 1200.
            state.LabelFormat = calneVo.Extensions.ScaleString(Math.Max(Math.Abs(state.MinValue), Math.Abs(state.MaxValue)), ResourceText.LookupString(1417207994, 3, 3, typeof(OptionsSettingsView)), 1);
            // BeginInvoke queues ApplyAxes, so the axes change after this handler returns.
            BeginInvoke(new MethodInvoker(state.ApplyAxes));
        }

        /// <summary>
        /// Takes focus only while this control's form is active, so it does not pull focus from
        /// another window, and remembers the focused control first.
        /// </summary>
        private void _chartData_MouseEnter(object sender, EventArgs e)
        {
            previousActiveControl = null;
            if (Form.ActiveForm != FindForm())
                return;
            IntPtr activeHandle = GetFocus();
            if (activeHandle != IntPtr.Zero)
                previousActiveControl = Control.FromHandle(activeHandle);
            _chartData.Focus();
        }
        /// <summary>
        /// Clears only the date and close labels, keeps strike and price, hides the cursor and
        /// returns focus to the saved control.
        /// </summary>
        private void _chartData_MouseLeave(object sender, EventArgs e)
        {
            LabelValueDate.Text = string.Empty;
            LabelValueClose.Text = string.Empty;
            _chartData.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100, 0), true);
            if (previousActiveControl != null)
                previousActiveControl.Focus();
        }
        /// <summary>
        /// Each 120-unit wheel notch moves both slider ends one index inward or outward; for
        /// example, 100–400 with Delta +120 becomes 101–399. Integer division makes a Delta under
        /// 120 a no-op, and a change that would leave start ≥ end is dropped.
        /// </summary>
        private void _chartData_MouseWheel(object sender, MouseEventArgs e)
        {
            int delta = e.Delta / 120;
            int start = (int)_paramsRange.Range.Begin;
            int end = (int)_paramsRange.Range.End;
            start += delta;
            end -= delta;
            if (end > _paramsRange.Maximum)
                end = (int)_paramsRange.Maximum;
            if (start < _paramsRange.Minimum)
                start = (int)_paramsRange.Minimum;
            if (start < end)
                _paramsRange.Range = new NRange1DD(start, end);
        }
        private void _chartData_MouseMove(object sender, MouseEventArgs e)
        {
            var cursor = _chartData.ChartAreas[0].CursorX;
            cursor.SetCursorPixelPosition(new PointF(e.X, e.Y), true);
            // Position is in X axis units and is NaN when the pixel falls outside the plot area.
            double position = cursor.Position;
            if (double.IsNaN(position))
                return;
            int count = _seriesUnderlying.Points.Count;
            // The series' X positions start at 1, so subtracting 1 turns them into list indexes;
            // for example, position 11 gives index 10.
            int index = (int)ctlSettingsWizardSecurities.RoundToWhole(position - 1d, '\u001E', 14);
            if (index < 0 || index >= count)
                return;
            // ToList copies the keys and values on each move, and the lookups depend on _history
            // keeping the same order and count as the series points.
            DateTime date = _history.Keys.ToList()[index];
            double value = _history.Values.ToList()[index];
            // Daily or coarser bars use one date format and shorter periods the other.
            string dateFormat = _periodicity != null && _periodicity.Periodicity >= DataFeed.Periodicity.Daily
                ? HedgeSettingsPanel3.LookupResourceText(8, 543690655, null, null)
                : HedgeSettingsPanel3.LookupResourceText(6, 543690658, null, null);
            LabelValueDate.Text = date.ToString(dateFormat);
            // The invariant culture keeps the decimal separator the same on every system locale.
            LabelValueClose.Text = value.ToString(ResourceText.LookupString(1417207961, 9, 1, typeof(HedgeSettingsControl)), CultureInfo.InvariantCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the chart fills _mainPanel above a 28 px info strip and a 17 px range
        /// slider, both docked to the bottom. AxisY and AxisY2 each get two strip lines, and the
        /// area series is drawn on AxisY2. The order of Titles.Add fixes which title is Titles[1].
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            StripLine stripLine2 = new StripLine();
            StripLine stripLine3 = new StripLine();
            StripLine stripLine4 = new StripLine();
            Series series1 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SecurityChartView));
            _chartData = new Chart();
            _infoPanel = new Panel();
            _infoLayout = new beeTableLayoutPanel();
            LabelCaptionDate = new Label();
            LabelValueDate = new Label();
            LabelCaptionClose = new Label();
            LabelValueClose = new Label();
            LabelCaptionStrike = new Label();
            LabelValueStrike = new Label();
            LabelCaptionPrice = new Label();
            LabelValuePrice = new Label();
            _paramsRange = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            _mainPanel = new PanelEx();
            ((ISupportInitialize)_chartData).BeginInit();
            _infoPanel.SuspendLayout();
            _infoLayout.SuspendLayout();
            _mainPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _chartData
            // 
            HedgeSettingsControl.SetControlColors<Control>(_chartData, Color.FromArgb(40, 40, 40), 'Ψ', 'ο');
            _chartData.BackGradientStyle = GradientStyle.TopBottom;
            ctlSubviewCharts.SetChartBackColor<Chart>(_chartData, Color.FromArgb(26, 26, 26), 'Ȝ', 611);
            HedgingSettingsPanel.SetAxisOptions<Axis>(chartArea1.AxisX, false, 'β', 906);
            HedgingSettingsPanel.SetAxisOptions<Axis>(chartArea1.AxisX, false, 'Ȩ', 529);
            chartArea1.AxisX.LabelStyle.Font = new Font(ResourceText.LookupString(1417207995, 14, 6, typeof(PositionChartPart.AxisRangeUpdater)), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisX.LabelStyle.ForeColor = HedgingOptionsView.ChooseColor('ĕ', 'Ă');
            chartArea1.AxisX.LineColor = HedgingOptionsView.ChooseColor('˹', 'ˮ');
            chartArea1.AxisX.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = HedgingOptionsView.ChooseColor('̰', '̧');
            HedgingSettingsPanel.SetAxisOptions<Axis>(chartArea1.AxisY, false, 'Ŏ', 374);
            HedgingSettingsPanel.SetAxisOptions<Axis>(chartArea1.AxisY, false, '\u009E', 167);
            chartArea1.AxisY.LabelStyle.Font = new Font(ResourceText.LookupString(1417207994, 15, 7, typeof(TradeStatisticsPanel)), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisY.LabelStyle.ForeColor = HedgingOptionsView.ChooseColor('Ɛ', 'Ƈ');
            chartArea1.AxisY.LineColor = HedgingOptionsView.ChooseColor('.', '9');
            chartArea1.AxisY.MajorGrid.LineColor = HedgingOptionsView.ChooseColor('ϩ', 'ϰ');
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = HedgingOptionsView.ChooseColor('˸', '˯');
            ctlSubviewCharts.SetStripLineColors<StripLine>(stripLine1, HedgingOptionsView.ChooseColor('ɫ', 'ɰ'), 89, '\u000E');
            ctlSubviewCharts.SetStripLineColors<StripLine>(stripLine1, HedgingOptionsView.ChooseColor('˿', 'ˤ'), 587, 'ȓ');
            stripLine1.Font = new Font(ResourceText.LookupString(1417207993, 12, 4, typeof(ColorHelpers)), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            SecurityChartControl.SetStripLineColor<StripLine>(stripLine1, HedgingOptionsView.ChooseColor('Į', 'ĵ'), 'ʪ', 719);
            stripLine1.IntervalOffset = 55D;
            stripLine1.Text = ResourceText.LookupString(1417207979, 11, 1, typeof(HedgeSettingsView));
            ctlSubviewCharts.SetStripLineColors<StripLine>(stripLine2, HedgeFrequencyPanel.GetColorForIndex(121, 107), 556, 'ɻ');
            ctlSubviewCharts.SetStripLineColors<StripLine>(stripLine2, HedgeFrequencyPanel.GetColorForIndex(942, 956), 977, 'Ή');
            stripLine2.Font = new Font(ResourceText.LookupString(1417207989, 15, 8, typeof(ctlSubviewSettings.TradeEventState)), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            SecurityChartControl.SetStripLineColor<StripLine>(stripLine2, HedgeFrequencyPanel.GetColorForIndex(1019, 1001), '\u0083', 230);
            stripLine2.IntervalOffset = 45D;
            stripLine2.Text = HedgeSettingsPanel3.LookupResourceText(3, 543690651, null, null);
            chartArea1.AxisY.StripLines.Add(stripLine1);
            chartArea1.AxisY.StripLines.Add(stripLine2);
            chartArea1.AxisY.Title = ResourceText.LookupString(1417207977, 5, 5, typeof(HedgingSettingsPanel2));
            chartArea1.AxisY.TitleFont = new Font(ResourceText.LookupString(1417207993, 1, 4, typeof(FlickerFreeRichTextBox)), 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisY.TitleForeColor = HedgingOptionsView.ChooseColor('ȵ', 'Ȣ');
            HedgingSettingsPanel.SetAxisOptions<Axis>(chartArea1.AxisY2, false, 'η', 911);
            HedgingSettingsPanel.SetAxisOptions<Axis>(chartArea1.AxisY2, false, 'ı', 264);
            chartArea1.AxisY2.LabelStyle.Font = new Font(ResourceText.LookupString(1417207993, 3, 4, typeof(HedgeSettingsView.PredicateCache)), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisY2.LabelStyle.ForeColor = HedgingOptionsView.ChooseColor('Ⱦ', 'ȩ');
            chartArea1.AxisY2.LineColor = HedgingOptionsView.ChooseColor('Ⱦ', 'ȩ');
            chartArea1.AxisY2.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = HedgingOptionsView.ChooseColor('ʓ', 'ʄ');
            ctlSubviewCharts.SetStripLineColors<StripLine>(stripLine3, HedgingOptionsView.ChooseColor('ɗ', 'Ɍ'), 827, 'ͬ');
            ctlSubviewCharts.SetStripLineColors<StripLine>(stripLine3, HedgingOptionsView.ChooseColor('R', 'I'), 510, 'Ʀ');
            stripLine3.Font = new Font(ResourceText.LookupString(1417207995, 13, 6, typeof(StrategyReportPanel.SecurityFilters)), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            SecurityChartControl.SetStripLineColor<StripLine>(stripLine3, HedgingOptionsView.ChooseColor('̈', '̓'), 'à', 133);
            stripLine3.IntervalOffset = 45D;
            stripLine3.Text = ResourceText.LookupString(1417207976, 0, 2, typeof(SecurityChartControl));
            ctlSubviewCharts.SetStripLineColors<StripLine>(stripLine4, HedgeFrequencyPanel.GetColorForIndex(779, 793), 1021, 'Ϊ');
            ctlSubviewCharts.SetStripLineColors<StripLine>(stripLine4, HedgeFrequencyPanel.GetColorForIndex(968, 986), 15, 'W');
            stripLine4.Font = new Font(ResourceText.LookupString(1417207997, 0, 0, typeof(ႭႭႤ)), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            SecurityChartControl.SetStripLineColor<StripLine>(stripLine4, HedgeFrequencyPanel.GetColorForIndex(995, 1009), 'ļ', 345);
            stripLine4.IntervalOffset = 55D;
            stripLine4.Text = HedgeSettingsPanel3.LookupResourceText(0, 543690648, null, null);
            chartArea1.AxisY2.StripLines.Add(stripLine3);
            chartArea1.AxisY2.StripLines.Add(stripLine4);
            chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = ResourceText.LookupString(1417207972, 9, 8, typeof(HedgingSettingsPanel.HedgeFilterCache));
            chartArea1.AxisY2.TitleFont = new Font(ResourceText.LookupString(1417207995, 7, 6, typeof(PositionChartPart.TradeFilters)), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisY2.TitleForeColor = HedgingOptionsView.ChooseColor('̂', '̕');
            ctlSubviewSettings.SetChartAreaBackColor<ChartArea>(chartArea1, HedgingOptionsView.ChooseColor('ƶ', 'ƪ'), 381, 'ī');
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            ctlSubviewSettings.SetChartAreaBackColor<ChartArea>(chartArea1, HedgingOptionsView.ChooseColor('ʊ', 'ʖ'), 868, '̳');
            chartArea1.CursorX.LineColor = HedgingOptionsView.ChooseColor('έ', 'κ');
            chartArea1.Name = ResourceText.LookupString(1417208030, 14, 0, typeof(ctlSettingsWizardSecurities));
            _chartData.ChartAreas.Add(chartArea1);
            _chartData.Dock = DockStyle.Fill;
            _chartData.Location = new Point(0, 0);
            _chartData.Name = ResourceText.LookupString(1417208014, 12, 5, typeof(PerformanceChartPanel.HistoryLoader));
            series1.BackGradientStyle = GradientStyle.TopBottom;
            series1.BackSecondaryColor = Color.FromArgb(32, 0, 0, 128);
            HedgeFrequencyPanel2.ApplyPointColor<DataPointCustomProperties>(series1, Color.FromArgb(128, 255, 255, 255), 'ȝ', 'Ȩ');
            series1.BorderWidth = 2;
            series1.ChartArea = ResourceText.LookupString(1417208029, 2, 3, typeof(StrategyReportPanel.SecurityFilters));
            series1.ChartType = SeriesChartType.Area;
            HedgeFrequencyPanel2.ApplyPointColor<DataPointCustomProperties>(series1, Color.FromArgb(32, 0, 192, 255), 'Š', 'Ŗ');
            series1.Name = ResourceText.LookupString(1417208012, 10, 0, typeof(HedgingSettingsPanel.HedgeFilterCache));
            series1.YAxisType = AxisType.Secondary;
            _chartData.Series.Add(series1);
            _chartData.Size = new Size(916, 475);
            HedgingSettingsPanel.SetControlLayout<Control>(_chartData, 1, 'ϝ', 1018);
            _chartData.Text = ResourceText.LookupString(1417208058, 6, 0, typeof(HedgeFrequencyControl));
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = ResourceText.LookupString(1417208026, 9, 4, typeof(HedgeSettingsPanel3));
            title1.Docking = Docking.Bottom;
            title1.Font = new Font(ResourceText.LookupString(1417207996, 4, 1, typeof(HedgeSettingsPanel2)), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            title1.ForeColor = HedgingOptionsView.ChooseColor('ŝ', 'Ŋ');
            title1.Name = HedgeSettingsPanel3.LookupResourceText(4, 543690625, null, null);
            title1.Text = HedgeSettingsPanel3.LookupResourceText(8, 543690626, null, null);
            title2.Alignment = ContentAlignment.MiddleLeft;
            title2.DockedToChartArea = ResourceText.LookupString(1417208028, 11, 2, typeof(HedgeSettingsPanel3));
            title2.Font = new Font(ResourceText.LookupString(1417207989, 14, 8, typeof(ResourceText)), 36F, FontStyle.Bold, GraphicsUnit.Point, 0);
            title2.ForeColor = Color.FromArgb(32, 255, 255, 255);
            title2.Name = ResourceText.LookupString(1417208036, 15, 7, typeof(OptionsSettingsView));
            title2.Text = ResourceText.LookupString(1417208040, 11, 0, typeof(ColorHelpers));
            title3.Font = new Font(ResourceText.LookupString(1417207998, 5, 3, typeof(OptionsSettingsView.PredicateCache)), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            title3.ForeColor = HedgingOptionsView.ChooseColor('̉', '̞');
            title3.Name = HedgeSettingsPanel3.LookupResourceText(5, 543690745, null, null);
            title3.Text = HedgeSettingsPanel3.LookupResourceText(0, 543690725, null, null);
            _chartData.Titles.Add(title1);
            _chartData.Titles.Add(title2);
            _chartData.Titles.Add(title3);
            // 
            // _infoPanel
            // 
            HedgeSettingsControl.SetControlColors<Control>(_infoPanel, Color.FromArgb(26, 26, 26), 'm', 'z');
            _infoPanel.Controls.Add(_infoLayout);
            _infoPanel.Dock = DockStyle.Bottom;
            _infoPanel.Location = new Point(0, 475);
            _infoPanel.Name = HedgeSettingsPanel3.LookupResourceText(4, 543690715, null, null);
            _infoPanel.Size = new Size(916, 28);
            HedgingSettingsPanel.SetControlLayout<Control>(_infoPanel, 2, '˪', 717);
            // 
            // _infoLayout
            // 
            HedgeSettingsControl.SetControlColors<Control>(_infoLayout, HedgingOptionsView.ChooseColor('ʎ', 'ʒ'), '̍', '̚');
            _infoLayout.ColumnCount = 10;
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
            _infoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            _infoLayout.Controls.Add(LabelCaptionDate, 1, 0);
            _infoLayout.Controls.Add(LabelValueDate, 2, 0);
            _infoLayout.Controls.Add(LabelCaptionClose, 3, 0);
            _infoLayout.Controls.Add(LabelValueClose, 4, 0);
            _infoLayout.Controls.Add(LabelCaptionStrike, 5, 0);
            _infoLayout.Controls.Add(LabelValueStrike, 6, 0);
            _infoLayout.Controls.Add(LabelCaptionPrice, 7, 0);
            _infoLayout.Controls.Add(LabelValuePrice, 8, 0);
            _infoLayout.Dock = DockStyle.Fill;
            _infoLayout.Location = new Point(0, 0);
            _infoLayout.Name = ResourceText.LookupString(1417207829, 1, 0, typeof(SecurityChartView.HistoryLoader));
            _infoLayout.RowCount = 1;
            _infoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _infoLayout.Size = new Size(916, 28);
            _infoLayout.TabIndex = 0;
            // 
            // LabelCaptionDate
            // 
            LabelCaptionDate.AutoSize = true;
            LabelCaptionDate.Dock = DockStyle.Fill;
            LabelCaptionDate.Location = new Point(23, 0);
            LabelCaptionDate.Name = ResourceText.LookupString(1417207839, 6, 1, typeof(SecurityChartView.RangeState));
            LabelCaptionDate.Size = new Size(103, 28);
            LabelCaptionDate.TabIndex = 0;
            LabelCaptionDate.Text = HedgeSettingsPanel3.LookupResourceText(5, 543690717, null, null);
            LabelCaptionDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LabelValueDate
            // 
            LabelValueDate.AutoSize = true;
            LabelValueDate.Dock = DockStyle.Fill;
            LabelValueDate.Location = new Point(132, 0);
            LabelValueDate.Name = ResourceText.LookupString(1417207814, 7, 5, typeof(ColorHelpers));
            LabelValueDate.Size = new Size(103, 28);
            LabelValueDate.TabIndex = 1;
            LabelValueDate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelCaptionClose
            // 
            LabelCaptionClose.AutoSize = true;
            LabelCaptionClose.Dock = DockStyle.Fill;
            LabelCaptionClose.Location = new Point(241, 0);
            LabelCaptionClose.Name = HedgeSettingsPanel3.LookupResourceText(2, 543690702, null, null);
            LabelCaptionClose.Size = new Size(103, 28);
            LabelCaptionClose.TabIndex = 2;
            LabelCaptionClose.Text = ResourceText.LookupString(1417207808, 2, 4, typeof(HedgingOptionsView));
            LabelCaptionClose.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LabelValueClose
            // 
            LabelValueClose.AutoSize = true;
            LabelValueClose.Dock = DockStyle.Fill;
            LabelValueClose.Location = new Point(350, 0);
            LabelValueClose.Name = HedgeSettingsPanel3.LookupResourceText(5, 543690700, null, null);
            LabelValueClose.Size = new Size(103, 28);
            LabelValueClose.TabIndex = 3;
            LabelValueClose.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelCaptionStrike
            // 
            LabelCaptionStrike.AutoSize = true;
            LabelCaptionStrike.Dock = DockStyle.Fill;
            LabelCaptionStrike.Location = new Point(459, 0);
            LabelCaptionStrike.Name = ResourceText.LookupString(1417207812, 13, 8, typeof(SecurityChartControl.TradeFilters));
            LabelCaptionStrike.Size = new Size(103, 28);
            LabelCaptionStrike.TabIndex = 4;
            LabelCaptionStrike.Text = HedgeSettingsPanel3.LookupResourceText(3, 543690545, null, null);
            LabelCaptionStrike.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LabelValueStrike
            // 
            LabelValueStrike.AutoSize = true;
            LabelValueStrike.Dock = DockStyle.Fill;
            LabelValueStrike.ForeColor = Color.Lime;
            LabelValueStrike.Location = new Point(568, 0);
            LabelValueStrike.Name = HedgeSettingsPanel3.LookupResourceText(7, 543690530, null, null);
            LabelValueStrike.Size = new Size(103, 28);
            LabelValueStrike.TabIndex = 5;
            LabelValueStrike.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelCaptionPrice
            // 
            LabelCaptionPrice.AutoSize = true;
            LabelCaptionPrice.Dock = DockStyle.Fill;
            LabelCaptionPrice.Location = new Point(677, 0);
            LabelCaptionPrice.Name = ResourceText.LookupString(1417207861, 15, 4, typeof(HedgeSettingsView));
            LabelCaptionPrice.Size = new Size(103, 28);
            LabelCaptionPrice.TabIndex = 6;
            LabelCaptionPrice.Text = HedgeSettingsPanel3.LookupResourceText(0, 543690542, null, null);
            LabelCaptionPrice.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LabelValuePrice
            // 
            LabelValuePrice.AutoSize = true;
            LabelValuePrice.Dock = DockStyle.Fill;
            LabelValuePrice.ForeColor = Color.Red;
            LabelValuePrice.Location = new Point(786, 0);
            LabelValuePrice.Name = HedgeSettingsPanel3.LookupResourceText(8, 543690518, null, null);
            LabelValuePrice.Size = new Size(103, 28);
            LabelValuePrice.TabIndex = 7;
            LabelValuePrice.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _paramsRange
            // 
            _paramsRange.Dock = DockStyle.Bottom;
            _paramsRange.LargeChange = 10D;
            _paramsRange.Location = new Point(0, 503);
            _paramsRange.Maximum = 100D;
            _paramsRange.Minimum = 0D;
            _paramsRange.MinimumSize = new Size(34, 17);
            _paramsRange.Name = HedgeSettingsPanel3.LookupResourceText(4, 543690527, null, null);
            _paramsRange.Range = (NRange1DD)resources.GetObject(ResourceText.LookupString(1417207864, 6, 2, typeof(ctlSubviewSettings.TradeEventState)));
            _paramsRange.Size = new Size(916, 17);
            _paramsRange.SmallChange = 1D;
            _paramsRange.TabIndex = 0;
            _paramsRange.Text = ResourceText.LookupString(1417207840, 14, 1, typeof(PositionChartPart));
            _paramsRange.Value = 0D;
            _paramsRange.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(_paramsRange_RangeChanged);
            // 
            // _mainPanel
            // 
            _mainPanel.CanvasColor = Color.Empty;
            _mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _mainPanel.Controls.Add(_chartData);
            _mainPanel.Controls.Add(_infoPanel);
            _mainPanel.Controls.Add(_paramsRange);
            _mainPanel.DisabledBackColor = Color.Empty;
            _mainPanel.Dock = DockStyle.Fill;
            _mainPanel.Location = new Point(0, 0);
            _mainPanel.Name = ResourceText.LookupString(1417207895, 12, 1, typeof(TradeStatisticsPanel));
            _mainPanel.Size = new Size(916, 520);
            _mainPanel.Style.Alignment = StringAlignment.Center;
            _mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _mainPanel.Style.Border = eBorderType.SingleLine;
            _mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _mainPanel.Style.GradientAngle = 90;
            _mainPanel.TabIndex = 3;
            // 
            // SecurityChartView
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_mainPanel);
            Font = new Font(ResourceText.LookupString(1417207998, 0, 3, typeof(ctlSubviewCharts)), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = HedgeSettingsPanel3.LookupResourceText(2, 543690502, null, null);
            Size = new Size(916, 520);
            ((ISupportInitialize)_chartData).EndInit();
            _infoPanel.ResumeLayout(false);
            _infoLayout.ResumeLayout(false);
            _infoLayout.PerformLayout();
            _mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        internal sealed partial class HistoryLoader
        {
            /// <summary>
            /// Written on the worker thread by LoadHistory and read by the continuation once that
            /// task has finished.
            /// </summary>
            public List<DataFeed.Bar> Bars;
            public Underlying SelectedUnderlying;
            public DataFeed.ChartSelection Selection;
            public SecurityChartView Owner;
            public Option SelectedOption;
            public string HistoryError;
            /// <summary>
            /// Created on first use and reused for later refreshes from the same loader.
            /// </summary>
            public MethodInvoker RefreshDelegate;

            /// <summary>
            /// Runs on a thread pool thread; it reads the underlying's data feed again and keeps
            /// only the bars, discarding the error text.
            /// </summary>
            internal void LoadHistory()
            {
                string error;
                Bars = ctlSettingsWizardSecurities.GetDataFeed<Security>(SelectedUnderlying, 386, 477).GetHistory(Selection, out error, Guid.Empty);
            }

            /// <summary>
            /// Fewer than 3 bars counts as a failure and may replace the title text through
            /// BeginInvoke. Otherwise UpdateChart is queued on the UI thread, depending on the
            /// result of StrategySettingsPanel.IsControlReady.
            /// </summary>
            internal void OnHistoryLoaded(Task task)
            {
                if (Bars == null || Bars.Count < 3)
                {
                    if (!StrategySettingsPanel.IsControlReady<Control>(Owner, 'y', 73))
                        Owner.BeginInvoke(new MethodInvoker(() => Owner._chartData.Titles[1].Text = ResourceText.LookupString(1417207959, 0, 5, typeof(PerformanceChartPanel.TradeQueries))));
                    return;
                }
                if (StrategySettingsPanel.IsControlReady<Control>(Owner, 'y', 73))
                    return;
                if (RefreshDelegate == null)
                    RefreshDelegate = new MethodInvoker(UpdateChart);
                Owner.BeginInvoke(RefreshDelegate);
            }
        }

        /// <summary>
        /// Carries the window and Y bounds computed in the slider handler over to the UI-thread
        /// call of ApplyAxes.
        /// </summary>
        internal sealed class RangeState
        {
            public SecurityChartView Owner;
            public int BeginIndex;
            public int EndIndex;
            public double MinValue;
            public double MaxValue;
            public string LabelFormat;

            /// <summary>
            /// Sets both X axis bounds from the indexes. Equal bounds become NaN so the axis scales
            /// itself instead of getting zero height; for example, min = max = 42 gives NaN for
            /// both.
            /// </summary>
            internal void ApplyAxes()
            {
                ChartArea chartArea = Owner._chartData.ChartAreas[0];
                StrategyHedgePanel.SetAxisBound<Axis>(chartArea.AxisX, BeginIndex, 554, 515);
                StrategyHedgePanel.SetAxisBound<Axis>(chartArea.AxisX, EndIndex, 48, 26);
                if (Math.Abs(MinValue - MaxValue) < double.Epsilon)
                {
                    MinValue = double.NaN;
                    MaxValue = double.NaN;
                }
                chartArea.AxisY2.Minimum = MinValue;
                chartArea.AxisY2.Maximum = MaxValue;
                chartArea.AxisY2.LabelStyle.Format = LabelFormat;
            }
        }

        /// <summary>
        /// Groups a container, a header label and a host panel as plain fields, with no behaviour
        /// of its own.
        /// </summary>
        internal sealed class ComponentHolder
        {
            internal IContainer Components;
            internal Label HeaderLabel;
            internal PanelEx HostPanel;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order these reference fields as it chooses, so the
        /// struct has no fixed memory layout for interop.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct DesignerControls
        {
            internal System.Threading.Timer RefreshTimer;
            internal IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal PropertiesPanel;
            internal IContainer Components;
            internal SuperTabControlPanel FirstTabPanel;
            internal SuperTabItem FirstTab;
            internal SuperTabControlPanel SecondTabPanel;
            internal SuperTabItem SecondTab;
            internal SuperTabItem ThirdTab;
            internal SuperTabControlPanel ThirdTabPanel;
            internal IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts QuickAlerts;
            internal IxroLio.Payoff.Controls.ctlChartsCompound CompoundCharts;
            internal PanelEx TopPanel;
            internal PanelEx MiddlePanel;
            internal PanelEx BottomPanel;
            internal ExpandableSplitter TopSplitter;
            internal ExpandableSplitter BottomSplitter;
            internal PanelEx SidePanel;
        }
    }
}
