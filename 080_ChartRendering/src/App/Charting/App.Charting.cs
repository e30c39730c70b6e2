/*
 * Draws a profile layer on a chart and switches it between a small collapsed label and an expanded
 * info panel. DrawContent draws whichever of the two is current and stores its rectangles: the
 * label in Bounds, the panel in Bounds2 and the panel's close cross in Host2.Bounds. HitTest reads
 * those rectangles to flip InfoPanel, and Draw reads Bounds2 to place its columns. Draw builds
 * profiles from the host's bars, keeps those that pass the hit tester's filter, lays them out in
 * equal-width columns, then draws reference lines that share Draw's price cache.
 */
namespace App.Charting
{
    using System.Collections.Generic;
    using System.Linq;
    using DataFeed;
    using StockChartDX;
    using StockChartDX.PriceStyles.Settings.Interfaces;
    using unvell.D2DLib;
    using unvell.D2DLib.WinForm;

    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        /// <summary>
        /// The cross rectangle is checked first, and a hit collapses the panel. Otherwise a hit on
        /// the collapsed label expands it. Only one of the two rectangles holds a real value at a
        /// time, because DrawContent sets the other to NaN.
        /// </summary>
        public override bool HitTest(D2DPoint a)
        {
            if (!(GetTpoParameters() is TPOParameters tPOParameters))
            {
                return false;
            }

            if (!ValueRange.IsRectNaN(ref Host2.Bounds, 566, 'ɚ') && IImbalanceParametersExtensions.Ⴃ(ref Host2.Bounds, a.x, a.y, 850, '͆'))
            {
                tPOParameters.InfoPanel = false;
                return true;
            }

            // While the panel is expanded, Bounds is NaN, so a click outside the cross returns
            // false here.
            if (ValueRange.IsRectNaN(ref Bounds, 473, 'Ƶ'))
            {
                return false;
            }

            if (!Bounds.Contains(a.x, a.y))
            {
                return false;
            }

            tPOParameters.InfoPanel = true;
            return true;
        }

