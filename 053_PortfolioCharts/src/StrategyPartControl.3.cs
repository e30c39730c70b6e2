/*
 * Two grid event handlers for strategy rows: one colors and sets the font of the first-column cell
 * from the row's StrategyContext, the other orders two cells for sorting. Both read the row's Tag
 * as a SuspendedStrategyPair and the column's Tag as a GenericColumnTag, whose columnID is cast to
 * StrategyContext.Properties and matched against the constants below. Styling also depends on
 * gridHost.Portfolio, the isReady flag and the control's Font.
 */
using calneVo;
using galdaLio.Misc;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System;
using System.Drawing;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        /// <summary>
        /// Column IDs stored as constants so CompareCells can use them as switch case labels;
        /// columnID values are cast to StrategyContext.Properties before comparing.
        /// </summary>
        private const StrategyContext.Properties FirstColumn = 0;
        private const StrategyContext.Properties SuspendedOrderColumn = (StrategyContext.Properties)14;
        private const StrategyContext.Properties TagValueColumn = (StrategyContext.Properties)44;
        private const StrategyContext.Properties TagValueColumn2 = (StrategyContext.Properties)45;
        private const StrategyContext.Properties SuspendedOrderColumn2 = (StrategyContext.Properties)71;
        private const StrategyContext.Properties SuspendedOrderColumn3 = (StrategyContext.Properties)87;
        private const StrategyContext.Properties SuspendedOrderColumn4 = (StrategyContext.Properties)88;

        /// <summary>
        /// Only the FirstColumn cell of a row backed by a SuspendedStrategyPair is styled; every
        /// other cell keeps the grid's default style.
        /// </summary>
        private void OnGetCellStyle(object m, GridGetCellStyleEventArgs s)
        {
            if (s?.GridCell?.GridRow == null || s.GridCell.GridColumn == null || s.Style == null)
            {
                return;
            }

            if (this.gridHost.Portfolio == null)
            {
                return;
            }

            var pair = s.GridCell.GridRow.Tag as SuspendedStrategyPair;
            if (pair == null)
            {
                return;
            }

            var context = pair.GetContext();
            var tag = s.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null || (StrategyContext.Properties)tag.columnID != FirstColumn)
            {
                return;
            }

            // These defaults make a row whose pair has no context count as closed, so it is greyed
            // and nothing below runs.
            bool closed = true;
            bool hasAlerts = false;
            bool signaled = false;
            if (context != null)
            {
                closed = this.gridHost.Portfolio.IsStrategyClosed(context);
                hasAlerts = context.HasAlerts;
                signaled = context.IsPortfolioSignaled;
            }

            // Closed rows return after the grey text, so they never get the italic font or alert
            // colors.
            if (closed)
            {
                s.Style.TextColor = Color.FromArgb(128, 128, 128);
                return;
            }

            // Context is non-null here because a null context leaves closed true. A new Font is
            // built only when the current italic state is wrong. For example, if NextDividendDate
            // is tomorrow and the font is regular, an italic font is created; on the next call the
            // font is already italic and is kept.
            if (context.NextDividendDate > DateTime.Now.Date)
            {
                if (s.Style.Font == null || !s.Style.Font.Italic)
                {
                    s.Style.Font = new Font(this.Font, FontStyle.Italic);
                }
            }
            else if (s.Style.Font == null || s.Style.Font.Italic)
            {
                s.Style.Font = new Font(this.Font, FontStyle.Regular);
            }

            // Alert colors need HasAlerts; a signaled context also needs isReady. For example,
            // hasAlerts and signaled both true with isReady false returns here, but once isReady
            // is true the colors are applied.
            if (!hasAlerts || (signaled && !this.isReady))
            {
                return;
            }

            s.Style.Background.Color1 = context.PortfolioNonSignaledQuickAlertColor;
            s.Style.Background.Color2 = context.PortfolioNonSignaledQuickAlertColor;
            // Text color is the InverseBW of the alert background, while both background colors
            // are set to the same value.
            s.Style.TextColor = context.PortfolioNonSignaledQuickAlertColor.InverseBW();
        }

        /// <summary>
        /// Sets s.Result to the sort order of two grid elements. It first picks a comparable value
        /// per cell, then applies column-specific rules.
        /// </summary>
        private void CompareCells(object m, GridCompareElementsEventArgs s)
        {
            var cell1 = s.GridElement1 as GridCell;
            var cell2 = s.GridElement2 as GridCell;
            // Elements that are not both GridCells compare as equal.
            if (cell1 == null || cell2 == null)
            {
                s.Result = 0;
                return;
            }

            object value1 = cell1.Value;
            object value2 = cell2.Value;

            // The first matching cell type supplies its typed Value or CurrentValue in place of
            // the base cell.Value; cell types not listed keep cell.Value.
            if (cell1 is BooleanGridCell)
            {
                value1 = ((BooleanGridCell)cell1).Value;
            }
            else if (cell1 is ColorGridCell)
            {
                value1 = ((ColorGridCell)cell1).CurrentValue;
            }
            else if (cell1 is CurrencyGridCell)
            {
                value1 = ((CurrencyGridCell)cell1).CurrentValue;
            }
            else if (cell1 is PriceGridCell)
            {
                value1 = ((PriceGridCell)cell1).CurrentValue;
            }
            else if (cell1 is PriceGridCell2)
            {
                value1 = ((PriceGridCell2)cell1).CurrentValue;
            }
            else if (cell1 is QuantityGridCell)
            {
                value1 = ((QuantityGridCell)cell1).Value;
            }

            if (cell2 is BooleanGridCell)
            {
                value2 = ((BooleanGridCell)cell2).Value;
            }
            else if (cell2 is ColorGridCell)
            {
                value2 = ((ColorGridCell)cell2).CurrentValue;
            }
            else if (cell2 is CurrencyGridCell)
            {
                value2 = ((CurrencyGridCell)cell2).CurrentValue;
            }
            else if (cell2 is PriceGridCell)
            {
                value2 = ((PriceGridCell)cell2).CurrentValue;
            }
            else if (cell2 is PriceGridCell2)
            {
                value2 = ((PriceGridCell2)cell2).CurrentValue;
            }
            else if (cell2 is QuantityGridCell)
            {
                value2 = ((QuantityGridCell)cell2).Value;
            }

            var tag1 = cell1.GridColumn?.Tag as GenericColumnTag;
            var tag2 = cell2.GridColumn?.Tag as GenericColumnTag;
            var property1 = (StrategyContext.Properties)tag1.columnID;
            var property2 = (StrategyContext.Properties)tag2.columnID;

            // Special rules apply only when both cells belong to the same column ID; otherwise the
            // picked values are compared directly.
            if (property1 == property2)
            {
                switch (property1)
                {
                    // For these columns the cells' Tag objects are compared instead of their shown
                    // values.
                    case TagValueColumn:
                    case TagValueColumn2:
                        value1 = cell1.Tag;
                        value2 = cell2.Tag;
                        break;

                    case FirstColumn:
                    case SuspendedOrderColumn:
                    case SuspendedOrderColumn2:
                    case SuspendedOrderColumn3:
                    case SuspendedOrderColumn4:
                        // If either row is not backed by a SuspendedStrategyPair, the method
                        // returns without assigning s.Result.
                        var pair1 = cell1.GridRow.Tag as SuspendedStrategyPair;
                        if (pair1 == null)
                        {
                            return;
                        }

                        var pair2 = cell2.GridRow.Tag as SuspendedStrategyPair;
                        if (pair2 == null)
                        {
                            return;
                        }

                        // A row without suspended data sorts before one with it. When both have
                        // it, or both lack it, the cell values decide.
                        if (pair1.GetSuspendedData() == null && pair2.GetSuspendedData() != null)
                        {
                            s.Result = -1;
                            return;
                        }

                        if (pair1.GetSuspendedData() != null && pair2.GetSuspendedData() == null)
                        {
                            s.Result = 1;
                            return;
                        }
                        break;
                }
            }

            // Final ordering of whichever values were chosen above, using
            // GenericComparer.CompareObjects.
            s.Result = GenericComparer.CompareObjects(value1, value2);
        }
    }
}
