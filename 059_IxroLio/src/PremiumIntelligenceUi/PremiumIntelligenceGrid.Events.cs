/*
 * Event handlers for the premium intelligence grid: per-cell styling driven by the row's PIEntry
 * and the column's ColumnId, a debounced refresh on vertical scroll, and a row double-click that
 * routes the entry to an existing strategy file or saves a new one. Styling reads colors from the
 * grid's effective panel style and the Metro canvas color, and scroll handling reuses the timer
 * kept in calculatorState.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Tools.LongShortPremiumIntelligence;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using calneVo;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid
    {
        private void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e?.GridCell?.GridRow is null)
                return;

            if (e.GridCell.GridColumn is null)
                return;

            // Only these three style types are altered, so every other style type keeps the grid's
            // own appearance.
            if (e.StyleType != StyleType.Default
                && e.StyleType != StyleType.ReadOnly
                && e.StyleType != StyleType.ReadOnlyMouseOver)
                return;

            // Rows not tagged with a PIEntry and columns not tagged with a GenericColumnTag are
            // left untouched.
            if (e.GridCell.GridRow.Tag is not PIEntry premiumIntelligenceEntry)
                return;

            if (e.GridCell.GridColumn.Tag is not GenericColumnTag gridColumnTag)
                return;

            var panelStyle = superGrid.PrimaryGrid.GetEffectiveStyle();
            var panelBackgroundColor = panelStyle.Background.Color1;
            var panelTextColor = panelStyle.TextColor;

            // The tag's columnID is an integer that maps directly onto the ColumnId enum.
            var displayColumn = (ColumnId)gridColumnTag.columnID;

            switch (displayColumn)
            {
                case ColumnId.LongScore:
                    {
                        var longScore = premiumIntelligenceEntry.LongScore;
                        // Scores below 50 or missing leave the default background, so only the
                        // upper half of the range is tinted.
                        if (!longScore.HasValue || !(longScore.Value >= 50d))
                            break;

                        // The blend weight rescales 50..100 onto 0..1, e.g. a score of 75 gives
                        // (75-50)*2*0.01 = 0.5 and a score of 100 gives 1.0.
                        var blendedLongColor = calneVo.Extensions.BlendColors(longColor,
                            panelBackgroundColor,
                            (longScore.Value - 50d) * 2d * 0.01,
                            double.NaN);

                        // The text color is derived from the blended background so the text
                        // contrasts with the new fill.
                        var stillLegibleColor = blendedLongColor.InverseBW();

                        ((VisualStyle)e.Style).Background.Color1 = blendedLongColor;
                        ((VisualStyle)e.Style).Background.Color2 = blendedLongColor;
                        ((VisualStyle)e.Style).TextColor = stillLegibleColor;
                        break;
                    }

                case ColumnId.Signal:
                    switch (premiumIntelligenceEntry.Signal)
                    {
                        case PremiumIntelligenceSignal.LongCandidate:
                            ((VisualStyle)e.Style).TextColor = longColor;
                            break;

                        case PremiumIntelligenceSignal.ShortCandidate:
                            ((VisualStyle)e.Style).TextColor = HighlightColor;
                            break;
                    }
                    break;

                case ColumnId.Delta:
                    {
                        // Calls take longColor and other series take HighlightColor, and the text
                        // is then blended toward the panel text color.
                        var blendedColor = premiumIntelligenceEntry.Series == OptionSeries.CALL
                            ? longColor
                            : HighlightColor;

                        // The weight is the absolute delta, so a delta of -0.3 and one of 0.3 both
                        // blend with weight 0.3.
                        blendedColor = calneVo.Extensions.BlendColors(blendedColor,
                            panelTextColor,
                            Math.Abs(premiumIntelligenceEntry.Delta),
                            double.NaN);

                        ((VisualStyle)e.Style).TextColor = blendedColor;
                    }
                    break;

                case ColumnId.ShortScore:
                    {
                        var shortScore = premiumIntelligenceEntry.ShortScore;
                        // Same 50..100 to 0..1 mapping as the long score, but tinted with
                        // HighlightColor.
                        if (!shortScore.HasValue || !(shortScore.Value >= 50d))
                            break;

                        var backgroundColor = calneVo.Extensions.BlendColors(HighlightColor,
                            panelBackgroundColor,
                            (shortScore.Value - 50d) * 2d * 0.01,
                            double.NaN);

                        var stillLegibleColor = backgroundColor.InverseBW();

                        ((VisualStyle)e.Style).Background.Color1 = backgroundColor;
                        ((VisualStyle)e.Style).Background.Color2 = backgroundColor;
                        ((VisualStyle)e.Style).TextColor = stillLegibleColor;
                        break;
                    }

                case ColumnId.Underlying:
                case ColumnId.Description:
                case ColumnId.Group:
                case ColumnId.Sector:
                case ColumnId.Industry:
                    {
                        // Entries without a symbol definition keep the default text color in these
                        // columns.
                        var symbolDefinition = premiumIntelligenceEntry.GetDefinition();
                        if (symbolDefinition is null)
                            break;

                        // A canvas luminance above 127 counts as light and selects
                        // LightStyleColor, otherwise DarkStyleColor.
                        MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;

                        ((VisualStyle)e.Style).TextColor = metroParameters.CanvasColor.Luminance() > 127
                            ? symbolDefinition.LightStyleColor
                            : symbolDefinition.DarkStyleColor;
                        break;
                    }
            }
        }

        private void OnGridScroll(object sender, GridScrollEventArgs e)
        {
            if (e?.ScrollEventArgs is null)
                return;

            // Horizontal scrolling does not change which rows are visible, so it does not trigger
            // a refresh.
            if (e.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll)
                return;

            // Each vertical scroll resets a one-shot 100 ms due time, so a burst of scroll events
            // yields a single refresh after the scrolling pauses; a null timer makes this a no-op.
            calculatorState.refreshTimer?.Change(100, Timeout.Infinite);
        }

        private void OnRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
        {
            if (e?.GridRow is null)
                return;

            if (e.GridRow.Tag is not PIEntry premiumIntelligenceEntry)
                return;

            var hasAnyFillableRow = false;

            var underlyingUniqueKey = premiumIntelligenceEntry.Underlying?.Symbol;

            // A fillable row exists only when the underlying symbol is non-empty and maps in
            // SymbolGroups to a non-null, non-empty set.
            if (!string.IsNullOrEmpty(underlyingUniqueKey)
                && SymbolGroups.TryGetValue(underlyingUniqueKey, out HashSet<string> fillListForOwner)
                && fillListForOwner is not null)
            {
                hasAnyFillableRow = fillListForOwner.Count > 0;
            }

            string strategyFileName = null;

            if (hasAnyFillableRow)
            {
                // The strategy file lookup runs only when the symbol group has members; otherwise
                // strategyFileName stays null.
                strategyFileName = FindStrategyFileName(underlyingUniqueKey);
            }

            // A found file receives the entry through an add-option request; a null or empty name
            // falls through to saving a new strategy file for this row index.
            if (!string.IsNullOrEmpty(strategyFileName))
            {
                RaiseAddOptionRequest(strategyFileName, premiumIntelligenceEntry);
            }
            else
            {
                SaveStrategyFile(
                    premiumIntelligenceEntry,
                    e.GridRow.Index);
            }
        }
    }
}