        public override void Draw(D2DGraphics a, bool c = false)
        {
            CursorHitTester hitTester = new CursorHitTester();
            hitTester.Panel = this;
            if (Host?.GetPanel() == null || Chart == null || a == null)
            {
                return;
            }

            CandleCursorHandler handler = Host as CandleCursorHandler;
            if (handler == null)
            {
                return;
            }

            BarSerie bars = handler.Bars();
            if (bars == null || CandlesFootprintParameters.ႥႤ<BarSerieInterface>(bars, 648, 'ʓ') < 1)
            {
                return;
            }

            TPOParameters parameters = GetTpoParameters() as TPOParameters;
            if (parameters == null)
            {
                return;
            }

            // The same cache is passed to every DrawProfile call and to DrawReferenceLines, so all
            // of them share it during one Draw.
            Dictionary<double, float> priceCache = new Dictionary<double, float>();
            // Passing true for c clears State before the profiles are built.
            if (c)
            {
                State = null;
            }

            List<PriceAggregator> profiles = BuildTpoBars(parameters, handler);
            if (profiles == null || profiles.Count < 1)
            {
                return;
            }

            // The panel is drawn before the layout step, so Bounds2 already holds this draw's
            // panel rectangle when it is read at the InfoPanel check.
            DrawContent(a);
            hitTester.Tolerance = Chart.ႣႣႰ + 1;
            if (Chart.ႣႳႳ < 0)
            {
                Chart.ႣႳႳ = 0;
            }

            // The index-to-column-center map is rebuilt from scratch on each draw.
            Chart.ႣႷႰ.Clear();
            // This is a deferred LINQ query. Count, Min, Max, the foreach and any later use of
            // Items each run the filter again.
            IEnumerable<PriceAggregator> enumerable = profiles.Where(hitTester.ႭႷ);
            Chart.ႣႳႤ = enumerable.Count();
            if (Chart.ႣႳႤ < 1)
            {
                return;
            }

            Items = enumerable;
            ChartSession session = new ChartSession();
            session.SetOwnerPosition(Chart.ႣႳႤ);
            session.SetLeft(Chart.ႣႳႳ);
            session.SetRight(Chart.ႣႣႰ);
            // The session spans from the smallest Extent to the largest EarliestBar among the kept
            // profiles.
            session.SetStart(enumerable.Select((PriceAggregator item) => item.Extent()).Min());
            session.SetEnd(enumerable.Select((PriceAggregator item) => item.EarliestBar()).Max());
            Session = session;

            float left = 0f;
            float width = Chart.ႣႳႨ - Chart.ႣႠႷ - Chart.ႣႣႼ;
            // When the panel is shown, the columns start 4 px to its right and the width shrinks
            // by the same amount. For example, Bounds2.right = 150 gives left = 154, and a width
            // of 800 becomes 646.
            if (parameters.InfoPanel && !ValueRange.IsRectNaN(ref Bounds2, 630, 'Ț'))
            {
                left = Bounds2.right + 4f;
                width -= left;
            }

            // The remaining width is split evenly over the kept profiles and truncated to int. For
            // example, 600 over 4 profiles gives 150 per column.
            int columnWidth = (int)KagiSeriesRenderer.RoundPrice((width - Chart.ႣႣႼ) / Chart.ႣႳႤ, 'ŕ', 333);
            float x = left;
            foreach (PriceAggregator profile in enumerable)
            {
                double center = x + columnWidth * 0.5;
                // The range is inclusive. PeriodLength 10 and Lookback 14 map indexes 10 through
                // 14 to this column's center. If PeriodLength is larger than Lookback, nothing is
                // added. An index already claimed by an earlier column keeps that earlier column's
                // center.
                for (int index = profile.PeriodLength(); index <= profile.Lookback(); index++)
                {
                    if (!Chart.ႣႷႰ.ContainsKey(index))
                    {
                        Chart.ႣႷႰ.Add(index, center);
                    }
                }

                DrawProfile(a, parameters, profile, Chart.ႣႳႤ, columnWidth, x, priceCache);
                x += columnWidth;
            }

            DrawReferenceLines(a, parameters, handler, left, width, priceCache);
        }

