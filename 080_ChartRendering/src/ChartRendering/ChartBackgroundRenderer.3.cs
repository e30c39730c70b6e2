/*
 * Recomputes the vertical price range from the labels' visible-bar bounds and routes mouse presses
 * to drawings, labels, layers and markers. UpdatePriceRange does nothing while HasResized is set
 * or IsEnabled is clear, and clears IsEnabled once it finishes. OnMouseDown can set IsEnabled
 * again by clicking inside cachedBounds while HasResized is set, so the next UpdatePriceRange call
 * recomputes the range. OnMouseDown also sets the LayerState drag flag and LastPointerY.
 */
using StockChartDX;
using System;
using System.Linq;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class ChartBackgroundRenderer : IDisposable
    {
        public void UpdatePriceRange()
        {
            if (Chart is null)
            {
                return;
            }

            // Start at opposite infinities so the first finite label bounds replace them.
            var min = double.PositiveInfinity;
            var max = double.NegativeInfinity;

            if (HasResized)
            {
                return;
            }

            if (!IsEnabled)
            {
                return;
            }

            // Checked before the loop so that a page-keyed label pins the lower axis offset to
            // zero below.
            var hasPageKey = Labels.Keys.Any(DelegateCache.Instance.IsPageKey);

            foreach (var entry in Labels)
            {
                if (entry.Value is null)
                {
                    continue;
                }

                // Only bars between FirstVisibleBar and LastVisibleBar count, so the range follows
                // scrolling.
                entry.Value.GetBounds(Chart.FirstVisibleBar, Chart.LastVisibleBar, out var low, out var high);
                if (DoubleUtil.IsNaN(low))
                {
                    continue;
                }

                if (DoubleUtil.IsNaN(high))
                {
                    continue;
                }

                if (KagiChartPainter.IsInfiniteValue(low, 818, 772))
                {
                    continue;
                }

                if (KagiChartPainter.IsInfiniteValue(high, 745, 735))
                {
                    continue;
                }

                // Labels with a NaN or infinite low or high have already been skipped, so only
                // finite bounds are folded in here.
                min = SeriesBuilder.RoundToTick(min, low, 'ʵ', 642);

                max = SeriesBuilder.RoundToTick(max, high, 'ȼ', 522);
            }

            // Stays infinite when no label gave usable bounds, for example when Labels is empty;
            // then fixed fallback offsets are used.
            if (DoubleUtil.IsNaN(min) || KagiChartPainter.IsInfiniteValue(min, 75, 125) ||
                DoubleUtil.IsNaN(max) || KagiChartPainter.IsInfiniteValue(max, 611, 597))
            {
                BaseOffset = 1D;
                AccumulatedOffset = 0D;
                LayerState.Minimum = double.PositiveInfinity;
                cachedOffset = double.NegativeInfinity;
            }
            else
            {
                LayerState.Minimum = min;
                cachedOffset = max;
                // Pads both ends by 2% of the span. For example, min 100 and max 200 give a span
                // of 100 and a margin of 2, so BaseOffset is 202 and AccumulatedOffset is 98.
                var margin = ChartMath.AbsoluteOffset(max - min, 'Ǜ', 484) * 0.02;
                BaseOffset = max + margin;
                AccumulatedOffset = hasPageKey ? 0D : min - margin;
            }

            // Log-scale copies of both offsets are refreshed on either path.
            Baseline = Math.Log10(BaseOffset);
            LogYMin = Math.Log10(AccumulatedOffset);
            // Blocks further recalculation until OnMouseDown sets IsEnabled again.
            IsEnabled = false;
        }

        public void OnMouseDown(D2DPoint a)
        {
            if (Chart is null)
            {
                return;
            }

            var selectedName = string.Empty;

            // A body hit records the name and stops the scan, so handles on later drawings are not
            // tested. A handle hit starts a drag and ends the whole click.
            foreach (var entry in DrawingCache)
            {
                var line = entry.Value;
                if (line is null)
                {
                    continue;
                }

                if (line.HitTest(a))
                {
                    selectedName = line.Name;
                    break;
                }

                if (!line.HitTestHandle(a))
                {
                    continue;
                }

                Chart.BeginLineDrag(line.Name, a.x, a.y);
                return;
            }

            if (!LineOnCloseRenderer.IsNullOrEmptyString(selectedName, 589, 629))
            {
                return;
            }

            // Reached only when no drawing body was hit, so every cached drawing gets the press.
            foreach (var entry in DrawingCache)
            {
                entry.Value?.OnMouseDown(a);
            }

            // Labels are tested from the largest GetSize down, and the first DrawingObject2 hit
            // triggers a redraw and ends the click.
            foreach (var entry in Labels.OrderByDescending(DelegateCache.Instance.GetSize))
            {
                if (!(entry.Value is DrawingObject2 drawing))
                {
                    continue;
                }

                if (!drawing.HitTest(a))
                {
                    continue;
                }

                Chart.Redraw(false);
                return;
            }

            foreach (var entry in Candles)
            {
                var layer = entry.Value;
                if (layer is null)
                {
                    continue;
                }

                layer.OnMouseDown(a);
            }

            foreach (var entry in Lines)
            {
                DrawingObject3 drawing = entry.Value;
                if (drawing is null)
                {
                    continue;
                }

                drawing.OnMouseDown(a);
            }

            foreach (var entry in Markers)
            {
                var marker = entry.Value;
                if (marker is null)
                {
                    continue;
                }

                marker.OnMouseDown(a);
            }

            // A click inside the cached area after a resize clears HasResized and sets IsEnabled,
            // so the range is recomputed on the full redraw.
            if (HasResized && SeriesBounds.ContainsPoint(ref cachedBounds, a.x, a.y, 308, 345))
            {
                HasResized = false;
                IsEnabled = true;
                Chart.Redraw(true);
                return;
            }

            if (!SeriesBounds.ContainsPoint(ref Bounds, a.x, a.y, 924, 1009))
            {
                return;
            }

            // Presses inside Bounds begin a vertical drag from this Y position.
            LayerState.IsDragging = true;
            LastPointerY = a.y;
        }
    }
}
