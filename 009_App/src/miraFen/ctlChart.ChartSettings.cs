/*
 * Builds a merged bar list from supplied history and the chart's current bar series, stores it as
 * the chart's history, and copies style options into both the shared chart template and the
 * StockChartX1 control. BuildBarList returns null whenever a check fails, and ApplyHistory does
 * nothing with null, so a rejected list leaves the chart as it is. PostSettingsMessage stores
 * options in shared state before posting a window message to the chart handle. The methods that
 * edit the template from objectProperties.TemplateHolder return silently when it is null.
 */
using App.Charting;
using lorreRia;
using zalneBex;
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace miraFen
{
  public partial class ctlChart : UserControl
  {
    /// <summary>
    /// Returns null when there is no selection, when the result is empty, shorter than the current
    /// series, or starts after its first bar, and on any exception, which is logged.
    /// </summary>
    private List<Bar> BuildBarList(List<Bar> history)
    {
      try
      {
        DataFeed.ChartSelection selection = ChartSelection;
        if (selection == null)
        {
          return null;
        }
        List<Bar> bars;
        int compression = TpoReferenceLinesForm.GetCompressionFactor<DataFeed.ChartSelection>(selection, 327, 288);
        // A zero factor keeps raw bars: history is only prepended before the series, not merged or
        // compressed.
        if (compression == 0)
        {
          if (objectProperties.BarSeries == null)
          {
            return null;
          }
          // With an empty series firstDate stays DateTime.MinValue, so no history bar passes the
          // earlier-than test, the list stays empty and the empty-list check below returns null.
          DateTime firstDate = default(DateTime);
          if (objectProperties.BarSeries.Count >= 1)
          {
            firstDate = objectProperties.BarSeries.GetItem(0).Date;
          }
          bars = new List<Bar>();
          foreach (Bar bar in history)
          {
            if (bar != null && bar.Date < firstDate)
            {
              bars.Add(bar);
            }
          }
          bars.AddRange(objectProperties.BarSeries.GetBarList());
        }
        else
        {
          bars = objectProperties.BarSeries.GetBarList();
          // History is merged into the series list first, so compression works over the combined
          // bars.
          HistoricalDataExtensions.MergeHistory(bars, history, compression);
          bars = Bar.CompressBars(bars, compression);
        }
        TpoReferenceLinesForm.ApplyBarRange<DataFeed.ChartSelection>(selection, ref bars, '\u01DA', 479);
        // A set start date takes precedence, and BarsCount is used only when FirstBarDateTime is
        // DateTime.MinValue.
        if (selection.FirstBarDateTime != DateTime.MinValue)
        {
          List<Bar> filtered = new List<Bar>();
          foreach (Bar bar in bars)
          {
            if (bar.Date >= selection.FirstBarDateTime)
            {
              filtered.Add(bar);
            }
          }
          bars = filtered;
        }
        else if (bars.Count > selection.BarsCount)
        {
          // Reversing and then taking keeps the last BarsCount entries, for example the final 300
          // of 500 bars, and Sort restores order using Bar's own comparison.
          bars.Reverse();
          bars = bars.Take(selection.BarsCount).ToList();
          bars.Sort();
        }
        // The new list must hold at least as many bars as the loaded series and must not start
        // later than it, so a shorter history never replaces what is shown.
        if (objectProperties.BarSeries.Count > bars.Count)
        {
          return null;
        }
        if (bars.Count < 1)
        {
          return null;
        }
        if (objectProperties.BarSeries.Count > 0)
        {
          BarInterface first = objectProperties.BarSeries.GetItem(0);
          if (first.Date < bars[0].Date)
          {
            return null;
          }
        }
        return bars;
      }
      catch (Exception ex)
      {
        Logger.Main.Error(ex);
        return null;
      }
    }
    private void ApplyHistory(List<Bar> bars)
    {
      try
      {
        if (bars == null)
        {
          return;
        }
        Resources.Common.Pause(1000, '\u0300', 828);
        try
        {
          // The same id keys both the stored history and the series lookup passed to
          // ApplyChartSelection.
          AutoApplyTemplate = GetChartTemplate(true);
          Guid id = objectProperties.CurrentId.Value;
          HistoryContextManager.SetFromList(id, bars);
          ApplyChartSelection(id, Resources.frmSelectChart.FindBarSerie(id, 'Ϡ', 1015));
        }
        catch (Exception e)
        {
          // Failures inside the apply steps go to this logger, and the outer catch goes to the
          // main logger.
          ChartSettingsForm.GetLogger(265, 'ź').Error(e);
        }
      }
      catch (Exception ex)
      {
        Logger.Main.Error(ex);
      }
    }
    /// <summary>
    /// Returns 0 both when there is no series and on an exception, so callers cannot tell a zero
    /// price from a failure.
    /// </summary>
    public double GetLastPrice()
    {
      try
      {
        if (objectProperties.BarSeries == null)
        {
          return 0;
        }
        return Resources.FrmColoredAreas.GetBarSerieLastPrice<BarSerieInterface>(objectProperties.BarSeries, 'ɟ', 611);
      }
      catch (Exception e)
      {
        ChartSettingsForm.GetLogger(802, '\u0351').Error(e);
        return 0;
      }
    }
    public void SetChartPriceStyle(PriceStyleEnum ps, PriceStyleParameters parameters = null)
    {
      ChartTemplate template = objectProperties.TemplateHolder.Value;
      if (template == null)
      {
        return;
      }
      // The chart control is updated before the template records the style.
      ColorSettingsPanel.SetPriceStyle<StockChartControl>(StockChartX1, ps, 818, 838);
      template.PriceStyle = ps;
      // Without parameters the template keeps its previous parameters, and with them AddOrUpdate
      // replaces any entry already stored for that style.
      if (parameters != null)
      {
        template.PriceStyleParameters = parameters;
        template.PriceStyleParametersMap.AddOrUpdate(ps, parameters, (PriceStyleEnum key, PriceStyleParameters existing) => parameters);
      }
    }
    internal void PostSettingsMessage(ChartStyleOptions options)
    {
      // The options are stored before the message is sent, so they are already in shared state
      // when it is handled.
      objectProperties.SharedState.Value = options;
      Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1050u, IntPtr.Zero, IntPtr.Zero, 104, 'X');
    }
    private void ApplyChartSettings(ChartStyleOptions options)
    {
      if (options == null)
      {
        return;
      }
      ChartTemplate template = objectProperties.TemplateHolder.Value;
      if (template == null)
      {
        return;
      }
      // Negative widths become 0, for example -3 becomes 0, before the width reaches the template
      // and the view settings.
      options.BarWidth = Math.Max(options.BarWidth, 0);
      TradeState.ApplyChartOptions<StockChartControl>(StockChartX1, true, 223, 'æ');
      template.ForeColor = options.BackgroundColor.ToArgb();
      template.GridColor = options.BorderColor.ToArgb();
      template.GradientTopColor = options.GridColor.ToArgb();
      template.GradientBottomColor = options.ForegroundColor.ToArgb();
      template.RightEmptySpace = options.BarWidth;
      template.ThreeDBars = options.EnableZoom;
      template.ShowXLine = options.EnablePan;
      template.ShowYLine = options.EnableSnap;
      // Always set to true whatever the options say.
      template.ShowIndicatorsInPanelTitle = true;
      template.ShowIndicatorsOnAxis = options.ShowAxis;
      template.ShowPanelsSeparator = options.UseAutoScale;
      template.DarvasBoxes = options.ShowLegend;
      template.UseSemiLogScale = options.YAxisScale == YAxisScaleType.SEMILOG;
      if (options.ChartFont != null)
      {
        template.ChartFont = options.ChartFont;
      }
      template.ShowBackgroundSymbol = options.LogScale;
      template.EnableBackgroundText = options.ShowGridLines;
      template.DisplayOpenPositionLine = options.ShowVolume;
      template.IncludeDrawings = options.ShowLabels;
      // Passing false keeps this call from doing its own freeze and unfreeze, and the chart is
      // unfrozen once after all settings are applied.
      SetOrdersToTheRight(options.ShowTitle, false);
      PriceElement = options.PriceElement;
      template.ShowOrdersAccount = options.EnableTooltip;
      template.ShowIndicatorsLongNames = options.AntiAlias;
      Resources.CtlPriceStyleCandlesFootprint.ApplyColorScheme<StockChartControl>(StockChartX1, Resources.chartStrategy.ConvertToD2DColor(options.BackgroundColor, '\u0363', 806), 'z', 0);
      OrderSettings.SetGridColor<StockChartControl>(StockChartX1, Resources.chartStrategy.ConvertToD2DColor(options.BorderColor, 'ó', 182), 'Ǟ', 510);
      DoubleInputPanel.ApplyChartColors<StockChartControl>(StockChartX1, Resources.chartStrategy.ConvertToD2DColor(options.GridColor, '$', 97), 'Ô', 'ë');
      Resources.CtlPriceStyleCandlesFootprint.ApplyColorScheme<StockChartControl>(StockChartX1, Resources.chartStrategy.ConvertToD2DColor(options.ForegroundColor, '¹', 252), '\u0304', 895);
      BacktestController.SetPanelHeaderColor<StockChartControl>(StockChartX1, Resources.chartStrategy.ConvertToD2DColor(options.TextColor, '\u02FC', 697), 'ŕ', 372);
      Resources.FrmColoredAreas.ApplyStockChartViewSettings<StockChartControl>(StockChartX1, options.BarWidth, 'Ċ', 331);
      TradeState.ApplyChartOptions<StockChartControl>(StockChartX1, options.EnableZoom, 277, 'į');
      VolumeOverlayPanel.ApplyGridSettings<StockChartControl>(StockChartX1, options.EnablePan, 908, 957);
      StockChartX1.YGrid = options.EnableSnap;
      StockChartX1.ShowIndicatorsInPanelTitle = options.ShowCrosshair;
      StockChartX1.ShowIndicatorsLongNames = options.AntiAlias;
      // Reads the template value just set from ShowAxis instead of reading options again.
      StockChartX1.AlwaysShowLastTick = template.ShowIndicatorsOnAxis;
      StockChartX1.HorizontalSeparators = options.UseAutoScale;
      StockChartX1.DarvasBoxes = options.ShowLegend;
      StockChartX1.ScaleType = options.YAxisScale;
      if (options.ChartFont != null)
      {
        StockChartX1.Font = options.ChartFont.ToFont();
      }
      StockChartX1.DisplaySymbol = DisplaySymbol;
      // Unfreezes the chart, and the open position line is then redrawn.
      StockChartX1.Freeze(false);
      RedrawOpenPositionLine(false, true);
    }
    /// <summary>
    /// Records the flag in the template, then sets one line study parameter to 1 or 0 for each
    /// session, passing the session's Guid as a string.
    /// </summary>
    public void SetOrdersToTheRight(bool value, bool useFreeze)
    {
      ChartTemplate template = objectProperties.TemplateHolder.Value;
      if (template == null)
      {
        return;
      }
      template.OrdersToTheRight = value;
      double lineValue = value ? 1 : 0;
      if (useFreeze)
      {
        TradeState.ApplyChartOptions<StockChartControl>(StockChartX1, true, 54, '\u000F');
      }
      // Iterates over a copy of Sessions, so the loop does not enumerate the live dictionary while
      // the line study calls run.
      foreach (KeyValuePair<Guid, OrderChartHost> pair in new Dictionary<Guid, OrderChartHost>(objectProperties.Sessions))
      {
        Resources.frmSelectChartGroup.ApplyLineStudyParam<string, StockChartControl, object>(StockChartX1, pair.Key.ToString(), 1, lineValue, 27, '\u0018');
      }
      if (useFreeze)
      {
        StockChartX1.Freeze(false);
      }
      // Update runs whether or not the chart was frozen.
      StockChartX1.Update();
    }
  }
}
