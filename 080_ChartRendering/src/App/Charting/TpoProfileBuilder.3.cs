/*
 * Finds which price profile column and which price bar sit under the mouse, and builds the hover
 * text for them. HitTest2 first clears the previous selection, then runs a chain of guards on
 * parameters, symbol, chart, panel, items and mouse bounds. It then splits the panel width into
 * equal-width columns, one per aggregator in Items, and scans that aggregator's bars by rectangle.
 * The chosen aggregator and bar are stored in base.Layout and Style, which the text-building steps
 * read. The result is written to Host2.HeaderText and Label.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        public override bool HitTest2(D2DPoint mouseLocation)
        {
            // Clearing both selections first means any early false return leaves no stale
            // aggregator or bar from an earlier call.
            base.Layout = null;
            Style = null;
            object obj = GetTpoParameters();
            if (!(obj is TPOParameters))
            {
                return false;
            }

            // A host that is not a CandleCursorHandler gives a null selection, which is passed on
            // to AreSymbolsEqual and to the formatting calls.
            CandleCursorHandler handler = Host as CandleCursorHandler;
            SymbolSelection selection = handler?.ChartSelection()?.SymbolSelection;
            if (CursorController.AreSymbolsEqual(selection, null, 445, 494))
            {
                return false;
            }

            if (base.Chart is null)
            {
                return false;
            }

            if (Host?.GetPanel() == null)
            {
                return false;
            }

            if (Items == null)
            {
                return false;
            }

            if (mouseLocation.x < 0f)
            {
                return false;
            }

            if (mouseLocation.x > base.Chart.PriceStylePanelWidth)
            {
                return false;
            }

            // The panel height is the gap between its fy and fx values, and the mouse y is checked
            // against it.
            float height = (float)(Host.GetPanel().fy - Host.GetPanel().fx);
            if (mouseLocation.y < 0f)
            {
                return false;
            }

            if (mouseLocation.y > height)
            {
                return false;
            }

            // Side effect during hit testing: a negative scroll offset is clamped to zero on the
            // chart itself.
            if (base.Chart.PriceStylesScrollOffset < 0)
            {
                base.Chart.PriceStylesScrollOffset = 0;
            }

            float left = 0f;
            // Example: panel width 300 with left and right margins of 10 gives 280 before any info
            // panel is subtracted.
            float pnlWidth = base.Chart.PriceStylePanelWidth - base.Chart.PriceStylesLeftMargin - base.Chart.PriceStylesRightMargin;

            // With the info panel on and Bounds2 passing the IsRectNaN check, columns start 4
            // units right of Bounds2. With Bounds2.right 50, left becomes 54 and the usable width
            // 280 − 54 = 226.
            if (((TPOParameters)obj).InfoPanel)
            {
                if (!ValueRange.IsRectNaN(ref Bounds2, 296, 'ń'))
                {
                    left = Bounds2.right + 4f;
                    pnlWidth -= left;
                }
            }

            // The right margin is taken off a second time here, before dividing by the padding.
            // With width 226, margin 10 and padding 8, (226 − 10) / 8 = 27, which is the width of
            // one column in the scan below.
            int cells = (int)KagiSeriesRenderer.RoundPrice((pnlWidth - base.Chart.PriceStylesRightMargin) / base.Chart.PriceStylesPadding, 'ŧ', 383);

            float x = left;
            PriceAggregator target = null;
            // Columns are laid out left to right in Items order, each with the same width. With
            // left 54 and width 27, the first spans 54 to 81 and the second 81 to 108, so x = 90
            // picks the second item. A shared edge goes to the earlier item because the first
            // match breaks.
            foreach (PriceAggregator item in Items)
            {
                float next = x + cells;

                if ((mouseLocation.x >= x) && (mouseLocation.x <= next))
                {
                    target = item;
                    break;
                }

                x = next;
            }

            if (target == null)
            {
                return false;
            }

            PriceBar selectedBar = null;
            // A bar matches if the point lies in either its Bounds or its ClipRect, with Bounds
            // tested first. The break leaves only the inner loop, so a match in a later period
            // replaces one found in an earlier period.
            foreach (KeyValuePair<int, ConcurrentDictionary<int, PriceBar>> period in target.BarsByPeriod)
            {
                foreach (KeyValuePair<int, PriceBar> item2 in period.Value)
                {
                    if (item2.Value == null)
                    {
                        continue;
                    }

                    if (IsInsideRect(item2.Value.Bounds, mouseLocation.x, mouseLocation.y))
                    {
                        selectedBar = item2.Value;
                        break;
                    }

                    if (IsInsideRect(item2.Value.ClipRect, mouseLocation.x, mouseLocation.y))
                    {
                        selectedBar = item2.Value;
                        break;
                    }
                }
            }

            // A bar may stay null while the aggregator is set. The text below handles each of the
            // two being absent on its own.
            base.Layout = target;
            Style = selectedBar;

            // The header holds the fixed captions, and the values block below holds the matching
            // figures.
            var sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine(RaffRegressionDrawing.DecodeString(13, 5, 1142944182, 8));
            sb.AppendLine(SeriesStatistics.ReadString(null, 1993655782, 8));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(8, 8, 1142944163, 6));
            sb.AppendLine(SeriesStatistics.ReadString(null, 1993655698, 7));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(1, 15, 1142944175, 4));
            sb.AppendLine(SeriesStatistics.ReadString(null, 1993655700, 8));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(12, 9, 1142944341, 7));
            sb.AppendLine(SeriesStatistics.ReadString(null, 1993655683, 0));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(13, 6, 1142944345, 1));
            sb.AppendLine(SeriesStatistics.ReadString(null, 1993655691, 1));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(1, 11, 1142944347, 4));
            sb.AppendLine();
            sb.AppendLine(SeriesStatistics.ReadString(null, 1993655733, 4));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(12, 7, 1142944324, 2));
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine(RaffRegressionDrawing.DecodeString(12, 9, 1142944187, 5));
            sb.AppendLine();
            sb.AppendLine(RaffRegressionDrawing.DecodeString(11, 12, 1142944329, 2));
            sb.AppendLine(SeriesStatistics.ReadString(null, 1993655732, 2));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(12, 15, 1142944371, 1));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(8, 11, 1142944324, 2));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(3, 13, 1142944346, 2));
            sb.AppendLine();
            sb.AppendLine(RaffRegressionDrawing.DecodeString(11, 13, 1142944187, 5));
            sb.AppendLine(RaffRegressionDrawing.DecodeString(11, 1, 1142944320, 6));

            var values = new StringBuilder();
            values.AppendLine();
            // Each branch writes twelve lines: eleven values plus a blank, or twelve blanks. This
            // keeps the later rows at the same positions whether or not an aggregator is selected.
            if (base.Layout != null)
            {
                values.AppendLine(base.Layout.FormatCountSummary());
                values.AppendLine(base.Layout.GetNormalizedText());
                values.AppendLine(base.Layout.GetSummaryText());
                values.AppendLine(base.Layout.FormatUpperBound(selection));
                values.AppendLine(base.Layout.FormatUpperEnd(selection));
                values.AppendLine(base.Layout.FormatCloseText(selection));
                values.AppendLine(base.Layout.GetOrderCountText());
                values.AppendLine(base.Layout.GetAverageText());
                values.AppendLine(base.Layout.FormatCountAndRange(selection));
                values.AppendLine(base.Layout.FormatMidpoint(selection));
                values.AppendLine(base.Layout.FormatQuantity(selection));
                values.AppendLine();
            }
            else
            {
                for (int i = 0; i < 12; i++)
                {
                    values.AppendLine();
                }
            }

            if (Style != null)
            {
                values.AppendLine(Style.FormatMidPrice(selection));
            }
            else
            {
                values.AppendLine();
            }

            if (base.Layout != null)
            {
                // A rank of -1 is passed to CreateLevelLabels when no bar is selected.
                int rank = -1;
                if (Style != null)
                {
                    rank = Style.Rank;
                }

                string[] levelLabels = base.Layout.CreateLevelLabels(selection, rank) as string[];
                // Only the first three labels are used. A null result or one with fewer than three
                // labels gives three blank lines instead.
                if (levelLabels != null && levelLabels.Length >= 3)
                {
                    values.AppendLine(levelLabels[0]);
                    values.AppendLine(levelLabels[1]);
                    values.AppendLine(levelLabels[2]);
                }
                else
                {
                    values.AppendLine();
                    values.AppendLine();
                    values.AppendLine();
                }
            }
            else
            {
                values.AppendLine();
                values.AppendLine();
                values.AppendLine();
            }

            int level = -1;
            if (base.Layout != null && Style != null)
            {
                level = Style.Rank;
            }

            // The level label is shown only for a positive rank. A rank of 0, or no bar, gives a
            // blank line.
            if (level > 0)
            {
                values.AppendLine(base.Layout.GetLevelLabel(level));
            }
            else
            {
                values.AppendLine();
            }

            values.AppendLine();
            // Both selections give five lines: the bar summary and four bar labels. Otherwise five
            // blanks are written, so the line count is the same either way.
            if (Style != null && base.Layout != null)
            {
                values.AppendLine(Style.FormatSummary());
                string[] barLabels = base.Layout.CreateBarLabels(Style.Index, selection) as string[];
                if (barLabels != null && barLabels.Length >= 4)
                {
                    values.AppendLine(barLabels[0]);
                    values.AppendLine(barLabels[1]);
                    values.AppendLine(barLabels[2]);
                    values.AppendLine(barLabels[3]);
                }
                else
                {
                    values.AppendLine();
                    values.AppendLine();
                    values.AppendLine();
                    values.AppendLine();
                }
            }
            else
            {
                values.AppendLine();
                values.AppendLine();
                values.AppendLine();
                values.AppendLine();
                values.AppendLine();
            }

            values.AppendLine();
            if (Style != null)
            {
                values.AppendLine(Style.FormatLabel(selection));
                values.AppendLine(Style.FormatQuantity(selection));
            }
            else
            {
                values.AppendLine();
                values.AppendLine();
            }

            // The method returns true only here, after both text blocks have been assigned.
            Host2.HeaderText = sb.ToString();
            Label = values.ToString();
            return true;
        }

        /// <summary>
        /// The bounds are inclusive on all four sides, so a point on an edge counts as inside.
        /// </summary>
        private static bool IsInsideRect(D2DRect rect, float x, float y)
        {
            return x >= rect.left && x <= rect.right && y >= rect.top && y <= rect.bottom;
        }
    }
}
