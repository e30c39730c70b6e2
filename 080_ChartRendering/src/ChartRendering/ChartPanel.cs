/*
 * Draws the chart's legend and handles clicks and keys on it. Entries for price-series renderers
 * come first, then indicators, each in ZIndex order. Entries flow left to right and wrap to a new
 * row once they pass the chart's LegendWidth. Each entry gets a filled background, a border, color
 * swatches, a caption and, for price series, two labelled values. DrawPanels publishes the
 * finished entry list through a thread-safe holder. HandleMouseDown and HandleKeyDown hit-test
 * against that list, so they find nothing until the first draw has finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    internal partial class ChartPanel
    {
        /// <summary>
        /// Holds the layout from the last finished draw. It starts as null, so the handlers return
        /// false until DrawPanels has run once; the whole list is swapped in at the end of each
        /// draw.
        /// </summary>
        private readonly ThreadSafeObject<List<PanelItem>> items;

        /// <summary>
        /// Supplies the chart, the Panels dictionary, and the MinValue and Padding values that fix
        /// where the legend starts vertically.
        /// </summary>
        private readonly AxisScaleCalculator owner;

        public ChartPanel(AxisScaleCalculator a)
        {
            owner = a;
            items = new ThreadSafeObject<List<PanelItem>>(null);
        }

        /// <summary>
        /// Height of the drawn legend: the lowest entry bottom minus the starting offset (MinValue
        /// plus Padding). It is updated only when a draw completes.
        /// </summary>
        public float TotalHeight { get; private set; }

        public void DrawPanels(D2DGraphics a)
        {
            if (a == null)
            {
                return;
            }

            StockChartControl chart = owner?.Chart;
            if (chart == null)
            {
                return;
            }

            D2DColor color = chart.BackGradientBottom;
            // The average brightness of the two background gradient colors decides which swatch
            // shades AddItem uses. For example, brightnesses of 200 and 100 average to 150, which
            // is above 127, so the darker Green and Red are chosen.
            int bottomBrightness = IntrabarsVolumeParameters.GetBrightness(ref color, 147, '\u00CB');
            color = chart.BackGradientTop;
            int topBrightness = IntrabarsVolumeParameters.GetBrightness(ref color, 159, '\u00C7');
            int brightness = (bottomBrightness + topBrightness) / 2;

            // The layout cursor starts one unit in from the left and one unit below MinValue plus
            // Padding; AddItem moves it forward by reference as entries are placed.
            float x = 1f;
            float y = (float)(owner.MinValue + owner.Padding + 1d);
            List<PanelItem> list = new List<PanelItem>();

            // Price-series renderers are laid out in a first pass so they always come before every
            // indicator, whatever their ZIndex values.
            foreach (KeyValuePair<string, DrawingObject2> pair in owner.Panels.OrderBy(kv => kv.Value.ZIndex))
            {
                if (pair.Value is ChartPanelRenderer)
                {
                    AddItem(a, pair.Value, list, ref x, ref y, brightness);
                }
            }

            foreach (KeyValuePair<string, DrawingObject2> pair in owner.Panels.OrderBy(kv => kv.Value.ZIndex))
            {
                if (pair.Value is ChartIndicator)
                {
                    AddItem(a, pair.Value, list, ref x, ref y, brightness);
                }
            }

            // Equalizes the heights of all entries once more, so the last row, which LayoutItem
            // never aligns, matches the rest.
            AlignRows(list);

            float bottom = 0f;
            foreach (PanelItem item in list)
            {
                if (item == null)
                {
                    continue;
                }

                D2DColor textColor = GetTextColor(a, item.ContentBounds, out D2DColor backColor);
                // Antialiasing is switched off only while the border rectangle is stroked, then
                // set back to its earlier value so later drawing is unaffected.
                bool antialias = FootprintSeriesRenderer.GetAntialiasFlag(a, 228, '\u00C0');
                LineOnCloseRenderer.SetAntialias(a, false, '\u01D5', '\u01D8');
                SpeedLinesOverlay.DrawRectangleWithStyle(a, item.ContentBounds, textColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 555, 514);
                LineOnCloseRenderer.SetAntialias(a, antialias, '\u000C', '\u0001');

                // When the source object is not initialized, the swatch box gets a cross drawn
                // over it.
                DrawColorSwatches(a, item.LabelBounds, item.Colors, textColor, item.Source?.IsInitialized ?? false);
                StringFormatter.DrawText<Font, D2DGraphics, string>(a, item.Caption, textColor, BarSeriesView.GetControlFont<Control>(owner.Chart, 412, 408), item.OuterBounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, DrawingObject.IsBold<Font>(BarSeriesView.GetControlFont<Control>(owner.Chart, 881, 885), 956, 906) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, ClusterSummary.IsItalic<Font>(BarSeriesView.GetControlFont<Control>(owner.Chart, 152, 156), 198, '\u00E7') ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 646, 653);

                // Value fields exist only for price series whose renderer gave both a threshold
                // and a stroke-style value.
                if (item.SecondaryLayout != null && item.PrimaryLayout != null)
                {
                    DrawValues(a, item, textColor, backColor);
                }

                bottom = Math.Max(bottom, item.ContentBounds.bottom);
            }

            // Example: with MinValue 0, Padding 5 and entry bottoms of 26 and 48, the maximum is
            // 48 and TotalHeight becomes 43.
            bottom -= (float)(owner.MinValue + owner.Padding);
            TotalHeight = bottom;
            // The list is published only after every entry has been drawn, so the handlers never
            // see a half-built layout.
            items.Value = list;
        }

        /// <summary>
        /// Returns true when the point falls inside any entry, which tells the caller the click was
        /// taken by the legend. The open-hand cursor is set only when the current cursor value is
        /// 0, so a cursor already chosen by something else is left alone.
        /// </summary>
        public bool HandleMouseDown(D2DPoint a)
        {
            if (owner?.Chart?.CursorHandler == null)
            {
                return false;
            }

            if (!(items.Value is List<PanelItem> list))
            {
                return false;
            }

            foreach (PanelItem item in list)
            {
                if (item == null)
                {
                    continue;
                }

                if (!EquiVolumeShadowParameters.ContainsPoint(ref item.ContentBounds, a, 420, 464))
                {
                    continue;
                }

                if (owner.Chart.CursorHandler.GetCursor() == 0)
                {
                    owner.Chart.CursorHandler.SetCursor(MouseCursorEnum.MOUSE_OPEN_HAND);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the key held during a click at point c to pick an action on the entry under the
        /// point. Menus open at the entry's left edge, one unit below its bottom. If the hit
        /// entry's source is neither a renderer nor an indicator, false is returned at once and
        /// later entries are not checked.
        /// </summary>
        public bool HandleKeyDown(Keys a, D2DPoint c)
        {
            if (owner?.Chart == null)
            {
                return false;
            }

            List<PanelItem> list = items.Value;
            if (list == null)
            {
                return false;
            }

            foreach (PanelItem item in list)
            {
                if (item == null)
                {
                    continue;
                }

                if (!EquiVolumeShadowParameters.ContainsPoint(ref item.ContentBounds, c, 977, 933))
                {
                    continue;
                }

                int x = (int)MathHelpers.Round(item.ContentBounds.left, 936, 1002);
                int y = (int)MathHelpers.Round(item.ContentBounds.bottom + 1f, 282, 344);

                if (item.Source is ChartPanelRenderer renderer)
                {
                    if (a == Keys.Shift || a == Keys.ShiftKey || a == Keys.LShiftKey || a == Keys.RShiftKey)
                    {
                        // With Shift held on a price-series entry, the price-style settings open
                        // instead of the series context menu.
                        owner.Chart.ShowPriceStyleSettings(owner.Chart.PriceStyleSettings, false);
                    }
                    else
                    {
                        owner.Chart.ShowSeriesContextMenu(owner, renderer, x, y);
                    }

                    return true;
                }

                ChartIndicator indicator = item.Source as ChartIndicator;
                if (indicator == null)
                {
                    return false;
                }

                if (a == Keys.Control || a == Keys.ControlKey || a == Keys.LControlKey || a == Keys.RControlKey)
                {
                    // The removal is queued on PendingActions rather than run here, so the series
                    // set is not changed while a draw or input pass is still using it.
                    owner.Chart.PendingActions.Enqueue(() => owner.Chart.RemoveSeries(indicator.Label));
                    return true;
                }

                if (a == Keys.Shift || a == Keys.ShiftKey || a == Keys.LShiftKey || a == Keys.RShiftKey)
                {
                    owner.Chart.ShowIndicatorSettings(indicator.Label);
                    return true;
                }

                // Indicators get a different context menu when the chart has no price-series
                // renderer at all.
                bool hasPriceSeries = owner.Panels.Any(kv => kv.Value is ChartPanelRenderer);
                if (hasPriceSeries)
                {
                    owner.Chart.ShowIndicatorContextMenu(owner, indicator, x, y);
                }
                else
                {
                    owner.Chart.ShowStandaloneIndicatorContextMenu(owner, indicator, x, y);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds one legend entry for c, lays it out at the cursor (f, g) and adds it to list e.
        /// The cursor moves to the entry's right edge, or to a new row if the entry wrapped.
        /// </summary>
        private void AddItem(D2DGraphics a, DrawingObject2 c, List<PanelItem> e, ref float f, ref float g, int m)
        {
            bool longNames = (owner?.Chart?.ShowIndicatorsLongNames).GetValueOrDefault();
            PanelItem item = new PanelItem { Source = c };

            if (c is ChartPanelRenderer renderer)
            {
                // Falls back to a localized text when there is no chart or price style, then
                // prefixes the caption through the format call below.
                item.Caption = owner?.Chart?.PriceStyle.AsText() ?? ResourceStrings.LocalizedText19();
                item.Caption = VolumeByPriceParameters.FormatText<object, object, string>(OnItemMouseEventArgs.GetString(1, 10, 174896437), StringFormatter.GetPrefix(), item.Caption, 429, 483);

                // Value fields are added only when GetBorderColor returns true and a current
                // symbol exists. Threshold fills the header value and GetStrokeStyle fills the
                // footer value, each formatted as a price for that symbol.
                if (renderer.GetBorderColor() && ObjectComparer.NotEquals<SymbolSelection, SymbolSelection>(renderer.CurrentSymbol(), null, '\u0349', 812))
                {
                    ItemLayout secondary = new ItemLayout { Label = PanelItem.HeaderLabel, Value = renderer.Threshold() };
                    SymbolSelection symbol = renderer.CurrentSymbol();
                    // The symbol is fetched again and checked for null because ValueText is
                    // formatted from the symbol and not from the earlier comparison result.
                    secondary.ValueText = symbol == null ? null : TradesAndVolumesDisplayItemExtensions.FormatPrice<SymbolSelection>(symbol, (double)OHLCParameters.ConvertValue(renderer.Threshold(), 661, '\u0285'), 992, 915);
                    item.SecondaryLayout = secondary;

                    ItemLayout primary = new ItemLayout { Label = PanelItem.FooterLabel, Value = renderer.GetStrokeStyle() };
                    symbol = renderer.CurrentSymbol();
                    primary.ValueText = symbol == null ? null : TradesAndVolumesDisplayItemExtensions.FormatPrice<SymbolSelection>(symbol, (double)OHLCParameters.ConvertValue(renderer.GetStrokeStyle(), 714, '\u02DA'), 709, 694);
                    item.PrimaryLayout = primary;
                }

                // Price series always get exactly two swatches, an up color and a down color,
                // picked by background brightness m.
                item.Colors.Add(m > 127 ? D2DColor.Green : D2DColor.PaleGreen);
                item.Colors.Add(m > 127 ? D2DColor.Red : D2DColor.Coral);
            }
            else if (c is ChartIndicator indicator)
            {
                item.Caption = longNames ? indicator.GetDetailText() : indicator.GetItemsText();
                // Indicator swatches follow plot Offset order, and plots with a null view are
                // skipped, so the swatch count can be lower than the plot count.
                foreach (KeyValuePair<string, SeriesView> plot in indicator.GetPlots().Where(kv => kv.Value != null).OrderBy(kv => kv.Value.Offset))
                {
                    if (plot.Value != null)
                    {
                        item.Colors.Add(plot.Value.LineColor);
                    }
                }
            }

            // The caption is measured with the chart's own font; its size sets the swatch box and
            // caption box sizes in LayoutItem.
            D2DSize size = owner.Chart.MeasureText(a, item.Caption, owner.Chart.Font);
            LayoutItem(a, item, ref f, ref g, size, e);
            e.Add(item);
        }

        /// <summary>
        /// Places entry c at the cursor (e, f) using caption size g. The swatch box is a square
        /// inset 4 units, the caption box starts 2 units to its right, and the content box spans
        /// from the cursor to the caption box's right edge. Example: LegendWidth 300, cursor x 250,
        /// caption 80 by 16. The swatch box is 254 to 266, the caption box is 268 to 352, and the
        /// content box is 250 to 352. That passes 300, so the entry wraps.
        /// </summary>
        private void LayoutItem(D2DGraphics a, PanelItem c, ref float e, ref float f, D2DSize g, List<PanelItem> m)
        {
            if (c == null)
            {
                return;
            }

            float height = g.height;
            c.LabelBounds = new D2DRect(e + 4f, f + 4f, height - 4f, height - 4f);
            c.OuterBounds = new D2DRect(c.LabelBounds.right + 2f, f, g.width + 4f, height + 4f);
            // The content height is taken from what ScaleRect returns for OuterBounds.
            // MeasureValues may then make the entry taller and wider, so the wrap test below sees
            // the full width.
            c.ContentBounds = new D2DRect(e, f, c.OuterBounds.right - e, OverlayInteraction.ScaleRect(ref c.OuterBounds, 36, 'E'));
            MeasureValues(a, c);

            // The first entry never wraps, because m must already hold an entry. An entry wider
            // than LegendWidth therefore stays on the first row instead of wrapping forever.
            if (c.ContentBounds.right > owner.Chart.LegendWidth && m.Count > 0)
            {
                // Aligns every entry placed so far, not only the current row. The shared height it
                // returns is used to move the cursor down one row.
                float rowHeight = AlignRows(m);
                // Wrapped rows start at x 0, not at the 1 used for the first row.
                e = 0f;
                f = f + rowHeight;
                c.LabelBounds = new D2DRect(e + 4f, f + 4f, g.height - 4f, height - 4f);
                c.OuterBounds = new D2DRect(c.LabelBounds.right + 2f, f, g.width + 4f, height + 4f);
                c.ContentBounds = new D2DRect(e, f, c.OuterBounds.right - e, OverlayInteraction.ScaleRect(ref c.OuterBounds, 23, 'v'));
                MeasureValues(a, c);
            }

            // The next entry starts where this one's content box ends, including any value fields.
            e = c.ContentBounds.right;
        }

        /// <summary>
        /// Adds the header and footer label/value boxes to the right of the content box and grows
        /// the entry to fit them. Entries without both layouts keep their caption-only size.
        /// </summary>
        private void MeasureValues(D2DGraphics a, PanelItem c)
        {
            if (a == null || c == null)
            {
                return;
            }

            float height = OverlayInteraction.ScaleRect(ref c.OuterBounds, 849, '\u0330') - 4f;
            if (c.SecondaryLayout == null || c.PrimaryLayout == null)
            {
                return;
            }

            c.SecondaryLayout.Size = owner.Chart.MeasureText(a, c.SecondaryLayout.Label, BarSeriesView.GetControlFont<Control>(owner.Chart, 503, 499));
            c.SecondaryLayout.ValueSize = owner.Chart.MeasureText(a, c.SecondaryLayout.ValueText, BarSeriesView.GetControlFont<Control>(owner.Chart, 203, 207));
            c.PrimaryLayout.Size = owner.Chart.MeasureText(a, c.PrimaryLayout.Label, BarSeriesView.GetControlFont<Control>(owner.Chart, 488, 492));
            c.PrimaryLayout.ValueSize = owner.Chart.MeasureText(a, c.PrimaryLayout.ValueText, BarSeriesView.GetControlFont<Control>(owner.Chart, 407, 403));

            // The row height is the tallest of the caption-based height and the four measured
            // texts, so none of the texts is clipped vertically.
            height = OnChangeChartStyleParametersEventArgs.Max(height, c.SecondaryLayout.Size.height, 792, 808);
            height = OnChangeChartStyleParametersEventArgs.Max(height, c.SecondaryLayout.ValueSize.height, 9, 57);
            height = OnChangeChartStyleParametersEventArgs.Max(height, c.PrimaryLayout.Size.height, 667, 683);
            height = OnChangeChartStyleParametersEventArgs.Max(height, c.PrimaryLayout.ValueSize.height, 399, 447);

            // The four boxes sit side by side: 8 units after the caption, then header label,
            // header value, footer label and footer value. Each box starts where the previous one
            // ends.
            c.SecondaryLayout.Bounds = new D2DRect(c.ContentBounds.right + 8f, c.ContentBounds.top, c.SecondaryLayout.Size.width, height + 4f);
            c.SecondaryLayout.ValueBounds = new D2DRect(c.SecondaryLayout.Bounds.right, c.ContentBounds.top, c.SecondaryLayout.ValueSize.width, height + 4f);
            c.PrimaryLayout.Bounds = new D2DRect(c.SecondaryLayout.ValueBounds.right, c.ContentBounds.top, c.PrimaryLayout.Size.width, height + 4f);
            c.PrimaryLayout.ValueBounds = new D2DRect(c.PrimaryLayout.Bounds.right, c.ContentBounds.top, c.PrimaryLayout.ValueSize.width, height + 4f);

            c.LabelBounds.Height = height - 4f;
            c.OuterBounds.Height = height + 4f;
            c.ContentBounds.Height = height + 4f;
            // The content box is widened to 4 units past the last value box, so the border and
            // background cover the value fields.
            c.ContentBounds.right = c.PrimaryLayout.ValueBounds.right + 4f;
        }

        /// <summary>
        /// Gives every entry in the list the same height and returns that height. The first pass
        /// finds the largest value ScaleRect reports for any ContentBounds. For a null or empty
        /// list the result stays negative infinity.
        /// </summary>
        private static float AlignRows(List<PanelItem> a)
        {
            float height = float.NegativeInfinity;
            if (a == null)
            {
                return height;
            }

            foreach (PanelItem item in a)
            {
                if (item != null)
                {
                    height = OnChangeChartStyleParametersEventArgs.Max(OverlayInteraction.ScaleRect(ref item.ContentBounds, 467, '\u01B2'), height, 884, 836);
                }
            }

            foreach (PanelItem item in a)
            {
                if (item == null)
                {
                    continue;
                }

                // Offset is how much shorter this entry was than the tallest. Moving the swatch
                // box down by half of it centers the swatch vertically; for example, a 16-unit
                // entry in a 24-unit row moves down by 4.
                float offset = height - OverlayInteraction.ScaleRect(ref item.ContentBounds, 745, '\u0288');
                MathHelpers.SetHeight(ref item.ContentBounds, height, 680, 730);
                item.LabelBounds.top += offset * 0.5f;
                item.OuterBounds.Height = height;
            }

            return height;
        }

        /// <summary>
        /// Splits the swatch box into equal vertical strips, one per color. For example, a 12-unit
        /// box with 3 colors gives strips 4 units wide. If g is false (the source is not
        /// initialized), two diagonals are drawn on top to form a cross.
        /// </summary>
        private static void DrawColorSwatches(D2DGraphics a, D2DRect c, List<D2DColor> e, D2DColor f, bool g)
        {
            if (e.Count < 1)
            {
                return;
            }

            float width = StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.GetWidth(ref c, 239, 254) / e.Count;
            for (int i = 0; i < e.Count; i++)
            {
                float left = c.left + i * width;
                CommandHelper.FillRectangle(a, left, c.top, width, OverlayInteraction.ScaleRect(ref c, 878, '\u030F'), e[i], '\u0354', 777);
            }

            if (g)
            {
                return;
            }

            ChartStateSerializer.DrawStyledLine(a, c.left, c.top, c.right, c.bottom, f, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 775, '\u0347');
            a.DrawLine(c.left, c.bottom, c.right, c.top, f, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Fills the entry's rectangle with the chart's selection color and returns it through e.
        /// The text color is black when that fill's brightness is above 127 and white otherwise, so
        /// text stays readable on it.
        /// </summary>
        private D2DColor GetTextColor(D2DGraphics a, D2DRect c, out D2DColor e)
        {
            e = owner.Chart.SelectionColor;
            VolumeByPriceParameters.BarColoringEnumExtensions.FillRectangle(a, c, e, '\u009E', 233);
            return IntrabarsVolumeParameters.GetBrightness(ref e, 649, '\u02D1') > 127 ? D2DColor.Black : D2DColor.White;
        }

        /// <summary>
        /// Draws the header and footer labels in text color e and their values in green or red
        /// shades. Each shade is picked for the best contrast against background f.
        /// </summary>
        private void DrawValues(D2DGraphics a, PanelItem c, D2DColor e, D2DColor f)
        {
            if (a == null || c == null || c.SecondaryLayout == null || c.PrimaryLayout == null)
            {
                return;
            }

            double background = RealTimeVolumeOverlay.GetColorBrightness(ref f, 182, '\u0081');
            D2DColor color = D2DColor.Green;
            double green = RealTimeVolumeOverlay.GetColorBrightness(ref color, 653, '\u02BA');
            color = D2DColor.PaleGreen;
            double paleGreen = RealTimeVolumeOverlay.GetColorBrightness(ref color, 38, '\u0011');
            color = D2DColor.Red;
            double red = RealTimeVolumeOverlay.GetColorBrightness(ref color, 75, '|');
            color = D2DColor.Coral;
            double coral = RealTimeVolumeOverlay.GetColorBrightness(ref color, 287, '\u0128');

            // Each ratio divides the brighter value plus 0.05 by the darker value plus 0.05, so it
            // is always at least 1. For example, background 0.9 and green 0.15 give 0.95 / 0.2 =
            // 4.75.
            double greenContrast = background > green ? (background + 0.05) / (green + 0.05) : (green + 0.05) / (background + 0.05);
            double paleGreenContrast = background > paleGreen ? (background + 0.05) / (paleGreen + 0.05) : (paleGreen + 0.05) / (background + 0.05);
            double redContrast = background > red ? (background + 0.05) / (red + 0.05) : (red + 0.05) / (background + 0.05);
            double coralContrast = background > coral ? (background + 0.05) / (coral + 0.05) : (coral + 0.05) / (background + 0.05);

            // From each color pair, the shade with the higher contrast against the background is
            // used, so positive and negative values stay legible on light and dark fills alike.
            D2DColor positive = greenContrast > paleGreenContrast ? D2DColor.Green : D2DColor.PaleGreen;
            D2DColor negative = redContrast > coralContrast ? D2DColor.Red : D2DColor.Coral;
            D2DColor secondaryColor = e;
            D2DColor primaryColor = e;

            // A value keeps the plain text color unless ScaleDecimal of it compares greater than
            // zero. In that case the value's own sign picks the positive or the negative shade.
            if (OnChangeChartStyleEventArgs.IsGreater(HeatmapSeries.ScaleDecimal(c.SecondaryLayout.Value, 149, 142), decimal.Zero, '\u03CF', 922))
            {
                secondaryColor = OnChangeChartStyleEventArgs.IsGreater(c.SecondaryLayout.Value, decimal.Zero, '\u0332', 871) ? positive : negative;
            }

            if (OnChangeChartStyleEventArgs.IsGreater(HeatmapSeries.ScaleDecimal(c.PrimaryLayout.Value, 106, 113), decimal.Zero, '\u0331', 868))
            {
                primaryColor = OnChangeChartStyleEventArgs.IsGreater(c.PrimaryLayout.Value, decimal.Zero, '\u0255', 512) ? positive : negative;
            }

            StringFormatter.DrawText<Font, D2DGraphics, string>(a, PanelItem.HeaderLabel, e, BarSeriesView.GetControlFont<Control>(owner.Chart, 806, 802), c.SecondaryLayout.Bounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, DrawingObject.IsBold<Font>(BarSeriesView.GetControlFont<Control>(owner.Chart, 678, 674), 885, 835) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, ClusterSummary.IsItalic<Font>(BarSeriesView.GetControlFont<Control>(owner.Chart, 0, 4), 304, '\u0111') ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 234, 225);
            StringFormatter.DrawText<Font, D2DGraphics, string>(a, c.SecondaryLayout.ValueText, secondaryColor, BarSeriesView.GetControlFont<Control>(owner.Chart, 420, 416), c.SecondaryLayout.ValueBounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, DrawingObject.IsBold<Font>(BarSeriesView.GetControlFont<Control>(owner.Chart, 309, 305), 582, 624) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, ClusterSummary.IsItalic<Font>(BarSeriesView.GetControlFont<Control>(owner.Chart, 386, 390), 963, '\u03E2') ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 846, 837);
            // The footer label and value are drawn with the chart's Font and its Bold and Italic
            // flags read directly, unlike the header, which goes through the font helper calls.
            D2DWinFormExtensions.DrawText(a, PanelItem.FooterLabel, e, BarSeriesView.GetControlFont<Control>(owner.Chart, 991, 987), c.PrimaryLayout.Bounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, owner.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, owner.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            D2DWinFormExtensions.DrawText(a, c.PrimaryLayout.ValueText, primaryColor, owner.Chart.Font, c.PrimaryLayout.ValueBounds, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, owner.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, owner.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }

        /// <summary>
        /// Layout of one labelled value: the label text with its measured size and box, and the
        /// decimal value with its formatted text, measured size and box.
        /// </summary>
        private sealed class ItemLayout
        {
            public string Label;

            public D2DRect Bounds;

            public D2DSize Size;

            public decimal Value;

            public D2DRect ValueBounds;

            public D2DSize ValueSize;

            public string ValueText;
        }

        /// <summary>
        /// One legend entry. LabelBounds is the swatch box, OuterBounds the caption box and
        /// ContentBounds the whole entry, which is used for hit-testing and the background fill.
        /// The two layouts are set only for price series with values.
        /// </summary>
        private sealed class PanelItem
        {
            /// <summary>
            /// Shared label texts, loaded once for all entries: HeaderLabel goes with
            /// SecondaryLayout and FooterLabel with PrimaryLayout.
            /// </summary>
            public static readonly string HeaderLabel = ResourceStrings.LocalizedText16();

            public static readonly string FooterLabel = ResourceStrings.LocalizedText15();

            /// <summary>
            /// Swatch colors in display order; this list is never null, so swatch drawing only
            /// needs to check its count.
            /// </summary>
            public readonly List<D2DColor> Colors = new List<D2DColor>();

            public D2DRect LabelBounds;

            public D2DRect ContentBounds;

            public ItemLayout PrimaryLayout;

            public ItemLayout SecondaryLayout;

            public DrawingObject2 Source;

            public string Caption;

            public D2DRect OuterBounds;
        }

        internal sealed class AreaInfo
        {
            internal Guid Id;

            internal string Name;

            internal string Description;

            internal AreaDrawingMode DrawingMode;
        }
    }
}
