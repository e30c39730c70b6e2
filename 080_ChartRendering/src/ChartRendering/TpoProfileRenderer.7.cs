/*
 * Draws three overlays for a TPO profile into a horizontal band given by left and width: volume
 * bars stacked per period, initial-balance and open-range price ranges, and value-area levels.
 * Each method returns without drawing when graphics, parameters or profile is null. Prices are
 * turned into pixel positions through the shared priceCache dictionary. The range and level
 * drawing is handed to IbDrawContext and LevelDrawContext objects, which carry the band geometry,
 * graphics and cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using unvell.D2DLib;
using calneVo;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class TpoProfileRenderer : ChartElement
    {
        private void DrawTpoProfile(D2DGraphics graphics, TPOParameters parameters, SeriesCache profile, float left, float width, Dictionary<double, float> priceCache)
        {
            if (graphics == null || parameters == null || profile == null)
            {
                return;
            }
            // Direction 1 grows bars rightward from left. For Left, direction becomes -1 and the
            // anchor moves to the right edge, so bars grow leftward and stay inside the band. Off
            // draws nothing, and any other position keeps direction 1.
            float direction = 1f;
            switch (parameters.VolumePosition)
            {
                case TPOParameters.VolumePositionEnum.Off:
                    return;
                case TPOParameters.VolumePositionEnum.Left:
                    direction = -1f;
                    left += width;
                    break;
            }
            if (!profile.Bars.Any())
            {
                return;
            }
            // Each bar's width is scaled against the largest entry value in Bars. For example,
            // volume 50 with a max of 200 and a width of 80 gives a 20 px bar.
            double maxValue = profile.Bars.Select<KeyValuePair<int, LineSeriesView>, double>(Selectors.Instance.ReadEntryValue).Max();
            // If the maximum is not a valid price, no bar is drawn at all.
            if (calneVo.Extensions.IsValidPrice(maxValue))
            {
                // Holds the width already used in each period, so bars that share a Period sit
                // side by side instead of overlapping.
                Dictionary<int, float> offsets = new Dictionary<int, float>();
                foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> row in profile.EntriesByKey)
                {
                    foreach (KeyValuePair<int, BarSeriesView> element in row.Value)
                    {
                        BarSeriesView bar = element.Value;
                        // Bars with zero or negative volume are skipped, and so are null entries.
                        if (bar != null && bar.Volume >= double.Epsilon)
                        {
                            // Top comes from the bar's Low and bottom from its High. The bar is
                            // skipped if either lookup gives an infinite or NaN position.
                            float top = this.LookupCachedValue(bar.Low, priceCache);
                            if (!float.IsInfinity(top) && !float.IsNaN(top))
                            {
                                float bottom = this.LookupCachedValue(bar.High, priceCache);
                                if (!float.IsInfinity(bottom) && !float.IsNaN(bottom))
                                {
                                    float barWidth = (float)(bar.Volume / maxValue * (double)width);
                                    float offset;
                                    // Offset is the width already taken by earlier bars in this
                                    // period, or 0 for the first. The entry is removed and then
                                    // re-added with this bar's width added. For example, a 20 px
                                    // bar after a 15 px bar starts at offset 15 and leaves 35
                                    // stored.
                                    if (offsets.TryGetValue(bar.Period, out offset))
                                    {
                                        offsets.Remove(bar.Period);
                                    }
                                    else
                                    {
                                        offset = 0f;
                                    }
                                    offsets.Add(bar.Period, offset + barWidth);
                                    // Offset and width are multiplied by direction, so for
                                    // leftward bars end lies left of start. Start is then passed
                                    // through MathLib.Smallest with end, because the rectangle
                                    // below is given as a left edge plus a positive barWidth.
                                    float start = left + offset * direction;
                                    float end = start + barWidth * direction;
                                    start = MathLib.Smallest(start, end, float.MaxValue);
                                    // The rectangle is stored on the bar in ClipBounds and also
                                    // used for both the fill and the one-pixel outline.
                                    bar.ClipBounds = new D2DRect(start, top, barWidth, bottom - top);
                                    graphics.FillRectangle(bar.ClipBounds, bar.FillColor);
                                    graphics.DrawRectangle(bar.ClipBounds, bar.LineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void DrawInitialBalanceLines(D2DGraphics graphics, TPOParameters parameters, SeriesCache profile, float left, float width, float top, float height, Dictionary<double, float> priceCache)
        {
            // The context is filled before the null check, and DrawPriceLabel later reads these
            // values from it.
            IbDrawContext context = new IbDrawContext();
            context.Owner = this;
            context.PriceCache = priceCache;
            context.LabelLeft = left;
            context.LabelWidth = width;
            context.Graphics = graphics;
            context.LabelTop = top;
            context.LabelHeight = height;
            if (context.Graphics == null || parameters == null || profile == null)
            {
                return;
            }
            // Each range below is drawn only when its visibility flag is set, its source is
            // non-null and both High and Low are valid prices. They are drawn in this order, so a
            // later one paints over an earlier one where they overlap.
            Action<double, double, D2DColor, bool> action = context.DrawPriceLabel;
            if (parameters.IsInitialBalance3Visible && profile.Center != null && calneVo.Extensions.IsValidPrice(profile.Center.High) && calneVo.Extensions.IsValidPrice(profile.Center.Low))
            {
                action(profile.Center.High, profile.Center.Low, D2DColor.FromGDIColor(parameters.InitialBalance3Color), !parameters.HideIBLabels);
            }
            if (parameters.IsInitialBalance2Visible && profile.Lower != null && calneVo.Extensions.IsValidPrice(profile.Lower.High) && calneVo.Extensions.IsValidPrice(profile.Lower.Low))
            {
                action(profile.Lower.High, profile.Lower.Low, D2DColor.FromGDIColor(parameters.InitialBalance2Color), !parameters.HideIBLabels);
            }
            if (parameters.IsInitialBalance1Visible && profile.Upper != null && calneVo.Extensions.IsValidPrice(profile.Upper.High) && calneVo.Extensions.IsValidPrice(profile.Upper.Low))
            {
                action(profile.Upper.High, profile.Upper.Low, D2DColor.FromGDIColor(parameters.InitialBalance1Color), !parameters.HideIBLabels);
            }
            if (parameters.IsInitialBalanceVisible && profile.Selection != null && calneVo.Extensions.IsValidPrice(profile.Selection.Low) && calneVo.Extensions.IsValidPrice(profile.Selection.High))
            {
                action(profile.Selection.High, profile.Selection.Low, D2DColor.FromGDIColor(parameters.InitialBalanceColor), !parameters.HideIBLabels);
            }
            // The open range always passes false for the label flag, whatever HideIBLabels is set
            // to.
            if (parameters.IsOpenRangeLineVisible && profile.Extent != null && calneVo.Extensions.IsValidPrice(profile.Extent.High) && calneVo.Extensions.IsValidPrice(profile.Extent.Low))
            {
                action(profile.Extent.High, profile.Extent.Low, D2DColor.FromGDIColor(parameters.OpenRangeColor), false);
            }
        }

        private void DrawValueArea(D2DGraphics graphics, TPOParameters parameters, SeriesCache profile, float left, float width, Dictionary<double, float> priceCache)
        {
            // The level context carries the band position, graphics and price cache that DrawLevel
            // uses for each range.
            LevelDrawContext context = new LevelDrawContext();
            context.Owner = this;
            context.PriceCache = priceCache;
            context.LevelLeft = left;
            context.LevelWidth = width;
            context.Graphics = graphics;
            if (context.Graphics == null || parameters == null || profile == null)
            {
                return;
            }
            Action<double, double, D2DColor> action = context.DrawLevel;
            // Anchor is drawn with the value-area color, then Band with the value-area-volume
            // color. Each is drawn only when its flag is on and both of its prices are valid.
            if (parameters.IsValueAreaVisible && profile.Anchor != null && calneVo.Extensions.IsValidPrice(profile.Anchor.High) && calneVo.Extensions.IsValidPrice(profile.Anchor.Low))
            {
                action(profile.Anchor.High, profile.Anchor.Low, D2DColor.FromGDIColor(parameters.ValueAreaColor));
            }
            if (parameters.IsValueAreaVolumeVisible && profile.Band != null && calneVo.Extensions.IsValidPrice(profile.Band.High) && calneVo.Extensions.IsValidPrice(profile.Band.Low))
            {
                action(profile.Band.High, profile.Band.Low, D2DColor.FromGDIColor(parameters.ValueAreaVolumeColor));
            }
        }
    }
}
