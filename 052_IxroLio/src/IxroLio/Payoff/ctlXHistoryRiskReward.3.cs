/*
 * Sets up a chart control with two chart areas, valueArea and oiArea, before any data arrives. It
 * first sets the default periodicity of one daily bar, the 1000-bar limit, the refresh interval,
 * NaN ranges and colors. Once InitializeComponent has built the designer chart, it captures that
 * chart's areas, series, titles and strip lines by index, and adds eight strip-line pairs whose
 * colors follow the canvas brightness. It then tags the menu items, picks the x-axis label format,
 * clears the info labels and wires the event handlers. Curve and history data are held in
 * ThreadSafeObject wrappers that start empty, and pending updates go into a ConcurrentQueue.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using Nevron.GraphicsCore;

namespace IxroLio.Payoff
{
  public partial class ctlXHistoryRiskReward : AbstractPartControl
  {
    private AxisAccess.HistoryRiskRewardFields fields = new AxisAccess.HistoryRiskRewardFields();
    /// <summary>
    /// Holds a tuple of two double-to-double dictionaries plus one double inside a
    /// ThreadSafeObject, so the whole set is swapped as one value. It starts as null, so readers
    /// must handle the case where no curve has been stored yet.
    /// </summary>
    private ThreadSafeObject<Tuple<ConcurrentDictionary<double, double>, ConcurrentDictionary<double, double>, double>> curveData = new ThreadSafeObject<Tuple<ConcurrentDictionary<double, double>, ConcurrentDictionary<double, double>, double>>(null);
    /// <summary>
    /// Starts as null, like curveData, until history is stored.
    /// </summary>
    private ThreadSafeObject<ctlXHistoryRiskReward.HistoryData> historyData = new ThreadSafeObject<ctlXHistoryRiskReward.HistoryData>(null);
    /// <summary>
    /// valueArea and oiArea are filled in the constructor after InitializeComponent, because they
    /// hold references into the designer-built chart.
    /// </summary>
    private ctlXHistoryRiskReward.ChartArea_Value valueArea = new ctlXHistoryRiskReward.ChartArea_Value();
    private ctlXHistoryRiskReward.ChartArea_OI oiArea = new ctlXHistoryRiskReward.ChartArea_OI();
    /// <summary>
    /// NaN means no last price is known yet; comparisons against NaN are always false, so code that
    /// uses it must test for NaN explicitly.
    /// </summary>
    private double lastPrice = double.NaN;

    public ctlXHistoryRiskReward()
    {
      fields.SubscriptionId = Guid.Empty;
      fields.Periodicity = new PeriodicityPair(Periodicity.Daily, 1);
      fields.MaxBars = 1000;
      fields.RefreshInterval = 1000;
      // NaN on both ends marks valueRange, TimeRange and openInterestRange as not yet computed,
      // rather than as a real interval such as 0 to 0.
      valueRange = new NRange1DD(double.NaN, double.NaN);
      fields.TimeRange = new NRange1DD(double.NaN, double.NaN);
      openInterestRange = new NRange1DD(double.NaN, double.NaN);
      // (-1, -1) lies outside any client area, so it stands for no mouse position recorded yet.
      fields.LastMousePosition = new Point(-1, -1);
      // The event is created unsignaled, so anything that waits on it blocks until loading signals
      // it.
      fields.LoadCompleted = new ManualResetEvent(false);
      accentColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetColor('ɯ', 604);
      fields.UpColor = ChartAccess.GetColor('ń', 'Ŕ');
      fields.DownColor = ChartAccess.GetColor('ˈ', '˙');
      valueOverlayColor = frmComparisonPayoffSettings.FromArgb(128, 255, 255, 255, 602, 564);
      fields.HighlightColor = frmComparisonPayoffSettings.FromArgb(128, 255, 165, 0, 920, 1014);
      oiOverlayColor = frmComparisonPayoffSettings.FromArgb(128, 255, 255, 255, 291, 333);
      oiHighlightColor = frmComparisonPayoffSettings.FromArgb(128, 255, 165, 0, 194, 172);
      // Starts true so that the first pass computes everything instead of assuming cached results
      // exist.
      needsRecalculation = true;
      pendingUpdates = new ConcurrentQueue<ctlXHistoryRiskReward.UpdateItem>();
      fields.ScrollToEnd = true;
      followLastValue = true;
      redrawStopwatch = new Stopwatch();
      infoBar = new ctlXHistoryRiskReward.InfoBarData();
      showValueArea = true;
      showOpenInterestArea = true;
      fields.ShowInfoBar = true;
      // Every step below reads chart, the menu items or the labels, so none of them can move above
      // this call.
      InitializeComponent();
      IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.ApplyTheme<Chart>(chart, '̅', 828);
      MetroColorGeneratorParameters parameters = frmPayoffTemplateSettings.GetColorParameters(646, 694);
      // This brightness is computed once here and used only in the strip-line loop to choose
      // between two palettes, split at 127.
      int brightness = ColorMath.GetBrightness(MetroColors.GetCanvasColor(ref parameters, '˳', 752), 695, '˝');

      // The value area is chart area 0. Its strip lines are captured by fixed positions, 0 to 7
      // plus one marker, so the designer's strip-line order must match these indices.
      valueArea.Area = ChartAreaAccess.GetChartAreas<Chart>(chart, 'Ʊ', 414)[0];
      valueArea.StripA = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'Ƕ', 'Ǒ'), 478, 466)[3];
      valueArea.StripB = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'ϩ', 'ώ'), 248, 244)[0];
      valueArea.StripC = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'Ğ', 'Ĺ'), 532, 536)[1];
      valueArea.StripD = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'ʥ', 'ʂ'), 555, 551)[2];
      valueArea.MarkerStrip = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'Ĥ', 'Ă'), 469, 473)[0];
      valueArea.StripE = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'Ǽ', 'Ǜ'), 491, 487)[4];
      valueArea.StripF = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'ϯ', 'ψ'), 939, 935)[5];
      valueArea.StripG = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'Χ', '\u0380'), 176, 188)[6];
      valueArea.StripH = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'ˀ', '˧'), 1004, 992)[7];
      // Series 0 and 1 belong to the value area and series 2 and 3 to oiArea; title 1 goes to the
      // value area and title 2 to oiArea.
      valueArea.MainSeries = SeriesAccess.GetSeries<Chart>(chart, 358, 'Ĭ')[0];
      valueArea.SecondSeries = SeriesAccess.GetSeries<Chart>(chart, 66, '\u0008')[1];
      valueArea.Title = TitleAccess.GetTitles<Chart>(chart, '́', 804)[1];
      // The horizontal marker starts at the value already set on MarkerStrip, so it matches the
      // designer's marker position.
      valueArea.ValueMarker = new HorizontalValueMarker(ChartAccess.GetAxis<ChartArea>(valueArea.Area, 'Þ', 'ø'), AxisType.Primary, StripLineAccess.GetValue<StripLine>(valueArea.MarkerStrip, 1005, 'Ό'), ChartAccess.GetString(4, 895128876, 17, '´'));
      valueArea.FirstLastValue = new LastValueMarker(valueArea.Area, null, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetString(1268125838, null, 3, 2L));
      valueArea.SecondLastValue = new LastValueMarker(valueArea.Area, null, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetString(1268125834, null, 7, 0L));

      // Both arrays have eight slots and are filled in step by the loop, so index i in each refers
      // to the same pair.
      fields.ValueStripLines = new StripLine[8];
      secondaryStripLines = new StripLine[8];
      for (int i = 0; i < 8; i++)
      {
        // Colors are chosen by index. Index 0 takes the first color, indices 1 to 3 the second and
        // indices 4 to 7 the third. Each group has a version for a brightness above 127 and
        // another for lower brightness, so for i = 5 on a canvas of brightness 200 the third
        // group's first choice is used.
        Color color = brightness > 127 ? IxroLio.Payoff.Resources.ctlCombinedPayoff.GetColor('Ȼ', 515) : ChartAccess.GetColor('ƅ', 'Ɨ');
        if (i >= 1 && i < 4)
          color = brightness > 127 ? ChartAccess.GetColor('ǅ', 'ǖ') : ChartAccess.GetColor('ä', 'ô');
        else if (i > 3)
          color = brightness > 127 ? ColorAccess.GetColor(285, 'Ą') : ChartAccess.GetColor('ɾ', 'ɯ');

        StripLine valueStripLine = new StripLine();
        // Each line starts at negative infinity with empty text and width 1, and both of its color
        // setters receive the same color.
        IxroLio.Payoff.Resources.ctlXHistoryRiskReward.SetValue<StripLine>(valueStripLine, double.NegativeInfinity, 686, 'ˠ');
        StripLineAccess.SetColor<StripLine>(valueStripLine, color, '³', 175);
        StripLineAccess.SetColor<StripLine>(valueStripLine, color, '\u0083', 158);
        IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.SetDashStyle<StripLine>(valueStripLine, ChartDashStyle.Solid, '͗', 888);
        IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.SetWidth<StripLine>(valueStripLine, 1, 241, 245);
        SetText<StripLine, string>(valueStripLine, string.Empty, 291, 'ė');

        // The secondary line copies the value line's setup and color, so each pair looks the same.
        StripLine secondaryStripLine = new StripLine();
        IxroLio.Payoff.Resources.ctlXHistoryRiskReward.SetValue<StripLine>(secondaryStripLine, double.NegativeInfinity, 591, 'ȁ');
        StripLineAccess.SetColor<StripLine>(secondaryStripLine, color, 'ǩ', 501);
        StripLineAccess.SetColor<StripLine>(secondaryStripLine, color, 'ǩ', 500);
        IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.SetDashStyle<StripLine>(secondaryStripLine, ChartDashStyle.Solid, 'ʭ', 642);
        IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.SetWidth<StripLine>(secondaryStripLine, 1, 350, 346);
        SetText<StripLine, string>(secondaryStripLine, string.Empty, 983, 'ϣ');

        fields.ValueStripLines[i] = valueStripLine;
        secondaryStripLines[i] = secondaryStripLine;
        // Both lines of a pair are attached to axes of chart area 0, which is valueArea.Area. Add
        // appends, so the designer strip lines captured by index above keep their positions.
        IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(ChartAreaAccess.GetChartAreas<Chart>(chart, 'ğ', 304)[0], 'ȱ', 'Ȗ'), 207, 195).Add(valueStripLine);
        IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(ChartAreaAccess.GetChartAreas<Chart>(chart, 'ǐ', 511)[0], 'Ǻ', 'ǝ'), 603, 599).Add(secondaryStripLine);
      }

      // oiArea is chart area 1. It captures ten strip lines by position 0 to 9 from one group of
      // axes, and a marker plus three more from another, so the designer order here must not
      // change either.
      oiArea.Area = ChartAreaAccess.GetChartAreas<Chart>(chart, 'Ŭ', 323)[1];
      oiArea.StripA = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 420, 'ƛ'), 971, 967)[0];
      oiArea.StripB = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 234, 'Õ'), 380, 368)[1];
      oiArea.StripC = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 472, 'ǧ'), 817, 829)[2];
      oiArea.StripD = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 117, 'J'), 39, 43)[3];
      oiArea.MarkerStrip = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(oiArea.Area, '̀', '̦'), 676, 680)[1];
      oiArea.StripE = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 537, 'Ȧ'), 32, 44)[4];
      oiArea.StripF = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 106, 'U'), 272, 284)[5];
      oiArea.StripG = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 280, 'ħ'), 634, 630)[6];
      oiArea.StripH = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 575, 'Ȁ'), 684, 672)[7];
      oiArea.StripI = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 337, 'Ů'), 774, 778)[8];
      oiArea.StripJ = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(AxisAccess.GetAxis<ChartArea>(oiArea.Area, 291, 'Ĝ'), 959, 947)[9];
      oiArea.StripK = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(oiArea.Area, '̋', '̭'), 992, 1004)[2];
      oiArea.StripL = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(oiArea.Area, 'ς', 'Ϥ'), 547, 559)[3];
      oiArea.StripM = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetStripLines<Axis>(ChartAccess.GetAxis<ChartArea>(oiArea.Area, 'ġ', 'ć'), 386, 398)[0];
      oiArea.MainSeries = SeriesAccess.GetSeries<Chart>(chart, 642, 'ˈ')[2];
      oiArea.SecondSeries = SeriesAccess.GetSeries<Chart>(chart, 960, 'Ί')[3];
      oiArea.Title = TitleAccess.GetTitles<Chart>(chart, 'Ƣ', 391)[2];
      // As in the value area, the marker starts at the value already set on oiArea.MarkerStrip.
      oiArea.ValueMarker = new HorizontalValueMarker(ChartAccess.GetAxis<ChartArea>(oiArea.Area, '˷', 'ˑ'), AxisType.Primary, StripLineAccess.GetValue<StripLine>(oiArea.MarkerStrip, 1004, '\u038D'), IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetString(1268125847, null, 6, 10L));
      oiArea.LastValue = new LastValueMarker(oiArea.Area, null, IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetString(1268125836, null, 1, 10L));

      // Each periodicity menu item carries its PeriodicityPair in Tag, so a click can apply the
      // tag directly. The items cover 1, 5, 10, 15 and 30 minutes, 1, 2 and 4 hours, daily and
      // weekly.
      ctlComparisonPayoff.SetTag<ToolStripItem, object>(oneMinuteItem, new PeriodicityPair(Periodicity.Minutely, 1), 847, 843);
      ctlComparisonPayoff.SetTag<ToolStripItem, object>(fields.FiveMinutesItem, new PeriodicityPair(Periodicity.Minutely, 5), 833, 837);
      ctlComparisonPayoff.SetTag<ToolStripItem, object>(fields.TenMinutesItem, new PeriodicityPair(Periodicity.Minutely, 10), 975, 971);
      ctlComparisonPayoff.SetTag<ToolStripItem, object>(fields.FifteenMinutesItem, new PeriodicityPair(Periodicity.Minutely, 15), 640, 644);
      ctlComparisonPayoff.SetTag<ToolStripItem, object>(thirtyMinutesItem, new PeriodicityPair(Periodicity.Minutely, 30), 244, 240);
      ctlComparisonPayoff.SetTag<ToolStripItem, object>(fields.OneHourItem, new PeriodicityPair(Periodicity.Hourly, 1), 710, 706);
      ctlComparisonPayoff.SetTag<ToolStripItem, object>(fields.TwoHoursItem, new PeriodicityPair(Periodicity.Hourly, 2), 6, 2);
      ctlComparisonPayoff.SetTag<ToolStripItem, object>(fourHoursItem, new PeriodicityPair(Periodicity.Hourly, 4), 954, 958);
      fields.DailyItem.Tag = new PeriodicityPair(Periodicity.Daily, 1);
      fields.WeeklyItem.Tag = new PeriodicityPair(Periodicity.Weekly, 1);
      // The overlay items carry a VerticalOverlay value (None, Volume or OpenInterest) in Tag, in
      // the same way.
      noOverlayItem.Tag = PayoffChartTemplate.VerticalOverlay.None;
      fields.VolumeOverlayItem.Tag = PayoffChartTemplate.VerticalOverlay.Volume;
      fields.OpenInterestOverlayItem.Tag = PayoffChartTemplate.VerticalOverlay.OpenInterest;
      chartContextMenu.Opening += ChartContextMenu_Opening;
      noOverlayItem.Click += NoOverlayItem_Click;
      fields.VolumeOverlayItem.Click += VolumeOverlayItem_Click;
      fields.OpenInterestOverlayItem.Click += OpenInterestOverlayItem_Click;
      // Runs only after every periodicity item has its tag and fields.Periodicity is set.
      UpdatePeriodicityMenu();

      // Minute and hour data share one label format, daily and weekly another, and monthly a
      // third; any other periodicity keeps the designer format. Since the periodicity was just set
      // to Daily with 1, construction always takes the daily/weekly branch.
      switch (fields.Periodicity.Periodicity)
      {
        case Periodicity.Ticks:
        case Periodicity.Minutely:
        case Periodicity.Hourly:
          valueArea.Area.AxisX.LabelStyle.Format = IxroLio.Payoff.Controls.ctlChartsCompound.GetString(633275643, '§', 6);
          break;
        case Periodicity.Daily:
        case Periodicity.Weekly:
          valueArea.Area.AxisX.LabelStyle.Format = ChartAccess.GetString(8, 895128864, 6, '\u0098');
          break;
        case Periodicity.Monthly:
          valueArea.Area.AxisX.LabelStyle.Format = IxroLio.Payoff.Controls.ctlChartsCompound.GetString(633275401, '\n', 3);
          break;
      }

      // Each info label's Tag gets a typed start value, DateTime.MinValue for the date and 0.0 for
      // the numeric labels, while every label's text is cleared to empty.
      fields.DateLabel.Tag = DateTime.MinValue;
      fields.OpenLabel.Tag = 0.0;
      fields.HighLabel.Tag = 0.0;
      lowLabel.Tag = 0.0;
      fields.CloseLabel.Tag = 0.0;
      fields.OpenInterestLabel.Tag = 0.0;
      volumeLabel.Tag = 0.0;
      fields.VolatilityLabel.Tag = 0.0;
      fields.ChangeLabel.Tag = 0.0;
      fields.DateLabel.Text = fields.OpenLabel.Text = fields.HighLabel.Text = lowLabel.Text = fields.CloseLabel.Text = string.Empty;
      fields.OpenInterestLabel.Text = volumeLabel.Text = fields.VolatilityLabel.Text = fields.ChangeLabel.Text = string.Empty;

      // Handlers are attached only after all areas, strip lines and labels exist, so none can fire
      // against half-built state.
      chart.MouseLeave += Chart_MouseLeave;
      chart.MouseEnter += Chart_MouseEnter;
      chart.MouseWheel += Chart_MouseWheel;
      chart.MouseMove += Chart_MouseMove;
      chart.PrePaint += Chart_PrePaint;
      chart.Paint += Chart_Paint;
      chart.PostPaint += Chart_PostPaint;
      chart.DoubleClick += Chart_DoubleClick;
      chart.Resize += Chart_Resize;
      valueInput.ValueChanged += ValueInput_ValueChanged;
      fields.SelectionComboBox.SelectedIndexChanged += SelectionComboBox_SelectedIndexChanged;
      Resize += OnControlResize;
      // Set last, so the first paint after construction does a full redraw.
      m_fullRedrawRequired = true;
    }
  }
}
