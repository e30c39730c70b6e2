/*
 * Part of the TPO profile renderer: it works out the profile's minimum price step, caches
 * price-to-coordinate conversions, and defines small nested helper classes that filter series
 * caches and draw price bands with optional price captions. The price step comes from the panel's
 * bar values or from fixed parameters, and in automatic mode it is written back into those
 * parameters. The draw contexts (IbDrawContext, LevelDrawContext, LevelLayout) each carry an
 * owner, a graphics target and a shared Dictionary<double, float> price cache, which
 * LookupCachedValue fills as prices are converted. IbDrawContext hands per-call color decisions to
 * a TextLabelState, whose DrawCaption places each price caption.
 */
namespace ChartRendering
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DataFeed;
    using StockChartDX;
    using unvell.D2DLib;

    internal sealed partial class TpoProfileRenderer : ChartElement
    {
        /// <summary>
        /// Returns NaN when the panel, its primary series or the parameters are null. In manual
        /// mode it returns the stored MinPriceStep unchanged. Otherwise it takes 0.75 times
        /// panel.SumBarValues(21) and rounds it with ComputeRoundedValue; for example, a sum of 4
        /// gives 3 before rounding.
        /// </summary>
        private static double ComputeMinPriceStep(ChartPanelRenderer panel, TPOParameters parameters)
        {
            // The null-conditional call also covers a null panel, so neither branch dereferences a
            // missing panel.
            if (panel?.PrimarySeries() == null || parameters == null)
            {
                return double.NaN;
            }

            if (!parameters.AutomaticPriceStep)
            {
                return parameters.MinPriceStep;
            }

            double step = panel.SumBarValues(21) * 0.75;
            step = ChartRenderHelper.ComputeRoundedValue(step, false, 754, 722);
            // Side effect: the caller's parameters object keeps the automatic step, so later reads
            // of MinPriceStep see the rounded value.
            parameters.MinPriceStep = step;
            return step;
        }

        /// <summary>
        /// Memoizes Owner.ConvertCoordinate per exact price. Keys use plain double equality, so
        /// prices that differ by any floating-point amount get separate entries. A null cache
        /// converts on every call and stores nothing.
        /// </summary>
        private float LookupCachedValue(double price, Dictionary<double, float> cache)
        {
            if (cache == null)
            {
                return (float)Owner.ConvertCoordinate(price);
            }

            float y;
            if (!cache.TryGetValue(price, out y))
            {
                y = (float)Owner.ConvertCoordinate(price);
                // Add runs only after TryGetValue has missed, so within a single-threaded call
                // this key is not yet present.
                cache.Add(price, y);
            }

            return y;
        }

        /// <summary>
        /// Starts the rectangles at D2DRect.NaN, the text fields at empty strings and Threshold at
        /// negative infinity, rather than at the type defaults.
        /// </summary>
        public TpoProfileRenderer()
        {
            BoundsRect = D2DRect.NaN;
            label = string.Empty;
            LabelRect = D2DRect.NaN;
            Caption = string.Empty;
            Threshold = float.NegativeInfinity;
            ClipRect = D2DRect.NaN;
        }

        /// <summary>
        /// Mutable holder for three integers plus an OffsetPair that each instance creates for
        /// itself, so two CursorState objects never share offsets.
        /// </summary>
        private sealed class CursorState
        {
            private int Start;
            private int End;
            private int Size;
            private ChartText.OffsetPair Pair = new ChartText.OffsetPair();

            public int GetStart()
            {
                return Start;
            }

            public void SetStart(int value)
            {
                Start = value;
            }

            public int GetEnd()
            {
                return End;
            }

            public void SetEnd(int value)
            {
                End = value;
            }

            public int GetSize()
            {
                return Size;
            }

            public void SetSize(int value)
            {
                Size = value;
            }

            public int GetOffset()
            {
                return Pair.Offset;
            }

            public void SetOffset(int value)
            {
                Pair.Offset = value;
            }

            public int GetLength()
            {
                return Pair.Length;
            }

            public void SetLength(int value)
            {
                Pair.Length = value;
            }

            /// <summary>
            /// Length minus Offset. For example, Offset 3 and Length 10 give 7, and the result is
            /// negative when Offset exceeds Length.
            /// </summary>
            public int Span()
            {
                return GetLength() - GetOffset();
            }
        }

        /// <summary>
        /// A singleton Instance whose methods match the shapes of the static delegate fields. Those
        /// fields start null, because nothing in this class assigns them.
        /// </summary>
        private sealed class Selectors
        {
            public static readonly Selectors Instance = new Selectors();
            public static Func<SeriesCache, int> BarIndexSelector;
            public static Func<SeriesCache, int> BarCountSelector;
            public static Func<KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>>, int> NestedKeySelector;
            public static Func<KeyValuePair<int, BarSeriesView>, int> EntryKeySelector;
            public static Func<int, int, int> SumSelector;
            public static Func<KeyValuePair<int, LineSeriesView>, double> EntryValueSelector;
            public static Func<int, ConcurrentDictionary<int, BarSeriesView>, ConcurrentDictionary<int, BarSeriesView>> DictionaryPassthrough;
            public static Func<int, BarSeriesView, BarSeriesView> EntryPassthrough;
            public static Func<int, LineSeriesView, LineSeriesView> ValuePassthrough;
            public static Func<int, int> IntPassthrough;
            public static Func<KeyValuePair<int, BarSeriesView>, double> EntryWeightA;
            public static Func<KeyValuePair<int, BarSeriesView>, double> EntryWeightB;
            public static Func<int, int> IntIdentity;
            public static Func<KeyValuePair<int, BarSeriesView>, double> EntryWeightC;
            public static Func<KeyValuePair<int, BarSeriesView>, double> EntryWeightD;

            internal int ReadBarIndex(SeriesCache item)
            {
                return item.Period();
            }

            internal int ReadBarCount(SeriesCache item)
            {
                return item.Shift();
            }

            internal int ReadNestedKey(KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> entry)
            {
                return entry.Key;
            }

            internal int ReadEntryKey(KeyValuePair<int, BarSeriesView> entry)
            {
                return entry.Key;
            }

            /// <summary>
            /// Ignores the key and returns count + 1, which matches the Func&lt;int, int, int&gt;
            /// update-factory shape used by ConcurrentDictionary.AddOrUpdate.
            /// </summary>
            internal int AddOne(int key, int count)
            {
                return count + 1;
            }

            internal double ReadEntryValue(KeyValuePair<int, LineSeriesView> entry)
            {
                return entry.Value.Offset();
            }

            internal ConcurrentDictionary<int, BarSeriesView> PassDictionary(int key, ConcurrentDictionary<int, BarSeriesView> value)
            {
                return value;
            }

            internal BarSeriesView PassEntry(int key, BarSeriesView value)
            {
                return value;
            }

            internal LineSeriesView PassValue(int key, LineSeriesView value)
            {
                return value;
            }

            internal int PassInt(int value)
            {
                return value;
            }

            /// <summary>
            /// ReadEntryA and ReadEntryC both return Low, and ReadEntryB and ReadEntryD both return
            /// High, so each pair yields the same value for a given entry.
            /// </summary>
            internal double ReadEntryA(KeyValuePair<int, BarSeriesView> entry)
            {
                return entry.Value.Low();
            }

            internal double ReadEntryB(KeyValuePair<int, BarSeriesView> entry)
            {
                return entry.Value.High();
            }

            internal int PassIndex(int value)
            {
                return value;
            }

            internal double ReadEntryC(KeyValuePair<int, BarSeriesView> entry)
            {
                return entry.Value.Low();
            }

            internal double ReadEntryD(KeyValuePair<int, BarSeriesView> entry)
            {
                return entry.Value.High();
            }
        }

        /// <summary>
        /// Both bounds are inclusive. With MinIndex 10 and MaxIndex 20, an item whose Period is 10
        /// and whose Shift is 20 matches, while Period 9 does not.
        /// </summary>
        private sealed class RangeFilter
        {
            public int MinIndex;
            public int MaxIndex;
            public Func<SeriesCache, bool> Predicate;

            internal bool Matches(SeriesCache item)
            {
                return item.Period() >= MinIndex && item.Shift() <= MaxIndex;
            }
        }

        /// <summary>
        /// The lower bound is the chart's FirstVisibleIndex, read on every call, so scrolling
        /// changes the result without any reassignment. Owner must be set before use.
        /// </summary>
        private sealed class FilterContext
        {
            public TpoProfileRenderer Owner;
            public int Limit;

            internal bool IsWithinLimit(SeriesCache item)
            {
                return item.Period() >= Owner.Chart.FirstVisibleIndex && item.Shift() <= Limit;
            }
        }

        /// <summary>
        /// Owner, PriceCache, Graphics and the label geometry fields must all be assigned before
        /// DrawPriceLabel runs, because that method reads them without checks.
        /// </summary>
        private sealed class IbDrawContext
        {
            public TpoProfileRenderer Owner;
            public Dictionary<double, float> PriceCache;
            public float LabelLeft;
            public float LabelWidth;
            public D2DGraphics Graphics;
            public float LabelTop;
            public float LabelHeight;

            /// <summary>
            /// Converts the high price to top and the low price to bottom, and stops silently if
            /// either value fails the infinity or validity checks. It then fills a band LabelWidth
            /// wide starting at LabelLeft and draws two horizontal lines of the same width to the
            /// right of the band, at top and at bottom. Price captions follow only when withText is
            /// true.
            /// </summary>
            internal void DrawPriceLabel(double lowPrice, double highPrice, D2DColor color, bool withText)
            {
                TextLabelState state = new TextLabelState();
                state.Context = this;
                state.Color = color;

                float top = Owner.LookupCachedValue(highPrice, PriceCache);
                if (AreaIndicator.IsInfiniteValue(top, '¸', 237) || AreaIndicator.IsInvalidValue(top, 711, 740))
                {
                    return;
                }

                float bottom = Owner.LookupCachedValue(lowPrice, PriceCache);
                if (AreaIndicator.IsInfiniteValue(bottom, 'ǜ', 393) || AreaIndicator.IsInvalidValue(bottom, 653, 686))
                {
                    return;
                }

                // The absolute value keeps the height nonnegative whichever conversion produced
                // the larger coordinate.
                float height = ScoreTracker.ToAbsolute(bottom - top, '̩', 893);
                D2DRect rect = new D2DRect(LabelLeft, top, LabelWidth, height);
                VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(Graphics, rect, state.Color, '-', 90);
                ChartStateSerializer.DrawStyledLine<D2DGraphics>(Graphics, rect.right, top, rect.right + LabelWidth, top, state.Color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 654, 'ˎ');
                ChartStateSerializer.DrawStyledLine<D2DGraphics>(Graphics, rect.right, bottom, rect.right + LabelWidth, bottom, state.Color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 220, '\u009C');

                // When text is off, the band and its edge lines have already been drawn, so only
                // the captions are skipped.
                if (!withText)
                {
                    return;
                }

                ChartPanelRenderer panel = Owner.Owner as ChartPanelRenderer;
                SymbolSelection selection = panel?.Selection()?.SymbolSelection;
                // Captions need the symbol selection for tick rounding and formatting, so they are
                // skipped when the helper treats the selection as matching null.
                if (HeikinAshiBarRenderer.AreSameSelection<SymbolSelection, SymbolSelection>(selection, null, 'Ό', 'Β'))
                {
                    return;
                }

                // Each price is rounded to the selection's tick before it is formatted. The as
                // cast yields null if the formatter returns a non-string.
                string lowText = Rounding.FormatPrice<SymbolSelection>(selection, OnExceptionEventArgs.RoundToTick<SymbolSelection>(selection, lowPrice, 956, 937), 'Ă', 'ŉ') as string;
                string highText = Rounding.FormatPrice<SymbolSelection>(selection, OnExceptionEventArgs.RoundToTick<SymbolSelection>(selection, highPrice, 940, 953), 'ǖ', 'Ɲ') as string;

                // The background brightness is the integer average of the top and bottom gradient
                // colors; for example, 200 and 100 give 150.
                D2DColor background = Owner.Chart.BackGradientTop;
                int backgroundBrightness = IntrabarsVolumeParameters.GetBrightness(ref background, 900, 'Ϝ');
                background = Owner.Chart.BackGradientBottom;
                backgroundBrightness = (backgroundBrightness + IntrabarsVolumeParameters.GetBrightness(ref background, 277, 'ō')) / 2;

                int colorBrightness = state.Color.Luminance();
                state.TextColor = state.Color;
                state.IsInverted = false;

                // The caption is inverted when both the background and the band color are dark
                // (below 127) or both are light (above 127). A background of exactly 127 never
                // inverts; for example, a background of 60 with a color of 40 inverts.
                bool invert = backgroundBrightness < 127
                    ? colorBrightness < 127
                    : backgroundBrightness > 127 && colorBrightness > 127;
                if (invert)
                {
                    state.IsInverted = true;
                    // Inverted captions use the black-or-white inverse of the band color as text,
                    // and DrawCaption fills a box behind them in the band color.
                    state.TextColor = state.Color.InverseBW();
                }

                // One delegate bound to the shared state draws the low caption at the bottom edge
                // and the high caption at the top edge.
                Action<string, float> drawCaption = new Action<string, float>(state.DrawCaption);
                drawCaption(lowText, bottom);
                drawCaption(highText, top);
            }
        }

        /// <summary>
        /// Per-call color choices that DrawPriceLabel sets before invoking DrawCaption, plus a
        /// back-reference to the draw context for its graphics and geometry.
        /// </summary>
        private sealed class TextLabelState
        {
            public D2DColor Color;
            public bool IsInverted;
            public D2DColor TextColor;
            public IbDrawContext Context;

            internal void DrawCaption(string text, float y)
            {
                Font font = BarSeriesView.GetControlFont<Control>(Context.Owner.Chart, 800, 804);
                D2DSize size = Context.Owner.Chart.MeasureText(Context.Graphics, text, font);
                // The caption's right edge sits 4 units left of LabelTop + LabelHeight, and the
                // caption is centered vertically on y. For example, LabelTop 100, LabelHeight 50
                // and a text width of 30 give x = 116, and y = 200 with a text height of 12 gives
                // a top of 194.
                D2DRect rect = new D2DRect(Context.LabelTop + Context.LabelHeight - size.width - 4f, y - size.height * 0.5f, size.width, size.height);

                // Filling with the band color gives the inverted text a contrasting box to sit on.
                if (IsInverted)
                {
                    VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(Context.Graphics, rect, Color, 'ʟ', 744);
                }

                TextDrawer.DrawText<Font, D2DGraphics, string>(
                    Context.Graphics,
                    text,
                    TextColor,
                    font,
                    rect,
                    DWriteTextAlignment.Center,
                    DWriteParagraphAlignment.Center,
                    DrawingObject.IsBold<Font>(font, 215, 225) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    ClusterSummary.IsItalic<Font>(font, 410, 'ƻ') ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal,
                    DWriteWordWrapping.NoWrap,
                    DWriteTextOptions.Clip,
                    70,
                    77);
                // Connects the band's left edge to the caption at the caption's height.
                Context.Graphics.DrawLine(Context.LabelLeft, y, rect.left, y, Color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// Draws the same band and edge lines as DrawPriceLabel but has no caption path. The bottom
        /// edge line goes straight to Graphics.DrawLine instead of through the styled-line helper.
        /// </summary>
        private sealed class LevelDrawContext
        {
            public TpoProfileRenderer Owner;
            public Dictionary<double, float> PriceCache;
            public float LevelLeft;
            public float LevelWidth;
            public D2DGraphics Graphics;

            /// <summary>
            /// Stops without drawing if either converted edge fails the infinity or validity
            /// checks.
            /// </summary>
            internal void DrawLevel(double lowPrice, double highPrice, D2DColor color)
            {
                float top = Owner.LookupCachedValue(highPrice, PriceCache);
                if (AreaIndicator.IsInfiniteValue(top, 'ƈ', 477) || AreaIndicator.IsInvalidValue(top, 681, 650))
                {
                    return;
                }

                float bottom = Owner.LookupCachedValue(lowPrice, PriceCache);
                if (AreaIndicator.IsInfiniteValue(bottom, 'Ș', 589) || AreaIndicator.IsInvalidValue(bottom, 177, 146))
                {
                    return;
                }

                float height = ScoreTracker.ToAbsolute(bottom - top, 'á', 181);
                D2DRect rect = new D2DRect(LevelLeft, top, LevelWidth, height);
                VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(Graphics, rect, color, '9', 78);
                ChartStateSerializer.DrawStyledLine<D2DGraphics>(Graphics, rect.right, top, rect.right + LevelWidth, top, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 803, 'ͣ');
                Graphics.DrawLine(rect.right, bottom, rect.right + LevelWidth, bottom, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        private sealed partial class LevelLayout
        {
            /// <summary>
            /// Carries the same owner and price-cache pairing as the draw contexts, so assigning
            /// one dictionary to several contexts lets them reuse each other's conversions.
            /// </summary>
            public TpoProfileRenderer Owner;
            public Dictionary<double, float> PriceCache;
            /// <summary>
            /// Typed as the panel renderer, not as a series object, despite the field name.
            /// </summary>
            public ChartPanelRenderer Series;
            public D2DGraphics Graphics;
            public float Top;
            public float Offset;
        }
    }
}
