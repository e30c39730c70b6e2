/*
 * Shows a portfolio's strategies as slices of a pie chart, one slice per strategy name, sized by
 * value at risk, delta or margin depending on which of three toggle buttons is active. Setting the
 * portfolio applies colors from its margins pie settings and raises the full-redraw flag.
 * INT_FullRedraw then totals a figure per name, rebuilds the series points with percentage legend
 * text, and folds its own duration into a static timing that all instances share. Mode changes
 * from the buttons or the property go through PortfolioViewSettingsPanel.RedrawPartControl, and
 * the chart can be saved as a PNG file.
 */
using galdaLio;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Portfolio;
using portfolioview = galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings;

namespace PortfolioCharts
{
    internal sealed class PortfolioChartControl3 : AbstractPartControl
    {
        private PortfolioData _portfolio;
        private ChartViewMode _displayMode;
        private Color sliceLabelsColor;
        /// <summary>
        /// Static, so every instance reads and updates the same timing, and disposing any instance
        /// sets it back to zero.
        /// </summary>
        private static double renderTime_Ms;
        private Chart chart1;
        private System.Windows.Forms.ToolTip toolTip1;
        private Panel panel1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private PanelEx panelEx1;
        private ButtonX _btnDisplayMode_a;
        private ButtonX _btnDisplayMode_b;
        private ButtonX _btnDisplayMode_c;
        /// <summary>
        /// Owns the component container that the tooltip is created in, and holds the pie series
        /// once the constructor has built the chart.
        /// </summary>
        private VarSettingsPanel.ChartHolder chartHolder;

