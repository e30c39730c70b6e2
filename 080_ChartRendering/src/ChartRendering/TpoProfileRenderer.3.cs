/*
 * Draws a caption strip across rt for the TPO profiles: it fills the rect, draws a top border,
 * then gives each profile a fixed-width column with a left separator line and its start date as
 * the caption. The left x of each drawn column is stored in a chart-owned list sized to the
 * chart's index range, so other code can read the column positions. It returns false before any
 * drawing when the graphics, items, font or TPO parameters are missing, and false after the fill
 * when the index range is empty.
 */
using System;
using System.Drawing;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class TpoProfileRenderer : ChartElement
    {
        public override bool IsInsideRect(D2DGraphics _graph, D2DRect rt)
        {
            if (_graph is null)
                return false;

            if (items is null)
                return false;

            var font = Chart is null ? null : BarSeriesView.GetControlFont<System.Windows.Forms.Control>(Chart, 202, 206);
            if (font is null)
                return false;

            if (!(GetTpoParameters() is StockChartDX.TPOParameters tpo_params))
                return false;

            StockChartDX.VolumeByPriceParameters.BarColoringEnumExtensions.Ⴈ<D2DGraphics>(_graph, rt, Chart.BackGradientTop, 'Κ', 1005);
            ChartStateSerializer.DrawStyledLine<D2DGraphics>(_graph, rt.left, rt.top, rt.right, rt.top, Chart.ႤႭႨ, 1f,
                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 732, 'ʜ');

            // Clamping a negative lower index to 0 keeps cnt from counting positions below zero.
            if (Chart.ႤႰႰ < 0)
            {
                Chart.ႤႰႰ = 0;
            }

            var max_pos = Chart.ႤႤႣ;
            var min_pos = Chart.ႤႰႰ;
            // Inclusive range, e.g. max 9 and min 5 give cnt 5.
            int cnt = max_pos - min_pos + 1;

            if (cnt < 1)
                return false;

            // The list is rebuilt as cnt zeros on every call, so any slot not written below stays
            // 0.
            Chart.ႤႨႳ.Clear();
            Chart.ႤႨႳ.AddRange(new int[cnt]);

            var x = 0f;
            float w = Chart.ႤႰႷ - Chart.ႤႥႨ - Chart.ႤႤႼ;

            // With the info panel shown and a valid label rect, columns start 4 px right of the
            // label, and that offset is taken off the width.
            if (tpo_params.InfoPanel && !PriceLabel.IsRectNaN(ref LabelRect, 122, 53))
            {
                x = LabelRect.right + 4f;
                w -= x;
            }

            // Floored, e.g. (500 - 20) / 48 = 10 px per column.
            var px_per_item = (int)RenderSurface.FloorValue((w - Chart.ႤႤႼ) / Chart.ႤႰႳ, 701, '˚');
            int item_cnt = 0;
            foreach (var profile in items)
            {
                if (profile?.EarliestEntry() != null)
                {
                    var start = profile.EarliestEntry().StartTime();
                    var caption = (string)ChartStateSerializer.FormatDate<string>(ref start, StockChartDX.SupportResistanceZonesLengthExtensions.Ⴗ(0, null, 1213823516), 1, 56);

                    // The 3 px inset on each side leaves a gap between the caption and the
                    // separator lines.
                    var rt_w = new D2DRect(x + 3f, rt.top, px_per_item - 6f, OverlayInteraction.ScaleRect(ref rt, 684, 'ˍ'));

                    ChartStateSerializer.DrawStyledLine<D2DGraphics>(_graph, x, rt.top, x, rt.bottom, Chart.ႤႭႨ, 1f,
                        D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 568, 'ɸ');

                    StringFormatter.Ⴃ<Font, D2DGraphics, string>(_graph, caption, Chart.ႤႭႨ, BarSeriesView.GetControlFont<System.Windows.Forms.Control>(Chart, 215, 211), rt_w,
                        DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                        StockChartDX.DrawingObject.Ⴍ<Font>(BarSeriesView.GetControlFont<System.Windows.Forms.Control>(Chart, 231, 227), 535, 545) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        ClusterSummary.ႤႭ<Font>(BarSeriesView.GetControlFont<System.Windows.Forms.Control>(Chart, 991, 987), 144, '±') ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 11, 0);

                    item_cnt++;
                    // The counter rises before the write, so the first profile lands at index 1
                    // and index 0 is never set here; writes past the list end are skipped.
                    if (Chart.ႤႨႳ.Count > item_cnt)
                    {
                        Chart.ႤႨႳ[item_cnt] = (int)Math.Round((double)(rt_w.left - 3f));
                    }
                }

                // x advances for skipped profiles too, so later columns keep their slots.
                x += px_per_item;
            }

            return true;
        }
    }
}
