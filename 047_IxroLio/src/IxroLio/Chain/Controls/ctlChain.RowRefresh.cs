/*
 * Five event handlers that each find a grid container from selectedRow with FindNextRow, clear the
 * cached row with ResetCachedRow, and then process the child rows that
 * ctlQuickComparison.GetGridRows returns for that container. RebuildOptionRows and
 * RefreshChainValues also need underlying to be set. They order the rows by a key built from each
 * row's Strike cell tag and the underlying's LAST price, then pass them to ProcessLeftRow or
 * ProcessUnderlyingRow in ascending key order. The other three handlers keep the enumeration order
 * and call ProcessPutRow, ProcessStrikeRow or both. Every handler stops after the reset when the
 * found container is not a GridRow.
 */
using System;
using System.Collections.Generic;
using IxroLio.Chain.Forms;
using beeUI;
using DataFeed;
using galdaLio.Options;
using galdaLio;
using IxroLio.UI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        /// Runs ProcessLeftRow on the child rows that have a tagged Strike cell, in ascending order
        /// of the strike-to-price key.
        /// </summary>
        private void RebuildOptionRows(object sender, System.EventArgs e)
        {
            GridContainer container = FindNextRow(selectedRow);
            ResetCachedRow();
            // The reset has already happened by this point, so a bail-out here still leaves the
            // cached row cleared.
            if (!(container is GridRow) || underlying == null)
            {
                return;
            }
            // The keys stay sorted ascending, so the second loop sees rows in key order rather
            // than grid order.
            SortedDictionary<double, GridRow> rowsByDistance = new SortedDictionary<double, GridRow>();
            // The price is read once per call, so every row is measured against the same value.
            double underlyingPrice = PropertyGridCell.GetProfitLoss<Security>(underlying, ProfitLossPrice.LAST, 633, 'ɰ');
            // The foreach casts each element to GridRow, so the collection may hold only rows or
            // nulls.
            foreach (GridRow row in ((CustomCollection<GridElement>)ctlQuickComparison.GetGridRows<GridContainer>((GridRow)container, 'ǿ', 468)))
            {
                if (row == null)
                {
                    continue;
                }
                GridCell cell = ChainHelpers.GetGridCell<GridRow, beeSuperGrid, object>(superGrid, row, ChainColumns.Strike, 'ɟ', 534) as GridCell;
                if (cell == null)
                {
                    continue;
                }
                // Rows whose strike tag is null are skipped because unboxing a null tag to double
                // would throw; a tag that is not a boxed double would still throw at the cast
                // below.
                if (WhatIfPlannerForm.GetTag<GridElement>(cell, 179, 'Ý') == null)
                {
                    continue;
                }
                // A strike tagged 95 with a price of 100 passes -5 to GetAbsoluteValue, and the
                // returned value becomes the sort key.
                double distance = FrmExtendedChain.GetAbsoluteValue((double)WhatIfPlannerForm.GetTag<GridElement>(cell, 792, 'Ͷ') - underlyingPrice, 8, '\u0012');
                while (rowsByDistance.ContainsKey(distance))
                {
                    // Nudges a tied distance up by a relative factor until the key is unique, so
                    // strikes equally far from the price all get processed. A tie at distance 10
                    // becomes 10.0000001. A tie at exactly zero grows by the smallest positive double.
                    distance = distance * 1.00000001 + double.Epsilon;
                }
                rowsByDistance.Add(distance, row);
            }
            // Rows that carry no strike tag were never added, so they are left out of this pass.
            foreach (KeyValuePair<double, GridRow> item in rowsByDistance)
            {
                if (item.Value != null)
                {
                    ProcessLeftRow(item.Value);
                }
            }
        }

        /// <summary>
        /// Same selection and ordering as RebuildOptionRows, but each row goes to
        /// ProcessUnderlyingRow.
        /// </summary>
        private void RefreshChainValues(object sender, System.EventArgs e)
        {
            GridContainer container = FindNextRow(selectedRow);
            ResetCachedRow();
            if (!(container is GridRow) || underlying == null)
            {
                return;
            }
            SortedDictionary<double, GridRow> rowsByDistance = new SortedDictionary<double, GridRow>();
            double underlyingPrice = PropertyGridCell.GetProfitLoss<Security>(underlying, ProfitLossPrice.LAST, 797, '̔');
            // The "as" cast cannot yield null here because the guard above has already confirmed a
            // GridRow.
            foreach (GridRow row in ((CustomCollection<GridElement>)ctlQuickComparison.GetGridRows<GridContainer>(container as GridRow, 'ͅ', 878)))
            {
                if (row == null)
                {
                    continue;
                }
                GridCell cell = ChainHelpers.GetGridCell<GridRow, beeSuperGrid, object>(superGrid, row, ChainColumns.Strike, 'd', 45) as GridCell;
                if (cell == null)
                {
                    continue;
                }
                if (WhatIfPlannerForm.GetTag<GridElement>(cell, 201, '§') == null)
                {
                    continue;
                }
                double distance = FrmExtendedChain.GetAbsoluteValue((double)WhatIfPlannerForm.GetTag<GridElement>(cell, 546, 'Ɍ') - underlyingPrice, 938, 'ΰ');
                while (rowsByDistance.ContainsKey(distance))
                {
                    distance = distance * 1.00000001 + double.Epsilon;
                }
                rowsByDistance.Add(distance, row);
            }
            foreach (KeyValuePair<double, GridRow> item in rowsByDistance)
            {
                if (item.Value != null)
                {
                    ProcessUnderlyingRow(item.Value);
                }
            }
        }

        /// <summary>
        /// Needs no underlying price and applies no ordering; each child row is handled in the
        /// order the collection yields it.
        /// </summary>
        private void ApplyChainColumns(object sender, System.EventArgs e)
        {
            GridContainer container = FindNextRow(selectedRow);
            ResetCachedRow();
            if (!(container is GridRow))
            {
                return;
            }
            foreach (GridRow option in ((CustomCollection<GridElement>)ctlQuickComparison.GetGridRows<GridContainer>(container as GridRow, 'ʱ', 666)))
            {
                if (option != null)
                {
                    // For each row, ProcessPutRow runs before ProcessStrikeRow.
                    ProcessPutRow(option); ProcessStrikeRow(option);
                }
            }
        }

        /// <summary>
        /// Like ApplyChainColumns but only calls ProcessPutRow on each non-null child row.
        /// </summary>
        private void ApplyChainSorting(object sender, System.EventArgs e)
        {
            GridContainer container = FindNextRow(selectedRow);
            ResetCachedRow();
            if (!(container is GridRow))
            {
                return;
            }
            foreach (GridRow gridRow in ((CustomCollection<GridElement>)ctlQuickComparison.GetGridRows<GridContainer>(container as GridRow, '͔', 895)))
            {
                if (gridRow != null)
                {
                    ProcessPutRow(gridRow);
                }
            }
        }

        /// <summary>
        /// Like ApplyChainColumns but only calls ProcessStrikeRow on each non-null child row.
        /// </summary>
        private void ApplyChainFilter(object sender, System.EventArgs e)
        {
            GridContainer container = FindNextRow(selectedRow);
            ResetCachedRow();
            if (!(container is GridRow))
            {
                return;
            }
            foreach (GridRow gridRow in ((CustomCollection<GridElement>)ctlQuickComparison.GetGridRows<GridContainer>((GridRow)container, 'á', 202)))
            {
                if (gridRow != null)
                {
                    ProcessStrikeRow(gridRow);
                }
            }
        }
    }
}
