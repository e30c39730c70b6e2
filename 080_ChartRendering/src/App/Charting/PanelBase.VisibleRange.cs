/*
 * Sets the starting state of a chart layer and holds helpers that turn prices into panel y
 * positions and draw price bands, levels and price labels with Direct2D. Prices pass through
 * ResolveCachedPrice, which the band and level helpers call with a shared price-keyed dictionary
 * so a price seen again in one pass is converted only once. InitialBalanceContext draws a filled
 * band with edge lines and can hand its two prices to a LabelRenderer, which reads graphics, chart
 * and layout edges back through its Context field. ComputeMinPriceStep returns the configured
 * price step or, in automatic mode, one derived from average true range that it also writes back
 * into the parameters. ScanState and CursorHitTester each test an aggregator's two indexes against
 * an inclusive range.
 */
#nullable enable

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        /// <summary>
        /// Scale starts at negative infinity, both bounds at D2DRect.NaN and both labels empty, so
        /// no real measurement is held until one is assigned; Host2 has to be created before its
        /// Bounds and Label can be set.
        /// </summary>
        public TpoProfileBuilder()
        {
            this.Scale = float.NegativeInfinity;
            this.Host2 = new ChartTextRenderer.LabelInfo();
            var nan = D2DRect.NaN;
            this.Host2.Bounds=nan;
            this.Host2.Label = string.Empty;
            this.Bounds2 = D2DRect.NaN;
            this.Label = string.Empty;
            this.Bounds = D2DRect.NaN;
        }

        /// <summary>
        /// The checks run in order: null candles, then a null bar series, then null parameters, and
        /// each returns NaN, so callers must be ready for a NaN step. With AutomaticPriceStep off,
        /// the configured MinPriceStep is returned untouched.
        /// </summary>
        private static double ComputeMinPriceStep(CandleCursorHandler candles, TPOParameters parameters)
        {
            if (candles == null) return double.NaN;

            BarSerie bars = candles.Bars();
            if (bars == null) return double.NaN;

            if (parameters == null) return double.NaN;

            if (!parameters.AutomaticPriceStep) return parameters.MinPriceStep;

            // Takes three quarters of the 21-bar average true range, then rounds it; an ATR of 2.0
            // gives 1.5 before rounding.
            double step = candles.ComputeAverageTrueRange(21) * 0.75;
            step = PriceStyleParameters.RoundPriceStep(step, false, 'w', 'T');
            // The computed step is stored back into the parameters, so calling this also
            // overwrites MinPriceStep while AutomaticPriceStep stays on.
            parameters.MinPriceStep = step;
            return step;
        }

        /// <summary>
        /// With no cache every call converts again; with a cache the y value is memoized under the
        /// exact double price. Add cannot hit a duplicate because TryGetValue has just missed.
        /// Cached values reflect the mapping at insertion time, so a cache should only be reused
        /// while the price-to-panel mapping is unchanged.
        /// </summary>
        private float ResolveCachedPrice(double price, Dictionary<double, float>? cache)
        {
            if (cache == null)
                return (float)this.Host.ToPanelCoordinate(price);

            if (cache.TryGetValue(price, out var y))
                return y;

            y = (float)this.Host.ToPanelCoordinate(price);
            cache.Add(price, y);
            return y;
        }

        /// <summary>
        /// Holds four integer positions and an owner record behind getter and setter pairs; nothing
        /// here checks that Start precedes End or Left precedes Right.
        /// </summary>
        private sealed class ChartSession
        {
            private int Start;
            private int End;
            private int Left;
            private int Right;
            private ChartElement.OwnerInfo Owner;

            public int GetOwnerPosition()
            {
                return this.Owner.Position;
            }

            public void SetOwnerPosition(int value)
            {
                this.Owner.Position = value;
            }

            public int GetStart()
            {
                return this.Start;
            }

            public void SetStart(int value)
            {
                this.Start = value;
            }

            public int GetEnd()
            {
                return this.End;
            }

            public void SetEnd(int value)
            {
                this.End = value;
            }

            public int GetLeft()
            {
                return this.Left;
            }

            public void SetLeft(int value)
            {
                this.Left = value;
            }

            public int GetRight()
            {
                return this.Right;
            }

            public void SetRight(int value)
            {
                this.Right = value;
            }

            /// <summary>
            /// Right minus Left with no clamping: Left 10 and Right 50 give 40, and a swapped pair
            /// gives a negative width.
            /// </summary>
            public int Width()
            {
                return this.GetRight() - this.GetLeft();
            }
        }

        /// <summary>
        /// A single shared Instance plus static delegate fields; the instance methods are one-line
        /// projections whose signatures match those delegates, such as GetPeriodLength for
        /// SelectFirstIndex and GetRadius for SelectVolumeValue.
        /// </summary>
        [Serializable]
        private sealed class SelectorCache
        {
            public static readonly SelectorCache Instance = new SelectorCache();
            public static Func<PriceAggregator, int> SelectFirstIndex;
            public static Func<PriceAggregator, int> SelectSecondIndex;
            public static Func<KeyValuePair<int, ConcurrentDictionary<int, PriceBar>>, int> SelectCacheKey;
            public static Func<KeyValuePair<int, PriceBar>, int> SelectLevelKey;
            public static Func<int, int, int> AddIndexes;
            public static Func<KeyValuePair<int, ShapeStyle>, double> SelectVolumeValue;
            public static Func<int, ConcurrentDictionary<int, PriceBar>, ConcurrentDictionary<int, PriceBar>> SelectCacheEntry;
            public static Func<int, PriceBar, PriceBar> SelectLevel;
            public static Func<int, ShapeStyle, ShapeStyle> SelectVolumeLevel;
            public static Func<int, int> SelectIndex;
            public static Func<KeyValuePair<int, PriceBar>, double> SelectLevelPrice;
            public static Func<KeyValuePair<int, PriceBar>, double> SelectLevelLow;
            public static Func<int, int> SelectIndexCopy;
            public static Func<KeyValuePair<int, PriceBar>, double> SelectLevelHigh;
            public static Func<KeyValuePair<int, PriceBar>, double> SelectLevelClose;

            internal int GetPeriodLength(PriceAggregator aggregator)
            {
                return aggregator.PeriodLength();
            }

            internal int GetLookback(PriceAggregator aggregator)
            {
                return aggregator.Lookback();
            }

            internal int GetCacheKey(KeyValuePair<int, ConcurrentDictionary<int, PriceBar>> entry)
            {
                return entry.Key;
            }

            internal int GetLevelKey(KeyValuePair<int, PriceBar> entry)
            {
                return entry.Key;
            }

            /// <summary>
            /// Ignores the key and returns the running count plus one, so a count of 3 becomes 4
            /// whatever the key is.
            /// </summary>
            internal int NextIndex(int key, int count)
            {
                return count + 1;
            }

            /// <summary>
            /// Returns the style's Radius as a double, the form SelectVolumeValue expects.
            /// </summary>
            internal double GetRadius(KeyValuePair<int, ShapeStyle> entry)
            {
                return entry.Value.Radius;
            }

            internal ConcurrentDictionary<int, PriceBar> SelectEntry(int key, ConcurrentDictionary<int, PriceBar> entry)
            {
                return entry;
            }

            internal PriceBar SelectBar(int key, PriceBar bar)
            {
                return bar;
            }

            internal ShapeStyle SelectStyle(int key, ShapeStyle style)
            {
                return style;
            }

            internal int ReturnIndex(int index)
            {
                return index;
            }

            /// <summary>
            /// GetHigh and GetHighValue return the same value, as do GetLow and GetLowValue.
            /// </summary>
            internal double GetHigh(KeyValuePair<int, PriceBar> entry)
            {
                return entry.Value.High;
            }

            internal double GetLow(KeyValuePair<int, PriceBar> entry)
            {
                return entry.Value.Low;
            }

            internal int ReturnIndexCopy(int index)
            {
                return index;
            }

            internal double GetHighValue(KeyValuePair<int, PriceBar> entry)
            {
                return entry.Value.High;
            }

            internal double GetLowValue(KeyValuePair<int, PriceBar> entry)
            {
                return entry.Value.Low;
            }
        }

        /// <summary>
        /// Both bounds are inclusive: with MinimumIndex 10 and MaximumIndex 20, an aggregator with
        /// PeriodLength 10 and Lookback 20 passes, while PeriodLength 9 fails before Lookback is
        /// read.
        /// </summary>
        private sealed class ScanState
        {
            public int MinimumIndex;
            public int MaximumIndex;
            public Func<PriceAggregator, bool> IsVisiblePredicate;

            internal bool IsWithinRange(PriceAggregator aggregator)
            {
                if (aggregator.PeriodLength() < this.MinimumIndex)
                    return false;

                return aggregator.Lookback() <= this.MaximumIndex;
            }
        }

        /// <summary>
        /// Same test as ScanState, except the lower bound is read from the chart's
        /// FirstVisibleIndex on every call, so Panel must be set first and the result follows
        /// scrolling.
        /// </summary>
        private sealed class CursorHitTester
        {
            public TpoProfileBuilder Panel;
            public int Tolerance;

            internal bool IsInVisibleRange(PriceAggregator aggregator)
            {
                if (aggregator.PeriodLength() < this.Panel.Chart.FirstVisibleIndex)
                    return false;

                return aggregator.Lookback() <= this.Tolerance;
            }
        }

        /// <summary>
        /// Holds one draw pass's graphics, price cache and edges; LabelRenderer reaches the same
        /// values through its Context field, so they must be set before DrawBand runs.
        /// </summary>
        private sealed class InitialBalanceContext
        {
            public TpoProfileBuilder Panel;
            public Dictionary<double, float> PriceCache;
            public float LeftEdge;
            public float RightEdge;
            public D2DGraphics Graphics;
            public float TopEdge;
            public float Width;

            internal void DrawBand(double lowPrice, double highPrice, D2DColor color, bool showLabels)
            {
                var label = new LabelRenderer();
                label.Context = this;
                label.TextColor = color;

                // The high price gives the band's top and the low price its bottom; a NaN or
                // infinite y for either ends the call with nothing drawn.
                float top = this.Panel.ResolveCachedPrice(highPrice, this.PriceCache);
                if (OnEditIndicatorScriptArgs.IsNaN(top, 'Ö', 174) || BoundsHelper.IsInfinite(top, 9, '/'))
                    return;

                float bottom = this.Panel.ResolveCachedPrice(lowPrice, this.PriceCache);
                if (OnEditIndicatorScriptArgs.IsNaN(bottom, 'Ĕ', 364) || BoundsHelper.IsInfinite(bottom, 840, 'ͮ'))
                    return;

                // The absolute value keeps the height positive even if the low price maps above
                // the high one.
                float height = CandlesFootprintImbalanceAborptionParameters.AbsoluteValue(bottom - top, 'ʘ', 'ʟ');
                // RightEdge serves as the rectangle width here, and also as the length of the top
                // and bottom lines drawn out from the rectangle's right side.
                var rect = new D2DRect(this.LeftEdge, top, this.RightEdge, height);
                HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(this.Graphics, rect, label.TextColor, 601, 512);
                ITextEditorControl.DrawLine<D2DGraphics>(this.Graphics, rect.right, top, rect.right + this.RightEdge, top, label.TextColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\0', 'c');
                ITextEditorControl.DrawLine<D2DGraphics>(this.Graphics, rect.right, bottom, rect.right + this.RightEdge, bottom, label.TextColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'İ', 'œ');

                if (!showLabels)
                    return;

                var handler = this.Panel.Host as CandleCursorHandler;
                SymbolSelection? symbol = handler?.ChartSelection()?.SymbolSelection;
                // Labels are skipped when the chart's symbol compares equal to null, which also
                // covers a host that is not a CandleCursorHandler.
                if (CursorController.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 615, 564))
                    return;

                // Each price is rounded for the symbol first and then formatted as text.
                string lowText = OnEndPanelResizeEventArgs.FormatPrice<SymbolSelection>(symbol, OpenPositionSettings.RoundPrice<SymbolSelection>(symbol, lowPrice, '͆', 811), 412, 483);
                string highText = OnEndPanelResizeEventArgs.FormatPrice<SymbolSelection>(symbol, OpenPositionSettings.RoundPrice<SymbolSelection>(symbol, highPrice, '\u008E', 227), 613, 538);

                D2DColor background = this.Panel.Chart.BackGradientTop;
                int topLuminance = PriceAggregator.ComputeLuminanceIndex(ref background, 42, 32);
                background = this.Panel.Chart.BackGradientBottom;
                // Averages the luminance of the two background gradient colors; tops of 40 and 60
                // give 50.
                int backgroundLuminance = (topLuminance + PriceAggregator.ComputeLuminanceIndex(ref background, 144, 154)) / 2;

                int colorLuminance = label.TextColor.Luminance();
                label.BackColor = label.TextColor;
                label.IsInverted = false;
                // When the background and the band color both fall below 127, or both above, the
                // label is inverted onto a black-or-white opposite of the band color: a background
                // of 50 with a color of 40 inverts, while exactly 127 on either side never does.
                if ((backgroundLuminance < 127 && colorLuminance < 127) || (backgroundLuminance > 127 && colorLuminance > 127))
                {
                    label.IsInverted = true;
                    label.BackColor = label.TextColor.InverseBW();
                }

                Action<string, float> draw = label.DrawLabel;
                // The low price is labeled at the band's bottom and the high price at its top.
                draw(lowText, bottom);
                draw(highText, top);
            }
        }

        private sealed class LabelRenderer
        {
            public D2DColor TextColor;
            public bool IsInverted;
            public D2DColor BackColor;
            public InitialBalanceContext Context;

            /// <summary>
            /// BackColor is passed to DrawText as the text color: inverted labels get a TextColor
            /// filled box with the inverse text, others keep BackColor equal to TextColor and draw
            /// no box.
            /// </summary>
            internal void DrawLabel(string text, float y)
            {
                Font font = ControlStyleHelper.GetControlFont<System.Windows.Forms.Control>(this.Context.Panel.Chart, 'ǧ', 478);
                D2DSize size = this.Context.Panel.Chart.MeasureText(this.Context.Graphics, text, font);
                // Right-aligns the label 4 units inside TopEdge plus Width and centers it on y:
                // TopEdge 100, Width 300, a 50 by 12 text at y 200 give a box at x 346, top 194.
                var rect = new D2DRect(this.Context.TopEdge + this.Context.Width - size.width - 4f, y - size.height * 0.5f, size.width, size.height);

                if (this.IsInverted)
                    HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(this.Context.Graphics, rect, this.TextColor, 819, 874);

                ChartIndicator.DrawText<D2DGraphics, string, Font>(
                    this.Context.Graphics,
                    text,
                    this.BackColor,
                    font,
                    rect,
                    DWriteTextAlignment.Center,
                    DWriteParagraphAlignment.Center,
                    FontHelper.IsBold<Font>(font, 324, 'ő') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    BinaryIOExtensions.IsItalic<Font>(font, 380, 277) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal,
                    DWriteWordWrapping.NoWrap,
                    DWriteTextOptions.Clip,
                    409,
                    485);
                // A leader line joins LeftEdge to the label's left side at the price's y.
                this.Context.Graphics.DrawLine(this.Context.LeftEdge, y, rect.left, y, this.TextColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// Draws like InitialBalanceContext.DrawBand but without labels, using Width for both the
        /// rectangle width and the length of the edge lines.
        /// </summary>
        private sealed class LevelRenderer
        {
            public TpoProfileBuilder Panel;
            public Dictionary<double, float> PriceCache;
            public float LeftEdge;
            public float Width;
            public D2DGraphics Graphics;

            internal void DrawLevel(double lowPrice, double highPrice, D2DColor color)
            {
                // A NaN or infinite y for either price skips the whole level.
                float top = this.Panel.ResolveCachedPrice(highPrice, this.PriceCache);
                if (OnEditIndicatorScriptArgs.IsNaN(top, '̌', 884) || BoundsHelper.IsInfinite(top, 157, '»'))
                    return;

                float bottom = this.Panel.ResolveCachedPrice(lowPrice, this.PriceCache);
                if (OnEditIndicatorScriptArgs.IsNaN(bottom, 'Ą', 380) || BoundsHelper.IsInfinite(bottom, 274, 'Ĵ'))
                    return;

                float height = CandlesFootprintImbalanceAborptionParameters.AbsoluteValue(bottom - top, '\u0089', '\u008E');
                var rect = new D2DRect(this.LeftEdge, top, this.Width, height);
                HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(this.Graphics, rect, color, 564, 621);
                ITextEditorControl.DrawLine<D2DGraphics>(this.Graphics, rect.right, top, rect.right + this.Width, top, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ο', 'Ϝ');
                this.Graphics.DrawLine(rect.right, bottom, rect.right + this.Width, bottom, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        private sealed partial class LabelDrawer
        {
            public TpoProfileBuilder Owner;
            /// <summary>
            /// Has the same price-to-float shape as the cache that ResolveCachedPrice takes.
            /// </summary>
            public Dictionary<double, float> LevelOffsets;
            public CandleCursorHandler Context;
            public D2DGraphics Graphics;
            public float LeftEdge;
            public float OriginX;
        }
    }
}
