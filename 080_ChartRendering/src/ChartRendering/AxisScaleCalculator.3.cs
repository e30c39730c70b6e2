/*
 * Works out the vertical value range for a chart and routes a mouse press through its annotations,
 * panels and layers. RecalculateRange does work only when IsRebuilding is set and IsResizing is
 * clear, and it clears IsRebuilding when it finishes. OnMouseDown can end a resize and set
 * IsRebuilding, so the next RecalculateRange call does the rebuild. The padded range ends are kept
 * as CursorY and CollapsedSize, and their base-10 logarithms are kept as LogMax and LogLowerBound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class AxisScaleCalculator : IDisposable
    {
        public void RecalculateRange()
        {
            bool flag = this.Chart == null;
            if (flag)
            {
                return;
            }
            // Starting values for the low and high values that the panel loop folds together.
            double num = double.PositiveInfinity;
            double num2 = double.NegativeInfinity;
            if (this.IsResizing)
            {
                return;
            }
            if (!this.IsRebuilding)
            {
                return;
            }
            // If any panel key is a known alias, the lower edge is later pinned to zero instead of
            // being padded.
            bool any = this.Panels.Keys.Any(key => DelegateCache.Instance.IsKnownAlias(key));
            foreach (KeyValuePair<string, DrawingObject2> keyValuePair in this.Panels)
            {
                bool flag2 = keyValuePair.Value == null;
                if (flag2)
                {
                    continue;
                }
                double num3;
                double num4;
                keyValuePair.Value.TryGetBounds(this.Chart.ႤႰႰ, this.Chart.ႤႤႣ, out num3, out num4);
                // Skips a panel when any check on either of its bounds succeeds, so that panel
                // adds nothing to the range.
                bool flag3 = DateConversionExtensions.IsZero(num3)
                    || DateConversionExtensions.IsZero(num4)
                    || ICandleColorsParametersExtensions.Ⴄ(num3, 'Đ', 278)
                    || ICandleColorsParametersExtensions.Ⴄ(num4, 'ϛ', 989);
                if (flag3)
                {
                    continue;
                }
                num = ChartRenderer.MinimumOf(num, num3, 500, 'ƣ');
                num2 = HeikinAshiParameters.ႳႳ(num2, num4, 44, 77);
            }
            // If any check on the combined ends succeeds, a fixed fallback range is used.
            bool flag4 = DateConversionExtensions.IsZero(num)
                || ICandleColorsParametersExtensions.Ⴄ(num, 'ͫ', 877)
                || DateConversionExtensions.IsZero(num2)
                || ICandleColorsParametersExtensions.Ⴄ(num2, '͓', 853);
            if (flag4)
            {
                // In the fallback, LogMax becomes 0, and LogLowerBound becomes negative infinity
                // because Math.Log10(0) gives that.
                this.CursorY = 1.0;
                this.CollapsedSize = 0.0;
                this.Anchor = double.PositiveInfinity;
                this.lastScale = double.NegativeInfinity;
            }
            else
            {
                this.Anchor = num;
                this.lastScale = num2;
                // The padding is 2% of the span on each side. For example, a low of 100 and a high
                // of 150 give 50 * 0.02 = 1, so CursorY is 151 and CollapsedSize is 99, or 0 when
                // an alias key exists.
                double num5 = FibonacciRetracementTool.AbsoluteValue(num2 - num, 741, '˦') * 0.02;
                this.CursorY = num2 + num5;
                if (any)
                {
                    this.CollapsedSize = 0.0;
                }
                else
                {
                    this.CollapsedSize = num - num5;
                }
            }
            this.LogMax = Math.Log10(this.CursorY);
            this.LogLowerBound = Math.Log10(this.CollapsedSize);
            // Clearing the flag means later calls return early until a rebuild is requested again.
            this.IsRebuilding = false;
        }

        public void OnMouseDown(D2DPoint point)
        {
            bool flag = this.Chart == null;
            if (flag)
            {
                return;
            }
            string item = string.Empty;
            // The first annotation with a ႰႰ hit puts its bx into item and stops the scan. A ႤႰ
            // hit instead goes to Chart.ႠႷႳ with the press position and ends handling at once.
            foreach (KeyValuePair<string, ByteTable> keyValuePair in this.Annotations)
            {
                ByteTable annotation = keyValuePair.Value;
                bool flag2 = annotation == null;
                if (flag2)
                {
                    continue;
                }
                bool flag3 = annotation.ႰႰ(point);
                if (flag3)
                {
                    item = annotation.bx;
                    break;
                }
                bool flag4 = annotation.ႰႤ(point);
                if (flag4)
                {
                    this.Chart.ႠႷႳ(annotation.bx, point.x, point.y);
                    return;
                }
            }
            // The rest runs only when ValueHelpers.IsEmptyValue returns true for item. Item is
            // still string.Empty if no annotation reported a ႰႰ hit.
            bool flag5 = ValueHelpers.IsEmptyValue<string>(item, 596, 575);
            if (!flag5)
            {
                return;
            }
            foreach (KeyValuePair<string, ByteTable> keyValuePair2 in this.Annotations)
            {
                bool flag6 = keyValuePair2.Value == null;
                if (!flag6)
                {
                    keyValuePair2.Value.ႤႠ(point);
                }
            }
            // Panels are tried in descending GetUsageCount2 order. The first one whose HitTest
            // succeeds calls Chart.ႷႠႤ(false), and none of the later layers see the press.
            foreach (KeyValuePair<string, DrawingObject2> keyValuePair4 in this.Panels.OrderByDescending(panel => DelegateCache.Instance.GetUsageCount2(panel)))
            {
                DrawingObject2 value = keyValuePair4.Value;
                bool flag7 = value != null && value.HitTest(point);
                if (flag7)
                {
                    this.Chart.ႷႠႤ(false);
                    return;
                }
            }
            // Each non-null overlay, indicator and marker then gets the press, in that order.
            foreach (KeyValuePair<string, IndicatorLayer> keyValuePair5 in this.Overlays)
            {
                bool flag9 = keyValuePair5.Value == null;
                if (!flag9)
                {
                    keyValuePair5.Value.ႤႭ(point);
                }
            }
            foreach (KeyValuePair<string, BrushCache> keyValuePair6 in this.Indicators)
            {
                bool flag10 = keyValuePair6.Value == null;
                if (!flag10)
                {
                    keyValuePair6.Value.ႤႠ(point);
                }
            }
            foreach (KeyValuePair<string, MarkerLayer> keyValuePair3 in this.Markers)
            {
                MarkerLayer value2 = keyValuePair3.Value;
                bool flag11 = value2 == null;
                if (!flag11)
                {
                    value2.ႳႭ(point);
                }
            }
            // A press inside Bounds during a resize, when the ႰႰ check on Bounds is false, ends
            // the resize. It then marks the range for recalculation and calls Chart.ႷႠႤ(true).
            bool flag12 = this.IsResizing
                && !OpenPositionSettings.ႰႰ(ref this.Bounds, 216, 193)
                && IFootprintParametersExtensions.Ⴅ(ref this.Bounds, point.x, point.y, 366, 333);
            if (flag12)
            {
                this.IsResizing = false;
                this.IsRebuilding = true;
                this.Chart.ႷႠႤ(true);
                return;
            }
            // A press inside LastBounds sets ColorState.Ⴅ and records the press height.
            bool flag13 = IFootprintParametersExtensions.Ⴅ(ref this.LastBounds, point.x, point.y, 253, 222);
            if (flag13)
            {
                this.ColorState.Ⴅ = true;
                this.ColorState.Ⴀ = point.y;
            }
        }
    }
}
