/*
 * Draws candlestick bars with bid/ask imbalance cells at each price level beside every visible
 * candle, and can add shaded support/resistance zones. Draw checks the chart, owner and
 * CandlesImbalanceParameters, then reuses or rebuilds a BarProfile. BuildProfile turns the owner's
 * per-bar levels-by-price dictionaries into PriceLevel entries. It does this by running
 * ComputeBidImbalances, ComputeAskImbalances, GroupByTicks, RemoveEmptyLevels and
 * MarkSupportResistance in that order, then stores text, text size and colors for each level. Draw
 * then paints the wicks and bodies, calls DrawLevels for each visible bar (which calls
 * DrawSupportResistanceZones and DrawZone), and finishes with the optional last-price line. The
 * methods share cachedProfile, colorBand (the two neutral fill colors plus the body half-width in
 * Position) and a price-to-pixel cache that lasts for one Draw call.
 */
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
  /// <summary>
  /// Holds two pieces of state that persist between frames: the cached profile and colorBand. Both
  /// are reset or refilled by Recalculate and Draw.
  /// </summary>
  internal sealed class ImbalanceSeries : SeriesIndicator
  {
    /// <summary>
    /// Profile from the last Draw. Its recorded start and end bars let the next Draw reuse it when
    /// the visible range has not changed. Recalculate and a rebuild request set it to null.
    /// </summary>
    private ImbalanceSeries.BarProfile cachedProfile;

    /// <summary>
    /// StartColor fills bid cells that are not imbalances and EndColor fills ask cells that are
    /// not. Position is the half-width of a candle body in pixels, recomputed on every Draw.
    /// </summary>
    private TradeRecord.ColorBand colorBand;

    /// <summary>
    /// Transparent colors serve as a not-yet-set marker: Draw fills in the buy/sell colors when
    /// StartColor is still transparent.
    /// </summary>
    public ImbalanceSeries()
    {
      D2DColor d2DColor = D2DColor.Transparent;
      this.colorBand.StartColor = d2DColor;
      d2DColor = D2DColor.Transparent;
      this.colorBand.EndColor = d2DColor;
      this.SetVisible(true);
    }

    /// <summary>
    /// Widens the base range so candles at the extremes are not clipped. The value RoundPriceToTick
    /// returns for min is subtracted from min, and the value for max is added to max. Only finite
    /// results are applied.
    /// </summary>
    public override void GetValueRange(out double min, out double max)
    {
      base.GetValueRange(out min, out max);
      AverageTrueRangeIndicator indicator = this.Owner as AverageTrueRangeIndicator;
      if (indicator != null)
      {
        SymbolSelection symbol = indicator.GetSecondaryColor()?.SymbolSelection;
        // Without a symbol on the owner's secondary color there is nothing to take a tick value
        // from, so the base range is returned unchanged.
        if (!LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 458, 'ƅ'))
        {
          double tick = RegressionChannelTool.RoundPriceToTick<SymbolSelection>(symbol, min, '\u0007', 'k');
          if (!VolumeOverlayParameters.IsInvalidValue(tick, 371, 300) && !OnExceptionEventArgs.IsInfiniteValue(tick, 579, 'Ȉ'))
          {
            min -= tick;
          }
          tick = RegressionChannelTool.RoundPriceToTick<SymbolSelection>(symbol, max, 'š', 'č');
          if (!double.IsNaN(tick) && !double.IsInfinity(tick))
          {
            max += tick;
          }
        }
      }
    }

    /// <summary>
    /// Runs only when the owner actually changes, so calling it again with the same indicator does
    /// not reset the cache or scroll the chart.
    /// </summary>
    public override void Initialize(StockChartControl chart, ChartIndicator2 indicator)
    {
      base.Chart = chart;
      if (this.Owner != indicator)
      {
        // Clears the cached profile and refreshes colorBand from the current parameters before the
        // new owner is attached and the view is scrolled.
        this.Recalculate();
        this.Owner = indicator;
        this.Refresh();
      }
    }

    /// <summary>
    /// Scrolls to the newest data: LastIndex becomes the last item, and FirstVisibleIndex goes five
    /// bars before it, clamped at 0. With 100 items, LastIndex is 99 and FirstVisibleIndex is 94.
    /// With 3 items, the start of -3 is clamped to 0.
    /// </summary>
    public override void Refresh()
    {
      if (base.Chart != null)
      {
        int count = base.Chart.CountSeriesItems();
        if (count >= 1)
        {
          base.Chart.LastIndex = count - 1;
          int first = count - 1 - 5;
          if (first < 0)
          {
            first = 0;
          }
          base.Chart.FirstVisibleIndex = first;
        }
      }
    }

    /// <summary>
    /// Drops the cached profile, so the next Draw rebuilds every level. It also recolors the
    /// neutral cells from the current parameters.
    /// </summary>
    public override void Recalculate()
    {
      this.cachedProfile = null;
      CandlesImbalanceParameters parameters = this.GetParameters();
      if (parameters != null)
      {
        // Neutral cells use the sell and buy colors at 0.33 alpha, so imbalance cells drawn with a
        // stronger opacity stand out against them.
        this.colorBand.EndColor = new D2DColor(0.33f, parameters.SellColor);
        this.colorBand.StartColor = new D2DColor(0.33f, parameters.BuyColor);
      }
    }

    /// <summary>
    /// Paints one frame. Any exception is passed to the chart's HandleException instead of escaping
    /// the paint call. When rebuild is true, the cached profile is discarded before drawing.
    /// </summary>
    public override void Draw(D2DGraphics graphics, bool rebuild = false)
    {
      try
      {
        // Returns before doing any work when there is no chart, owner, host, owner indicator or
        // levels-by-price data, or when the owner is disabled or has no bars.
        if (base.Chart == null || this.Owner == null || this.Owner.GetHost() == null)
        {
          return;
        }
        AverageTrueRangeIndicator indicator = this.Owner as AverageTrueRangeIndicator;
        if (indicator == null || indicator.GetLevelsByPrice() == null)
        {
          return;
        }
        BarSerie barSerie = indicator.GetLineWidth();
        int barCount = (barSerie != null) ? OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(barSerie, 'v', 127) : 0;
        if (!this.Owner.IsEnabled || barSerie == null || barCount < 1)
        {
          return;
        }
        CandlesImbalanceParameters parameters = this.GetParameters();
        if (parameters == null)
        {
          return;
        }
        // A negative first index would make the bar loops and the points arrays start before the
        // data, so it is clamped to 0 here.
        if (base.Chart.FirstVisibleIndex < 0)
        {
          base.Chart.FirstVisibleIndex = 0;
        }
        // endBar is exclusive: bars run from FirstVisibleIndex up to and including LastIndex.
        int endBar = base.Chart.LastIndex + 1;
        // Fills in the neutral colors lazily when Recalculate has not yet set them, for example
        // when parameters were not available at that point.
        if (EquiVolumeShadowParameters.ColorsMatch(this.colorBand.StartColor, D2DColor.Transparent, 471, 'Ƨ'))
        {
          this.colorBand.EndColor = new D2DColor(0.33f, parameters.SellColor);
          this.colorBand.StartColor = new D2DColor(0.33f, parameters.BuyColor);
        }
        // Pixel positions for prices are cached only for this frame, because the price scale can
        // change between draws.
        Dictionary<double, float> priceCache = new Dictionary<double, float>();
        ImbalanceSeries.BarProfile profile;
        if (rebuild)
        {
          this.cachedProfile = null;
        }
        // The cache is reused only when it has levels and was built for exactly the current
        // FirstVisibleIndex and endBar. Any scroll or change in the bar count takes the full
        // rebuild branch below.
        if (this.cachedProfile?.Levels != null && this.cachedProfile.Levels.Count > 0 && this.cachedProfile.GetStartBar() == base.Chart.FirstVisibleIndex && this.cachedProfile.GetEndBar() == endBar)
        {
          // lastBar is the highest bar index held in the cache.
          int lastBar = this.cachedProfile.Levels.Keys.Max();
          profile = this.cachedProfile;
          if (endBar >= lastBar)
          {
            // Rebuilds from the bar before the last cached one up to endBar, so the newest bars
            // pick up fresh data. The results are merged into the cached profile rather than
            // replacing it.
            ImbalanceSeries.BarProfile update = this.BuildProfile(graphics, indicator, lastBar - 1);
            if (update != null)
            {
              foreach (KeyValuePair<int, ImbalanceSeries.BarInfo> pair in update.Levels)
              {
                // Updated bars overwrite the cached entries for the same index, and new bars are
                // added.
                profile.Levels.AddOrUpdate(pair.Key, pair.Value, (key, existing) => pair.Value);
              }
            }
          }
          profile.SetStartBar(base.Chart.FirstVisibleIndex);
          profile.SetEndBar(endBar);
        }
        else
        {
          // A full build starts at bar 0 when zones are shown, because zones from bars left of the
          // view can still reach into it. Otherwise it passes -1, which makes BuildProfile start
          // at FirstVisibleIndex.
          profile = this.BuildProfile(graphics, indicator, parameters.ShowSupportResistanceZones ? 0 : -1);
          if (profile != null)
          {
            profile.SetStartBar(base.Chart.FirstVisibleIndex);
            profile.SetEndBar(endBar);
          }
        }
        this.cachedProfile = profile;
        if (this.cachedProfile == null)
        {
          return;
        }

        // barWidth is the pixel distance between two adjacent bar slots, measured at the end of
        // the visible range. It stays 0 when one bar or fewer is visible.
        double barWidth = 0.0;
        int visibleCount = base.Chart.GetVisibleCount2();
        if (visibleCount > 1)
        {
          double left = base.Chart.XPixelFromPeriod(visibleCount - 1, false);
          double right = base.Chart.XPixelFromPeriod(visibleCount, false);
          barWidth = right - left;
          // Body half-width is half the slot width minus half the zoom factor, capped at 5. For a
          // slot of 12 pixels and zoom 4, this gives 6 - 2 = 4. The chart Offset is raised so it
          // is never smaller than this half-width.
          this.colorBand.Position = (right - left) * 0.5 - base.Chart.ZoomFactor * 0.5;
          if (this.colorBand.Position > 5.0)
          {
            this.colorBand.Position = 5.0;
          }
          if (this.colorBand.Position > base.Chart.Offset)
          {
            base.Chart.Offset = (int)OhlcSeriesPainter.RoundValue(this.colorBand.Position, '@', 23);
          }
        }
        // The half-width is scaled to 75 percent and rounded, and Offset is raised again if
        // needed. A half-width of 4 becomes 3 before rounding.
        this.colorBand.Position = CandlesFootprintImbalanceAborptionParameters.RoundValue(this.colorBand.Position * 0.75, 'ʆ', 'ˈ');
        if (this.colorBand.Position > base.Chart.Offset)
        {
          base.Chart.Offset = (int)OhlcSeriesPainter.RoundValue(this.colorBand.Position, 'ϗ', 896);
        }

        // Up bodies use the owner's background color, falling back to the chart grid color when
        // that is transparent. Down bodies use the owner's fill color, falling back to the chart's
        // downColorValue.
        D2DColor upColor = OnSeriesMovedEventArgs.AreColorsDifferent(this.Owner.GetBackgroundColor(), D2DColor.Transparent, 'Ɠ', 'ƶ') ? this.Owner.GetBackgroundColor() : base.Chart.gridColor;
        D2DColor downColor = OnSeriesMovedEventArgs.AreColorsDifferent(this.Owner.GetFillColor(), D2DColor.Transparent, '̺', '̟') ? this.Owner.GetFillColor() : base.Chart.downColorValue;
        // Per-bar palette colors apply only when the chart's StatusText compares equal to the
        // owner's name.
        bool usePalette = PriceStyleParametersSerialization.CompareStrings<string, string>(base.Chart.StatusText, this.Owner.Name, true, 'E', 81) == 0;
        int zoom = base.Chart.ZoomFactor;
        // For zoom 0 or 1, halfZoom is 0. Otherwise it is zoom / 2, rounded down.
        int halfZoom = zoom / 2;
        if (halfZoom < 1)
        {
          halfZoom = 0;
        }
        // wickOffset adds up to 3 pixels to each side of the body.
        float wickOffset = MathHelpers2.Min(halfZoom, 3f, 'ϟ', 914);
        float bodyWidth = (float)(2.0 * (this.colorBand.Position + wickOffset));
        // Each text cell gets half of what is left of the slot after the body and a 4-pixel
        // margin. With Position 4, wickOffset 2 and a 30-pixel slot, bodyWidth is 12 and textWidth
        // is (30 - 4 - 12) / 2 = 7.
        float textWidth = (float)(barWidth - 4.0 - bodyWidth) * 0.5f;

        // points holds four arrays (open, high, low, close), one entry per visible bar. The first
        // loop below writes exactly endBar - FirstVisibleIndex entries, which equals count.
        int count = base.Chart.LastIndex - base.Chart.FirstVisibleIndex + 1;
        List<double[]> points = new List<double[]>();
        points.Add(new double[count]);
        points.Add(new double[count]);
        points.Add(new double[count]);
        points.Add(new double[count]);

        // Zones for bars left of the view are drawn from x = 0, so a zone started off screen still
        // shows where it extends into the visible area.
        if (parameters.ShowSupportResistanceZones)
        {
          for (int bar = 0; bar < base.Chart.FirstVisibleIndex; bar++)
          {
            ImbalanceSeries.BarInfo info;
            if (!profile.Levels.TryGetValue(bar, out info))
            {
              info = null;
            }
            if (info != null && info.PriceLevels != null && info.PriceLevels.Count >= 1 && info.Prices != null && info.Prices.Count >= 1)
            {
              this.DrawSupportResistanceZones(graphics, 0f, bar, barCount, parameters, ref priceCache, info, profile);
            }
          }
        }

        DateTime time = default(DateTime);
        double open = 0.0;
        double high = 0.0;
        double low = 0.0;
        double close = 0.0;
        double volume = 0.0;
        int index = 0;
        // Fills points with the raw OHLC prices of the visible bars, in order.
        for (int bar = base.Chart.FirstVisibleIndex; bar < endBar; bar++)
        {
          PriceLevelGroup.ReadBar<BarSerieInterface>(barSerie, bar, ref time, ref open, ref high, ref low, ref close, ref volume, 'ų', 'ĉ');
          points[0][index] = open;
          points[1][index] = high;
          points[2][index] = low;
          points[3][index] = close;
          index++;
        }
        // After CollectPoints, the second loop reads these entries back as Y pixel coordinates,
        // while it re-reads the raw prices from the bar series for color and direction decisions.
        this.Owner.CollectPoints(ref points);
        if (base.Chart.ShowVolume)
        {
          AverageTrueRangeIndicator volumeIndicator = this.Owner as AverageTrueRangeIndicator;
          if (volumeIndicator != null)
          {
            volumeIndicator.DrawVolume(graphics);
          }
        }

        index = 0;
        for (int bar = base.Chart.FirstVisibleIndex; bar < endBar; bar++)
        {
          double x = base.Chart.XPixelFromPeriod(bar, false);
          double x2 = x;
          PriceLevelGroup.ReadBar<BarSerieInterface>(barSerie, bar, ref time, ref open, ref high, ref low, ref close, ref volume, 'ĥ', 'ş');
          // When the parity of the zoom and of the half-width differ, or the half-width is even at
          // zoom 1, the half-width is reduced by one pixel as long as it stays above 1.
          if (this.Owner.IsOdd(zoom) != this.Owner.IsOdd((int)this.colorBand.Position) || (!this.Owner.IsOdd((int)this.colorBand.Position) && zoom == 1))
          {
            if (this.colorBand.Position > 1.0)
            {
              this.colorBand.Position = this.colorBand.Position - 1.0;
            }
          }
          double openY = points[0][index];
          double highY = points[1][index];
          double lowY = points[2][index];
          double closeY = points[3][index];
          // The high-low wick is drawn only when the bar has a price range. x2 equals x, so the
          // line is vertical.
          if (MathHelpers.Abs(high - low, 785, 779) > double.Epsilon)
          {
            ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)x, (float)highY, (float)x2, (float)lowY, this.Owner.GetPrimaryColor(), this.Owner.GetLineWidth(), DateTimeConversions.ToDashStyle(this.Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 9, 101);
          }
          // Body spans x ± (Position + wickOffset). Its height is the pixel distance between the
          // open and close Y values.
          D2DRect body = new D2DRect((float)(x - this.colorBand.Position - wickOffset), (float)OnFlatOpenPositionArgs.SelectMathResult(openY, closeY, 1010, 962), (float)(x2 - x + 2.0 * (this.colorBand.Position + wickOffset)), (float)MathHelpers.Abs(closeY - openY, 168, 178));
          // Bars beyond the end of the palette get Transparent, which sends them to the normal
          // up/down coloring.
          D2DColor barColor = (bar < base.Chart.colorPalette.Count) ? base.Chart.colorPalette[bar] : D2DColor.Transparent;
          if (usePalette && OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, 'à', 'Å'))
          {
            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(graphics, body, barColor, '\u0019', 66);
            if (open < close)
            {
              if (OnSeriesMovedEventArgs.AreColorsDifferent(base.Chart.CandleUpOutlineColor, D2DColor.Transparent, 'Ĉ', 'ĭ'))
              {
                AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, body, base.Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 621, 546);
              }
            }
            else if (open > close)
            {
              if (OnSeriesMovedEventArgs.AreColorsDifferent(base.Chart.CandleDownOutlineColor, D2DColor.Transparent, 'į', 'Ċ'))
              {
                AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, body, base.Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 139, 196);
              }
            }
          }
          else if (open > close)
          {
            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(graphics, body, downColor, 'Ⱦ', 613);
            if (OnSeriesMovedEventArgs.AreColorsDifferent(base.Chart.CandleDownOutlineColor, D2DColor.Transparent, 'ͣ', '͆'))
            {
              AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, body, base.Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 883, 828);
            }
          }
          else if (open < close)
          {
            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(graphics, body, upColor, 'Ȣ', 633);
            if (OnSeriesMovedEventArgs.AreColorsDifferent(base.Chart.CandleUpOutlineColor, D2DColor.Transparent, '̝', '̸'))
            {
              AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, body, base.Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 641, 718);
            }
          }
          else
          {
            double bottomY = closeY;
            double topY = openY;
            if (MathHelpers.Abs(topY - bottomY, 99, 121) < double.Epsilon)
            {
              bottomY = topY - 1.0;
            }
            graphics.DrawLine((float)(x - this.colorBand.Position - wickOffset), (float)bottomY, (float)(x2 + this.colorBand.Position + wickOffset), (float)topY, this.Owner.GetPrimaryColor(), (float)this.Owner.GetLineWidth(), DateTimeConversions.ToDashStyle(this.Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
          }
          // Imbalance cells and this bar's zones are drawn after the candle, so they appear on top
          // of it.
          this.DrawLevels(graphics, bar, barCount, (float)x, wickOffset, textWidth, profile, ref priceCache);
          index++;
        }

        // The last-price line runs from the left edge to the plot width minus the right padding.
        if (parameters.DrawLastPriceLine)
        {
          float lastPriceY = (float)this.Owner.ConvertToPixel(barSerie.GetLastPrice());
          int lineEnd = base.Chart.plotWidth - base.Chart.rightPadding;
          graphics.DrawLine(0f, lastPriceY, lineEnd, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }
      }
      catch (Exception ex)
      {
        base.Chart?.HandleException(ex);
      }
    }

    /// <summary>
    /// Draws one bar's level cells. Ask cells go to the left of the body and bid cells to the
    /// right. Each cell is sized from the price step between its level and the next grouped level.
    /// This method uses the text and colors that BuildProfile stored earlier.
    /// </summary>
    private void DrawLevels(D2DGraphics graphics, int barIndex, int barCount, float x, float wickOffset, float textWidth, ImbalanceSeries.BarProfile profile, ref Dictionary<double, float> priceCache)
    {
      if (graphics == null || this.Owner == null)
      {
        return;
      }
      StockChartControl chart = base.Chart;
      Font font = (chart == null) ? null : AlertLine.GetControlFont<Control>(chart, 74, 'D');
      if (font == null)
      {
        return;
      }
      if (profile?.Levels == null || profile.Levels.Count < 1)
      {
        return;
      }
      AverageTrueRangeIndicator indicator = this.Owner as AverageTrueRangeIndicator;
      SymbolSelection symbol = (indicator != null) ? indicator.GetSecondaryColor()?.SymbolSelection : null;
      // Without a symbol, neither the data feed nor the tick step is available, so no cells can be
      // sized.
      if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 969, 'Ά'))
      {
        return;
      }
      CandlesImbalanceParameters parameters = this.GetParameters();
      if (parameters == null)
      {
        return;
      }
      ImbalanceSeries.BarInfo info;
      if (!profile.Levels.TryGetValue(barIndex, out info))
      {
        info = null;
      }
      // Bars with no levels, or whose info was never built, are skipped.
      if (info == null || info.PriceLevels == null || info.PriceLevels.Count < 1 || info.Prices == null || info.Prices.Count < 1)
      {
        return;
      }
      IDataFeed dataFeed = AreaSeriesRenderer2.GetDataFeed<SymbolSelection>(symbol, 758, 'ˈ');
      // leftX is where the ask cell starts: the left body edge minus one cell width. rightX is the
      // right body edge, where the bid cell starts.
      float leftX = (float)(x - this.colorBand.Position - wickOffset - textWidth);
      float rightX = (float)(x + this.colorBand.Position + wickOffset);
      // Levels are drawn in ascending price order. Null entries are skipped.
      foreach (KeyValuePair<double, ImbalanceSeries.PriceLevel> pair in info.PriceLevels.OrderBy(k => k.Key))
      {
        if (pair.Value == null)
        {
          continue;
        }
        double price = pair.Key;
        float y = this.GetPriceY(price, ref priceCache);
        // Moves price up by TickGrouping ticks, using the data feed when there is one. Otherwise
        // it adds TickGrouping times the value RoundPriceToTick returns.
        if (dataFeed != null)
        {
          for (int step = 0; step < parameters.TickGrouping; step++)
          {
            price = dataFeed.GetNextTick(symbol, price);
          }
        }
        else
        {
          double tick = RegressionChannelTool.RoundPriceToTick<SymbolSelection>(symbol, price, 'ɒ', 'Ⱦ');
          price += tick * parameters.TickGrouping;
        }
        float nextY = this.GetPriceY(price, ref priceCache);
        // height is the pixel step to the next group; it is positive when higher prices have
        // smaller Y. Take y = 200 and nextY = 190. Then height is 10 and half is 5, so the cell
        // starts at 196 and is 8 pixels tall. That centers it on 200 and leaves a 1-pixel gap
        // above and below.
        float height = y - nextY;
        float half = height * 0.5f;
        D2DRect askRect = new D2DRect(leftX, nextY + 1f + half, textWidth, height - 2f);
        D2DRect bidRect = new D2DRect(rightX, nextY + 1f + half, textWidth, height - 2f);
        VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(graphics, askRect, pair.Value.Ask.FillColor, 'Ȟ', 581);
        VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(graphics, bidRect, pair.Value.Bid.FillColor, 'ϫ', 944);
        D2DSize askSize = pair.Value.Ask.TextSize;
        D2DSize bidSize = pair.Value.Bid.TextSize;
        // Text is drawn only when its stored measured size fits inside the cell. The colored fill
        // is drawn either way.
        if (askSize.width <= HeikinAshiParameters.MeasureRectFactor(ref askRect, 134, '\u00AD') && askSize.height <= PlotBox.ScaleHeight(ref askRect, 311, 268))
        {
          HeikinAshiSeriesRenderer.DrawText<D2DGraphics, string, Font>(graphics, pair.Value.Ask.Text, pair.Value.Ask.TextColor, AlertLine.GetControlFont<Control>(base.Chart, 329, 'Ň'), askRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, ChartPageState.IsBold<Font>(AlertLine.GetControlFont<Control>(base.Chart, 366, 'Š'), 654, '˗') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, LocalizedStrings.IsItalic<Font>(AlertLine.GetControlFont<Control>(base.Chart, 682, 'ʤ'), 438, 425) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 258, 'ņ');
        }
        if (bidSize.width <= HeikinAshiParameters.MeasureRectFactor(ref bidRect, 598, 'ɽ') && bidSize.height <= PlotBox.ScaleHeight(ref bidRect, 593, 618))
        {
          Font chartFont = Chart.Font;
          D2DWinFormExtensions.DrawText(graphics, pair.Value.Bid.Text, pair.Value.Bid.TextColor, chartFont, bidRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, chartFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, chartFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }
      }
      // Zones are drawn from this bar's x position.
      if (parameters.ShowSupportResistanceZones)
      {
        this.DrawSupportResistanceZones(graphics, x, barIndex, barCount, parameters, ref priceCache, info, profile);
      }
    }

    /// <summary>
    /// Groups price levels into zones and draws each one. A zone is a run of consecutive levels
    /// marked InZone: ask levels are scanned with prices ascending, bid levels with prices
    /// descending. Each run is drawn as a band from its smallest to its largest Y.
    /// </summary>
    private void DrawSupportResistanceZones(D2DGraphics graphics, float left, int barIndex, int barCount, CandlesImbalanceParameters parameters, ref Dictionary<double, float> priceCache, ImbalanceSeries.BarInfo barInfo, ImbalanceSeries.BarProfile profile)
    {
      if (graphics == null || barInfo == null || barInfo.Prices == null || barInfo.PriceLevels == null || barInfo.PriceLevels.Count < 1 || profile == null)
      {
        return;
      }
      int count = barInfo.Prices.Count;
      if (count < 1)
      {
        return;
      }
      // Infinite values mean no run is open. bottom tracks the largest Y (lowest price) and top
      // the smallest Y.
      float bottom = float.NegativeInfinity;
      float top = float.PositiveInfinity;
      for (int i = 0; i < count; i++)
      {
        double price = barInfo.Prices[i];
        ImbalanceSeries.PriceLevel level;
        if (!barInfo.PriceLevels.TryGetValue(price, out level) || level == null)
        {
          continue;
        }
        // Prices in barInfo.Prices that have no level are skipped by the continue above and do not
        // end a run. A level that exists but is not InZone closes the run and draws it.
        if (level.Ask.InZone)
        {
          float y = this.GetPriceY(price, ref priceCache);
          bottom = ITextEditorForm.ResolveMaximum(bottom, y, 588, 'ɞ');
          top = MathHelpers2.Min(top, y, 'Ǳ', 444);
        }
        else
        {
          if (!StockChartDX.Resources.Cursors.IsInfiniteValue(bottom, 414, 393) && !StockChartDX.Resources.Cursors.IsInfiniteValue(top, 224, 247))
          {
            this.DrawZone(graphics, left, top, bottom, barIndex, barCount, parameters.ImbalanceColor, parameters, profile);
          }
          bottom = float.NegativeInfinity;
          top = float.PositiveInfinity;
        }
      }
      // Draws a run that reaches the highest price, since no non-zone level came after it to close
      // it.
      if (!StockChartDX.Resources.Cursors.IsInfiniteValue(bottom, 467, 452) && !StockChartDX.Resources.Cursors.IsInfiniteValue(top, 2, 21))
      {
        this.DrawZone(graphics, left, top, bottom, barIndex, barCount, parameters.ImbalanceColor, parameters, profile);
      }
      bottom = float.NegativeInfinity;
      top = float.PositiveInfinity;
      // Bid runs are collected in the same way, from the highest price down.
      for (int i = count - 1; i >= 0; i--)
      {
        double price = barInfo.Prices[i];
        ImbalanceSeries.PriceLevel level;
        if (!barInfo.PriceLevels.TryGetValue(price, out level) || level == null)
        {
          continue;
        }
        if (level.Bid.InZone)
        {
          float y = this.GetPriceY(price, ref priceCache);
          bottom = ITextEditorForm.ResolveMaximum(bottom, y, 433, 'ƣ');
          top = MathHelpers2.Min(top, y, 'ͣ', 814);
        }
        else
        {
          if (!StockChartDX.Resources.Cursors.IsInfiniteValue(bottom, 798, 777) && !StockChartDX.Resources.Cursors.IsInfiniteValue(top, 206, 217))
          {
            this.DrawZone(graphics, left, top, bottom, barIndex, barCount, parameters.ImbalanceColor, parameters, profile);
          }
          bottom = float.NegativeInfinity;
          top = float.PositiveInfinity;
        }
      }
      if (!float.IsInfinity(bottom) && !float.IsInfinity(top))
      {
        this.DrawZone(graphics, left, top, bottom, barIndex, barCount, parameters.ImbalanceColor, parameters, profile);
      }
    }

    /// <summary>
    /// Fills one zone band starting at left. By default it extends to the right edge of the plot.
    /// Its opacity fades with how many bars the source bar lies before the last bar.
    /// </summary>
    private void DrawZone(D2DGraphics graphics, float left, float top, float bottom, int barIndex, int barCount, D2DColor color, CandlesImbalanceParameters parameters, ImbalanceSeries.BarProfile profile)
    {
      // fadeBars is the age over which the fade is spread. It is 30 unless a fixed zone length
      // replaces it.
      float width = base.Chart.plotWidth - base.Chart.rightPadding;
      float fadeBars = 30f;
      if (parameters != null)
      {
        SupportResistanceZonesLength zonesLength = parameters.SRZonesLength;
        // Ends the band at the next later bar that has any InZone level on either side. If no
        // later bar has one, the default width is kept.
        if (zonesLength == SupportResistanceZonesLength.ToNextSupportResistance)
        {
          if (profile?.Levels != null && barIndex < barCount - 1)
          {
            for (int next = barIndex + 1; next < barCount; next++)
            {
              ImbalanceSeries.BarInfo info;
              if (!profile.Levels.TryGetValue(next, out info))
              {
                info = null;
              }
              if (info != null && info.PriceLevels.Any(k => k.Value.Bid.InZone || k.Value.Ask.InZone))
              {
                width = (float)base.Chart.XPixelFromPeriod(next - base.Chart.FirstVisibleIndex + 1, true) - left;
                break;
              }
            }
          }
        }
        else if (zonesLength == SupportResistanceZonesLength.FixedBars && parameters.SRLengthBars > 0)
        {
          // A fixed length ends the band SRLengthBars bars after its own bar, and that length also
          // becomes the fade span.
          width = (float)base.Chart.XPixelFromPeriod(barIndex + parameters.SRLengthBars - base.Chart.FirstVisibleIndex + 1, true) - left;
          fadeBars = parameters.SRLengthBars;
        }
      }
      if (width < 0f)
      {
        return;
      }
      // age is the number of bars between this bar and the last bar. It is clamped by ClampValue
      // using 0 and the rounded fadeBars.
      int age = barCount - barIndex - 1;
      age = DepthLevel.ClampValue(age, 0, 87, 72);
      age = DepthLevel.ClampValue(age, (int)OhlcSeriesPainter.RoundValue(fadeBars, 'Ɂ', 534), 595, 627);
      // Opacity starts at 0.66 and drops by 0.5 over fadeBars bars. With fadeBars 30, an age of 15
      // gives 0.66 - 0.25 = 0.41, and an age of 30 gives 0.16.
      float opacity = 0.66f - age / fadeBars * 0.5f;
      D2DColor zoneColor = new D2DColor(opacity, color);
      graphics.FillRectangle(left, top, width, bottom - top, zoneColor);
    }

    /// <summary>
    /// Returns null when there is no chart or parameter dictionary, when no psCandleImbalance entry
    /// exists, or when that entry is not CandlesImbalanceParameters.
    /// </summary>
    private CandlesImbalanceParameters GetParameters()
    {
      PriceStyleParameters priceStyleParameters;
      if (base.Chart != null)
      {
        if (base.Chart.priceStyleParameters != null)
        {
          if (!base.Chart.priceStyleParameters.TryGetValue(PriceStyleEnum.psCandleImbalance, out priceStyleParameters))
          {
            priceStyleParameters = null;
          }
          return priceStyleParameters as CandlesImbalanceParameters;
        }
      }
      return null;
    }

    /// <summary>
    /// Maps a ratio into an opacity between about one third and one. A ratio of 0 gives about
    /// 0.333, and a ratio equal to maxRatio gives about 1.0.
    /// </summary>
    private static float ComputeOpacity(double ratio, double maxRatio)
    {
      return (float)(ratio / maxRatio * 0.6666659712791443 + 0.33333298563957214);
    }

    /// <summary>
    /// Converts the price through the owner's ConvertToPixel once per price per frame. When cache
    /// is null, nothing is stored and every call converts again.
    /// </summary>
    private float GetPriceY(double price, ref Dictionary<double, float> cache)
    {
      float y = float.NaN;
      if (cache != null)
      {
        if (!cache.TryGetValue(price, out y))
        {
          y = (float)this.Owner.ConvertToPixel(price);
          cache.Add(price, y);
        }
      }
      else
      {
        y = (float)this.Owner.ConvertToPixel(price);
      }
      return y;
    }

    /// <summary>
    /// Removes levels that are null or whose ask and bid totals add up to less than double.Epsilon.
    /// </summary>
    private static void RemoveEmptyLevels(ref ConcurrentDictionary<double, ImbalanceSeries.PriceLevel> levels)
    {
      List<double> list = new List<double>();
      foreach (KeyValuePair<double, ImbalanceSeries.PriceLevel> keyValuePair in levels)
      {
        if (keyValuePair.Value == null || keyValuePair.Value.Ask.Total + keyValuePair.Value.Bid.Total < double.Epsilon)
        {
          list.Add(keyValuePair.Key);
        }
      }
      // Keys are collected first and removed afterwards, so the dictionary is not changed while it
      // is being enumerated.
      foreach (double item in list)
      {
        ImbalanceSeries.PriceLevel removed;
        levels.TryRemove(item, out removed);
      }
    }

    /// <summary>
    /// Compares each price with the next lower price. The level's Bid.Total is the UpperBound at
    /// this price, Bid.Volume is the LowerBound one price below, and the ratio between them decides
    /// whether it is an imbalance.
    /// </summary>
    private static void ComputeBidImbalances(CandlesImbalanceParameters parameters, ConcurrentDictionary<double, AverageTrueRangeIndicator.DisplayItemState> items, List<double> prices, ref ConcurrentDictionary<double, ImbalanceSeries.PriceLevel> levels)
    {
      int count = (prices != null) ? prices.Count : 0;
      if (count < 1)
      {
        return;
      }
      // Runs from the top down and stops before index 0, so the lowest price never gets bid
      // values. Pairs where either price has no item are skipped.
      for (int i = count - 1; i > 0; i--)
      {
        double price = prices[i];
        double lowerPrice = prices[i - 1];
        AverageTrueRangeIndicator.DisplayItemState current;
        if (!items.TryGetValue(price, out current))
        {
          continue;
        }
        AverageTrueRangeIndicator.DisplayItemState lower;
        if (!items.TryGetValue(lowerPrice, out lower))
        {
          continue;
        }
        // AddOrUpdate keeps an existing level, so the bid and ask passes fill the same PriceLevel
        // object for each price.
        ImbalanceSeries.PriceLevel level = levels.AddOrUpdate(price, new ImbalanceSeries.PriceLevel(), (key, existing) => existing ?? new ImbalanceSeries.PriceLevel());
        if (level != null)
        {
          level.Bid.Total = current.UpperBound;
          level.Bid.Volume = lower.LowerBound;
          // For a Total of 300 and a Volume of 100, the ratio is 3. With ImbalanceRatio 3 that
          // counts as an imbalance. A zero Volume gives ratio 0, which counts only if
          // ImbalanceRatio is 0 or below.
          level.Bid.Ratio = (MathHelpers.Abs(level.Bid.Volume, 259, 281) > double.Epsilon) ? MathHelpers.Abs(level.Bid.Total / level.Bid.Volume, 99, 121) : 0.0;
          level.Bid.IsImbalance = level.Bid.Ratio >= parameters.ImbalanceRatio;
        }
      }
    }

    /// <summary>
    /// Mirror of the bid pass. Each price is compared with the next higher price: Ask.Total is the
    /// LowerBound here, and Ask.Volume is the UpperBound one price above.
    /// </summary>
    private static void ComputeAskImbalances(CandlesImbalanceParameters parameters, ConcurrentDictionary<double, AverageTrueRangeIndicator.DisplayItemState> items, List<double> prices, ref ConcurrentDictionary<double, ImbalanceSeries.PriceLevel> levels)
    {
      int count = (prices != null) ? prices.Count : 0;
      if (count < 1)
      {
        return;
      }
      // Stops before the last index, so the highest price never gets ask values.
      for (int i = 0; i < count - 1; i++)
      {
        double price = prices[i];
        double upperPrice = prices[i + 1];
        AverageTrueRangeIndicator.DisplayItemState current;
        if (!items.TryGetValue(price, out current))
        {
          continue;
        }
        AverageTrueRangeIndicator.DisplayItemState upper;
        if (!items.TryGetValue(upperPrice, out upper))
        {
          continue;
        }
        ImbalanceSeries.PriceLevel level = levels.AddOrUpdate(price, new ImbalanceSeries.PriceLevel(), (key, existing) => existing ?? new ImbalanceSeries.PriceLevel());
        if (level != null)
        {
          level.Ask.Total = current.LowerBound;
          level.Ask.Volume = upper.UpperBound;
          level.Ask.Ratio = (MathHelpers.Abs(level.Ask.Volume, 185, 163) > double.Epsilon) ? MathHelpers.Abs(level.Ask.Total / level.Ask.Volume, 708, 734) : 0.0;
          level.Ask.IsImbalance = level.Ask.Ratio >= parameters.ImbalanceRatio;
        }
      }
    }

    /// <summary>
    /// Merges runs of adjacent levels into groups of TickGrouping ticks. Totals and volumes are
    /// summed, and ratios and imbalance flags are recomputed from the sums. Nothing changes when
    /// there is no symbol or TickGrouping is 1 or less.
    /// </summary>
    private static void GroupByTicks(CandlesImbalanceParameters parameters, SymbolSelection symbol, ref ConcurrentDictionary<double, ImbalanceSeries.PriceLevel> levels)
    {
      if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 727, 'ʘ'))
      {
        return;
      }
      if (parameters.TickGrouping <= 1)
      {
        return;
      }
      ConcurrentDictionary<double, ImbalanceSeries.PriceLevel> grouped = new ConcurrentDictionary<double, ImbalanceSeries.PriceLevel>();
      // Levels accumulate in ascending price order until a price whose rounded price / tick is a
      // multiple of TickGrouping. The sum is then stored at that price and a new accumulator
      // starts.
      ImbalanceSeries.PriceLevel accumulated = new ImbalanceSeries.PriceLevel();
      foreach (KeyValuePair<double, ImbalanceSeries.PriceLevel> pair in levels.OrderBy(k => k.Key))
      {
        accumulated.Bid.Total += pair.Value.Bid.Total;
        accumulated.Bid.Volume += pair.Value.Bid.Volume;
        accumulated.Bid.Ratio = (MathHelpers.Abs(accumulated.Bid.Volume, 21, 15) > double.Epsilon) ? MathHelpers.Abs(accumulated.Bid.Total / accumulated.Bid.Volume, 576, 602) : 0.0;
        accumulated.Bid.IsImbalance = accumulated.Bid.Ratio >= parameters.ImbalanceRatio;
        accumulated.Ask.Total += pair.Value.Ask.Total;
        accumulated.Ask.Volume += pair.Value.Ask.Volume;
        accumulated.Ask.Ratio = (MathHelpers.Abs(accumulated.Ask.Volume, 800, 826) > double.Epsilon) ? MathHelpers.Abs(accumulated.Ask.Total / accumulated.Ask.Volume, 242, 232) : 0.0;
        accumulated.Ask.IsImbalance = accumulated.Ask.Ratio >= parameters.ImbalanceRatio;
        double tick = RegressionChannelTool.RoundPriceToTick<SymbolSelection>(symbol, pair.Key, '\u0016', 'z');
        // Take TickGrouping 4 and a tick value of 0.25. Then 100.00 (index 400) closes a group.
        // 100.25 to 100.75 accumulate, and 101.00 (index 404) stores the sum of those four levels.
        // Levels above the last multiple are never stored.
        if ((int)OhlcSeriesPainter.RoundValue(pair.Key / tick, '̻', 876) % parameters.TickGrouping == 0)
        {
          grouped.AddOrUpdate(pair.Key, accumulated, (key, existing) => accumulated);
          accumulated = new ImbalanceSeries.PriceLevel();
        }
      }
      // The caller's dictionary is replaced, so only grouped keys remain.
      levels = grouped;
    }

    /// <summary>
    /// Marks zone levels. A run of at least SupportResistanteConsecutiveImbalance consecutive ask
    /// imbalances, scanned upward, sets Ask.InZone on every level in the run. Runs of bid
    /// imbalances, scanned downward, set Bid.InZone the same way.
    /// </summary>
    private static void MarkSupportResistance(CandlesImbalanceParameters parameters, List<double> prices, ref ConcurrentDictionary<double, ImbalanceSeries.PriceLevel> levels)
    {
      int count = (prices != null) ? prices.Count : 0;
      if (count < 1)
      {
        return;
      }
      int consecutive = 0;
      for (int i = 0; i < count; i++)
      {
        ImbalanceSeries.PriceLevel level;
        // Prices holds the sorted level prices, taken before empty levels were removed. A
        // removed price has no level and therefore breaks the run.
        if (!levels.TryGetValue(prices[i], out level) || level == null)
        {
          consecutive = 0;
          continue;
        }
        if (level.Ask.IsImbalance)
        {
          consecutive++;
        }
        else
        {
          consecutive = 0;
        }
        // With a run length of 3, imbalances at indices 2, 3 and 4 mark 4, 3 and 2 once index 4 is
        // reached. An imbalance at 5 then marks 5, 4 and 3.
        if (consecutive >= parameters.SupportResistanteConsecutiveImbalance)
        {
          level.Ask.InZone = true;
          // A run of length N ending at index i means i is at least N - 1, so i - back stays
          // within the list.
          for (int back = 1; back < parameters.SupportResistanteConsecutiveImbalance; back++)
          {
            ImbalanceSeries.PriceLevel previous;
            if (levels.TryGetValue(prices[i - back], out previous) && previous != null)
            {
              previous.Ask.InZone = true;
            }
          }
        }
      }
      consecutive = 0;
      // The bid scan goes downward, so the levels already counted in the run sit at higher
      // indices, i + forward.
      for (int i = count - 1; i >= 0; i--)
      {
        ImbalanceSeries.PriceLevel level;
        if (!levels.TryGetValue(prices[i], out level) || level == null)
        {
          consecutive = 0;
          continue;
        }
        if (level.Bid.IsImbalance)
        {
          consecutive++;
        }
        else
        {
          consecutive = 0;
        }
        if (consecutive >= parameters.SupportResistanteConsecutiveImbalance)
        {
          level.Bid.InZone = true;
          for (int forward = 1; forward < parameters.SupportResistanteConsecutiveImbalance; forward++)
          {
            ImbalanceSeries.PriceLevel previous;
            if (levels.TryGetValue(prices[i + forward], out previous) && previous != null)
            {
              previous.Bid.InZone = true;
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds imbalance data for each bar from startBar (or FirstVisibleIndex when startBar is
    /// negative) through LastIndex. Bars without levels-by-price data are left out. graphics is
    /// used only to measure the cell text.
    /// </summary>
    private ImbalanceSeries.BarProfile BuildProfile(D2DGraphics graphics, AverageTrueRangeIndicator indicator, int startBar = -1)
    {
      CandlesImbalanceParameters parameters = this.GetParameters();
      if (parameters == null)
      {
        return null;
      }
      ImbalanceSeries.BarProfile profile = new ImbalanceSeries.BarProfile();
      int endBar = base.Chart.LastIndex + 1;
      for (int bar = (startBar >= 0) ? startBar : base.Chart.FirstVisibleIndex; bar < endBar; bar++)
      {
        ConcurrentDictionary<double, AverageTrueRangeIndicator.DisplayItemState> items;
        if (!indicator.GetLevelsByPrice().TryGetValue(bar, out items))
        {
          items = null;
        }
        if (items == null)
        {
          continue;
        }
        ConcurrentDictionary<double, ImbalanceSeries.PriceLevel> levels = new ConcurrentDictionary<double, ImbalanceSeries.PriceLevel>();
        // Prices stays the raw sorted item prices. After grouping, the level keys can be a subset
        // of these, which is why later lookups by these prices may miss.
        List<double> prices = items.Keys.ToList();
        prices.Sort();
        if (prices.Count < 1)
        {
          continue;
        }
        ImbalanceSeries.ComputeBidImbalances(parameters, items, prices, ref levels);
        ImbalanceSeries.ComputeAskImbalances(parameters, items, prices, ref levels);
        ImbalanceSeries.GroupByTicks(parameters, indicator?.GetSecondaryColor()?.SymbolSelection, ref levels);
        // levelPrices holds the keys as they are after grouping.
        List<double> levelPrices = levels.Keys.OrderBy(p => p).ToList();
        ImbalanceSeries.RemoveEmptyLevels(ref levels);
        if (parameters.ShowSupportResistanceZones)
        {
          ImbalanceSeries.MarkSupportResistance(parameters, levelPrices, ref levels);
        }
        ImbalanceSeries.BarInfo info = new ImbalanceSeries.BarInfo
        {
          Index = bar,
          PriceLevels = levels,
          Prices = prices
        };
        // XScale and YScale are the largest bid and ask ratios of the bar. They normalize
        // ComputeOpacity so the strongest imbalance of each side is nearly opaque.
        if (info.PriceLevels.Count > 0)
        {
          info.XScale = info.PriceLevels.Select(k => k.Value.Bid.Ratio).Max();
          info.YScale = info.PriceLevels.Select(k => k.Value.Ask.Ratio).Max();
        }
        foreach (KeyValuePair<double, ImbalanceSeries.PriceLevel> pair in info.PriceLevels.OrderBy(k => k.Key))
        {
          if (pair.Value == null)
          {
            continue;
          }
          pair.Value.Bid.Text = DrawingObjectBase.FormatScaled(pair.Value.Bid.Total, 1, 923, 947);
          pair.Value.Bid.TextSize = base.Chart.MeasureText(graphics, pair.Value.Bid.Text, AlertLine.GetControlFont<Control>(base.Chart, 918, 'Θ'));
          // Imbalance cells use ImbalanceColor with an opacity scaled to the bar's largest ratio.
          // Other cells use the neutral colorBand colors. The text color is derived from the fill
          // color by InvertColor.
          pair.Value.Bid.FillColor = pair.Value.Bid.IsImbalance ? new D2DColor(ImbalanceSeries.ComputeOpacity(pair.Value.Bid.Ratio, info.XScale), parameters.ImbalanceColor) : this.colorBand.StartColor;
          pair.Value.Bid.TextColor = AreaSeriesRenderer2.InvertColor(ref pair.Value.Bid.FillColor, 'ʱ', 'ʹ');
          pair.Value.Ask.Text = DrawingObjectBase.FormatScaled(pair.Value.Ask.Total, 1, 634, 594);
          pair.Value.Ask.TextSize = base.Chart.MeasureText(graphics, pair.Value.Ask.Text, AlertLine.GetControlFont<Control>(base.Chart, 880, ';'));
          pair.Value.Ask.FillColor = pair.Value.Ask.IsImbalance ? new D2DColor(ImbalanceSeries.ComputeOpacity(pair.Value.Ask.Ratio, info.YScale), parameters.ImbalanceColor) : this.colorBand.EndColor;
          pair.Value.Ask.TextColor = AreaSeriesRenderer2.InvertColor(ref pair.Value.Ask.FillColor, 'ͱ', '\u0379');
        }
        // A rebuilt bar replaces any earlier entry for the same index.
        profile.Levels.AddOrUpdate(bar, info, (key, existing) => info);
      }
      return profile;
    }

    internal static IEnumerator EnumerateElements<T0>(T0 collection, int key1, short key2) where T0 : ArrangedElementCollection
    {
      if (((key2 ^ key1) - 114) == 0)
      {
        return collection.GetEnumerator();
      }
      return null;
    }

    /// <summary>
    /// All bar data of one build, keyed by bar index. startBar and endBar record the visible range
    /// it was built for, so Draw can tell whether the cache still matches.
    /// </summary>
    private sealed class BarProfile
    {
      private int startBar;

      private int endBar;

      public readonly ConcurrentDictionary<int, ImbalanceSeries.BarInfo> Levels = new ConcurrentDictionary<int, ImbalanceSeries.BarInfo>();

      public int GetStartBar()
      {
        return this.startBar;
      }

      public void SetStartBar(int value)
      {
        this.startBar = value;
      }

      public int GetEndBar()
      {
        return this.endBar;
      }

      public void SetEndBar(int value)
      {
        this.endBar = value;
      }
    }

    /// <summary>
    /// Levels of one bar. PriceLevels is keyed by grouped price, while Prices keeps the raw sorted
    /// item prices that the zone scan walks.
    /// </summary>
    private sealed class BarInfo
    {
      public int Index;

      public ConcurrentDictionary<double, ImbalanceSeries.PriceLevel> PriceLevels;

      public List<double> Prices;

      /// <summary>
      /// XScale and YScale default to 1 and are overwritten with the largest bid and ask ratios
      /// when the bar has levels.
      /// </summary>
      public double XScale = 1.0;

      public double YScale = 1.0;
    }

    /// <summary>
    /// Bid and ask statistics for one price. Both sides are created with the level, so they are
    /// never null.
    /// </summary>
    private sealed class PriceLevel
    {
      public readonly ImbalanceSeries.SideStats Bid = new ImbalanceSeries.SideStats();

      public readonly ImbalanceSeries.SideStats Ask = new ImbalanceSeries.SideStats();
    }

    /// <summary>
    /// One side of a level. It holds the raw numbers, the derived imbalance and zone flags, and the
    /// text, size and colors BuildProfile stores for drawing.
    /// </summary>
    private sealed class SideStats
    {
      public D2DColor FillColor;

      /// <summary>
      /// Volume is the value taken from the neighboring price, below for bids and above for asks.
      /// Ratio is Total divided by it.
      /// </summary>
      public double Volume;

      public D2DColor TextColor;

      /// <summary>
      /// Set when Ratio reaches ImbalanceRatio. Only MarkSupportResistance sets InZone, and only
      /// from runs of these flags.
      /// </summary>
      public bool IsImbalance;

      public bool InZone;

      public double Ratio;

      public string Text;

      public D2DSize TextSize;

      public double Total;
    }
  }
}
