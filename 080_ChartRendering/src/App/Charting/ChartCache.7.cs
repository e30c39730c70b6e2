/*
 * Part of the chart cache that looks up and edits chart objects by id, formats numbers for
 * display, and fits the vertical scale and tick spacing to the data. The id-based methods search
 * the Drawings, Overlays, Areas and AnnotationObjects dictionaries, in a fixed order for each
 * method. RecalculateScale merges recent series ranges into the bounds stored in
 * overlayParameters, which persist between calls, then derives MinValue, MaxValue and their logs
 * and clears NeedsRedraw2. ComputeTickLayout is a static helper that turns a value range and tick
 * count into a start value and step.
 */
using System;
using System.Linq;
using StockChartDX;

namespace App.Charting
{
    internal sealed partial class ChartCache : IDisposable
    {
        public bool SetIndicatorValue(string id, double value)
        {
            // The id is normalized before any lookup. The search order matters: an id found in
            // Drawings returns true without changing anything. In Overlays the Y of Point is set,
            // and in Areas or AnnotationObjects the Y of Anchor is set. The result is false only
            // when no dictionary holds the id.
            id = DisposeHelper.NormalizeId<string>(id, 988, 918);
            if (this.Drawings.TryGetValue(id, out _))
            {
                return true;
            }

            if (this.Overlays.TryGetValue(id, out var drawing))
            {
                drawing.Point.Y = value;
                return true;
            }

            if (this.Areas.TryGetValue(id, out var closingArrowChartPricingModel))
            {
                closingArrowChartPricingModel.Anchor.Y = value;
                return true;
            }

            if (this.AnnotationObjects.TryGetValue(id, out var openingArrowChartPricingModel))
            {
                openingArrowChartPricingModel.Anchor.Y = value;
                return true;
            }

            return false;
        }

        public DrawingObject FindDrawing(string id)
        {
            // Searches Areas, then Overlays, then Drawings. A null entry falls through to the next
            // dictionary. AnnotationObjects is not searched, so ids held only there yield null.
            id = DisposeHelper.NormalizeId<string>(id, 540, 598);
            if (this.Areas.TryGetValue(id, out var closingArrowChartPricingModel1) && closingArrowChartPricingModel1 != null)
                return closingArrowChartPricingModel1.ToDrawingObject();
            if (this.Overlays.TryGetValue(id, out var drawing) && drawing != null)
                return drawing.ToDrawingObject();
            if (this.Drawings.TryGetValue(id, out var line) && line != null)
                return line.ToDrawingObject();
            return null;
        }

        public string FormatValue(double value, int decimals = int.MinValue)
        {
            // Returns an empty string for values rejected by the NaN and infinity checks, and also
            // when formatting throws, because the catch swallows the exception.
            var result = string.Empty;
            if (!NumberChecks.IsNaN(value) && !CursorController.IsInfinite(value, 'ǁ', 463))
            {
                try
                {
                    if (!this.HasData)
                    {
                        // Without data, the chart's price decimals are used, plus one extra digit
                        // while ActiveCount is positive.
                        var precision = this.Chart.PriceDecimals;
                        if (this.ActiveCount > 0) precision++;
                        result = FormatValue(value, string.Empty, precision);
                    }
                    else
                    {
                        var fractionDigits = 1;
                        var digitCount = AlertLineDirectionExtensions.Abs(value, 1009, 'Ͻ') < double.Epsilon
                            ? 0
                            : 1 + (int) KagiSeriesRenderer.RoundPrice(
                                ChartLayout.Log10(AlertLineDirectionExtensions.Abs(value, 978, 'Ϟ'), 224, 203), '\u0331', 809);
                        // Groups digits in threes beyond four integer digits. For example, 7
                        // digits gives 3*(6/3)=6, and 5 digits gives 3. The exponent is capped at
                        // 9, so exponent/3 indexes LookupNames at 1, 2 or 3.
                        var exponent = digitCount <= 4 ? 0 : 3 * ((digitCount - 1) / 3);
                        if (exponent >= 9) exponent = 9;
                        var temporaryQuotient = value / RectangleTool.CalculateLimit(10d, exponent, 382, 378);
                        var temporaryRemainder = (int) value;
                        if (AlertLineDirectionExtensions.Abs(temporaryQuotient - temporaryRemainder, 75, 'G') < double.Epsilon)
                            fractionDigits = 0;
                        // Scaled values get a LookupNames suffix. Smaller values are formatted
                        // unscaled, because the exponent is 0 here.
                        if (exponent >= 3)
                        {
                            result = FormatValue(temporaryQuotient, string.Empty, fractionDigits) + LookupNames[exponent / 3];
                        }
                        else
                        {
                            // The default decimals come from the chart, unless some series key
                            // starts with "TD". In that case they follow the selected symbol's
                            // minimum amount, which falls back to 1 when it is missing or
                            // IsValidAmount rejects it.
                            if (decimals == int.MinValue)
                            {
                                decimals = this.Chart.PriceDecimals;
                                if (this.Series.Keys.Any(key => key.StartsWith("TD", StringComparison.Ordinal)))
                                {
                                    var minimumAmount = CandleCursorHandler.FindSelected(this.Chart)?.ChartSelection()?.SymbolSelection?.MinimumAmount ?? 1d;
                                    if (!OnRequestAddIndicatorArgs.IsValidAmount(minimumAmount, 'Θ', 'ϙ'))
                                    {
                                        minimumAmount = 1d;
                                    }

                                    decimals = FibonacciTimeZoneTool.GetDecimalPlaces(minimumAmount, 841, '\u0361');
                                }
                            }

                            result = FormatValue(temporaryQuotient, string.Empty, decimals);
                        }
                    }
                }
                catch
                {
                }
            }

            return result;
        }

