/*
 * Turns a mouse position over the TPO profile area into the profile column under it and, where
 * there is one, the cell under it. It then builds the two multi-line texts shown for that hit. The
 * hit test first clears the previous profile and cell. It rejects the point unless the parameters
 * are TPO settings, a symbol selection, chart, drawing context and profile list exist, and the
 * point lies inside the panel. Columns run left to right in the order of items, all of equal
 * integer width, after an optional info-panel strip. On a hit, CurrentProfile and
 * imbalanceParameters.ClickedCell are set, and the text-building steps read them to write label
 * and Caption.
 */
using DataFeed;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using unvell.D2DLib;

using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;

namespace ChartRendering
{
    #region Class: TpoProfileRenderer

    internal sealed partial class TpoProfileRenderer : ChartElement
    {
        #region Method: HitTest

        public override bool HitTest(D2DPoint location)
        {
            // Both hit results are cleared before any check, so every early return leaves no
            // profile or cell left over from an earlier call.
            CurrentProfile = null;

            imbalanceParameters.ClickedCell = null;

            PriceStyleParameters parameters = GetTpoParameters();

            // Only TPO settings are handled; any other parameter type, including null, ends the
            // test with no hit.
            if (parameters is not TPOParameters tpoSettings)
            {
                return false;
            }

            ChartPanelRenderer graphics = Owner as ChartPanelRenderer;

            // Past this check graphics is non-null, which the text steps below rely on when they
            // call graphics.Selection().
            if (graphics?.Selection()?.SymbolSelection == null)
            {
                return false;
            }

            if (Chart is null)
            {
                return false;
            }

            if (Owner?.GetContext() is null)
            {
                return false;
            }

            if (items is null)
            {
                return false;
            }

            // The point must lie within 0..ChartWidth horizontally and 0..height vertically, both
            // ends inclusive; height is the context's Bottom minus Top.
            if (location.x < 0)
            {
                return false;
            }

            if (location.x > Chart.ChartWidth)
            {
                return false;
            }

            var height = (float)(Owner.GetContext().Bottom - Owner.GetContext().Top);

            if (location.y < 0)
            {
                return false;
            }

            if (location.y > height)
            {
                return false;
            }

            // This check also writes to the chart: hit testing resets a negative scroll offset to
            // 0 as a side effect.
            if (Chart.ScrollOffset < 0)
            {
                Chart.ScrollOffset = 0;
            }

            float x = 0f;

            // Usable width leaves out the price axis and one profile margin; a second margin is
            // taken off when the column width is computed.
            float width = Chart.ChartWidth - Chart.PriceAxisWidth - Chart.ProfileMargin;

            // With the info panel on and a usable label rectangle, columns start 4 pixels right of
            // the label, and the width shrinks by that start position.
            if (tpoSettings.InfoPanel
                && !PriceLabel.IsRectNaN(ref LabelRect, 337, 286))
            {
                x = LabelRect.right + 4f;

                width -= x;
            }

            // Integer column width per visible profile, rounded down. Example: ChartWidth 1000,
            // PriceAxisWidth 60, ProfileMargin 10 and no info panel give width 930, then floor(920
            // / 4) = 230 for four visible profiles, so columns span 0..230, 230..460 and so on.
            var numCols = (int)System.Math.Floor((width - Chart.ProfileMargin) / Chart.VisibleProfileCount);

            var lastX = x;

            SeriesCache hitProfile = null;

            // Columns are matched in the order items enumerates. Neighbouring ranges share an edge
            // and both ends are inclusive, so a point exactly on an edge goes to the left column
            // because the loop stops at the first match.
            foreach (SeriesCache profile in items)
            {
                var right = lastX + numCols;

                if (location.x >= lastX
                    && location.x <= right)
                {
                    hitProfile = profile;

                    break;
                }

                lastX = right;
            }

            // A point past the last column, or in the strip left of the starting x, finds no
            // profile and counts as no hit.
            if (hitProfile is null)
            {
                return false;
            }

            BarSeriesView clickedCell = null;

            // Each cell is tested against its Bounds first and then its ClipBounds. The break
            // leaves only the inner loop, so the scan goes on through later outer entries, and a
            // later match replaces an earlier one.
            foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> outerDictionary in hitProfile.EntriesByKey)
            {
                foreach (KeyValuePair<int, BarSeriesView> kvp in outerDictionary.Value)
                {
                    if (kvp.Value != null)
                    {
                        var r = kvp.Value.Bounds();

                        if (r.IsInside(location.x, location.y))
                        {
                            clickedCell = kvp.Value;

                            break;
                        }

                        r = kvp.Value.ClipBounds();

                        if (r.IsInside(location.x, location.y))
                        {
                            clickedCell = kvp.Value;

                            break;
                        }
                    }
                }
            }

