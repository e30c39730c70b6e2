/*
 * Draws a horizontal volume profile beside the price scale, with one bar per price level whose
 * length is proportional to the volume at that level. RenderLayer totals volume per price from the
 * host's transaction map and stores the totals in PointCache. HitTest reads that cache to record
 * the price and volume under the mouse in ValueRange and AnchorPoint. Draw and TryGetLabel then
 * format ValueRange, so they only show something after a render and a hit test have run.
 */
#region Imports

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

#endregion Imports

namespace ChartRendering
{
    /// <summary>
    /// Overlay that takes its settings from the chart's RealTime entry in VolumeOverlays, looked up
    /// on each call through GetParameters.
    /// </summary>
    internal sealed class RealTimeVolumeOverlay : AreaSeriesPointLabel
    {
        public RealTimeVolumeOverlay(ChartPanelRenderer host)
            : base(host)
        {
        }

        public override void RenderLayer(D2DGraphics graph)
        {
            // Clearing the cache first means a render that exits early leaves HitTest with nothing
            // to match, so no stale tooltip can appear.
            PointCache = null;
            if (graph == null) return;

            var axis = ((DrawingObject2)ChartHost)?.GetContext();
            var chart = axis?.Chart;
            if (chart == null) return;

            var volumeParams = GetParameters();
            if (volumeParams == null) return;

            // Rendering continues only when the host context is a map of int keys to price-keyed
            // PriceLevel maps; any other context draws nothing.
            if (!(ChartHost.GetContext() is ConcurrentDictionary<int, ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel>>
                symbolsTransactions)) return;

            ConcurrentDictionary<double, double> volumeValues = new ConcurrentDictionary<double, double>();
            foreach (var symbolTransactions in symbolsTransactions)
            {
                if (symbolTransactions.Value == null) continue;

                foreach (var transaction in symbolTransactions.Value)
                {
                    if (transaction.Value == null) continue;

                    // Each level adds Lower plus Upper, and equal prices are summed across all
                    // outer entries. For example, (3,4) and (2,1) at price 100.5 total 10.
                    double transactionVolume = transaction.Value.Lower() + transaction.Value.Upper();
                    volumeValues.AddOrUpdate(transaction.Key, transactionVolume, (price, volume) => volume + transactionVolume);
                }
            }
            if (volumeValues.Count < 1) return;

            // The cache is stored before the maximum checks, so hit testing still works when the
            // maximum makes drawing impossible.
            PointCache = volumeValues;
            var maxVolume = volumeValues.Values.Max();
            if (double.IsNaN(maxVolume)) return;
            if (double.IsInfinity(maxVolume)) return;
            // maxVolume divides each bar width below, so a NaN, infinite or zero maximum stops
            // drawing.
            if (Math.Abs(maxVolume) < double.Epsilon) return;

            float chartWidth = chart.PanelWidth - chart.PriceScaleWidth;
            // The longest bar spans 15% of the plot width. At 800 px that is 120 px, and a level
            // with half the maximum volume gets 60 px.
            var batchSize = chartWidth * 0.15f;
            var textSize = chart.MeasureText(graph, SpeedLinesOverlay.DecodeString(2051959351, 0, null), chart.Font);

            var volumes = new Dictionary<double, float>();

            var color = new D2DColor(0.36f, volumeParams.Color);
            var priceLineColor = new D2DColor(0.6f, volumeParams.Color);

            var maxVolumeColor = new D2DColor(0.36f, volumeParams.MaxVolumeColor);
            var priceLineMaxVolumeColor = new D2DColor(0.6f, volumeParams.MaxVolumeColor);

            var textAlignment = (volumeParams.DrawSide == Side.Left)
                ? DWriteTextAlignment.Leading
                : DWriteTextAlignment.Trailing;
            var priceTextColor = AreaIndicator.GetInverseColor(ref volumeParams.Color, 284, 295);
            var priceMaxVolumeTextColor = AreaIndicator.GetInverseColor(ref volumeParams.MaxVolumeColor, 805, 798);

            foreach (var volumeValue in volumeValues.OrderBy(p => p.Key))
            {
                if (Math.Abs(volumeValue.Value) < double.Epsilon) continue;

                // Every level whose total equals the maximum within float.Epsilon gets the
                // max-volume colors, so ties are all highlighted.
                var isMaxVolume = Math.Abs(maxVolume - volumeValue.Value) < float.Epsilon;
                var fillColor = isMaxVolume ? maxVolumeColor : color;
                var borderColor = isMaxVolume ? priceLineMaxVolumeColor : priceLineColor;
                var textColor = isMaxVolume ? priceMaxVolumeTextColor : priceTextColor;

                var x = volumeValue.Key;
                // Pixel positions are cached per price because each level's upper price is usually
                // the next level's own price.
                if (!volumes.TryGetValue(x, out float y1))
                {
                    y1 = (float) axis.ValueToY(x);
                    volumes.Add(x, y1);
                }

                // Adding one tick size gives the next price level, and the pixel distance between
                // the two levels sets the row height.
                var nextX = EquiVolumeParameters.GetTickSize(ChartHost.CurrentSymbol(), x, 'ȿ', 'ɛ');
                x += nextX;
                if (!volumes.TryGetValue(x, out float y2))
                {
                    y2 = (float) axis.ValueToY(x);
                    volumes.Add(x, y2);
                }

                var height = Math.Abs(y1 - y2);
                // The bar leaves a 2 px gap between rows and is never thinner than 1 px. With a
                // height of 10, the bar is 8 px tall and runs from y1-4 to y1+4, centred on the
                // price.
                var barHeight = Math.Max(height - 2f, 1f);
                var halfBarHeight = barHeight * 0.5f;
                var barWidth = (float) (batchSize * (volumeValue.Value / maxVolume));
                var barX = (volumeParams.DrawSide == Side.Left) ? 1f : chartWidth - barWidth;
                // The fill is skipped when the bar is 2 px or less, so thin rows show only their
                // outline.
                if (halfBarHeight > 1f)
                {
                    graph.FillRectangle(barX, y1 - halfBarHeight, barWidth, barHeight, fillColor);
                }
                graph.DrawRectangle(barX, y1 - halfBarHeight, barWidth, barHeight, borderColor, 1f);
                // Values are printed only when the row is at least as tall as the measured sample
                // text.
                if (volumeParams.DisplayValues && height >= textSize.height)
                {
                    D2DWinFormExtensions.DrawText(graph,
                        volumeValue.Value.ToString(OnItemMouseEventArgs.DecodeString(7, 7, 174896129), (IFormatProvider) ColoredAreaDataExtensions.GetFormatProvider(372, 338)),
                        textColor, chart.Font, new D2DRect(barX, y1 - height * 0.5f, barWidth, height), textAlignment,
                        DWriteParagraphAlignment.Center,
                        chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                }
            }
        }

        public override bool HitTest(D2DPoint mouse)
        {
            ValueRange = null;
            if (((DrawingObject2)ChartHost)?.GetContext()?.Chart == null) return false;

            var axis = ((DrawingObject2)ChartHost).GetContext();
            float chartWidth = axis.Chart.PanelWidth - axis.Chart.PriceScaleWidth;
            var batchSize = chartWidth * 0.15f;

            var volumeParams = GetParameters();
            if (volumeParams == null) return false;

            // The hover band has the same width as the longest possible bar, on the configured
            // side.
            var onArea = (volumeParams.DrawSide == Side.Left)
                ? mouse.x < batchSize
                : mouse.x > chartWidth - batchSize;

            // A NaN anchor marks the mouse as outside the band, and Draw then shows nothing.
            AnchorPoint = (onArea) ? mouse : D2DPoint.NaN;

            var price = axis.YToValue(mouse.y);
            if (double.IsNaN(price)) return false;
            if (double.IsInfinity(price)) return false;

            var tickSize = EquiVolumeParameters.GetTickSize(ChartHost.CurrentSymbol(), price, 'ν', 'ϙ');
            // Rounding to the tick step lets the price match the cache keys, which are looked up
            // by exact double equality.
            price = EquiVolumeShadowParameters.RoundToStep(price, tickSize, 2, 2);

            if (PointCache == null || !PointCache.TryGetValue(price, out double volume)) return false;

            // ValueRange is set even when the mouse is outside the band, so TryGetLabel can still
            // report the level while the method returns false.
            ValueRange = new Tuple<double, double>(price, volume);
            return onArea;
        }

        public override void Draw(D2DGraphics graph)
        {
            var anchor = AnchorPoint;
            if (graph == null) return;
            // Draw exits here when the last hit test put the mouse outside the bar band.
            if (ChartElement.IsNaNPoint(ref anchor, 744, 756)) return;
            if (PointCache == null) return;
            if (((DrawingObject2)ChartHost)?.GetContext() == null) return;
            if (ValueRange == null) return;

            var values = new Dictionary<string, string>
            {
                {SpeedLinesOverlay.DecodeString(2051959300, 4, null), StringFormatter.FormatVolume(ValueRange.Item2, 'ϋ', 941)},
                {HeatmapParameters.DecodeString(6, 220965469, typeof(Indicators), null), ChartHost.FormatValue(ValueRange.Item1)}
            };
            DrawValueLabel(graph, anchor, values);
        }

        private RealTimeVolumeParameters GetParameters()
        {
            var overlays = ((DrawingObject2)ChartHost)?.GetContext()?.Chart?.VolumeOverlays;
            if (overlays == null) return null;

            // This returns null when no RealTime entry exists or its settings are of another
            // parameter type, which disables every other method.
            if (!overlays.TryGetValue(VolumeOverlay.RealTime, out VolumeOverlayParameters parameters)) return null;

            return parameters as RealTimeVolumeParameters;
        }

        internal override bool TryGetLabel(out string name, out Dictionary<string, string> values, out double price)
        {
            // The out values are reset so callers get null or NaN whenever no level was hit.
            name = null;
            values = null;
            price = double.NaN;
            if (ValueRange == null) return false;

            name = calneVo.Extensions.EnumToString(VolumeOverlay.RealTime);
            values = new Dictionary<string, string>();
            price = ValueRange.Item1;

            // When no host is available, the price is formatted directly instead of through the
            // host's formatter.
            var priceText = (ChartHost != null)
                ? ChartHost.FormatValue(price)
                : price.ToString(OnItemMouseEventArgs.DecodeString(1, 12, 174896135), (IFormatProvider) ColoredAreaDataExtensions.GetFormatProvider(802, 772));
            values.Add(HeatmapParameters.DecodeString(8, 220965459, typeof(TypeMarker), null), priceText);
            values.Add(SpeedLinesOverlay.DecodeString(2051959299, 3, null), StringFormatter.FormatVolume(ValueRange.Item2, 'ô', 146));
            return true;
        }
    }
}
