/*
 * Draws a Heikin-Ashi candle chart onto a Direct2D surface for the bars between the chart's start
 * and stop indexes. Draw reads the bar series, builds each smoothed candle from the raw bar and
 * the previous smoothed candle, then draws a wick line and a body rectangle for each bar. Body
 * colour is chosen by direction, or by a per-bar colour when one is set. PaintCandle supplies the
 * gradient body used in 3D style. GetActualCandleWidth gives the horizontal position of each
 * candle, and Max and Min give the wick extremes.
 */
using System;
using System.Linq;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class HeikinAshiCandleRenderer : ChartPanel
    {
        /// <summary>
        /// Does nothing when the series is missing or empty, and falls back to default parameters
        /// when none are registered. Any exception is passed to the chart's handler, so a failure
        /// leaves the candles drawn up to that bar.
        /// </summary>
        public override void Draw(D2DGraphics aGraphics, bool skipInteractions = false)
        {
            try
            {
                var ASerie = (Series as ChartDataLoader)?.GetLineStyle() as BarSerie;

                if (ASerie == null)
                    return;

                if (ASerie._Count < 1)
                    return;

                var ItemParams = GetPriceStyleParameters();

                if (ItemParams == null)
                    ItemParams = new HeikinAshiParameters();

                // Half the border width, by integer division, widens each body on both sides; a
                // border of 1 gives 0.
                int BorderWidth = Chart.CandleBorderWidth;
                int CandlesBorder = BorderWidth / 2;

                if (CandlesBorder < 1)
                    CandlesBorder = 0;

                double Delta = 0;
                var Lst = Chart.GetVisibleBarsCount();

                // GetActualCandleWidth(n) minus GetActualCandleWidth(n-1) is one slot width, so
                // Delta starts as half a slot less the half border. Example: 800 px usable and 40
                // bars give a 20 px slot, so with border 1 Delta = 10 - 0 = 10, capped at 20, then
                // ceil(7.5) = 8. That gives a body 16 px wide.
                if (Lst > 1)
                {
                    var PrevWidth = GetActualCandleWidth(Lst - 1);
                    Delta = (GetActualCandleWidth(Lst) - PrevWidth) / 2 - Chart.CandleBorderWidth / 2;

                    if (Delta > 20)
                        Delta = 20;

                    if (Delta > Chart.MaxCandleWidth)
                        Chart.MaxCandleWidth = (int)OnPaintEventArgs.RoundValue(Delta, 615, 590);

                    Delta = Math.Ceiling(Delta * 0.75);
                }

                // When IsOddIndex differs between the border width and Delta, Delta drops by one.
                // When both agree and Delta is odd by that test, Delta also drops by one, but only
                // with a border of 1 and a Delta above 1.
                if (Series.IsOddIndex(BorderWidth) != Series.IsOddIndex((int)Delta))
                    Delta--;
                else
                {
                    if (Series.IsOddIndex((int)Delta) && BorderWidth == 1 && Delta > 1)
                        Delta--;
                }

                double X1 = 0;
                double X2 = 0;
                double Y1 = 0;
                double Y2 = 0;

                var UpColor = ((HeikinAshiParameters)ItemParams).UpColor;
                var DownColor = ((HeikinAshiParameters)ItemParams).DownColor;

                // Per-bar colours are turned off when the symbol name contains the resolved
                // resource string.
                var UseBarColors = !Chart.SymbolName.Contains(TpoProfile.ResolveString(775985684, typeof(StockChartControl.StringResources), 6, null));

                // A negative start index is clamped and written back to the chart, so the chart's
                // own state is changed by drawing.
                if (Chart.StartIndex < 0)
                    Chart.StartIndex = 0;

                int DrawnCount = 0;
                // The stop index is inclusive, so the loop bound is one past it.
                int StopIndex = Chart.StopIndex + 1;

                // Underlying bars are drawn first so the candles paint over them.
                if (Chart.DrawUnderlyingBars)
                    (Series as ChartDataLoader)?.DrawBars(aGraphics);

                double HOpen = 0;
                double HHigh = 0;
                double HLow = 0;
                double HClose = 0;

                var PrevHOpen = double.NaN;
                var PrevHClose = double.NaN;

                var Close = double.NaN;
                var Open = double.NaN;
                var Low = double.NaN;
                var High = double.NaN;

                DateTime ADateTime = default;
                double AVolume = 0;

                // Seeds the previous smoothed open and close from the nearest earlier bar that has
                // all four prices, walking backwards from just before the visible range. This
                // keeps the first visible candle from starting cold when history exists.
                if (Chart.StartIndex > 0)
                {
                    for (int j = Chart.StartIndex - 1; j >= 0; j--)
                    {
                        ResourceStrings.FetchBarItem<BarSerieInterface>(ASerie, j, ref ADateTime, ref Open, ref High, ref Low, ref Close, ref AVolume, 664, 678);

                        if (DoubleUtil.IsNaN(Open))
                            continue;

                        if (DoubleUtil.IsNaN(High))
                            continue;

                        if (DoubleUtil.IsNaN(Low))
                            continue;

                        if (DoubleUtil.IsNaN(Close))
                            continue;

                        PrevHOpen = (Open + Close) * 0.5;
                        PrevHClose = (Close + High + Low + Close) * 0.25;
                        break;
                    }
                }

                // Bars with any NaN price are skipped without advancing DrawnCount, so later
                // candles move one slot left rather than leaving a gap.
                for (int i = Chart.StartIndex; i < StopIndex; i++)
                {
                    ResourceStrings.FetchBarItem<BarSerieInterface>(ASerie, i, ref ADateTime, ref Open, ref High, ref Low, ref Close, ref AVolume, 563, 525);

                    if (DoubleUtil.IsNaN(Open))
                        continue;
    
                    if (DoubleUtil.IsNaN(High))
                        continue;

                    if (DoubleUtil.IsNaN(Low))
                        continue;

                    if (DoubleUtil.IsNaN(Close))
                        continue;

                    // With no earlier valid bar, the first drawn bar seeds the previous values
                    // from its own prices.
                    if (DoubleUtil.IsNaN(PrevHOpen))
                        PrevHOpen = (Open + Close) * 0.5;

                    if (DoubleUtil.IsNaN(PrevHClose))
                        PrevHClose = (Close + High + Low + Close) * 0.25;

                    DrawnCount++;

                    // Wick and body share one x centre. The first drawn candle sits at offset 0,
                    // and each next one sits one slot further right.
                    X1 = GetActualCandleWidth(DrawnCount);
                    X2 = X1;

                    // The smoothed open is the midpoint of the previous smoothed open and close,
                    // and the smoothed close is the mean of the four raw prices. High and low are
                    // widened to include both smoothed values, so the wick always spans the body.
                    HOpen = (PrevHOpen + PrevHClose) * 0.5;
                    HClose = (Open + High + Low + Close) * 0.25;
                    HHigh = Max(High, HOpen, HClose);
                    HLow = Min(Low, HOpen, HClose);

                    // These values carry into the next bar, so the loop must run in index order.
                    PrevHOpen = HOpen;
                    PrevHClose = HClose;

                    var ShadowColor = ((HeikinAshiParameters)ItemParams).ShadowColor;
                    var HasBarColor = false;

                    if (UseBarColors)
                    {
                        // Indexes past the end of BarColors count as transparent, meaning no
                        // override.
                        var BarColor = i < Chart.BarColors.Count ? Chart.BarColors[i] : D2DColor.Transparent;

                        if (BarColor != D2DColor.Transparent)
                        {
                            // A per-bar colour with near-zero alpha is made opaque so it stays
                            // visible.
                            if (BarColor.a < float.Epsilon)
                                BarColor.a = 1f;

                            ShadowColor = BarColor;
                            HasBarColor = true;
                        }
                    }

                    Y1 = Series.ScaleValue(HHigh);
                    Y2 = Series.ScaleValue(HLow);

                    // Equal scaled ends are pushed 2 px apart. The wick is still drawn only when
                    // high and low differ in value.
                    if (Y2 == Y1)
                        Y1 = Y2 - 2;

                    if (Math.Abs(HHigh - HLow) > double.Epsilon)
                        aGraphics.DrawLine((float)X1, (float)Y1, (float)X2, (float)Y2, ShadowColor, Series.GetLineWidth(), DoubleUtil.ToDashStyle(Series.GetLineStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round);

                    // With a per-bar colour, both wick and body use that colour. Outlines still
                    // follow the candle's direction, the doji case gets no outline, and continue
                    // skips the normal colouring below.
                    if (HasBarColor)
                    {
                        Y1 = Series.ScaleValue(HOpen);
                        Y2 = Series.ScaleValue(HClose);

                        // A body whose scaled ends are under 3 px apart gets 2 px added to its
                        // bottom so it stays visible.
                        if (Y1 + 3 > Y2)
                            Y2 += 2;

                        var Rect = new D2DRect((float)(X1 - Delta - CandlesBorder), (float)Y1, 0, 0);
                        Rect.right = (float)(X2 + Delta + CandlesBorder);
                        Rect.bottom = (float)Y2;

                        // PaintCandle is called here without outline arguments, because the
                        // outline for this path is drawn below from the direction test.
                        if (Chart.ThreeDStyle)
                            PaintCandle(aGraphics, Rect, ShadowColor, false, D2DColor.Transparent);
                        else
                            aGraphics.FillRectangle(Rect, ShadowColor);

                        if (HOpen < HClose)
                        {
                            if (((HeikinAshiParameters)ItemParams).DrawOutlines)
                            {
                                if (((HeikinAshiParameters)ItemParams).UpOutlineColor != D2DColor.Transparent)
                                    aGraphics.DrawRectangle(Rect, ((HeikinAshiParameters)ItemParams).UpOutlineColor, 1, unvell.D2DLib.D2DDashStyle.Solid, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round);
                            }
                        }
                        else
                        {
                            if (HOpen > HClose)
                            {
                                if (((HeikinAshiParameters)ItemParams).DrawOutlines)
                                {
                                    if (((HeikinAshiParameters)ItemParams).DownOutlineColor != D2DColor.Transparent)
                                        aGraphics.DrawRectangle(Rect, ((HeikinAshiParameters)ItemParams).DownOutlineColor, 1, unvell.D2DLib.D2DDashStyle.Solid, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round);
                                }
                            }
                        }

                        continue;
                    }

                    // In a down candle the scaled open is the rectangle's top edge, and in an up
                    // candle it is the scaled close.
                    if (HOpen > HClose)
                    {
                        Y1 = Series.ScaleValue(HOpen);
                        Y2 = Series.ScaleValue(HClose);

                        if (Y1 + 3 > Y2)
                            Y2 += 2;

                        var Rect = new D2DRect((float)(X1 - Delta - CandlesBorder), (float)Y1, 0, 0);
                        Rect.right = (float)(X2 + Delta + CandlesBorder);
                        Rect.bottom = (float)Y2;

                        if (Chart.ThreeDStyle)
                            PaintCandle(aGraphics, Rect, DownColor, ((HeikinAshiParameters)ItemParams).DrawOutlines, ((HeikinAshiParameters)ItemParams).DownOutlineColor);
                        else
                            aGraphics.FillRectangle(Rect, DownColor);

                        if (((HeikinAshiParameters)ItemParams).DrawOutlines)
                        {
                            if (((HeikinAshiParameters)ItemParams).DownOutlineColor != D2DColor.Transparent)
                                aGraphics.DrawRectangle(Rect, ((HeikinAshiParameters)ItemParams).DownOutlineColor, 1, unvell.D2DLib.D2DDashStyle.Solid, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round);
                        }
                    }
                    else
                    {
                        if (HOpen < HClose)
                        {
                            Y1 = Series.ScaleValue(HClose);
                            Y2 = Series.ScaleValue(HOpen);

                            if (Y1 + 3 > Y2)
                                Y2 += 2;

                            var Rect = new D2DRect((float)(X1 - Delta - CandlesBorder), (float)Y1, 0, 0);
                            Rect.right = (float)(X2 + Delta + CandlesBorder);
                            Rect.bottom = (float)Y2;

                            if (Chart.ThreeDStyle)
                                PaintCandle(aGraphics, Rect, UpColor, ((HeikinAshiParameters)ItemParams).DrawOutlines, ((HeikinAshiParameters)ItemParams).UpOutlineColor);
                            else
                                aGraphics.FillRectangle(Rect, UpColor);

                            if (((HeikinAshiParameters)ItemParams).DrawOutlines)
                            {
                                if (((HeikinAshiParameters)ItemParams).UpOutlineColor != D2DColor.Transparent)
                                    aGraphics.DrawRectangle(Rect, ((HeikinAshiParameters)ItemParams).UpOutlineColor, 1, unvell.D2DLib.D2DDashStyle.Solid, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round);
                            }
                        }
                        else
                        {
                            // For a doji, where the smoothed open equals the close, a flat bar in
                            // the shadow colour is drawn. It is at least 1 px tall and is never
                            // painted with a gradient or outline.
                            Y1 = Series.ScaleValue(HClose);
                            Y2 = Series.ScaleValue(HOpen);

                            if (Y2 == Y1)
                                Y1 = Y2 - 1;

                            var Rect = new D2DRect((float)(X1 - Delta - CandlesBorder), (float)Y1, 0, 0);
                            Rect.right = (float)(X2 + Delta + CandlesBorder);
                            Rect.bottom = (float)Y2;

                            aGraphics.FillRectangle(Rect, ((HeikinAshiParameters)ItemParams).ShadowColor);
                        }
                    }
                }

                // The line runs from the left edge to the right margin at the series' last price.
                if (((HeikinAshiParameters)ItemParams).DrawLastPriceLine)
                {
                    var LastY = (float)Series.ScaleValue(((BarSerieInterface)ASerie).GetLastPrice());
                    var AWidth = Chart.ClientWidth - Chart.RightBorderMargin;

                    aGraphics.DrawLine(0, LastY, AWidth, LastY, ((HeikinAshiParameters)ItemParams).LastPriceLineColor, ((HeikinAshiParameters)ItemParams).LastPriceLineWidth, ((HeikinAshiParameters)ItemParams).LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round);
                }
            }
            catch (Exception ex)
            {
                Chart?.HandleException(ex);
            }
        }


        /// <summary>
        /// Fills the body with a vertical gradient from the given colour at the top to a shade 20
        /// percent darker or lighter at the bottom, then draws the optional outline. Bodies under 2
        /// px tall get a flat fill, and no drawing happens without a chart.
        /// </summary>
        private void PaintCandle(D2DGraphics aGraphics, D2DRect Rect, D2DColor Color, bool DrawOutlines= false, D2DColor OutlineColor = default)
        {
            D2DColor CenterColor;
            D2DBrush ABrush = null;

            if (Chart == null)
                return;

            if (Rect.Height < 2)
            {
                aGraphics.FillRectangle(Rect, Color);
                return;
            }

            // Colours whose computed luminance code is above 127 are darkened, and others are
            // lightened, so the gradient keeps contrast either way.
            if (TradeRecord.ComputeLuminanceCode(ref Color, 18, 120) > 127)
                CenterColor = ChartConstants.DarkenColor(ref Color, 0.2f, 1022, 'Δ');
            else
                CenterColor = ChartTexts.LightenColor(ref Color, 0.2f, 504, 511);

            var ColorStops = new[]
            {
                new D2DGradientStop(0, Color),
                new D2DGradientStop(1, CenterColor),
            };

            // The gradient brush is created per candle and disposed in finally, even when filling
            // fails.
            try
            {
                ABrush = Chart.Device.CreateLinearGradientBrush(Rect.left, Rect.top,
                                                                Rect.left, Rect.bottom,
                                                                ColorStops);

                aGraphics.FillRectangle(Rect, ABrush);
            }
            finally
            {
                if (ABrush is D2DLinearGradientBrush)
                    ((D2DLinearGradientBrush)ABrush).Dispose();
            }

            if (DrawOutlines)
            {
                if (OutlineColor != D2DColor.Transparent)
                    aGraphics.DrawRectangle(Rect, OutlineColor, 1, unvell.D2DLib.D2DDashStyle.Solid, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round);
            }
        }

        /// <summary>
        /// Returns null when there is no chart, no Heikin-Ashi entry, or an entry of another type.
        /// Draw then substitutes default parameters.
        /// </summary>
        private HeikinAshiParameters GetPriceStyleParameters()
        {
            if (Chart == null)
                return null;

            if (!Chart.PriceStyles.TryGetValue(PriceStyleEnum.psHeikinAshi, out var AParams))
                AParams = null;

            return AParams as HeikinAshiParameters;
        }

        /// <summary>
        /// Returns the x offset of the itemCount-th visible candle as (itemCount - 1) slots. A slot
        /// is the client width minus both margins, divided by the visible bar count. Example: 800
        /// px over 40 bars with itemCount 3 gives 40. With no visible bars the slot is 0, so every
        /// call returns 0.
        /// </summary>
        private double GetActualCandleWidth(int itemCount)
        {
            double DX = 0;
            double Value = 0;
            int Count = Chart.GetVisibleBarsCount();

            DX = Chart.ClientWidth - Chart.RightBorderMargin - Chart.LeftBorderMargin;

            if (Count > 0)
                Value = DX / Count;

            return (itemCount - 1) * Value;
        }

        /// <summary>
        /// Used for the smoothed high over the raw high and both smoothed body values.
        /// </summary>
        private double Max(double aValue, double bValue, double cValue)
        {
            return new[] { aValue, bValue, cValue }.Max();
        }

        /// <summary>
        /// Used for the smoothed low over the raw low and both smoothed body values.
        /// </summary>
        private double Min(double aValue, double bValue, double cValue)
        {
            double Result = new[] { aValue, bValue, cValue }.Min();
            return Result;
        }
    }
}