        public enum ChartViewMode {
            ValueAtRisk,
            Delta,
            Margin
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio { get => _portfolio;
            set {
                // Casting both sides to object makes this a reference comparison, so assigning the
                // same instance again skips the color pass and the redraw flag.
                if ((object)value == (object)_portfolio) return;
                _portfolio = value;
                ApplyColorSettings();
                m_fullRedrawRequired = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy { get => null; set {} }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ChartViewMode ViewMode {
            get => _displayMode;
            set {
                if (value == _displayMode) return;
                _displayMode = value;
                // Setting the mode only stores it and requests a redraw; the checked state of the
                // buttons and the chart title are updated later by INT_FullRedraw.
                PortfolioViewSettingsPanel.RedrawPartControl(this, '\u0098', 223);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static double AverageRedrawTime {
            get => renderTime_Ms;
        }

        public PortfolioChartControl3() {
            // The holder must exist before InitializeComponent, which creates its Components
            // container and places the tooltip in it.
            chartHolder = new VarSettingsPanel.ChartHolder();
            _displayMode = ChartViewMode.Delta;
            sliceLabelsColor = SecurityBuilder.PickColor(798, 877);
            chartHolder.BackColor = AlignmentHelper.CreateColor('Ī', 278);
            InitializeComponent();

            MontecarloSettingsPanel.InitializeChart(chart1, 358, 382);
            // The series exists only after InitializeComponent has added it, so this assignment
            // has to follow that call.
            chartHolder.Series = chart1.Series[0];
            // The tags link each button to its mode, which lets all three buttons share one click
            // handler.
            _btnDisplayMode_a.Tag = ChartViewMode.ValueAtRisk;
            _btnDisplayMode_b.Tag = ChartViewMode.Delta;
            _btnDisplayMode_c.Tag = ChartViewMode.Margin;
            _btnDisplayMode_a.Click += _itemDisplayMode_Click;
            _btnDisplayMode_b.Click += _itemDisplayMode_Click;
            _btnDisplayMode_c.Click += _itemDisplayMode_Click;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (chartHolder.Components != null) {
                    chartHolder.Components.Dispose();
                    chartHolder.Components = null;
                }
                // Resetting the shared timing here affects the figure reported for every other
                // live instance too.
                renderTime_Ms = 0;
                _portfolio = null;
                chartHolder.Series = null;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Always turns auto-size off, so this control keeps the size its layout gives it.
        /// </summary>
        protected override void INT_AutoSize() => m_autoSize = false;

        protected override void INT_Redraw() {
            // Runs only after at least one timed full redraw; it blends a zero duration into the
            // stored time through XAverage with 50.
            if (Math.Abs(renderTime_Ms) > double.Epsilon) {
                renderTime_Ms = renderTime_Ms.XAverage(0d, 50);
            }
        }

        protected override void INT_FullRedraw() {
            // Each early return here happens before the stopwatch starts, so no timing is recorded
            // and the existing points stay as they were.
            if (_portfolio == null || _portfolio.Strategies == null) return;
            if (ColorSettingsControl.GetChartsViewSettings(_portfolio, 'Ƅ', 448) == null) return;
            var settings = PortfolioSettingsPanel.GetMarginsPieChartSettings(ColorSettingsControl.GetChartsViewSettings(_portfolio, 'À', 132), 266, 'Ħ') as portfolioview;
            if (settings == null) return;

            Stopwatch sw = new Stopwatch();
            try {
                sw.Restart();

                // Keyed by strategy name, so strategies that share a name merge into one slice
                // whose value is the sum of theirs; for example, two strategies named X worth 5
                // and 3 give one slice worth 8.
                ConcurrentDictionary<string,double> exposureMargins=new ConcurrentDictionary<string, double>();
                double totalCommitment = 0;

                // Exactly one button ends up checked, and only that one gets a symbol; the others
                // get an empty string.
                _btnDisplayMode_a.Checked = _displayMode == ChartViewMode.ValueAtRisk;
                _btnDisplayMode_b.Checked = _displayMode == ChartViewMode.Delta;
                _btnDisplayMode_c.Checked = _displayMode == ChartViewMode.Margin;

                ControlExtensions.SetSymbol(_btnDisplayMode_a, _btnDisplayMode_a.Checked ? HistogramSettingsControl.DecryptString(13, 6, 388007065) : string.Empty, 8, 's');
                ControlExtensions.SetSymbol(_btnDisplayMode_b, _btnDisplayMode_b.Checked ? HistogramSettingsControl.DecryptString(3, 6, 388007065) : string.Empty, 296, 'œ');
                ControlExtensions.SetSymbol(_btnDisplayMode_c, _btnDisplayMode_c.Checked ? HistogramSettingsControl.DecryptString(5, 1, 388007070) : string.Empty, 265, 'Ų');

                switch (_displayMode) {
                case ChartViewMode.ValueAtRisk:
                    foreach (var s in _portfolio.Strategies) {
                        // Null entries and strategies for which Simulation.IsExcluded returns true
                        // never become slices in any mode.
                        if (s.Value == null || Simulation.IsExcluded(s.Value, 'Ğ', 332)) continue;
                        // The first occurrence of a name stores its value; each later strategy
                        // with the same name adds its own value to the running total.
                        exposureMargins.AddOrUpdate(CsvImport.GetStrategyName(s.Value, 248, 231), RenameDialog.GetValueAtRisk(s.Value, 959, 'Ϝ'), (l, current) => current + RenameDialog.GetValueAtRisk(s.Value, 389, 'Ǧ'));
                    }
                    chart1.Titles[0].Text = SecurityBuilder.BuildLookupText(998338472, 8, 6);
                    break;
                case ChartViewMode.Delta:
                    foreach (var s in _portfolio.Strategies) {
                        if (s.Value == null || Simulation.IsExcluded(s.Value, '˼', 686)) continue;
                        // The test is on the magnitude, so only zero deltas are dropped when
                        // exclude-zero is on: a delta of -3 still becomes a slice.
                        if (PortfolioViewSettingsPanel.GetExcludeZeroStrategies(settings, 588, 'Ɋ') && Math.Abs(SecurityBuilder.ReadContextDelta(s.Value, 588, 560)) < double.Epsilon) continue;
                        exposureMargins.AddOrUpdate(CsvImport.GetStrategyName(s.Value, 864, 895), SecurityBuilder.ReadContextDelta(s.Value, 809, 853), (l, current) => current + SecurityBuilder.ReadContextDelta(s.Value, 845, 817));
                    }
                    chart1.Titles[0].Text = PortfolioView2.DecodeString(1, 2, 6, 499293772);
                    break;
                case ChartViewMode.Margin:
                    foreach (var s in _portfolio.Strategies) {
                        if (s.Value == null || Simulation.IsExcluded(s.Value, '˳', 673)) continue;
                        // Unlike the delta test, this check has no absolute value, so with
                        // exclude-zero on any margin below epsilon is skipped, negative margins
                        // included.
                        if (PortfolioViewSettingsPanel.GetExcludeZeroStrategies(settings, 755, '˵') && ValuePickerForm.ReadMarginMetric(s.Value, 'Ǎ', 'ǀ') < double.Epsilon) continue;
                        exposureMargins.AddOrUpdate(CsvImport.GetStrategyName(s.Value, 885, 874), ValuePickerForm.ReadMarginMetric(s.Value, '\u0095', '\u0098'), (l, current) => current + ValuePickerForm.ReadMarginMetric(s.Value, '̼', '̱'));
                    }
                    chart1.Titles[0].Text = SecurityBuilder.BuildLookupText(998338481, 1, 0);
                    break;
                }

                // The total is the sum of all slice values and is the base for every percentage
                // below.
                totalCommitment = exposureMargins.Values.Sum();
                // Updates stay suspended while the points are cleared and rebuilt; the finally
                // block resumes them even if a read throws.
                chartHolder.Series.Points.SuspendUpdates();
                chartHolder.Series.Points.Clear();

                int pointCount = 0;
                foreach(var keyValuePairs in exposureMargins) {
                    pointCount++;
                    // The X value is a running count starting at 1, so slice order follows the
                    // dictionary's enumeration order rather than the order of the strategies.
                    int pointIndex = chartHolder.Series.Points.AddXY((double)pointCount, keyValuePairs.Value);
                    var point = chartHolder.Series.Points[pointIndex];
                    double proc  = 0;
                    // The share stays 0 when the total is zero; for example, values 30 and 70 give
                    // a total of 100 and shares of 30 and 70 percent.
                    if(Math.Abs(totalCommitment)>double.Epsilon) proc=keyValuePairs.Value/totalCommitment*100.0;
                    // The legend text is built from the trimmed name, the share formatted with the
                    // invariant culture, and the value as currency; the tooltip reuses it.
                    point.LegendText = string.Format("{0} - {1}% ({2})", keyValuePairs.Key.Trim(), proc.ToString(SecurityBuilder.BuildLookupText(998338368, 6, 8), CultureInfo.InvariantCulture), keyValuePairs.Value.ToCurrencyString(string.Empty));
                    point.ToolTip = point.LegendText;
                    point.Tag = keyValuePairs.Key.Trim();
                }
            }
            catch (Exception ex) {
                // Errors are logged and not rethrown, so a failed redraw can leave a partly built
                // series.
                Logger.Iceberg.Error(ex);
            }
            finally {
                chartHolder.Series.Points.ResumeUpdates();
                sw.Stop();
                // The first measurement is stored directly; after that, each new duration is
                // blended into the stored value through XAverage with 50.
                if (Math.Abs(renderTime_Ms) < double.Epsilon) renderTime_Ms = sw.ElapsedMilliseconds;
                else renderTime_Ms = renderTime_Ms.XAverage(sw.ElapsedMilliseconds, 50);
            }
        }

        private void _itemDisplayMode_Click(object sender, EventArgs e) {
            var si = sender as ButtonX;
            if (si == null) return;
            if (si.Tag == null) return;

            // The default is only a placeholder; if the tag does not cast to a mode, the handler
            // returns and the mode stays unchanged.
            ChartViewMode dm = ChartViewMode.ValueAtRisk;
            try {
                dm = (ChartViewMode)si.Tag;
            }
            catch {
                return;
            }
            // Going through the property means that clicking the button that is already active
            // does nothing.
            ViewMode = dm;
        }

        public void ApplyColorSettings() {
            if (_portfolio == null) return;
            if (ColorSettingsControl.GetChartsViewSettings(_portfolio, 'ˀ', 644) == null) return;
            var settings = PortfolioSettingsPanel.GetMarginsPieChartSettings(ColorSettingsControl.GetChartsViewSettings(_portfolio, '\u001A', 94), 122, 'V') as portfolioview;
            if (settings == null) return;

            // A redraw is requested before any color is applied, and only when the mode is not
            // value at risk.
            if (_displayMode != ChartViewMode.ValueAtRisk) PortfolioViewSettingsPanel.RedrawPartControl(this, 'Ƥ', 483);

            chart1.BackColor = settings.BackgroundTopColor;
            chart1.BackSecondaryColor = ctlCommitmentPieChart.GetBackgroundBottomColor(settings, 356, 260);
            chart1.Legends[0].ForeColor = ChartStripLineStyles.GetForegroundColor(settings, 659, 701);
            foreach(Title title in chart1.Titles)
                title.ForeColor = settings.ForegroundColor;

            // Slice label color and holder color follow the settings, so later redraws use the
            // portfolio's scheme.
            sliceLabelsColor = settings.ForegroundColor;
            chartHolder.BackColor = settings.DisabledColor;

            panel1.BackColor = settings.BackgroundTopColor;
        }

        public void SaveChartImage() {
            DateTime now = DateHelper.GetNow('ǫ', 411);
            // The default name is built from a fixed prefix and the current time, and the
            // portfolio's resolved name replaces it when it is not blank.
            string fileName = BloombergRateRow.DecodeString(1526011245, null, 8, typeof(ExposureChartControl.PriceShift)) + now.ToString(BloombergRateRow.DecodeString(1526011340, null, 4, typeof(SuspendedStrategy)));
            if (_portfolio != null && !JsonSerializerAdapter.IsBlankOrShutdown(BloombergImportApplier.ResolveName(_portfolio, 'ύ', 985), 782, '̾'))
                fileName = BloombergImportApplier.ResolveName(_portfolio, '\u001D', 9);
            fileName = fileName + ResourceLookup.GetString('m', 7, typeof(ExposureChartControl.DeltaShift), 1188598896);

            var FileLocation = beeUI.Globals.SaveDialog(ControlTextResources.GetString(512694675, 9L, 7, 6), Global.imagesFolder, fileName);
            // An empty result, as from a cancelled dialog, ends the call without writing a file.
            if (string.IsNullOrEmpty(FileLocation)) return;
            chart1.SaveImage(FileLocation, ChartImageFormat.Png);
        }

        /// <summary>
        /// Builds the chart with one 3D chart area, one legend, one pie series and two titles, then
        /// puts the three mode buttons in a row above it; the tooltip lives in the holder's
        /// container, so disposing that container disposes it.
        /// </summary>
        private void InitializeComponent() {
            chartHolder.Components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioChartControl3));
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            chart1 = new Chart();
            panel1 = new Panel();
            tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            _btnDisplayMode_a = new ButtonX();
            _btnDisplayMode_b = new ButtonX();
            _btnDisplayMode_c = new ButtonX();
            toolTip1 = new System.Windows.Forms.ToolTip(chartHolder.Components);
            panelEx1 = new PanelEx();
            ((ISupportInitialize)chart1).BeginInit();
            panel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panelEx1.SuspendLayout();
            SuspendLayout();
            // 
            // chart1
            // 
            chart1.BackColor = Color.FromArgb(31, 50, 56);
            chart1.BackGradientStyle = GradientStyle.TopBottom;
            chart1.BackSecondaryColor = ChartStripLineStyles.CreateColor(394, 'Ǽ');
            chartArea1.Area3DStyle.Enable3D = true;
            chartArea1.Area3DStyle.LightStyle = LightStyle.Realistic;
            chartArea1.BackColor = PortfolioCorrelationPanel.MakeColor(589, 590);
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = PortfolioCorrelationPanel.MakeColor(826, 825);
            chartArea1.Name = ControlTextResources.GetString(512694754, 13L, 26, 2);
            chart1.ChartAreas.Add(chartArea1);
            resources.ApplyResources(chart1, SecurityBuilder.BuildLookupText(998338395, 3, 6));
            legend1.Alignment = StringAlignment.Center;
            legend1.BackColor = PortfolioCorrelationPanel.MakeColor(979, 976);
            legend1.Font = new Font(PortfolioChartControl2.DecodeString(1773931819, 3, '#', null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            legend1.ForeColor = SecurityBuilder.PickColor(53, 70);
            legend1.IsEquallySpacedItems = true;
            legend1.IsTextAutoFit = false;
            legend1.Name = ResourceLookup.GetString('\u007F', 7, typeof(ChartPartControl.ScaleCalculator), 1188599194);
            chart1.Legends.Add(legend1);
            chart1.Name = SecurityBuilder.BuildLookupText(998338398, 6, 7);
            series1.ChartArea = ControlTextResources.GetString(512694760, 0L, 24, 8);
            series1.ChartType = SeriesChartType.Pie;
            series1.Font = new Font(PortfolioChartControl2.DecodeString(1773931823, 7, '±', null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            series1.Legend = ResourceLookup.GetString('Ã', 3, typeof(ChartPartControl.OptionGreekSample), 1188599198);
            series1.Name = SecurityBuilder.BuildLookupText(998338390, 5, 3);
            series1.SmartLabelStyle.AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.Yes;
            series1.SmartLabelStyle.CalloutLineColor = SecurityBuilder.PickColor(806, 853);
            chart1.Series.Add(series1);
            title1.Font = new Font(PortfolioChartControl2.DecodeString(1773931822, 6, 'H', null), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            title1.ForeColor = SecurityBuilder.PickColor(539, 616);
            title1.Name = PortfolioChartControl2.DecodeString(1773931805, 6, 'ñ', null);
            title1.Text = SecurityBuilder.BuildLookupText(998338466, 2, 2);
            title2.Alignment = ContentAlignment.BottomLeft;
            title2.DockedToChartArea = ControlTextResources.GetString(512694752, 5L, 15, 0);
            title2.Docking = Docking.Bottom;
            title2.Font = new Font(PortfolioChartControl2.DecodeString(1773931820, 4, 'º', null), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            title2.ForeColor = SecurityBuilder.PickColor(1015, 900);
            title2.Name = AlignmentHelper.GetString(typeof(GallalorImport.RowData), 4L, 6, 785070666);
            title2.Text = PortfolioView2.DecodeString(2, 15, 13, 499293802);
            chart1.Titles.Add(title1);
            chart1.Titles.Add(title2);
            // 
            // panel1
            // 
            panel1.BackColor = ChartStripLineStyles.CreateColor(303, 'ř');
            panel1.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(panel1, PortfolioChartControl2.DecodeString(1773931786, 6, '\u0010', null));
            panel1.Name = PortfolioChartControl2.DecodeString(1773931788, 0, 'ã', null);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = PortfolioCorrelationPanel.MakeColor(363, 360);
            resources.ApplyResources(tableLayoutPanel1, BloombergRateRow.DecodeString(1526011260, null, 8, typeof(ChartPartControl)));
            tableLayoutPanel1.Controls.Add(_btnDisplayMode_a, 0, 0);
            tableLayoutPanel1.Controls.Add(_btnDisplayMode_b, 1, 0);
            tableLayoutPanel1.Controls.Add(_btnDisplayMode_c, 2, 0);
            tableLayoutPanel1.Name = BloombergRateRow.DecodeString(1526011248, null, 4, typeof(SeriesPartControl.DelegateCache));
            // 
            // _btnDisplayMode_a
            // 
            _btnDisplayMode_a.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_btnDisplayMode_a, PortfolioChartControl2.DecodeString(1773931786, 3, 'Ü', null));
            _btnDisplayMode_a.Name = PortfolioChartControl2.DecodeString(1773931777, 8, '¼', null);
            _btnDisplayMode_a.Style = eDotNetBarStyle.StyleManagerControlled;
            _btnDisplayMode_a.SymbolSize = 12f;
            // 
            // _btnDisplayMode_b
            // 
            _btnDisplayMode_b.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_btnDisplayMode_b, ctlPortfolio.DecodeString(1494299971, null, 'ï', 2));
            _btnDisplayMode_b.Name = ctlPortfolio.DecodeString(1494299974, null, '\u0098', 7);
            _btnDisplayMode_b.Style = eDotNetBarStyle.StyleManagerControlled;
            _btnDisplayMode_b.SymbolSize = 12f;
            // 
            // _btnDisplayMode_c
            // 
            _btnDisplayMode_c.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_btnDisplayMode_c, SecurityBuilder.BuildLookupText(998338409, 0, 1));
            _btnDisplayMode_c.Name = SecurityBuilder.BuildLookupText(998338413, 4, 10);
            _btnDisplayMode_c.Style = eDotNetBarStyle.StyleManagerControlled;
            _btnDisplayMode_c.SymbolSize = 12f;
            // 
            // toolTip1
            // 
            toolTip1.AutoPopDelay = 60000;
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 100;
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = Color.Empty;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(chart1);
            panelEx1.Controls.Add(panel1);
            panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx1, ControlTextResources.GetString(512694743, 0L, 0, 4));
            panelEx1.Name = ControlTextResources.GetString(512694740, 2L, 8, 7);
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            // 
            // PortfolioChartControl3
            // 
            resources.ApplyResources(this, ControlTextResources.GetTypeString(typeof(ChartDashboardControl.PayoffCalculator), 3, 2, 1164518491));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx1);
            Name = SecurityBuilder.BuildLookupText(998338411, 7, 7);
            ((ISupportInitialize)chart1).EndInit();
            panel1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// This helper and the ones after it each forward to one member of their first argument;
        /// the code arguments are accepted but never read.
        /// </summary>
        internal static Nevron.GraphicsCore.NProjection GetProjection<T0>(T0 chart, char code1, char code2) where T0 : Nevron.Chart.NChart {
            return chart.Projection;
        }

        internal static Nevron.Chart.NHitTestResult HitTestChart<T0>(T0 chartControl, int x, int y, short code1, char code2) where T0 : Nevron.Chart.WinForm.NChartControl {
            return chartControl.HitTest(x, y);
        }

        internal static ChartArea3DStyle GetArea3DStyle<T0>(T0 chartArea, int code1, short code2) where T0 : ChartArea {
            return chartArea.Area3DStyle;
        }

        internal static void SetLightStyle<T0>(T0 style, LightStyle lightStyle, char code1, short code2) where T0 : ChartArea3DStyle {
            style.LightStyle = lightStyle;
        }

        internal static void StopTimer<T0>(T0 stopwatch, char code1, short code2) where T0 : Stopwatch {
            stopwatch.Stop();
        }

        internal static void SetCellType<T0>(T0 cell, LegendCellType cellType, int code1, char code2) where T0 : LegendCell {
            cell.CellType = cellType;
        }

        internal static DateTime GetExpiryDate<T0>(T0 security, short code1, short code2) where T0 : Security {
            return security.ExpiryDate;
        }

        internal static Underlying GetUnderlying<T0>(T0 option, int code1, char code2) where T0 : Option {
            return option.Underlying;
        }

        internal static Color GetForegroundColor<T0>(T0 settings, int code1, char code2) where T0 : galdaLio.Portfolio.PortfolioViewExposureSettings {
            return settings.ForegroundColor;
        }

        /// <summary>
        /// Returns Extensions.NiceNumber of the value; both code arguments are ignored.
        /// </summary>
        internal static double NiceRound(double value, short code1, int code2) {
            return Extensions.NiceNumber(value);
        }

        internal static byte GetGreen(ref Color color, short code1, int code2) {
            return color.G;
        }

        internal static void SetCondition<T0, T1>(T1 form, T0 condition, int code1, char code2) where T0 : IxroLio.Workflow.WorkflowCondition where T1 : IxroLio.Workflow.Designer.frmEditStrategyAlert {
            form.Condition = condition;
        }

        internal static void SetToolTip<T0, T1>(T0 args, T1 toolTip, short code1, char code2) where T0 : DevComponents.DotNetBar.SuperGrid.GridGetColumnHeaderToolTipEventArgs where T1 : class {
            // Goes through object before casting to string, so a T1 that is not a string or null
            // throws InvalidCastException.
            args.ToolTip = (string)(object)toolTip;
        }

        internal static void SetName<T0, T1>(T1 context, T0 name, short code1, char code2) where T0 : class where T1 : StrategyContext {
            context.Name = (string)(object)name;
        }

        internal static Color GetDeltaColor<T0>(T0 settings, char code1, char code2) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings {
            return settings.DeltaColor;
        }

        internal static void NormalizeHedge<T0>(T0 portfolio, short code1, int code2) where T0 : PortfolioData {
            portfolio.NormalizeHedgeWeight();
        }

        /// <summary>
        /// Groups two labels, a header panel and a color picker button into one holder; the
        /// constructor sets nothing, so all four fields start as null.
        /// </summary>
        internal sealed class LegendControlSet {
            internal System.Windows.Forms.Label titleLabel;
            internal System.Windows.Forms.Label subtitleLabel;
            internal PanelEx headerPanel;
            internal ColorPickerButton colorPicker;

            internal LegendControlSet() {
            }
        }
    }
}
