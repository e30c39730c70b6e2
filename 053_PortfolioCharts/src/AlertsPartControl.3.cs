/*
 * Supplies two SuperGrid event handlers for the alerts grid: one restyles cells of the column
 * whose ID is 0 from the state of the row's strategy context, and one decides the sort order of
 * two cells. The style handler reads the row's Tag as a SuspendedStrategy and asks the shared
 * portfolio field and the cash-flow histogram control about that strategy's context. The compare
 * handler turns each cell into a comparable value by its cell type, swaps in the cell Tags for
 * some column IDs, and passes both to GenericComparer.CompareObjects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

using galdaLio;
using beeUI;

using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : AbstractPartControl
    {
        /// <summary>
        /// Runs for each cell the grid styles; if the args, cell, row, column, style, portfolio,
        /// strategy or column tag is missing, it returns early and the default style stays.
        /// </summary>
        private void ApplyCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null)
                return;

            GridCell grid_cell = e.GridCell;

            if (grid_cell == null)
                return;

            if (grid_cell.GridRow == null)
                return;

            if (grid_cell.GridColumn == null)
                return;

            if (e.Style == null)
                return;

            if (portfolio == null)
                return;

            SuspendedStrategy strategy = grid_cell.GridRow.Tag as SuspendedStrategy;

            if (strategy == null)
                return;

            object visual_object = strategy.Context();

            GenericColumnTag column_object = grid_cell.GridColumn.Tag as GenericColumnTag;

            if (column_object == null)
                return;

            // Only the column whose ID is 0 is styled; cells in every other column keep their
            // default look.
            if ((StrategyContext.Properties)column_object.columnID != 0)
                return;

            // With these defaults, a row whose context is not a StrategyContext keeps
            // isCashAdjustment true, so it is greyed out and gets no other styling.
            bool isCashAdjustment = true;
            bool isMatch = false;
            bool hasSignaledAlerts = false;

            if (visual_object is StrategyContext)
            {
                isCashAdjustment = portfolio.ContainsCashEffectiveAdjustment((StrategyContext)visual_object);

                isMatch = ctlCashFlowByExpiryHistogram.MatchCashEffectiveRangeFlags((StrategyContext)visual_object);

                hasSignaledAlerts = ((StrategyContext)visual_object).HasSignaledAlerts;
            }

            // Grey text overrides every later rule, so cash-effective adjustments get neither the
            // font change nor the background highlight.
            if (isCashAdjustment)
            {
                e.Style.TextColor = Color.FromArgb(128, 128, 128);
                return;
            }

            // Italic marks a context whose NextDividendDate is today's date; the font is rebuilt
            // from the control's Font only when the current one is not already in the wanted
            // style.
            if (visual_object is StrategyContext && ((StrategyContext)visual_object).NextDividendDate == DateTime.Now.Date)
            {
                if (e.Style.Font != null && !e.Style.Font.Italic)
                    e.Style.Font = new System.Drawing.Font(this.Font, FontStyle.Italic);
            }

            else
            {
                if (e.Style.Font == null || e.Style.Font.Italic)
                    e.Style.Font = new System.Drawing.Font(this.Font, FontStyle.Regular);
            }

            // The highlight applies only when the histogram's cash-effective range flags match
            // this context: orange when it has signaled alerts, lime otherwise, with black text in
            // both cases.
            if (!isMatch)
                return;

            if (hasSignaledAlerts)
            {
                e.Style.Background.Color1 = Color.Orange;
                e.Style.Background.Color2 = Color.Orange;
            }

            else
            {
                e.Style.Background.Color1 = Color.Lime;
                e.Style.Background.Color2 = Color.Lime;
            }

            e.Style.TextColor = Color.Black;
        }

        /// <summary>
        /// Sort callback; if either element is not a GridCell, the pair counts as equal (Result 0).
        /// </summary>
        private void CompareCells(object sender, GridCompareElementsEventArgs e)
        {
            if (e == null)
                return;

            GridCell cell1 = e.ElementA as GridCell;

            if (!(cell1 is GridCell))
            {
                e.Result = 0;
                return;
            }

            GridCell cell2 = e.ElementB as GridCell;

            if (!(cell2 is GridCell))
            {
                e.Result = 0;
                return;
            }

            // Value is the fallback; each listed beeUI cell type replaces it with its typed value,
            // and a colour cell with its colour string.
            object oneComparble = cell1.Value;
            object twoComparble = cell2.Value;

            if (cell1 is beeUI.BooleanGridCell)
                oneComparble = ((beeUI.BooleanGridCell)cell1).BooleanValue;

            else if (cell1 is beeUI.ColorGridCell)
                oneComparble = ((beeUI.ColorGridCell)cell1).GetColorString();

            else if (cell1 is beeUI.CurrencyGridCell)
                oneComparble = ((beeUI.CurrencyGridCell)cell1).CurrencyValue;

            else if (cell1 is beeUI.PriceGridCell)
                oneComparble = ((beeUI.PriceGridCell)cell1).PriceValue;

            else if (cell1 is beeUI.PriceGridCell2)
                oneComparble = ((beeUI.PriceGridCell2)cell1).PriceValue;

            else if (cell1 is beeUI.QuantityGridCell)
                oneComparble = ((beeUI.QuantityGridCell)cell1).QuantityValue;

            if (cell2 is beeUI.BooleanGridCell)
                twoComparble = ((beeUI.BooleanGridCell)cell2).BooleanValue;

            else if (cell2 is beeUI.ColorGridCell)
                twoComparble = ((beeUI.ColorGridCell)cell2).GetColorString();

            else if (cell2 is beeUI.CurrencyGridCell)
                twoComparble = ((beeUI.CurrencyGridCell)cell2).CurrencyValue;

            else if (cell2 is beeUI.PriceGridCell)
                twoComparble = ((beeUI.PriceGridCell)cell2).PriceValue;

            else if (cell2 is beeUI.PriceGridCell2)
                twoComparble = ((beeUI.PriceGridCell2)cell2).PriceValue;

            else if (cell2 is beeUI.QuantityGridCell)
                twoComparble = ((beeUI.QuantityGridCell)cell2).QuantityValue;

            GenericColumnTag tag1 = cell1.GridColumn?.Tag as GenericColumnTag;
            GenericColumnTag tag2 = cell2.GridColumn?.Tag as GenericColumnTag;

            StrategyContext.Properties cell1Type = (StrategyContext.Properties)tag1.columnID;
            StrategyContext.Properties cell2Type = (StrategyContext.Properties)tag2.columnID;

            // When both cells come from the same column and its ID is one of those listed, the
            // cells' Tag objects are compared instead of their values.
            if (cell1Type == cell2Type)
            {
                switch (cell1Type)
                {
                    case (StrategyContext.Properties)14:
                    case (StrategyContext.Properties)44:
                    case (StrategyContext.Properties)45:
                    case (StrategyContext.Properties)71:
                    case (StrategyContext.Properties)87:
                    case (StrategyContext.Properties)88:
                        oneComparble = ((GridElement)cell1).Tag;
                        twoComparble = ((GridElement)cell2).Tag;
                        break;
                }
            }

            e.Result = galdaLio.GenericComparer.CompareObjects(oneComparble, twoComparble);
        }
    }
}