        public void RecalculateScale(int barCount)
        {
            // Nothing changes without a chart or for a non-positive bar count.
            if (this.Chart == null) return;
            if (barCount < 1) return;
            // If the chart has not moved, a request covering more than one bar only flags a
            // redraw, and the scale stays as it is.
            if (!this.HasMoved && barCount > 1)
            {
                this.NeedsRedraw2 = true;
                return;
            }

            // Starts from the stored bounds, so each call widens the earlier range rather than
            // replacing it.
            var minValBefCalc = this.overlayParameters.Minimum;
            var maxValBefCalc = this.overlayParameters.Maximum;
            var isOscillator = false;
            foreach (var v in this.Series)
            {
                if (v.Value == null) continue;
                isOscillator |= ShapeStyle.TextEndsWith<string, string>(v.Key, "ITD\t", 'ο', 980) ||
                                PriceRange.IsSameText<string, string>(v.Key, "ID", 494, 'ƶ');
                // The window covers up to barCount bars ending at index GetLayer()-1, with its
                // start clamped at 0. A series is skipped when that window is empty or starts past
                // the chart's last visible index.
                var lastIndex = v.Value.GetLayer() - 1;
                var firstIndex = lastIndex - barCount;
                if (firstIndex < 0) firstIndex = 0;
                if (lastIndex <= firstIndex || this.Chart.LastVisibleIndex < firstIndex) continue;
                v.Value.GetRange(firstIndex, lastIndex, out var minVal, out var maxVal);
                // Non-finite series ranges are ignored, so they cannot poison the merged bounds.
                if (NumberChecks.IsNaN(minVal) || NumberChecks.IsNaN(maxVal) ||
                    CursorController.IsInfinite(minVal, '\u008C', 130) ||
                    CursorController.IsInfinite(maxVal, '\u0306', 776))
                    continue;
                minValBefCalc = RectangleTool.CalculateLimit(minValBefCalc, minVal, 694, 693);
                maxValBefCalc = StyleFlags.GreaterOf(maxValBefCalc, maxVal, 'ʾ', 'ˎ');
            }

            if (NumberChecks.IsNaN(minValBefCalc) || CursorController.IsInfinite(minValBefCalc, 'Đ', 286) ||
                NumberChecks.IsNaN(maxValBefCalc) || CursorController.IsInfinite(maxValBefCalc, 'ϼ', 1010))
            {
                // With no finite range, the axis falls back to 0..1. The stored bounds are reset
                // to +infinity/-infinity so the next merge starts fresh.
                this.MaxValue = 1d;
                this.MinValue = 0d;
                this.overlayParameters.Minimum = double.PositiveInfinity;
                this.overlayParameters.Maximum = double.NegativeInfinity;
            }
            else
            {
                this.overlayParameters.Minimum = minValBefCalc;
                this.overlayParameters.Maximum = maxValBefCalc;
                // Pads the range by 2% of its span. For example, 100..200 gives a margin of 2, so
                // MaxValue is 202 and MinValue is 98, or 0 for oscillator-like keys.
                var margin = AlertLineDirectionExtensions.Abs(maxValBefCalc - minValBefCalc, 453, 'ǉ') * 0.02;
                this.MaxValue = maxValBefCalc + margin;
                if (isOscillator)
                {
                    this.MinValue = 0d;
                }
                else
                {
                    this.MinValue = minValBefCalc - margin;
                }
            }

            // Math.Log10 gives -infinity when MinValue is 0 and NaN when it is negative, so the
            // log bounds are only meaningful for positive scales.
            this.LogMax = Math.Log10(this.MaxValue);
            this.LogMin = Math.Log10(this.MinValue);
            this.NeedsRedraw2 = false;
        }

