/*
 * Sets up a chart control that draws two chart areas, the first held in seriesState and the second
 * in chartState. It first gives shared state its starting values, with NaN for "not set yet", then
 * builds the designer components and keeps references to strip lines, series and titles looked up
 * by fixed index. It then adds eight pairs of colored strip lines whose colors depend on the theme
 * luminance, and stores periodicity, overlay and mode values in menu item Tags. Last, it wires the
 * click and chart event handlers and sets m_fullRedrawRequired.
 */
#region using directives
using calneVo;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Support;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
#endregion using directives
namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        public ctlXHistoryRiskReward()
        {
            // chartContext is the one state object that the menu items, labels and panels used
            // below are read from, so it has to exist before anything else touches it.
            chartContext = new ColorSettingsControl.FormState();
            // The DPD cache is a tuple of two double-keyed concurrent dictionaries and a double,
            // and it starts as null inside its ThreadSafeObject wrapper.
            chartContext.DpdCache = new ThreadSafeObject<Tuple<ConcurrentDictionary<double, double>, ConcurrentDictionary<double, double>, double>>(null);
            sharedState = new ThreadSafeObject<ChartState>(null);
            seriesState = new ChartControls();
            chartState = new RiskRewardCache();
            // NaN works as a "no value yet" marker, because every comparison with NaN is false and
            // it never equals a real reading; test it with double.IsNaN.
            lastValue = double.NaN;
            chartContext.SessionId = Guid.Empty;
            // The default periodicity is Daily with a multiplier of 1, and the axis label format
            // switch further down reads this value.
            periodicity = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            chartContext.RequestCount = 1000;
            chartContext.Step = 1000;
            // A range of (NaN, NaN) marks the price, visible and option ranges as unset until real
            // data assigns them.
            chartContext.PriceRange = new NRange1DD(double.NaN, double.NaN);
            visibleRange = new NRange1DD(double.NaN, double.NaN);
            chartContext.OptionRange = new NRange1DD(double.NaN, double.NaN);
            // (-1, -1) lies outside any client area, so it can stand for "no location recorded".
            chartContext.Location = new Point(-1, -1);
            // The event starts unsignaled, so anything that waits on redrawSignal blocks until Set
            // is called.
            redrawSignal = new ManualResetEvent(false);
            chartContext.CallColor = ctlChartsCompound.GetLookupColor('͔', '̚');
            chartContext.PutColor = ColorSettingsControl.ResolveColor('ˋ', 654);
            gridColor = ColorSettingsControl.ResolveColor('H', 14);
            chartContext.BorderColor = ColorSettingsControl.ResolveColor('ʞ', 729);
            // An alpha of 128 makes these grid, axis and text colors half transparent: 255,255,255
            // is white and 255,165,0 is orange.
            chartContext.GridColor = Color.FromArgb(128, 255, 255, 255);
            chartContext.AxisColor = Color.FromArgb(128, 255, 165, 000);
            accentColor = Color.FromArgb(128, 255, 255, 255);
            chartContext.TextColor = Color.FromArgb(128, 255, 165, 000);
            isCalculating = true;
            // ConcurrentQueue lets updates be queued and dequeued from different threads without
            // an explicit lock.
            pendingUpdates = new ConcurrentQueue<PendingUpdate>();
            chartContext.Timer = new Stopwatch();
            chartContext.IsBusy = true;
            expiryComboBox = true;
            isRefreshing = true;
            isDirty = true;
            infoBarData = new InfoBarData();
            chartContext.IsLoaded = true;

            // The fields above are assigned before InitializeComponent, while chart, the menu
            // items and the labels are used only after it, because in the WinForms designer
            // pattern that call creates them.
            InitializeComponent();

            frmComparisonPayoffSettings.InitializeChart(chart, 591, 579);
            MetroColorGeneratorParameters metroParameters = ctlChartsCompound.GetMetroColorParameters('õ', 143);
            // luminance is compared with 127 in the strip-line loop below, and that test decides
            // which of two color sets every added strip line gets.
            int luminance = Resources.ctlSimplePayoff.GetColorLuminance(ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref metroParameters, 'X', 52), 899, 977);

            seriesState.chartArea = PayoffTemplateSettings.GetChartAreas(chart, '\u0016', '\u0007')[0];
            seriesState.priceLine = frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(seriesState.chartArea, 'Ț', 575), 1012, 938)[3];
            seriesState.zeroLine = frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(seriesState.chartArea, 'Ȫ', 527), 405, 459)[0];
            seriesState.breakEvenLine = frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(seriesState.chartArea, 'ǰ', 469), 826, 868)[1];
            seriesState.lossLine = frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(seriesState.chartArea, '3', 22), 103, 57)[2];
            // profitLine is the only one of these taken from the X axis rather than the Y axis.
            seriesState.profitLine = frmComparisonPayoffSettings.GetStripLines(seriesState.chartArea.AxisX, 54, 104)[0];
            seriesState.maxLossLine = frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(seriesState.chartArea, '¼', 153), 208, 142)[4];
            seriesState.maxProfitLine = frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(seriesState.chartArea, 'Ύ', 939), 85, 11)[5];
            seriesState.currentLine = frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(seriesState.chartArea, '½', 152), 127, 33)[6];
            seriesState.expiryLine = frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(seriesState.chartArea, 'Ͱ', 853), 62, 96)[7];
            seriesState.callSeries = ctlPayoffTemplateOpenInterest.GetChartSeries(chart, 531, 534)[0];
            seriesState.putSeries = ctlPayoffTemplateOpenInterest.GetChartSeries(chart, 717, 712)[1];
            seriesState.chartTitle = GetChartTitles(chart, '̷', '̾')[1];
            // The marker sits on the X axis of the first area and takes its color from the
            // profitLine strip line, so it matches that line.
            seriesState.horizontalMarker = new HorizontalValueMarker(seriesState.chartArea.AxisX, AxisType.Primary, InfoBarData.GetStripLineColor(seriesState.profitLine, 560, 'ȴ'), ctlChartsCompound.DecodeStringTable(null, 3, 1L, 925478709));
            seriesState.lastValueMarker = new LastValueMarker(seriesState.chartArea, null, ctlChartsCompound.DecodeStringTable(null, 3, 0L, 925478712));
            seriesState.LastMarker = new LastValueMarker(seriesState.chartArea, null, ctlChartsCompound.DecodeStringTable(null, 0, 2L, 925478715));

            // Each of the eight slots gets two strip lines built identically, one kept in
            // gridStripLines and one in stripLines, and index sl matches in both arrays.
            gridStripLines = new StripLine[8];
            stripLines = new StripLine[8];
            for (int sl = 0; sl < 8; sl++)
            {
                // Color bands: slot 0 keeps this base color, slots 1 to 3 use the second pair and
                // slots 4 to 7 the third. In each band, luminance above 127 selects the first
                // color of the pair. For example, sl = 5 with luminance 200 takes the 'ū' branch.
                Color stripLineColor = luminance > 127 ? ColorSettingsControl.ResolveColor('ø', 176) : ColorSettingsControl.ResolveSeriesColor(357, 379);
                if (sl >= 1 && sl < 4)
                {
                    stripLineColor = luminance > 127 ? ctlChartsCompound.GetLookupColor('ɬ', 'ȣ') : ColorSettingsControl.ResolveColor('Ņ', 259);
                }
                else if (sl > 3)
                {
                    stripLineColor = luminance > 127 ? ColorSettingsControl.ResolveColor('ū', 290) : ColorSettingsControl.ResolveColor('̫', 876);
                }

                StripLine gridStripLine = new StripLine();
                ctlChartsCompound.SetStripLineOffset(gridStripLine, double.NegativeInfinity, 'E', 'X');
                // The border color and the strip color come from the same value, so the fill and
                // outline of a strip line always match.
                gridStripLine.BorderColor = stripLineColor;
                SetStripLineColor(gridStripLine, stripLineColor, 409, 495);
                PayoffTemplateControl.SetBorderDashStyle(gridStripLine, ChartDashStyle.Solid, 278, 323);
                OpenInterestPayoffPanel.SetStripLineBorderWidth(gridStripLine, 1, 666, 'ʗ');
                InfoBarData.SetStripLineText(gridStripLine, string.Empty, 70, 48);

                StripLine overlayStripLine = new StripLine();
                ctlChartsCompound.SetStripLineOffset(overlayStripLine, double.NegativeInfinity, 'Ά', 'Λ');
                overlayStripLine.BorderColor = stripLineColor;
                SetStripLineColor(overlayStripLine, stripLineColor, 940, 986);
                PayoffTemplateControl.SetBorderDashStyle(overlayStripLine, ChartDashStyle.Solid, 988, 905);
                OpenInterestPayoffPanel.SetStripLineBorderWidth(overlayStripLine, 1, 803, '̮');
                InfoBarData.SetStripLineText(overlayStripLine, string.Empty, 182, 192);

                gridStripLines[sl] = gridStripLine;
                stripLines[sl] = overlayStripLine;
                // Both new strip lines are appended to the first chart area's Y axis collection.
                // They come after the designer entries, so the references captured at indexes 0 to
                // 7 above still point to the earlier lines.
                frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(PayoffTemplateSettings.GetChartAreas(chart, '¶', '§')[0], '\u0089', 172), 856, 774).Add(gridStripLine);
                frmComparisonPayoffSettings.GetStripLines(ctlPayoffTemplateGammaExposure.GetAxisY(PayoffTemplateSettings.GetChartAreas(chart, 'ɢ', 'ɳ')[0], 'ʔ', 689), 680, 758).Add(overlayStripLine);
            }

            // chartState describes the second chart area, index 1, so the designer must provide at
            // least two areas. Its AxisY2 needs strip lines up to index 9, its AxisX up to index
            // 3, and the chart needs series 2 and 3 and title 2.
            chartState.MainChartArea = PayoffTemplateSettings.GetChartAreas(chart, 'ʐ', 'ʁ')[1];
            chartState.BreakEvenUpper = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 774, 856)[0];
            chartState.ZeroLine = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 287, 321)[1];
            chartState.CursorLine = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 16, 78)[2];
            chartState.LowerBand = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 90, 4)[3];
            // UpperBand, ProfitLine, BreakEvenLine and BreakEvenLower come from the X axis, and
            // the other lines come from AxisY2.
            chartState.UpperBand = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisX, 585, 535)[1];
            chartState.SpotLine = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 489, 439)[4];
            chartState.ExpiryLine = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 429, 499)[5];
            chartState.TargetLine = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 121, 39)[6];
            chartState.StopLine = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 940, 1010)[7];
            chartState.UpperLimit = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 163, 253)[8];
            chartState.LowerLimit = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisY2, 497, 431)[9];
            chartState.ProfitLine = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisX, 57, 103)[2];
            chartState.BreakEvenLine = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisX, 997, 955)[3];
            chartState.BreakEvenLower = frmComparisonPayoffSettings.GetStripLines(chartState.MainChartArea.AxisX, 421, 507)[0];
            chartState.SecondarySeries = ctlPayoffTemplateOpenInterest.GetChartSeries(chart, 917, 912)[2];
            chartState.PrimarySeries = ctlPayoffTemplateOpenInterest.GetChartSeries(chart, 1013, 1008)[3];
            chartState.ChartTitle = GetChartTitles(chart, 'İ', 'Ĺ')[2];
            // As in the first area, the horizontal marker takes its color from a strip line, here
            // UpperBand.
            chartState.HorizontalMarker = new HorizontalValueMarker(chartState.MainChartArea.AxisX, AxisType.Primary, InfoBarData.GetStripLineColor(chartState.UpperBand, 202, 'Î'), frmComparisonPayoffSettings.DecodeString(null, 1854201361, 1));
            chartState.LastMarker = new LastValueMarker(chartState.MainChartArea, null, ctlChartsCompound.DecodeStringTable(null, 5, 6L, 925478718));

            // Each periodicity menu item carries its PeriodicityPair in its Tag, covering 1, 5,
            // 10, 15 and 30 minutes, 1, 2 and 4 hours, daily and weekly. Code that reads a Tag
            // gets the interval from the item itself instead of keeping a separate table.
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.FirstMenuItem, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1), 508, 421);
            Resources.ctlSimplePayoff.SetToolStripItemTag(menuItemCopy, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 5), 302, 375);
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.SeventhMenuItem, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 10), 374, 303);
            Resources.ctlSimplePayoff.SetToolStripItemTag(menuItemExport, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 15), 666, 707);
            Resources.ctlSimplePayoff.SetToolStripItemTag(contextMenuItem, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 30), 979, 906);
            Resources.ctlSimplePayoff.SetToolStripItemTag(hideMenuItem, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 1), 646, 735);
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.SecondMenuItem, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 2), 959, 998);
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.ThirdMenuItem, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 4), 763, 674);
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.FourthMenuItem, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1), 164, 253);
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.FifthMenuItem, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Weekly, 1), 459, 402);

            // The overlay items carry VerticalOverlay values in their Tags: None, DPD,
            // OpenInterest, GammaExposure and GexHistory.
            Resources.ctlSimplePayoff.SetToolStripItemTag(noneMenuItem, PayoffChartTemplate.VerticalOverlay.None, 218, 131);
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.NinthMenuItem, PayoffChartTemplate.VerticalOverlay.DPD, 703, 742);
            Resources.ctlSimplePayoff.SetToolStripItemTag(oiMenuItem, PayoffChartTemplate.VerticalOverlay.OpenInterest, 707, 666);
            Resources.ctlSimplePayoff.SetToolStripItemTag(gexMenuItem, PayoffChartTemplate.VerticalOverlay.GammaExposure, 768, 857);
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.TenthMenuItem, PayoffChartTemplate.VerticalOverlay.GexHistory, 883, 810);

            // The four mode items hold their ChartMode in Tag, which is what lets the single
            // OnModeSelected handler wired below tell them apart.
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.EleventhMenuItem, ChartMode.RiskReward, 446, 487);
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.TwelfthMenuItem, ChartMode.History, 501, 428);
            Resources.ctlSimplePayoff.SetToolStripItemTag(modeMenuItemTwo, ChartMode.SideBySide, 2, 91);
            Resources.ctlSimplePayoff.SetToolStripItemTag(chartContext.ThirteenthMenuItem, ChartMode.Stacked, 42, 115);

            PayoffColorSettingsPanel.AddOpeningHandler(contextMenu, new System.ComponentModel.CancelEventHandler(OnMenuOpening), '˹', 733);
            // Each overlay item has its own click handler, while all four mode items share
            // OnModeSelected.
            frmPayoffTemplateSettings.AddClickHandler(noneMenuItem, new EventHandler(ResetOverlays), 'ȥ', 625);
            frmPayoffTemplateSettings.AddClickHandler(chartContext.NinthMenuItem, new EventHandler(OnDpdToggled), 'å', 177);
            frmPayoffTemplateSettings.AddClickHandler(oiMenuItem, new EventHandler(OnOiToggled), ']', 9);
            frmPayoffTemplateSettings.AddClickHandler(gexMenuItem, new EventHandler(OnGexToggled), '˂', 662);
            frmPayoffTemplateSettings.AddClickHandler(chartContext.TenthMenuItem, new EventHandler(OnGexHistoryToggled), 'Ζ', 962);
            frmPayoffTemplateSettings.AddClickHandler(chartContext.EleventhMenuItem, new EventHandler(OnModeSelected), 'ͨ', 828);
            frmPayoffTemplateSettings.AddClickHandler(chartContext.TwelfthMenuItem, new EventHandler(OnModeSelected), '̙', 845);
            frmPayoffTemplateSettings.AddClickHandler(modeMenuItemTwo, new EventHandler(OnModeSelected), 'Ů', 314);
            // The fourth mode item is subscribed directly with += rather than through the helper,
            // and it still ends up on the same handler.
            chartContext.ThirteenthMenuItem.Click += OnModeSelected;

            // ClearChartState runs after every reference above is captured and every handler is
            // wired, and before the axis label format is chosen.
            ClearChartState();

            // Ticks, Minutely and Hourly share one X-axis label format, Daily and Weekly share a
            // second, and Monthly has a third. Any other periodicity leaves the format as the
            // designer set it. With the Daily default set earlier, the Daily/Weekly branch applies
            // unless periodicity has been changed by then.
            switch (periodicity.Periodicity)
            {
                case DataFeed.Periodicity.Ticks:
                case DataFeed.Periodicity.Minutely:
                case DataFeed.Periodicity.Hourly:
                    {
                        seriesState.chartArea.AxisX.LabelStyle.Format = frmComparisonPayoffSettings.DecodeString(null, 1854201364, 1);
                    }
                    break;
                case DataFeed.Periodicity.Daily:
                case DataFeed.Periodicity.Weekly:
                    {
                        seriesState.chartArea.AxisX.LabelStyle.Format = ctlChartsCompound.DecodeStringTable(null, 6, 13L, 925478704);
                    }
                    break;
                case DataFeed.Periodicity.Monthly:
                    {
                        seriesState.chartArea.AxisX.LabelStyle.Format = frmComparisonPayoffSettings.DecodeString(null, 1854201354, 2);
                    }
                    break;
            }

            // titleLabel2 stores a DateTime in its Tag and the others store doubles. Using 0d
            // rather than 0 keeps each Tag a boxed double, because unboxing a boxed int as double
            // throws InvalidCastException.
            titleLabel2.Tag = DateTime.MinValue;
            chartContext.FooterLabel.Tag = 0d;
            rewardLabel.Tag = 0d;
            dpdValueLabel.Tag = 0d;
            chartContext.HintLabel.Tag = 0d;
            maxLabel.Tag = 0d;
            chartContext.TitleLabel.Tag = 0d;
            chartContext.SubtitleLabel.Tag = 0d;
            statusLabel3.Tag = 0d;

            // A chained assignment returns the assigned value, so every label in each chain ends
            // up with String.Empty.
            titleLabel2.Text = chartContext.FooterLabel.Text = rewardLabel.Text = dpdValueLabel.Text = chartContext.HintLabel.Text = String.Empty;
            maxLabel.Text = chartContext.TitleLabel.Text = chartContext.SubtitleLabel.Text = statusLabel3.Text = String.Empty;

            // Chart events cover mouse enter, leave, wheel, move and double-click, the three paint
            // phases and resize, so both the info bar and the labels can react to them.
            chart.MouseLeave += ClearLabelTexts;
            chart.MouseEnter += UpdateChartBounds;
            chart.MouseWheel += OnMouseWheel;
            chart.MouseMove += HandleChartMouseMove;
            chart.PrePaint += UpdateInfoBarOnChartPaint;
            chart.Paint += InfoBarPanel_Paint;
            chart.PostPaint += MainChart_PostPaint;
            chart.DoubleClick += InfoBarPanel_MouseWheel;
            chart.Resize += Chart_Resize;
            // The strike step input, the selector combo and the expiry combo each trigger their
            // own handler when their value or selection changes.
            chartContext.AmountInput.ValueChanged += OnStrikeStepChanged;
            chartContext.ComboBoxSelector.SelectedIndexChanged += OnSelectorIndexChanged;
            expiryCombo.SelectedIndexChanged += UpdateAxisRange;

            chartContext.SidePanel.Visible = UserInfo.HasPermission(UserPermissions.Administrator);
            topPanel.Visible = UserInfo.HasPermission(UserPermissions.Administrator);
            statusLabel.Visible = UserInfo.HasPermission(UserPermissions.Administrator);
            chartContext.ExtraLabelTwo.Visible = UserInfo.HasPermission(UserPermissions.Administrator);

            // This subscribes to the control's own Resize event, separate from the chart's Resize
            // wired above.
            base.Resize += OnSendWindowMessage;
            // Panels and labels are paired as change and reset actions for chart size, padding,
            // data source, settings, legend, axis, grid and series, and each is wired through its
            // Click event.
            emptyLabel.Click += OnChartSizeChanged;
            chartContext.LeftPanel.Click += OnChartPaddingChanged;
            chartContext.TopLabel.Click += OnDataSourceChanged;
            chartContext.RightPanel.Click += OnDataSourceReset;
            hintLabel.Click += OnSettingsChanged;
            axisPanel.Click += OnSettingsReset;
            chartContext.FirstCaption.Click += OnLegendChanged;
            chartPanel.Click += OnLegendReset;
            footerLabel.Click += OnAxisChanged;
            legendPanel.Click += OnAxisReset;
            chartContext.SidePanel.Click += OnGridChanged;
            topPanel.Click += OnSeriesChanged;
            statusLabel.Click += OnGridReset;
            chartContext.ExtraLabelTwo.Click += OnSeriesReset;

            // The flag is set as the last step, after the whole setup, so it requests a full
            // redraw rather than a partial one.
            m_fullRedrawRequired = true;
        }
    }
}
