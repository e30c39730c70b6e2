/*
 * Copies the colours, labels and options of a strategy's PayoffTemplate onto this payoff chart
 * control, and resets its horizontal zoom. ApplyTemplate starts with one whole-chart template call
 * and then sets single elements: axis strip lines, cursors, series, titles, labels, tooltips and a
 * few non-colour options. Most colours come from static lookup helpers keyed by the template, and
 * some are read straight from named template properties. ResetXZoom clears both zoom anchors,
 * marks the strategy changed when there is one, and signals the chart view's redraw handle.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using IxroLio.UI;
using Support;
using PayoffResources = IxroLio.Payoff.Resources.ctlSimplePayoff;

#nullable disable
namespace IxroLio.Payoff.Controls;

public partial class ctlSimplePayoff : AbstractPartControl
{
  /// <summary>
  /// Does nothing unless both the strategy and its PayoffTemplate are set, so the control keeps its
  /// current look until a template exists. The chart must have a first chart area whose AxisY2
  /// holds at least one strip line, and at least five titles. Otherwise the indexers below throw
  /// before the labels are reached.
  /// </summary>
  public void ApplyTemplate()
  {
    if (strategy == null)
      return;
    if (strategy.PayoffTemplate == null)
      return;
    // The lines after this set single chart elements one by one, so any value this call put on
    // those same elements is replaced by theirs.
    PayoffSettingsControl.ApplyTemplateToChart<PayoffChartTemplate, Chart>(strategy.PayoffTemplate, this.chartView.Chart, 884, '\u035F');
    // The first AxisY2 strip line gets its border colour here and its other colour from a
    // different template lookup on the next line.
    this.chartView.Chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u0201', '\u0224');
    ctlXHistoryRiskReward.SetStripLineColor<StripLine>(this.chartView.Chart.ChartAreas[0].AxisY2.StripLines[0], PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '!', '\u0004'), 196, 178);
    // Two cursors of the first chart area are fetched with different arguments, and each gets its
    // own template colour.
    ctlComparisonPayoff.SetCursorColor<System.Windows.Forms.DataVisualization.Charting.Cursor>(frmComparisonPayoffSettings.GetChartCursor<ChartArea>(this.chartView.Chart.ChartAreas[0], 301, '\u0156'), ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 893, 876), '\u02FC', 659);
    ctlComparisonPayoff.SetCursorColor<System.Windows.Forms.DataVisualization.Charting.Cursor>(frmComparisonPayoffSettings.GetChartCursor<ChartArea>(this.chartView.Chart.ChartAreas[0], 575, '\u0243'), ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 877, 892), ';', 84);
    // Any of these series may be null, for example when a comparison is not in use;
    // ApplySeriesColor returns without effect in that case, so the order of these calls does not
    // matter.
    // FillSeries is the constructor's series 0 (Series1): the Designer's first translucent area, the one this alpha 32 keeps
    // translucent. ComparisonSeries(2,3), ReferenceSeries and PayoffSeries(2) are joined to no series (not pinned): null, no effect.
    ctlSimplePayoff.ApplySeriesColor(this.chartView.Series1, PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u030C', '\u032A'));
    // Color.FromArgb(32, c) keeps c's RGB and sets alpha to 32 of 255, about 12.5 % opacity. For
    // example, opaque (255, 0, 0) becomes (32, 255, 0, 0).
    ctlXHistoryRiskReward.SetDataPointColors<DataPointCustomProperties>(this.chartView.Series1, Color.FromArgb(32, ColorSettingsPanel.GetPointColor<DataPointCustomProperties>(this.chartView.Series1, 553, '\u0236')), '\u013D', 317);
    ctlSimplePayoff.ApplySeriesColor(this.chartView.ComparisonSeries, ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 991, '\u03BC'));
    ctlSimplePayoff.ApplySeriesColor(this.chartView.ComparisonSeries2, ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 107, '\t'));
    ctlSimplePayoff.ApplySeriesColor(this.chartView.ReferenceSeries, ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 627, 609));
    ctlSimplePayoff.ApplySeriesColor(this.payoffSeries, PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u013F', '\u0118'));
    ctlSimplePayoff.ApplySeriesColor(this.breakEvenSeries, ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 266, '\u016F'));
    ctlSimplePayoff.ApplySeriesColor(this.CurrentPriceSeries, ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 657, 641));
    ctlSimplePayoff.ApplySeriesColor(this.chartView.ComparisonSeries3, ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 895, '\u0319'));
    ctlSimplePayoff.ApplySeriesColor(this.currentSeries, ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 984, 970));
    ctlSimplePayoff.ApplySeriesColor(this.chartView.PayoffSeries, PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u01C2', '\u01EA'));
    ctlSimplePayoff.ApplySeriesColor(this.chartView.PayoffSeries2, PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u03F0', '\u03D9'));
    // The display flag chooses between a formatted AxisY2 title that includes the strategy's
    // currency symbol and an empty title. The else branch clears any title a previous template
    // left behind.
    if (PayoffColorSettingsPanel.GetDisplayFlag<PayoffChartTemplate>(strategy.PayoffTemplate, '\u0230', '\u0266'))
    {
      string currency = ctlXHistoryRiskReward.InfoBarData.GetCurrencySymbol<StrategyContext>(strategy, 846, '\u035F');
      OpenInterestPayoffPanel.SetAxisTitle<Axis, string>(this.chartView.Chart.ChartAreas[0].AxisY2, PayoffTemplateSettings.FormatString<string, object, object, object>(ctlXHistoryRiskReward.DecodeString(2, 0, 1851094997), PayoffSettingsControl2.IsNullOrEmptyText<string>(currency, '\u0381', '\u03CF'), ctlChartsCompound.DecodeStringTable(null, 8, 11L, 925478563), currency, 557, '\u023C'), 797, '\u0313');
    }
    else
      OpenInterestPayoffPanel.SetAxisTitle<Axis, string>(this.chartView.Chart.ChartAreas[0].AxisY2, string.Empty, 930, '\u03AC');
    // Titles 1 and 4 get colours with alpha 32, so they show faintly. Title 3 keeps the looked-up
    // colour's own alpha.
    ColorSettingsPanel.SetTitleForeColor<Title>(this.chartView.Chart.Titles[1], Color.FromArgb(32, PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u01F9', '\u01E7')), 627, 563);
    ColorSettingsPanel.SetTitleForeColor<Title>(this.chartView.Chart.Titles[3], ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 367, '\u010C'), 913, 977);
    ColorSettingsPanel.SetTitleForeColor<Title>(this.chartView.Chart.Titles[4], Color.FromArgb(32, PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, 'z', 'd')), 955, 1019);
    // ProfitStripLine gets two different template colours, one through the helper and one as its
    // border.
    ctlXHistoryRiskReward.SetStripLineColor<StripLine>(this.ProfitStripLine, ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 699, '\u02DA'), 499, 389);
    this.ProfitStripLine.BorderColor = ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 415, '\u01FE');
    // The strip lines are coloured in pairs of neighbours (the constructor's positions): 1 with ProfitStripLine 2 (one template
    // colour, key 97, for both), 3/4, 5/6, 7/8, 9 with 10. So this version's ComparisonStripLine is StartStripLine (1) and its
    // TheoreticalStripLine ProbabilityStripline (10).
    ctlXHistoryRiskReward.SetStripLineColor<StripLine>(this.chartView.StartStripLine, ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 697, '\u02D8'), 729, 687);
    this.chartView.StartStripLine.BorderColor = ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(strategy.PayoffTemplate, 969, '\u03A8');
    ctlXHistoryRiskReward.SetStripLineColor<StripLine>(this.LossStripLine, PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u0222', '\u0200'), 800, 854);
    this.LossStripLine.BorderColor = PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u0314', '\u0336');
    // lowerStrip mixes sources: the helper colour from a lookup, and its border from the
    // template's StddevColor property.
    ctlXHistoryRiskReward.SetStripLineColor<StripLine>(this.lowerStrip, PayoffResources.GetPayoffChartColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u0310', '\u0332'), 363, 285);
    this.lowerStrip.BorderColor = strategy.PayoffTemplate.StddevColor;
    // From here the template properties are used directly, and strip lines that share a meaning
    // share one colour. BreakEvenStripLine and expiryStrip use MontecarloColor, MarkerStripLine
    // and stripLine use UnderlyingExcursionColor, and ZeroLine and ProbabilityStripline use
    // TheoreticalExcursionLineColor. Back and border are set equal, so each line draws as one
    // solid colour.
    this.BreakEvenStripLine.BackColor = strategy.PayoffTemplate.MontecarloColor;
    this.BreakEvenStripLine.BorderColor = strategy.PayoffTemplate.MontecarloColor;
    this.expiryStrip.BackColor = strategy.PayoffTemplate.MontecarloColor;
    this.expiryStrip.BorderColor = strategy.PayoffTemplate.MontecarloColor;
    this.MarkerStripLine.BackColor = strategy.PayoffTemplate.UnderlyingExcursionColor;
    this.MarkerStripLine.BorderColor = strategy.PayoffTemplate.UnderlyingExcursionColor;
    this.stripLine.BackColor = strategy.PayoffTemplate.UnderlyingExcursionColor;
    this.stripLine.BorderColor = strategy.PayoffTemplate.UnderlyingExcursionColor;
    this.chartView.CursorStripLine.BackColor = strategy.PayoffTemplate.CursorLinesColor;
    this.chartView.CursorStripLine.BorderColor = strategy.PayoffTemplate.CursorLinesColor;
    this.ZeroLine.BackColor = strategy.PayoffTemplate.TheoreticalExcursionLineColor;
    this.ZeroLine.BorderColor = strategy.PayoffTemplate.TheoreticalExcursionLineColor;
    this.chartView.ProbabilityStripline.BackColor = strategy.PayoffTemplate.TheoreticalExcursionLineColor;
    this.chartView.ProbabilityStripline.BorderColor = strategy.PayoffTemplate.TheoreticalExcursionLineColor;
    // Only the bottom background colour of the template is applied here, to the chart view's
    // panel.
    this.chartView.ChartPanel.BackColor = strategy.PayoffTemplate.BackgroundColorBottom;
    // The title label, both info labels, breakEvenLabel and greekLabel all share the template
    // foreground colour.
    this.titleLabel.ForeColor = strategy.PayoffTemplate.ForegroundColor;
    this.chartView.FirstInfoLabel.ForeColor = strategy.PayoffTemplate.ForegroundColor;
    this.breakEvenLabel.ForeColor = strategy.PayoffTemplate.ForegroundColor;
    this.greekLabel.ForeColor = strategy.PayoffTemplate.ForegroundColor;
    this.chartView.SecondInfoLabel.ForeColor = strategy.PayoffTemplate.ForegroundColor;
    this.HasInfoBar = strategy.PayoffTemplate.ShowInfoBar;
    // When ChartData is null the template's FixedAnalysisDate is skipped. A ChartData created
    // later does not get it from this call.
    if (this.ChartData != null)
      this.ChartData.Expiry = strategy.PayoffTemplate.FixedAnalysisDate;
    this.strategyProperties = strategy.PayoffTemplate.SelectedGreek;
    this.chartView.CrossHair.BackgroundColor = strategy.PayoffTemplate.CrosshairBackground;
    // The default InfoBarDataSelection shows the strategy property tooltips for AtExpiry and
    // UnRealized. Any other value uses resource texts. In both branches dateLabel shares
    // breakEvenLabel's tooltip and footerLabel shares greekLabel's.
    if (strategy.PayoffTemplate.InfoBarDataSelection == default (PayoffChartTemplate.InfoBarData))
    {
      this.breakEvenLabel.Text = PayoffResources.GetTitleText();
      this.greekLabel.Text = PayoffResources.GetHeaderText();
      this.toolTip.SetToolTip(this.breakEvenLabel, StrategyContext.PropertiesTooltips[StrategyContext.Properties.AtExpiry]);
      this.toolTip.SetToolTip(this.greekLabel, StrategyContext.PropertiesTooltips[StrategyContext.Properties.UnRealized]);
      this.toolTip.SetToolTip(this.dateLabel, StrategyContext.PropertiesTooltips[StrategyContext.Properties.AtExpiry]);
      this.toolTip.SetToolTip(this.footerLabel, StrategyContext.PropertiesTooltips[StrategyContext.Properties.UnRealized]);
    }
    else
    {
      this.breakEvenLabel.Text = PayoffResources.GetChartText();
      this.greekLabel.Text = PayoffResources.GetTooltipText();
      this.toolTip.SetToolTip(this.breakEvenLabel, PayoffResources.GetAxisText());
      this.toolTip.SetToolTip(this.greekLabel, PayoffResources.GetLegendText());
      this.toolTip.SetToolTip(this.dateLabel, PayoffResources.GetAxisText());
      this.toolTip.SetToolTip(this.footerLabel, PayoffResources.GetLegendText());
    }
    // Both labels are cleared on every template change, whichever branch ran. The chained
    // assignment gives each the empty string.
    this.dateLabel.Text = this.footerLabel.Text = string.Empty;
  }

  /// <summary>
  /// The colour is passed through two helper calls with different arguments, and Series.Color is
  /// set last. So after return the series colour is exactly c, whatever the helpers did with the
  /// data points.
  /// </summary>
  private static void ApplySeriesColor(System.Windows.Forms.DataVisualization.Charting.Series s, Color c)
  {
    if (s == null)
      return;
    ctlXHistoryRiskReward.SetDataPointBorderColors<DataPointCustomProperties>(s, c, 880, 782);
    ctlXHistoryRiskReward.SetDataPointBorderColors<DataPointCustomProperties>(s, c, 939, 982);
    s.Color = c;
  }

  /// <summary>
  /// Both the control's anchor and the chart view's anchor are set to NaN. Code that tests them
  /// must use double.IsNaN, because a NaN compared with == is never equal, even to itself. The
  /// anchors are cleared before the redraw signal is raised.
  /// </summary>
  public void ResetXZoom()
  {
    this.anchorX = double.NaN;
    this.chartView.ZoomAnchorX = double.NaN;
    // With no strategy the change flag is skipped, but the redraw signal and the final call still
    // run.
    if (strategy != null)
      ctlPayoffTemplateGammaExposure.SetChanged<StrategyContext>(strategy, true, 36, 91);
    ctlXHistoryRiskReward.SignalWaitHandle<EventWaitHandle>(this.chartView.RedrawSignal, 497, 463);
    // This control is passed as the key, together with 1 and the IncrementWithByteCopy callback of
    // the shared Callbacks instance.
    ctlSimplePayoff.Support.AddOrUpdate(this, 1, Callbacks.Instance.IncrementWithByteCopy);
  }
}
