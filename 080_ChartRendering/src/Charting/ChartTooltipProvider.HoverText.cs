/*
 * Hit-tests a point against the chart's profile columns and, on a hit, builds the tooltip's title
 * and label text. ContainsPoint first clears DetailItem and Layout.Target. It then returns false
 * unless the parameters, the owner's symbol selection, the chart, the host and the items exist and
 * the point lies inside the plot. It maps the x coordinate to one item through equal-width
 * columns, searches that item's pages for a PlotBox under the point, and records both for the text
 * builders. The title lines come from fixed decoded strings and the label lines from the item and
 * box, built so that both have the same number of lines.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using DataFeed;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    {
        /// <summary>
        /// Returns true whenever the point falls inside a column, even if no box is under it, and
        /// then still rebuilds title and label with blank value lines. On false, title and label
        /// keep their previous text while DetailItem and Layout.Target are left null.
        /// </summary>
        public override bool ContainsPoint(D2DPoint f)
        {
            // Cleared first so every early return leaves no stale item or box from an earlier
            // hover.
            DetailItem = null;
            PlotBox noBox = null;
            this.Layout.Target = noBox;
            StockChartDX.TPOParameters parameters = GetTpoParameters();
            if (parameters == null)
                return false;
            // If Owner is not an AverageTrueRangeIndicator the cast yields null, selection becomes
            // null and the test fails, so later lines can rely on owner being non-null past this
            // check.
            AverageTrueRangeIndicator owner = Owner as AverageTrueRangeIndicator;
            SymbolSelection selection = owner?.GetSecondaryColor()?.SymbolSelection;
            if (selection == null)
                return false;
            if (base.Chart == null)
                return false;
            if (Owner?.GetHost() == null)
                return false;
            if (items == null)
                return false;
            // The point must lie within 0..PlotWidth horizontally and 0..host height vertically,
            // with both ends inclusive.
            if (f.x < 0)
                return false;
            if (f.x > base.Chart.PlotWidth)
                return false;
            float height = (float)(this.Owner.GetHost().Bottom - this.Owner.GetHost().Top);
            if (f.y < 0)
                return false;
            if (f.y > height)
                return false;
            // A negative scroll offset is clamped to zero here as a side effect of the hit test.
            if (base.Chart.ScrollOffset < 0)
                base.Chart.ScrollOffset = 0;
            float left = 0f;
            float available = base.Chart.PlotWidth - base.Chart.PriceAxisWidth - base.Chart.ChartMargin;
            // When HasInvalidRect reports the title rectangle as not invalid, columns start 4
            // pixels right of it. For example, a TitleRect.right of 96 moves the first column to
            // x=100 and takes 100 from the width shared by the columns. ChartMargin is taken off
            // here and again in the column width.
            if (parameters.InfoPanel)
            {
                if (!StockChartDX.AlertLineDirectionExtensions.HasInvalidRect(ref TitleRect, 143, 246))
                {
                    left = TitleRect.right + 4f;
                    available -= left;
                }
            }
            // Every column gets the same whole-pixel width. For example, 800 available, a margin
            // of 60 and 37 profiles give 740 / 37 = 20 pixels per column.
            int columnWidth = (int)StockChartDX.PriceStyleEnumExtensions.FloorValue((available - base.Chart.ChartMargin) / base.Chart.VisibleProfileCount, 561, 512);
            float columnLeft = left;
            PageCache2 hitItem = null;
            // Columns are laid out left to right in item order. A point on a shared edge goes to
            // the earlier item, because the test includes both ends and the loop stops at the
            // first match. With width 20 from x=0, x=20 hits the first item and x=21 the second. A
            // point right of the last column leaves hitItem null.
            foreach (PageCache2 item in items)
            {
                float columnRight = columnLeft + columnWidth;
                if (f.x >= columnLeft)
                {
                    if (f.x <= columnRight)
                    {
                        hitItem = item;
                        break;
                    }
                }
                columnLeft = columnRight;
            }
            if (hitItem == null)
                return false;
            PlotBox hitBox = null;
            // Each page's boxes are tested against Bounds and then ClipBounds, and null boxes are
            // skipped. The break leaves only the inner loop, so a match in a later page replaces
            // one found earlier.
            foreach (KeyValuePair<int, ConcurrentDictionary<int, PlotBox>> page in hitItem.pages)
            {
                foreach (KeyValuePair<int, PlotBox> entry in page.Value)
                {
                    if (entry.Value == null)
                        continue;
                    D2DRect bounds = entry.Value.Bounds();
                    if (StockChartDX.Resources.Cursors.RectContainsPoint(ref bounds, f.x, f.y, 346, 'ŧ'))
                    {
                        hitBox = entry.Value;
                        break;
                    }
                    bounds = entry.Value.ClipBounds();
                    if (StockChartDX.Resources.Cursors.RectContainsPoint(ref bounds, f.x, f.y, 484, 'Ǚ'))
                    {
                        hitBox = entry.Value;
                        break;
                    }
                }
            }
            // Set only after a column hit. hitBox may still be null, and the label code below
            // checks Layout.Target for that.
            DetailItem = hitItem;
            this.Layout.Target = hitBox;

            // The title holds 27 lines, blank ones included, matching the 27 lines of the label
            // below so each caption sits beside its value.
            StringBuilder sd = new StringBuilder();
            sd.AppendLine();
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(3, null, 1181158623));
            sd.AppendLine(DrawingTool.DecodeString(6, 882102235, 6));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(6, null, 1181158595));
            sd.AppendLine(DrawingTool.DecodeString(12, 882102209, 5));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(2, null, 1181158605));
            sd.AppendLine(DrawingTool.DecodeString(8, 882102216, 7));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(1, null, 1181158577));
            sd.AppendLine(DrawingTool.DecodeString(2, 882102261, 3));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(5, null, 1181158591));
            sd.AppendLine(DrawingTool.DecodeString(10, 882102263, 6));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 1181158564));
            sd.AppendLine();
            sd.AppendLine(DrawingTool.DecodeString(5, 882102270, 6));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(0, null, 1181158564));
            sd.AppendLine();
            sd.AppendLine();
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(6, null, 1181158618));
            sd.AppendLine();
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(5, null, 1181158570));
            sd.AppendLine(DrawingTool.DecodeString(3, 882102242, 7));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(3, null, 1181158547));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(6, null, 1181158562));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(4, null, 1181158590));
            sd.AppendLine();
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 1181158619));
            sd.AppendLine(StockChartDX.CandlesFootprintImbalanceAborptionParameters.DecodeString(8, null, 1181158572));

            // Each section below writes the same number of lines on both branches, keeping the
            // label in step with the title whether or not an item or box is present.
            StringBuilder se = new StringBuilder();
            se.AppendLine();
            if (DetailItem != null)
            {
                se.AppendLine(DetailItem.GetCountLabel());
                se.AppendLine(DetailItem.GetPriceLabel());
                se.AppendLine(DetailItem.GetStepLabel());
                se.AppendLine(DetailItem.FormatBidPrice(owner.GetSecondaryColor().SymbolSelection));
                se.AppendLine(DetailItem.FormatAskPrice(owner.GetSecondaryColor().SymbolSelection));
                se.AppendLine(DetailItem.FormatQuantity(owner.GetSecondaryColor().SymbolSelection));
                se.AppendLine(DetailItem.FormatCount());
                se.AppendLine(DetailItem.FormatRatio());
                se.AppendLine(DetailItem.BuildSummary(owner.GetSecondaryColor().SymbolSelection));
                se.AppendLine(DetailItem.FormatAverage(owner.GetSecondaryColor().SymbolSelection));
                se.AppendLine(DetailItem.FormatPercent(owner.GetSecondaryColor().SymbolSelection));
                se.AppendLine();
            }
            else
            {
                // Twelve blank lines match the eleven values plus the trailing blank line of the
                // branch above.
                for (int i = 0; i < 12; i++)
                {
                    se.AppendLine();
                }
            }
            // Without a box a blank line stands in for the price line, so the rows below stay
            // aligned.
            if (Layout.Target != null)
            {
                se.AppendLine(Layout.Target.GetPriceLabel(owner.GetSecondaryColor().SymbolSelection));
            }
            else
            {
                se.AppendLine();
            }
            if (DetailItem != null)
            {
                // BuildRow receives -1 when no box is under the point. Only its first three
                // entries are used, and a shorter or null result gives three blank lines.
                int rowIndex = -1;
                if (Layout.Target != null)
                    rowIndex = Layout.Target.Position();
                string[] row = DetailItem.BuildRow(owner.GetSecondaryColor().SymbolSelection, rowIndex);
                if (row != null && row.Length >= 3)
                {
                    se.AppendLine(row[0]);
                    se.AppendLine(row[1]);
                    se.AppendLine(row[2]);
                }
                else
                {
                    se.AppendLine();
                    se.AppendLine();
                    se.AppendLine();
                }
            }
            else
            {
                se.AppendLine();
                se.AppendLine();
                se.AppendLine();
            }
            if (DetailItem != null)
            {
                int cachedIndex = -1;
                if (Layout.Target != null)
                    cachedIndex = Layout.Target.Position();
                // Cached text is read only for positions above zero, so a box at position 0 gets a
                // blank line, just like a missing box.
                if (cachedIndex > 0)
                    se.AppendLine(DetailItem.GetCachedText(cachedIndex));
                else
                    se.AppendLine();
            }
            else
            {
                se.AppendLine();
            }
            se.AppendLine();
            // Five lines are written either way: the time range plus four cached entries, or five
            // blanks.
            if (Layout.Target != null && DetailItem != null)
            {
                se.AppendLine(Layout.Target.FormatTimeRange());
                // The box's Count selects the cached row. A result with fewer than four entries
                // falls back to four blank lines under the time range.
                string[] cachedRow = DetailItem.BuildCachedRow(Layout.Target.Count(), owner.GetSecondaryColor().SymbolSelection);
                if (cachedRow != null && cachedRow.Length >= 4)
                {
                    se.AppendLine(cachedRow[0]);
                    se.AppendLine(cachedRow[1]);
                    se.AppendLine(cachedRow[2]);
                    se.AppendLine(cachedRow[3]);
                }
                else
                {
                    se.AppendLine();
                    se.AppendLine();
                    se.AppendLine();
                    se.AppendLine();
                }
            }
            else
            {
                se.AppendLine();
                se.AppendLine();
                se.AppendLine();
                se.AppendLine();
                se.AppendLine();
            }
            se.AppendLine();
            // The last two lines, the symbol label and the quantity, come from the box alone and
            // need no item.
            if (Layout.Target != null)
            {
                se.AppendLine(Layout.Target.FormatSymbolLabel(owner.GetSecondaryColor().SymbolSelection));
                se.AppendLine(Layout.Target.FormatQuantity(owner.GetSecondaryColor().SymbolSelection));
            }
            else
            {
                se.AppendLine();
                se.AppendLine();
            }
            // The text is stored only on this successful path, after the item and box have been
            // recorded.
            title = sd.ToString();
            label = se.ToString();
            return true;
        }
    }
}
