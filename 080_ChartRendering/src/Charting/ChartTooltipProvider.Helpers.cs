/*
 * Draws the bars and price labels of a price profile with Direct2D, and computes a price range
 * from the first part of a paged set of values. BarDrawer.DrawBar and PocLineState.DrawPriceLabel
 * each map prices to y positions through GetOrCacheValue, passing a dictionary that the owning
 * state object holds. ProfileBuildState.BuildRange needs no drawing state and returns an
 * EquiVolumeShadowModel that the caller uses.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
namespace Charting
{
    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    {
        private sealed partial class BarDrawer
        {
            internal void DrawBar(double toPrice, double fromPrice, D2DColor color)
            {
                // Both ends are mapped and checked before anything is drawn, so if either y
                // position fails a check the bar is skipped entirely.
                float num1 = this.Chart.GetOrCacheValue(fromPrice, this.Cache);
                if (StockChartDX.Resources.Cursors.IsInfiniteValue(num1, 288, 311))
                {
                    return;
                }
                if (ChartUtilities.IsInvalidValue(num1, 'Ȥ', 533))
                {
                    return;
                }
                float num2 = this.Chart.GetOrCacheValue(toPrice, this.Cache);
                if (StockChartDX.Resources.Cursors.IsInfiniteValue(num2, 0, 23))
                {
                    return;
                }
                if (ChartUtilities.IsInvalidValue(num2, '\u009C', 173))
                {
                    return;
                }
                // The height comes from the y difference between the two prices, and the
                // rectangle's top is placed at the fromPrice position.
                float num3 = ChartStateRecord.ComputeMagnitude(num2 - num1, '̢', 'ͨ');
                var rectangleF = new D2DRect(this.BarLeft, num1, this.BarWidth, num3);
                VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(this.Graphics, rectangleF, color, 'ȇ', 604);
                // Each price also gets a 1px horizontal tick that starts at the bar's right edge
                // and is one bar width long. For example, with BarLeft 10 and BarWidth 5, both
                // ticks run from x 15 to x 20.
                this.Graphics.DrawLine(rectangleF.right, num1, rectangleF.right + this.BarWidth, num1, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                this.Graphics.DrawLine(rectangleF.right, num2, rectangleF.right + this.BarWidth, num2, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        private sealed class PocLineState
        {
            /// <summary>
            /// Gives access to the chart, which supplies text measuring, the font and the
            /// price-to-y mapping.
            /// </summary>
            public ChartTooltipProvider Panel;

            /// <summary>
            /// Cache passed to GetOrCacheValue, so each price is mapped to a y position only once
            /// for this state.
            /// </summary>
            public Dictionary<double, float> YByPrice;

            public AverageTrueRangeIndicator DataSource;

            public D2DGraphics Graphics;

            /// <summary>
            /// Width of the label column. Labels at least this wide are not drawn.
            /// </summary>
            public float MaxWidth;

            /// <summary>
            /// X where the connector line starts and where the label column begins.
            /// </summary>
            public float LabelRight;

            internal void DrawPriceLabel(double price, string caption, D2DColor color)
            {
                // The y position is taken before the price is rounded, so the line sits at the
                // exact price while the text shows the rounded one.
                float num1 = this.Panel.GetOrCacheValue(price, this.YByPrice);
                price = ChartUtilities.GetRoundedPrice<SymbolSelection>(this.DataSource.GetSecondaryColor().SymbolSelection, price, 146, 167);
                object text = PriceHelpers.FormatPrice<SymbolSelection>(this.DataSource.GetSecondaryColor().SymbolSelection, price, 214, 144);
                // When a caption is given, the caption and the formatted price are merged through
                // a resolved format string. Otherwise the label is the price alone.
                if (!RenkoParameters.IsEmptyString(caption, 618, 557))
                {
                    text = VolumeOverlayParameters.FormatText<object, object, string>(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(VolumeByPriceTool.DelegateCache), 1, 1772198482), caption, (string)text, 975, 960);
                }
                var sizeF = this.Panel.Chart.MeasureText(this.Graphics, (string)text, AlertLine.GetControlFont<Control>(this.Panel.Chart, 423, 'Ʃ'));
                if (!(sizeF.width < this.MaxWidth))
                {
                    return;
                }
                float num2 = sizeF.height * 0.5f;
                // The label is right-aligned 4px inside the column and vertically centred on the
                // price. For example, LabelRight 100, MaxWidth 60, text 40×14 and y 50 give a
                // rectangle from x 116 to 156 and from y 43 to 57.
                D2DRect rectangleF = new D2DRect(this.LabelRight + this.MaxWidth - sizeF.width - 4f, num1 - num2, sizeF.width, sizeF.height);
                D2DColor fromHex = AreaSeriesRenderer2.InvertColor(ref color, 'ˎ', 'ˆ');
                this.Graphics.DrawLine(this.LabelRight, num1, rectangleF.left, num1, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(this.Graphics, rectangleF, color, 'J', 17);
                // The text uses a colour derived from the fill colour and follows the chart font's
                // bold and italic settings. It does not wrap and is clipped to the rectangle.
                this.Graphics.DrawText(text as string, fromHex, AlertLine.GetControlFont<Control>(this.Panel.Chart, 313, 'ķ'), rectangleF, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, this.Panel.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.Panel.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            }
        }

        private sealed class ProfileBuildState
        {
            public PageCache2 Prices;

            public int Scale;

            /// <summary>
            /// Visits only the lowest-keyed pages, counting Scale × percent / 100 rounded away from
            /// zero. Scale 25 and percent 50 give 12.5, so 13 pages are read. If percent is 0 or no
            /// page has entries, the result keeps its starting bounds of +∞ and −∞.
            /// </summary>
            internal EquiVolumeShadowModel BuildRange(double percent)
            {
                EquiVolumeShadowModel result = new EquiVolumeShadowModel(double.PositiveInfinity, double.NegativeInfinity);
                int num = (int)FibonacciTimeZones.RoundValue((this.Scale * percent / 100), 0, MidpointRounding.AwayFromZero, 697, 737);
                // The key and value selector delegates are created once and stored in static
                // fields, so later calls reuse them instead of allocating new ones.
                IEnumerator<int> enumerator = Enumerable.Take(Enumerable.OrderBy(this.Prices.pages.Keys, ChartTooltipProvider.DelegateCache.IntIdentity ?? (ChartTooltipProvider.DelegateCache.IntIdentity = ChartTooltipProvider.DelegateCache.Instance.IdentityInt)), num).GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        int current = enumerator.Current;
                        ConcurrentDictionary<int, PlotBox> result2;
                        // A key that cannot be found when looked up leaves result2 null, so that
                        // page is skipped along with empty pages.
                        if (!this.Prices.pages.TryGetValue(current, out result2))
                        {
                            result2 = null;
                        }
                        if (result2 == null || result2.Count <= 0)
                        {
                            continue;
                        }
                        double num2 = result2.Max(ChartTooltipProvider.DelegateCache.TotalSelector ?? (ChartTooltipProvider.DelegateCache.TotalSelector = ChartTooltipProvider.DelegateCache.Instance.GetTotal));
                        double val = result2.Min(ChartTooltipProvider.DelegateCache.AverageSelector ?? (ChartTooltipProvider.DelegateCache.AverageSelector = ChartTooltipProvider.DelegateCache.Instance.GetAverage));
                        result.SetUpper(OnFlatOpenPositionArgs.SelectMathResult(result.GetUpper(), val, 686, 670));
                        result.SetLower(RectangleTool.ClampMax(result.GetLower(), num2, 37, '9'));
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
                return result;
            }
        }
    }
}
