/*
 * Keeps the chart's vertical scale and pointer handling in step. Pointer moves are routed through
 * indicators, overlay series, lines and annotations in priority order, and a move over the cached
 * bounds while suspended lifts the suspension and sets IsDragging. RecalculateScale works only
 * while IsDragging is set: it derives padded linear and log10 bounds from the visible overlay
 * series, then clears the flag so it stays idle until the flag is set again.
 */
using System;
using System.Linq;
using unvell.D2DLib;
using StockChartDX;

namespace Charting
{
    internal sealed partial class ChartObjectStore : IDisposable
    {
        #region Methods
        #region Public
        #region RecalculateScale
        public void RecalculateScale()
        {
            #region Variables
            double   minValue;
            double   maxValue;
            double   minValueG;
            double   maxValueG;
            #endregion

            if (Chart == null)
            {
                return;
            }

            // Opposite infinities let the first accepted series range replace both bounds; if no
            // range is accepted they stay infinite and the fallback below applies.
            minValue = double.PositiveInfinity;
            maxValue = double.NegativeInfinity;

            if (IsSuspended)
            {
                return;
            }

            if (!IsDragging)
            {
                return;
            }
            #region Gadgets Overlay

            #region Initial Assignments

            // If a Volume or Trades series is present, the linear floor is later pinned to zero
            // instead of padded below the data minimum.
            bool overlays = Indicators2.Keys.Any(stName => stName == "Volume" ||
                                                           stName == "Trades");

            #endregion
            #region For

            foreach (var si in Indicators2)
            {
                if (si.Value == null)
                {
                    continue;
                }

                // Each series reports its range over the visible bars, from FirstVisibleIndex
                // through LastIndex.
                si.Value.GetRange(Chart.FirstVisibleIndex, Chart.LastIndex, out minValueG, out maxValueG);

                // Ranges with a near-zero or infinite bound are left out so they cannot distort
                // the combined scale.
                if (DateTimeConversions.IsNearZero(minValueG) ||
                    DateTimeConversions.IsNearZero(maxValueG) ||
                    Double.IsInfinity(minValueG) ||
                    Double.IsInfinity(maxValueG))
                {
                    continue;
                }

                minValue      = Math.Min(minValue, minValueG);
                maxValue      = Math.Max(maxValue, maxValueG);
            }

            #endregion

            #endregion

            // No usable range: fall back to a 0 to 1 linear scale and reset the cursor limits to
            // empty infinities.
            if (DateTimeConversions.IsNearZero(minValue) ||
                Double.IsInfinity(minValue) ||
                DateTimeConversions.IsNearZero(maxValue) ||
                Double.IsInfinity(maxValue))
            {
                this.BaseValue          = 1;
                this.LinearMin          = 0;
                this.Cursors.MinValue   = Double.PositiveInfinity;
                this.Cursors.MaxValue   = Double.NegativeInfinity;
            }
            else
            {
                this.Cursors.MinValue   = minValue;
                this.Cursors.MaxValue   = maxValue;

                // Pads by 2% of the span, e.g. min 100 and max 150 give delta 1, BaseValue 151 and
                // LinearMin 99.
                var delta               = Math.Abs(maxValue - minValue) * 0.02;
                this.BaseValue          = maxValue + delta;

                if (overlays)
                {
                    this.LinearMin      = 0;
                }
                else
                {
                    this.LinearMin      = minValue - delta;
                }
            }

            // Log bounds are taken from the padded linear bounds, so both scales cover the same
            // range.
            this.LogMax               = Math.Log10(this.BaseValue);
            this.LogMin               = Math.Log10(this.LinearMin);
            // Clearing the flag makes later calls return early until a pointer move sets it again.
            this.IsDragging           = false;
        }
        #endregion
        #region HandleMouseMove
        public void HandleMouseMove(D2DPoint point)
        {
            if (Chart == null)
            {
                return;
            }

            #region Initial Assignments

            string resizingAreaName = String.Empty;

            #endregion
            #region For

            // First pass: a price handle hit records the key and ends the pass, while a label hit
            // raises the order-quantity request at the pointer and returns at once.
            foreach (var kvp in Indicators)
            {
                var indication = kvp.Value;

                if (indication == null)
                {
                    break;
                }
                if (indication.IsOverPriceHandle(point))
                {
                    resizingAreaName
                            = indication.Key;

                    break;
                }
                if (indication.IsOverLabel(point))
                {
                    this.Chart.RaiseOrderQuantityChangeRequested(indication.Key, point.x, point.y);
                    return;
                }
            }
            #endregion

            // While a price handle is under the pointer, no other object receives this move.
            if (!String.IsNullOrEmpty(resizingAreaName))
            {
                return;
            }

            foreach (var area in Indicators)
            {
                area.Value?.OnMouseMove(point);
            }

            // Overlay series are tested from highest z-order down, so the topmost hit wins and
            // triggers a refresh.
            foreach (var si in Indicators2.OrderByDescending(item => item.Value.GetZOrder()))
            {
                if (si.Value is ChartIndicator2 vd)
                {
                    if (vd.HitTest(point))
                    {
                        this.Chart.RefreshSeries(false);
                        return;
                    }
                }
            }

            foreach (var kvp1 in Lines)
            {
                kvp1.Value?.OnDoubleClick(point);
            }

            foreach (var kvp1 in Annotations)
            {
                kvp1.Value?.OnMouseMove(point);
            }

            foreach (var kvp1 in Annotations2)
            {
                kvp1.Value?.CompleteEdit(point);
            }

            // A default CachedBounds means no area is cached, so the suspension can be lifted only
            // by a move inside a real cached rectangle.
            if (IsSuspended &&
                !this.CachedBounds.Equals(default(D2DRect)) &&
                this.CachedBounds.Contains(point))
            {
                this.IsSuspended = false;
                this.IsDragging = true;
                this.Chart.RefreshSeries(true);
                return;
            }

            // Inside the store's bounds the pointer's y is kept in Tolerance and IsPaused is set.
            if (this.Bounds.Contains(point))
            {
                this.IsPaused = true;
                this.Tolerance = point.y;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
