/*
 * Draws price bands for a TPO-style profile panel and picks the price step that sizes them.
 * ComputePriceStep returns either the fixed step from the parameters or one derived from the
 * loader's average range, and stores the derived value back into the parameters. LookupLevel turns
 * a price into a vertical coordinate, with an optional dictionary that caches results for repeated
 * prices. The nested context classes carry graphics, horizontal extents and the shared cache so
 * that band painting can be called once per band; InitialBalanceContext can also hand price text
 * to LabelContext, which adds a contrasting box when needed. RangeFilter and RenderState test
 * profiles against period and bar-index bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DataFeed;

using StockChartDX;

using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class TpoProfileBuilder : ChartPanel
    {
        public TpoProfileBuilder()
        {
            // Every layout value starts as NaN or negative infinity and every string as empty, so
            // none holds a measured value at construction.
            ClipRect = D2DRect.NaN;
            Title = string.Empty;
            Bounds = D2DRect.NaN;
            Caption = string.Empty;
            Spacing = float.NegativeInfinity;
            LabelRect = D2DRect.NaN;
        }


        private static double ComputePriceStep(ChartDataLoader loader, TPOParameters parameters)
        {
            // A null loader, a null bar series or null parameters each yield NaN; the bar series
            // is checked before the parameters.
            if (loader == null) return double.NaN;

            BarSerie bars = loader.GetLineStyle();
            if (bars == null) return double.NaN;
            if (parameters == null) return double.NaN;

            double ps;

            // With automatic stepping off, the configured MinPriceStep is returned unchanged and
            // nothing is written back.
            if (!parameters.AutomaticPriceStep)
            {
                ps = parameters.MinPriceStep;
                return ps;
            }

            // The average range over 21 is scaled by three quarters, e.g. an average of 4.0 gives
            // 3.0, and the result is then rounded.
            ps = loader.ComputeAverageRange(21)*0.75;
            ps = KagiChartPainter.RoundPriceValue(ps, false, 243, 181);

            // Writing the derived step back means later reads of MinPriceStep see the automatic
            // value, not the one set originally.
            parameters.MinPriceStep = ps;
            return ps;
        }


        private float LookupLevel(double value, Dictionary<double, float> heights)
        {
            float height;

            // With no dictionary the level is recomputed on every call.
            if (heights == null)
            {
                height = (float) Series.ScaleValue(value);
                return height;
            }

            // Keys use exact double equality, so prices that differ only by rounding noise get
            // separate entries. A cached height is returned even if ScaleValue would now give a
            // different result, so one dictionary should serve only one scaling.
            if (!heights.TryGetValue(value, out height))
            {
                height = (float) Series.ScaleValue(value);
                heights.Add(value, height);
            }
            return height;
            
        }


        private sealed class RangeFilter
        {
            public int MinimumValue;
            public int MaximumValue;
            public Func<VolumeProfileCalculator, bool> Predicate;

            internal bool Matches(VolumeProfileCalculator profile)
            {
                // Both bounds are inclusive: Period must be at least MinimumValue and BarIndex at
                // most MaximumValue.
                if (profile.Period() < MinimumValue)
                {
                    return false;
                }
                return profile.BarIndex() <= MaximumValue;
            }
        }


        private sealed class RenderState
        {
            public TpoProfileBuilder Owner;
            public int Threshold;

            internal bool IsWithinLimit(VolumeProfileCalculator profile)
            {
                // The lower bound comes from the chart's first visible bar, so Owner must be set
                // before this is called; the upper bound Threshold is inclusive.
                if (profile.Period() < Owner.Chart.FirstVisibleBar)
                {
                    return false;
                }
                return profile.BarIndex() <= Threshold;
            }
        }


        #region Rendering

        /// <summary>
        /// Holds the renderer, height cache, graphics, horizontal extents and label position for
        /// painting one band at a time.
        /// </summary>
        private sealed class InitialBalanceContext
        {
            public TpoProfileBuilder Renderer;
            public Dictionary<double, float> PriceLevels;
            public float Left;
            public float Width;
            public D2DGraphics Graphics;
            public float Offset;
            public float Gap;

            internal void PaintLevels(double priceBelow, double priceAbove, D2DColor itemColor, bool drawLabels)
            {
                LabelContext label = new LabelContext();
                label.Painter = this;
                label.Foreground = itemColor;

                // Both edges are resolved before anything is drawn, so an infinite or NaN
                // coordinate at either edge leaves the band fully undrawn.
                float priceNeedToBeDrawn = Renderer.LookupLevel(priceAbove, PriceLevels);
                if (OnOrderPriceChangedEventArgs.IsInfinity(priceNeedToBeDrawn, 41, 5) ||
                    DateTimeParts.IsNaNValue(priceNeedToBeDrawn, '\u020D', '\u0236'))
                {
                    return;
                }

                float priceNextNeedToBeDrawn = Renderer.LookupLevel(priceBelow, PriceLevels);
                if (OnOrderPriceChangedEventArgs.IsInfinity(priceNextNeedToBeDrawn, 890, 854) ||
                    DateTimeParts.IsNaNValue(priceNextNeedToBeDrawn, '\u031F', '\u0324'))
                {
                    return;
                }

                // Taking the absolute difference makes the height correct whichever edge lies
                // higher on screen.
                float height = TradesAndVolumesDisplayItemExtensions.Abs(priceNextNeedToBeDrawn - priceNeedToBeDrawn, 522, 518);
                D2DRect fillrect = new D2DRect(Left, priceNeedToBeDrawn, Width, height);
                OnPanelAddedRemovedEventArgs.FillRectangle<D2DGraphics>(Graphics, fillrect, label.Foreground, '\u02C0', 678);

                // Both edge lines start at the fill's right side and run a further Width to the
                // right, one at each price.
                LineDrawer.DrawLine<D2DGraphics>(Graphics, fillrect.right, priceNeedToBeDrawn, fillrect.right + Width, priceNeedToBeDrawn,
                    label.Foreground, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                    D2DLineJoinStyle.Miter, null, 208, 224);
                LineDrawer.DrawLine<D2DGraphics>(Graphics, fillrect.right, priceNextNeedToBeDrawn, fillrect.right + Width, priceNextNeedToBeDrawn,
                    label.Foreground, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                    D2DLineJoinStyle.Miter, null, 562, 514);

                if (!drawLabels)
                {
                    return;
                }

                // Labels need a symbol for tick rounding and formatting; if Series is not a
                // ChartDataLoader or has no symbol, the band is drawn without text.
                ChartDataLoader loader = (object) Renderer.Series as ChartDataLoader;
                SymbolSelection symbol = loader == null ? null : loader.GetTextColor()?.SymbolSelection;

                if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 398, '\u01C8'))
                {
                    return;
                }

                string minPriceString = (string) OnExceptionEventArgs.FormatPrice<SymbolSelection>(symbol,
                    ChartExtensions.RoundToTick<SymbolSelection>(symbol, priceBelow, 577, 561), 947, 1003);
                string maxPriceString = (string) OnExceptionEventArgs.FormatPrice<SymbolSelection>(symbol,
                    ChartExtensions.RoundToTick<SymbolSelection>(symbol, priceAbove, 723, 675), 1019, 931);

                D2DColor backColor = Renderer.Chart.BackGradientTop;
                int backLuminance = TradeRecord.ComputeLuminanceCode(ref backColor, 960, 938);
                backColor = Renderer.Chart.BackGradientBottom;
                // The background luminance is the integer mean of both gradient ends, e.g. 40 and
                // 80 give 60.
                backLuminance = (backLuminance + TradeRecord.ComputeLuminanceCode(ref backColor, 619, 513))/2;

                int lum = label.Foreground.Luminance();
                // When not inverted, Background equals Foreground, and since DrawLabel draws text
                // in Background, the text takes the item color.
                label.Background = label.Foreground;
                label.IsInverted = false;

                // Text that would blend into the background is drawn on a filled box
                if ((backLuminance < 127 && lum < 127) || (backLuminance > 127 && lum > 127))
                {
                    label.IsInverted = true;
                    label.Background = label.Foreground.InverseBW();
                }

                // The lower price goes to the lower edge's coordinate and the upper price to the
                // upper edge's coordinate.
                label.DrawLabel(minPriceString, priceNextNeedToBeDrawn);
                label.DrawLabel(maxPriceString, priceNeedToBeDrawn);
            }
        }


        private sealed class LabelContext
        {
            public D2DColor Foreground;
            public bool IsInverted;
            public D2DColor Background;
            public InitialBalanceContext Painter;

            /// <summary>
            /// Painter must be set first, since the font, graphics and positions all come from it.
            /// </summary>
            internal void DrawLabel(string text, float y)
            {
                TpoProfileBuilder renderer = Painter.Renderer;

                D2DSize size = renderer.Chart.MeasureText(Painter.Graphics, text,
                    RectangleDrawing.GetControlFont<Control>(renderer.Chart, 35, 32));
                // The label's right edge sits 4 pixels left of Offset plus Gap, and the box is
                // centred vertically on the band edge.
                D2DRect rect = new D2DRect(Painter.Offset + Painter.Gap - size.width - 4f, y - size.height*0.5f,
                    size.width, size.height);

                if (IsInverted)
                {
                    // Only an inverted label gets a filled box in the item color, with the text
                    // drawn on it in the inverse color.
                    OnPanelAddedRemovedEventArgs.FillRectangle<D2DGraphics>(Painter.Graphics, rect, Foreground, '\u00C1', 167);
                }

                // Bold and italic follow the chart's control font; the text is centred in the
                // measured box, never wraps and is clipped to it.
                TironeLevelsDrawing.DrawText<string, D2DGraphics, Font>(Painter.Graphics, text, Background,
                    RectangleDrawing.GetControlFont<Control>(renderer.Chart, 602, 601), rect,
                    DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                    TradeRecord.IsBold<Font>(RectangleDrawing.GetControlFont<Control>(renderer.Chart, 330, 329), 644, 680)
                        ? DWriteFontWeight.Bold
                        : DWriteFontWeight.Normal,
                    RenkoParameters.IsItalic<Font>(RectangleDrawing.GetControlFont<Control>(renderer.Chart, 62, 61), 789, 808)
                        ? DWriteFontStyle.Italic
                        : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 539, '\u0252');

                // A leader line joins the band's left edge to the label box at the same height.
                Painter.Graphics.DrawLine(Painter.Left, y, rect.left, y, Foreground, 1f, D2DDashStyle.Solid,
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }


        private sealed class LineContext
        {
            public TpoProfileBuilder Renderer;
            public Dictionary<double, float> PriceLevels;
            public float Start;
            public float Length;
            public D2DGraphics Graphics;

            /// <summary>
            /// Paints a band like PaintLevels but never draws labels; an infinite or NaN edge also
            /// skips the whole band.
            /// </summary>
            internal void DrawLevelLine(double priceBelow, double priceAbove, D2DColor color)
            {
                float top = Renderer.LookupLevel(priceAbove, PriceLevels);
                if (OnOrderPriceChangedEventArgs.IsInfinity(top, 486, 458) ||
                    DateTimeParts.IsNaNValue(top, '\u03EA', '\u03D1'))
                {
                    return;
                }

                float bottom = Renderer.LookupLevel(priceBelow, PriceLevels);
                if (OnOrderPriceChangedEventArgs.IsInfinity(bottom, 365, 321) ||
                    DateTimeParts.IsNaNValue(bottom, '\u0384', '\u03BF'))
                {
                    return;
                }

                // Taking the absolute value keeps the height positive whichever edge comes first.
                float termHeight = TradesAndVolumesDisplayItemExtensions.Abs(bottom - top, 278, 282);
                D2DRect fillrect = new D2DRect(Start, top, Length, termHeight);

                OnPanelAddedRemovedEventArgs.FillRectangle<D2DGraphics>(Graphics, fillrect, color, '\u035A', 828);
                // Edge lines at both prices extend a further Length to the right of the fill.
                LineDrawer.DrawLine<D2DGraphics>(Graphics, fillrect.right, top, fillrect.right + Length, top, color, 1f,
                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter,
                    null, 330, 378);
                Graphics.DrawLine(fillrect.right, bottom, fillrect.right + Length, bottom, color, 1f, D2DDashStyle.Solid,
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }


        private sealed partial class LabelRenderState
        {
            /// <summary>
            /// Groups the owner, height cache, data provider, graphics and horizontal bounds in one
            /// object; this part declares only the fields.
            /// </summary>
            public TpoProfileBuilder Owner;
            public Dictionary<double, float> LevelHeights;
            public ChartDataLoader Provider;
            public D2DGraphics Graphics;
            public float Left;
            public float LeftBound;
        }

        #endregion
    }
}
