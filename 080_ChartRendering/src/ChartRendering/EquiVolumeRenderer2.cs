/*
 * Draws an equivolume chart with Direct2D: each visible bar becomes a rectangle that spans its
 * high to its low, and its width is its share of the visible volume. Calc runs a first pass that
 * sums volume ratios into total. When FitToWidth is set, an optional pass records each bar's right
 * edge in Chart.BarPositions and asks the owning panel to draw price bars. A final pass fills and
 * outlines each rectangle and records its center. HistogramSourceToDouble supplies the smoothed
 * volume from a per-bar cache, which Attach clears whenever the owner changes.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

#endregion

namespace ChartRendering
{
  #region Class EquiVolumeRenderer2

  /// <summary>
  /// Holds no drawing state between calls except the smoothed-volume cache; Chart and Owner come
  /// from Attach and must be set before Draw does anything.
  /// </summary>
  internal sealed class EquiVolumeRenderer2 : ChartElement
  {
    #region Class members

    /// <summary>
    /// Smoothed volume per bar index, built in order from bar 0 so that entry i depends on entry
    /// i-1; it is only valid for the owner it was built for.
    /// </summary>
    private readonly List<double> doubleHistogram = new List<double>();
    #endregion

    #region IIndicator Members

    /// <summary>
    /// Every draw goes through Calc; the flat argument has no effect here.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override void Draw(D2DGraphics g, bool flat = false)
    {
      Calc(g);
    }

    /// <summary>
    /// Chart is always replaced, but the cache is cleared only when a different owner arrives, so
    /// re-attaching the same owner keeps the smoothed values.
    /// </summary>
    public override void Attach(StockChartControl control, DrawingObject2 owner)
    {
      Chart = control;
      if (Owner != owner)
      {
        Owner = owner;
        doubleHistogram.Clear();
      }
    }
    #endregion

    #region Class implementation

    /// <summary>
    /// Any exception thrown while drawing is caught at the end and passed to Chart.ShowException
    /// instead of escaping Draw.
    /// </summary>
    private void Calc(D2DGraphics g)
    {
      try
      {
        ChartPanelRenderer panel = Owner as ChartPanelRenderer;
        if (panel == null)
          return;

        if (panel.PrimarySeries() == null)
          return;

        // An empty series, a missing primary series, an owner that is not a ChartPanelRenderer, or
        // a null Chart each make the method return without drawing.
        int barCount = LineSegment.GetBarCount<BarSerieInterface>(panel.PrimarySeries(), 'Ȋ', 'ə');
        if (barCount < 1)
          return;

        if (Chart == null)
          return;

        // Falls back to default parameters when none are stored for the equivolume style, so the
        // colors and flags below are never read from null.
        EquiVolumeParameters equiVolumeParameters = GetParameters();
        if (equiVolumeParameters == null)
          equiVolumeParameters = new EquiVolumeParameters();

        // Horizontal space shared by all visible bars, excluding the Y axis and the right margin.
        int width = Chart.PanelWidth - Chart.AxisYWidth - Chart.RightMargin;

        double left = 0d, right = 0d, bottom = 0d, top = 0d;
        int direction = 0;
        int upDirection = 1, downDirection = 2;
        double smoothed = 0d, position = 0d, increment = 0d, total = 0d;
        int previousRight = 0;
        D2DRect rect = default(D2DRect), outlineRect = default(D2DRect);
        D2DColor upColor = equiVolumeParameters.UpColor;
        D2DColor downColor = equiVolumeParameters.DownColor;
        // Per-bar custom colors are honoured only when the chart's color scheme differs from the
        // text compared here.
        bool useBarColors = !OnExceptionEventArgs.AreEqual<string, string>(Chart.ColorScheme,
          OnItemMouseEventArgs.GetText(4, 13, 174896967), 432, 406);

        if (Chart.StartPos < 0)
          Chart.StartPos = 0;

        // BarPositions is rebuilt on every draw. The fit-to-width pass replaces the entries of the
        // first pass; the drawing pass adds only indices not yet recorded.
        Chart.BarPositions.Clear();

        // endIndex is the exclusive end of the loops, derived from EndPos + 1 and barCount.
        int endIndex = VolumeOverlayController.ClampIndex(Chart.EndPos + 1, barCount, 'ē', 265);

        DateTime date = default(DateTime);
        double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
        int n;
        for (n = Chart.StartPos; n < endIndex; n++)
        {
          PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(panel.PrimarySeries(), n,
            ref date, ref open, ref high, ref low, ref close, ref volume, 'ʃ', 674);

          // Bars with any zero price or zero volume add nothing to total and get no position.
          if (DateConversionExtensions.IsZero(open) || DateConversionExtensions.IsZero(high) ||
              DateConversionExtensions.IsZero(low) || DateConversionExtensions.IsZero(close) ||
              DateConversionExtensions.IsZero(volume))
            continue;

          // smoothed is the same last-bar value for every n, so position is this bar's volume
          // ratio and total ends as the sum of visible volumes divided by smoothed.
          smoothed = HistogramSourceToDouble(n, panel.PrimarySeries());
          position = volume / smoothed;
          total += position;

          // Without FitToWidth, this pass only accumulates total; the positions added below are
          // cleared again before use.
          if (!Chart.FitToWidth)
            continue;

          // Width share: with width 600 and visible volumes 100, 200 and 300, total is
          // 600/smoothed, so the increments are 100, 200 and 300 and the cumulative right edges
          // are 100, 300 and 600.
          increment = volume / smoothed;
          increment /= total;
          increment = width * increment;
          position += increment;

          if (!Chart.BarPositions.ContainsKey(n))
            Chart.BarPositions.Add(n, position);
        }

        if (Chart.FitToWidth)
        {
          position = 0d;
          // Discards the first pass's entries, because total was incomplete when they were
          // computed.
          Chart.BarPositions.Clear();
          DateTime date2 = default(DateTime);
          double open2 = 0d, high2 = 0d, low2 = 0d, close2 = 0d, volume2 = 0d;
          for (n = Chart.StartPos; n < endIndex; n++)
          {
            PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(panel.PrimarySeries(), n,
              ref date2, ref open2, ref high2, ref low2, ref close2, ref volume2, 'ɬ', 589);

            if (DateConversionExtensions.IsZero(open2) || DateConversionExtensions.IsZero(high2) ||
                DateConversionExtensions.IsZero(low2) || DateConversionExtensions.IsZero(close2) ||
                DateConversionExtensions.IsZero(volume2))
              continue;

            // Reuses smoothed from the first pass; position restarts at 0 above.
            increment = volume2 / smoothed;
            increment /= total;
            increment = width * increment;
            position += increment;

            if (!Chart.BarPositions.ContainsKey(n))
              Chart.BarPositions.Add(n, position);
          }

          // Price bars are drawn by the owner only in fit-to-width mode, after BarPositions holds
          // this pass's right edges.
          ChartPanelRenderer renderer = Owner as ChartPanelRenderer;
          if (renderer != null)
            renderer.DrawPriceBars(g);
        }

        position = 0d;
        previousRight = 0;
        double previousClose = 0d;

        DateTime date3 = default(DateTime);
        double open3 = 0d, high3 = 0d, low3 = 0d, close3 = 0d, volume3 = 0d;
        // Seeds previousClose from the bar just before the visible range, so the first visible
        // bar's direction compares against its real predecessor.
        if (Chart.StartPos > 0 && Chart.StartPos <= barCount)
        {
          PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(panel.PrimarySeries(), Chart.StartPos - 1,
            ref date3, ref open3, ref high3, ref low3, ref close3, ref volume3, 'ɤ', 581);
          previousClose = close3;
        }
        for (n = Chart.StartPos; n < endIndex; n++)
        {
          PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(panel.PrimarySeries(), n,
            ref date3, ref open3, ref high3, ref low3, ref close3, ref volume3, 'ɤ', 581);

          if (DateConversionExtensions.IsZero(open3) || DateConversionExtensions.IsZero(high3) ||
              DateConversionExtensions.IsZero(low3) || DateConversionExtensions.IsZero(close3) ||
              DateConversionExtensions.IsZero(volume3))
          {
            // A skipped bar still passes its close on, so the next bar's direction compares
            // against it.
            previousClose = close3;
            continue;
          }

          D2DColor barColor = D2DColor.Transparent;
          // A custom color applies only if BarColors has an entry for this index, the entry is not
          // transparent and useBarColors is set; the single & evaluates both tests.
          D2DColor customColor = Chart.BarColors.Count > n ? Chart.BarColors[n] : D2DColor.Transparent;
          if (PointAndFigureRenderer.IsColorDifferent(customColor, D2DColor.Transparent, 530, 587) & useBarColors)
          {
            barColor = customColor;
            // A custom color stored with zero alpha would draw invisibly, so its alpha is raised
            // to fully opaque.
            if (barColor.a < float.Epsilon)
              barColor.a = 1f;
          }

          smoothed = HistogramSourceToDouble(n, panel.PrimarySeries());
          increment = volume3 / smoothed;
          increment /= total;
          increment = width * increment;
          position += increment;

          // Each bar starts at the previous bar's rounded right edge and ends at the unrounded
          // running position, so the widths follow the same volume shares as above.
          left = previousRight;
          right = position;
          top = Owner.ConvertCoordinate(high3);
          bottom = Owner.ConvertCoordinate(low3);

          // When high and low map to the same y, the rectangle would have no height; it becomes 2
          // px tall above the low and is inset 2 px on each side.
          if (FibonacciRetracementTool.AbsoluteValue(bottom - top, 770, '́') < double.Epsilon)
          {
            top = bottom - 2d;
            left += 2d;
            right -= 2d;
          }

          // Keeps every rectangle at least 1 px wide; for example, a 3 px bar inset by 2 px on
          // each side would have a negative width, so it is reset to left + 1.
          if (left >= right)
            right = left + 1d;

          rect = new D2DRect((float)left, (float)top, (float)(right - left), (float)(bottom - top));
          outlineRect = rect;

          // The center is recorded only when the index is absent, so in fit-to-width mode the
          // right edges from the earlier pass are kept.
          int center = (int)Rounding.Round((left + right) * 0.5, 260, 326);
          if (!Chart.BarPositions.ContainsKey(n))
            Chart.BarPositions.Add(n, center);

          // Bar 0 has no predecessor, so it compares its close with its own open; every later bar
          // compares its close with previousClose. An equal close counts as down.
          if (n == 0)
            direction = close3 > open3 ? upDirection : downDirection;
          else if (n - 1 >= barCount)
            direction = downDirection;
          else
            direction = close3 > previousClose ? upDirection : downDirection;

          if (Chart.ThreeDStyle)
          {
            D2DColor outlineColor, startColor, endColor;
            if (PointAndFigureRenderer.IsColorDifferent(barColor, D2DColor.Transparent, 552, 625))
            {
              outlineColor = barColor;
              startColor = barColor;
              // With a custom color, the gradient runs from that color at the top to the up or
              // down color at the bottom; otherwise it is a single solid color.
              endColor = direction == upDirection ? upColor : downColor;
            }
            else if (direction == upDirection)
            {
              outlineColor = equiVolumeParameters.UpColor;
              startColor = upColor;
              endColor = upColor;
            }
            else
            {
              outlineColor = equiVolumeParameters.DownColor;
              startColor = downColor;
              endColor = downColor;
            }

            D2DGradientStop[] stops =
            {
              new D2DGradientStop(0f, startColor),
              new D2DGradientStop(1f, endColor)
            };

            // The brush's gradient spans the rectangle vertically from top to bottom and is
            // disposed right after the fill.
            using (D2DLinearGradientBrush brush = (D2DLinearGradientBrush)CustomCursors.CreateGradientBrush<D2DDevice>(
                     OnExceptionEventArgs.GetDevice<D2DControl>(Chart, '̐', '͠'),
                     0f, rect.top, 0f, rect.bottom, stops,
                     D2DGradientExtendMode.Clamp, D2DGradientGamma.Gamma_2_2, 'Û', 250))
            {
              OnChangeTooltipArgs.FillWithBrush<D2DBrush, D2DGraphics>(g, rect, brush, 873, '̂');
            }

            SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(g, outlineRect, outlineColor, 1f,
              D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
              D2DLineJoinStyle.Miter, null, 99, 74);
          }
          else
          {
            if (PointAndFigureRenderer.IsColorDifferent(barColor, D2DColor.Transparent, 644, 733))
            {
              VolumeByPriceParameters.BarColoringEnumExtensions.FillRectangle<D2DGraphics>(g, rect, barColor, 'æ', 145);
              // Custom-colored flat bars take their outline from the owner's line color rather
              // than from the up or down settings.
              SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(g, outlineRect, Owner.GetLineColor(), 1f,
                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                D2DLineJoinStyle.Miter, null, 311, 286);
            }
            else if (direction == upDirection)
            {
              VolumeByPriceParameters.BarColoringEnumExtensions.FillRectangle<D2DGraphics>(g, rect, upColor, 'Ģ', 341);
              // The dedicated outline color is used only when outlines are enabled and that color
              // is not transparent; otherwise the outline repeats the fill color.
              if (equiVolumeParameters.DrawOutlines &&
                  PointAndFigureRenderer.IsColorDifferent(equiVolumeParameters.UpOutlineColor, D2DColor.Transparent, 252, 165))
              {
                SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(g, outlineRect, equiVolumeParameters.UpOutlineColor, 1f,
                  D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                  D2DLineJoinStyle.Miter, null, 689, 664);
              }
              else
              {
                SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(g, outlineRect, upColor, 1f,
                  D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                  D2DLineJoinStyle.Miter, null, 990, 1015);
              }
            }
            else
            {
              VolumeByPriceParameters.BarColoringEnumExtensions.FillRectangle<D2DGraphics>(g, rect, downColor, 'Ŵ', 259);
              if (equiVolumeParameters.DrawOutlines &&
                  PointAndFigureRenderer.IsColorDifferent(equiVolumeParameters.DownOutlineColor, D2DColor.Transparent, 256, 345))
              {
                SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(g, outlineRect, equiVolumeParameters.DownOutlineColor, 1f,
                  D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                  D2DLineJoinStyle.Miter, null, 618, 579);
              }
              else
              {
                g.DrawRectangle(outlineRect, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat,
                  D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
              }
            }
          }

          // Rounding only the stored edge, not position itself, keeps rounding errors from
          // accumulating across bars.
          previousRight = (int)Math.Round(position);
          previousClose = close3;
        }

        if (equiVolumeParameters.DrawLastPriceLine)
        {
          float y1 = (float)Owner.ConvertCoordinate(((BarSerieInterface)panel.PrimarySeries()).GetLastPrice());
          // The last-price line spans the panel up to the Y axis, ignoring the right margin used
          // for the bars.
          width = Chart.PanelWidth - Chart.AxisYWidth;
          g.DrawLine(0f, y1, (float)width, y1,
            equiVolumeParameters.LastPriceLineColor,
            equiVolumeParameters.LastPriceLineWidth,
            equiVolumeParameters.LastPriceLineStyle,
            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
            D2DLineJoinStyle.Miter, null);
        }
      }
      catch (Exception ex)
      {
        Chart?.ShowException(ex);
      }
    }

    /// <summary>
    /// Returns null when there is no chart, no stored equivolume entry, or an entry of another
    /// type; Calc then substitutes defaults.
    /// </summary>
    private EquiVolumeParameters GetParameters()
    {
      PriceStyleParameters priceStyle;

      if (Chart == null)
        return null;

      if (!Chart.PriceStyleCellsStorage.TryGetValue(PriceStyleEnum.psEquiVolume, out priceStyle))
        priceStyle = null;

      return priceStyle as EquiVolumeParameters;
    }

    ///<summary>
    /// Returns the smoothed volume of the last bar, extending the cached values up to the series length
    ///</summary>
    /// <param name="index">Bar index being processed</param>
    /// <param name="series">Series holding the bars</param>
    /// <returns>Smoothed volume, 0 if there is no series</returns>
    private double HistogramSourceToDouble(int index, BarSerie series)
    {
      if (series == null)
        return 0;

      int barCount = LineSegment.GetBarCount<BarSerieInterface>(series, '̆', '͕');

      // For the first bar of an empty cache, negative infinity is the previous value passed to
      // Smooth.
      double doubleValue = double.NegativeInfinity;

      if (doubleHistogram.Count > 0)
        doubleValue = doubleHistogram[doubleHistogram.Count - 1];

      // When the cache is full, the last bar is re-smoothed on each call so that a live, changing
      // bar updates. The previous value fed in is its predecessor's cached value, so repeated
      // calls give the same result.
      if (doubleHistogram.Count == barCount)
      {
        doubleValue = barCount > 1 ? doubleHistogram[barCount - 2] : double.NegativeInfinity;
        DateTime lastDate = default(DateTime);
        double lastOpen = 0d, lastHigh = 0d, lastLow = 0d, lastClose = 0d, lastVolume = 0d;
        PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(series, barCount - 1,
          ref lastDate, ref lastOpen, ref lastHigh, ref lastLow, ref lastClose, ref lastVolume, 'ˡ', 704);
        doubleValue = HeikinAshiParameters.Smooth(doubleValue, lastVolume, 643, 738);
        doubleHistogram[barCount - 1] = doubleValue;
      }

      // Fills in each missing bar in index order, feeding every bar's smoothed value into the
      // next; with 3 cached entries and 5 bars, indexes 3 and 4 are appended. If the cache holds
      // more entries than the series has bars, neither step runs and the last cached value is
      // returned.
      while (doubleHistogram.Count < barCount)
      {
        int barIndex = doubleHistogram.Count;
        DateTime date = default(DateTime);
        double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
        PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(series, barIndex,
          ref date, ref open, ref high, ref low, ref close, ref volume, 'ú', 219);

        doubleValue = HeikinAshiParameters.Smooth(doubleValue, volume, 368, 273);
        doubleHistogram.Add(doubleValue);
      }

      // The result is always the value for the last cached bar; the index argument does not select
      // an entry.
      return doubleValue;
    }

    internal static void ResizeControl<T0>(T0 control, Size size, short key1, char key2) where T0 : Control
    {
      control.Size = size;
    }

    /// <summary>
    /// Casts text to string before indexing, so a non-string argument yields null and a
    /// NullReferenceException, and an index outside the string throws IndexOutOfRangeException.
    /// </summary>
    internal static char CharAt<T0>(T0 text, int index, int key1, char fallback) where T0 : class
    {
      return (text as string)[index];
    }

    #endregion
  }

  #endregion
}
