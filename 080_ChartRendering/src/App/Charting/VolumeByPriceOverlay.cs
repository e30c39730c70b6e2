/*
 * Draws a volume-by-price histogram beside the chart and lets the user hover a band to see its
 * figures. Draw buckets the visible bars' volume into price bands sized from the average true
 * range, splitting each band into buy and sell volume by whether the bar closed above its open. It
 * then stacks horizontal bars for each band on the chosen side, stores each band's pixel bounds in
 * its bin, and publishes the finished map under a lock. HitTest reads that map to pick the band
 * under the pointer, and DrawSelection and TryGetLabel report the picked band, so they only have
 * something to show after a Draw and a successful HitTest.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    internal sealed class VolumeByPriceOverlay : ValuePanelItem
    {
        /// <summary>
        /// Guards the swap of the volumeByPrice reference between Draw, which replaces it, and
        /// HitTest, which copies its values.
        /// </summary>
        private readonly object sync;
        /// <summary>
        /// Holds the bins from the last Draw that reached the publish step; an early return in Draw
        /// leaves the previous map in place.
        /// </summary>
        private ConcurrentDictionary<int, PriceBin> volumeByPrice;
        /// <summary>
        /// Set by HitTest (null on a miss) and read by DrawSelection and TryGetLabel without the
        /// lock.
        /// </summary>
        private PriceBin selectedZone;
        /// <summary>
        /// Time of the last visible bar, taken as ticks from the bar times in Draw.
        /// </summary>
        private DateTime nearestTime;
        /// <summary>
        /// Time of the first visible bar, set in Draw alongside nearestTime.
        /// </summary>
        private AreaSeriesRenderer.TimeStamp firstTime;
        public VolumeByPriceOverlay(CandleCursorHandler handler) : base(handler)
        {
            sync = new object();
            nearestTime = DateTime.MinValue;
            firstTime.Time = DateTime.MinValue;
        }
        /// <summary>
        /// Any missing chart, bars, settings or usable range returns before the publish at the end,
        /// so hit testing keeps using the previous bins.
        /// </summary>
        public override void Draw(D2DGraphics g)
        {
            if (g == null) return;
            StockChartControl chart = panel?.GetPanel()?.Chart;
            if (chart == null) return;
            if (panel?.Bars() == null) return;
            VolumeByPriceParameters volumeByPriceParameters = GetVolumeByPriceParameters();
            if (volumeByPriceParameters == null) return;
            double[] times = null;
            double[] opens = null;
            double[] highs = null;
            double[] lows = null;
            double[] closes = null;
            double[] vols = null;
            // The arrays are filled through ref; the checks below stop the draw when times, closes
            // or vols are missing, differ in length or hold no bars.
            StringDecoder.LoadBarArrays(panel.Bars(), -1, ref times, ref opens, ref highs, ref lows, ref closes, ref vols, 644, 668);
            if (times == null) return;
            if (closes == null) return;
            if (vols == null) return;
            if (times.Length != closes.Length) return;
            if (times.Length != vols.Length) return;
            if (times.Length < 1) return;
            // Band height is the 14-bar average true range divided by the user factor. For
            // example, an ATR of 3.0 with a factor of 6 gives bands 0.5 high, so a close of 101.3
            // (202.6 bands) rounds to band 203, which runs from 101.25 to 101.75.
            // A zero or NaN range would make every key below meaningless.
            double range = NormalizePrice(panel.ComputeAverageTrueRange(14) / volumeByPriceParameters.PriceRangeATRFactor);
            if (double.IsNaN(range) || double.IsInfinity(range) || Math.Abs(range) < double.Epsilon) return;
            // A fresh local map is built on every draw and only replaces the field at the end, so
            // HitTest never sees a half-filled map.
            ConcurrentDictionary<int, PriceBin> volumeByPrice = new ConcurrentDictionary<int, PriceBin>();
            // The visible bar range is clamped to the array bounds; an empty or inverted range
            // stops the draw.
            int firstIndex = chart.FirstBarIndex;
            int lastIndex = chart.LastBarIndex;
            if (firstIndex < 0) firstIndex = 0;
            if (lastIndex >= times.Length) lastIndex = times.Length - 1;
            if (lastIndex < firstIndex) return;
            double maxSum = double.NegativeInfinity;
            double open;
            double close;
            double volume;
            for (int bar = firstIndex; bar <= lastIndex; bar++)
            {
                open = opens[bar];
                close = closes[bar];
                volume = vols[bar];
                // The key is the band index of the rounded close, so a bin holds the closes from
                // (key - 0.5) * range to (key + 0.5) * range, whatever close produced them.
                int key = (int)KagiSeriesRenderer.RoundPrice(close / range, 'ͻ', 876);
                // AddOrUpdate returns the existing bin for a known key and inserts the new one
                // otherwise, so each band gets one bin.
                var bz = volumeByPrice.AddOrUpdate(key, new PriceBin(), (i, v) => v);
                if (bz != null)
                {
                    // A bar whose close equals its open counts as sell volume, so BuyVolume plus
                    // SellVolume always equals TotalVolume.
                    if (close > open)
                        bz.BuyVolume += volume;
                    else
                        bz.SellVolume += volume;
                    bz.TotalVolume += volume;
                    bz.PriceLow = (key - 0.5) * range;
                    bz.PriceHigh = bz.PriceLow + range;
                    maxSum = StyleFlags.GreaterOf(bz.TotalVolume, maxSum, '͎', '̾');
                }
            }
            // These times are set before the maxSum checks, so they update even when nothing is
            // drawn.
            firstTime.Time = new DateTime((long)times[firstIndex]);
            nearestTime = new DateTime((long)times[lastIndex]);
            // maxSum divides every bar width below, so an infinite, NaN or zero value stops the
            // draw.
            if (CursorController.IsInfinite(maxSum, 'ɍ', 579)) return;
            if (double.IsNaN(maxSum)) return;
            if (Math.Abs(maxSum) < double.Epsilon) return;
            //
            // Zone parameters
            //
            float _right = chart.ChartWidth - ChartState.MeasureRectScale(ref panel.GetPanel().ClipRect, '˄', 658);
            // Bar widths are a share of this width: with _right at 800 the width is 120, and a
            // band with buy 300 and sell 200 against a maxSum of 1000 gets bars 36 and 24 pixels
            // wide.
            float zoneWidth = _right * 0.15f;
            // With DoNotColor both halves use the uniform colour, so buy and sell bars look alike.
            D2DColor buyColor = volumeByPriceParameters.BarColoring == Colorings.DoNotColor ? volumeByPriceParameters.UniformColor : volumeByPriceParameters.BuyColor;
            D2DColor sellColor = volumeByPriceParameters.BarColoring == Colorings.DoNotColor ? volumeByPriceParameters.UniformColor : volumeByPriceParameters.SellColor;
            // Label text colour comes from an even mix of the buy and sell colours, and its alpha
            // is forced to 1 so labels stay opaque over the bars.
            D2DColor mixColor = StyleFlags.AddColors(ChartSurface.ScaleColor(buyColor, 0.5f, 'Ç', 217), ChartSurface.ScaleColor(sellColor, 0.5f, 'Θ', 902), 632, 'ɨ');
            D2DColor vTextColor = ColorFactory.ToTextColor(ref mixColor, 941, 906);
            vTextColor.a = 1f;
            // Fills use 0.6 alpha while outlines use the full colour.
            D2DColor buyFill = new D2DColor(0.6f, buyColor);
            D2DColor sellFill = new D2DColor(0.6f, sellColor);
            // The text alignment follows the side, Trailing on the left and Leading on the right.
            DWriteTextAlignment textAlignment = volumeByPriceParameters.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left ? DWriteTextAlignment.Trailing : DWriteTextAlignment.Leading;
            //
            // Redraw zone
            //
            float n = volumeByPriceParameters.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left ? 1.0f : -1.0f;
            // Caches price-to-pixel results for this draw, so a boundary shared by adjacent bands
            // is converted once when its two computed prices are equal.
            var d1 = new Dictionary<double, float>();
            // Bands are visited in ascending key order, that is from the lowest price band upward.
            using (var orderedVolumeByPrice = volumeByPrice.OrderBy(k => k.Key).GetEnumerator())
            {
                while (orderedVolumeByPrice.MoveNext())
                {
                    // Volume U/D
                    var zone = orderedVolumeByPrice.Current;
                    if (zone.Value != null)
                    {
                        float vX1 = volumeByPriceParameters.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left ? 1f : _right;
                        // vY1 is the centre price of the band (key times range), not its low edge.
                        double vY1 = zone.Key * range;
                        double vY2 = vY1 + range;
                        float vZoneYPos1 = FireToZone(vY1, ref d1);
                        float vZoneYPos2 = FireToZone(vY2, ref d1);
                        // The band height in pixels comes from the gap between the two converted
                        // prices.
                        float vOffsetY = DrawingObject.Max(vZoneYPos1 - vZoneYPos2, 2f, 533, 531);
                        // Moving the top up by half the height centres the rectangle on the pixel
                        // of key times range, matching the PriceLow and PriceHigh stored for the
                        // bin.
                        vZoneYPos1 -= vOffsetY * 0.5f;
                        //
                        // TotalUpVolume
                        //
                        double vVol = zone.Value.BuyVolume;
                        // A band with no buy volume gets no rectangle and leaves vX1 unchanged, so
                        // the sell bar starts at the edge.
                        if (vVol > double.Epsilon)
                        {
                            float vW1 = (float)((vVol / maxSum) * zoneWidth);
                            // The height is one pixel less than the band height, leaving a gap
                            // between neighbouring bands.
                            var vRect = new D2DRect(volumeByPriceParameters.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left ? vX1 : vX1 - vW1, vZoneYPos1, vW1, vOffsetY - 1f);
                            HeikinAshiRenderer.FillRectangleBody(g, vRect, buyFill, 307, 362);
                            HeatmapPriceStyle.DrawRectangleHelper(g, vRect, buyColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 789, '̉');
                            if (volumeByPriceParameters.DisplayValues)
                            {
                                string vOriginalText = OnChangeTimeframeArgs.FormatVolume(vVol, 1, 552, 596);
                                var vTextSize = chart.MeasureText(g, vOriginalText, chart.Font);
                                // The value is written only when its measured size passes both
                                // checks against the rectangle; otherwise the bar is drawn without
                                // text.
                                if (vTextSize.width <= ChartState.MeasureRectScale(ref vRect, '̻', 877))
                                {
                                    if (vTextSize.height <= vRect.Height)
                                        g.DrawText(vOriginalText, vTextColor, chart.Font, vRect, textAlignment, DWriteParagraphAlignment.Center, chart.Font.Bold ? DWriteFontWeight.BOLD : DWriteFontWeight.NORMAL, chart.Font.Italic ? DWriteFontStyle.ITALIC : DWriteFontStyle.NORMAL);
                                }
                            }
                            //
                            //  Shift for next histogram visual part
                            //
                            vX1 += vW1 * n;
                        }
                        //
                        // Down volume
                        //
                        vVol = zone.Value.SellVolume;
                        // Sell volume is drawn the same way as buy volume, stacked after it.
                        if (vVol > double.Epsilon)
                        {
                            float vW1 = (float)((vVol / maxSum) * zoneWidth);
                            var vRect = new D2DRect(volumeByPriceParameters.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left ? vX1 : vX1 - vW1, vZoneYPos1, vW1, vOffsetY - 1f);
                            HeikinAshiRenderer.FillRectangleBody(g, vRect, sellFill, 10, 83);
                            HeatmapPriceStyle.DrawRectangleHelper(g, vRect, sellColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 508, 'Ǡ');
                            if (volumeByPriceParameters.DisplayValues)
                            {
                                string vOriginalText = OnChangeTimeframeArgs.FormatVolume(vVol, 1, 922, 998);
                                var vTextSize = chart.MeasureText(g, vOriginalText, chart.Font);
                                if (vTextSize.width <= ChartState.MeasureRectScale(ref vRect, 'ƾ', 488))
                                {
                                    if (vTextSize.height <= vRect.Height)
                                        g.DrawText(vOriginalText, vTextColor, chart.Font, vRect, textAlignment, DWriteParagraphAlignment.Center, chart.Font.Bold ? DWriteFontWeight.BOLD : DWriteFontWeight.NORMAL, chart.Font.Italic ? DWriteFontStyle.ITALIC : DWriteFontStyle.NORMAL);
                                }
                            }
                            //
                            //  Shift for next histogram visual part
                            //
                            vX1 += vW1 * n;
                        }
                        //
                        // Additional Info
                        //
                        zone.Value.LeftX = vX1;
                        zone.Value.TopY = vZoneYPos1;
                        zone.Value.BottomY = vZoneYPos1 + vOffsetY - 1f;
                    }
                }
            }
            // Only the reference swap is locked; the bins were fully filled above before they
            // become visible to HitTest.
            lock (sync) this.volumeByPrice = volumeByPrice;
        }
        /// <summary>
        /// Copies the current bins under the lock and returns the first whose stored pixel bounds
        /// contain the point, also storing the point as Anchor for DrawSelection.
        /// </summary>
        public override bool HitTest(D2DPoint point)
        {
            StockChartControl chart = panel?.GetPanel()?.Chart;
            if (chart == null) return false;
            VolumeByPriceParameters volumeByPriceParameters = GetVolumeByPriceParameters();
            if (volumeByPriceParameters == null) return false;
            float _right = chart.ChartWidth - ChartState.MeasureRectScale(ref panel.GetPanel().ClipRect, 'ȡ', 631);
            List<PriceBin> list = new List<PriceBin>();
            lock (sync)
            {
                if (volumeByPrice != null) list.AddRange(volumeByPrice.Values);
            }
            // Clearing first means a miss also drops the previous selection.
            selectedZone = null;
            foreach (var obj in list)
            {
                if (point.y < obj.TopY) continue;
                if (point.y > obj.BottomY) continue;
                // On the left a hit runs from x 1 to LeftX, on the right from LeftX to the plot's
                // right edge; for any other side only the vertical bounds are checked.
                if (volumeByPriceParameters.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left)
                {
                    if (point.x < 1) continue;
                    if (point.x > obj.LeftX) continue;
                }
                else if (volumeByPriceParameters.DrawSide == VolumeByPriceParameters.DrawSideEnum.Right)
                {
                    if (point.x < obj.LeftX) continue;
                    if (point.x > _right) continue;
                }
                selectedZone = obj;
                Anchor = point;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Draws a label at the point stored by the last successful HitTest.
        /// </summary>
        public override void DrawSelection(D2DGraphics g)
        {
            D2DPoint point = Anchor;
            if (g == null) return;
            if (selectedZone == null) return;
            if (panel?.GetPanel()?.Chart == null) return;
            // Holds five entries: buy and sell volume, a pair of looked-up texts, and the band's
            // low and high prices formatted by the panel.
            var tooltipItems = new Dictionary<string, string>();
            tooltipItems.Add(StringDecoder.DecodeString(309606478, 1, null, 19), OnChangeTimeframeArgs.FormatVolume(selectedZone.BuyVolume, 1, 253, 129));
            tooltipItems.Add(PriceAggregator.ResolveEncodedString(1481494132, null, 8), OnChangeTimeframeArgs.FormatVolume(selectedZone.SellVolume, 1, 1014, 906));
            tooltipItems.Add(RealTimeVolumeRenderer.LookupText('ù', 1309737257, null, 6), RealTimeVolumeRenderer.LookupText('\u000B', 1309737260, null, 3));
            tooltipItems.Add(IntrabarsVolumeParameters.DecodeText(1846968479, 12L, null, 0), panel.FormatValue(selectedZone.PriceLow));
            tooltipItems.Add(PriceAggregator.ResolveEncodedString(1481494084, null, 7), panel.FormatValue(selectedZone.PriceHigh));
            DrawValueLabel(g, point, tooltipItems);
        }
        /// <summary>
        /// Returns null when the chart has no overlay settings, no volume-by-price entry, or an
        /// entry of another type.
        /// </summary>
        private VolumeByPriceParameters GetVolumeByPriceParameters()
        {
            if (panel?.GetPanel()?.Chart?.VolumeOverlayParameters == null) return null;
            VolumeOverlayParameters volumeOverlayParameters;
            if (panel.GetPanel().Chart.VolumeOverlayParameters.TryGetValue(VolumeOverlay.VolumeByPrice, out volumeOverlayParameters) == false) return null;
            return volumeOverlayParameters as VolumeByPriceParameters;
        }
        /// <summary>
        /// Converts a price to a pixel through the panel, reusing a cached result when pixelHash
        /// holds one; with a null pixelHash it converts every time.
        /// </summary>
        private float FireToZone(double value, ref Dictionary<double, float> pixelHash)
        {
            float pixel = float.NaN;
            if (pixelHash != null)
            {
                if (pixelHash.TryGetValue(value, out pixel) == false)
                {
                    pixel = (float)panel.GetPanel().ValueToPixel(value);
                    pixelHash.Add(value, pixel);
                }
            }
            else pixel = (float)panel.GetPanel().ValueToPixel(value);
            return pixel;
        }
        /// <summary>
        /// Returns false with null texts and a NaN height when no band is selected.
        /// </summary>
        internal override bool TryGetLabel(out string volumeOverlay, out Dictionary<string, string> description, out double height)
        {
            volumeOverlay = null;
            description = null;
            height = double.NaN;
            if (selectedZone == null) return false;
            volumeOverlay = VolumeOverlay.VolumeByPrice.EnumToString();
            description = new Dictionary<string, string>();
            description.Add(StringDecoder.DecodeString(309606473, 6, null, 2), OnChangeTimeframeArgs.FormatVolume(selectedZone.BuyVolume, 1, 444, 448));
            description.Add(PriceAggregator.ResolveEncodedString(1481494136, null, 4), OnChangeTimeframeArgs.FormatVolume(selectedZone.SellVolume, 1, 550, 602));
            description.Add(RealTimeVolumeRenderer.LookupText('¶', 1309737262, null, 1), RealTimeVolumeRenderer.LookupText('`', 1309737261, null, 2));
            description.Add(IntrabarsVolumeParameters.DecodeText(1846968475, 2L, null, 4), panel.FormatValue(selectedZone.PriceLow));
            description.Add(PriceAggregator.ResolveEncodedString(1481494081, null, 2), panel.FormatValue(selectedZone.PriceHigh));
            // The height is the middle of the band, so a band from 101.25 to 101.75 reports 101.5.
            height = ((selectedZone.PriceHigh + selectedZone.PriceLow) * 0.5);
            return true;
        }
        /// <summary>
        /// Only the colour is used; check and key do not affect the result.
        /// </summary>
        internal static int ColorToInt(ref D2DColor color, int check, char key)
        {
            return color.ToInt();
        }
        /// <summary>
        /// The cast throws if the connection's transaction is not an SQLiteTransaction.
        /// </summary>
        internal static SQLiteTransaction BeginTransaction2<T0>(T0 connection, short check, int key) where T0 : System.Data.Common.DbConnection
        {
            return (SQLiteTransaction)connection.BeginTransaction();
        }
        /// <summary>
        /// Passes the reader straight to SerializationSupport.ReadChartSelection; check and key are
        /// not used.
        /// </summary>
        internal static ChartSelection ReadChartSelection<T0>(T0 reader, int check, short key) where T0 : BinaryReader
        {
            return SerializationSupport.ReadChartSelection(reader);
        }
        /// <summary>
        /// Passes value, previous and period to calneVo.Extensions.XAverage; check and key are not
        /// used.
        /// </summary>
        internal static double ComputeAverage(double value, double previous, int period, short check, int key)
        {
            return calneVo.Extensions.XAverage(value, previous, period);
        }
        /// <summary>
        /// Per-band totals and bounds filled in Draw; LeftX, TopY and BottomY are pixel positions
        /// from the last draw and are what HitTest compares the pointer against.
        /// </summary>
        private sealed class PriceBin
        {
            public double BuyVolume;
            public double PriceHigh;
            public float LeftX;
            public float BottomY;
            public double PriceLow;
            public float TopY;
            public double SellVolume;
            public double TotalVolume;
        }
    }
}