        private void DrawContent(D2DGraphics a)
        {
            if (a == null || Chart == null || Host?.GetPanel() == null)
            {
                return;
            }

            // Nothing is drawn when the host's symbol selection compares equal to null.
            if (CursorController.AreSymbolsEqual<SymbolSelection, SymbolSelection>((Host as CandleCursorHandler)?.ChartSelection()?.SymbolSelection, null, 20, 71))
            {
                return;
            }

            TPOParameters parameters = GetTpoParameters() as TPOParameters;
            if (parameters == null)
            {
                return;
            }

            // In collapsed mode, a measured label is placed at x = 4, with its bottom 20 px above
            // the panel bottom. It is stored as Bounds, the hit target that expands the panel. The
            // cross and panel rectangles become NaN, so HitTest and Draw ignore them.
            if (!parameters.InfoPanel)
            {
                D2DSize labelSize = Chart.ႥႠႠ(a, StockChartDX.Resources.Images.Ⴐ(typeof(GannFanTool), 2, 1336555805, '\u001E'), ControlStyleHelper.GetControlFont(Chart, '\u008E', 183));
                float top = (float)(Host.GetPanel().Bottom - 20d - labelSize.height);
                D2DRect labelRect = new D2DRect(4f, top, labelSize.width, labelSize.height);
                DrawLabel(a, labelRect);
                Bounds = labelRect;
                Host2.Bounds = D2DRect.NaN;
                Bounds2 = D2DRect.NaN;
                return;
            }

            // In expanded mode, Bounds becomes NaN, so HitTest only responds to the cross.
            Bounds = D2DRect.NaN;
            D2DColor foreColor = Chart.ChartForeColor;
            D2DColor backColor = ColorFactory.Ⴀ(ref foreColor, 488, 463);
            // When the derived background color matches white, dark gray is used instead. Either
            // color is then drawn at 0.66 alpha.
            if (ThreeLineBreakParameters.Ⴗ(backColor, D2DColor.White, '̲', '̚'))
            {
                backColor = D2DColor.DarkGray;
            }

            backColor = new D2DColor(0.66f, backColor);
            string infoText = Host2.Label;
            string n = Label;
            D2DSize obj = Chart.ႥႠႠ(a, infoText, ControlStyleHelper.GetControlFont(Chart, '+', 18));
            D2DSize obj2 = Chart.ႥႠႠ(a, n, ControlStyleHelper.GetControlFont(Chart, '«', 146));
            float num2 = StockChartDX.DrawingObject.Ⴄ(obj.height, obj2.height, 286, 280);
            D2DSize obj3 = Chart.ႥႠႠ(a, StringDecoder.DecodeString(309606483, 3, null, 14), ControlStyleHelper.GetControlFont(Chart, 'w', 78));
            D2DSize obj4 = Chart.ႥႠႠ(a, FootprintDrawingStyleExtensions.Ⴐ(13L, 7, 1347870547), ControlStyleHelper.GetControlFont(Chart, 'ϥ', 988));
            // The panel height combines the two info text heights with the header and period row
            // heights.
            num2 += obj3.height + obj4.height;
            float num3 = obj.width + obj2.width;
            num3 = StockChartDX.DrawingObject.Ⴄ(num3, obj4.width, 316, 314) + 12f;
            // Scale is combined with the newly measured width and stored again. As a result, the
            // panel width depends on earlier draws as well as on the current texts.
            Scale = StockChartDX.DrawingObject.Ⴄ(Scale, num3, 247, 241);
            num3 = Scale;
            // The panel sits at x = 4, 50 px below the chart top.
            D2DRect obj5 = new D2DRect(4f, (float)(Host.GetPanel().ChartTop + 50d), num3, num2);
            Bounds2 = obj5;
            HeikinAshiRenderer.FillRectangleBody(a, obj5, backColor, 351, 262);
            D2DRect obj6 = new D2DRect(obj5.left + 4f, obj5.top, obj3.width, obj3.height);
            // The cross is a square whose side equals the header height, aligned to the panel's
            // right edge.
            D2DRect obj7 = new D2DRect(obj5.right - obj3.height, obj5.top, obj3.height, obj3.height);
            ChartIndicator.Ⴐ(a, StringDecoder.DecodeString(309606480, 0, null, 25), foreColor, ControlStyleHelper.GetControlFont(Chart, 'Û', 226), obj6, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, FontHelper.Ⴃ(ControlStyleHelper.GetControlFont(Chart, '̏', 822), 361, 'ż') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, BinaryIOExtensions.Ⴀ(ControlStyleHelper.GetControlFont(Chart, 'Ʊ', 392), 490, 387) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 397, 497);
            DrawCross(a, obj7);
            // HitTest reads this rectangle to collapse the panel.
            Host2.Bounds = obj7;
            D2DRect obj8 = new D2DRect(obj5.left + 4f, obj6.bottom, obj4.width, obj4.height);
            if (Layout != null)
            {
                ChartIndicator.Ⴐ(a, Layout.GetPeriodLabel(), foreColor, ControlStyleHelper.GetControlFont(Chart, '´', 141), obj8, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, FontHelper.Ⴃ(ControlStyleHelper.GetControlFont(Chart, 'ɕ', 620), 45, '8') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, BinaryIOExtensions.Ⴀ(ControlStyleHelper.GetControlFont(Chart, 'Ĭ', 277), 618, 515) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 729, 677);
            }

            // Host2.Label is drawn right-aligned in its own measured box, below the period row.
            D2DRect rectangle = new D2DRect(obj5.left + 4f, obj8.bottom, obj.width, obj.height);
            a.DrawText(infoText, foreColor, Chart.Font, rectangle, DWriteTextAlignment.Trailing, DWriteParagraphAlignment.Center, Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            // Label follows, 4 px to the right of the first text, left-aligned on the same row.
            rectangle = new D2DRect(obj5.left + 4f + obj.width + 4f, obj8.bottom, obj2.width, obj2.height);
            a.DrawText(n, foreColor, Chart.Font, rectangle, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }
    }
}
