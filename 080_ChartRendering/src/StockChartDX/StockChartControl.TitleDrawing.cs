using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using calneVo;
using Charting;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
   public partial class StockChartControl : D2DControl
   {
      internal void DrawTitle(D2DGraphics gs, D2DRect rc, int yOffset = -1)
      {
         try
         {
            if (gs is not null && !string.IsNullOrEmpty(Title) && ChartFont is not null)
            {
               float x = rc.left + 10;
               // A negative yOffset means no offset was given, so the title goes 105 units below
               // the top of rc; otherwise it goes 10 units below yOffset.
               float y = yOffset < 0 ? rc.top + 105 : yOffset + 10;
               var size = MeasureText(gs, Title, ChartFont);
               var topColor = BackGradientTop;
               var topBrightness = OnChangeChartStyleParametersEventArgs.GetLuminance(ref topColor, 662, 'ˢ');
               var bottomColor = BackGradientBottom;
               var bottomBrightness = OnChangeChartStyleParametersEventArgs.GetLuminance(ref bottomColor, 173, 'Ù');
               // The average brightness of the two gradient ends picks the text colour, so black
               // text goes on a light background and white on a dark one.
               var baseColor = (topBrightness + bottomBrightness) / 2 > 128 ? Color.Black : Color.White;
               // An alpha of 64 out of 255 keeps the title faint, at about a quarter opacity.
               var fontColor = D2DColor.FromGDIColor(Color.FromArgb(64, baseColor));
               var width = Math.Min(size.width, rc.Width - 10);
               // This keeps the text box from reaching past rc's bottom edge; for example, with
               // rc.top 0, rc.Height 300 and y 105, the height is capped at 195.
               var height = Math.Min(size.height, rc.Height - y + rc.top);
               var rectTitle = new D2DRect(x, y, width, height);
               D2DWinFormExtensions.DrawText(gs, Title, fontColor, ChartFont, rectTitle, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Near, ChartFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Regular, ChartFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            }
         }
         catch (Exception ex)
         {
            HandleException(ex);
         }
      }

      internal void DrawItemTooltip(D2DGraphics gs, D2DRect rect)
      {
         try
         {
            if (gs is not null && !string.IsNullOrEmpty(chartState.TooltipText))
            {
               // The tooltip is anchored to the visible panel with the lowest panel index.
               var crossHairPanel = seriesList.Where(ComparerCache.Instance.MatchesVisible).OrderBy(ComparerCache.Instance.PanelIndexOf).FirstOrDefault();

               if (crossHairPanel is not null)
               {
                  using (var font = new Font(OpenPositionSettingsExtensions.DecodeString(8, 8L, 1323761742), 11.25f, FontStyle.Regular))
                  {
                     var size = MeasureText(gs, chartState.TooltipText, font);
                     var top = (float)(crossHairPanel.Height - size.height - 4);
                     var height = size.height;
                     var texttop = (float)(crossHairPanel.LowerBound + crossHairPanel.Offset);

                     // When the text would begin above the panel's upper edge, its top is pushed
                     // down to that edge and the height shrinks by the same amount, so the bottom
                     // edge stays where it was.
                     if (top < texttop)
                     {
                        var extra = texttop - top;
                        top = texttop;
                        height -= extra;
                     }

                     var textRect = new D2DRect(4, top, size.width, height);
                     var borderBrush = new D2DColor(0.5f, ForeColor);

                     D2DWinFormExtensions.DrawText(gs, chartState.TooltipText, borderBrush, font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, DWriteFontWeight.Regular, DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.None);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            HandleException(ex);
         }
      }

      internal void DrawWatermark(D2DGraphics gs)
      {
         try
         {
            // The watermark is drawn only when the user has the ShowWatermark permission and is
            // not an admin.
            if (gs is not null && OnTextMessageEventArgs.CheckPermission(UserPermissions.FREE_LICENSE, 'ͯ', 797) && !PageCache2.IsUserAdmin(510, 'ƨ'))
            {
               var foreColor = LineOnCloseParameters.ToGdiColor(ref ForeColor, 'K', '.');
               var watermarkColor = SeriesBuffer.MakeColor(12, foreColor.R, foreColor.G, foreColor.B, 822, 812);
               var rect = new D2DRect(0, 0, plotWidth, ChartWidth);

               using (var font = new Font(OpenPositionSettingsExtensions.DecodeString(7, 14L, 1323761729), 24f, FontStyle.Bold))
               {
                  D2DWinFormExtensions.DrawText(gs, KagiChartRenderer.GetLicenseText(991, 'ύ'), watermarkColor, font, rect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, DWriteFontWeight.Bold, DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
               }
            }
         }
         catch (Exception ex)
         {
            HandleException(ex);
         }
      }

      /// <summary>
      /// Returns the position in seriesList of the crosshair-visible panel with the largest
      /// LowerBound, or -1 when no panel is visible, when the list is empty, or when an exception
      /// was handled.
      /// </summary>
      internal int GetIndexOfMaxValue()
      {
         try
         {
            int maxValue = int.MinValue;
            int maxIndex = -1;
            int index = 0;
            foreach (var series in seriesList)
            {
               if (series.IsCrosshairVisible && series.LowerBound > maxValue)
               {
                  // The stored maximum is rounded and truncated to int, so a later panel whose
                  // bound differs only in the fraction can still count as larger.
                  maxValue = (int)OhlcSeriesPainter.RoundValue(series.LowerBound, 'ȏ', 600);
                  maxIndex = index;
               }
               index++;
            }
            return maxIndex;
         }
         catch (Exception ex)
         {
            HandleException(ex);
            return -1;
         }
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      internal int GetIndexOrDefault()
      {
         return FindNearestSeriesIndex(-1);
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      internal string FormatJulianDate(double julianDate)
      {
         try
         {
            return CJulian.FromJulianDate(julianDate);
         }
         catch (Exception ex)
         {
            HandleException(ex);
            return string.Empty;
         }
      }

      internal ChartIndicator2 FindSeries2(string name)
      {
         try
         {
            // The name is trimmed and handed on, but lookups below use the lowercased form of the
            // original name.
            IntrabarsVolumeParameters.GetPointYScale(ChartIndicator.TrimValue(name, 301, 'Ĭ'), 1008, 979);

            foreach (var series in seriesList)
            {
               // Null entries, linked series and panels without a visible crosshair are skipped,
               // so only visible unlinked panels are searched.
               if (series is null || series.ReadLinkedFlag() || !series.IsCrosshairVisible)
                  continue;

               if (series.Indicators2.TryGetValue(AreaSeriesRenderer.ToLowerText(name, 121, 'b'), out var indicator))
                  return indicator;
            }
            // Returns null both when nothing matches and when an exception was handled.
            return null;
         }
         catch (Exception ex)
         {
            HandleException(ex);
            return null;
         }
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      internal RenderState GetSettings()
      {
         return renderer;
      }

      internal double GetValueAtX(float x)
      {
         try
         {
            ChartObjectStore target = null;
            foreach (var series in seriesList)
            {
               var top = (float)series.LowerBound;
               var bottom = (float)series.Height;
               // Both ends are exclusive, so an x exactly on a panel's LowerBound or Height
               // matches no panel here.
               if (x > top && x < bottom)
               {
                  target = series;
                  break;
               }
            }

            // When x lies in no panel's open range, it falls back to the visible panel with the
            // largest LowerBound, but only when x lies beyond that bound.
            if (target is null)
            {
               var index = GetIndexOfMaxValue();
               if (index != -1)
               {
                  var candidate = seriesList[index];
                  if (x > candidate.LowerBound)
                     target = candidate;
               }
            }

            // NaN means no panel could take x; callers must test for it with double.IsNaN, since
            // NaN never compares equal to anything.
            return target is not null ? target.YToPrice(x) : double.NaN;
         }
         catch (Exception ex)
         {
            HandleException(ex);
            return double.NaN;
         }
      }

      internal int CountVisibleSeries()
      {
         try
         {
            int count = 0;
            foreach (var series in seriesList)
            {
               if (series.IsCrosshairVisible)
                  count++;
            }
            return count;
         }
         catch (Exception ex)
         {
            HandleException(ex);
            return 0;
         }
      }
   }
}
