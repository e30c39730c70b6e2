/*
 * Provides the positioning, lookup, price-formatting and vertical-scale logic of the chart's axis
 * scale calculator. The Y-setters and GetDrawingObject find a drawing object by normalized id in
 * the Markers, Overlays, Indicators and Annotations dictionaries, checking them in a fixed order
 * and acting on the first match. FormatPrice turns a value into text, shortening large magnitudes
 * with a suffix from SeriesNames. UpdateScale merges panel bounds into the Anchor and lastScale
 * state and derives padded linear and logarithmic limits from them.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using StockChartDX;

#pragma warning disable 108,156

// ReSharper disable once CheckNamespace
namespace ChartRendering {
    internal sealed partial class AxisScaleCalculator : IDisposable {

        /// <summary>
        /// Sets the start Y of the first match; returns false only when the id is in none of the
        /// four dictionaries.
        /// </summary>
        public bool TrySetPositionValue(string id, double value) {
            id = HeatmapSeries.NormalizeKey<string>(id, 772, '͑');

            if (Markers.TryGetValue(id, out var marker)) {
                marker.Position.Y = value;
                return true;
            }

            if (Overlays.TryGetValue(id, out var line)) {
                line.StartPoint.Y = value;
                return true;
            }

            if (Indicators.TryGetValue(id, out var indicator)) {
                indicator.StartPoint.Y = value;
                return true;
            }

            if (Annotations.TryGetValue(id, out var shape)) {
                shape.StartPoint.Y = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// A marker has a single point and no end point, so a marker match reports success without
        /// changing anything.
        /// </summary>
        public bool TrySetPositionStop(string id, double value) {
            id = HeatmapSeries.NormalizeKey<string>(id, 684, '˹');

            if (Markers.TryGetValue(id, out _)) {
                return true;
            }

            if (Overlays.TryGetValue(id, out var line)) {
                line.EndPoint.Y = value;
                return true;
            }

            if (Indicators.TryGetValue(id, out var indicator)) {
                indicator.EndPoint.Y = value;
                return true;
            }

            if (Annotations.TryGetValue(id, out var shape)) {
                shape.EndPoint.Y = value;
                return true;
            }

            return false;
        }

        /// <summary>Returns an object containing the drawing object data.</summary>
        public DrawingObject GetDrawingObject(string id) {
            id = HeatmapSeries.NormalizeKey<string>(id, 866, '̷');

            if (Indicators.TryGetValue(id, out var indicator) && indicator != null) {
                return indicator.ToDrawingObject();
            }

            if (Overlays.TryGetValue(id, out var line) && line != null) {
                return line.ToDrawingObject();
            }

            if (Markers.TryGetValue(id, out var marker) && marker != null) {
                return marker.ToDrawingObject();
            }

            return null;
        }

        /// <summary>
        /// The default int.MinValue means no decimal count was given. Zero, invalid input and any
        /// exception all give an empty string.
        /// </summary>
        public string FormatPrice(double value, int decimals = int.MinValue) {
            var result = string.Empty;
            if (DateConversionExtensions.IsZero(value)) {
                return result;
            }

            if (StockChartDX.PriceStyles.Settings.Interfaces.ICandleColorsParametersExtensions.IsInvalid(value, 'ʹ', 703)) {
                return result;
            }

            try {
                var fractionDigits = 0;

                if (IsReady) {
                    fractionDigits = 1;
                }

                // The digit count feeds the exponent below. A magnitude under double.Epsilon gives
                // 0 digits.
                var digits = FibonacciRetracementTool.AbsoluteValue(value, 371, 'Ű') < double.Epsilon
                    ? 0
                    : 1 + (int)RenderSurface.FloorValue(MathHelpers.Log10(FibonacciRetracementTool.AbsoluteValue(value, 579, 'ɀ'), 968, 907), 868, '̃');

                // The exponent is rounded down to a multiple of three and is used only above four
                // digits: 5 or 6 digits give 3, 7 digits give 6, and values from 10 digits on are
                // capped at 9.
                var exponent = digits > 4 ? 3 * ((digits - 1) / 3) : 0;

                if (exponent >= 9)
                    exponent = 9;

                var scaled = value / TpoSerialization.RaiseToPower(10d, exponent, 'Ϋ', 1005);

                int whole = (int)scaled;
                // A whole scaled value shows no decimals, even when IsReady asked for one.
                if (FibonacciRetracementTool.AbsoluteValue(scaled - whole, 83, 'P') < double.Epsilon)
                    fractionDigits = 0;

                // With exponent 3, 6 or 9, the suffix comes from SeriesNames at index 1, 2 or 3,
                // and any caller-supplied decimals are ignored.
                if (exponent >= 3)
                    return FormatValue(scaled, string.Empty, fractionDigits) + SeriesNames[exponent / 3];

                if (decimals != int.MinValue)
                    return FormatValue(scaled, string.Empty, decimals);

                if (Panels.Keys.Any(DelegateCache.Instance.IsTaggedName)) {
                    // The decimal count follows the selection's minimum amount. It falls back to 1
                    // when no selection exists or the amount fails validation.
                    double minimumAmount = ChartPanelRenderer.FromControl(Chart)?.Selection()?.SymbolSelection?.MinimumAmount ?? 1d;

                    if (!PointAndFigureRenderer.IsValidPriceValue(minimumAmount, 633, 548))
                        minimumAmount = 1d;

                    decimals = OverlayInteraction.GetDecimalPlaces(minimumAmount, 'Ό', 'λ');
                    return FormatValue(scaled, string.Empty, decimals);
                }

                var places = Chart.DecimalPlaces;
                if (SelectedIndex > 0) {
                    places++;
                }

                return FormatValue(value, string.Empty, places);
            }
            catch {
                return result;
            }
        }

        /// <summary>
        /// Only a bar count of exactly 1 recomputes the bounds. Larger counts just set IsRebuilding
        /// and leave the state untouched.
        /// </summary>
        public void UpdateScale(int barCount) {
            if (Chart == null)
                return;

            // Not even one candle on the screen
            if (barCount < 1)
                return;

            if (IsResizing)
                return;

            if (barCount > 1) {
                IsRebuilding = true;
                return;
            }

            // Bounds start from the stored Anchor and lastScale, so each call widens the previous
            // range rather than replacing it.
            var min = Anchor;
            var max = lastScale;
            var startAtZero = false;
            foreach (var panel in Panels) {
                if (panel.Value == null)
                    continue;
                startAtZero |= DoubleRange.StringEndsWith<string, string>(panel.Key, SpeedLinesOverlay.DecodeString(2051959331, 5, null), 825, 781) ||
                               AreaOpacityEnumExtensions.MatchesText<string, string>(panel.Key, ClusterSummary.DecodeString(null, 3, 15L, 361120508), 'ŏ', 290);
                var last = panel.Value.GetHandleCount() - 1;
                // The window covers the last barCount+1 handles. With 100 handles and barCount 1,
                // last is 99 and first is 98, and a panel with fewer than two handles is skipped.
                var first = last - barCount;
                if (first < 0)
                    first = 0;
                if (last <= first)
                    continue;
                if (Chart.LastVisibleBar < first)
                    continue;
                panel.Value.TryGetBounds(first, last, out var low, out var high);
                if (DateConversionExtensions.IsZero(low))
                    continue;
                if (DateConversionExtensions.IsZero(high))
                    continue;
                if (StockChartDX.PriceStyles.Settings.Interfaces.ICandleColorsParametersExtensions.IsInvalid(low, 'ü', 250)) continue;
                if (StockChartDX.PriceStyles.Settings.Interfaces.ICandleColorsParametersExtensions.IsInvalid(high, 'Ƴ', 437)) continue;
                min = ChartRenderer.MinimumOf(min, low, 767, 'ʨ');
                max = HeikinAshiParameters.MaximumOf(max, high, 374, 279);
            }

            // On failure the bounds are reset to +infinity and -infinity, so the next MinimumOf
            // and MaximumOf take the first panel values as they come.
            if (DateConversionExtensions.IsZero(min) ||
                StockChartDX.PriceStyles.Settings.Interfaces.ICandleColorsParametersExtensions.IsInvalid(min, 'È', 206) ||
                DateConversionExtensions.IsZero(max) ||
                StockChartDX.PriceStyles.Settings.Interfaces.ICandleColorsParametersExtensions.IsInvalid(max, 'ϊ', 972)) {
                CursorY = 1d;
                CollapsedSize = 0d;
                Anchor = double.PositiveInfinity;
                lastScale = double.NegativeInfinity;
            }
            else {
                Anchor = min;
                lastScale = max;

                // The limits are padded by 2% of the range. For min 100 and max 110 the margin is
                // 0.2, giving CursorY 110.2 and CollapsedSize 99.8, or 0 when a matching panel key
                // requests a zero base.
                var margin = FibonacciRetracementTool.AbsoluteValue(max - min, 687, 'ʬ') * 0.02;

                CursorY = max + margin;

                CollapsedSize = startAtZero ? 0d : min - margin;
            }

            // When CollapsedSize is 0, Math.Log10 gives negative infinity for LogLowerBound. After
            // a reset, LogMax is 0.
            LogMax = Math.Log10(CursorY);
            LogLowerBound = Math.Log10(CollapsedSize);

            IsRebuilding = false;
        }
    }
}
