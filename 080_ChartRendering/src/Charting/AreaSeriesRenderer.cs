/*
 * Lays out and paints a legend strip for a chart panel's indicators with Direct2D, then answers
 * mouse hit tests and key presses against what was last painted. Draw walks the store's indicators
 * in SortOrder, AverageTrueRangeIndicator entries first and ChartIndicator entries second, and
 * builds one PlotItem per entry. AddPlotItem measures each title, LayoutItem places items left to
 * right and wraps to a new row past plotWidth, and LayoutLabels appends value cells when an item
 * has them. Draw stores the finished list in mLastCells; HitTest and HandleKey only read that
 * list, so both return false until Draw has run once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
  internal sealed class AreaSeriesRenderer
  {
    /// <summary>
    /// Source of the chart, its indicators and the vertical origin (LowerBound plus Offset) that
    /// the legend is laid out from.
    /// </summary>
    private readonly ChartObjectStore MyChart;
    private OpenPositionSettingsExtensions.FloatHolder Item;
    /// <summary>
    /// Holds the items built by the most recent Draw so that HitTest and HandleKey can use their
    /// bounds; it stays null until the first Draw.
    /// </summary>
    private readonly ThreadSafeObject<List<AreaSeriesRenderer.PlotItem>> mLastCells = new ThreadSafeObject<List<AreaSeriesRenderer.PlotItem>>(null);

    public AreaSeriesRenderer(ChartObjectStore store) => this.MyChart = store;

    /// <summary>
    /// Height the legend used in the last Draw, measured from the store's LowerBound plus Offset
    /// down to the lowest item bottom.
    /// </summary>
    public float Offset
    {
      get => this.Item.Value;
      private set => this.Item.Value = value;
    }

    public void Draw(D2DGraphics graphics)
    {
      if (graphics == null || this.MyChart?.Chart == null)
        return;
      // The two gradient luminances are averaged with integer division, for example (200 + 100) /
      // 2 = 150. The result picks the legend colour-box colours in AddPlotItem: above 127 gives
      // Green and Red, otherwise PaleGreen and Coral.
      D2DColor color = this.MyChart.Chart.BackGradientBottom;
      int bottomLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref color, 964, 'ΰ');
      color = this.MyChart.Chart.BackGradientTop;
      int topLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref color, 608, 'Ȕ');
      int backgroundLuminance = (bottomLuminance + topLuminance) / 2;
      // Layout cursor shared with AddPlotItem by ref; it starts one unit in from the left and one
      // below the store's origin, and each item advances it.
      float x = 1f;
      float y = (float) (this.MyChart.LowerBound + this.MyChart.Offset + 1.0);
      List<AreaSeriesRenderer.PlotItem> items = new List<AreaSeriesRenderer.PlotItem>();
      // Two passes keep every AverageTrueRangeIndicator ahead of the plain indicators, each group
      // in SortOrder; entries of any other type get no legend item.
      foreach (KeyValuePair<string, ChartIndicator2> pair in this.MyChart.Indicators2.OrderBy<KeyValuePair<string, ChartIndicator2>, int>(p => p.Value.SortOrder))
      {
        if (pair.Value is AverageTrueRangeIndicator)
          this.AddPlotItem(graphics, pair.Value, items, ref x, ref y, backgroundLuminance);
      }
      foreach (KeyValuePair<string, ChartIndicator2> pair in this.MyChart.Indicators2.OrderBy<KeyValuePair<string, ChartIndicator2>, int>(p => p.Value.SortOrder))
      {
        if (pair.Value is ChartIndicator)
          this.AddPlotItem(graphics, pair.Value, items, ref x, ref y, backgroundLuminance);
      }
      // Gives every item the tallest item's height so that rows line up, because items laid out
      // after the last wrap were not aligned inside LayoutItem.
      AreaSeriesRenderer.AlignRowHeights(items);
      float bottom = 0.0f;
      foreach (AreaSeriesRenderer.PlotItem item in items)
      {
        if (item == null)
          continue;
        D2DColor selectionColor;
        // Paints the item background in the selection colour and returns black or white text,
        // whichever suits that background.
        D2DColor textColor = this.FillSelection(graphics, item.ItemBounds, out selectionColor);
        bool antialias = graphics.Antialias;
        // Antialiasing is turned off only for the 1-pixel border so it stays crisp, and the
        // caller's setting is restored straight after.
        graphics.Antialias = false;
        AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, item.ItemBounds, textColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 42, 101);
        graphics.Antialias = antialias;
        AreaSeriesRenderer.DrawColorBox(graphics, item.BarBounds, item.Colors, textColor, item.Series?.IsEnabled ?? false);
        D2DWinFormExtensions.DrawText(graphics, item.Title, textColor, this.MyChart.Chart.Font, item.LegendBounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, this.MyChart.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.MyChart.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        // Label cells exist only for items that AddPlotItem gave both labels.
        if (item.BottomLabel != null && item.TopLabel != null)
          this.DrawLabels(graphics, item, textColor, selectionColor);
        bottom = Math.Max(bottom, item.ItemBounds.bottom);
      }
      // Converts the lowest bottom into a height; for example, LowerBound 100 and Offset 0 with a
      // lowest bottom of 121 gives Offset 21.
      bottom -= (float) (this.MyChart.LowerBound + this.MyChart.Offset);
      this.Offset = bottom;
      // Published only after all items are painted, so hit tests see a complete list.
      this.mLastCells.Value = items;
    }

    /// <summary>
    /// Returns true when the point lies in any item drawn last time. It switches the cursor to an
    /// open hand, but only while the default cursor is showing, so other cursor modes are left
    /// alone.
    /// </summary>
    public bool HitTest(D2DPoint point)
    {
      if (this.MyChart?.Chart?.cursorManager == null)
        return false;
      List<AreaSeriesRenderer.PlotItem> items = this.mLastCells.Value;
      if (items == null)
        return false;
      foreach (AreaSeriesRenderer.PlotItem item in items)
      {
        if (item != null && KagiParameters.RectContainsPoint(ref item.ItemBounds, point, 837, 778))
        {
          if (this.MyChart.Chart.cursorManager.GetCurrentCursor() == MouseCursorEnum.MOUSE_DEFAULT)
            this.MyChart.Chart.cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_OPEN_HAND);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Acts on the first item under the point. Key tests compare for exact equality, so a key value
    /// combining a modifier with another key matches none of the branches.
    /// </summary>
    public bool HandleKey(Keys keys, D2DPoint point)
    {
      if (this.MyChart?.Chart == null)
        return false;
      List<AreaSeriesRenderer.PlotItem> items = this.mLastCells.Value;
      if (items == null)
        return false;
      foreach (AreaSeriesRenderer.PlotItem item in items)
      {
        if (item == null || !KagiParameters.RectContainsPoint(ref item.ItemBounds, point, 294, 361))
          continue;
        // Menus open at the item's left edge, one unit below its bottom.
        int left = (int) OhlcSeriesPainter.RoundValue(item.ItemBounds.left, 'ű', 294);
        int top = (int) OhlcSeriesPainter.RoundValue((double) (item.ItemBounds.bottom + 1f), 'Υ', 1010);
        AverageTrueRangeIndicator priceSeries = item.Series as AverageTrueRangeIndicator;
        if (priceSeries != null)
        {
          // Shift re-applies the chart's current price style; any other key opens the series menu.
          if (keys == Keys.Shift || keys == Keys.ShiftKey || keys == Keys.LShiftKey || keys == Keys.RShiftKey)
            this.MyChart.Chart.ChangePriceStyle(this.MyChart.Chart.priceStyle, false);
          else
            this.MyChart.Chart.ShowSeriesMenu(this.MyChart, priceSeries, left, top);
          return true;
        }
        ChartIndicator indicator = item.Series as ChartIndicator;
        // An item whose series is neither handled type ends the search with false, even if later
        // items also contain the point.
        if (indicator == null)
          return false;
        if (keys == Keys.Control || keys == Keys.ControlKey || keys == Keys.LControlKey || keys == Keys.RControlKey)
        {
          // Removal is queued on pendingActions, so it runs when the chart drains that queue
          // rather than inside this call.
          this.MyChart.Chart.pendingActions.Enqueue(new Action(() => this.MyChart.Chart.RemoveSeries(indicator.Name)));
          return true;
        }
        if (keys == Keys.Shift || keys == Keys.ShiftKey || keys == Keys.LShiftKey || keys == Keys.RShiftKey)
        {
          this.MyChart.Chart.RaiseIndicatorPropertiesClicked(indicator.Name);
          return true;
        }
        // With an AverageTrueRangeIndicator present, a plain indicator gets the panel menu;
        // otherwise it gets the series menu.
        bool hasPriceSeries = false;
        foreach (KeyValuePair<string, ChartIndicator2> pair in this.MyChart.Indicators2)
        {
          if (pair.Value is AverageTrueRangeIndicator)
          {
            hasPriceSeries = true;
            break;
          }
        }
        if (hasPriceSeries)
          this.MyChart.Chart.ShowPanelMenu(this.MyChart, indicator, left, top);
        else
          this.MyChart.Chart.ShowSeriesMenu(this.MyChart, indicator, left, top);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Builds one PlotItem for the series, fills its title, optional label values and colour-box
    /// colours, lays it out at the shared x/y cursor and appends it. The append comes after layout,
    /// so the wrap check only counts items placed earlier.
    /// </summary>
    private void AddPlotItem(
      D2DGraphics graphics,
      ChartIndicator2 series,
      List<AreaSeriesRenderer.PlotItem> rows,
      ref float x,
      ref float y,
      int backgroundLuminance)
    {
      bool longNames = this.MyChart?.Chart?.ShowIndicatorsLongNames ?? false;
      AreaSeriesRenderer.PlotItem item = new AreaSeriesRenderer.PlotItem()
      {
        Series = series
      };
      AverageTrueRangeIndicator priceSeries = series as AverageTrueRangeIndicator;
      if (priceSeries != null)
      {
        // The title falls back to localized style text when no chart is reachable, and is then
        // wrapped in a resolved format string together with the price label.
        item.Title = this.MyChart?.Chart?.PriceStyle.AsText() ?? LocalizedStrings.GetStyleText();
        item.Title = string.Format(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof (TradesAndVolumesDisplayItemExtensions), 7, 1772198484), TooltipTexts.GetPriceLabel(), item.Title);
        // Both labels are created together and only for a loaded series with a non-null
        // GetFillColor result; LayoutLabels and DrawLabels rely on them being both set or both
        // null.
        if (priceSeries.GetIsLoaded() && priceSeries.GetFillColor() != null)
        {
          SymbolSelection symbol = priceSeries.GetFillColor();
          item.BottomLabel = new AreaSeriesRenderer.LabelLayout()
          {
            Caption = AreaSeriesRenderer.PlotItem.DefaultTitle,
            Value = priceSeries.GetTickSize(),
            ValueText = symbol == null ? null : SpeedLinesTool.FormatProfitLoss<SymbolSelection>(symbol, (double) priceSeries.GetTickSize(), ')', 17)
          };
          symbol = priceSeries.GetFillColor();
          item.TopLabel = new AreaSeriesRenderer.LabelLayout()
          {
            Caption = AreaSeriesRenderer.PlotItem.DefaultSubtitle,
            Value = priceSeries.GetQuantity(),
            ValueText = symbol == null ? null : SpeedLinesTool.FormatProfitLoss<SymbolSelection>(symbol, (double) priceSeries.GetQuantity(), 'ͯ', 855)
          };
        }
        D2DColor upColor = backgroundLuminance > 127 ? D2DColor.Green : D2DColor.PaleGreen;
        D2DColor downColor = backgroundLuminance > 127 ? D2DColor.Red : D2DColor.Coral;
        item.Colors.Add(upColor);
        item.Colors.Add(downColor);
      }
      else
      {
        ChartIndicator indicator = series as ChartIndicator;
        if (indicator != null)
        {
          item.Title = longNames ? indicator.BuildFullDescription() : indicator.BuildDescription();
          // Colours follow the sub-series Index order; null sub-series sort as 0 and add no
          // colour.
          foreach (KeyValuePair<string, ChartSeries> pair in indicator.GetSeries().OrderBy<KeyValuePair<string, ChartSeries>, int>(s => s.Value == null ? 0 : s.Value.Index))
          {
            if (pair.Value != null)
              item.Colors.Add(pair.Value.Color);
          }
        }
      }
      // The measured title size drives every rectangle in LayoutItem.
      D2DSize size = this.MyChart.Chart.MeasureText(graphics, item.Title, this.MyChart.Chart.Font);
      this.LayoutItem(graphics, item, ref x, ref y, size, rows);
      rows.Add(item);
    }

    /// <summary>
    /// Places the item at the cursor and moves x to its right edge. For text 50×12 at x=1, y=101:
    /// the bar is 8×8 at (5,105), the legend starts at 15 and is 54×16, and the item spans 1 to 69.
    /// </summary>
    private void LayoutItem(
      D2DGraphics graphics,
      AreaSeriesRenderer.PlotItem item,
      ref float x,
      ref float y,
      D2DSize size,
      List<AreaSeriesRenderer.PlotItem> rows)
    {
      if (item == null)
        return;
      float height = size.height;
      item.BarBounds = new D2DRect(x + 4f, y + 4f, height - 4f, height - 4f);
      item.LegendBounds = new D2DRect(item.BarBounds.right + 2f, y, size.width + 4f, height + 4f);
      item.ItemBounds = new D2DRect(x, y, item.LegendBounds.right - x, item.LegendBounds.Height);
      this.LayoutLabels(graphics, item);
      // The first item never wraps, even when it is wider than plotWidth. Any later overflowing
      // item moves to x 0 on a new row that starts below the tallest item placed so far.
      if (item.ItemBounds.right > this.MyChart.Chart.plotWidth && rows.Count > 0)
      {
        // Equalizes the heights of every item placed so far, not just the current row, and uses
        // the shared height as the row step.
        float rowHeight = AreaSeriesRenderer.AlignRowHeights(rows);
        x = 0.0f;
        y += rowHeight;
        item.BarBounds = new D2DRect(x + 4f, y + 4f, size.height - 4f, height - 4f);
        item.LegendBounds = new D2DRect(item.BarBounds.right + 2f, y, size.width + 4f, height + 4f);
        item.ItemBounds = new D2DRect(x, y, item.LegendBounds.right - x, item.LegendBounds.Height);
        this.LayoutLabels(graphics, item);
      }
      // The next item starts where this one ends, with no gap.
      x = item.ItemBounds.right;
    }

    /// <summary>
    /// Appends four cells to the right of the legend (caption and value for the bottom label, then
    /// for the top label), starting 8 units after the item. It then grows the item's height to the
    /// tallest measured text and moves its right edge 4 units past the last cell.
    /// </summary>
    private void LayoutLabels(D2DGraphics graphics, AreaSeriesRenderer.PlotItem item)
    {
      if (graphics == null || item == null)
        return;
      // Starts from the title text height, because LayoutItem made the legend 4 taller than the
      // text.
      float height = item.LegendBounds.Height - 4f;
      if (item.BottomLabel == null || item.TopLabel == null)
        return;
      item.BottomLabel.TextSize = this.MyChart.Chart.MeasureText(graphics, item.BottomLabel.Caption, this.MyChart.Chart.Font);
      item.BottomLabel.ValueSize = this.MyChart.Chart.MeasureText(graphics, item.BottomLabel.ValueText, this.MyChart.Chart.Font);
      item.TopLabel.TextSize = this.MyChart.Chart.MeasureText(graphics, item.TopLabel.Caption, this.MyChart.Chart.Font);
      item.TopLabel.ValueSize = this.MyChart.Chart.MeasureText(graphics, item.TopLabel.ValueText, this.MyChart.Chart.Font);
      height = Math.Max(height, item.BottomLabel.TextSize.height);
      height = Math.Max(height, item.BottomLabel.ValueSize.height);
      height = Math.Max(height, item.TopLabel.TextSize.height);
      height = Math.Max(height, item.TopLabel.ValueSize.height);
      item.BottomLabel.Bounds = new D2DRect(item.ItemBounds.right + 8f, item.ItemBounds.top, item.BottomLabel.TextSize.width, height + 4f);
      item.BottomLabel.ValueBounds = new D2DRect(item.BottomLabel.Bounds.right, item.ItemBounds.top, item.BottomLabel.ValueSize.width, height + 4f);
      item.TopLabel.Bounds = new D2DRect(item.BottomLabel.ValueBounds.right, item.ItemBounds.top, item.TopLabel.TextSize.width, height + 4f);
      item.TopLabel.ValueBounds = new D2DRect(item.TopLabel.Bounds.right, item.ItemBounds.top, item.TopLabel.ValueSize.width, height + 4f);
      item.BarBounds.Height = height - 4f;
      item.LegendBounds.Height = height + 4f;
      item.ItemBounds.Height = height + 4f;
      item.ItemBounds.right = item.TopLabel.ValueBounds.right + 4f;
    }

    /// <summary>
    /// Returns the tallest item height among non-null items, or negative infinity when the list is
    /// null or holds only nulls.
    /// </summary>
    private static float AlignRowHeights(List<AreaSeriesRenderer.PlotItem> rows)
    {
      float maxHeight = float.NegativeInfinity;
      if (rows == null)
        return maxHeight;
      foreach (AreaSeriesRenderer.PlotItem item in rows)
      {
        if (item != null)
          maxHeight = Math.Max(item.ItemBounds.Height, maxHeight);
      }
      foreach (AreaSeriesRenderer.PlotItem item in rows)
      {
        if (item == null)
          continue;
        float difference = maxHeight - item.ItemBounds.Height;
        item.ItemBounds.Height = maxHeight;
        // Shifts the colour box's top down by half the added height so that it stays vertically
        // centred in the taller item.
        item.BarBounds.top += difference * 0.5f;
        item.LegendBounds.Height = maxHeight;
      }
      return maxHeight;
    }

    /// <summary>
    /// Splits the box into equal vertical stripes, one per colour; for example, width 8 with two
    /// colours gives 4 each. A disabled series is also crossed out with both diagonals in the text
    /// colour. Nothing is drawn when there are no colours.
    /// </summary>
    private static void DrawColorBox(
      D2DGraphics graphics,
      D2DRect bounds,
      List<D2DColor> colors,
      D2DColor lineColor,
      bool enabled)
    {
      if (colors.Count < 1)
        return;
      float width = bounds.Width / colors.Count;
      for (int index = 0; index < colors.Count; ++index)
        graphics.FillRectangle(bounds.left + index * width, bounds.top, width, bounds.Height, colors[index]);
      if (enabled)
        return;
      graphics.DrawLine(bounds.left, bounds.top, bounds.right, bounds.bottom, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
      graphics.DrawLine(bounds.left, bounds.bottom, bounds.right, bounds.top, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
    }

    /// <summary>
    /// Returns black text when the selection colour's luminance exceeds 127, and white otherwise.
    /// </summary>
    private D2DColor FillSelection(
      D2DGraphics graphics,
      D2DRect bounds,
      out D2DColor selectionColor)
    {
      selectionColor = this.MyChart.Chart.SelectionColor;
      graphics.FillRectangle(bounds, selectionColor);
      if (OnChangeChartStyleParametersEventArgs.GetLuminance(ref selectionColor, 488, 'Ɯ') > 127)
        return D2DColor.Black;
      return D2DColor.White;
    }

    /// <summary>
    /// Draws the two caption/value pairs. Each value is coloured by sign with whichever green or
    /// red shade stands out more against the selection colour.
    /// </summary>
    private void DrawLabels(
      D2DGraphics graphics,
      AreaSeriesRenderer.PlotItem item,
      D2DColor textColor,
      D2DColor backColor)
    {
      if (graphics == null || item == null || item.BottomLabel == null || item.TopLabel == null)
        return;
      double backLuminance = FootprintDrawingStyleExtensions.GetLuminance(ref backColor, 'Ǌ', 488);
      D2DColor color = D2DColor.Green;
      double greenLuminance = FootprintDrawingStyleExtensions.GetLuminance(ref color, 'ű', 339);
      color = D2DColor.PaleGreen;
      double paleGreenLuminance = FootprintDrawingStyleExtensions.GetLuminance(ref color, '\u0093', 177);
      color = D2DColor.Red;
      double redLuminance = FootprintDrawingStyleExtensions.GetLuminance(ref color, '͝', 895);
      color = D2DColor.Coral;
      double coralLuminance = FootprintDrawingStyleExtensions.GetLuminance(ref color, 'ą', 295);
      // Each contrast divides the lighter luminance plus 0.05 by the darker plus 0.05; for
      // example, 0.9 against 0.15 gives 0.95 / 0.2 = 4.75.
      double greenContrast = backLuminance > greenLuminance ? (backLuminance + 0.05) / (greenLuminance + 0.05) : (greenLuminance + 0.05) / (backLuminance + 0.05);
      double paleGreenContrast = backLuminance > paleGreenLuminance ? (backLuminance + 0.05) / (paleGreenLuminance + 0.05) : (paleGreenLuminance + 0.05) / (backLuminance + 0.05);
      double redContrast = backLuminance > redLuminance ? (backLuminance + 0.05) / (redLuminance + 0.05) : (redLuminance + 0.05) / (backLuminance + 0.05);
      double coralContrast = backLuminance > coralLuminance ? (backLuminance + 0.05) / (coralLuminance + 0.05) : (coralLuminance + 0.05) / (backLuminance + 0.05);
      D2DColor upColor = greenContrast > paleGreenContrast ? D2DColor.Green : D2DColor.PaleGreen;
      D2DColor downColor = redContrast > coralContrast ? D2DColor.Red : D2DColor.Coral;
      D2DColor bottomValueColor = textColor;
      D2DColor topValueColor = textColor;
      // A value keeps the plain text colour unless its normalized form is above zero; only then
      // does the raw value's sign choose the up or down colour.
      if (PointAndFigureRenderer.NormalizeDecimal(item.BottomLabel.Value, 'ʈ', 722) > 0M)
        bottomValueColor = item.BottomLabel.Value > 0M ? upColor : downColor;
      if (PointAndFigureRenderer.NormalizeDecimal(item.TopLabel.Value, 'ʮ', 756) > 0M)
        topValueColor = item.TopLabel.Value > 0M ? upColor : downColor;
      // The captions drawn are the shared PlotItem texts, which AddPlotItem also stored as each
      // label's Caption.
      D2DWinFormExtensions.DrawText(graphics, AreaSeriesRenderer.PlotItem.DefaultTitle, textColor, this.MyChart.Chart.Font, item.BottomLabel.Bounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, this.MyChart.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.MyChart.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
      D2DWinFormExtensions.DrawText(graphics, item.BottomLabel.ValueText, bottomValueColor, this.MyChart.Chart.Font, item.BottomLabel.ValueBounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, this.MyChart.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.MyChart.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
      D2DWinFormExtensions.DrawText(graphics, AreaSeriesRenderer.PlotItem.DefaultSubtitle, textColor, this.MyChart.Chart.Font, item.TopLabel.Bounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, this.MyChart.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.MyChart.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
      D2DWinFormExtensions.DrawText(graphics, item.TopLabel.ValueText, topValueColor, this.MyChart.Chart.Font, item.TopLabel.ValueBounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, this.MyChart.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.MyChart.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
    }

    /// <summary>
    /// Reads one double from the reader only when key XOR code equals 44; otherwise it returns a
    /// fixed value without touching the stream.
    /// </summary>
    [SecuritySafeCritical]
    internal static double ReadDoubleFrom<T0>(T0 reader, char code, short key) where T0 : BinaryReader
    {
      if ((key ^ code) - 44 != 0)
        return 0.5288326161534038;
      return reader.ReadDouble();
    }

    /// <summary>
    /// Lower-cases the text only when key XOR code equals 27, and returns null otherwise; the
    /// argument is cast, so it must be a string at runtime.
    /// </summary>
    [SecuritySafeCritical]
    internal static string ToLowerText<T0>(T0 text, short code, char key) where T0 : class
    {
      if ((key ^ code) - 27 != 0)
        return null;
      return ((string) (object) text).ToLower();
    }

    /// <summary>
    /// Sets the check state only when key XOR code equals 88; otherwise the check box is left
    /// unchanged.
    /// </summary>
    [SecuritySafeCritical]
    internal static void SetChecked<T0>(T0 checkBox, bool value, char code, char key) where T0 : CheckBox
    {
      if ((key ^ code) - 88 != 0)
        return;
      checkBox.Checked = value;
    }

    /// <summary>
    /// Measured text sizes and placed cells for one caption/value pair; Value keeps the raw number
    /// so DrawLabels can pick a colour by its sign.
    /// </summary>
    private sealed class LabelLayout
    {
      public string Caption;
      public D2DRect Bounds;
      public D2DSize TextSize;
      public decimal Value;
      public D2DRect ValueBounds;
      public D2DSize ValueSize;
      public string ValueText;
    }

    /// <summary>
    /// Layout and drawing data for one legend entry. Its rectangles are rewritten by LayoutItem,
    /// LayoutLabels and AlignRowHeights in that order before Draw paints them.
    /// </summary>
    private sealed class PlotItem
    {
      /// <summary>
      /// Evaluated once per process, so both captions keep the text the localized lookups returned
      /// at that time.
      /// </summary>
      public static readonly string DefaultTitle = LocalizedStrings.GetIndicatorText();
      public static readonly string DefaultSubtitle = LocalizedStrings.GetQuantityText();
      public D2DRect BarBounds;
      public D2DRect ItemBounds;
      public AreaSeriesRenderer.LabelLayout TopLabel;
      public AreaSeriesRenderer.LabelLayout BottomLabel;
      public ChartIndicator2 Series;
      public string Title;
      public D2DRect LegendBounds;
      public readonly List<D2DColor> Colors = new List<D2DColor>();
    }
  }
}
