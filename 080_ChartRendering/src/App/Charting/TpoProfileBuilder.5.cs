/*
 * Paints three layers of a price profile onto a Direct2D surface: one horizontal bar for each
 * aggregated price bar, horizontal line pairs that mark price ranges with optional price labels,
 * and filled value-area blocks. Every method turns a price into a vertical position through
 * ResolveCachedPrice with the same distributedTPOCount dictionary, so a given price lands at the
 * same y in each layer. Each method returns without drawing when graphics, parameters or results
 * is null. None of the methods reads state written by another.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using StockChartDX;
using unvell.D2DLib;
using calneVo;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        /// <summary>
        /// Bars from every period in BarsByPeriod are drawn as rectangles spanning their High to
        /// Low rows. Each bar's length is its Open scaled against the largest Weight in
        /// LevelsByKey. Bars that share a Rank are laid end to end along that row rather than on
        /// top of each other.
        /// </summary>
        private void DrawTpoProfile(D2DGraphics graphics, TPOParameters parameters, PriceAggregator results, float volumeX, float volumeWidth, Dictionary<double, float> distributedTPOCount)
        {
            #region Parameter Validation

            if (graphics == null || parameters == null || results == null)
                return;

            #endregion

            // A direction of -1 makes bars grow leftward, so the same offset arithmetic serves
            // both sides.
            float direction = 1f;

            switch (parameters.VolumePosition)
            {
                case TPOParameters.VolumePositionEnum.Left:
                    direction = -1f;
                    // For Left, the start moves to the area's right edge. For example, volumeX 100
                    // and width 50 start bars at 150 and extend them toward 100.
                    volumeX += volumeWidth;
                    break;
                case TPOParameters.VolumePositionEnum.Right:
                    break;
                default:
                    // Any other VolumePosition value draws no profile at all.
                    return;
            }

            // Max throws on an empty sequence, so nothing is drawn while LevelsByKey holds no
            // level yet.
            if (!results.LevelsByKey.Any())
                return;
            double maximumVolume = results.LevelsByKey.Select(level => level.Value.Weight).Max();
            // Stopping on an invalid maximum keeps that value out of the width division below.
            if (!maximumVolume.IsValidPrice())
                return;

            // Holds, for each Rank, the length already used in that row. It is shared across all
            // periods, so a row keeps filling outward no matter which period its bars come from.
            var rowOffsets = new Dictionary<int, float>();

            foreach (var period in results.BarsByPeriod)
            {
                foreach (var pair in period.Value)
                {
                    PriceBar bar = pair.Value;
                    // Bars with an Open at or near zero would have no length, so they are skipped.
                    if (bar == null || bar.Open < double.Epsilon)
                        continue;

                    // Prices that do not resolve to a finite y are skipped instead of producing a
                    // broken rectangle.
                    float top = ResolveCachedPrice(bar.High, distributedTPOCount);
                    if (float.IsNaN(top) || float.IsInfinity(top))
                        continue;

                    float bottom = ResolveCachedPrice(bar.Low, distributedTPOCount);
                    if (float.IsNaN(bottom) || float.IsInfinity(bottom))
                        continue;

                    // For example, Open 30 with a maximum of 120 and volumeWidth 80 gives a bar 20
                    // pixels long.
                    float barWidth = (float)(bar.Open / maximumVolume * volumeWidth);

                    float offset;
                    if (!rowOffsets.TryGetValue(bar.Rank, out offset))
                        offset = 0f;

                    rowOffsets[bar.Rank] = offset + barWidth;

                    float left = volumeX + offset * direction;
                    float right = left + barWidth * direction;
                    // With direction -1, volumeX 150, offset 20 and barWidth 10 give left 130 and
                    // right 120. Taking the minimum makes the rectangle start at 120, so its width
                    // stays positive.
                    left = Math.Min(left, right);

                    // The drawn rectangle is kept on the bar itself and replaced on every draw.
                    bar.ClipRect = new D2DRect(left, top, barWidth, bottom - top);
                    graphics.FillRectangle(bar.ClipRect, bar.Fill);
                    graphics.DrawRectangle(bar.ClipRect, bar.Highlight, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
        }
        /// <summary>
        /// Draws up to five ranges as pairs of lines from valueAreaX across tpoBlockWidth: Extent,
        /// Center, Lower, Bounds and LeftMarker, in that order. Each range is drawn only when its
        /// visibility flag is set, the range is not null and both of its prices pass IsValidPrice.
        /// </summary>
        private void DrawInitialBalance(D2DGraphics graphics, TPOParameters parameters, PriceAggregator results, float valueAreaX, float tpoBlockWidth, float valueAreaBaseX, float volumeProfileWidth, Dictionary<double, float> distributedTPOCount)
        {
            #region Parameter Validation

            if (graphics == null || parameters == null || results == null)
                return;

            // Each price is checked again here, so a range with only one valid end would still
            // draw that end. Labels use _priceFormat and follow HideIBLabels, except the open
            // range line, which never gets labels.
            Action<double, double, D2DColor, bool> drawInitialBalanceLine = (low, high, initialBalanceColor, showLabel) =>
            {
                /// Low Line
                if (low.IsValidPrice())
                {
                    float lowY = ResolveCachedPrice(low, distributedTPOCount);

                    /// The Line
                    graphics.DrawLine(valueAreaX, lowY, valueAreaX + tpoBlockWidth, lowY, initialBalanceColor);

                    /// Label
                    if (showLabel)
                        DrawRightLabel(graphics, low.ToString(_priceFormat), lowY, true, 0.0f, true);
                }

                /// High Line
                if (high.IsValidPrice())
                {
                    float highY = ResolveCachedPrice(high, distributedTPOCount);

                    /// The Line
                    graphics.DrawLine(valueAreaX, highY, valueAreaX + tpoBlockWidth, highY, initialBalanceColor);

                    /// Label
                    if (showLabel)
                        DrawRightLabel(graphics, high.ToString(_priceFormat), highY, true, 0.0f, true);
                }
            };

            #endregion

            /// Initial Balance 3
            if (parameters.IsInitialBalance3Visible)
                if (results.Extent != null)
                    if (results.Extent.Low.IsValidPrice() && results.Extent.High.IsValidPrice())
                        drawInitialBalanceLine(results.Extent.Low, results.Extent.High, D2DColor.FromGDIColor(parameters.InitialBalance3Color), !parameters.HideIBLabels);

            /// Initial Balance 2
            if (parameters.IsInitialBalance2Visible)
                if (results.Center != null)
                    if (results.Center.Low.IsValidPrice() && results.Center.High.IsValidPrice())
                        drawInitialBalanceLine(results.Center.Low, results.Center.High, D2DColor.FromGDIColor(parameters.InitialBalance2Color), !parameters.HideIBLabels);

            /// Initial Balance 1
            if (parameters.IsInitialBalance1Visible)
                if (results.Lower != null)
                    if (results.Lower.Low.IsValidPrice() && results.Lower.High.IsValidPrice())
                        drawInitialBalanceLine(results.Lower.Low, results.Lower.High, D2DColor.FromGDIColor(parameters.InitialBalance1Color), !parameters.HideIBLabels);

            /// Initial Balance
            if (parameters.IsInitialBalanceVisible)
                if (results.Bounds != null)
                    if (results.Bounds.High.IsValidPrice() && results.Bounds.Low.IsValidPrice())
                        drawInitialBalanceLine(results.Bounds.Low, results.Bounds.High, D2DColor.FromGDIColor(parameters.InitialBalanceColor), !parameters.HideIBLabels);

            /// Open Range Line
            if (parameters.IsOpenRangeLineVisible)
                if (results.LeftMarker != null)
                    if (results.LeftMarker.Low.IsValidPrice() && results.LeftMarker.High.IsValidPrice())
                        drawInitialBalanceLine(results.LeftMarker.Low, results.LeftMarker.High, D2DColor.FromGDIColor(parameters.OpenRangeColor), false);
        }
        /// <summary>
        /// Fills a block between each range's high and low prices, across the same x span as the
        /// range lines.
        /// </summary>
        private void DrawValueArea(D2DGraphics graphics, TPOParameters parameters, PriceAggregator results, float valueAreaX, float tpoBlockWidth, Dictionary<double, float> distributedTPOCount)
        {
            #region Parameter Validation

            if (graphics == null || parameters == null || results == null)
                return;

            Action<double, double, D2DColor> drawValueAreaBlocks = (low, high, valueAreaBlockColor) =>
            {
                // The height bottom minus top assumes High resolves above Low, the same convention
                // the profile bars rely on.
                float top = ResolveCachedPrice(high, distributedTPOCount);
                float bottom = ResolveCachedPrice(low, distributedTPOCount);
                graphics.FillRectangle(valueAreaX, top, tpoBlockWidth, bottom - top, valueAreaBlockColor);
            };

            #endregion

            if (parameters.IsValueAreaVisible)
                if (results.Upper != null)
                    if (results.Upper.Low.IsValidPrice() && results.Upper.High.IsValidPrice())
                        drawValueAreaBlocks(results.Upper.Low, results.Upper.High, D2DColor.FromGDIColor(parameters.ValueAreaColor));

            // The Anchor block is filled after the Upper block, so its color covers the Upper
            // block where the two ranges overlap.
            if (parameters.IsValueAreaVolumeVisible)
                if (results.Anchor != null)
                    if (results.Anchor.Low.IsValidPrice() && results.Anchor.High.IsValidPrice())
                        drawValueAreaBlocks(results.Anchor.Low, results.Anchor.High, D2DColor.FromGDIColor(parameters.ValueAreaVolumeColor));
        }
    }
}
