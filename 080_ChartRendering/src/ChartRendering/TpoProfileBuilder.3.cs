/*
 * Draws a date strip for the profiles. It fills the area with the chart background, draws a top
 * border, then lays the profiles out as equal-width columns. Each profile that has an earliest
 * level gets a vertical separator and a label formatted from that level's end time. Column left
 * edges are written into the chart's shared ColumnPositions list. The method returns false, with
 * nothing painted, when graphics, profiles, font or parameters are missing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class TpoProfileBuilder : ChartPanel
    {
        public override bool CanDrawIn(D2DGraphics graphics, D2DRect rect)
        {
            if (graphics == null)
            {
                return false;
            }

            if (Provider.Profiles == null)
            {
                return false;
            }

            StockChartControl chart = Chart;
            Font font = chart == null ? null : RectangleDrawing.GetControlFont<Control>(chart, 418, 417);
            if (font == null)
            {
                return false;
            }

            TPOParameters parameters = CreateParameters() as TPOParameters;
            if (parameters == null)
            {
                return false;
            }

            OnPanelAddedRemovedEventArgs.FillRectangle<D2DGraphics>(graphics, rect, Chart.BackGradientTop, 'Ŭ', 266);
            LineRenderer.DrawLine<D2DGraphics>(graphics, rect.left, rect.top, rect.right, rect.top, Chart.ForegroundColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 491, 475);

            // Clamping changes the chart's own state. For example, First -2 and Last 9 become 0
            // and 9, giving 10 columns instead of 12.
            if (Chart.FirstVisibleIndex < 0)
            {
                Chart.FirstVisibleIndex = 0;
            }

            int columnCount = Chart.LastVisibleIndex - Chart.FirstVisibleIndex + 1;
            // The background and border are already painted at this point, so a false result here
            // still leaves them drawn.
            if (columnCount < 1)
            {
                return false;
            }

            // The list is refilled with columnCount zeros so that the indexed assignment below
            // stays in range. Slots that are never written remain zero.
            Chart.ColumnPositions.Clear();
            Chart.ColumnPositions.AddRange(new int[columnCount]);

            float left = 0f;
            float width = Chart.ChartWidth - Chart.PriceAxisWidth - Chart.ChartMargin;
            // When the info panel is shown and Bounds is not empty, columns start 4 px right of
            // Bounds.right, and the width shrinks by that offset.
            if (parameters.InfoPanel && !OnDeleteSeriesEventArgs.IsEmpty(ref Bounds, 'Y', 24))
            {
                left = Bounds.right + 4f;
                width -= left;
            }

            // For example, width 800, margin 10 and 79 visible bars give a column width of
            // floor(790 / 79) = 10.
            int columnWidth = (int)OnChangeBarsCountArgs.Floor((width - Chart.ChartMargin) / Chart.VisibleBarCount, '\u0019', 42);

            int columnIndex = 0;
            float x = left;
            D2DRect textRect = default;
            // x advances for every profile, including null or levelless ones, so a skipped profile
            // leaves a blank column.
            foreach (VolumeProfileCalculator profile in Provider.Profiles)
            {
                if (profile != null && profile.GetEarliestLevel() != null)
                {
                    DateTime time = profile.GetEarliestLevel().EndTime();
                    IComparable label = OnOpenColoredAreasSettingsArgs.FormatDate<string>(ref time, TpoProfile.ResolveString(775985664, typeof(QuadrantLinesDrawing), 6, null), 'ǿ', 386);
                    textRect = new D2DRect(x + 3f, rect.top, columnWidth - 6f, CustomCursors.GetHeight(ref rect, 247, 150));
                    LineRenderer.DrawLine<D2DGraphics>(graphics, x, rect.top, x, rect.bottom, Chart.ForegroundColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 813, 797);
                    TironeLevelsDrawing.DrawText<string, D2DGraphics, Font>(
                        graphics,
                        label as string,
                        Chart.ForegroundColor,
                        RectangleDrawing.GetControlFont<Control>(Chart, 902, 901),
                        textRect,
                        DWriteTextAlignment.Leading,
                        DWriteParagraphAlignment.Center,
                        TradeRecord.IsBold<Font>(RectangleDrawing.GetControlFont<Control>(Chart, 822, 821), 104, 68) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        RenkoParameters.IsItalic<Font>(RectangleDrawing.GetControlFont<Control>(Chart, 379, 376), 805, 792) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal,
                        DWriteWordWrapping.NoWrap,
                        DWriteTextOptions.Clip,
                        42,
                        'c');
                    // The index is incremented before storing, so slot 0 is never set here. Each
                    // drawn profile's left edge goes into the next slot, and textRect.left - 3
                    // equals x.
                    columnIndex++;
                    if (columnIndex < Chart.ColumnPositions.Count)
                    {
                        Chart.ColumnPositions[columnIndex] = (int)Math.Round((double)(textRect.left - 3f));
                    }
                }

                x += columnWidth;
            }

            return true;
        }
    }
}
