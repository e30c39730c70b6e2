/*
 * Builds the grid's expiry rows from an option chain. Trading-class and expiry pairs are kept when
 * their trading class matches the main underlying's symbol, cut to visibleLevel when no expiry
 * selection exists, then merged with every expiry the strategy or its contexts use, and sorted.
 * Each pair with a positive underlying net price gets a row holding the pair as its tag, a
 * multiline expiry cell and strategy child rows from BuildStrategyRows. Rows for used expiries, or
 * the grid's first row if there are none, go to PublishAndExpandRows after a delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using beeUI;
using calneVo;
using galdaLio;
using beeTheoreticals;
using IxroLio.UI;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;

namespace OptionChainGrid
{
	internal sealed partial class OptionChainGridControl : AbstractPartControl
	{
        private void BuildRows(OptionChain c)
        {
            if (c == null)
                return;
            var trs = c.GetTradingClassesAndExpiries();
            // The is test is also false for null, so a null result ends the build here.
            if (!(trs is List<OptionChainTradingClassExpirySelection>))
                return;

            // Both sides are upper-cased, so the match ignores case: a symbol of "spx" keeps
            // trading class "SPX" but drops "SPXW".
            trs = trs.Where(x => (strategy.UserDefinedMainUnderlying.Symbol.Symbol.ToUpper().Equals(x.TradingClass.ToUpper()))).ToList();

            if (trs.Count < 1)
                return;

            if (gridHost.expirySelections == null)
            {
                // Without an explicit expiry selection, only the first visibleLevel entries in sort
                // order are kept. With a visibleLevel of 3 and ten expiries, three remain.
                trs = trs.OrderBy(x => x).Take(visibleLevel).ToList();
            }

            // Expiries that strategies use are added even when the visibleLevel cut dropped them.
            // The Contains check keeps each expiry from appearing twice.
            foreach (var tr in strategy.Expiries)
            {
                if (!trs.Contains(tr))
                {
                    trs.Add(tr);
                }
            }
            foreach (var s in strategyContexts)
            {
                if (!(s is StrategyContext))
                    continue;
                if (s.Expiries == null)
                    continue;
                foreach (var tr in s.Expiries)
                {
                    if (!trs.Contains(tr))
                    {
                        trs.Add(tr);
                    }
                }
            }
            // Sort uses the same default ordering as the OrderBy above, so expiries appended from
            // strategies fall into place among the kept ones.
            trs.Sort();

            if (trs == null)
                return;

            if (trs.Count < 1)
                return;

            var gnewrows = new List<GridRow>();
            // One timestamp is taken before the loop, so every row's underlying price is computed
            // for the same moment.
            var now = IxroLio.Chain.Resources.ctlChain.GetCurrentDateTime('\u0365', 807);

            foreach (var tr in trs)
            {
                // isUsed only decides whether the row is queued for expansion; rows for unused
                // expiries are still built and shown.
                bool isUsed = false;

                if (strategy.Expiries.Contains(tr))
                {
                    isUsed = true;
                }
                else
                {
                    foreach (var o in strategyContexts)
                    {
                        if (!(o is StrategyContext))
                            continue;
                        if (o.Expiries == null)
                            continue;
                        if (!o.Expiries.Contains(tr))
                            continue;
                        isUsed = true;
                        break;
                    }
                }

                double s = IxroLio.Chain.Resources.ctlWhatIfPlanner.GetUnderlyingNetPriceAt<string, Underlying>(
                    ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 661, '\u02A9'),
                    now,
                    tr.TradingClass,
                    tr.Expiry,
                    ctlQuickComparison.GetSecurityValue<Security>(ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 609, '\u025D'), 292, 377),
                    0, 58);
                // A price below double.Epsilon, so zero or negative, skips the pair before any row
                // exists, leaving that expiry out of the grid.
                if (s < double.Epsilon)
                    continue;

                GridRow r = new GridRow();
                CtlSimpleChain.AssignElementTag<object, GridElement>(r, tr, 138, 181);
                // The row is added to the primary grid before AddRowCells, which receives that
                // same grid panel together with the row.
                gridHost.superGrid.PrimaryGrid.Rows.Add(r);
                PropertyGridCell.AddRowCells<GridRow, GridPanel>(r, gridHost.superGrid.PrimaryGrid, '\u03CA', 936);

                var cell = IxroLio.Chain.Resources.ctlWhatIfPlanner.GetCellForColumn<GridColumn, GridCellCollection>(
                    r.Cells,
                    IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(gridHost.superGrid, ColumnId.Expiry, null, '\u03DC', '\u03A2'),
                    106, '0') as GridCell;
                // Without an expiry cell the row stays in the grid, but it gets no styling, no
                // strategy rows and is never queued for expansion.
                if (cell == null)
                    continue;

                CtlSimpleChain.SetCellValue<object, GridCell>(cell, ctlQuickComparison.ObjectToString<object>(tr, 409, '\u01F1'), 594, 522);
                // Multiline is set on each style state, so the expiry text keeps wrapping whether
                // the cell is hovered, selected, read-only or empty.
                cell.CellStyles.Default.AllowMultiLine = Tbool.True;
                cell.CellStyles.Empty.AllowMultiLine = Tbool.True;
                cell.CellStyles.MouseOver.AllowMultiLine = Tbool.True;
                cell.CellStyles.NotSelectable.AllowMultiLine = Tbool.True;
                cell.CellStyles.ReadOnly.AllowMultiLine = Tbool.True;
                cell.CellStyles.ReadOnlyMouseOver.AllowMultiLine = Tbool.True;
                cell.CellStyles.ReadOnlySelected.AllowMultiLine = Tbool.True;
                cell.CellStyles.ReadOnlySelectedMouseOver.AllowMultiLine = Tbool.True;
                cell.CellStyles.Selected.AllowMultiLine = Tbool.True;
                cell.CellStyles.SelectedMouseOver.AllowMultiLine = Tbool.True;
                ColorizeCell(cell);

                // The underlying price s computed above is handed down, so the child rows use the
                // same price as the expiry's own check.
                BuildStrategyRows(c, tr.Expiry, r, s, tr.TradingClass);

                if (!isUsed)
                    continue;
                gnewrows.Add(r);
            }

            // When no used expiry produced a row, the grid's first row is expanded instead, so at
            // least one row opens whenever the grid has any.
            if (gnewrows.Count < 1 && gridHost.superGrid.PrimaryGrid.Rows.Count > 0)
                gnewrows.Add(gridHost.superGrid.PrimaryGrid.Rows[0] as GridRow);

            // The new rows are expanded after a 100 ms delay rather than straight away.
            DelayedActions.AddAction(100, () => { PublishAndExpandRows(gnewrows); });
        }
    }
}
