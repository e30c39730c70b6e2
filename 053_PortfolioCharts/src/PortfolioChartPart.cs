/*
 * Shows a portfolio's strategies as slices of one pie series, in one of three views chosen with
 * three buttons. Setting Portfolio flags a full redraw and applies settings. Changing SelectedView
 * or clicking a button redraws the chart in full. A full redraw filters the portfolio's strategy
 * entries and sums a per-view figure under each strategy name. It then rebuilds the series points
 * with percentage legend text. ApplyViewSettings copies colours from the portfolio's pie settings
 * onto the chart and button panel, and each full redraw is timed into a static running average
 * shared by every instance.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;
using Legend = System.Windows.Forms.DataVisualization.Charting.Legend;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;
using Title = System.Windows.Forms.DataVisualization.Charting.Title;

#endregion

namespace PortfolioCharts
{
    /// <summary>
    ///     Pie chart part showing portfolio values per strategy.
    /// </summary>
    internal sealed partial class PortfolioChartPart : IxroLio.UI.AbstractPartControl
    {
        #region Nested types

        /// <summary>
        /// Selects which per-strategy figure is summed into the pie; each value is stored in one
        /// button's Tag so the shared click handler can cast it back.
        /// </summary>
        public enum PortfolioViewMode
        {
            ValueAtRisk = 0,
            StrategyValue = 1,
            Margin = 2
        }

        /// <summary>
        /// Supplies the AddOrUpdate merge delegate for the ValueAtRisk view: entry holds the
        /// strategy being added, so when a second strategy maps to a name already in the dictionary
        /// its GetValueAtRisk result is added to the stored total, e.g. 10 then 5 under one name
        /// gives 15.
        /// </summary>
        internal sealed class StrategyValueAccumulator
        {
            public KeyValuePair<string, StrategyContext> entry;

            internal double Accumulate(string key, double current)
            {
                return current + PortfolioExposureSettingsControl.GetValueAtRisk(entry.Value, '\u00D3', 237);
            }
        }

        /// <summary>
        /// Merge delegate for the StrategyValue view; adds GetStrategyValue of entry to the total
        /// already held for a repeated strategy name.
        /// </summary>
        internal sealed class StrategyExposureAccumulator
        {
            public KeyValuePair<string, StrategyContext> entry;

            internal double Accumulate(string key, double current)
            {
                return current + ChartPartControl.GetStrategyValue(entry.Value, 959, 920);
            }
        }

        /// <summary>
        /// Merge delegate for the Margin view; adds GetMarginBaseline_AssetCurrency of entry to the
        /// total already held for a repeated strategy name.
        /// </summary>
        internal sealed class StrategyAmountAccumulator
        {
            public KeyValuePair<string, StrategyContext> entry;

            internal double Accumulate(string key, double current)
            {
                return current + ImportHelper.GetMarginBaseline_AssetCurrency(entry.Value, 961, 1018);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Portfolio whose Strategies feed the chart; null makes both the full redraw and
        /// ApplyViewSettings return without changing anything.
        /// </summary>
        private PortfolioData _data;
        private PortfolioViewMode _viewMode;
        /// <summary>
        /// First series of _chart, the pie series added in InitializeComponent; all of its points
        /// are rebuilt on each full redraw.
        /// </summary>
        private Series _series;
        private Color _foregroundColor;
        private Color _disabledColor;
        /// <summary>
        /// Static, so one running average of full-redraw time in milliseconds is shared by every
        /// instance; zero means no sample has been taken yet.
        /// </summary>
        private static double _averageElapsedMs;

        private IContainer components;
        private Chart _chart;
        private System.Windows.Forms.ToolTip _toolTip;
        private Panel _buttonPanel;
        private beeUI.beeTableLayoutPanel _buttonLayout;
        private ButtonX _btnValueAtRisk;
        private ButtonX _btnStrategyValue;
        private ButtonX _btnMargin;
        private PanelEx _panelEx;

        #endregion Fields

        #region Properties

        /// <summary>
        ///     Portfolio data.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get
            {
                return _data;
            }
            set
            {
                // Assigning the same reference does nothing, so no settings pass or redraw flag
                // follows.
                if (value == _data)
                {
                    return;
                }

                _data = value;
                // _data is assigned first because ApplyViewSettings reads the new portfolio's
                // settings, and it may already redraw unless the view is ValueAtRisk.
                ApplyViewSettings();
                m_fullRedrawRequired = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                // The part is not tied to one strategy: the getter returns null and the setter
                // discards the value.
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        ///     Values shown in the chart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioViewMode SelectedView
        {
            get
            {
                return _viewMode;
            }
            set
            {
                // Redraws only on a real change, so clicking the already checked button costs
                // nothing.
                if (value == _viewMode)
                {
                    return;
                }

                _viewMode = value;
                FullRedraw();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double AverageElapsedMs => _averageElapsedMs;

        #endregion Properties

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PortfolioChartPart" /> class.
        /// </summary>
        public PortfolioChartPart()
        {
            // StrategyValue is the initial view; the colours get starting values before
            // InitializeComponent and are replaced later by ApplyViewSettings.
            _viewMode = PortfolioViewMode.StrategyValue;
            _foregroundColor = CashFlowSettingsPanel.MakeColor('j', '\u0015');
            _disabledColor = SuspendedStrategyPair.PickHighlightColor(469, 441);
            InitializeComponent();
            // Runs after InitializeComponent because _chart must already exist.
            CashFlowSettingsPanel.InitializeChart(_chart, 387, '\u01BD');

            // Cached so redraws can reach the pie series without looking it up each time.
            _series = _chart.Series[0];
            // Each Tag carries its button's mode so one handler serves all three buttons.
            _btnValueAtRisk.Tag = PortfolioViewMode.ValueAtRisk;
            _btnStrategyValue.Tag = PortfolioViewMode.StrategyValue;
            _btnMargin.Tag = PortfolioViewMode.Margin;
            _btnValueAtRisk.Click += _btnConf_Click;
            _btnStrategyValue.Click += _btnConf_Click;
            _btnMargin.Click += _btnConf_Click;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                _data = null;
                _series = null;
                // Because the average is static, disposing any instance resets it for all
                // instances.
                _averageElapsedMs = 0d;
            }

            base.Dispose(disposing);
        }

        protected override void INT_AutoSize()
        {
            // Clears m_autoSize instead of computing a size.
            m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            // Once a sample exists, each light redraw feeds an elapsed time of zero into the
            // running average; while the average is still zero it is left alone.
            if (Math.Abs(_averageElapsedMs) > double.Epsilon)
            {
                _averageElapsedMs = calneVo.Extensions.XAverage(_averageElapsedMs, 0d, 50);
            }
        }

        protected override void INT_FullRedraw()
        {
            // Any missing input (portfolio, strategies, view settings or pie settings) returns
            // before the stopwatch starts, so the chart keeps its old points and no timing sample
            // is taken.
            if (_data == null)
            {
                return;
            }
            if (_data.Strategies == null)
            {
                return;
            }

            PortfolioViewSettings viewSettings = PortfolioSettingsForm.GetChartsViewSettings(_data, 101, 28);
            if (viewSettings == null)
            {
                return;
            }

            PortfolioViewMarginsPieChartSettings pieSettings = viewSettings.MarginsPieChart;
            if (pieSettings == null)
            {
                return;
            }

            Stopwatch stopwatch = new Stopwatch();
            try
            {
                stopwatch.Restart();
                ConcurrentDictionary<string, double> values = new ConcurrentDictionary<string, double>();

                // Checked states and symbols are synced with _viewMode on every redraw, so only
                // the active view's button shows a symbol.
                _btnValueAtRisk.Checked = _viewMode == PortfolioViewMode.ValueAtRisk;
                _btnStrategyValue.Checked = _viewMode == PortfolioViewMode.StrategyValue;
                _btnMargin.Checked = _viewMode == PortfolioViewMode.Margin;
                _btnValueAtRisk.Symbol = _btnValueAtRisk.Checked ? ItemPickerForm.LookUpString(null, 1379919060, null, 1) : string.Empty;
                _btnStrategyValue.Symbol = _btnStrategyValue.Checked ? ItemPickerForm.LookUpString(null, 1379919059, null, 6) : string.Empty;
                _btnMargin.Symbol = _btnMargin.Checked ? ItemPickerForm.LookUpString(null, 1379919061, null, 0) : string.Empty;

                switch (_viewMode)
                {
                    case PortfolioViewMode.ValueAtRisk:
                        // Null strategies and those for which HasStrategyAlerts returns true are
                        // skipped; this view has no zero-value filter, unlike the other two.
                        foreach (KeyValuePair<string, StrategyContext> pair in _data.Strategies)
                        {
                            StrategyValueAccumulator accumulator = new StrategyValueAccumulator();
                            accumulator.entry = pair;
                            if (accumulator.entry.Value == null)
                            {
                                continue;
                            }
                            if (PortfolioHistoryControl.HasStrategyAlerts(accumulator.entry.Value, 641, '\u0294'))
                            {
                                continue;
                            }

                            // Keyed by strategy name, so strategies sharing a name fall into one
                            // slice, merged through the accumulator whose entry is the current
                            // pair.
                            values.AddOrUpdate(
                                CorrelationPartControl.GetStrategyName(accumulator.entry.Value, 323, '\u0137'),
                                PortfolioExposureSettingsControl.GetValueAtRisk(accumulator.entry.Value, '\u03FA', 964),
                                accumulator.Accumulate);
                        }

                        // Titles[0] is title1 from InitializeComponent; each view writes its own
                        // heading there.
                        _chart.Titles[0].Text = HedgeSettingsPanel.DecryptString(1272594080, 0, typeof(ChartPartControl.ContextAccumulator));
                        break;

                    case PortfolioViewMode.StrategyValue:
                        foreach (KeyValuePair<string, StrategyContext> pair in _data.Strategies)
                        {
                            StrategyExposureAccumulator accumulator = new StrategyExposureAccumulator();
                            accumulator.entry = pair;
                            if (accumulator.entry.Value == null)
                            {
                                continue;
                            }
                            if (PortfolioHistoryControl.HasStrategyAlerts(accumulator.entry.Value, 944, '\u03A5'))
                            {
                                continue;
                            }
                            // When the pie settings ask to exclude zero strategies, values below
                            // double.Epsilon are dropped, which drops negative values as well.
                            if (IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetExcludeZeroStrategies(pieSettings, 964, 945) &&
                                ChartPartControl.GetStrategyValue(accumulator.entry.Value, 999, 960) < double.Epsilon)
                            {
                                continue;
                            }

                            values.AddOrUpdate(
                                CorrelationPartControl.GetStrategyName(accumulator.entry.Value, 785, '\u0365'),
                                ChartPartControl.GetStrategyValue(accumulator.entry.Value, 114, 85),
                                accumulator.Accumulate);
                        }

                        _chart.Titles[0].Text = PortfolioWorkspaceControl.LookupStringB('i', 7, 864652714);
                        break;

                    case PortfolioViewMode.Margin:
                        foreach (KeyValuePair<string, StrategyContext> pair in _data.Strategies)
                        {
                            StrategyAmountAccumulator accumulator = new StrategyAmountAccumulator();
                            accumulator.entry = pair;
                            if (accumulator.entry.Value == null)
                            {
                                continue;
                            }
                            if (PortfolioHistoryControl.HasStrategyAlerts(accumulator.entry.Value, 979, '\u03C6'))
                            {
                                continue;
                            }
                            // Same zero filter as the StrategyValue view, applied to the margin
                            // baseline.
                            if (IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetExcludeZeroStrategies(pieSettings, 78, 59) &&
                                ImportHelper.GetMarginBaseline_AssetCurrency(accumulator.entry.Value, 148, 175) < double.Epsilon)
                            {
                                continue;
                            }

                            values.AddOrUpdate(
                                CorrelationPartControl.GetStrategyName(accumulator.entry.Value, 386, '\u01F6'),
                                ImportHelper.GetMarginBaseline_AssetCurrency(accumulator.entry.Value, 777, 818),
                                accumulator.Accumulate);
                        }

                        _chart.Titles[0].Text = HedgeSettingsPanel.DecryptString(1272594132, 4, typeof(PortfolioPanel2));
                        break;
                }

                // Total of all slices, taken once before the points are rebuilt and used for every
                // percentage below.
                double sum = values.Values.Sum();
                // Updates stay suspended while points are cleared and re-added, and are resumed in
                // finally even after an exception.
                _series.Points.SuspendUpdates();
                _series.Points.Clear();

                // X values run 1, 2, 3 and so on in dictionary enumeration order, which
                // ConcurrentDictionary does not tie to the order the strategies were added.
                int index = 0;
                foreach (KeyValuePair<string, double> pair in values)
                {
                    index++;
                    int pointIndex = _series.Points.AddXY((double)index, pair.Value);
                    DataPoint dataPoint = _series.Points[pointIndex];
                    double percentage = 0d;
                    // A zero total leaves every percentage at 0 instead of dividing by zero;
                    // otherwise a value of 30 in a total of 120 gives 25.
                    if (Math.Abs(sum) > double.Epsilon)
                    {
                        percentage = pair.Value / sum * 100d;
                    }

                    string name = pair.Key.Trim();
                    // Legend text combines the trimmed name, the percentage formatted with the
                    // invariant culture and the value as currency; the tooltip repeats it and Tag
                    // keeps the trimmed name.
                    dataPoint.LegendText = string.Format(
                        PortfolioWorkspaceControl.LookupString(2016743175, 5, null, '\u00AB'),
                        name,
                        percentage.ToString(ImportHelper.DecodeText(840861141, 2, null, typeof(HedgeSettingsPanel2)), CultureInfo.InvariantCulture),
                        pair.Value.ToCurrencyString(string.Empty));
                    dataPoint.ToolTip = dataPoint.LegendText;
                    dataPoint.Tag = pair.Key.Trim();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the series is left as far as it was built
                // when the failure happened.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                _series.Points.ResumeUpdates();
                stopwatch.Stop();
                // While the average is zero, the next elapsed time replaces it outright, for
                // example 12 ms gives 12; after that each time is blended in through XAverage with
                // 50 as its last argument.
                if (Math.Abs(_averageElapsedMs) < double.Epsilon)
                {
                    _averageElapsedMs = stopwatch.ElapsedMilliseconds;
                }
                else
                {
                    _averageElapsedMs = calneVo.Extensions.XAverage(_averageElapsedMs, stopwatch.ElapsedMilliseconds, 50);
                }
            }
        }

        private void _btnConf_Click(object sender, EventArgs e)
        {
            // A sender that is not a ButtonX, has no Tag, or whose Tag does not unbox to
            // PortfolioViewMode is ignored.
            ButtonX button = sender as ButtonX;
            if (button == null)
            {
                return;
            }
            if (button.Tag == null)
            {
                return;
            }

            PortfolioViewMode mode;
            try
            {
                mode = (PortfolioViewMode)button.Tag;
            }
            catch
            {
                return;
            }

            // SelectedView redraws only when the mode differs from the current one.
            SelectedView = mode;
        }

        /// <summary>
        ///     Applies the portfolio's chart colours.
        /// </summary>
        public void ApplyViewSettings()
        {
            if (_data == null)
            {
                return;
            }

            PortfolioViewSettings viewSettings = PortfolioSettingsForm.GetChartsViewSettings(_data, 985, 928);
            if (viewSettings == null)
            {
                return;
            }

            PortfolioViewMarginsPieChartSettings pieSettings = viewSettings.MarginsPieChart;
            if (pieSettings == null)
            {
                return;
            }

            // Views other than ValueAtRisk are redrawn here, before the colours below are applied.
            if (_viewMode != PortfolioViewMode.ValueAtRisk)
            {
                FullRedraw();
            }

            _chart.BackColor = pieSettings.BackgroundTopColor;
            // The chart background is a top-to-bottom gradient set in InitializeComponent, so both
            // a first and a secondary colour are taken from the pie settings.
            _chart.BackSecondaryColor = PortfolioPanel3.GetPieBackgroundColor(pieSettings, 8, 49);
            _chart.Legends[0].ForeColor = pieSettings.ForegroundColor;
            foreach (Title title in _chart.Titles)
            {
                title.ForeColor = pieSettings.ForegroundColor;
            }

            // These replace the values assigned in the constructor.
            _foregroundColor = pieSettings.ForegroundColor;
            _disabledColor = pieSettings.DisabledColor;
            _buttonPanel.BackColor = pieSettings.BackgroundTopColor;
        }

        /// <summary>
        ///     Asks for a file name and saves the chart as a PNG image.
        /// </summary>
        public void SaveChartImage()
        {
            DateTime timestamp = PortfolioPanel3.GetTimestamp('\u00D9', '\u00DE');
            // The default name is a fixed prefix plus the formatted timestamp; a non-empty name
            // from GetName on the portfolio replaces it entirely, timestamp included.
            string fileName = HedgeSettingsPanel.DecryptString(1272594098, 6, typeof(ExposureChartControl.ThresholdCalculator)) +
                              timestamp.ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(0, 1365469646, typeof(StrategyAmountAccumulator)));
            if (_data != null && !string.IsNullOrEmpty(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.GetName(_data, 516, 548)))
            {
                fileName = IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.GetName(_data, 596, 628);
            }

            // A suffix is appended to whichever name was chosen before the dialog opens on the
            // images folder.
            fileName = fileName + PortfolioWorkspaceControl.LookupStringB('i', 0, 864652309);
            string path = beeUI.Globals.SaveDialog(PortfolioRecord.DecodeString(null, 2, 491054118, '\u00C2'), IxroLio.UI.Global.imagesFolder, fileName);
            // A null or empty path, such as a cancelled dialog gives, saves nothing.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            _chart.SaveImage(path, ChartImageFormat.Png);
        }

        /// <summary>
        /// Builds one 3D pie chart area, a centred legend, the pie series and two titles, then
        /// three buttons in one row of a table layout and a panel holding chart and button panel.
        /// BeginInit and the SuspendLayout calls are paired with EndInit and ResumeLayout at the
        /// end. Title order matters, since full redraws overwrite the text of Titles[0]; tooltips
        /// appear after 500 ms and stay for up to 60000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ChartArea chartArea1 = new ChartArea();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioChartPart));
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            _chart = new Chart();
            _buttonPanel = new Panel();
            _buttonLayout = new beeUI.beeTableLayoutPanel();
            _btnValueAtRisk = new ButtonX();
            _btnStrategyValue = new ButtonX();
            _btnMargin = new ButtonX();
            _toolTip = new System.Windows.Forms.ToolTip(components);
            _panelEx = new PanelEx();
            ((ISupportInitialize)_chart).BeginInit();
            _buttonPanel.SuspendLayout();
            _buttonLayout.SuspendLayout();
            _panelEx.SuspendLayout();
            SuspendLayout();
            // 
            // _chart
            // 
            _chart.BackColor = Color.FromArgb(31, 50, 56);
            _chart.BackGradientStyle = GradientStyle.TopBottom;
            _chart.BackSecondaryColor = ImportHelper.GetBlack(149, '\u00A9');
            chartArea1.Area3DStyle.Enable3D = true;
            chartArea1.Area3DStyle.LightStyle = LightStyle.Realistic;
            chartArea1.BackColor = PortfolioGridControl.GetTransparentOrDefault(99, 46);
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = PortfolioGridControl.GetTransparentOrDefault(776, 837);
            chartArea1.Name = PortfolioRecord.DecodeString(null, 0, 491054142, '?');
            _chart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(_chart, CorrelationPartControl.ResolveText(29, null, 3, 659709353));
            legend1.Alignment = StringAlignment.Center;
            legend1.BackColor = PortfolioGridControl.GetTransparentOrDefault(329, 260);
            legend1.Font = new Font(CorrelationPartControl.ResolveText(7, null, 1, 659709415), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            legend1.ForeColor = CashFlowSettingsPanel.MakeColor('\u0301', '\u033E');
            legend1.IsEquallySpacedItems = true;
            legend1.IsTextAutoFit = false;
            legend1.Name = PortfolioWorkspaceControl.LookupStringB('\u00D2', 7, 864652687);
            _chart.Legends.Add(legend1);
            _chart.Name = CorrelationPartControl.ResolveText(23, null, 2, 659709352);
            series1.ChartArea = PortfolioRecord.DecodeString(null, 3, 491054141, '\u0007');
            series1.ChartType = SeriesChartType.Pie;
            series1.Font = new Font(CorrelationPartControl.ResolveText(15, null, 0, 659709414), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            series1.Legend = PortfolioWorkspaceControl.LookupStringB('\u0014', 4, 864652684);
            series1.Name = CorrelationPartControl.ResolveText(10, null, 5, 659709346);
            series1.SmartLabelStyle.AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.Yes;
            series1.SmartLabelStyle.CalloutLineColor = CashFlowSettingsPanel.MakeColor('\u0251', '\u022E');
            _chart.Series.Add(series1);
            SetTitleFont<Font, Title>(title1, new Font(CorrelationPartControl.ResolveText(14, null, 0, 659709414), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0), 5, 8);
            title1.ForeColor = CashFlowSettingsPanel.MakeColor('\u018C', '\u01F3');
            title1.Name = HedgeSettingsPanel.DecryptString(1272594174, 0, typeof(IxroLio.Portfolio.Properties.Resources));
            title1.Text = HedgeSettingsPanel.DecryptString(1272594085, 5, typeof(PortfolioSettingsPanel));
            title2.Alignment = ContentAlignment.BottomLeft;
            title2.DockedToChartArea = PortfolioRecord.DecodeString(null, 6, 491054136, '5');
            title2.Docking = Docking.Bottom;
            SetTitleFont<Font, Title>(title2, new Font(CorrelationPartControl.ResolveText(22, null, 8, 659709422), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0), 201, 196);
            title2.ForeColor = CashFlowSettingsPanel.MakeColor('u', '\n');
            title2.Name = PortfolioWorkspaceControl.LookupString(2016743214, 0, null, '\u00C5');
            title2.Text = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(22, 692729858, null, 2);
            _chart.Titles.Add(title1);
            _chart.Titles.Add(title2);
            // 
            // _buttonPanel
            // 
            _buttonPanel.BackColor = ImportHelper.GetBlack(88, 'd');
            _buttonPanel.Controls.Add(_buttonLayout);
            resources.ApplyResources(_buttonPanel, ImportHelper.DecodeText(840861151, 2, null, typeof(PortfolioChartPanel.DelegateCache)));
            _buttonPanel.Name = ImportHelper.DecodeText(840861149, 0, null, typeof(PortfolioWorkspace));
            // 
            // _buttonLayout
            // 
            _buttonLayout.BackColor = PortfolioGridControl.GetTransparentOrDefault(311, 378);
            resources.ApplyResources(_buttonLayout, ImportHelper.DecodeText(840861151, 5, null, typeof(IxroLio.Portfolio.Import.GallalorImport.ImportContext)));
            _buttonLayout.Controls.Add(_btnValueAtRisk, 0, 0);
            _buttonLayout.Controls.Add(_btnStrategyValue, 1, 0);
            _buttonLayout.Controls.Add(_btnMargin, 2, 0);
            _buttonLayout.Name = ImportHelper.DecodeText(840861151, 5, null, typeof(StrategyPartControl.WorkflowGridPanel.AlertHolder2));
            // 
            // _btnValueAtRisk
            // 
            _btnValueAtRisk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_btnValueAtRisk, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(4, 1365469555, typeof(HedgeHistoryPanel.MeshViewModel)));
            _btnValueAtRisk.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(1, 1365469558, typeof(StrategyExposureAccumulator));
            _btnValueAtRisk.Style = eDotNetBarStyle.StyleManagerControlled;
            _btnValueAtRisk.SymbolSize = 12F;
            // 
            // _btnStrategyValue
            // 
            _btnStrategyValue.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_btnStrategyValue, CorrelationPartControl.ResolveText(8, null, 2, 659709371));
            _btnStrategyValue.Name = CorrelationPartControl.ResolveText(7, null, 3, 659709370);
            _btnStrategyValue.Style = eDotNetBarStyle.StyleManagerControlled;
            _btnStrategyValue.SymbolSize = 12F;
            // 
            // _btnMargin
            // 
            _btnMargin.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_btnMargin, ItemPickerForm.LookUpString(null, 1379919056, null, 1));
            _btnMargin.Name = ItemPickerForm.LookUpString(null, 1379919065, null, 8);
            _btnMargin.Style = eDotNetBarStyle.StyleManagerControlled;
            _btnMargin.SymbolSize = 12F;
            // 
            // _toolTip
            // 
            _toolTip.AutoPopDelay = 60000;
            _toolTip.InitialDelay = 500;
            _toolTip.ReshowDelay = 100;
            // 
            // _panelEx
            // 
            _panelEx.CanvasColor = Color.Empty;
            _panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _panelEx.Controls.Add(_chart);
            _panelEx.Controls.Add(_buttonPanel);
            _panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(_panelEx, PortfolioRecord.DecodeString(null, 2, 491054159, '\u00BF'));
            _panelEx.Name = PortfolioRecord.DecodeString(null, 2, 491054159, '\u00D9');
            _panelEx.Style.Alignment = StringAlignment.Center;
            _panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _panelEx.Style.Border = eBorderType.SingleLine;
            _panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _panelEx.Style.GradientAngle = 90;
            // 
            // PortfolioChartPart
            // 
            resources.ApplyResources(this, PortfolioWorkspaceControl.LookupString(2016743201, 6, null, '\u00E0'));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_panelEx);
            Name = HedgeSettingsPanel.DecryptString(1272594160, 5, typeof(PayoffChartControl.ChartBuildState));
            ((ISupportInitialize)_chart).EndInit();
            _buttonPanel.ResumeLayout(false);
            _buttonLayout.ResumeLayout(false);
            _panelEx.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
