/*
 * Refreshes a strategy comparison grid and switches how its strategies price profit and loss.
 * RedrawStrategiesGrid fills each visible tagged cell from the StrategyContext stored in the row's
 * Tag, then reselects the current strategy's row. SetStrategiesColumns shows and orders columns
 * from the strategy's StrategyViewColumns list. The price-mode handlers clear m_rightClickStrategy
 * and push one ProfitLossPrice value to the main strategy and every working strategy.
 */
namespace IxroLio.Chain.Controls
{
    using galdaLio;
    using galdaLio.Strategies;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Chain.Forms;
    using IxroLio.Chain.Properties;
    using IxroLio.Chain.Resources;
    using IxroLio.UI;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public partial class ctlComparison : AbstractPartControl
    {
        protected virtual void RedrawStrategiesGrid()
        {
            string featureName = "RedrawStrategiesGrid";
            PushDebug(featureName);
            try
            {
                // With fewer than five rows this method fills no cells; it schedules
                // RedrawStrategiesGrid2 after RECALCULATE_DELAY and returns at once.
                if (grdStrategies.PrimaryGrid.Rows.Count < 5)
                {
                    ChainHelpers.InvokeDelayed(RECALCULATE_DELAY, new Action(RedrawStrategiesGrid2));
                    return;
                }
                foreach (GridElement element in grdStrategies.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                    {
                        continue;
                    }
                    // Rows without a StrategyContext tag, and columns that are hidden or lack a
                    // GenericColumnTag, are skipped and keep whatever value they already hold.
                    StrategyContext context = row.Tag as StrategyContext;
                    if (context == null)
                    {
                        continue;
                    }
                    foreach (GridColumn column in grdStrategies.PrimaryGrid.Columns)
                    {
                        if (column == null || !column.Visible)
                        {
                            continue;
                        }
                        GenericColumnTag columnTag = column.Tag as GenericColumnTag;
                        if (columnTag == null)
                        {
                            continue;
                        }
                        // The column's numeric columnID is cast to a StrategyContext.Properties
                        // value, which then serves as the key into the context's property maps.
                        StrategyContext.Properties properties = (StrategyContext.Properties)columnTag.columnID;
                        // Columns with a CellType get raw values from PropertiesMap, with currency
                        // cells also taking a per-property symbol. Other columns get display text
                        // from FormattedPropertiesMap. In both cases the map entry is invoked, so
                        // each redraw reads current values.
                        if (columnTag.CellType != null)
                        {
                            CurrencyGridCell cell = row.Cells[column.ColumnIndex] as CurrencyGridCell;
                            if (cell != null)
                            {
                                cell.CurrencySymbol = context.GetPropertyCurrencySymbol(properties);
                                cell.Value = context.PropertiesMap[properties]();
                            }
                            BooleanGridCell cell2 = row.Cells[column.ColumnIndex] as BooleanGridCell;
                            if (cell2 != null)
                            {
                                cell2.Value = context.PropertiesMap[properties]();
                            }
                        }
                        else
                        {
                            row.Cells[column.ColumnIndex].Value = context.FormattedPropertiesMap[properties]();
                        }
                    }
                }
                // The active row is offset by one from m_currentStrategyIndex: an index of 2
                // selects Rows[3], and a negative index falls back to Rows[0].
                if (this.m_currentStrategyIndex >= 0)
                {
                    this.grdStrategies.PrimaryGrid.SetActiveRow(this.grdStrategies.PrimaryGrid.Rows[this.m_currentStrategyIndex + 1] as GridContainer);
                }
                else
                {
                    this.grdStrategies.PrimaryGrid.SetActiveRow(this.grdStrategies.PrimaryGrid.Rows[0] as GridContainer);
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Allows setting the proper columns to be shown in this grid from the one in Options Chain.
        /// </summary>
        protected void SetStrategiesColumns()
        {
            string featureName = "SetStrategiesColumns";
            PushDebug(featureName);
            try
            {
                // A null strategy, a null column list or an empty list returns before any column
                // changes, so the grid keeps its current layout.
                if (strategy == null)
                {
                    return;
                }
                if (strategy.StrategyViewColumns == null)
                {
                    return;
                }
                if (strategy.StrategyViewColumns.Count < 1)
                {
                    return;
                }
                int idx = 0;
                // Every column is hidden first, so only columns named in StrategyViewColumns end
                // up visible.
                foreach (GridColumn column in grdStrategies.PrimaryGrid.Columns)
                {
                    column.Visible = false;
                }
                idx = 0;
                foreach (StrategyContext.Properties properties in strategy.StrategyViewColumns)
                {
                    // A column matches when its Name equals the enum name of the property.
                    // Unmatched properties are skipped and use no display position.
                    object obj2 = grdStrategies.PrimaryGrid.Columns.OfType<GridColumn>().ToArray<GridColumn>().FirstOrDefault<GridColumn>(w => w.Name.Equals(properties.ToString()));
                    if (obj2 is GridColumn)
                    {
                        (obj2 as GridColumn).Visible = true;
                        (obj2 as GridColumn).DisplayIndex = idx++;
                    }
                }
                // Hidden columns are placed after the visible ones in collection order. With a
                // list [A, C] and columns A, B, C, D, the display order becomes A=0, C=1, B=2,
                // D=3.
                foreach (GridColumn column2 in grdStrategies.PrimaryGrid.Columns)
                {
                    if (!column2.Visible)
                    {
                        column2.DisplayIndex = idx++;
                    }
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// A null context is ignored, so callers can pass this.strategy or list entries without
        /// checking them first.
        /// </summary>
        private static void ApplyProfitLossPrice(StrategyContext c, ProfitLossPrice e)
        {
            if (c != null)
            {
                c.ProfitLossMode = e;
            }
        }

        /// <summary>
        /// The mode is set on this.strategy and then on each entry of m_workingStrategies. A null
        /// list is skipped.
        /// </summary>
        private void ApplyProfitLossPriceToAll(ProfitLossPrice e)
        {
            string featureName = "iProfitLossPrice2Profit";
            PushDebug(featureName);
            try
            {
                ApplyProfitLossPrice(this.strategy, e);
                if (this.m_workingStrategies != null)
                {
                    foreach (StrategyContext context in this.m_workingStrategies)
                    {
                        ApplyProfitLossPrice(context, e);
                    }
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Each price-mode handler has the event-handler signature and differs only in the
        /// ProfitLossPrice value it applies. This one applies ActualPrices.
        /// </summary>
        private void ApplyPriceModeNone(object sender, EventArgs e)
        {
            this.m_rightClickStrategy = null;
            this.ApplyProfitLossPriceToAll(ProfitLossPrice.ActualPrices);
        }

        /// <summary>
        /// Applies SecondaryPrices to all strategies after clearing m_rightClickStrategy.
        /// </summary>
        private void ApplyPriceModeOne(object sender, EventArgs e)
        {
            this.m_rightClickStrategy = null;
            this.ApplyProfitLossPriceToAll(ProfitLossPrice.SecondaryPrices);
        }

        /// <summary>
        /// Applies StrategyCurve to all strategies after clearing m_rightClickStrategy.
        /// </summary>
        private void ApplyPriceModeTwo(object sender, EventArgs e)
        {
            this.m_rightClickStrategy = null;
            this.ApplyProfitLossPriceToAll(ProfitLossPrice.StrategyCurve);
        }

        /// <summary>
        /// Applies Event to all strategies after clearing m_rightClickStrategy.
        /// </summary>
        private void ApplyPriceModeThree(object sender, EventArgs e)
        {
            this.m_rightClickStrategy = null;
            this.ApplyProfitLossPriceToAll(ProfitLossPrice.Event);
        }

        /// <summary>
        /// Applies MEDIAN to all strategies after clearing m_rightClickStrategy.
        /// </summary>
        private void ApplyPriceModeSix(object sender, EventArgs e)
        {
            this.m_rightClickStrategy = null;
            this.ApplyProfitLossPriceToAll(ProfitLossPrice.MEDIAN);
        }
    }
}
