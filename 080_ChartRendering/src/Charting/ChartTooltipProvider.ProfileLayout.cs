/*
 * Draws three chart elements: a two-line cross inside a rectangle, a filled box labelled "EVENT",
 * and a profile column. The cross and the box pick a light or dark shade depending on whether the
 * luminance value computed for the chart foreground color is above 127. The profile method divides
 * the given width into side-by-side strips for value area, initial balance, profile and volume,
 * placed according to the volume position. It then passes each strip's x and width, along with the
 * shared price-to-y map, to the drawing calls.
 */
#nullable disable
using System;
using System.Collections.Generic;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
  internal sealed partial class ChartTooltipProvider : SeriesIndicator
  {
    private void DrawCrossMarker(D2DGraphics g, D2DRect bounds)
    {
      D2DColor foreColor = this.Chart.ChartForeColor;
      D2DColor color;
      // Above 127 gives the lighter Coral; otherwise Red is used.
      if (OnChangeChartStyleParametersEventArgs.GetLuminance(ref foreColor, 464, 'Ƥ') > 127)
        color = D2DColor.Coral;
      else
        color = D2DColor.Red;
      D2DColor d2dColor = color;
      // The inset is based on one fifth of the smaller of the two values measured from the
      // rectangle, so the cross keeps its proportions in non-square bounds.
      float num = ITextEditorForm.ResolveMaximum(Math.Min(HeikinAshiParameters.MeasureRectFactor(ref bounds, 747, 'ˀ'), PlotBox.ScaleHeight(ref bounds, 628, 591)) * 0.2f, 0.0f, 813, '̿');
      // One diagonal runs top-left to bottom-right and the next line runs top-right to
      // bottom-left, both pulled inward by the same inset.
      g.DrawLine(bounds.left + num, bounds.top + num, bounds.right - num, bounds.bottom - num, d2dColor, 2f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
      g.DrawLine(bounds.right - num, bounds.top + num, bounds.left + num, bounds.bottom - num, d2dColor, 2f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
    }

    private void DrawValueLabel(D2DGraphics g, D2DRect bounds)
    {
      D2DColor chartForeColor = this.Chart.ChartForeColor;
      D2DColor color;
      if (OnChangeChartStyleParametersEventArgs.GetLuminance(ref chartForeColor, 923, 'ϯ') > 127)
        color = D2DColor.PaleGreen;
      else
        color = D2DColor.Green;
      // The label text uses the chart foreground color itself, not the fill shade chosen above.
      VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(g, bounds, color, 'ğ', 324);
      g.DrawText("EVENT", chartForeColor, this.Chart.Font, bounds, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, this.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
    }

    private void DrawProfile(
      D2DGraphics g,
      TPOParameters c,
      PageCache2 page,
      int index,
      float width,
      float left,
      Dictionary<double, float> yByPrice)
    {
      // Missing graphics, parameters or page data draws nothing.
      if (g == null || c == null || page == null)
        return;
      width -= 2f;
      float profileWidth = width;
      // Each optional side strip is zero width when hidden and never wider than 25.
      float initialBalanceWidth = c.IsInitialBalanceVisible ? Math.Min(ITextEditorForm.ResolveMaximum(width * 0.02f, 1f, 189, '¯'), 25f) : 0.0f;
      float valueAreaWidth = c.IsValueAreaVisible ? Math.Min(ITextEditorForm.ResolveMaximum(width * 0.02f, 1f, 324, 'Ŗ'), 25f) : 0.0f;
      // The profile gets whatever width the side strips leave.
      profileWidth -= initialBalanceWidth + valueAreaWidth;
      float volumeWidth = 0.0f;
      if (c.VolumePosition != TPOParameters.VolumePositionEnum.Off)
      {
        volumeWidth = ITextEditorForm.ResolveMaximum(profileWidth * 0.3f - 2f, 1f, 867, 'ͱ');
        // The extra 6 separates the volume strip from the rest.
        profileWidth -= volumeWidth + 6f;
      }
      float initialBalanceX = left;
      float valueAreaX = left;
      float profileX = left;
      float volumeX = left;
      // A 2-pixel gap follows each visible strip. For example, with the volume position Off and
      // both side strips 2 wide, the initial balance starts at left + 4 and the profile at left +
      // 8.
      switch (c.VolumePosition)
      {
        case TPOParameters.VolumePositionEnum.Off:
          valueAreaX = left;
          initialBalanceX = valueAreaX + valueAreaWidth + (c.IsValueAreaVisible ? 2f : 0.0f);
          profileX = initialBalanceX + initialBalanceWidth + (c.IsInitialBalanceVisible ? 2f : 0.0f);
          break;
        case TPOParameters.VolumePositionEnum.Left:
          volumeX = left;
          valueAreaX = volumeX + volumeWidth + 2f;
          initialBalanceX = valueAreaX + valueAreaWidth + (c.IsValueAreaVisible ? 2f : 0.0f);
          profileX = initialBalanceX + initialBalanceWidth + (c.IsInitialBalanceVisible ? 2f : 0.0f);
          break;
        case TPOParameters.VolumePositionEnum.Right:
          initialBalanceX = left;
          profileX = initialBalanceX + initialBalanceWidth + (c.IsInitialBalanceVisible ? 2f : 0.0f);
          // With the volume position Right, the value area and volume strips sit after the profile
          // instead of before it.
          valueAreaX = profileX + profileWidth + 2f;
          volumeX = valueAreaX + valueAreaWidth + (c.IsValueAreaVisible ? 2f : 0.0f);
          break;
      }
      float lastY1;
      float lastY2;
      // This overload returns the last x position and two y values, which are used only for the
      // locked-page price line below.
      float lastX = this.DrawProfile(g, c, page, index, profileX, profileWidth, out lastY1, out lastY2, yByPrice);
      this.DrawTpoLetters(g, c, page, volumeX, volumeWidth, yByPrice);
      this.DrawInitialBalance(g, c, page, initialBalanceX, initialBalanceWidth, profileX, profileWidth, yByPrice);
      this.DrawValueArea(g, c, page, valueAreaX, valueAreaWidth, yByPrice);
      this.DrawPocLines(g, c, page, profileX, profileWidth, yByPrice);
      // The line starts at the higher of the two returned y positions, which is the smaller y
      // value.
      if (page.IsLocked)
        this.DrawLastPriceLine(g, c, page, profileX, profileWidth, Math.Min(lastY1, lastY2), lastX, yByPrice);
    }
  }
}
