/*
 * Draws a Heikin-Ashi candle chart layer with Direct2D. Draw pulls the bar series from the host,
 * works out candle spacing, then walks the visible bars in order. For each bar it builds smoothed
 * open/close values from the previous result and draws a wick and a body. Body colours come from
 * the Heikin-Ashi style parameters, or from per-bar period colours when these apply. DrawCandle,
 * ValueToCoordinate and the three-value Max/Min supply the gradient fill, the x positions and the
 * wick extents.
 */
#region Using directives

using System;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;

using DataFeed;

using StockChartDX;

using unvell.D2DLib;

#endregion

namespace App.Charting
{
  internal sealed class HeikinAshiRenderer : ChartLayer
  {
    public override void Draw(D2DGraphics a_graphics, bool a_forceDraw = false)
    {
      try
      {
        BarSerieInterface bars = (Host as CandleCursorHandler)?.Bars();

        if ((BarSerie)bars == null)
          return;

        // Returns without drawing when the count reported for the series is below one.
        if (CandlesFootprintParameters.GetCount<BarSerieInterface>(bars, 695, 'ʬ') < 1)
          return;

        HeikinAshiParameters stylePars = GetStyleParameters();

        // GetStyleParameters yields null when there is no chart or no Heikin-Ashi entry, so a
        // default parameter object keeps the rest of Draw free of null checks.
        if (stylePars == null)
          stylePars = new HeikinAshiParameters();

        int candleWidth = Chart.CandleWidth;
        int halfCandleWidth = candleWidth / 2;

        // Integer division already gives 0 for a width of 1; this also turns a zero or negative
        // width into 0.
        if (halfCandleWidth < 1)
          halfCandleWidth = 0;

        double candleMargin = 0;
        int barCount = Chart.GetMaxSeriesCount();

        if (barCount > 1)
        {
          double prevXPos = ValueToCoordinate(barCount - 1);
          // Half the gap between two adjacent slots, minus half the integer candle width. For
          // example, a 10-unit slot and CandleWidth 6 give 10/2 - 3 = 2.
          candleMargin = (ValueToCoordinate(barCount) - prevXPos) / 2 - Chart.CandleWidth / 2;

          if (candleMargin > 20)
            candleMargin = 20;

          // Chart.CandleMargin is shared chart state and is only ever raised here, never lowered.
          if (candleMargin > Chart.CandleMargin)
            Chart.CandleMargin = (int)KagiSeriesRenderer.RoundPrice(candleMargin, 'ŷ', 352);

          candleMargin = OnMouseMoveEventArgs.NormalizeValue(candleMargin * 0.75, 818, 836);
        }

        // When Host.IsOdd disagrees for the width and the truncated margin, the margin drops by
        // one. With both even, a one-unit candle still has its margin reduced if the margin
        // exceeds 1.
        if (Host.IsOdd(candleWidth) != Host.IsOdd((int)candleMargin))
          candleMargin--;
        else if (!Host.IsOdd((int)candleMargin))
        {
          if (candleWidth == 1 && candleMargin > 1)
            candleMargin--;
        }

        D2DColor upColor = stylePars.UpColor;
        D2DColor downColor = stylePars.DownColor;

        // Period colours are turned off when the template name contains the text taken from the
        // resource lookup.
        bool usePeriodColors = !LocalizedStrings.ContainsText(Chart.TemplateName, StockChartDX.Resources.Images.GetValue(typeof(TpoProfileBuilder.CursorHitTester), 6, 1336555805, 'Ü'), 500, 402);

        if (Chart.FirstToDraw < 0)
          Chart.FirstToDraw = 0;

        int currIndex = 0;
        // LastToDraw is inclusive, so the loop bound is one past it.
        int lastIndex = Chart.LastToDraw + 1;

        if (Chart.DrawBars)
          (Host as CandleCursorHandler)?.DrawPanel(a_graphics);

        double haOpen = 0, haHigh = 0, haLow = 0, haClose = 0;

        // Heikin-Ashi values of the previous bar
        double prevHaOpen = double.NaN, prevHaHigh = double.NaN, prevHaLow = double.NaN, prevHaClose = double.NaN;

        // Values of the last valid source bar
        double seedOpen = double.NaN, seedHigh = double.NaN, seedLow = double.NaN, seedClose = double.NaN;
        DateTime seedDate = default(DateTime);
        double seedVolume = 0;

        // Walks backwards from the bar before the visible range and stops at the first bar whose
        // four prices are all numbers. That bar seeds the previous Heikin-Ashi values, so the
        // first visible candle continues the earlier sequence. If no such bar exists, the values
        // stay NaN.
        if (Chart.FirstToDraw > 0)
        {
          // The first drawn bar is based on the last valid bar before the visible range
          for (int i = Chart.FirstToDraw - 1; i >= 0; --i)
          {
            ChartStateRecord.ReadBarItem(bars, i, ref seedDate, ref seedOpen, ref seedHigh, ref seedLow, ref seedClose, ref seedVolume, 154, 'Ã');

            if (!NumberChecks.IsNaN(seedOpen) && !NumberChecks.IsNaN(seedHigh) && !NumberChecks.IsNaN(seedLow) && !NumberChecks.IsNaN(seedClose))
            {
              prevHaOpen = (seedOpen + seedClose) * 0.5;
              prevHaHigh = StyleFlags.GreaterOf(seedOpen, seedClose, 'Ħ', 'Ŗ');
              prevHaLow = seedLow;
              prevHaClose = (seedClose + seedHigh + seedLow + seedClose) * 0.25;
              break;
            }
          }
        }

        DateTime date = default(DateTime);
        double open = 0, high = 0, low = 0, close = 0, volume = 0;

        for (int index = Chart.FirstToDraw; index < lastIndex; index++)
        {
          ChartStateRecord.ReadBarItem(bars, index, ref date, ref open, ref high, ref low, ref close, ref volume, 247, '®');

          if (NumberChecks.IsNaN(open) || NumberChecks.IsNaN(high) || NumberChecks.IsNaN(low) || NumberChecks.IsNaN(close))
            continue;

          // These NaN checks only succeed on the first valid bar, because every later bar
          // overwrites the seed and previous values below. For example, a bar with o=10, h=14,
          // l=8, c=12 and no history gets prevHaOpen=11 and prevHaClose=11.5. Its haOpen is then
          // 11.25 and its haClose is 11.
          if (NumberChecks.IsNaN(seedOpen))
            seedOpen = open;

          if (NumberChecks.IsNaN(seedHigh))
            seedHigh = high;

          if (NumberChecks.IsNaN(seedLow))
            seedLow = low;

          if (NumberChecks.IsNaN(seedClose))
            seedClose = close;

          if (NumberChecks.IsNaN(prevHaOpen))
            prevHaOpen = (open + close) * 0.5;

          if (NumberChecks.IsNaN(prevHaHigh))
            prevHaHigh = StyleFlags.GreaterOf(open, close, 'ʯ', '˟');

          if (NumberChecks.IsNaN(prevHaLow))
            prevHaLow = low;

          if (NumberChecks.IsNaN(prevHaClose))
            prevHaClose = (close + high + low + close) * 0.25;

          // currIndex counts only bars that passed the NaN check, starting at 1. Skipped bars
          // therefore leave no gap, and the first drawn bar sits at x = 0.
          ++currIndex;
          double xVal = ValueToCoordinate(currIndex);

          // Calculate Heikin-Ashi values
          haOpen = (prevHaOpen + prevHaClose) * 0.5;
          // haOpen averages the previous open and close, and haClose averages this bar's four
          // prices. High and low are widened so they always enclose the body.
          haClose = (open + high + low + close) * 0.25;
          haHigh = Max(high, haOpen, haClose);
          haLow = Min(low, haOpen, haClose);

          prevHaOpen = haOpen;
          prevHaHigh = haHigh;
          prevHaLow = haLow;
          prevHaClose = haClose;
          seedOpen = open;
          seedHigh = high;
          seedLow = low;
          seedClose = close;

          D2DColor shadowColor = stylePars.ShadowColor;
          bool foundPeriodColor = false;

          if (usePeriodColors)
          {
            // Indexes beyond the PeriodColors list count as transparent, meaning no period colour.
            D2DColor periodColor = index < Chart.PeriodColors.Count ? Chart.PeriodColors[index] : D2DColor.Transparent;

            if (ReferenceLineState.AreColorsDifferent(periodColor, D2DColor.Transparent, 588, 'Ȉ'))
            {
              // A period colour with near-zero alpha is forced fully opaque, so it stays visible.
              if (periodColor.a < float.Epsilon)
                periodColor.a = 1f;

              shadowColor = periodColor;
              foundPeriodColor = true;
            }
          }

          // Draw shadow
          double highVal = Host.ToPanelCoordinate(haHigh);
          double lowVal = Host.ToPanelCoordinate(haLow);

          // When high and low fall on the same y value, the wick is stretched two units so it is
          // still drawn.
          if (lowVal == highVal)
            highVal = lowVal - 2;

          // No wick is drawn when the Heikin-Ashi high and low are equal.
          if (AlertLineDirectionExtensions.AbsoluteValue(haHigh - haLow, 359, 'ū') > double.Epsilon)
            a_graphics.DrawLine((float)xVal, (float)highVal, (float)xVal, (float)lowVal, shadowColor, Host.GetThickness(), NumberChecks.ToDashStyle(Host.GetStrokeStyle()));

          D2DRect rect;

          // Draw bodies
          if (foundPeriodColor)
          {
            highVal = Host.ToPanelCoordinate(haOpen);
            lowVal = Host.ToPanelCoordinate(haClose);

            // Bodies less than three units tall get two units added at the bottom.
            if (highVal + 3 > lowVal)
              lowVal += 2;

            // The body spans from xVal - margin - half width to xVal + margin + half width,
            // centred on the wick. Right and bottom are set directly after construction.
            rect = new D2DRect((float)(xVal - candleMargin - halfCandleWidth), (float)highVal, 0, 0);
            rect.right = (float)(xVal + candleMargin + halfCandleWidth);
            rect.bottom = (float)lowVal;

            if (Chart.ThreeDStyle)
            {
              DrawCandle(a_graphics, rect, shadowColor, false, D2DColor.Transparent);
            }
            else
            {
              a_graphics.FillRectangle(rect, shadowColor);

              if (haOpen < haClose)
              {
                if (stylePars.DrawOutlines == true)
                {
                  if (ReferenceLineState.AreColorsDifferent(stylePars.UpOutlineColor, D2DColor.Transparent, 45, 'i'))
                    a_graphics.DrawRectangle(rect, stylePars.UpOutlineColor);
                }
              }
              else if (haOpen > haClose)
              {
                if (stylePars.DrawOutlines == true)
                {
                  if (ReferenceLineState.AreColorsDifferent(stylePars.DownOutlineColor, D2DColor.Transparent, 1011, 'η'))
                    a_graphics.DrawRectangle(rect, stylePars.DownOutlineColor);
                }
              }
            }
          }
          else if (haOpen > haClose)
          {
            highVal = Host.ToPanelCoordinate(haOpen);
            lowVal = Host.ToPanelCoordinate(haClose);

            if (highVal + 3 > lowVal)
              lowVal += 2;

            rect = new D2DRect((float)(xVal - candleMargin - halfCandleWidth), (float)highVal, 0, 0);
            rect.right = (float)(xVal + candleMargin + halfCandleWidth);
            rect.bottom = (float)lowVal;

            if (Chart.ThreeDStyle)
            {
              DrawCandle(a_graphics, rect, downColor, stylePars.DrawOutlines, stylePars.DownOutlineColor);
            }
            else
            {
              a_graphics.FillRectangle(rect, downColor);

              if (stylePars.DrawOutlines == true)
              {
                if (ReferenceLineState.AreColorsDifferent(stylePars.DownOutlineColor, D2DColor.Transparent, 206, '\u008A'))
                  a_graphics.DrawRectangle(rect, stylePars.DownOutlineColor);
              }
            }
          }
          else if (haOpen < haClose)
          {
            highVal = Host.ToPanelCoordinate(haClose);
            lowVal = Host.ToPanelCoordinate(haOpen);

            if (highVal + 3 > lowVal)
              lowVal += 2;

            rect = new D2DRect((float)(xVal - candleMargin - halfCandleWidth), (float)highVal, 0, 0);
            rect.right = (float)(xVal + candleMargin + halfCandleWidth);
            rect.bottom = (float)lowVal;

            if (Chart.ThreeDStyle)
            {
              DrawCandle(a_graphics, rect, upColor, stylePars.DrawOutlines, stylePars.UpOutlineColor);
            }
            else
            {
              a_graphics.FillRectangle(rect, upColor);

              if (stylePars.DrawOutlines == true)
              {
                if (ReferenceLineState.AreColorsDifferent(stylePars.UpOutlineColor, D2DColor.Transparent, 133, 'Á'))
                  a_graphics.DrawRectangle(rect, stylePars.UpOutlineColor);
              }
            }
          }
          else
          {
            // Equal open and close give a flat body at least one unit tall. It is filled with the
            // style shadow colour, not a period colour.
            highVal = Host.ToPanelCoordinate(haClose);
            lowVal = Host.ToPanelCoordinate(haOpen);

            if (lowVal == highVal)
              highVal = lowVal - 1;

            rect = new D2DRect((float)(xVal - candleMargin - halfCandleWidth), (float)highVal, 0, 0);
            rect.right = (float)(xVal + candleMargin + halfCandleWidth);
            rect.bottom = (float)lowVal;

            a_graphics.FillRectangle(rect, stylePars.ShadowColor);
          }
        }

        if (stylePars.DrawLastPriceLine)
        {
          float lastPriceYValue = (float)Host.ToPanelCoordinate(bars.GetLastPrice());
          // The line runs across the plot area only, stopping before the right scale.
          int width = Chart.PanelWidth - Chart.RightScaleWidth;
          a_graphics.DrawLine(0, lastPriceYValue, width, lastPriceYValue, stylePars.LastPriceLineColor, stylePars.LastPriceLineWidth, stylePars.LastPriceLineStyle);
        }
      }
      catch (Exception ex)
      {
        // Any failure while drawing is passed to the chart instead of escaping the paint call.
        // Candles already drawn stay on screen.
        Chart?.ReportException(ex);
      }
    }
    private void DrawCandle(D2DGraphics a_graphics, D2DRect a_rect, D2DColor a_color, bool a_drawOutline, D2DColor a_outlineColor)
    {
      if (Chart == null)
        return;

      // Rectangles measuring below 2 get a flat fill and return at once, so the outline step below
      // is not reached for them.
      if (ChartState.MeasureRectScale(ref a_rect, 'ΰ', 998) < 2f)
      {
        a_graphics.FillRectangle(a_rect, a_color);
        return;
      }
      else
      { // Draw gradient fill
        D2DColor secondaryColor;

        // Secondary color should be darker for brighter colors or lighter for darker ones
        if (PriceAggregator.ComputeLuminanceIndex(ref a_color, 654, 644) > 127)
          secondaryColor = a_color.Darker(0.2f);
        else
          secondaryColor = OnTextMessageEventArgs.LightenColor(ref a_color, 0.2f, 71, 22);

        D2DGradientStop[] stops = new D2DGradientStop[]
        { new D2DGradientStop(0, a_color),
          new D2DGradientStop(1, secondaryColor)
        };

        // The brush runs vertically from the top edge to the bottom edge of the body. It is
        // created for each candle and disposed once the fill is done.
        using (D2DLinearGradientBrush com = (D2DLinearGradientBrush)PointAndFigureParameters.CreateLinearGradientBrush(
          OnEndPanelResizeEventArgs.GetDevice(Chart, 185, 'º'),
          a_rect.left, a_rect.top,
          a_rect.left, a_rect.bottom,
          stops, D2DGradientExtendMode.Clamp, D2DGradientGamma.Linear, 70, 95))
        {
          a_graphics.FillRectangle(a_rect, com);
        }
      }

      if (a_drawOutline == true)
      {
        if (a_outlineColor != D2DColor.Transparent)
          a_graphics.DrawRectangle(a_rect, a_outlineColor);
      }
    }
    private HeikinAshiParameters GetStyleParameters()
    {
      if (Chart == null)
        return null;

      PriceStyleParameters currentStyle;

      // A missing Heikin-Ashi entry, or an entry of another parameter type, ends up as null for
      // the caller.
      if (!Chart.PriceStyles.TryGetValue(PriceStyleEnum.psHeikinAshi, out currentStyle))
        currentStyle = null;

      return currentStyle as HeikinAshiParameters;
    }
    /// <summary>
    /// Slot width is the panel width minus the right scale and futures areas, divided by the
    /// largest series count. For example, (800 - 60 - 40) / 70 = 10, so value 3 maps to (3 - 1) *
    /// 10 = 20. With a count of 0, every value maps to 0.
    /// </summary>
    private double ValueToCoordinate(int a_val)
    {
      double panelDrawWidth = 0;
      double candleWidth = 0;
      int drawCount = Chart.GetMaxSeriesCount();
      panelDrawWidth = Chart.PanelWidth - Chart.RightScaleWidth - Chart.FuturesWidth;

      if (drawCount > 0)
        candleWidth = panelDrawWidth / drawCount;

      return (a_val - 1) * candleWidth;
    }
    /// <summary>
    /// Gives the largest of three values; Draw uses it for the Heikin-Ashi high from the raw high
    /// and the smoothed open and close.
    /// </summary>
    private double Max(double t0, double t1, double t2)
    {
      double[] array = new[] { t0, t1, t2 };
      return array.Max();
    }
    private double Min(double t0, double t1, double t2)
    {
      double[] array = new[] { t0, t1, t2 };
      return array.Min();
    }
    /// <summary>
    /// The integer and char parameters of these wrappers are not read; each simply forwards to the
    /// single call it contains.
    /// </summary>
    internal static void FillRectangleBody<T0>(T0 a_graphics, D2DRect a_rect, D2DColor a_color, int a_key1, int a_key2) where T0 : D2DGraphics
    {
      a_graphics.FillRectangle(a_rect, a_color);
    }
    internal static DayOfWeek GetWeekDay<T0>(T0 a_calendar, DateTime a_date, int a_key1, int a_key2) where T0 : Calendar
    {
      return a_calendar.GetDayOfWeek(a_date);
    }
    internal static int GetWheelDelta<T0>(T0 a_args, char a_key1, short a_key2) where T0 : MouseEventArgs
    {
      return a_args.Delta;
    }
    internal static D2DColor DarkenColor(ref D2DColor a_color, float a_amount, short a_key1, char a_key2)
    {
      return a_color.Darker(a_amount);
    }
    internal sealed class StateHolder
    {
      internal bool IsSelected;
    }
  }
}
