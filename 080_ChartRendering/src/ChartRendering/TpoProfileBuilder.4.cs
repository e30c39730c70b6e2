/*
 * Hit-tests a mouse point against the TPO profile columns of the chart, picks the profile column
 * under the point and any level cell inside it, and records both in Tools and
 * Provider.SelectedItem. It then builds two multi-line texts: Title, a fixed list of labels, and
 * Caption, the matching values. The two are kept row-aligned by writing blank lines wherever a
 * value is missing. The text-building steps read the selection just stored, so they must run after
 * the hit test.
 */
using System;
using System.Text;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class TpoProfileBuilder : ChartPanel
    {
        #region TpoProfileBuilder
        /// <summary>
        /// Returns false on any failed precondition or when no profile column spans the point's x.
        /// Otherwise it returns true, even when no cell is hovered.
        /// </summary>
        public override bool IsPointOnLine(D2DPoint m)
        {
            // The selection is cleared before any check, so every early return leaves neither a
            // profile nor a cell selected.
            Tools = null;
            Provider.SelectedItem = null;

            var parameters = CreateParameters();

            if (!(parameters is TPOParameters))
                return false;

            var loader = Series as ChartDataLoader;

            if (loader == null)
                return false;

            var chartSelection = loader.GetTextColor();
            SymbolSelection selection = chartSelection == null ? null : chartSelection.SymbolSelection;

            if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(selection, null, 150, 'Ð'))
                return false;

            if (Chart == null)
                return false;

            if (Series?.ChartId() == null)
                return false;

            if (Provider.Profiles == null)
                return false;

            // The point must lie inside the panel: x within 0 to PanelWidth and y within 0 to the
            // chart area's height, with both ends inclusive.
            if (m.x < 0f)
                return false;

            if (m.x > Chart.PanelWidth)
                return false;

            float h = (float)(Series.ChartId().Bottom - Series.ChartId().Top);

            if (m.y < 0f)
                return false;

            if (m.y > h)
                return false;

            // A negative first visible index is clamped to 0 on the chart itself, so this hit test
            // can change chart state.
            if (Chart.FirstVisibleIndex < 0)
                Chart.FirstVisibleIndex = 0;

            float left = 0f;
            float width = Chart.PanelWidth - Chart.RightMargin - Chart.LeftMargin;

            // When the info panel is on and has a positive width, columns start 4 px right of its
            // right edge, and the usable width shrinks by that offset.
            if ((parameters as TPOParameters).InfoPanel)
            {
                if (!(Bounds.Width <= 0f))
                {
                    left = Bounds.right + 4f;
                    width -= left;
                }
            }

            // For example, a width of 800, a LeftMargin of 20 and 10 VisibleColumns give floor(780
            // / 10) = 78 px per column.
            int columnWidth = (int)Math.Floor((width - Chart.LeftMargin) / Chart.VisibleColumns);

            float start = left;
            VolumeProfileCalculator profile = null;

            // Profiles are laid out left to right, each columnWidth wide, starting at left. The
            // first whose range includes x wins. Neighbouring ranges share an edge, so with
            // columns of 78 px from 0, x = 78 selects the first column and x = 79 the second.
            foreach (var candidate in Provider.Profiles)
            {
                float end = start + columnWidth;

                if (m.x >= start)
                    if (m.x <= end)
                    {
                        profile = candidate;
                        break;
                    }

                start = end;
            }

            if (profile == null)
                return false;

            SeriesBounds hovered = null;

            // Null cells are skipped. Each remaining cell is tested first against its Bounds and
            // then against its ClipBounds, and a match on either counts as hovered.
            foreach (var levels in profile.LevelsByKey)
            {
                foreach (var item in levels.Value)
                {
                    if (item.Value == null)
                        continue;

                    D2DRect rect = item.Value.Bounds();

                    if (SeriesBounds.ContainsPoint(ref rect, m.x, m.y, 473, 436))
                    {
                        hovered = item.Value;
                        break;
                    }

                    rect = item.Value.ClipBounds();

                    if (SeriesBounds.ContainsPoint(ref rect, m.x, m.y, 722, 703))
                    {
                        hovered = item.Value;
                        break;
                    }
                }
            }

            // The profile is stored even when no cell was hit. The caption then shows the
            // profile's figures and leaves the cell-specific rows blank.
            Tools = profile;
            Provider.SelectedItem = hovered;

            // The legend holds the fixed row labels. Its line order, blank lines included, is what
            // the caption rows below must follow one for one.
            StringBuilder legend = new StringBuilder();
            legend.AppendLine();
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16902045, 6L, null, 3));
            legend.AppendLine(CandlesPainter.DecodeString(13, null, 1539749272, 4));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16901997, 14L, null, 8));
            legend.AppendLine(CandlesPainter.DecodeString(11, null, 1539749276, 7));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16901987, 5L, null, 8));
            legend.AppendLine(CandlesPainter.DecodeString(2, null, 1539749290, 8));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16902001, 6L, null, 3));
            legend.AppendLine(CandlesPainter.DecodeString(12, null, 1539749292, 5));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16902000, 1L, null, 8));
            legend.AppendLine(CandlesPainter.DecodeString(9, null, 1539749299, 3));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16902012, 1L, null, 3));
            legend.AppendLine();
            legend.AppendLine(CandlesPainter.DecodeString(7, null, 1539749311, 0));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16901957, 10L, null, 3));
            legend.AppendLine();
            legend.AppendLine();
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16902043, 13L, null, 5));
            legend.AppendLine();
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16901966, 7L, null, 5));
            legend.AppendLine(CandlesPainter.DecodeString(11, null, 1539749190, 2));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16901971, 5L, null, 1));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16901953, 7L, null, 7));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16902014, 9L, null, 6));
            legend.AppendLine();
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16902041, 14L, null, 7));
            legend.AppendLine(ChartDataLoader.LevelBucket.Decode(16901957, 3L, null, 3));

            // Each branch below writes the same number of lines whether or not data is present, so
            // every value stays beside its label in the legend.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();

            // Both branches write twelve lines: eleven formatted profile figures plus a trailing
            // blank, or twelve blanks.
            if (Tools != null)
            {
                sb.AppendLine(Tools.FormatPriceText());
                sb.AppendLine(Tools.FormatRatioText());
                sb.AppendLine(Tools.FormatRangeText());
                sb.AppendLine(Tools.FormatHighPrice(loader.GetTextColor().SymbolSelection));
                sb.AppendLine(Tools.FormatLowPrice(loader.GetTextColor().SymbolSelection));
                sb.AppendLine(Tools.FormatMidpointPrice(loader.GetTextColor().SymbolSelection));
                sb.AppendLine(Tools.FormatTickCountText());
                sb.AppendLine(Tools.FormatAverageText());
                sb.AppendLine(Tools.FormatPointsText(loader.GetTextColor().SymbolSelection));
                sb.AppendLine(Tools.FormatAveragePrice(loader.GetTextColor().SymbolSelection));
                sb.AppendLine(Tools.FormatScaledRatio(loader.GetTextColor().SymbolSelection));
                sb.AppendLine();
            }
            else
            {
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
            }

            // This price line falls back to a blank line when no cell is selected, so later rows
            // keep their places.
            if (Provider.SelectedItem != null)
                sb.AppendLine(Provider.SelectedItem.FormatPrice(loader.GetTextColor().SymbolSelection));
            else
                sb.AppendLine();

            // The count stays -1 when no cell is hovered and is passed on to BuildLevelLabels as
            // is. Only the first three labels are shown, and a null or shorter array gives three
            // blank rows.
            if (Tools != null)
            {
                int count = -1;

                if (Provider.SelectedItem != null)
                    count = Provider.SelectedItem.Count();

                string[] labels = Tools.BuildLevelLabels(loader.GetTextColor().SymbolSelection, count);

                if (labels != null && labels.Length >= 3)
                {
                    sb.AppendLine(labels[0]);
                    sb.AppendLine(labels[1]);
                    sb.AppendLine(labels[2]);
                }
                else
                {
                    sb.AppendLine();
                    sb.AppendLine();
                    sb.AppendLine();
                }
            }
            else
            {
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
            }

            // The bucket summary appears only for a positive cell count. A zero count, or no
            // hovered cell (-1), gives a blank row.
            if (Tools != null)
            {
                int bucket = -1;

                if (Provider.SelectedItem != null)
                    bucket = Provider.SelectedItem.Count();

                if (bucket > 0)
                    sb.AppendLine(Tools.BuildBucketSummary(bucket));
                else
                    sb.AppendLine();
            }
            else
            {
                sb.AppendLine();
            }

            sb.AppendLine();

            // Both branches write five lines, the cell's timestamp followed by four range labels.
            // Elements after the fourth are ignored, and a null or shorter array is replaced by
            // four blanks.
            if (Provider.SelectedItem != null && Tools != null)
            {
                sb.AppendLine(Provider.SelectedItem.FormatTimestamp());

                string[] ranges = Tools.BuildRangeLabels(Provider.SelectedItem.LevelIndex(), loader.GetTextColor().SymbolSelection);

                if (ranges != null && ranges.Length >= 4)
                {
                    sb.AppendLine(ranges[0]);
                    sb.AppendLine(ranges[1]);
                    sb.AppendLine(ranges[2]);
                    sb.AppendLine(ranges[3]);
                }
                else
                {
                    sb.AppendLine();
                    sb.AppendLine();
                    sb.AppendLine();
                    sb.AppendLine();
                }
            }
            else
            {
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
            }

            sb.AppendLine();

            // The volume and quantity rows need a hovered cell. Without one, two blanks keep the
            // caption's length matching the legend.
            if (Provider.SelectedItem != null)
            {
                sb.AppendLine(Provider.SelectedItem.FormatVolume(loader.GetTextColor().SymbolSelection));
                sb.AppendLine(Provider.SelectedItem.FormatQuantity(loader.GetTextColor().SymbolSelection));
            }
            else
            {
                sb.AppendLine();
                sb.AppendLine();
            }

            // Title and Caption are assigned together at the end, so a successful hit replaces
            // both texts at once.
            Title = legend.ToString();
            Caption = sb.ToString();

            return true;
        }
        #endregion
    }
}