        private static int ComputeTickLayout(double fromNumber, double toNumber, int tickCount, out double startNumber, out double step)
        {
            // Both outputs are NaN until a layout is accepted.
            startNumber = step = double.NaN;
            var powerMultipliers = new[] {10, 12, 15, 16, 20, 25, 30, 40, 50, 60, 75, 80, 100, 120, 150};
            var powerMultiplierSetLength = powerMultipliers.Length;
            if (fromNumber > toNumber)
            {
                var temp = fromNumber;
                fromNumber = toNumber;
                toNumber = temp;
            }

            if (AlertLineDirectionExtensions.Abs(fromNumber - toNumber, 817, '\u033D') < double.Epsilon)
            {
                // A zero-width range is widened: to 1 when it starts at zero, otherwise by
                // fromNumber passed through Abs and divided by ten.
                toNumber = fromNumber == 0d
                    ? 1d
                    : fromNumber + AlertLineDirectionExtensions.Abs(fromNumber, 1019, 'Ϸ') / 10d;
            }

            var needDirectionChange = false;
            // A range at or below zero is mirrored into positives, and the sign is restored by
            // negating the end value once a layout fits.
            if (toNumber <= 0d)
            {
                needDirectionChange = true;
                var temp = fromNumber;
                fromNumber = -toNumber;
                toNumber = -temp;
            }

            // At least two ticks, giving tickRange intervals between them.
            if (tickCount < 2) tickCount = 2;
            var tickRange = tickCount - 1;
            var powerMultiplierIndex = 0;
            while (true)
            {
                var temporaryVariable = (toNumber - fromNumber) / tickRange;
                if (AlertLineDirectionExtensions.Abs(temporaryVariable, 702, 'ʲ') < double.Epsilon)
                {
                    temporaryVariable = 0.1;
                }

                // Scales the raw step into 10..100. For example, 0.37 becomes 37, the first
                // multiplier not below it is 40, and toPrecision is 0.01, so the first step tried
                // is 0.4.
                var closestPowerMultiplier = temporaryVariable;
                while (closestPowerMultiplier < 10d) closestPowerMultiplier *= 10d;
                while (closestPowerMultiplier > 100d) closestPowerMultiplier /= 10d;

                var currentIndxOfPowMultSet = 0;
                while (currentIndxOfPowMultSet < powerMultiplierSetLength &&
                       closestPowerMultiplier > powerMultipliers[currentIndxOfPowMultSet])
                {
                    currentIndxOfPowMultSet++;
                }

                // Returns 1 when the normalized step exceeds every entry in the multiplier table.
                if (currentIndxOfPowMultSet >= powerMultiplierSetLength) return 1;

                var toPrecision = temporaryVariable / closestPowerMultiplier;
                // Tries increasingly coarse multipliers until a start aligned to the step, plus
                // tickRange steps, reaches toNumber.
                for (; currentIndxOfPowMultSet < powerMultiplierSetLength; currentIndxOfPowMultSet++)
                {
                    step = toPrecision * powerMultipliers[currentIndxOfPowMultSet];
                    startNumber = KagiSeriesRenderer.RoundPrice(fromNumber / step, 'Ü', 196) * step;
                    var endNumber = startNumber + tickRange * step;
                    if (toNumber <= endNumber)
                    {
                        if (needDirectionChange)
                        {
                            startNumber = -endNumber;
                        }

                        // Integer division: after doubling, tickRange/(tickCount-1) is 2 or 4, so
                        // the step widens to match. For example, tickRange 8 with 5 ticks doubles
                        // the step.
                        step = step * (tickRange / (tickCount - 1));
                        return 0;
                    }
                }

                // When no multiplier fits, the interval count doubles and the search repeats.
                // After three doublings it returns 0 with the last values tried.
                tickRange *= 2;
                powerMultiplierIndex++;
                if (powerMultiplierIndex >= 3) return 0;
            }
        }
    }
}
