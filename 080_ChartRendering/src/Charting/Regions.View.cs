/*
 * Paints three layers of a TPO profile column onto a Direct2D surface: stacked volume bars per
 * price level, initial-balance and open-range bands, and value-area bands. Each method returns
 * early on null graphics, parameters or stats. Each then reads price ranges from the stats object
 * and turns them into pixels using the shared typicals dictionary. The bands are painted through
 * InitialBalanceContext.DrawLevel and BarDrawer.DrawBar, which get the column geometry first and
 * then one call per visible band.
 */
using StockChartDX;
using StockChartDX.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    { 
        /// <summary>
        /// Each level's rectangle is written back into the level through Viewport, so its stored
        /// bounds follow the most recent draw.
        /// </summary>
        private void DrawTpoLetters(D2DGraphics g, TPOParameters parameters, PageCache2 stat, float left, float width, Dictionary<double, float> typicals)
        {
            if (g == null) return;
            if (parameters == null) return;
            if (stat == null) return;

            // w sets the direction: 1 grows bars rightward from left, -1 grows them leftward from
            // the right edge left+width, and 0 (Off) draws nothing.
            float w = 1;
            float x = left;
            switch (parameters.VolumePosition)
            {
                case TPOParameters.VolumePositionEnum.Off:
                    w = 0f;
                    break;
                case TPOParameters.VolumePositionEnum.Left:
                    w = 1;
                    break;
                case TPOParameters.VolumePositionEnum.Right:
                    w = -1;
                    x += width;
                    break;
                default:
                    w = 1;
                    break;
            }
            if (w == 0) return;

            // Max
            if (!stat.bars.Any()) return;
            // Bar widths are scaled against this maximum, so the largest value spans the full
            // width; for example max 200, scale 50 and width 80 give a 20 px bar. The Any check
            // above is needed because Max throws on an empty sequence.
            double max = stat.bars.Select(DelegateCache.Instance.GetValue).Max();
            if (!Cursors.IsValidPriceValue(max, 'Ƃ', 384)) return;

            // Maps each Position() value to the width already used there, across all pages, so
            // levels sharing a position are laid side by side instead of overlapping.
            Dictionary<int, float> totals = new Dictionary<int, float>();
            foreach (var k in stat.pages)
            {
                foreach (var v in k.Value)
                {
                    if (v.Value == null) continue;
                    // Levels with a near-zero scale are skipped entirely, so they add nothing to
                    // totals.
                    if (v.Value.Scale() < double.Epsilon) continue;

                    // The top pixel comes from the level's Maximum and the bottom from its
                    // Minimum; if either fails its checks, the level is skipped.
                    var top = GetOrCacheValue(v.Value.Maximum(), typicals);
                    if (Cursors.IsInfiniteValue(top, 255, 232)) continue;
                    if (ChartUtilities.IsInvalidValue(top, 'ɼ', 589)) continue;
                    var bottom = GetOrCacheValue(v.Value.Minimum(), typicals);
                    if (Cursors.IsInfiniteValue(bottom, 358, 369)) continue;
                    if (ChartUtilities.IsInvalidValue(bottom, '̱', 768)) continue;

                    var volume = (float)(v.Value.Scale() / max * width);
                    // Reads the running width for this position, or 0 for the first level there.
                    // Remove followed by Add replaces it: a first level of 20 px at position 3
                    // stores 20, and a second level of 10 px starts at offset 20 and stores 30.
                    if (!totals.TryGetValue(v.Value.Position(), out float max_volume))
                    {
                        max_volume = 0;
                    }
                    totals.Remove(v.Value.Position());
                    totals.Add(v.Value.Position(), max_volume + volume);

                    // With w = -1, x = 180, max_volume 20 and volume 10, bx is 160 and ex is 150.
                    // The rectangle built next uses bx as its left edge and volume as a positive
                    // width.
                    var bx = x + max_volume * w;
                    var ex = bx + volume * w;
                    bx = MathHelpers2.MinOf(bx, ex, '\u001A', 87);
                    // Viewport must run before the fill and the stroke, because both read their
                    // rectangle back through ClipBounds rather than using the local one.
                    v.Value.Viewport(new D2DRect(bx, top, volume, bottom - top));
                    VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, v.Value.ClipBounds(), v.Value.FillColor(), 'ű', 298);
                    g.DrawRectangle(v.Value.ClipBounds(), v.Value.StrokeColor(), 1, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
        }
    
        /// <summary>
        /// Draws up to five bands, each only when its flag is set, its range is not null and both
        /// bounds pass the checks. Selection, Leader, Anchor, Extent and Window are painted in that
        /// order, so later bands overlay earlier ones.
        /// </summary>
        private void DrawInitialBalance(D2DGraphics g, TPOParameters parameters, PageCache2 stat, float left, float width, float right, float offset, Dictionary<double, float> typicals)
        {
            if (g == null) return;
            if (parameters == null) return;
            if (stat == null) return;

            // The context holds the shared geometry and the price cache, so each DrawLevel call
            // needs only the bounds, the color and the label flag.
            var context = new InitialBalanceContext();
            context.Owner = this;
            context.PriceCache = typicals;
            context.Left = left;
            context.Width = width;
            context.Graphics = g;
            context.Right = right;
            context.Offset = offset;

            Action<double, double, D2DColor, bool> DrawIB = context.DrawLevel;

            if (parameters.IsInitialBalance3Visible)
            {
                if (stat.Selection != null)
                {
                    if (Cursors.IsValidPriceValue(stat.Selection.GetUpper(), '\u0016', 20))
                        if (Cursors.IsValidPriceValue(stat.Selection.GetLower(), 'Ĺ', 315))
                            DrawIB(stat.Selection.GetUpper(), stat.Selection.GetLower(), AverageTrueRangeIndicator.ConvertColor(parameters.InitialBalance3Color, '\u0081', 176), !parameters.HideIBLabels);
                }
            }
            if (parameters.IsInitialBalance2Visible)
            {
                if (stat.Leader != null)
                {
                    if (Cursors.IsValidPriceValue(stat.Leader.GetUpper(), 'ĥ', 295))
                        if (Cursors.IsValidPriceValue(stat.Leader.GetLower(), 'W', 85))
                            DrawIB(stat.Leader.GetUpper(), stat.Leader.GetLower(), AverageTrueRangeIndicator.ConvertColor(parameters.InitialBalance2Color, 'Ƿ', 454), !parameters.HideIBLabels);
                }
            }
            if (parameters.IsInitialBalance1Visible)
            {
                if (stat.Anchor != null)
                {
                    if (Cursors.IsValidPriceValue(stat.Anchor.GetUpper(), '˫', 745))
                        if (Cursors.IsValidPriceValue(stat.Anchor.GetLower(), 'ĭ', 303))
                            DrawIB(stat.Anchor.GetUpper(), stat.Anchor.GetLower(), AverageTrueRangeIndicator.ConvertColor(parameters.InitialBalance1Color, 'ƒ', 419), !parameters.HideIBLabels);
                }
            }
            if (parameters.IsInitialBalanceVisible)
            {
                if (stat.Extent != null)
                {
                    if (Cursors.IsValidPriceValue(stat.Extent.GetLower(), '\u0340', 834)) // key U+0340 (text tools fold it into U+0300): IsValidPriceValue acts only on its pair
                        if (Cursors.IsValidPriceValue(stat.Extent.GetUpper(), 'Ǐ', 461))
                            DrawIB(stat.Extent.GetUpper(), stat.Extent.GetLower(), AverageTrueRangeIndicator.ConvertColor(parameters.InitialBalanceColor, 'ĉ', 312), !parameters.HideIBLabels);
                }
            }
            // The open-range band never gets a label. It uses the calneVo IsValidPrice check and
            // converts its GDI color directly instead of going through ConvertColor.
            if (parameters.IsOpenRangeLineVisible)
            {
                if (stat.Window != null)
                {
                    if (calneVo.Extensions.IsValidPrice(stat.Window.GetUpper()))
                        if (calneVo.Extensions.IsValidPrice(stat.Window.GetLower()))
                            DrawIB(stat.Window.GetUpper(), stat.Window.GetLower(), D2DColor.FromGDIColor(parameters.OpenRangeColor), false);
                }
            }
        }
        
        /// <summary>
        /// Follows the same pattern as DrawInitialBalance through a BarDrawer, which gets no right
        /// edge or offset.
        /// </summary>
        private void DrawValueArea(D2DGraphics g, TPOParameters parameters, PageCache2 stat, float left, float width, Dictionary<double, float> typicals)
        {
            if (g == null) return;
            if (parameters == null) return;
            if (stat == null) return;

            var drawer = new BarDrawer();
            drawer.Chart = this;
            drawer.Cache = typicals;
            drawer.BarLeft = left;
            drawer.BarWidth = width;
            drawer.Graphics = g;

            Action<double, double, D2DColor> DrawTVA = drawer.DrawBar;

            if (parameters.IsValueAreaVisible)
            {
                if (stat.Focus != null)
                {
                    if (Cursors.IsValidPriceValue(stat.Focus.GetUpper(), 'Ǫ', 488))
                        if (Cursors.IsValidPriceValue(stat.Focus.GetLower(), '´', 182))
                            DrawTVA(stat.Focus.GetUpper(), stat.Focus.GetLower(), AverageTrueRangeIndicator.ConvertColor(parameters.ValueAreaColor, 'Í', 252));
                }
            }

            // The value-area-volume band is painted after the value area, so it lies on top where
            // the two overlap; its GDI color is converted directly.
            if (parameters.IsValueAreaVolumeVisible)
            {
                if (stat.Pivot != null)
                {
                    if (Cursors.IsValidPriceValue(stat.Pivot.GetUpper(), 'đ', 275))
                        if (Cursors.IsValidPriceValue(stat.Pivot.GetLower(), '̏', 781))
                            DrawTVA(stat.Pivot.GetUpper(), stat.Pivot.GetLower(), D2DColor.FromGDIColor(parameters.ValueAreaVolumeColor));
                }
            }
        }
    }
}
