/*
 * Paints a header band across the given rectangle and lays out one dated column per page in the
 * item list. It fills the band with the chart's top background colour, draws a rule along its top
 * edge, then splits the free width into equal whole-pixel columns. Each page with a plot box gets
 * a vertical separator and its start date as a clipped single-line label. The left edge of each
 * drawn label is written into the chart's shared index list, which is rebuilt on every call. The
 * method returns false, drawing nothing, when the graphics, item list or chart font is missing.
 */
namespace Charting
{
    using unvell.D2DLib;
    using StockChartDX;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    {

        public override bool ContainsRect(unvell.D2DLib.D2DGraphics g, unvell.D2DLib.D2DRect rect)
        {
            if (g == null)
            {
                return false;
            }

            if (items == null)
            {
                return false;
            }

            Font chartFont = base.Chart == null ? null : AlertLine.GetControlFont<Control>(base.Chart, 480, 'Ǯ');
            if (chartFont == null)
            {
                return false;
            }

            StockChartDX.VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<unvell.D2DLib.D2DGraphics>(g, rect, base.Chart.BackGradientTop, '9', 98);
            ChartUtilities.DrawStyledLine<unvell.D2DLib.D2DGraphics>(g, rect.left, rect.top, rect.right, rect.top, base.Chart.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 954, 982);

            // This writes back to the chart, so the clamped first index persists after the call.
            if (base.Chart.FirstVisibleIndex < 0)
            {
                base.Chart.FirstVisibleIndex = 0;
            }

            // For example, last index 49 and first visible index 0 give 50 bars. By this point the
            // fill and top rule are already drawn, so a false return still leaves them painted.
            int barCount = base.Chart.LastIndex - base.Chart.FirstVisibleIndex + 1;
            if (barCount < 1)
            {
                return false;
            }

            // The list becomes barCount zeros, and only slots reached by labels are overwritten
            // later.
            base.Chart.indexList.Clear();
            base.Chart.indexList.AddRange(new int[barCount]);

            float nextLeft = 0f;
            float labelWidth = base.Chart.plotWidth - base.Chart.rightPadding - base.Chart.ChartMargin;

            object styleResolved = GetTpoParameters();
            if (!(styleResolved is TPOParameters))
            {
                return false;
            }

            // With the info panel on and a valid title rectangle, columns start 4 px right of the
            // title, and that offset is taken off the available width.
            if ((styleResolved as TPOParameters).InfoPanel && !AlertLineDirectionExtensions.HasInvalidRect(ref TitleRect, 498, 395))
            {
                nextLeft = TitleRect.right + 4f;
                labelWidth -= nextLeft;
            }

            // Each column gets an equal share of the width left after one margin, split over the
            // visible profiles and floored to whole pixels, as the profiles are laid out. For
            // example, 600 px with 5 profiles and a margin of 10 gives (600 - 10) / 5 = 118.
            int columnWidth = (int)PriceStyleEnumExtensions.FloorValue((labelWidth - base.Chart.ChartMargin) / base.Chart.VisibleProfileCount, 432, 385);

            int labelIndex = 0;
            float columnLeft = nextLeft;
            // columnLeft advances for every page, including null pages or pages without a box, so
            // later columns keep their positions.
            foreach (PageCache2 page in items)
            {
                PlotBox box = page == null ? null : page.FindOldestPage();
                if (box != null)
                {
                    DateTime startDate = box.StartTime();
                    string resolvedLabelText = OnPanelsIndexesChangedArgs.FormatDate(ref startDate, AverageTrueRangeIndicator.DisplayItemState.LookupString(7, null, 371910446), 'Ɗ', 456) as string;
                    // The label is inset 3 px on each side of its column.
                    unvell.D2DLib.D2DRect labelRect = new unvell.D2DLib.D2DRect(columnLeft + 3f, rect.top, columnWidth - 6f, PlotBox.ScaleHeight(ref rect, 16, 43));

                    ChartUtilities.DrawStyledLine<unvell.D2DLib.D2DGraphics>(g, columnLeft, rect.top, columnLeft, rect.bottom, base.Chart.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 733, 689);

                    HeikinAshiSeriesRenderer.DrawText<unvell.D2DLib.D2DGraphics, string, Font>(g, resolvedLabelText, base.Chart.ForeColor, AlertLine.GetControlFont<Control>(base.Chart, 977, 'ϟ'), labelRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, ChartPageState.IsBold<Font>(AlertLine.GetControlFont<Control>(base.Chart, 945, 'ο'), 770, '͛') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, LocalizedStrings.IsItalic<Font>(AlertLine.GetControlFont<Control>(base.Chart, 926, 'ΐ'), 666, 645) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 135, 'Ã');
                    labelIndex++;

                    // Labels beyond the list size are drawn but not recorded. The stored value
                    // equals the rounded column left edge.
                    if (base.Chart.indexList.Count > labelIndex)
                    {
                        base.Chart.indexList[labelIndex] = (int)Math.Round((double)(labelRect.left - 3f));
                    }
                }

                columnLeft += columnWidth;
            }

            // Returns true once the columns are laid out, even if no page produced a label.
            return true;
        }
    }
}