            // A profile hit alone makes the method return true; the cell stays null when the point
            // is in the column but on no cell.
            CurrentProfile = hitProfile;

            imbalanceParameters.ClickedCell = clickedCell;

            // Holds the fixed row captions. Both builders end with 27 lines, so each row of label
            // has a row at the same position in Caption.
            StringBuilder chartInfoLabelBuilder = new();

            chartInfoLabelBuilder.AppendLine();
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 8, 7L, 361120703));
            chartInfoLabelBuilder.AppendLine(OnOrderQuantityChangeRequestedEventArgs.DecodeString(278368253, 6, '´'));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 6, 11L, 361120680));
            chartInfoLabelBuilder.AppendLine(OnOrderQuantityChangeRequestedEventArgs.DecodeString(278368243, 1, '\u001C'));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 4, 2L, 361120684));
            chartInfoLabelBuilder.AppendLine(OnOrderQuantityChangeRequestedEventArgs.DecodeString(278368008, 1, '\n'));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 5, 15L, 361120678));
            chartInfoLabelBuilder.AppendLine(OnOrderQuantityChangeRequestedEventArgs.DecodeString(278368002, 2, '\u00A0'));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 2, 10L, 361120735));
            chartInfoLabelBuilder.AppendLine(OnOrderQuantityChangeRequestedEventArgs.DecodeString(278368030, 1, 'ë'));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 1, 7L, 361120725));
            chartInfoLabelBuilder.AppendLine();
            chartInfoLabelBuilder.AppendLine(OnOrderQuantityChangeRequestedEventArgs.DecodeString(278368019, 5, 'F'));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 3, 15L, 361120716));
            chartInfoLabelBuilder.AppendLine();
            chartInfoLabelBuilder.AppendLine();
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 1, 9L, 361120694));
            chartInfoLabelBuilder.AppendLine();
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 4, 14L, 361120716));
            chartInfoLabelBuilder.AppendLine(OnOrderQuantityChangeRequestedEventArgs.DecodeString(278368022, 5, '\u0089'));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 2, 5L, 361120705));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 4, 14L, 361120715));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 2, 3L, 361120735));
            chartInfoLabelBuilder.AppendLine();
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 7, 3L, 361120688));
            chartInfoLabelBuilder.AppendLine(ClusterSummary.DecodeString(null, 6, 8L, 361120713));

            // Every branch below appends the same number of lines whether or not its data is
            // present, which keeps each value on a fixed row.
            StringBuilder v = new();

            v.AppendLine();

            // Eleven profile lines plus one blank make twelve rows, matched by the twelve blanks
            // in the else branch.
            if (CurrentProfile is not null)
            {
                v.AppendLine(CurrentProfile.GetSummaryText());
                v.AppendLine(CurrentProfile.GetNormalizedSlotText());
                v.AppendLine(CurrentProfile.GetNormalizedText());
                v.AppendLine(CurrentProfile.FormatAnchorPrice(graphics.Selection().SymbolSelection));
                v.AppendLine(CurrentProfile.FormatAnchorCount(graphics.Selection().SymbolSelection));
                v.AppendLine(CurrentProfile.FormatRatioPrice(graphics.Selection().SymbolSelection));
                v.AppendLine(CurrentProfile.GetRisingHighsText());
                v.AppendLine(CurrentProfile.GetAverageSpanText());
                v.AppendLine(CurrentProfile.FormatRangeSummary(graphics.Selection().SymbolSelection));
                v.AppendLine(CurrentProfile.FormatMidPrice(graphics.Selection().SymbolSelection));
                v.AppendLine(CurrentProfile.FormatQuantity(graphics.Selection().SymbolSelection));
                v.AppendLine();
            }
            else
            {
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
            }

            if (imbalanceParameters.ClickedCell is not null)
            {
                v.AppendLine(imbalanceParameters.ClickedCell.FormatPriceLabel(graphics.Selection().SymbolSelection));
            }
            else
            {
                v.AppendLine();
            }

            if (CurrentProfile is not null)
            {
                // A period of -1 stands for no clicked cell and is passed to BuildLabels as it is.
                int period = -1;

                if (imbalanceParameters.ClickedCell is not null)
                {
                    period = imbalanceParameters.ClickedCell.Period();
                }

                string[] profileLabels = CurrentProfile.BuildLabels(graphics.Selection().SymbolSelection, period) as string[];

                // Only the first three labels are used; a null result, a result that is not a
                // string array, or fewer than three entries gives three blank rows.
                if (profileLabels is not null
                    && profileLabels.Length >= 3)
                {
                    v.AppendLine(profileLabels[0]);
                    v.AppendLine(profileLabels[1]);
                    v.AppendLine(profileLabels[2]);
                }
                else
                {
                    v.AppendLine();
                    v.AppendLine();
                    v.AppendLine();
                }
            }
            else
            {
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
            }

            if (CurrentProfile is not null)
            {
                int period = -1;

                if (imbalanceParameters.ClickedCell is not null)
                {
                    period = imbalanceParameters.ClickedCell.Period();
                }

                // Only a positive period fetches a cached label, so a clicked cell whose Period()
                // is 0 or negative also gets a blank row.
                if (period > 0)
                {
                    v.AppendLine(CurrentProfile.GetCachedLabel(period));
                }
                else
                {
                    v.AppendLine();
                }
            }
            else
            {
                v.AppendLine();
            }

            v.AppendLine();

            // Needs both a cell and a profile. The cell summary plus four level labels looked up
            // by the cell's Index() make five rows, the same as the five blanks in the else
            // branch.
            if (imbalanceParameters.ClickedCell is not null
                && CurrentProfile is not null)
            {
                v.AppendLine(imbalanceParameters.ClickedCell.BuildSummary());

                var levelLabels = CurrentProfile.BuildLevelLabels(imbalanceParameters.ClickedCell.Index(), graphics.Selection().SymbolSelection);

                // A null result, one that is not a string array, or fewer than four entries falls
                // back to four blanks, so the row count stays at five.
                if (levelLabels is string[] levels
                    && levels.Length >= 4)
                {
                    v.AppendLine(levels[0]);
                    v.AppendLine(levels[1]);
                    v.AppendLine(levels[2]);
                    v.AppendLine(levels[3]);
                }
                else
                {
                    v.AppendLine();
                    v.AppendLine();
                    v.AppendLine();
                    v.AppendLine();
                }
            }
            else
            {
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
                v.AppendLine();
            }

            v.AppendLine();

            // Two cell rows close the value text: price with symbol and block size, or two blanks.
            if (imbalanceParameters.ClickedCell is not null)
            {
                v.AppendLine(imbalanceParameters.ClickedCell.FormatPriceWithSymbol(graphics.Selection().SymbolSelection));
                v.AppendLine(imbalanceParameters.ClickedCell.FormatBlockSize(graphics.Selection().SymbolSelection));
            }
            else
            {
                v.AppendLine();
                v.AppendLine();
            }

            // Both texts are replaced on every successful hit; a failed check above leaves label
            // and Caption as they were.
            label = chartInfoLabelBuilder.ToString();

            Caption = v.ToString();

            return true;
        }
        #endregion
    }
    #endregion
}
