/*
 * Lays out and paints one TPO profile inside a bar's pixel span with Direct2D. The top-level
 * DrawTpoProfile splits the width into optional value-area, initial-balance and volume strips
 * around the letter area. It then calls LayoutLetters, which draws every cell, records its Bounds
 * on the series entry and returns the fitted font size. Only then are the overlays drawn, so the
 * cells are already on the surface and their Bounds already set. DrawLabel paints a filled box
 * with centred placeholder text using the chart font.
 */
using System;
using System.Linq;
using StockChartDX;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    internal sealed partial class TpoProfileRenderer : ChartElement
    {

        private void DrawLabel(unvell.D2DLib.D2DGraphics g_, unvell.D2DLib.D2DRect bounds_)
        {
            // The fill colour is picked from a brightness test on the chart's foreground colour,
            // and that same foreground colour is used for the text.
            var cforecolor = Chart.ChartForeColor;
            var exc_ = cforecolor.GetBrightness() > 127 ? unvell.D2DLib.D2DColor.Green : unvell.D2DLib.D2DColor.PaleGreen;
            g_.FillRectangle(bounds_, exc_);

            // The text is one line, centred both ways and clipped to the box, with bold and italic
            // taken from the chart font.
            g_.DrawText(TPOParameters.PlaceholderRenderingText<IndicatorParameters>(), cforecolor, Chart.Font, bounds_, unvell.D2DLib.DWriteTextAlignment.Center, unvell.D2DLib.DWriteParagraphAlignment.Center, Chart.Font.Bold ? unvell.D2DLib.DWriteFontWeight.Bold : unvell.D2DLib.DWriteFontWeight.Regular, Chart.Font.Italic ? unvell.D2DLib.DWriteFontStyle.Italic : unvell.D2DLib.DWriteFontStyle.Normal, unvell.D2DLib.DWriteFontStretch.Normal, unvell.D2DLib.DWriteWordWrapping.NoWrap, unvell.D2DLib.DWriteTextOptions.Clip);
        }

        /// <summary>
        /// rows_volumes_ is passed down to every helper unchanged, so every piece of the profile
        /// draws against the same row mapping.
        /// </summary>
        private void DrawTpoProfile(unvell.D2DLib.D2DGraphics g_, TPOParameters tpo_parameters_, SeriesCache tpo_, int total_bar_index_drawn_, float bars_width_, float start_pixel_, System.Collections.Generic.Dictionary<double, float> rows_volumes_)
        {
            // A missing graphics object, parameter set or series draws nothing; no layout or
            // overlay is attempted.
            if (null == g_
                || null == tpo_parameters_
                || null == tpo_)
            {
                return;
            }
            // Two pixels are taken off the span first, so all later strip arithmetic works on the
            // reduced width.
            bars_width_ -= 2f;
            var full_width_pixel = bars_width_;
            // Each side strip is 2% of the width, clamped to 1..25 px, or 0 when hidden. Example:
            // bars_width_ 502 becomes 500, so each visible strip is 10 px.
            var initial_balance_width_pixel_ = tpo_parameters_.IsInitialBalanceVisible ? Math.Min(Math.Max(bars_width_ * 0.02f, 1f), 25f) : 0f;
            var value_area_width_pixel_ = tpo_parameters_.IsValueAreaVisible ? Math.Min(Math.Max(bars_width_ * 0.02f, 1f), 25f) : 0f;
            full_width_pixel -= initial_balance_width_pixel_ + value_area_width_pixel_;
            var volume_width_pixel = 0f;
            if (tpo_parameters_.VolumePosition != TPOParameters.VolumePositionEnum.Off)
            {
                // The volume strip takes 30% of what is left, minus 2, with at least 1 px. The
                // letters then lose that strip plus 6 px of gaps. Example: 480 left gives volume
                // 142 and letters 332.
                volume_width_pixel = Math.Max(full_width_pixel * 0.3f - 2f, 1f);
                full_width_pixel -= volume_width_pixel + 6f;
            }
            // Every start defaults to start_pixel_, so a strip that a layout case never sets (the
            // volume start when Off) still has a defined value.
            var volume_start_pixel_ = start_pixel_;
            var value_area_start_pixel_ = start_pixel_;
            var initial_balance_start_pixel_= start_pixel_;
            var tpo_start_pixel_= start_pixel_;
            // Each case places the strips left to right with 2 px gaps, and a gap is added only
            // when the strip before it is visible. Example, Left with the numbers above: volume at
            // +0, value area at +144, initial balance at +156, letters at +168, ending at +500.
            switch (tpo_parameters_.VolumePosition)
            {
                case TPOParameters.VolumePositionEnum.Off:
                    {
                        value_area_start_pixel_ = start_pixel_;
                        initial_balance_start_pixel_ = value_area_start_pixel_ + value_area_width_pixel_ + (tpo_parameters_.IsValueAreaVisible ? 2f : 0f);
                        tpo_start_pixel_ = initial_balance_start_pixel_ + initial_balance_width_pixel_ + (tpo_parameters_.IsInitialBalanceVisible ? 2f : 0f);
                        break;
                    }
                case TPOParameters.VolumePositionEnum.Left:
                    {
                        volume_start_pixel_ = start_pixel_;
                        value_area_start_pixel_ = volume_start_pixel_ + volume_width_pixel + 2f;
                        initial_balance_start_pixel_ = value_area_start_pixel_ + value_area_width_pixel_ + (tpo_parameters_.IsValueAreaVisible ? 2f : 0f);
                        tpo_start_pixel_ = initial_balance_start_pixel_ + initial_balance_width_pixel_ + (tpo_parameters_.IsInitialBalanceVisible ? 2f : 0f);
                        break;
                    }
                // For Right, the initial balance comes first, then the letters, then the value
                // area and the volume after the letter area.
                case TPOParameters.VolumePositionEnum.Right:
                    {
                        initial_balance_start_pixel_ = start_pixel_;
                        tpo_start_pixel_ = initial_balance_start_pixel_ + initial_balance_width_pixel_ + (tpo_parameters_.IsInitialBalanceVisible ? 2f : 0f);
                        value_area_start_pixel_ = tpo_start_pixel_ + full_width_pixel + 2f;
                        volume_start_pixel_ = value_area_start_pixel_ + value_area_width_pixel_ + (tpo_parameters_.IsValueAreaVisible ? 2f : 0f);
                        break;
                    }
            }
            // Layout always runs, even when the series is disabled, because it fills the cell
            // sizes and font size that the last-price line needs.
            var init_font_size = this.LayoutLetters(g_, tpo_parameters_, tpo_, total_bar_index_drawn_, tpo_start_pixel_, full_width_pixel, out var price_cell_width_, out var price_cell_height_, rows_volumes_);
            if (tpo_.IsEnabled)
            {
                // This is the six-argument overload, drawn in the volume strip; it is a different
                // method from the enclosing one.
                this.DrawTpoProfile(g_, tpo_parameters_, tpo_, volume_start_pixel_, volume_width_pixel, rows_volumes_);
                this.DrawInitialBalanceLines(g_, tpo_parameters_, tpo_, initial_balance_start_pixel_, initial_balance_width_pixel_, tpo_start_pixel_, full_width_pixel, rows_volumes_);
                this.DrawValueArea(g_, tpo_parameters_, tpo_, value_area_start_pixel_, value_area_width_pixel_, rows_volumes_);
                this.DrawPointOfControl(g_, tpo_parameters_, tpo_, tpo_start_pixel_, full_width_pixel, rows_volumes_);
            }
            // The last-price line gets the smaller of the cell width and height, and the fitted
            // font size, which is -1 if no letters were measured.
            this.DrawLastPriceLine(g_, tpo_parameters_, tpo_, tpo_start_pixel_, full_width_pixel, Math.Min(price_cell_width_, price_cell_height_), init_font_size, rows_volumes_);
        }
        
        /// <summary>
        /// Returns the fitted letter font size, or -1 when nothing was measured. The out values
        /// stay -1 on early exit; otherwise the height is the last drawn cell's height and the
        /// width is the whole letter area.
        /// </summary>
        private float LayoutLetters(unvell.D2DLib.D2DGraphics g_, TPOParameters tpo_parameters_, SeriesCache tpo_, int total_bar_index_drawn_, float start_pixel_, float vp_width_pixel_, out float price_cell_width_, out float price_cell_height_, System.Collections.Generic.Dictionary<double, float> rows)
        {
            System.Drawing.Font font = null;
            price_cell_height_ = -1f;
            price_cell_width_ = -1f;
            var font_size = -1f;
            // Letters are measured and drawn only in letter mode and only when
            // total_bar_index_drawn_ is below 3; otherwise the cells are plain filled boxes.
            var measure_letters_ = !tpo_parameters_.DrawBlockInsteadOfLetters && total_bar_index_drawn_ < 3;
            try
            {
                if (null == g_
                    || null == tpo_parameters_
                    || null == tpo_)
                {
                    return -1f;
                }
                // With SplitLetters, each outer key gets its own column; otherwise the width is
                // shared by the largest per-key count. Example: 332 px with 4 columns gives 83 px
                // cells.
                var columns_ = tpo_parameters_.SplitLetters ? tpo_.EntriesByKey.Count : tpo_.MaxCountPerKey;
                if (columns_ < 1)
                {
                    // Zero columns would divide by zero, so the method returns -1 without drawing.
                    return -1f;
                }

                var cell_width_ = vp_width_pixel_ / columns_;
                var column_ = 0;
                float vp_cell_x_ = start_pixel_;
                unvell.D2DLib.D2DSize vp_cell_letter_size = unvell.D2DLib.D2DSize.NaN;
                // The dictionary counts how many times each inner key has been seen so far across
                // the outer keys, in sorted order.
                var ls_ = new System.Collections.Concurrent.ConcurrentDictionary<int, int>();
                var bars_ = tpo_.EntriesByKey.OrderBy(x => x.Key);
                foreach (var item_ in bars_)
                {
                    if (null == item_.Value)
                    {
                        continue;
                    }
                    else if (item_.Value.Count < 1)
                    {
                        continue;
                    }
                    var items_ = item_.Value.OrderBy(x => x.Key);
                    foreach (var item in items_)
                    {
                        if (null == item.Value)
                        {
                            continue;
                        }
                        // AddOrUpdate returns the new count, so the decrement makes it zero-based.
                        // The third entry at inner key 7 goes to column 2, at x = start + 166 with
                        // 83 px cells.
                        var sequence_ = ls_.AddOrUpdate(item.Key, 1, (x, y) => y + 1);
                        --sequence_;
                        if (tpo_parameters_.SplitLetters)
                        {
                            sequence_ = column_;
                        }
                        // Until a cell has been sized, x steps by the computed cell width. After
                        // that it steps by the previous cell's final width, which may have been
                        // shrunk to the letter size.
                        if (float.IsNaN(vp_cell_letter_size.width))
                        {
                            vp_cell_x_ = start_pixel_ + cell_width_ * sequence_;
                        }
                        else
                        {
                            vp_cell_x_ = start_pixel_ + (vp_cell_letter_size.width + 0f) * sequence_;
                        }
                        var vp_cell_y_ = this.LookupCachedValue(item.Value.Low, rows);
                        // Rows whose low or high price has no usable pixel position are skipped
                        // and get no Bounds.
                        if (float.IsInfinity(vp_cell_y_) || float.IsNaN(vp_cell_y_))
                        {
                            continue;
                        }
                        var vp_cell_y_to_ = this.LookupCachedValue(item.Value.High, rows);
                        if (float.IsInfinity(vp_cell_y_to_) || float.IsNaN(vp_cell_y_to_))
                        {
                            continue;
                        }
                        var vp_cell_height_ = Math.Abs(vp_cell_y_to_ - vp_cell_y_);
                        price_cell_height_ = vp_cell_height_;
                        var vp_cell_rect_ = new unvell.D2DLib.D2DRect(vp_cell_x_, vp_cell_y_, cell_width_, vp_cell_height_);
                        if (measure_letters_)
                        {
                            font_size = Chart.TextMeasurer.FitFontSize(g_, Chart, vp_cell_rect_.Size, out vp_cell_letter_size);
                            if (font_size > 0f)
                            {
                                // A cell is capped at twice the fitted letter size in each
                                // direction, so tall or wide rows do not produce huge boxes.
                                vp_cell_rect_.Width = Math.Min(vp_cell_rect_.Width, vp_cell_letter_size.width * 2f);
                                vp_cell_rect_.Height = Math.Min(vp_cell_rect_.Height, vp_cell_letter_size.height * 2f);
                            }
                        }
                        vp_cell_letter_size = vp_cell_rect_.Size;
                        // The Bounds stored here are the cell's final on-screen rectangle.
                        item.Value.Bounds = vp_cell_rect_;
                        g_.FillRectangle(vp_cell_rect_, item.Value.FillColor);
                        g_.DrawRectangle(vp_cell_rect_, item.Value.LineColor, 1f, unvell.D2DLib.D2DDashStyle.Solid, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DLineJoinStyle.Miter, null);
                        if (font_size > 0f & measure_letters_)
                        {
                            // One Font object is reused across cells and rebuilt only when the
                            // fitted size changes; the finally block disposes of the last one.
                            if (null == font)
                            {
                                font = new System.Drawing.Font(Chart.Font.FontFamily, font_size, Chart.Font.Style);
                            }
                            else if (Math.Abs(font.Size - font_size) > float.Epsilon)
                            {
                                font.Dispose();
                                font = new System.Drawing.Font(Chart.Font.FontFamily, font_size, Chart.Font.Style);
                            }
                            // Cells coded 'O' or '*' are drawn bold whatever the chart font's
                            // weight.
                            bool isBold = item.Value.Code == 'O' || item.Value.Code == '*' || font.Bold;
                            g_.DrawText(new string(item.Value.Code, 1), Chart.ChartForeColor, font, vp_cell_rect_, unvell.D2DLib.DWriteTextAlignment.Center, unvell.D2DLib.DWriteParagraphAlignment.Center, isBold ? unvell.D2DLib.DWriteFontWeight.Bold : unvell.D2DLib.DWriteFontWeight.Regular, font.Italic ? unvell.D2DLib.DWriteFontStyle.Italic : unvell.D2DLib.DWriteFontStyle.Normal, unvell.D2DLib.DWriteFontStretch.Normal, unvell.D2DLib.DWriteWordWrapping.NoWrap, unvell.D2DLib.DWriteTextOptions.Clip);
                        }
                    }
                    // The column count advances per outer key, even when every entry under it was
                    // skipped, so SplitLetters columns keep their position.
                    ++column_;
                }
                price_cell_width_ = vp_width_pixel_;
            }
            finally
            {
                if (null != font)
                {
                    font.Dispose();
                }
            }
            return font_size;
        }

    }
}
