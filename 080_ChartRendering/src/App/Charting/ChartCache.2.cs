/*
 * Part of ChartCache that recomputes the vertical value range, with a small padding and its
 * base-10 logarithms, and sends mouse-down points through annotations, series, overlays, areas and
 * drawings in a fixed priority order. UpdateLogScale recomputes only when HasMoved is false and
 * NeedsRedraw2 is set, and then clears NeedsRedraw2. HandleMouseDown can clear HasMoved and set
 * NeedsRedraw2 again, so the next UpdateLogScale call recomputes. Both methods return at once when
 * Chart is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class ChartCache : IDisposable
    {
        public void UpdateLogScale()
        {
            if (Chart == null)
            {
                return;
            }
            // a and b start at opposite infinities so the first finite series range replaces them;
            // if no series contributes, they stay infinite and the 0 to 1 fallback below is used.
            double a = double.PositiveInfinity;
            double b = double.NegativeInfinity;
            if (!HasMoved && NeedsRedraw2)
            {
                // Volume or Trades series are measured from zero, so their presence pins the
                // lower bound at 0.
                var hasValues = Series.Keys.Any(x => x == "Volume" || x == "Trades");
                foreach (KeyValuePair<string, ChartDrawingObject> current in Series)
                {
                    if (current.Value == null)
                    {
                        continue;
                    }
                    double min, max;
                    current.Value.GetRange(Chart.ႣႳႳ, Chart.ႣႣႰ, out min, out max);
                    // A series whose range has a NaN or infinite bound is skipped so it cannot
                    // widen the combined range.
                    if (double.IsNaN(min) || double.IsNaN(max) || double.IsInfinity(min) || double.IsInfinity(max))
                    {
                        continue;
                    }
                    a = Math.Min(a, min);
                    b = Math.Max(b, max);
                }

                if (double.IsNaN(a) || double.IsInfinity(a) || double.IsNaN(b) || double.IsInfinity(b))
                {
                    MaxValue = 1.00000;
                    MinValue = 0;
                    overlayParameters.Ⴄ = double.PositiveInfinity;
                    overlayParameters.Ⴓ = double.NegativeInfinity;
                }
                else
                {
                    overlayParameters.Ⴄ = a;
                    overlayParameters.Ⴓ = b;
                    // The padding is 2% of the span on each side, e.g. a=100 and b=150 give p=1,
                    // MaxValue=151 and MinValue=99, or MinValue=0 when a Volume or Trades key
                    // exists.
                    double p = (b - a) * 2 / 100;
                    MaxValue = b + p;

                    if (hasValues)
                    {
                        MinValue = 0;
                    }
                    else
                    {
                        MinValue = (a - p);
                    }
                }
                // Math.Log10 gives negative infinity when MinValue is 0 and NaN when MinValue is
                // negative.
                LogMax = Math.Log10(MaxValue);
                LogMin = Math.Log10(MinValue);

                NeedsRedraw2 = false;
            }
        }

        public void HandleMouseDown(D2DPoint a)
        {
            if (Chart == null)
            {
                return;
            }
            string value = string.Empty;
            // The first annotation passing ႰႰ stops the scan, and its non-empty bg ends the
            // method. One passing ႰႠ instead hands its bg and the point to Chart.ႨႰႭ and returns.
            foreach (KeyValuePair<string, SeriesElement> current in AnnotationObjects)
            {
                SeriesElement a2 = current.Value;
                if (a2?.ႰႰ(a) ?? false)
                {
                    value = a2.bg;
                    break;
                }
                if (a2?.ႰႠ(a) ?? false)
                {
                    Chart.ႨႰႭ(a2.bg, a.x, a.y);
                    return;
                }
            }
            if (!String.IsNullOrEmpty(value))
            {
                return;
            }
            foreach (KeyValuePair<string, SeriesElement> current in AnnotationObjects)
            {
                current.Value?.ႷႣ(a);
            }
            // Series are tried from highest Ⴒ down, with null values of Ⴒ sorting last. The first
            // hit calls Chart.ႥႰႷ(false) and returns, so overlays, areas and drawings never see
            // the point.
            foreach (KeyValuePair<string, ChartDrawingObject> current in Series.OrderByDescending(x => x.Value?.Ⴒ))
            {
                ChartDrawingObject a3 = current.Value;
                if (a3 == null)
                {
                    continue;
                }
                if (a3.HitTest(a))
                {
                    Chart.ႥႰႷ(false);
                    return;
                }
            }
            // Overlays, areas and drawings each receive the point in turn, and none of them stops
            // the others.
            foreach (KeyValuePair<string, ChartElement> current in Overlays)
            {
                ChartElement value3 = current.Value;
                if (value3 != null)
                {
                    value3.ႥႤ(a);
                }
            }
            foreach (KeyValuePair<string, ChartObjectBase> current in Areas)
            {
                ChartObjectBase value2 = current.Value;
                if (value2 != null)
                {
                    value2.ႷႣ(a);
                }
            }
            foreach (KeyValuePair<string, MarkerElement> current in Drawings)
            {
                current.Value?.ႨႰ(a);
            }
            // Clearing HasMoved and setting NeedsRedraw2 makes the next UpdateLogScale call
            // recompute the range.
            if (HasMoved
                && !StockChartDX.AreaSeriesIdentifier.Ⴐ(ref overlayParameters.eu, '\0', 53)
                && StockChartDX.PriceStyles.Settings.Interfaces.IImbalanceParametersExtensions.Ⴃ(ref overlayParameters.eu, a.x, a.y, 796, '\u0308'))
            {
                HasMoved = false;
                NeedsRedraw2 = true;
                Chart.ႥႰႷ(true);
                return;
            }
            // Reached only when the previous branch did not return; Scale keeps the y coordinate
            // of the press.
            if (StockChartDX.PriceStyles.Settings.Interfaces.IImbalanceParametersExtensions.Ⴃ(ref ClipRect, a.x, a.y, 330, 'Ş'))
            {
                overlayParameters.Ⴐ = true;
                Scale = a.y;
            }
        }
    }
}
